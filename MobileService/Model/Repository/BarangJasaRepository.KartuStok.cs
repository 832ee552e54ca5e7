/*
 * Reads item, price, stock-card, stock-opname, stock-adjustment and stock-transfer data from a
 * Firebird database and writes stock transfers through a stored procedure. The item search finds
 * active items by name. For each item, it picks a price query through SqlHargaJual and
 * GetStatusHargaJual and emits one row per price row. Both stock-card reports build Firebird SQL
 * from the "Semua" sentinel filters and an ORDER BY clause from GetUrutKartuStok. They bind a
 * parameter only when its matching SQL fragment was included. GetDataKartuStok also calls
 * GetTglStokOpname once per item. Most readers rethrow database errors, while
 * StatusStokMinusBarang and SimpanMutasiStok report them in their return value.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using MobileService.Model.Context;
using System.Windows.Forms;
using CymeNo.Helper.Enums;
using CymeNo.Helper;
using RestSharp;
using MobileService.Model.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Searches active items whose upper-cased name contains Nama, then expands each item into
        /// one output row per price row from its price query. An item whose price query returns no
        /// rows therefore does not appear at all. All six columns are untyped, so HARGAJUAL holds
        /// the formatted price text, not a number.
        /// </summary>
        public DataTable GetDataBarang(string Nama)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("KODE");
            dt.Columns.Add("NAMA");
            dt.Columns.Add("SATUAN");
            dt.Columns.Add("HARGAJUAL");
            dt.Columns.Add("BARCODE");
            dt.Columns.Add("IDSATUAN");
            try
            {
                // "first 150" is Firebird's row limit, so at most 150 items are expanded, whatever
                // the search term. Only rows with statusaktif = 1 are considered.
                string sql = string.Format("select first 150 b.kode, b.nama, b.namasatuan as satuan, b.idsatuan, b.statushargajual, b.barcode from barang b where upper(b.nama) like @Nama and b.statusaktif = 1");

                using (FbCommand command = new FbCommand())
                {
                    command.CommandText = sql;
                    command.CommandType = CommandType.Text;
                    command.Connection = DBConnection.GetInstance().GetConnection();
                    // The term is upper-cased to match upper(b.nama) and wrapped in wildcards, so
                    // "kopi" becomes "%KOPI%" and matches any name containing it. A null Nama
                    // throws inside the try and is rethrown to the caller.
                    command.Parameters.AddWithValue("@Nama", "%" + Nama.ToUpper() + "%");
                    using (FbDataReader r = command.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            var KodeBarang = r["Kode"] is DBNull ? string.Empty : r["Kode"].ToString();
                            // Starts as the item's own unit id; the price-row loop below may
                            // overwrite it with a price row's unit id.
                            var Idsatuan = r["idsatuan"] is DBNull ? string.Empty : r["idsatuan"].ToString();

                            // Items without a code are skipped, because the price query is keyed
                            // on @KodeBarang.
                            if (KodeBarang != string.Empty)
                            {
                                //periksa ketentuan harga berdasarkan satuan / pelanggan / jumlah
                                using (FbCommand commandHarga = new FbCommand())
                                {
                                    // A null price mode defaults to 1, the per-unit price mode; a
                                    // non-numeric value makes int.Parse throw, which aborts the
                                    // whole search.
                                    int StatusHarga = r["statushargajual"] is DBNull ? 1 : int.Parse(r["statushargajual"].ToString());
                                    //get query string dari status jual
                                    string strHarga = SqlHargaJual(KodeBarang, StatusHarga);
                                    //jika stringharga != string empty
                                    if (strHarga != string.Empty)
                                    {
                                        // query dari harga status jual
                                        commandHarga.CommandType = CommandType.Text;
                                        // Runs on a connection from the same DBConnection accessor
                                        // while the outer item reader is still open, so item rows
                                        // and price rows are read in an interleaved way.
                                        commandHarga.Connection = DBConnection.GetInstance().GetConnection();
                                        commandHarga.CommandText = strHarga;
                                        commandHarga.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                                        using (FbDataReader rHarga = commandHarga.ExecuteReader())
                                        {
                                            while (rHarga.Read())
                                            {
                                                var Barang = r["Nama"] is DBNull ? string.Empty : r["Nama"].ToString();
                                                string Satuan = "";

                                                // The customer-based and quantity-based price
                                                // queries emit a constant 0 as idsatuan. For those
                                                // rows, the unit name falls back to the item's base
                                                // unit in the branch below.
                                                var gtIDSatuan = rHarga["IDSatuan"] is DBNull ? string.Empty : rHarga["IDSatuan"].ToString();
                                                if (gtIDSatuan == "0")
                                                {
                                                    Satuan = r["Satuan"] is DBNull ? string.Empty : r["Satuan"].ToString();
                                                }
                                                else
                                                {
                                                    // For multi-unit price rows, both the unit name and
                                                    // the reported unit id come from the price row
                                                    // instead of the item.
                                                    Satuan = rHarga["Satuan"] is DBNull ? string.Empty : rHarga["Satuan"].ToString();
                                                    Idsatuan = gtIDSatuan;
                                                }
                                                var Kode = rHarga["Kode"] is DBNull ? string.Empty : rHarga["Kode"].ToString();
                                                // Prefers the unit-specific barcode from
                                                // detailbarcode. When it is null (no barcode row for
                                                // that unit) or empty (the constant '' of the
                                                // single-unit queries), the item's own barcode is
                                                // used; the result is trimmed in every case.
                                                var barcode = rHarga["barcode"] is DBNull ? r["barcode"].ToString().Trim(): ((rHarga["barcode"].ToString() == string.Empty) ? r["barcode"].ToString() : rHarga["barcode"].ToString()).Trim();
                                                // A missing price is shown as "0"; otherwise the
                                                // value is parsed to double and formatted by
                                                // NumberHelper.Separator before it is stored.
                                                var hargaJual = rHarga["HargaJual"] is DBNull ? "0" : CymeNo.Helper.NumberHelper.Separator(double.Parse(rHarga["HargaJual"].ToString()));
                                                // The argument order must match the six columns
                                                // declared at the top: KODE, NAMA, SATUAN,
                                                // HARGAJUAL, BARCODE, IDSATUAN.
                                                dt.Rows.Add(Kode, Barang, Satuan, hargaJual, barcode, Idsatuan);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
            return dt;
        }

        private static string SqlHargaJual(string KodeBarang, int JenisHargaJual)
        {
            var Query = string.Empty;

            // The integer mode is first mapped to the enum, so any unknown number ends up in the
            // per-unit case.
            BaseTipeHargaJual enumStatusHargaJual = GetStatusHargaJual(JenisHargaJual);

            switch (enumStatusHargaJual)
            {
                case BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan:
                    // Per-unit prices: the inner join to satuanbarang gives the unit name. The
                    // left outer join to detailbarcode keeps price rows that have no unit barcode,
                    // with a null barcode.
                    return "select distinct ds.kodebarang as kode, b.nama, ds.hargajual, sb.nama as satuan, ds.idsatuan, db.barcode from detailhargasatuan ds inner join satuanbarang sb on (sb.id=ds.idsatuan) inner join barang b on b.kode = ds.kodebarang left outer join detailbarcode db on (db.kodebarang=ds.kodebarang and db.idsatuan=ds.idsatuan) where ds.kodebarang=@KodeBarang ";

                case BaseTipeHargaJual.HargaJualBerdasarkanPelanggan:
                    // Customer prices carry no unit, so constant '' and 0 are returned for satuan,
                    // idsatuan and barcode. GetDataBarang then uses the item's base unit and
                    // barcode.
                    return "select distinct ds.kodebarang as kode, b.nama, ds.hargajual, '' as satuan, 0 as idsatuan, '' as barcode from detailhargapelanggan ds inner join barang b on b.kode = ds.kodebarang where ds.kodebarang=@KodeBarang ";

                case BaseTipeHargaJual.HargaJualBerdasarkanPelangganMultiSatuan:
                    // Same shape as the per-unit query but reads the customer multi-unit price
                    // table.
                    return "select distinct ds.kodebarang as kode, b.nama, ds.hargajual, sb.nama as satuan, ds.idsatuan, db.barcode from detailhargapelangganmultisatuan ds inner join satuanbarang sb on (sb.id=ds.idsatuan) inner join barang b on b.kode = ds.kodebarang left outer join detailbarcode db on (db.kodebarang=ds.kodebarang and db.idsatuan=ds.idsatuan) where ds.kodebarang=@KodeBarang ";

                case BaseTipeHargaJual.HargaJualBerdasarkanJumlah:
                    // Quantity-tier prices, unit-less like the customer query, so the caller
                    // substitutes the item's unit and barcode.
                    return "select distinct ds.kodebarang as kode, b.nama, ds.hargajual, '' as satuan, 0 as idsatuan, '' as barcode from detailhgjumlahjual ds inner join barang b on b.kode = ds.kodebarang where ds.kodebarang=@KodeBarang ";

                case BaseTipeHargaJual.HargaJualBerdasarkanJumlahMultiSatuan:
                    // Quantity-tier prices per unit, joined to unit names and optional unit
                    // barcodes like the per-unit query.
                    return "select distinct ds.kodebarang as kode, b.nama, ds.hargajual, sb.nama as satuan, ds.idsatuan, db.barcode from detailhgjumlahjualsatuan ds inner join satuanbarang sb on (sb.id=ds.idsatuan) inner join barang b on b.kode = ds.kodebarang left outer join detailbarcode db on (db.kodebarang=ds.kodebarang and db.idsatuan=ds.idsatuan) where ds.kodebarang=@KodeBarang ";
            }
            return Query;
        }

        /// <summary>
        /// Maps the stored numeric price mode 1 to 5 onto the enum. Any other value, such as 0 or
        /// 7, falls through to the per-unit mode.
        /// </summary>
        public static BaseTipeHargaJual GetStatusHargaJual(int StatusJual)
        {
            switch (StatusJual)
            {
                case 1:
                    return BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan;
                case 2:
                    return BaseTipeHargaJual.HargaJualBerdasarkanPelanggan;
                case 3:
                    return BaseTipeHargaJual.HargaJualBerdasarkanPelangganMultiSatuan;
                case 4:
                    return BaseTipeHargaJual.HargaJualBerdasarkanJumlah;
                case 5:
                    return BaseTipeHargaJual.HargaJualBerdasarkanJumlahMultiSatuan;
            }
            return BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan;
        }

        /// <summary>
        /// Builds a stock card for active items (statusaktif and statusbarang both '1'). Each row
        /// gives the opening balance before date1, the inflow and outflow between date1 and the end
        /// of date2, and the closing balance. Example: before date1, 10 in and 3 out give SALDOAWAL
        /// 7; in the range, 5 in and 2 out give SALDOAKHIR (7 + 5) - 2 = 10.
        /// </summary>
        public DataTable GetDataKartuStokPerBarang(string KodeBarang, string Jenis, string TypeTransaksi, string NamaGudang, string Urutkan, string Sorting, DateTime date1, DateTime date2, string Supplier)
        {
            DataTable dt = new System.Data.DataTable();
            // Each "Semua" value disables its filter. Because the warehouse fragment uses the ks
            // alias, it is pasted into every kartustok subquery, and the single @KodeGudang
            // parameter serves all of them.
            string KodeGudang = NamaGudang == "Semua" ? string.Empty : " and ks.kodegudang=@KodeGudang ";
            string KodeSupplier = Supplier == "Semua" ? string.Empty : " AND UPPER(S.nama) LIKE @Supplier ";
            // Item code and category are tested in the outer WHERE on the derived columns KODE and
            // JENIS. " 1=1 " keeps the WHERE clause valid when no code filter applies, so the
            // category fragment can always start with "and".
            string KondisiKodeBarang = KodeBarang == "Semua" ? " 1=1 " : " (kode = @KodeBarang) ";
            string KondisiJenis = Jenis == "Semua" ? string.Empty : " and JENIS = @Jenis ";

            //jika memilih tampilkan dengan transaksi hapus
            string KondisiTrxhapus = TypeTransaksi == "Tampilkan dg transaksi hapus" ? string.Empty : " and ks.status <> '3' ";
            // Only rows whose status is not '3' are counted, unless exactly "Tampilkan dg
            // transaksi hapus" is chosen.
            try
            {
                // posisi is +1 for stock in and -1 for stock out, so sum(jumlah * posisi) before
                // date1 is the net opening balance. Each CASE repeats its subquery so an item with
                // no matching rows gets 0 instead of null. Date2 is extended to 23:59:59 so the
                // whole last day is included.
                string cmd = string.Format("SELECT KODE, NAMA, JENIS, SATUAN, SALDOAWAL, MASUK, KELUAR, (SALDOAWAL + MASUK) - KELUAR AS SALDOAKHIR, EXPIRED FROM (SELECT B.KODE AS KODE, B.NAMA AS NAMA, B.namajenis AS JENIS, B.namasatuan AS SATUAN, b.expired, CASE WHEN(select sum(KS.jumlah * KS.posisi) FROM kartustok KS WHERE KS.tgltransaksi < '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' AND KS.kodebarang = B.KODE " + KondisiTrxhapus + KodeGudang + " ) IS null THEN 0 ELSE(select sum(KS.jumlah * KS.posisi) FROM kartustok KS WHERE KS.tgltransaksi < '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' AND KS.kodebarang = B.KODE " + KondisiTrxhapus + KodeGudang + " ) end AS SALDOAWAL, CASE WHEN (select SUM(KS.jumlah) FROM kartustok KS WHERE KS.tgltransaksi between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' AND KS.posisi = '1' AND KS.kodebarang = B.KODE " + KondisiTrxhapus + KodeGudang + " ) IS null THEN 0 ELSE(select SUM(KS.jumlah) FROM kartustok KS WHERE KS.tgltransaksi between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' AND KS.posisi = '1' AND KS.kodebarang = B.KODE " + KondisiTrxhapus + KodeGudang + " ) END AS MASUK, CASE WHEN (select SUM(KS.jumlah) FROM kartustok KS WHERE KS.tgltransaksi between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' AND KS.posisi = '-1' AND KS.kodebarang = B.KODE " + KondisiTrxhapus + KodeGudang + " ) IS NULL THEN 0 else (select SUM(KS.jumlah) FROM kartustok KS WHERE KS.tgltransaksi between '" + date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + date2.ToString("yyyy/MM/dd 23:59:59") + "' AND KS.posisi = '-1' AND KS.kodebarang = B.KODE " + KondisiTrxhapus + KodeGudang + " ) END AS KELUAR from barang B LEFT OUTER join supplier s on (s.kode = b.kodesupplier)WHERE B.statusaktif = '1' and b.statusbarang = '1' " + KodeSupplier + " ) WHERE " + KondisiKodeBarang + KondisiJenis + GetUrutKartuStok(Urutkan, Sorting) + " ");
                using (FbDataAdapter da = new FbDataAdapter(cmd, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // Each parameter is added under the same condition that inserted its fragment
                    // above. Adding one without the fragment, or the reverse, would leave the
                    // parameter list and the SQL out of step. The warehouse code is looked up by
                    // name through GudangRepository.GetGudangKode.
                    if (NamaGudang != "Semua") da.SelectCommand.Parameters.AddWithValue("@KodeGudang", GudangRepository.GetGudangKode(NamaGudang));
                    // The supplier name is upper-cased and wrapped in wildcards to match
                    // UPPER(S.nama) LIKE @Supplier, so "maju" becomes "%MAJU%".
                    if (Supplier != "Semua") da.SelectCommand.Parameters.AddWithValue("@Supplier", "%" + Supplier?.ToUpper() + "%");
                    if (KodeBarang != "Semua") da.SelectCommand.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    if (Jenis != "Semua") da.SelectCommand.Parameters.AddWithValue("@Jenis", Jenis ?? string.Empty);
                    da.Fill(dt);
                    da.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Turns a display label into an ORDER BY clause for the stock-card queries. Only the fixed
        /// column names in this switch can reach the SQL. Any direction other than exactly
        /// "Descending" sorts ascending, and an unknown label sorts by name. Example: ("SALDO
        /// AKHIR", "Descending") gives " order by saldoakhir desc".
        /// </summary>
        public static string GetUrutKartuStok(string Urut, string pencarianSort)
        {
            // The leading space in each returned clause matters because the text is appended
            // straight after the WHERE conditions.
            string SortingAbjad = pencarianSort == "Descending" ? "desc" : "asc";

            switch (Urut)
            {
                case "NAMA":
                    return " order by nama " + SortingAbjad;
                case "KODE":
                    return " order by kode " + SortingAbjad;
                case "JENIS":
                    return " order by jenis " + SortingAbjad;
                case "SATUAN":
                    return " order by satuan " + SortingAbjad;
                case "GUDANG":
                    return " order by gudang " + SortingAbjad;
                case "SALDO AWAL":
                    return " order by saldoawal " + SortingAbjad;
                case "BARANG MASUK":
                    return " order by masuk " + SortingAbjad;
                case "BARANG KELUAR":
                    return " order by keluar " + SortingAbjad;
                case "SALDO AKHIR":
                    return " order by saldoakhir " + SortingAbjad;
                default:
                    return " order by nama " + SortingAbjad;
            }
        }

        /// <summary>
        /// Extends the stock card with values: each quantity is multiplied by the row's average
        /// price hargarata, or by the item's hargabeli1 when that is null. Example: 4 units out at
        /// hargarata 2500 add 10000 to NilaiKeluar. Quantities are cast to three decimals and
        /// values to whole numbers. The last opname date in the range is added per item.
        /// </summary>
        public DataTable GetDataKartuStok(string NamaBarang, string Jenis, string TypeTransaksi, string NamaGudang, string Urutkan, string Sorting, DateTime date1, DateTime date2, string Supplier)
        {
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Kode");
            dt.Columns.Add("Nama");
            dt.Columns.Add("Satuan");
            dt.Columns.Add("Jenis");
            dt.Columns.Add("SaldoAwal", typeof(double));
            dt.Columns.Add("NilaiSaldoAwal", typeof(double));
            dt.Columns.Add("Masuk", typeof(double));
            dt.Columns.Add("NilaiMasuk", typeof(double));
            dt.Columns.Add("Keluar", typeof(double));
            dt.Columns.Add("NilaiKeluar", typeof(double));
            dt.Columns.Add("SaldoAkhir", typeof(double));
            dt.Columns.Add("NilaiSaldoAkhir", typeof(double));
            dt.Columns.Add("Expired");
            dt.Columns.Add("TglStokOpname");
            // Same "Semua" sentinel scheme as GetDataKartuStokPerBarang. Here the name filter
            // matches either the name or the code with LIKE, and the term is not upper-cased.
            string KodeGudang = NamaGudang == "Semua" ? string.Empty : " and ks.kodegudang=@KodeGudang ";
            string KodeSupplier = Supplier == "Semua" ? string.Empty : " AND UPPER(S.nama) LIKE @Supplier ";
            string KondisiNamaBarang = NamaBarang == "Semua" ? " 1=1 " : " (nama like @NamaBarang or kode like @NamaBarang) ";
            string KondisiJenis = Jenis == "Semua" ? string.Empty : " and JENIS = @Jenis ";

            //jika memilih tampilkan dengan transaksi hapus
            string KondisiTrxhapus = TypeTransaksi == "Tampilkan dg transaksi hapus" ? string.Empty : " and ks.status <> '3' ";
            try
            {
                string cmd = @"SELECT KODE, NAMA, JENIS, SATUAN, 
                       CAST(SALDOAWAL AS numeric(15,3)) AS SALDOAWAL,
                       CAST(NILAISALDOAWAL AS numeric(15,0)) AS NilaiSaldoAwal,
                       CAST(MASUK AS numeric(15,3)) AS MASUK,
                       CAST(NILAIMASUK AS numeric(15,0)) AS NilaiMasuk,
                       CAST(KELUAR AS numeric(15,3)) AS KELUAR,
                       CAST(NILAIKELUAR AS numeric(15,0)) AS NilaiKeluar,
                       CAST((SALDOAWAL + MASUK - KELUAR) AS numeric(15,3)) AS SALDOAKHIR,
                       CAST((NILAISALDOAWAL + NILAIMASUK - NILAIKELUAR) AS numeric(15,0)) AS NilaiSaldoAkhir,
                       EXPIRED
                FROM (
                    SELECT B.KODE, B.NAMA, B.namajenis AS JENIS, B.namasatuan AS SATUAN, 
                           b.hargabeli1, b.expired, 
                           COALESCE(
                               (SELECT SUM(KS.jumlah * KS.posisi)
                                FROM kartustok KS
                                WHERE KS.tgltransaksi < '" + date1.ToString("yyyy/MM/dd 00:00:00") + @"' 
                                AND KS.kodebarang = B.KODE " + KondisiTrxhapus + " " + KodeGudang + @"), 
                               0
                           ) AS SALDOAWAL,
                           COALESCE(
                               (SELECT SUM(KS.jumlah * KS.posisi * coalesce(KS.hargarata, b.hargabeli1))
                                FROM kartustok KS
                                WHERE KS.tgltransaksi < '" + date1.ToString("yyyy/MM/dd 00:00:00") + @"' 
                                AND KS.kodebarang = B.KODE " + KondisiTrxhapus + " " + KodeGudang + @"), 
                               0
                           ) AS NILAISALDOAWAL,
                           COALESCE(
                               (SELECT SUM(KS.jumlah)
                                FROM kartustok KS 
                                WHERE KS.tgltransaksi BETWEEN '" + date1.ToString("yyyy/MM/dd 00:00:00") + @"' AND '" + date2.ToString("yyyy/MM/dd 23:59:59") + @"' 
                                AND KS.posisi = '1' 
                                AND KS.kodebarang = B.KODE " + KondisiTrxhapus + " " + KodeGudang + @"), 
                               0
                           ) AS MASUK,
                           COALESCE(
                               (SELECT SUM(KS.jumlah * coalesce(KS.hargarata, b.hargabeli1))
                                FROM kartustok KS 
                                WHERE KS.tgltransaksi BETWEEN '" + date1.ToString("yyyy/MM/dd 00:00:00") + @"' AND '" + date2.ToString("yyyy/MM/dd 23:59:59") + @"' 
                                AND KS.posisi = '1' 
                                AND KS.kodebarang = B.KODE " + KondisiTrxhapus + " " + KodeGudang + @"), 
                               0
                           ) AS NILAIMASUK,
                           COALESCE(
                               (SELECT SUM(KS.jumlah)
                                FROM kartustok KS 
                                WHERE KS.tgltransaksi BETWEEN '" + date1.ToString("yyyy/MM/dd 00:00:00") + @"' AND '" + date2.ToString("yyyy/MM/dd 23:59:59") + @"'  
                                AND KS.posisi = '-1' 
                                AND KS.kodebarang = B.KODE " + KondisiTrxhapus + " " + KodeGudang + @"), 
                               0
                           ) AS KELUAR,
                           COALESCE(
                               (SELECT SUM(KS.jumlah * coalesce(KS.hargarata, b.hargabeli1))
                                FROM kartustok KS 
                                WHERE KS.tgltransaksi BETWEEN '" + date1.ToString("yyyy/MM/dd 00:00:00") + @"' AND '" + date2.ToString("yyyy/MM/dd 23:59:59") + @"'  
                                AND KS.posisi = '-1' 
                                AND KS.kodebarang = B.KODE " + KondisiTrxhapus + " " + KodeGudang + @"),
                               0
                           ) AS NILAIKELUAR
                    FROM barang B
                    LEFT OUTER JOIN supplier s ON s.kode = b.kodesupplier
                    WHERE B.statusaktif = '1' AND B.statusbarang = '1' " + KodeSupplier + @"
                ) AS data
                WHERE " + KondisiNamaBarang + " " + KondisiJenis + " " + GetUrutKartuStok(Urutkan, Sorting) + @";
                ";

                using (FbCommand cmd1 = new FbCommand())
                {
                    cmd1.CommandType = CommandType.Text;
                    cmd1.Connection = Conn;
                    cmd1.CommandText = cmd;
                    // Parameters are bound under the same conditions that added their SQL
                    // fragments, keeping the two in step.
                    if (NamaGudang != "Semua") cmd1.Parameters.AddWithValue("@KodeGudang", GudangRepository.GetGudangKode(NamaGudang));
                    if (Supplier != "Semua") cmd1.Parameters.AddWithValue("@Supplier", "%" + Supplier?.ToUpper() + "%");
                    // The name term is wrapped in wildcards as given, without case change, and
                    // used for both the name and the code comparison.
                    if (NamaBarang != "Semua") cmd1.Parameters.AddWithValue("@NamaBarang", "%" + NamaBarang + "%");
                    if (Jenis != "Semua") cmd1.Parameters.AddWithValue("@Jenis", Jenis ?? string.Empty);

                    using (FbDataReader rd = cmd1.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            // The "as string" cast yields null for DBNull, so missing text columns
                            // become empty strings after the null-coalescing.
                            string kode = (rd["kode"] as string)?.Trim() ?? string.Empty;
                            string nama = (rd["nama"] as string)?.Trim() ?? string.Empty;
                            string satuan = (rd["satuan"] as string)?.Trim() ?? string.Empty;
                            string jenis = (rd["jenis"] as string)?.Trim() ?? string.Empty;
                            double saldoawal = Convert.ToDouble(rd["SaldoAwal"] ?? 0);
                            double nilaisaldoawal = Convert.ToDouble(rd["NilaiSaldoAwal"] ?? 0);
                            double masuk = Convert.ToDouble(rd["Masuk"] ?? 0);
                            double nilaimasuk = Convert.ToDouble(rd["NilaiMasuk"] ?? 0);
                            double keluar = Convert.ToDouble(rd["Keluar"] ?? 0);
                            double nilaikeluar = Convert.ToDouble(rd["nilaiKeluar"] ?? 0);
                            double saldoakhir = Convert.ToDouble(rd["SaldoAkhir"] ?? 0);
                            double nilaisaldoakhir = Convert.ToDouble(rd["nilaiSaldoAkhir"] ?? 0);
                            // The expiry value is stored as the raw database object in an untyped
                            // column, so its form depends on the database column type.
                            object expired = rd["EXPIRED"];
                            // One extra query per item row, run while this reader is still open;
                            // the result is empty when no stock opname falls in the range.
                            string tglstokopname = GetTglStokOpname(kode, date1, date2);

                            // The argument order must match the fourteen columns declared at the
                            // top of the method.
                            dt.Rows.Add(kode, nama, satuan, jenis, saldoawal, nilaisaldoawal, masuk, nilaimasuk, keluar, nilaikeluar, saldoakhir, nilaisaldoakhir, expired, tglstokopname);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Returns the latest stock-opname date for one item within Date1 to the end of Date2,
        /// formatted dd/MM/yyyy. It returns an empty string when the item has no opname in that
        /// range.
        /// </summary>
        public static string GetTglStokOpname(string KodeBarang, DateTime Date1, DateTime Date2)
        {
            string tgl = string.Empty;
            // Grouping by kodebarang with a single-item filter gives at most one row, so only the
            // first read is needed.
            string sql = string.Format(@"select max(stokopname.tanggal) as tanggal, detailstokopname.kodebarang from detailstokopname
            inner join stokopname on (stokopname.nomor=detailstokopname.nomorstokopname)
            where kodebarang=@KodeBarang and stokopname.tanggal between '{0}' and '{1}'
            group by kodebarang", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
            using (FbCommand command = new FbCommand())
            {
                command.CommandText = sql;
                command.CommandType = CommandType.Text;
                command.Connection = Conn;
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                using (FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // The date is turned into text by the reader, parsed back into a DateTime
                        // and reformatted, so the output format does not depend on how the reader
                        // returned it.
                        tgl = r["Tanggal"] is DBNull ? string.Empty : DateTime.Parse(r["Tanggal"].ToString()).ToString("dd/MM/yyyy");
                    }
                }
            }
            return tgl;
        }

        /// <summary>
        /// Lists the lines of one stock-adjustment document with the given posisi value, where the
        /// document status is 1. HPP is the item's hargabeli1, and totalhpp is hargabeli1 times the
        /// quantity, e.g. 3 units at 12000 give 36000. The inner joins drop lines whose unit,
        /// warehouse or account is not found.
        /// </summary>
        public DataTable GetBarangMasukKeluar(string Nomor, string Status)
        {
            DataTable dt = new System.Data.DataTable();
            try
            {
                string sqltransaksi = @"select ps.tanggal, ps.nobukti, g.nama as namagudang, a.nama as namapenyesuaian,
                b.nama, trim(dps.serial) as serial,
                dps.jumlah, sb.nama as satuan, dps.catatan, b.hargabeli1 as hpp,
                b.hargabeli1 * dps.jumlah as totalhpp, ps.keterangan, ps.kodeuser
                from detailpenyesuaianstok dps
                inner join barang b on(b.kode = dps.kodebarang)
                inner join satuanbarang sb on(sb.id = dps.idsatuan)
                inner join penyesuaianstok ps on(ps.nomor = dps.nomorpenyesuaianstok)
                inner join gudang g on(g.kode = ps.kodegudang)
                inner join akun a on(a.kode = ps.akunpenyesuaian)
                where ps.posisi = @Status and ps.status = 1 and dps.nomorpenyesuaianstok = @Nomor";
                using (FbDataAdapter da = new FbDataAdapter(sqltransaksi, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // Null arguments are bound as empty strings, which match no document instead
                    // of failing at bind time.
                    da.SelectCommand.Parameters.AddWithValue("@Status", Status ?? string.Empty);
                    da.SelectCommand.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                    da.Fill(dt);
                    da.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }

        /// <summary>
        /// Reports whether negative stock is allowed for an item. Keterangan is "true" only when
        /// STATUSSTOKMINUS is "1"; an unknown item or a null flag gives "false". Errors are
        /// returned as Status "error" with the exception message instead of being thrown.
        /// </summary>
        public Pesan StatusStokMinusBarang(string KodeBarang)
        {
            Pesan pesan = new Pesan();
            try
            {
                string status = "false";

                using (FbCommand command = new FbCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    command.CommandText = "SELECT B.STATUSSTOKMINUS FROM BARANG B WHERE B.KODE=@KodeBarang ";
                    command.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    using (FbDataReader r = command.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // Any stored value other than "1", including "0", counts as "false".
                            status = r["STATUSSTOKMINUS"] is DBNull ? "false" : r["STATUSSTOKMINUS"].ToString() == "1" ? "true" : "false";
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = status.ToString();
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Saves a stock transfer between two warehouses by calling the SIMPANMUTASISTOKGUDANG
        /// stored procedure with values from the first row of Obj only. Returns "Berhasil" on
        /// success and otherwise the exception message. An empty table therefore returns the
        /// message of the failed Rows[0] access.
        /// </summary>
        public String SimpanMutasiStok(DataTable Obj)
        {
            String pesan;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANMUTASISTOKGUDANG";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Each parameter's Value is replaced right away with the matching column of
                    // the first row, so the column names used here must exist in Obj.
                    cmd.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    cmd.Parameters.AddWithValue("kodegudang1", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang1"];
                    cmd.Parameters.AddWithValue("kodegudang2", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang2"];
                    cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.Rows[0]["KodeUser"];
                    cmd.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    // The transfer date is converted to DateTime and then passed as "yyyy/MM/dd
                    // HH:mm:ss" text, so the time of day is kept.
                    cmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    // ItemStok and Itemminimal are passed through as text; their content is
                    // interpreted only by the stored procedure.
                    cmd.Parameters.AddWithValue("ItemStok", FbDbType.VarChar).Value = Obj.Rows[0]["ItemStok"];
                    cmd.Parameters.AddWithValue("Itemminimal", FbDbType.VarChar).Value = Obj.Rows[0]["Itemminimal"];
                    cmd.ExecuteNonQuery();
                }
                pesan = "Berhasil";
            }
            catch (Exception e)
            {
                pesan = e.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Lists active stock transfers sent between Date1 and the end of Date2, optionally limited
        /// to a source and a destination warehouse by name. It also searches the document number or
        /// the note for the given text. The ordering clause is appended from FilterMutasiGudang.
        /// </summary>
        public DataTable GetDataMutasiStok(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string KasAsal, string KasTujuan, string NameSorting, string sort)
        {
            DataTable dt = new System.Data.DataTable();
            // Despite the Kas names, these fragments compare warehouse names g1.nama and g2.nama.
            // "Semua" drops the filter, and the parameter is bound only when the fragment is
            // present.
            string AsalKas = KasAsal == "Semua" ? string.Empty : "and g1.nama = @KasAsal ";
            string TujuanKas = KasTujuan == "Semua" ? string.Empty : "and g2.nama = @KasTujuan ";
            try
            {
                string sql = string.Format(@"select ms.tglkirim as Tanggal, ms.nomor, ms.nobukti, g1.nama as GudangAsal, ms.kodeuser1 as UserAsal, ms.kodeuser2 as UserTujuan, g2.nama as GudangTujuan, ms.keterangan from mutasistok ms inner join gudang g1 on(g1.kode = ms.kodegudang1) inner join gudang g2 on(g2.kode = ms.kodegudang2) where ms.statusaktif = 1 and ms.tglkirim between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + @"' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + AsalKas + TujuanKas + "and (upper(nobukti) like @Cari or upper(ms.keterangan) like @Cari ) order by " + FilterMutasiGudang(NameSorting, sort) + " ");
                // The search text is upper-cased and wrapped in wildcards to match upper(nobukti)
                // and upper(ms.keterangan). An empty term matches every transfer, and a null term
                // throws and is rethrown.
                string cari = "%" + CariNobuktiOrKet.ToUpper() + "%";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // @Cari appears twice in the SQL and is bound once; it is always needed,
                    // unlike the two warehouse parameters.
                    da.SelectCommand.Parameters.AddWithValue("@Cari", cari);
                    if (KasAsal != "Semua") da.SelectCommand.Parameters.AddWithValue("@KasAsal", KasAsal ?? string.Empty);
                    if (KasTujuan != "Semua") da.SelectCommand.Parameters.AddWithValue("@KasTujuan", KasTujuan ?? string.Empty);
                    da.Fill(dt);
                    da.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }

    }
}

/*
 * Reads item, warehouse-stock and stock-card (kartustok) data from a Firebird database into
 * DataTables, entity lists and Pesan status objects for the partial BarangJasaRepository class.
 * Every query runs through an FbCommand on the shared static Conn with values bound as parameters.
 * Three of the methods first write their SQL into the shared static StrSql field, so that field
 * only holds the most recent of those queries. The command-based methods need Conn to be open
 * already. Stock balances are sums of kartustok jumlah times posisi, where posisi gives each
 * movement its sign. GetListGudang, GetDataSaldoAwal and GetKartuStok rethrow errors, while the
 * Pesan methods and GetNonaktifBarang report failures in their result.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MobileService.Model.Repository
{

    public partial class BarangJasaRepository : IBarangJasaRepository
    {

        #region UpdateBarangLokal



        /// <summary>
        /// Returns one row per barcode of the item, pairing each DETAILBARCODE entry with its unit
        /// name from SATUANBARANG; entries whose KETERANGAN is '1' are left out. A null KodeBarang
        /// is bound as an empty string.
        /// </summary>
        private static DataTable MultiBarcode(string KodeBarang)
        {
            DataTable DT = new DataTable();
            {
                // Columns are added without a type, so they are string columns. Their order must
                // match the argument order in DT.Rows.Add below, because Rows.Add fills columns by
                // position.
                DT.Columns.Add("HJSATUAN");
                DT.Columns.Add("HJBARCODE");
                DT.Columns.Add("HJIDSATUAN");
            }

            // Assigns the shared static StrSql field, so this text replaces whatever query another
            // method stored there.
            StrSql =
                "SELECT SATUANBARANG.NAMA AS NAMASATUAN,  DETAILBARCODE.* FROM DETAILBARCODE INNER JOIN SATUANBARANG ON(SATUANBARANG.ID= DETAILBARCODE.IDSATUAN) WHERE KETERANGAN<> '1' AND KODEBARANG = @KODEBARANG ";

            using (var Cmd = new FbCommand(StrSql, Conn))
            {
                Cmd.Parameters.AddWithValue("@KODEBARANG", KodeBarang ?? string.Empty);
                using (FbDataReader sqlReader = Cmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Values go in as HJSATUAN, HJBARCODE and HJIDSATUAN; a DBNull from the
                        // reader stays DBNull in the row.
                        DT.Rows.Add(sqlReader["NAMASATUAN"], sqlReader["BARCODE"], sqlReader["IDSATUAN"]);
                    }
                }
            }
            return DT;
        }

        /// <summary>
        /// Returns one row per warehouse-and-unit stock entry in DETAILGUDANG for the item, with
        /// warehouse and unit names joined in. An entry with no matching GUDANG or SATUANBARANG row
        /// is dropped by the inner joins.
        /// </summary>
        private static DataTable StokGudang(string KodeBarang)
        {
            DataTable DT = new DataTable();
            {
                DT.Columns.Add("HJGUDANG");
                DT.Columns.Add("HJSATUAN");
                DT.Columns.Add("HJJUMLAH");
                DT.Columns.Add("HJJMLMINIMAL");
                DT.Columns.Add("HJHARGABELI");
                DT.Columns.Add("HJHARGAJUAL");
                DT.Columns.Add("HJKODECABANG");
                DT.Columns.Add("HJKODEGUDANG");
                DT.Columns.Add("HJIDSATUAN");
            }

            // HARGABELI and HARGAJUAL are literal zeros in the SQL, so HJHARGABELI and HJHARGAJUAL
            // always hold 0 rather than stored prices.
            StrSql =
                "SELECT GUDANG.NAMA AS NAMAGUDANG, SATUANBARANG.NAMA AS SATUAN, DETAILGUDANG.JUMLAH, DETAILGUDANG.JUMLAHMINIMAL, 0 AS HARGABELI, 0 AS HARGAJUAL, DETAILGUDANG.KODECABANG, DETAILGUDANG.KODEGUDANG, DETAILGUDANG.IDSATUAN FROM DETAILGUDANG INNER JOIN GUDANG ON(GUDANG.KODE = DETAILGUDANG.KODEGUDANG) INNER JOIN SATUANBARANG ON(SATUANBARANG.ID= DETAILGUDANG.IDSATUAN) WHERE DETAILGUDANG.KODEBARANG = @KODEBARANG ";

            using (var Cmd = new FbCommand(StrSql, Conn))
            {
                Cmd.Parameters.AddWithValue("@KODEBARANG", KodeBarang ?? string.Empty);
                using (FbDataReader sqlReader = Cmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // The nine values follow the same order as the nine columns declared
                        // above, so adding a column means changing both lists together.
                        DT.Rows.Add(sqlReader["NAMAGUDANG"], sqlReader["SATUAN"], sqlReader["JUMLAH"],
                            sqlReader["JUMLAHMINIMAL"], sqlReader["HARGABELI"], sqlReader["HARGAJUAL"],
                            sqlReader["KODECABANG"], sqlReader["KODEGUDANG"], sqlReader["IDSATUAN"]);
                    }
                }
            }
            return DT;
        }

        #endregion

        #region Saldo Awal

        /// <summary>
        /// Builds the warehouse picker list. When defaultdisplay is "SEMUA", a placeholder entry
        /// carrying that name goes first; any other value adds no placeholder.
        /// </summary>
        public IList<Gudang> GetListGudang(string defaultdisplay)
        {
            var list = new List<Gudang>();
            try
            {
                if (defaultdisplay == "SEMUA")
                {
                    var dataAll = new Gudang();
                    dataAll.Nama = defaultdisplay;
                    list.Add(dataAll);
                }

                StrSql = "SELECT * FROM GUDANG ";

                using (var Cmd = new FbCommand(StrSql, Conn))
                using (var sqlReader = Cmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        var data = new Gudang();
                        // Kode is set to the constant 1 on every row and only Nama comes from the
                        // table. GetDataSaldoAwal, for one, turns a warehouse name into its code
                        // through GudangRepository.GetGudangKode.
                        data.Kode = 1;
                        data.Nama = sqlReader["Nama"].ToString();
                        list.Add(data);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }


        /// <summary>
        /// Loads opening-balance rows: each kartustok entry with transaction code 'BR0001', joined
        /// to its item and an active warehouse. Results are filtered by warehouse, free-text search
        /// and an optional category clause, then ordered by GetOrderbySaldo.
        /// </summary>
        public IList<BarangSaldoAwal> GetDataSaldoAwal(string enumPencarian, string Kategori, string Gudang, string Cari, string TextUrut, string pencarianSort, bool StatusNonAktif)
        {
            var list = new List<BarangSaldoAwal>();

            int Count = 0;

            try
            {
                using (FbCommand Cmd = new FbCommand())
                {

                    // "SEMUA" means no warehouse filter. Both the g.kode clause and its
                    // @KODEGUDANG parameter are skipped, so the two must stay tied to this flag.
                    var semuaGudang = Gudang == "SEMUA";
                    var gdg = semuaGudang ? string.Empty : " and g.kode = @KODEGUDANG";
                    var kodeGudang = semuaGudang ? string.Empty : GudangRepository.GetGudangKode(Gudang.Trim());
                    // One pattern serves three LIKE comparisons against the upper-cased name, code
                    // and barcode; for example, Cari "ab" becomes "%AB%". A null Cari throws here
                    // before any query runs.
                    var cari = "%" + Cari.ToUpper() + "%";
                    // The category clause is inserted as SQL text through {0}. Values chosen by
                    // the user travel only as @KRITERIA, which is bound below when the clause uses
                    // it.
                    var kriteria = GetKriteriaSaldoAwal(enumPencarian, Kategori);

                    Cmd.CommandType = CommandType.Text;
                    Cmd.Connection = Conn;
                    // string.Format puts the category clause into {0} and the order-by text into
                    // {1}; the SQL has no other braces, so no escaping is needed.
                    Cmd.CommandText = string.Format(
                               "select b.kode, b.nama, g.nama as namagudang, " +
                               "ks.kodegudang, ks.idsatuan, ks.jumlah, " +
                               "b.namasatuan, " +
                               "ks.hargabeli as hargabeli1, " +
                               "0 as total " +
                               "from barang b inner join kartustok ks on (ks.kodebarang=b.kode) " +
                               "inner join gudang g on (g.kode=ks.kodegudang) " +
                               "where b.statusbarang=1 and g.statusaktif=1 and ks.kodetransaksi='BR0001' " +
                               gdg + " and b.statusbarang=1 and (upper(b.Nama) LIKE @CARI1 " +
                                                    "OR upper(b.kode) LIKE @CARI2 OR upper(b.barcode) LIKE @CARI3) {0} {1} "
                                , kriteria, GetOrderbySaldo(TextUrut, pencarianSort));
                    if (!semuaGudang)
                        Cmd.Parameters.AddWithValue("@KODEGUDANG", kodeGudang ?? string.Empty);
                    Cmd.Parameters.AddWithValue("@CARI1", cari);
                    Cmd.Parameters.AddWithValue("@CARI2", cari);
                    Cmd.Parameters.AddWithValue("@CARI3", cari);
                    // Only the Rak, Supplier and Gudang clauses contain @KRITERIA, so the
                    // parameter is bound just for them. Its value is resolved from the display
                    // text by the code lookups in GetNilaiKriteriaSaldoAwal.
                    if (kriteria.Contains("@KRITERIA"))
                        Cmd.Parameters.AddWithValue("@KRITERIA", GetNilaiKriteriaSaldoAwal(enumPencarian, Kategori) ?? string.Empty);

                    using (var sqlReader = Cmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // No starts at 1 and follows reader order, which is the ORDER BY
                            // chosen above.
                            Count++;
                            BarangSaldoAwal dataBarang = new BarangSaldoAwal();
                            dataBarang.No = Count;
                            dataBarang.Kode = sqlReader["Kode"] is DBNull ? string.Empty : sqlReader["Kode"].ToString();
                            dataBarang.Nama = sqlReader["Nama"] is DBNull ? string.Empty : sqlReader["Nama"].ToString();
                            dataBarang.Gudang = sqlReader["namagudang"] is DBNull ? string.Empty
                                            : sqlReader["namagudang"].ToString();
                            // The quantity is rounded to three decimals and kept as a string; for
                            // example, 2.34567 becomes "2.346".
                            dataBarang.Jumlah = sqlReader["Jumlah"] is DBNull ? String.Empty : Math.Round(double.Parse(sqlReader["Jumlah"].ToString()), Convert.ToInt32(3)).ToString();
                            dataBarang.Satuan = sqlReader["namasatuan"] is DBNull ? string.Empty : sqlReader["namasatuan"].ToString();
                            // The purchase price is rounded to whole units, so 1500.6 becomes
                            // 1501.
                            dataBarang.HargaBeli = sqlReader["hargabeli1"] is DBNull ? 0 : Math.Round(double.Parse(sqlReader["hargabeli1"].ToString()), Convert.ToInt32(0));
                            // The query's Total is the literal 0 and never DBNull, so the result
                            // is the rounded quantity times the unrounded price: 2.346 × 1500.6 =
                            // 3520.4076. A null quantity or price gives 0.
                            dataBarang.Total = sqlReader["Total"] is DBNull || sqlReader["Jumlah"] is DBNull || sqlReader["hargabeli1"] is DBNull ? 0 : double.Parse(dataBarang.Jumlah) * double.Parse(sqlReader["hargabeli1"].ToString());
                            dataBarang.IDSatuan = sqlReader["IDSatuan"] is DBNull ? 0 : int.Parse(sqlReader["IDSatuan"].ToString());
                            // JumlahLama and HargaBeliLama keep the values as loaded, alongside
                            // Jumlah and HargaBeli.
                            dataBarang.JumlahLama = dataBarang.Jumlah;
                            dataBarang.KodeGudang = sqlReader["KodeGudang"] is DBNull ? string.Empty : sqlReader["KodeGudang"].ToString();
                            dataBarang.HargaBeliLama = dataBarang.HargaBeli.ToString();
                            dataBarang.StatusEnable = true;
                            list.Add(dataBarang);
                        }

                    }
                }

                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns a category type and its selected value into an extra WHERE clause starting with "
        /// and ", or an empty string when no filter applies. "SEMUA" as the value always means no
        /// filter.
        /// </summary>
        private static string GetKriteriaSaldoAwal(string enumPencarian, string xText)
        {
            if (xText == "SEMUA")
                return string.Empty;
            switch (enumPencarian)
            {
                // Maps type names to statusbarang numbers: BARANG is 1, JASA is 2 and PAKET is 5.
                // Any other text gives no filter.
                case "Tipe":
                    if (xText == "BARANG")
                        return " and statusbarang = 1 ";
                    if (xText == "JASA")
                        return " and statusbarang = 2 ";
                    if (xText == "PAKET")
                        return " and statusbarang = 5 ";
                    return string.Empty;
                case "Jenis":
                    // Jenis and Merk clauses come from GetJenisBarang and GetMerkBarang with the
                    // item alias "b"; any "SEMUA" inside the text is stripped first.
                    return GetJenisBarang(xText.Replace("SEMUA", string.Empty), "b");
                case "Merk":
                    return GetMerkBarang(xText.Replace("SEMUA", string.Empty), "b");
                case "Rak":
                    // These three clauses carry the @KRITERIA placeholder, whose value
                    // GetNilaiKriteriaSaldoAwal must supply for the same enumPencarian.
                    return " and upper(b.idrak) = @KRITERIA ";
                case "Supplier":
                    return " and b.kodesupplier = @KRITERIA ";
                case "Gudang":
                    return " and g.kodegudang = @KRITERIA ";
            }
            return string.Empty;
        }

        private static string GetNilaiKriteriaSaldoAwal(string enumPencarian, string xText)
        {
            switch (enumPencarian)
            {
                case "Rak":
                    return GetIDRak(xText.ToUpper());
                case "Supplier":
                    return SupplierRepository.GetSupplierKode(xText.ToUpper());
                case "Gudang":
                    return GudangRepository.GetGudangKode(xText.ToUpper());
            }
            return null;
        }

        /// <summary>
        /// Any pencarianSort other than exactly "Descending" sorts ascending, and an unknown Urut
        /// falls back to sorting by name. For example, ("KODE", "Descending") gives " order by
        /// b.kode desc". The leading space lets the result be appended directly.
        /// </summary>
        public static string GetOrderbySaldo(string Urut, string pencarianSort)
        {
            var sortir = pencarianSort == "Descending" ? "desc" : "asc";
            switch (Urut)
            {
                case "NAMA":
                    return " order by b.nama " + sortir;
                case "KODE":
                    return " order by b.kode " + sortir;
                case "TIPE":
                    return " order by b.statusbarang " + sortir;
                case "JENIS":
                    return " order by b.namajenis " + sortir;
                case "MERK":
                    return " order by b.namamerk " + sortir;
                case "JUMLAH":
                    return " order by b.jumlah " + sortir;
                case "HARGA JUAL":
                    return " order by b.hargajual1 " + sortir;
                case "HARGA BELI":
                    return " order by b.hargabeli1 " + sortir;
                case "BARCODE":
                    return " order by b.barcode " + sortir;
                default:
                    return " order by b.nama " + sortir;
            }
        }
        #endregion


        #region Kartu Stok

        /// <summary>
        /// Builds a stock card for one item in one branch: an opening-balance row first, then each
        /// movement in the date range with a running balance. Quantities and balances are rounded
        /// to penjualanDecimal places.
        /// </summary>
        public IList<KartuStokDT> GetKartuStok(string KodeBarang, string KodeCabang, string NamaGudang, DateTime date1, DateTime date2, int penjualanDecimal)
        {
            List<KartuStokDT> LsKartuStok = new List<KartuStokDT>();

            int nomor = 1;

            double xSaldo = 0;

            // "Semua" (in this casing) selects all warehouses, and that mode leaves out
            // transaction codes BR0004 and BR0009. A named warehouse is filtered by its looked-up
            // code instead.
            var SemuaGudang = NamaGudang == "Semua";
            var CheckGudang = SemuaGudang ? " and ks.kodetransaksi not in ('BR0004', 'BR0009') " : " and ks.kodegudang=@KODEGUDANG ";
            var KodeGudang = SemuaGudang ? string.Empty : GudangRepository.GetGudangKode(NamaGudang);

            try
            {
                #region Saldo Awal

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // The opening balance sums jumlah × posisi over entries input before midnight
                    // at the start of date1; entries of +10 and −3 give 7. Both queries use the
                    // same CheckGudang clause, so the opening figure and the movements cover the
                    // same entries.
                    cmd.CommandText = "select sum(ks.jumlah * ks.posisi) as SaldoAwal, "
                                    + "'SALDO AWAL' as Keterangan "
                                    + "from kartustok ks "
                                    + "where ks.kodebarang = @KODEBARANG "
                                    + "and ks.kodecabang = @KODECABANG "
                                    + CheckGudang
                                    + "and ks.tglinput < @TGLAWAL ";
                    cmd.Parameters.AddWithValue("@KODEBARANG", KodeBarang ?? string.Empty);
                    cmd.Parameters.AddWithValue("@KODECABANG", KodeCabang ?? string.Empty);
                    if (!SemuaGudang)
                        cmd.Parameters.AddWithValue("@KODEGUDANG", KodeGudang ?? string.Empty);
                    cmd.Parameters.AddWithValue("@TGLAWAL", date1.Date);

                    using (FbDataReader sqlReader = cmd.ExecuteReader())
                    {
                        // An aggregate without GROUP BY returns one row even when nothing matches,
                        // so the opening row is always added and a NULL sum becomes 0.
                        if (sqlReader.Read())
                        {
                            KartuStokDT saldoAwal = new KartuStokDT();
                            saldoAwal.No = nomor;
                            // The opening row is dated one day before date1, keeping date1's time
                            // part, so it falls before the first movement's date.
                            saldoAwal.Tanggal = date1.AddDays(-1);
                            saldoAwal.NoBukti = "-";
                            saldoAwal.BarangMasuk = 0;
                            saldoAwal.BarangKeluar = 0;
                            
                            saldoAwal.SaldoBarang = sqlReader["SaldoAwal"] is DBNull ? 0 : Math.Round(double.Parse(sqlReader["SaldoAwal"].ToString()), penjualanDecimal);
                            saldoAwal.Keterangan = sqlReader["Keterangan"] is DBNull ? "SALDO AWAL" : sqlReader["Keterangan"].ToString();
                            saldoAwal.TglUrut = date1.AddDays(-1);
                            LsKartuStok.Add(saldoAwal);
                            // The running balance starts from the rounded opening figure, and
                            // movement numbering continues from 2.
                            xSaldo += saldoAwal.SaldoBarang;
                            nomor++;
                        }
                    }

                }
                #endregion

                #region Mutasi
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;

                    // An empty keterangan falls back to the transaction type name from
                    // jenistransaksi. The inner join leaves out entries whose kodetransaksi has no
                    // jenistransaksi row.
                    cmd.CommandText = "select ks.tgltransaksi as tanggal, ks.nobukti as nomor, ks.jumlah as jumlah, "
                                    + "case when ks.keterangan = '' then jt.nama else ks.keterangan end as Keterangan, "
                                    + "ks.tglinput as tglurut, ks.posisi, ks.kodeuser, ks.serial "
                                    + "from kartustok ks inner join jenistransaksi jt on(jt.kode= ks.kodetransaksi) "
                                    + "where ks.kodebarang = @KODEBARANG "
                                    + "and ks.kodecabang = @KODECABANG "
                                    + CheckGudang
                                    + " and ks.tglinput between @TGLAWAL and @TGLAKHIR "
                                    + "order by ks.tglinput";
                    cmd.Parameters.AddWithValue("@KODEBARANG", KodeBarang ?? string.Empty);
                    cmd.Parameters.AddWithValue("@KODECABANG", KodeCabang ?? string.Empty);
                    if (!SemuaGudang)
                        cmd.Parameters.AddWithValue("@KODEGUDANG", KodeGudang ?? string.Empty);
                    // The range is bounded by tglinput, from date1 at 00:00:00 to date2 at
                    // 23:59:59, so both end days are included. Rows arrive in input-time order,
                    // which the running balance depends on.
                    cmd.Parameters.AddWithValue("@TGLAWAL", date1.Date);
                    cmd.Parameters.AddWithValue("@TGLAKHIR", date2.Date.Add(new TimeSpan(23, 59, 59)));


                    using (FbDataReader sqlReader = cmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            KartuStokDT data = new KartuStokDT();
                            data.No = nomor;
                            // The displayed Tanggal is the transaction date, while the filter and
                            // ordering use the input date. A null date shows as the current time.
                            data.Tanggal = sqlReader["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(sqlReader["tanggal"].ToString());
                            data.NoBukti = sqlReader["nomor"] is DBNull ? "-" : sqlReader["nomor"].ToString().Trim();
                            double jumlah = sqlReader["jumlah"] is DBNull ? 0 : double.Parse(sqlReader["jumlah"].ToString());
                            double posisi = sqlReader["posisi"] is DBNull ? 0 : double.Parse(sqlReader["posisi"].ToString());

                            // posisi 1 counts as incoming and −1 as outgoing. With an opening of
                            // 7, an incoming 5 makes 12 and an outgoing 2 then makes 10. Any other
                            // posisi leaves both columns at their defaults and the balance
                            // unchanged.
                            if (posisi == 1)
                            {
                                data.BarangMasuk = Math.Round(jumlah, penjualanDecimal);
                                data.BarangKeluar = 0;
                                xSaldo += data.BarangMasuk;
                            }

                            else if (posisi == -1)
                            {
                                data.BarangMasuk = 0;
                                data.BarangKeluar = Math.Round(jumlah, penjualanDecimal);
                                xSaldo -= data.BarangKeluar;
                            }
                            // xSaldo accumulates the rounded amounts and is rounded again for
                            // display.
                            data.SaldoBarang = Math.Round(xSaldo, penjualanDecimal);

                            var xSerial = sqlReader["Serial"] is DBNull ? string.Empty : sqlReader["Serial"].ToString().Trim();

                            // A serial number, when present, is appended as " [serial]". Because
                            // of operator precedence, it is added only when Keterangan itself is
                            // not null.
                            if (xSerial == string.Empty)
                                data.Keterangan = sqlReader["Keterangan"] is DBNull ? "SALDO AWAL" : sqlReader["Keterangan"].ToString();
                            else
                                data.Keterangan = sqlReader["Keterangan"] is DBNull ? "SALDO AWAL" : sqlReader["Keterangan"].ToString()
                                                  + string.Format(" [{0}]", xSerial);


                            data.Kodeuser = sqlReader["kodeuser"] is DBNull ? "-" : sqlReader["kodeuser"].ToString();

                            data.TglUrut = sqlReader["tglurut"] is DBNull ? DateTime.Now : DateTime.Parse(sqlReader["tglurut"].ToString());
                            LsKartuStok.Add(data);
                            nomor++;
                        }

                    }



                    #endregion
                }
            }
            catch (Exception)
            {
                throw;
            }

            return LsKartuStok;
        }
        #endregion


        #region NonAktif Barang
        /// <summary>
        /// Reports whether the item is active. Keterangan is "true" only when STATUSAKTIF reads as
        /// "1", and "false" for any other value, a null or a missing item. Failures set Status to
        /// "error" with the exception message instead of throwing.
        /// </summary>
        public Pesan GetStatusAktifBarang(string kodeBarang)
        {
            Pesan pesan = new Pesan();
            try
            {
                var xstatusBarang = "false";
                var sqlToTransKartuStok = "SELECT STATUSAKTIF FROM BARANG WHERE KODE=@KODE";
                using (var Cmd = new FbCommand(sqlToTransKartuStok, Conn))
                {
                    Cmd.Parameters.AddWithValue("@KODE", kodeBarang ?? string.Empty);
                    using (var sqlReader = Cmd.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                             xstatusBarang = sqlReader["STATUSAKTIF"] is DBNull ? "false" : sqlReader["STATUSAKTIF"].ToString() == "1" ? "true" : "false";
                        }

                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = xstatusBarang;
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;

            }
            return pesan;
        }

        /// <summary>
        /// Returns the item's branch stock as text: the sum of jumlah × posisi over all its
        /// kartustok entries, with no warehouse or date limit. A null sum gives "0", and errors
        /// come back as Status "error".
        /// </summary>
        public Pesan GetSaldoBarang(string kodeBarang, string KodeCabang)
        {
            Pesan pesan = new Pesan();
            try
            {
                double xSaldo = 0;

                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.Connection = Conn;
                    Cmd.CommandText = "select sum(ks.jumlah * ks.posisi) as Saldo from kartustok ks where ks.kodebarang = @KODEBARANG and ks.kodecabang = @KODECABANG";
                    Cmd.Parameters.AddWithValue("@KODEBARANG", kodeBarang ?? string.Empty);
                    Cmd.Parameters.AddWithValue("@KODECABANG", KodeCabang ?? string.Empty);
                    using (var sqlReader = Cmd.ExecuteReader())
                    {
                        // The aggregate yields a single row, so the loop assigns only once.
                        while (sqlReader.Read())
                        {
                            xSaldo = sqlReader["Saldo"] is DBNull ? 0 : double.Parse(sqlReader["Saldo"].ToString());
                        }

                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = xSaldo.ToString();
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;

            }
            return pesan;
        }
        /// <summary>
        /// Returns the item's DiskonRp as text in Keterangan. It gives "0" when the value is null
        /// or the code matches no row, and follows the same Pesan convention as GetSaldoBarang.
        /// </summary>
        public Pesan GetDiskonRp(string Kode)
        {
            Pesan pesan = new Pesan();
            try
            {
                double xSaldo = 0;

                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.Connection = Conn;
                    Cmd.CommandText = "select b.DiskonRp from Barang b where kode = @KODE ";
                    Cmd.Parameters.AddWithValue("@KODE", Kode ?? string.Empty);
                    using (var sqlReader = Cmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            xSaldo = sqlReader["DiskonRp"] is DBNull ? 0 : double.Parse(sqlReader["DiskonRp"].ToString());
                        }

                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = xSaldo.ToString();
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;

            }
            return pesan;
        }

        /// <summary>
        /// Sets STATUSAKTIF to 1 when StatusAktif is true and to 0 otherwise. It returns "Berhasil"
        /// on success or the exception message on failure, so callers must compare the string. A
        /// code that matches nothing updates no row and still returns "Berhasil".
        /// </summary>
        public string GetNonaktifBarang(string KodeBarang, bool StatusAktif)
        {

            string hasilString; 
            try
            {
                using (var command = Conn.CreateCommand())
                {
                    command.CommandText = "UPDATE BARANG SET STATUSAKTIF = @STATUSAKTIF WHERE (KODE = @KODE)";
                    command.CommandType = CommandType.Text;
                    // AddWithValue first receives FbDbType.Char as its value, and the assignment
                    // to Value then replaces it with the real parameter value.
                    command.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = KodeBarang;
                    command.Parameters.AddWithValue("@STATUSAKTIF", FbDbType.Char).Value = StatusAktif ? 1 : 0;
                    command.ExecuteNonQuery();
                }
                hasilString = "Berhasil";
            }
            catch (Exception ex)
            {
                hasilString = ex.Message;
            }

            return hasilString;
        }
        #endregion


        #region DROPDOWN
        /// <summary>
        /// Loads the code and name of all active items for dropdowns. FbDataAdapter.Fill opens the
        /// connection itself if it is closed and closes it again afterward.
        /// </summary>
        public DataTable GetDataBarang()
        {
            DataTable dataTable = new DataTable();

            try
            {
                var getData = string.Format("select kode, nama from barang where statusaktif=1");

                using (FbDataAdapter dataAdapter = new FbDataAdapter(getData, Conn))
                {
                    dataAdapter.SelectCommand.CommandType = CommandType.Text;
                    dataAdapter.Fill(dataTable);
                    dataAdapter.Dispose();
                }

                return dataTable;
            }
            catch (Exception)
            {
                // On any error the table is returned as filled so far, so a failure reaches the
                // caller as an empty or partial list rather than an exception.
                return dataTable;
            }

        }
        #endregion
    }
}

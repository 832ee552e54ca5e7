/*
 * Builds Firebird SQL text for per-item sales reports and, in the instance methods, runs that SQL
 * and returns the rows as tables of the typed dataset DsLaporanTransaksi. The static StringSQL
 * methods assemble each query with string.Format, filling in a date range and filter fragments
 * from the small Get helpers. The instance methods call those builders and read the result through
 * the shared connection from DBConnection.GetInstance(), either row by row with an FbCommand
 * reader or in one step with FbDataAdapter.Fill. Most queries join sales with sales returns
 * through UNION ALL and negate the return amounts, so that the sums net returns against sales.
 */
using System;
using System.Linq;
using MobileService.Model.Context;
using FirebirdSql.Data.FirebirdClient;
using CymeNo.Laporan.DatasetHelper;
using System.Data;
using System.Globalization;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        /// <summary>
        /// Returns one row per invoice number, holding that invoice's discount (potonganrp) and its
        /// other costs plus VAT (biayappn). Return rows carry both values negated. DISTINCT is
        /// needed because the detail, item, unit and brand joins repeat the invoice header once per
        /// detail line. For example, a sale with three matching detail lines still yields a single
        /// row. StatusBarang has its single quotes doubled so it cannot end the quoted literal
        /// early, and null becomes an empty string. Filter fragments for operator, item type and
        /// brand come from QueryHelper, using the aliases P, JB and MB that both halves of the
        /// union define.
        /// </summary>
        public static string StringSQLTotalPenjualanPerBarang(string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2)
        {
            // Placeholders {0} to {5} are reused in both halves, so sales and returns always share
            // the same date range and filters. Dates are formatted with the invariant culture.
            // Date1 is taken from midnight and Date2 runs to 23:59:59, so both end days are
            // included in full.
            string sql = string.Format("select * from (" +
                                      "SELECT distinct p.nomor, P.potonganrp, P.biayalain + p.ppnrp as biayappn FROM DETAILPENJUALAN DP " +
                                      "INNER JOIN PENJUALAN P ON(P.NOMOR = DP.NOMORPENJUALAN) " +
                                      "INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN JENISBARANG JB ON(JB.ID = B.IDJENIS) " +
                                      "INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id) LEFT OUTER JOIN MERKBARANG MB ON(MB.ID = B.IDMERK) " +
                                      "WHERE P.TANGGAL BETWEEN '{0}' AND '{1}' {2}{3}{4} AND P.STATUSPENJUALAN <> 2 " +
                                      "AND P.STATUSAKTIF = 1 AND B.STATUSBARANG = '{5}' " +
                                      "UNION ALL " +
                                      "SELECT distinct p.nomor, p.potonganrp * - 1, (p.biayalain + p.ppnrp) * -1 as biayappn FROM detailreturpenjualan DRP " +
                                      "INNER JOIN RETURPENJUALAN p ON(p.NOMOR = DRP.nomorreturpenjualan) " +
                                      "INNER JOIN BARANG B ON(B.KODE = DRP.KODEBARANG) INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id) " +
                                      "INNER JOIN JENISBARANG JB ON(JB.ID = B.IDJENIS) LEFT OUTER JOIN MERKBARANG MB ON(MB.ID = B.IDMERK) " +
                                      "WHERE p.TANGGAL BETWEEN '{0}' AND '{1}' {2}{3}{4} AND p.STATUSAKTIF = 1 AND B.STATUSBARANG = '{5}') order by nomor",
                                      Date1.ToString("yyyy/MM/dd 00:00:00", CultureInfo.InvariantCulture), Date2.ToString("yyyy/MM/dd 23:59:59", CultureInfo.InvariantCulture),
                                      MobileService.Helper.QueryHelper.GetOperator(Operator, "P"),
                                      MobileService.Helper.QueryHelper.GetJenisBarang(JenisBarang, "JB"),
                                      MobileService.Helper.QueryHelper.GetMerkBarang(MerkBarang, "MB"), (StatusBarang ?? string.Empty).Replace("'", "''"));
            return sql;
        }

        // Laporan Order Per Barang
        public DataTable OrderPerBarang(string StatusSelesai, string StatusAmbil, DateTime Date1, DateTime Date2)
        {
            // A new dataset is created on every call, so the ORDERPERBARANG table starts empty and
            // holds only this query's rows.
            DsLaporanTransaksi DatasetLaporan = new DsLaporanTransaksi();
            DataTable Tabel = DatasetLaporan.ORDERPERBARANG;
            string sql = StringSQLOrderPerbarang(StatusSelesai, StatusAmbil, Date1, Date2);

            // The using blocks dispose the command and the reader when reading ends or throws. The
            // connection returned by the shared instance is not disposed here.
            using (var Command = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            using (var bacaData = Command.ExecuteReader())
                while (bacaData.Read())
                {
                    DataRow Baris = Tabel.NewRow();
                    // Each column is checked against DBNull before conversion. Missing text
                    // becomes an empty string, so the row never holds DBNull for these columns.
                    Baris["NO"] = bacaData["NOORDER"] is DBNull ? string.Empty : bacaData["NOORDER"].ToString();
                    Baris["PELANGGAN"] = bacaData["NAMAPELANGGAN"] is DBNull ? string.Empty : bacaData["NAMAPELANGGAN"].ToString();
                    Baris["ALAMAT"] = bacaData["ALAMAT"] is DBNull ? string.Empty : bacaData["ALAMAT"].ToString();
                    Baris["TELP"] = bacaData["TELP"] is DBNull ? string.Empty : bacaData["TELP"].ToString();
                    // A null order date or finish date is replaced with DateTime.Now. A non-null
                    // date is parsed back from its string form with DateTime.Parse, which uses the
                    // current culture.
                    Baris["TGLORDER"] = bacaData["TGLORDER"] is DBNull ? DateTime.Now : DateTime.Parse(bacaData["TGLORDER"].ToString());
                    Baris["TGLKIRIM"] = bacaData["TGLSELESAI"] is DBNull ? DateTime.Now : DateTime.Parse(bacaData["TGLSELESAI"].ToString());
                    Baris["BARANGJASA"] = bacaData["NAMABARANG"] is DBNull ? string.Empty : bacaData["NAMABARANG"].ToString();
                    // Numeric columns go through ToString and double.Parse, with 0 substituted for
                    // null. A value whose text the current culture cannot parse throws
                    // FormatException and stops filling the table.
                    Baris["JML"] = bacaData["JUMLAH"] is DBNull ? 0 : double.Parse(bacaData["JUMLAH"].ToString());
                    Baris["HARGAJUAL"] = bacaData["HARGAJUAL"] is DBNull ? 0 : double.Parse(bacaData["HARGAJUAL"].ToString());
                    Baris["DISKON"] = bacaData["DISKONTOTAL"] is DBNull ? 0 : double.Parse(bacaData["DISKONTOTAL"].ToString());
                    // TOTALHARGA is written as a string, or as an empty string when null, unlike
                    // the numeric columns above, which are parsed to double.
                    Baris["TOTALHARGA"] = bacaData["JUMLAHHARGA"] is DBNull ? string.Empty : bacaData["JUMLAHHARGA"].ToString();
                    Baris["STATUSSELESAI"] = bacaData["STATUSSELESAI"] is DBNull ? string.Empty : bacaData["STATUSSELESAI"].ToString();
                    Baris["STATUSAMBIL"] = bacaData["STATUSAMBIL"] is DBNull ? string.Empty : bacaData["STATUSAMBIL"].ToString();
                    Baris["KETERANGAN"] = bacaData["KETERANGAN"] is DBNull ? string.Empty : bacaData["KETERANGAN"].ToString();
                    // Rows are added only after all columns are set, so a conversion failure
                    // partway through a row leaves that row out of the table.
                    Tabel.Rows.Add(Baris);
                }

            // The returned table keeps all rows read before any exception. An empty result gives
            // an empty table.
            return Tabel;
        }
        /// <summary>
        /// Turns the report's status words into IN lists over the raw op.statusselesai and
        /// op.statusambil values. In the output, the CASE expressions turn '1' into SELESAI or
        /// SUDAH and anything else into PROSES or BELUM. Example: StatusSelesai "SEMUA" and
        /// StatusAmbil "BELUM" produce "and op.statusselesai in (0,1) and op.statusambil in (0)".
        /// No culture is passed when the dates are formatted, so the current culture applies. Rows
        /// are ordered by order date.
        /// </summary>
        public static string StringSQLOrderPerbarang(string StatusSelesai, string StatusAmbil, DateTime Date1, DateTime Date2)
        {
            string queryStatusSelesai = "and op.statusselesai in (" + GetStatusOrder(StatusSelesai) + ") ";
            string queryStatusAmbil = "and op.statusambil in (" + GetStatusAmbil(StatusAmbil) + ")";

            string sql = string.Format("select dop.nomororderpenjualan as noorder, pl.nama as namapelanggan, pl.alamat, pl.telp, op.tanggal as tglorder,  op.jamselesai as tglselesai, " +
                                       "b.nama as namabarang, dop.jumlah,  dop.hargajual, dop.diskontotal, dop.jumlahharga, " +
                                       "case when op.statusselesai = '1' then 'SELESAI' else 'PROSES' end as statusselesai,  " +
                                       "case when op.statusambil = '1' then 'SUDAH' else 'BELUM' END as STATUSAMBIL, op.keterangan " +
                                       "from detailorderpenjualan dop inner join orderpenjualan op on (op.nomor = dop.nomororderpenjualan) " +
                                       "inner join pelanggan pl on (pl.kode = op.kodepelanggan) " +
                                       "inner join barang b on (b.kode = dop.kodebarang) " +
                                       "where op.tanggal between '{0}' and '{1}' {2} {3} order by op.tanggal ",
                                       Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), queryStatusSelesai, queryStatusAmbil);
            return sql;
        }
        /// <summary>
        /// Maps the finish-status word to IN-list text. Any value other than PROSES, SELESAI or
        /// SEMUA, including null, falls to "0", which is the same filter as PROSES.
        /// </summary>
        private static string GetStatusOrder(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "PROSES":
                    return "0";

                case "SELESAI":
                    return "1";

                case "SEMUA":
                    return "0,1";

                default:
                    return "0";
            }
        }
        /// <summary>
        /// Maps the pickup-status word to IN-list text. Unlike GetStatusOrder, an unknown or null
        /// value falls to "0,1", which applies no pickup restriction.
        /// </summary>
        private static string GetStatusAmbil(string JenisTransaksi)
        {
            switch (JenisTransaksi)
            {
                case "BELUM":
                    return "0";

                case "SUDAH":
                    return "1";

                case "SEMUA":
                    return "0,1";

                default:
                    return "0,1";
            }
        }
        // End Laporan Order Per Barang

        //Laporan Barang Terlaris

        public DataTable BarangTerlaris(string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int StatusBarang, string JenisLaporan, string Jumlah)
        {
            // Same read pattern as OrderPerBarang: a fresh typed table, one new row per reader
            // row, and DBNull replaced by empty text or 0.
            DsLaporanTransaksi dsLaporan = new DsLaporanTransaksi();
            DataTable Tabel = dsLaporan.TAMPILKANBARANGTERLARIS;
            string sql = StringSQLPenjualanBarangTerlaris(JenisBarang, MerkBarang, Date1, Date2, StatusBarang, JenisLaporan, Jumlah);

            // @sql is the verbatim form of the identifier sql, so the same local variable is
            // passed.
            using (var Command = new FbCommand(@sql, DBConnection.GetInstance().GetConnection()))
            using (var DturBr = Command.ExecuteReader())
                while (DturBr.Read())
                {
                    DataRow Baris = Tabel.NewRow();
                    Baris["NAMA"] = DturBr["NAMA"] is DBNull ? string.Empty : DturBr["NAMA"].ToString();
                    Baris["JENIS"] = DturBr["NAMAJENIS"] is DBNull ? string.Empty : DturBr["NAMAJENIS"].ToString();
                    Baris["MEREK"] = DturBr["NAMAMERK"] is DBNull ? string.Empty : DturBr["NAMAMERK"].ToString();
                    // JUMLAHJUAL and TOTALJUAL arrive already netted of returns by the query, so
                    // they can be zero or negative.
                    Baris["JUMLAHJUAL"] = DturBr["JUMLAHJUAL"] is DBNull ? 0 : double.Parse(DturBr["JUMLAHJUAL"].ToString());
                    Baris["TOTALJUAL"] = DturBr["TOTALJUAL"] is DBNull ? 0 : double.Parse(DturBr["TOTALJUAL"].ToString());
                    Baris["SATUAN"] = DturBr["SATUAN"] is DBNull ? string.Empty : DturBr["SATUAN"].ToString();
                    Tabel.Rows.Add(Baris);
                }

            return Tabel;

        }
        /// <summary>
        /// The inner query sums quantity in base units (dp.jumlah times ds.nilai from detailsatuan
        /// for that item and unit) and line totals per item. Return rows are negated. The outer
        /// query groups again so that sales and return rows of the same item merge into one row.
        /// FIRST {6} limits the output to the requested count after sorting. Example: 10 units with
        /// nilai 12 sold and 1 such unit returned gives 120 - 12 = 108 for JUMLAHJUAL. JenisLaporan
        /// "JUMLAH" sorts by quantity, and any other value sorts by total sales.
        /// </summary>
        public static string StringSQLPenjualanBarangTerlaris(string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int StatusBarang, string JenisLaporan, string Jumlah)
        {
            double Data = Convert.ToDouble(Jumlah);
            string query = JenisLaporan == "JUMLAH" ? "order by jumlahjual desc" : "order by totaljual desc";

            string sql = string.Format("select first {6} nama, namajenis, namamerk, sum(jumlahjual) as jumlahjual, SATUAN, sum(totaljual) as totaljual from " +
                                        "(select b.nama, b.namajenis, b.namamerk, sum(dp.jumlah * ds.nilai) as Jumlahjual, b.namasatuan AS SATUAN, sum(dp.jumlahharga) as TotalJual from detailpenjualan dp " +
                                        "inner join barang b on (b.kode=dp.kodebarang) " +
                                        "inner join penjualan p on (p.nomor=dp.nomorpenjualan) " +
                                        "inner join detailsatuan ds on (ds.kodebarang = dp.kodebarang and ds.idsatuan = dp.idsatuan) " +
                                        "where p.tanggal between '{2}' and '{3}' and p.statusaktif=1  and p.statuspenjualan <> 2 " +
                                        "{5} {0} {1} " +
                                        "group by b.nama, b.namajenis, b.namamerk, b.namasatuan " +
                                        "union all " +
                                        "select b.nama, b.namajenis, b.namamerk, sum(drp.jumlah * ds.nilai) * -1 as Jumlahjual, b.namasatuan AS SATUAN, sum(drp.jumlahharga) * -1 as TotalJual from detailreturpenjualan drp " +
                                        "inner join barang b on (b.kode=drp.kodebarang) " +
                                        "inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) " +
                                        "inner join detailsatuan ds on (ds.kodebarang = drp.kodebarang and ds.idsatuan = drp.idsatuan) " +
                                        "where rp.tanggal between '{2}' and '{3}' and rp.statusaktif=1 " +
                                        "{5} {0} {1} group by b.nama, b.namajenis, b.namamerk, b.namasatuan) group by nama, namajenis, namamerk, satuan {4} ",
                                        GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"),
                                        query, GetStatusBarang(StatusBarang), Math.Round(Data));
            return sql;
        }
        /// <summary>
        /// Turns a comma-separated list of type names into an IN filter on the uppercase name. An
        /// empty string or "SEMUA" adds no filter. Example: "minuman, snack" becomes " and
        /// upper(b.namajenis) in ('MINUMAN', 'SNACK')". Single quotes inside a name are doubled.
        /// The fragment refers to alias b, so it only fits queries that join barang as b. Null
        /// input reaches Split and throws NullReferenceException.
        /// </summary>
        public static string GetJenisBarang(string JenisBarang)
        {
            if (JenisBarang == "")
                return string.Empty;
            else if (JenisBarang == "SEMUA")
                return string.Empty;
            else
            {
                string[] csv = JenisBarang.Split(',').Select(item => item.Trim()).ToArray();
                string csvListMerch = "(" + string.Join(", ", csv.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                return " and upper(b.namajenis) in " + csvListMerch;
            }
        }
        /// <summary>
        /// Same construction as GetJenisBarang, but filters upper(b.namamerk). An empty string or
        /// "SEMUA" gives no filter. Example: "abc,xyz" becomes " and upper(b.namamerk) in ('ABC',
        /// 'XYZ')".
        /// </summary>
        public static string GetMerkBarang(string MerkBarang)
        {
            if (MerkBarang == "")
                return string.Empty;
            else if (MerkBarang == "SEMUA")
                return string.Empty;
            else
            {
                string[] csv = MerkBarang.Split(',').Select(item => item.Trim()).ToArray();
                string csvListMerch = "(" + string.Join(", ", csv.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                return " and upper(b.namamerk) in " + csvListMerch;
            }
        }
        /// <summary>
        /// Status 0 adds no item-status filter. Any other value is compared as a quoted literal, so
        /// 2 gives " and b.statusbarang= '2'".
        /// </summary>
        public static string GetStatusBarang(int JenisBarang)
        {
            switch (JenisBarang)
            {
                case 0:
                    return string.Empty;
                default:
                    return string.Format(" and b.statusbarang= '{0}'", JenisBarang);
            }
        }
        //End Laporan Barang Terlaris

        //Laporan Daftar Piutang Penjualan
        public DataTable DaftarPiutangPenjualan(string namapelanggan, string jenis)
        {
            // Fills DAFTARPIUTANG with one row per customer whose balance is positive. The query's
            // KODE column feeds the table's ID column.
            DsLaporanTransaksi dsLaporan = new DsLaporanTransaksi();
            DataTable Tabel = dsLaporan.DAFTARPIUTANG;
            string sql = StringSQLDaftarPiutangPenjualan(namapelanggan, jenis);

            using (var Command = new FbCommand(@sql, DBConnection.GetInstance().GetConnection()))
            using (var DturBr = Command.ExecuteReader())
                while (DturBr.Read())
                {
                    DataRow Baris = Tabel.NewRow();
                    Baris["ID"] = DturBr["KODE"] is DBNull ? string.Empty : DturBr["KODE"].ToString();
                    Baris["NAMA"] = DturBr["NAMA"] is DBNull ? string.Empty : DturBr["NAMA"].ToString();
                    Baris["ALAMAT"] = DturBr["ALAMAT"] is DBNull ? string.Empty : DturBr["ALAMAT"].ToString();
                    // SALDOPIUTANG is always positive here, because the query drops balances of
                    // zero or less.
                    Baris["SALDO"] = DturBr["SALDOPIUTANG"] is DBNull ? 0 : double.Parse(DturBr["SALDOPIUTANG"].ToString());
                    Tabel.Rows.Add(Baris);
                }
            return Tabel;

        }
        /// <summary>
        /// Computes each customer's balance as the sum of posisi * (potongan + jumlah) over all
        /// receivable detail rows, with no date limit. For example, rows (posisi 1, jumlah 100,
        /// potongan 0) and (posisi -1, jumlah 40, potongan 0) give 60. "SEMUA" becomes an empty
        /// name, and the "'{0}' = ''" test then keeps every customer. Otherwise the name is
        /// uppercased and must match upper(nama) exactly. A null name reaches ToUpper and throws.
        /// </summary>
        public static string StringSQLDaftarPiutangPenjualan(string namapelanggan, string jenis)
        {
            string PELANGGAN = (namapelanggan == "SEMUA") ? string.Empty : namapelanggan;
            string sql = string.Format("select kode, nomorkartu, nama, alamat, saldopiutang from" +
                                        "(select pl.kode, pl.nomorkartu, pl.nama, pl.alamat, sum(dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang " +
                                        "from detailpiutang dp inner join piutang p on(p.nomor = dp.nomorpiutang) " +
                                        "inner join pelanggan pl on(pl.kode = p.kodepelanggan) group by pl.kode, pl.nama, pl.alamat, pl.nomorkartu ) where saldopiutang >0 and ('{0}' = '' or upper(nama) = '{0}')"
                                        , PELANGGAN.ToUpper().Replace("'", "''"));
            return sql;
        }
        //End Laporan Daftar Piutang Penjualan

        //Laporan Laba Rugi Berdasar Bahan. Karena perbedaan Harga Pokok pembelian terhadap Harga Rata-rata

        public DataTable LabaRugiBarangRekap(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok)
        {
            // PELANGGAN is taken from the Operator argument and is later bound to @Operator.
            // SUPPLIER is taken from NamaSupplier and is bound to @Supplier. In both, "SEMUA"
            // becomes an empty string, which turns the filter off.
            string PELANGGAN = (Operator == "SEMUA") ? string.Empty : Operator;
            string KARYAWAN = (Pelanggan == "SEMUA") ? string.Empty : Pelanggan;
            string SUPPLIER = (NamaSupplier == "SEMUA") ? string.Empty : NamaSupplier;

            DsLaporanTransaksi DatasetLaporan = new DsLaporanTransaksi();
            DataTable Tabel = DatasetLaporan.LABARUGIPERBARANG;
            // The raw Pelanggan value goes in as the customer argument, and the builder strips
            // "SEMUA" from it itself. SUPPLIER goes into the parameter named StatusBarang, which
            // the builder uses as the supplier name.
            string sql = StringSQLLabaRugiBarangRekap(Pelanggan, PELANGGAN, JenisBarang, MerkBarang, SUPPLIER, Date1, Date2, BarangTampilHargaPokok);

            using (var DAFIL = new FbDataAdapter(sql, DBConnection.GetInstance().GetConnection()))
            {
                // Each parameter is added under the same emptiness test the builder uses to emit
                // @Operator or @Supplier, so the SQL and its parameter list always match. Values
                // are uppercased because the SQL compares them with UPPER(...).
                if (!string.IsNullOrEmpty(PELANGGAN)) DAFIL.SelectCommand.Parameters.AddWithValue("@Operator", PELANGGAN.ToUpper());
                if (!string.IsNullOrEmpty(SUPPLIER)) DAFIL.SelectCommand.Parameters.AddWithValue("@Supplier", SUPPLIER.ToUpper());
                // Fill appends the grouped result rows to the freshly created LABARUGIPERBARANG
                // table.
                DAFIL.Fill(Tabel);
            }
            return Tabel;
        }

        /// <summary>
        /// Each row is one item and unit, with quantity, selling price, total, purchase price, cost
        /// (HARGAPOKOK) and gross profit summed over sales minus returns. Profit per sale line is
        /// jumlahharga minus cost. Example: jumlah 2, hargabeli1 5000 and jumlahharga 15000 give a
        /// cost of 10000 and a profit of 5000. A matching return line contributes -2, -15000,
        /// -10000 and -5000. When a sale line's purchase price is 0, cost comes from summing
        /// detailpenjualanbahan over the whole sale number, and coalesce turns a missing sum into
        /// 0.
        /// </summary>
        public static string StringSQLLabaRugiBarangRekap(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok)
        {
            string sql = string.Empty;
            // A non-empty StatusBarang (the supplier name) adds an uppercase comparison against
            // @Supplier, and both union halves get it. The operator condition comes in two forms,
            // because sales use alias p and returns use alias rp.
            string KondisiSupplier = string.IsNullOrEmpty(StatusBarang) ? string.Empty : " AND UPPER(b.namasupplier) = @Supplier ";
            string KondisiOperator = string.IsNullOrEmpty(Operator) ? string.Empty : " AND UPPER(p.kodeuser) = @Operator ";
            string KondisiOperatorRetur = string.IsNullOrEmpty(Operator) ? string.Empty : " AND UPPER(rp.kodeuser) = @Operator ";
            // Exactly "HargaBeliRataRata" selects the hargabeli1 columns. Any other value,
            // including null, takes the else branch with hargabeli2.
            if (BarangTampilHargaPokok == "HargaBeliRataRata")
            {
                // Placeholders {0}/{1} and {5}/{6} are the same two dates, formatted inside the
                // string with a custom date format. {2}-{4} and {7}-{9} are the type, brand and
                // customer filters for each half, and {10}/{11} are the operator and supplier
                // conditions for sales and returns. Pelanggan.Replace removes "SEMUA" wherever it
                // occurs in the text, so "SEMUA" becomes an empty string. A null Pelanggan throws
                // before formatting.
                sql = string.Format(
                    @"
                    SELECT
                        kode as kodebarang,
                        barangjasa,
                        satuan as namasatuan,
                        SUM(jumlah) AS jumlah,
                        SUM(hargajual) AS hargajual,
                        SUM(HARGATOTAL) AS hargatotal,
                        coalesce(SUM(hargabeli), 0) AS hargabeli,
                        coalesce(SUM(HARGAPOKOK), 0) AS hargapokok,
                        coalesce(SUM(labakotor), 0) AS labakotor
                        FROM (
                            SELECT
                                b.kode,
                                b.nama AS BARANGJASA,
                                dp.jumlah,
                                dp.hargajual,
                                dp.jumlahharga AS HARGATOTAL,
                                CASE
                                    WHEN dp.hargabeli1 = 0 THEN coalesce((
                                        SELECT SUM(dpbj.hargabeli1) FROM detailpenjualanbahan dpbj
                                        WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                        GROUP BY dpbj.nomorpenjualan)
                                    , 0)
                                    ELSE dp.hargabeli1
                                END AS hargabeli,
                                CASE
                                    WHEN dp.hargabeli1 = 0 THEN coalesce((
                                                SELECT SUM(dpbj.hargabeli1 * dpbj.jumlah) FROM detailpenjualanbahan dpbj
                                                WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                                GROUP BY dpbj.nomorpenjualan
                                            )
                                        , 0)
                                    ELSE (dp.hargabeli1 * dp.jumlah)
                                END AS HARGAPOKOK,
                                dp.jumlahharga - (
                                    CASE
                                        WHEN dp.hargabeli1 = 0 THEN coalesce((
                                                SELECT SUM(dpbj.hargabeli1 * dpbj.jumlah) FROM detailpenjualanbahan dpbj
                                                WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                                GROUP BY dpbj.nomorpenjualan
                                            )
                                        , 0)
                                        ELSE dp.hargabeli1 * dp.jumlah
                                    END
                                ) AS labakotor,
                                SB.NAMA AS SATUAN
                            FROM detailpenjualan dp
                            INNER JOIN penjualan p ON (p.nomor = dp.nomorpenjualan)
                            INNER JOIN barang b ON (b.kode = dp.kodebarang)
                            INNER JOIN satuanbarang SB ON (DP.idsatuan = SB.id)
                            INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN)
                            WHERE
                            p.statuspenjualan <> 2
                            AND p.statusaktif = 1
                            AND p.tanggal BETWEEN '{0:yyyy/MM/dd 00:00:00}' AND '{1:yyyy/MM/dd 23:59:59}'
                            {2} {3} 
                            {4} {10}
                            UNION ALL
    
                            SELECT
                                b.kode,
                                b.nama AS BARANGJASA,
                                drp.jumlah * -1 AS JUMLAH,
                                drp.hargajual,
                                drp.jumlahharga * -1 AS HARGATOTAL,
                                drp.hargabeli1 AS HARGABELI,
                                (drp.hargabeli1 * drp.jumlah) * -1 AS HARGAPOKOK,
                                (drp.jumlahharga - (drp.hargabeli1 * drp.jumlah)) * -1 AS labakotor,
                                SB.NAMA AS SATUAN
                            FROM detailreturpenjualan drp
                            INNER JOIN returpenjualan rp ON (rp.nomor = drp.NOMORRETURPENJUALAN)
                            INNER JOIN barang b ON (b.kode = drp.kodebarang)
                            INNER JOIN satuanbarang SB ON (DRP.idsatuan = SB.id)
                            INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN)
                            WHERE
                                Rp.tanggal BETWEEN '{5:yyyy/MM/dd 00:00:00}' AND '{6:yyyy/MM/dd 23:59:59}'
                                AND rp.statusaktif = 1 
                                {7} {8} 
                                {9} {11}
                        ) AS data
                    group by
                        kode, barangjasa, satuan;",
                                                            Date1, Date2,
                                                            GetJenisBarang(JenisBarang),
                                                            GetMerkBarang(MerkBarang),
                                                            GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"),
                                                            Date1, Date2,
                                                            GetJenisBarang(JenisBarang),
                                                            GetMerkBarang(MerkBarang),
                                                            GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"),
                                                            KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);
            }
            else
            {
                // Same query shape as the branch above, with every cost column switched to
                // hargabeli2. The two branches must be kept in step, since the caller binds
                // @Operator and @Supplier without knowing which branch ran.
                sql = string.Format(
                    @"
                    SELECT
                        kode as kodebarang,
                        barangjasa,
                        satuan as namasatuan,
                        SUM(jumlah) AS jumlah,
                        SUM(hargajual) AS hargajual,
                        SUM(HARGATOTAL) AS hargatotal,
                        coalesce(SUM(hargabeli), 0) AS hargabeli,
                        coalesce(SUM(HARGAPOKOK), 0) AS hargapokok,
                        coalesce(SUM(labakotor), 0) AS labakotor
                    FROM (
                        SELECT
                            b.kode,
                            b.nama AS BARANGJASA,
                            dp.jumlah,
                            dp.hargajual,
                            dp.jumlahharga AS HARGATOTAL,
                            CASE
                                WHEN dp.hargabeli2 = 0 THEN coalesce((
                                    SELECT SUM(dpbj.hargabeli2) FROM detailpenjualanbahan dpbj
                                    WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                    GROUP BY dpbj.nomorpenjualan)
                                , 0)
                                ELSE dp.hargabeli2
                            END AS hargabeli,
                            CASE
                                WHEN dp.hargabeli2 = 0 THEN coalesce((
                                    SELECT SUM(dpbj.hargabeli2 * dpbj.jumlah) FROM detailpenjualanbahan dpbj
                                    WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                    GROUP BY dpbj.nomorpenjualan)
                                , 0)
                                ELSE (dp.hargabeli2 * dp.jumlah)
                            END AS HARGAPOKOK,
                            dp.jumlahharga - (
                                CASE
                                    WHEN dp.hargabeli2 = 0 THEN coalesce((
                                        SELECT SUM(dpbj.hargabeli2 * dpbj.jumlah) FROM detailpenjualanbahan dpbj
                                        WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                        GROUP BY dpbj.nomorpenjualan)
                                    , 0)
                                    ELSE dp.hargabeli2 * dp.jumlah
                                END
                            ) AS labakotor,
                            SB.NAMA AS SATUAN
                        FROM detailpenjualan dp
                        INNER JOIN penjualan p ON (p.nomor = dp.nomorpenjualan)
                        INNER JOIN barang b ON (b.kode = dp.kodebarang)
                        INNER JOIN satuanbarang SB ON (DP.idsatuan = SB.id)
                        INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN)
                        WHERE
                            p.statuspenjualan <> 2
                            AND p.statusaktif = 1
                            AND p.tanggal BETWEEN '{0:yyyy/MM/dd 00:00:00}' AND '{1:yyyy/MM/dd 23:59:59}'
                            {2} {3} 
                            {4} {10}
                        UNION ALL
    
                        SELECT
                            b.kode,
                            b.nama AS BARANGJASA,
                            drp.jumlah * -1 AS JUMLAH,
                            drp.hargajual,
                            drp.jumlahharga * -1 AS HARGATOTAL,
                            drp.hargabeli2 AS HARGABELI,
                            (drp.hargabeli2 * drp.jumlah) * -1 AS HARGAPOKOK,
                            (drp.jumlahharga - (drp.hargabeli2 * drp.jumlah)) * -1 AS labakotor,
                            SB.NAMA AS SATUAN
                        FROM detailreturpenjualan drp
                        INNER JOIN returpenjualan rp ON (rp.nomor = drp.NOMORRETURPENJUALAN)
                        INNER JOIN barang b ON (b.kode = drp.kodebarang)
                        INNER JOIN satuanbarang SB ON (DRP.idsatuan = SB.id)
                        INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN)
                        WHERE
                            Rp.tanggal BETWEEN '{5:yyyy/MM/dd 00:00:00}' AND '{6:yyyy/MM/dd 23:59:59}'
                            AND rp.statusaktif = 1 
                            {7} {8} 
                            {9} {11}
                    ) AS data
                    group by
                        kode, barangjasa, satuan;",
                                                            Date1, Date2,
                                                            GetJenisBarang(JenisBarang),
                                                            GetMerkBarang(MerkBarang),
                                                            GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"),
                                                            Date1, Date2,
                                                            GetJenisBarang(JenisBarang),
                                                            GetMerkBarang(MerkBarang),
                                                            GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"),
                                                            KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);
            }
            // sql always holds one of the two formatted queries at this point, because the if/else
            // assigns it on both paths.
            return sql;

        }

        public DataTable LabaRugiBarang(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok)
        {
            string PELANGGAN = (Operator == "SEMUA") ? string.Empty : Operator;
            string KARYAWAN = (Pelanggan == "SEMUA") ? string.Empty : Pelanggan;
            string SUPPLIER = (NamaSupplier == "SEMUA") ? string.Empty : NamaSupplier;

            DsLaporanTransaksi DatasetLaporan = new DsLaporanTransaksi();
            DataTable Tabel = DatasetLaporan.LABARUGIPERBARANG;
            string sql = StringSQLLabaRugiBarang(KARYAWAN, PELANGGAN, JenisBarang, MerkBarang, SUPPLIER, Date1, Date2, BarangTampilHargaPokok);

            using (var DAFIL = new FbDataAdapter(sql, DBConnection.GetInstance().GetConnection()))
            {
                // The parameters are added only when the operator or supplier value is non-empty
                // and are uppercased. The SQL from StringSQLLabaRugiBarang must reference
                // @Operator and @Supplier under the same conditions for Fill to bind them.
                if (!string.IsNullOrEmpty(PELANGGAN)) DAFIL.SelectCommand.Parameters.AddWithValue("@Operator", PELANGGAN.ToUpper());
                if (!string.IsNullOrEmpty(SUPPLIER)) DAFIL.SelectCommand.Parameters.AddWithValue("@Supplier", SUPPLIER.ToUpper());
                DAFIL.Fill(Tabel);
            }
            // The table holds whatever rows Fill added. If nothing matches, it is returned empty.
            return Tabel;
        }
    } // end class LaporanRepository
}

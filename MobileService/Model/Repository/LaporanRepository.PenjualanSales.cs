/*
 * Builds Firebird SQL text for sales reports (per nota, per item, per salesperson and sales
 * orders) and runs it to fill typed tables from DsLaporanTransaksi, or to return a total in a
 * Pesan. Each report method turns the "SEMUA" choice into an empty string and hands its filters to
 * a static StringSQL builder, which uses string.Format to splice in the date bounds and optional "
 * AND ..." fragments. The filter helpers shown here upper-case text and double single quotes
 * before embedding it. Returns are merged with sales through UNION ALL and carry negated amounts,
 * so summed columns net them out. PenjualanNotaSales nests detail readers inside a header reader
 * on the connection from DBConnection.GetInstance().
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Data.SqlClient;
using CymeNo.Laporan.DatasetHelper;
using CymeNo.Settings;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        /// <summary>
        /// Builds the per-nota detail query. With TipeTransaksi "DENGAN RETUR PENJUALAN", return
        /// lines are added through UNION ALL; any other value gives sales lines only. JenisLaporan
        /// "TUNAI" becomes "0" and "KREDIT" becomes "1" before it reaches GetStsPenjualan; any
        /// other text is passed on unchanged.
        /// </summary>
        public static string StringSQLDetailPenjualanNota(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string TipeTransaksi, bool TampilDetail)
        {
            string SQLCMD = string.Empty;
            if (TipeTransaksi == "DENGAN RETUR PENJUALAN")
            {
                // In the return half, SUBTOTAL and TOTAL are multiplied by -1 and PPN is fixed at
                // 0. The return half reuses {0}, {1} and the customer fragment {4}, but takes its
                // operator fragment from {5}, which is aliased to RP.
                SQLCMD = string.Format(@"SELECT * FROM (SELECT P.TANGGAL, P.NOBUKTI, PL.NAMA AS PELANGGAN, JT.NAMA AS JENISTRANSAKSI, P.SUBTOTAL, P.POTONGANRP AS POTONGAN, P.PPNRP  AS PPN, P.BIAYALAIN, P.TOTALHARGA AS TOTAL, DP.KODEBARANG, B.NAMA AS NAMABARANG, DP.JUMLAH || ' ' || SB.NAMA AS NAMASATUAN, DP.HARGAJUAL, DP.DISKONTOTAL as DISKON, DP.JUMLAHHARGA FROM PENJUALAN P INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN JENISTRANSAKSI JT ON(JT.KODE = P.KODETRANSAKSI) INNER JOIN DETAILPENJUALAN DP ON(DP.NOMORPENJUALAN = P.NOMOR) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN SATUANBARANG SB ON(SB.ID = DP.IDSATUAN) WHERE P.KODETRANSAKSI IN('PJ0001', 'PJ0002') AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF = 1 AND P.TANGGAL BETWEEN '{0}' AND '{1}' {2} {3} {4} UNION ALL SELECT RP.TANGGAL, RP.NOBUKTI, PL.NAMA AS PELANGGAN, JT.NAMA AS JENISTRANSAKSI, RP.subtotal * -1, RP.potonganrp AS POTONGAN, 0 AS PPN, RP.biayalain, RP.totalharga * -1 AS TOTAL, DRP.KODEBARANG, B.NAMA AS NAMABARANG, DRP.JUMLAH  || ' ' ||  SB.NAMA AS NAMASATUAN, DRP.HARGAJUAL, DRP.DISKONTOTAL as DISKON, DRP.JUMLAHHARGA FROM RETURPENJUALAN RP INNER JOIN PELANGGAN PL ON(PL.KODE = RP.KODEPELANGGAN) INNER JOIN JENISTRANSAKSI JT ON(JT.KODE = RP.KODETRANSAKSI) INNER JOIN DETAILRETURPENJUALAN DRP ON(DRP.NOMORRETURPENJUALAN = RP.NOMOR) INNER JOIN BARANG B ON(B.KODE = DRP.KODEBARANG) INNER JOIN SATUANBARANG SB ON(SB.ID = DRP.IDSATUAN) WHERE  RP.STATUSAKTIF = 1 AND RP.TANGGAL BETWEEN '{0}' AND '{1}' {4} {5} ) ORDER BY TANGGAL ",
                    Date1.ToString("yyyy/MM/dd 00:00:00"),
                    Date2.ToString("yyyy/MM/dd 23:59:59"),
                    GetOperator(Operator, "P"),
                    GetStsPenjualan(((JenisLaporan == "TUNAI") ? "0" : (JenisLaporan == "KREDIT") ? "1" : JenisLaporan), "P"),
                    GetPelangganSupplier(Pelanggan, "PL"),
                    GetOperator(Operator, "RP"));
            }
            else
            {
                SQLCMD = string.Format(@"SELECT * FROM (SELECT P.TANGGAL, P.NOBUKTI, PL.NAMA AS PELANGGAN, JT.NAMA AS JENISTRANSAKSI, P.SUBTOTAL, P.POTONGANRP AS POTONGAN, P.PPNRP  AS PPN, P.BIAYALAIN, P.TOTALHARGA AS TOTAL, DP.KODEBARANG, B.NAMA AS NAMABARANG, DP.JUMLAH || ' ' || SB.NAMA AS NAMASATUAN, DP.HARGAJUAL, DP.DISKONTOTAL as DISKON, DP.JUMLAHHARGA FROM PENJUALAN P INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN JENISTRANSAKSI JT ON(JT.KODE = P.KODETRANSAKSI) INNER JOIN DETAILPENJUALAN DP ON(DP.NOMORPENJUALAN = P.NOMOR) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN SATUANBARANG SB ON(SB.ID = DP.IDSATUAN) WHERE P.KODETRANSAKSI IN('PJ0001', 'PJ0002') AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF = 1 AND P.TANGGAL BETWEEN '{0}' AND '{1}' {2} {3} {4} ) ORDER BY TANGGAL ",
                    Date1.ToString("yyyy/MM/dd 00:00:00"),
                    Date2.ToString("yyyy/MM/dd 23:59:59"),
                    GetOperator(Operator, "P"),
                    GetStsPenjualan(((JenisLaporan == "TUNAI") ? "0" : (JenisLaporan == "KREDIT") ? "1" : JenisLaporan), "P"),
                    GetPelangganSupplier(Pelanggan, "PL"),
                    GetOperator(Operator, "RP"));

            }

            return SQLCMD;
        }

        /// <summary>
        /// Maps "SEMUA" to empty for Operator and JenisBarang only; MerkBarang and StatusBarang go
        /// to the builder unchanged. The adapter fills the typed PENJUALANPERBARANG table, so the
        /// query's column names must match that table's columns.
        /// </summary>
        public DataTable PenjualanPerBarang(string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2)
        {
            string _Operator = (Operator == "SEMUA") ? string.Empty : Operator;
            string _JenisBarang = (JenisBarang == "SEMUA") ? string.Empty : JenisBarang;

            DsLaporanTransaksi Ds = new DsLaporanTransaksi();
            DataTable DT = Ds.PENJUALANPERBARANG;
            String SQLCMD = StringSQLPenjualanPerBarang(_Operator, _JenisBarang, MerkBarang, StatusBarang, Date1, Date2);

            using (FbDataAdapter DA = new FbDataAdapter(SQLCMD, DBConnection.GetInstance().GetConnection()))
            {
                DA.Fill(DT);
            }
            return DT;
        }

        /// <summary>
        /// Item-level sales lines joined by UNION ALL with return lines. On return lines JUMLAH and
        /// JUMLAHHARGA are negated, so a sale of 5 and a return of 2 add up to 3. The brand join is
        /// LEFT OUTER, so items with no brand row still appear when no brand condition is added.
        /// </summary>
        public static string StringSQLPenjualanPerBarang(string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2)
        {
            string SQLCMD = string.Format("select * from (SELECT P.TANGGAL, P.NOBUKTI, B.NAMA AS NAMABARANG, SB.nama AS SATUAN, DP.JUMLAH, DP.HARGAJUAL, DP.DISKONTOTAL, DP.JUMLAHHARGA FROM DETAILPENJUALAN DP INNER JOIN PENJUALAN P ON(P.NOMOR = DP.NOMORPENJUALAN) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN JENISBARANG JB ON(JB.ID = B.IDJENIS) INNER JOIN satuanbarang SB ON (DP.idsatuan=SB.id ) LEFT OUTER JOIN MERKBARANG MB ON(MB.ID = B.IDMERK) WHERE P.TANGGAL BETWEEN '{0}' AND '{1}' {2}{3}{4} AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF = 1 AND B.STATUSBARANG = '{5}' UNION ALL SELECT P.tanggal, P.nobukti, B.nama AS NAMABARANG, SB.nama AS SATUAN,drp.JUMLAH *-1, DRP.hargajual, DRP.diskontotal, DRP.jumlahharga*-1 FROM detailreturpenjualan DRP INNER JOIN RETURPENJUALAN P ON(P.NOMOR = DRP.nomorreturpenjualan) INNER JOIN BARANG B ON(B.KODE = DRP.KODEBARANG) INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id) INNER JOIN JENISBARANG JB ON(JB.ID = B.IDJENIS) LEFT OUTER JOIN MERKBARANG MB ON(MB.ID = B.IDMERK) WHERE P.TANGGAL BETWEEN '{0}' AND '{1}' {2}{3}{4} AND P.STATUSAKTIF=1 AND B.STATUSBARANG = '{5}') order by tanggal",
                    Date1.ToString("yyyy/MM/dd 00:00:00"),
                    Date2.ToString("yyyy/MM/dd 23:59:59"),
                    QueryHelper.GetOperator(Operator, "P"),
                    QueryHelper.GetJenisBarang(JenisBarang, "JB"),
                    QueryHelper.GetMerkBarang(MerkBarang, "MB"),
                    StatusBarang == null ? null : StatusBarang.Replace("'", "''"));

            return SQLCMD;
        }

        /// <summary>
        /// Removing "SEMUA" and comparing with empty means both "SEMUA" and "" produce no filter.
        /// Any other value becomes a case-insensitive name match. For example, "Minuman" gives "
        /// AND UPPER(JB.NAMA)='MINUMAN' " when _param is "JB". A null argument throws at Replace.
        /// </summary>
        public static string GetJenisBarang(string _JenisBarang, string _param)
        {
            return _JenisBarang.Replace("SEMUA", string.Empty) == string.Empty
                ? string.Empty
                : string.Format(" AND UPPER({0}.NAMA)='{1}' ",
                        _param,
                        _JenisBarang.ToUpper().Replace("'", "''"));
        }

        /// <summary>
        /// Same rule as GetJenisBarang, applied to brand names: "SEMUA" or empty adds nothing, and
        /// any other name becomes an UPPER equality on {_param}.NAMA with quotes doubled.
        /// </summary>
        public static string GetMerkBarang(string _MerkBarang, string _param)
        {
            return _MerkBarang.Replace("SEMUA", string.Empty) == string.Empty
                ? string.Empty
                : string.Format(" AND UPPER({0}.NAMA)='{1}' ",
                        _param,
                        _MerkBarang.ToUpper().Replace("'", "''"));
        }

        /// <summary>
        /// Builds a flattened nota report. For each header row from StringSQLPenjualanNotaSales, it
        /// runs the sales-detail query and then the return-detail query with that header's NOMOR,
        /// and adds one table row per detail line. Both inner commands open readers while the outer
        /// reader is still open on the same shared connection.
        /// </summary>
        public DataTable PenjualanNotaSales(string JenisLaporan, string Pelanggan, string Sales, DateTime Date1, DateTime Date2)
        {
            string _Sales = (Sales == "SEMUA") ? string.Empty : Sales;
            string _Pelanggan = (Pelanggan == "SEMUA") ? string.Empty : Pelanggan;
            DsLaporanTransaksi Ds = new DsLaporanTransaksi();
            DataTable DT = Ds.PENJUALANNOTADETAIL;
            String SQLCMD = StringSQLPenjualanNotaSales(JenisLaporan, _Pelanggan, _Sales, Date1, Date2);

            using (FbCommand CMD = new FbCommand(SQLCMD, DBConnection.GetInstance().GetConnection()))
            {
                using (FbDataReader R = CMD.ExecuteReader())
                {
                    while (R.Read())
                    {
                        string _SQLCMD = StringSQLDetailPenjualanNota(R["NOMOR"].ToString());
                        using (FbCommand _CMD = new FbCommand(_SQLCMD, DBConnection.GetInstance().GetConnection()))
                        {
                            using (FbDataReader _R = _CMD.ExecuteReader())
                            {
                                int NoAnak = 1;
                                while (_R.Read())
                                {
                                    DataRow Row = DT.NewRow();
                                    Row["NOANAK"] = NoAnak.ToString();
                                    Row["TANGGAL"] = R["TANGGAL"].ToString();
                                    Row["NOBUKTI"] = R["NOBUKTI"].ToString();
                                    Row["PELANGGAN"] = R["NAMAPELANGGAN"].ToString();
                                    // GetNamaTransaksi runs a separate lookup query for every
                                    // detail row, not once per nota.
                                    Row["JENISTRANSAKSI"] = GetNamaTransaksi(R["KODETRANSAKSI"].ToString());
                                    if (NoAnak == 1)
                                    {
                                        Row["SUBTOTAL"] = R["SUBTOTAL"].ToString();
                                        Row["POTONGAN"] = R["POTONGANRP"].ToString();
                                        Row["PPN"] = R["PPNRP"].ToString();
                                        Row["BIAYALAIN"] = R["BIAYALAIN"].ToString();
                                        Row["TOTAL"] = R["TOTALHARGA"].ToString();
                                    }
                                    else
                                    {
                                        Row["SUBTOTAL"] = 0;
                                        Row["POTONGAN"] = 0;
                                        Row["PPN"] = 0;
                                        Row["BIAYALAIN"] = 0;
                                        Row["TOTAL"] = 0;
                                    }
                                    Row["KODEBARANG"] = _R["KODEBARANG"] is DBNull ? string.Empty : _R["KODEBARANG"].ToString();
                                    Row["NAMABARANG"] = _R["NAMABARANG"] is DBNull ? string.Empty : _R["NAMABARANG"].ToString();
                                    // Quantity and unit name are joined into one text such as "3
                                    // PCS"; a NULL part becomes "0".
                                    Row["NAMASATUAN"] = (_R["JUMLAH"] is DBNull ? "0" : _R["JUMLAH"].ToString()) + " " + (_R["NAMASATUAN"] is DBNull ? "0" : _R["NAMASATUAN"].ToString());
                                    Row["HARGAJUAL"] = _R["HARGAJUAL"] is DBNull ? "0" : _R["HARGAJUAL"].ToString();
                                    Row["DISKON"] = _R["DISKONTOTAL"] is DBNull ? "0" : _R["DISKONTOTAL"].ToString();
                                    Row["JUMLAHHARGA"] = _R["JUMLAHHARGA"] is DBNull ? string.Empty : _R["JUMLAHHARGA"].ToString();
                                    // Commission is filled only on sales-detail rows; the return
                                    // loop below sets no KOMISI.
                                    Row["KOMISI"] = _R["KOMISISALESRP"] is DBNull ? string.Empty : _R["KOMISISALESRP"].ToString();
                                    DT.Rows.Add(Row);
                                    NoAnak++;
                                }
                            }
                        }

                        _SQLCMD = StringSQLDetailReturPenjualanNota(R["NOMOR"].ToString());
                        using (FbCommand _CMD = new FbCommand(_SQLCMD, DBConnection.GetInstance().GetConnection()))
                        {
                            using (FbDataReader _R = _CMD.ExecuteReader())
                            {
                                // The counter restarts, so return lines for the same NOMOR number
                                // from 1 again and their first line carries the header amounts a
                                // second time.
                                int NoAnak = 1;
                                while (_R.Read())
                                {
                                    DataRow Row = DT.NewRow();
                                    Row["NOANAK"] = NoAnak.ToString();
                                    Row["TANGGAL"] = R["TANGGAL"].ToString();
                                    Row["NOBUKTI"] = R["NOBUKTI"].ToString();
                                    Row["PELANGGAN"] = R["NAMAPELANGGAN"].ToString();
                                    Row["JENISTRANSAKSI"] = GetNamaTransaksi(R["KODETRANSAKSI"].ToString());
                                    if (NoAnak == 1)
                                    {
                                        // The subtotal is negated here through double.Parse of the
                                        // text value, which follows the current culture and throws
                                        // on a non-numeric or NULL-derived string. The other
                                        // header amounts are copied as they are.
                                        Row["SUBTOTAL"] = double.Parse(R["SUBTOTAL"].ToString()) * (-1);
                                        Row["POTONGAN"] = R["POTONGANRP"].ToString();
                                        Row["PPN"] = R["PPNRP"].ToString();
                                        Row["BIAYALAIN"] = R["BIAYALAIN"].ToString();
                                        Row["TOTAL"] = R["TOTALHARGA"].ToString();
                                    }
                                    else
                                    {
                                        Row["SUBTOTAL"] = 0;
                                        Row["POTONGAN"] = 0;
                                        Row["PPN"] = 0;
                                        Row["BIAYALAIN"] = 0;
                                        Row["TOTAL"] = 0;
                                    }
                                    Row["KODEBARANG"] = _R["KODEBARANG"] is DBNull ? string.Empty : _R["KODEBARANG"].ToString();
                                    Row["NAMABARANG"] = _R["NAMABARANG"] is DBNull ? string.Empty : _R["NAMABARANG"].ToString();
                                    Row["NAMASATUAN"] = (_R["JUMLAH"] is DBNull ? "0" : _R["JUMLAH"].ToString()) + " " + (_R["NAMASATUAN"] is DBNull ? "0" : _R["NAMASATUAN"].ToString());
                                    Row["HARGAJUAL"] = _R["HARGAJUAL"] is DBNull ? "0" : _R["HARGAJUAL"].ToString();
                                    Row["DISKON"] = _R["DISKONTOTAL"] is DBNull ? "0" : _R["DISKONTOTAL"].ToString();
                                    Row["JUMLAHHARGA"] = _R["JUMLAHHARGA"] is DBNull ? string.Empty : _R["JUMLAHHARGA"].ToString();
                                    DT.Rows.Add(Row);
                                    NoAnak++;
                                }
                            }
                        }

                    }
                }
            }

            return DT;
        }

        /// <summary>
        /// The header query for PenjualanNotaSales: sales notas, then returns through UNION ALL,
        /// both restricted by the salesperson fragment on SL. PPN counts only when STATUSPPN is not
        /// 0, and return rows use PPN 0 and a negated TOTALHARGA.
        /// </summary>
        public static string StringSQLPenjualanNotaSales(string JenisLaporan, string Pelanggan, string Sales, DateTime Date1, DateTime Date2)
        {
            string SQLCMD = string.Format(@"SELECT * FROM (SELECT P.TANGGAL, P.NOMOR, P.NOBUKTI, PL.NAMA AS NAMAPELANGGAN, 
                P.KODETRANSAKSI, P.SUBTOTAL, P.POTONGANRP, 
                CASE WHEN P.STATUSPPN <> 0 THEN P.PPNRP ELSE 0 END AS PPNRP,
                P.BIAYALAIN, P.TOTALHARGA, SL.NAMA, P.KOMISISALESRP FROM PENJUALAN P 
                INNER JOIN  PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) 
                INNER JOIN SALES SL ON(SL.KODE = P.KODESALES) 
                WHERE P.KODETRANSAKSI IN('PJ0001', 'PJ0002') AND P.STATUSPENJUALAN <> 2 
                AND P.STATUSAKTIF=1 AND 
                P.TANGGAL BETWEEN '{0}' AND '{1}' {2}
                UNION ALL 
                SELECT DISTINCT RP.TANGGAL, RP.NOMOR, RP.NOBUKTI, PL.NAMA AS NAMAPELANGGAN, 
                RP.KODETRANSAKSI, RP.SUBTOTAL, RP.POTONGANRP, 
                0 AS PPNRP, 
                RP.BIAYALAIN, RP.TOTALHARGA *-1 AS TOTALHARGA, SL.NAMA, P.KOMISISALESRP FROM RETURPENJUALAN RP 
                INNER JOIN DETAILRETURPENJUALAN DRP ON (DRP.nomorreturpenjualan = RP.nomor) 
                INNER JOIN PENJUALAN P ON(P.NOMOR = DRP.nomorpenjualan) 
                INNER JOIN  PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) 
                INNER JOIN SALES SL ON(SL.KODE = P.KODESALES) 
                WHERE P.KODETRANSAKSI IN('PJ0001', 'PJ0002') AND P.STATUSPENJUALAN <> 2 
                AND RP.STATUSAKTIF=1 AND 
                RP.TANGGAL BETWEEN '{0}' AND '{1}' {2})  ORDER BY TANGGAL",
                    Date1.ToString("yyyy/MM/dd 00:00:00"),
                    Date2.ToString("yyyy/MM/dd 23:59:59"),
                    GetSales(Sales, "SL"));

            return SQLCMD;
        }

        /// <summary>
        /// Only an empty string means "no filter"; "SEMUA" must already have been mapped to empty
        /// by the caller. Any other name becomes " AND UPPER(SL.NAMA)='NAME' " with quotes doubled.
        /// A null argument passes the inequality test and then throws at ToUpper.
        /// </summary>
        public static string GetSales(string _Sales, string _param)
        {
            return  _Sales != string.Empty
                ? string.Format(" AND UPPER({0}.NAMA)='{1}' ",
                        _param,
                        _Sales.ToUpper().Replace("'", "''"))
                : string.Empty;
        }

        /// <summary>
        /// Lines of one sale, selected by DETAILPENJUALAN.NOMORPENJUALAN, including the per-line
        /// sales commission. Quotes in the number are doubled, and a null number formats as '' and
        /// so matches no normal key.
        /// </summary>
        public static string StringSQLDetailPenjualanNota(string NomorPenjulan)
        {
            string SQLCMD = string.Format(@"SELECT DP.KODEBARANG, B.NAMA AS NAMABARANG, DP.JUMLAH, SB.NAMA AS NAMASATUAN, DP.HARGAJUAL, DP.DISKONTOTAL, DP.JUMLAHHARGA, DP.KOMISISALESRP FROM DETAILPENJUALAN DP INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN SATUANBARANG SB ON(SB.ID = DP.IDSATUAN) WHERE DP.NOMORPENJUALAN = '{0}' ", NomorPenjulan == null ? null : NomorPenjulan.Replace("'", "''"));

            return SQLCMD;
        }

        /// <summary>
        /// Lines of one return, selected by DETAILRETURPENJUALAN.NOMORRETURPENJUALAN. Unlike the
        /// sales-detail query, it has no commission column.
        /// </summary>
        public static string StringSQLDetailReturPenjualanNota(string NomorReturPenjulan)
        {
            string SQLCMD = string.Format(@" SELECT DRP.KODEBARANG, B.NAMA AS NAMABARANG, DRP.JUMLAH, SB.NAMA AS NAMASATUAN, DRP.HARGAJUAL, DRP.DISKONTOTAL, DRP.JUMLAHHARGA FROM DETAILRETURPENJUALAN DRP INNER JOIN BARANG B ON(B.KODE = DRP.KODEBARANG) INNER JOIN SATUANBARANG SB ON(SB.ID = DRP.IDSATUAN) WHERE DRP.NOMORRETURPENJUALAN = '{0}' ", NomorReturPenjulan == null ? null : NomorReturPenjulan.Replace("'", "''"));

            return SQLCMD;
        }

        /// <summary>
        /// Looks up a transaction type name by code with a bound parameter on the class's Conn
        /// connection. It returns an empty string when no row matches or the name is NULL, and
        /// reads only the first row.
        /// </summary>
        public static string GetNamaTransaksi(string KodeTransaksi)
        {
            string Nama = string.Empty;
            using (FbCommand CMD = new FbCommand())
            {
                CMD.CommandType = CommandType.Text;
                CMD.Connection = Conn;
                CMD.CommandText = "SELECT JT.NAMA FROM JENISTRANSAKSI JT WHERE JT.KODE=@KODE";
                CMD.Parameters.AddWithValue("@KODE", KodeTransaksi);
                using (FbDataReader R = CMD.ExecuteReader())
                {
                    if (R.Read())
                    {
                        Nama = R["NAMA"] is DBNull ? string.Empty : R["NAMA"].ToString();
                    }
                }
            }

            return Nama;
        }

        /// <summary>
        /// Fills ORDERPERBARANG only when Tampildetail is false; with true, the empty typed table
        /// comes back unchanged. StatusBarang is used as an order-status filter text such as
        /// "PROSES" or "SEMUA".
        /// </summary>
        public DataTable OrderPerNota(string StatusBarang, string Pelanggan, DateTime Date1, DateTime Date2, bool Tampildetail)
        {
            string _Pelanggan = Pelanggan == "SEMUA" ? string.Empty : Pelanggan;

            DsLaporanTransaksi Ds = new DsLaporanTransaksi();
            DataTable DT = Ds.ORDERPERBARANG;
            if (Tampildetail == false)
            {
                String SQLCMD = StringSQLOrderPernota(StatusBarang, _Pelanggan, Date1, Date2);
                using (FbCommand CMD = new FbCommand(SQLCMD, DBConnection.GetInstance().GetConnection()))
                {
                    using (FbDataReader R = CMD.ExecuteReader())
                    {
                        while (R.Read())
                        {
                            DataRow Row = DT.NewRow();
                            Row["NO"] = R["NOMOR"] is DBNull ? string.Empty : R["NOMOR"].ToString();
                            Row["PELANGGAN"] = R["NAMAPELANGGAN"] is DBNull ? string.Empty : R["NAMAPELANGGAN"].ToString();
                            Row["ALAMAT"] = R["ALAMAT"] is DBNull ? string.Empty : R["ALAMAT"].ToString();
                            Row["TELP"] = R["TELP"] is DBNull ? string.Empty : R["TELP"].ToString();
                            // A NULL order or finish date becomes the current time, not an empty
                            // cell. Non-null values round-trip through ToString and DateTime.Parse
                            // under the current culture.
                            Row["TGLORDER"] = R["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(R["TANGGAL"].ToString());
                            Row["TGLKIRIM"] = R["JAMSELESAI"] is DBNull ? DateTime.Now : DateTime.Parse(R["JAMSELESAI"].ToString());
                            Row["SUBTOTAL"] = R["SUBTOTAL"] is DBNull ? string.Empty : R["SUBTOTAL"].ToString();
                            Row["POTONGAN"] = R["POTONGANRP"] is DBNull ? 0 : double.Parse(R["POTONGANRP"].ToString());
                            Row["BIAYALAIN"] = R["BIAYALAIN"] is DBNull ? 0 : double.Parse(R["BIAYALAIN"].ToString());
                            Row["TOTALHARGA"] = R["TOTALHARGA"] is DBNull ? 0 : double.Parse(R["TOTALHARGA"].ToString());
                            Row["TOTALBAYAR"] = R["TUNAI"] is DBNull ? 0 : double.Parse(R["TUNAI"].ToString());
                            Row["KURANGBAYAR"] = R["KREDIT"] is DBNull ? 0 : double.Parse(R["KREDIT"].ToString());
                            // The numeric STATUSORDER is shown as text through statusOrder(int),
                            // so unknown codes display "TIDAK DIKETAHUI".
                            Row["STATUSSELESAI"] = R["STATUSORDER"] is DBNull ? string.Empty : statusOrder(int.Parse(R["STATUSORDER"].ToString())).ToString();
                            Row["KETERANGAN"] = R["KETERANGAN"] is DBNull ? string.Empty : R["KETERANGAN"].ToString();
                            DT.Rows.Add(Row);
                        }
                    }
                }
            }
            return DT;
        }

        public static string StringSQLOrderPernota(string StatusOrder, string Pelanggan, DateTime Date1, DateTime Date2)
        {
            // "SEMUA" adds no status filter. Any other text is turned into its numeric code by
            // statusOrder(string), so text that is not recognised filters as SELESAI.
            string _StatusOrder = StatusOrder == "SEMUA" ? string.Empty : " and op.statusorder = '" + statusOrder(StatusOrder).ToString() + "' ";
            string SQLCMD = string.Format(@"select op.nomor, pl.nama as namapelanggan, pl.alamat, pl.telp, op.tanggal, op.jamselesai, op.subtotal, op.potonganrp, op.biayalain, op.totalharga, op.tunai, op.kredit, op.statusorder, op.keterangan from orderpenjualan op inner join pelanggan pl on (pl.kode = op.kodepelanggan) where op.tanggal between '{0}' and '{1}' {2} {3} order by op.tanggal ",
                    Date1.ToString("yyyy/MM/dd 00:00:00"),
                    Date2.ToString("yyyy/MM/dd 23:59:59"),
                    _StatusOrder,
                    GetPelangganSupplier(Pelanggan, "PL"));


            return SQLCMD;
        }

        /// <summary>
        /// Converts a stored status code to display text; any code outside the four StatusNota
        /// cases gives "TIDAK DIKETAHUI".
        /// </summary>
        public static string statusOrder(int status)
        {
            switch (status)
            {
                case (int)StatusNota.SELESAI:
                    return "SELESAI";
                case (int)StatusNota.PROSES:
                    return "PROSES";
                case (int)StatusNota.BERTAHAP:
                    return "BERTAHAP";
                case (int)StatusNota.SELESAI_BERTAHAP:
                    return "SELESAI BERTAHAP";
                default:
                    return "TIDAK DIKETAHUI";
            }
        }

        /// <summary>
        /// The reverse mapping, used to build the order filter. Unknown text falls back to
        /// SELESAI's code rather than an error, so the two overloads do not round-trip for unknown
        /// values.
        /// </summary>
        public static int statusOrder(string status)
        {
            switch (status)
            {
                case "SELESAI":
                    return (int)StatusNota.SELESAI;
                case "PROSES":
                    return (int)StatusNota.PROSES;
                case "BERTAHAP":
                    return (int)StatusNota.BERTAHAP;
                case "SELESAI BERTAHAP":
                    return (int)StatusNota.SELESAI_BERTAHAP;
                default:
                    return (int)StatusNota.SELESAI;
            }
        }

        /// <summary>
        /// Runs StringSQLTotalPenjualanPerBarang and sums one column over all rows: potonganrp when
        /// JenisNilai is 1, biayappn when it is 2. Any other JenisNilai leaves the total at 0. NULL
        /// cells count as 0.
        /// </summary>
        public Pesan TotalPenjualanPerBarang(string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2, int JenisNilai)
        {
            Pesan _pesan = new Pesan();
            try
            {
                string _Operator = (Operator == "SEMUA") ? string.Empty : Operator;
                string _JenisBarang = (JenisBarang == "SEMUA") ? string.Empty : JenisBarang;
                string SQLCMD = StringSQLTotalPenjualanPerBarang(_Operator, _JenisBarang, MerkBarang, StatusBarang, Date1, Date2);
                double Total = 0;

                // This query runs on the Conn field, not on DBConnection.GetInstance() as the
                // table-filling reports do.
                using (FbCommand CMD = new FbCommand(SQLCMD, Conn))
                {
                    using (FbDataReader R = CMD.ExecuteReader())
                    {
                        while (R.Read())
                        {
                            if (JenisNilai == 1)
                            {
                                Total = Total + (R["potonganrp"] is DBNull ? 0 : double.Parse(R["potonganrp"].ToString()));
                            }
                            else if (JenisNilai == 2)
                            {
                                Total = Total + (R["biayappn"] is DBNull ? 0 : double.Parse(R["biayappn"].ToString()));
                            }
                        }
                    }
                }

                // On success, the Pesan carries "Berhasil" and the total as text. Any exception,
                // including a failed double.Parse, is caught and returned as status "error" with
                // its message, so callers must check Status instead of expecting a throw.
                _pesan.Status = "Berhasil";
                _pesan.Keterangan = Total.ToString();
            }
            catch (Exception Ex)
            {
                _pesan.Status = "error";
                _pesan.Keterangan = Ex.Message;
            }
            return _pesan;
        }
    }
}

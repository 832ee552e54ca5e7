/*
 * Builds ledger and sales report tables from a Firebird database. Each report method composes a
 * SQL string, runs it on the connection returned by DBConnection.GetInstance().GetConnection(),
 * and fills a DataTable. The static helpers turn filter values into fragments that start with AND,
 * or into an empty string when there is nothing to filter, so they can be pasted after a fixed
 * WHERE clause. The sales methods turn "SEMUA" into an empty string before calling the builders,
 * which drops that filter. Text values are upper-cased and have single quotes doubled before going
 * inside quoted SQL literals, and date ranges run from 00:00:00 on the first day to 23:59:59 on
 * the last.
 */
using CymeNo.Helper;
using CymeNo.Laporan;
using CymeNo.Laporan.DatasetHelper;
using MobileService.Helper;
using System;
using System.Linq;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        #region Methods

        /// <summary>
        /// Returns one row per active account that has both a parent and a grandparent account,
        /// ordered by code. Every value is text: only level 3 accounts carry amounts, and level 1
        /// and 2 rows act as indented headings.
        /// </summary>
        public DataTable GetBukuBesar(DateTime Awal, DateTime Akhir, string NamaCari, string Kategori)
        {
            // Columns are added by name only, so they hold strings. The amounts below are
            // formatted by NumberHelper.Separator before they are stored.
            DataTable table = new DataTable();
            table.Columns.Add("No");
            table.Columns.Add("Kode");
            table.Columns.Add("Nama");
            table.Columns.Add("SaldoAwal");
            table.Columns.Add("Debet");
            table.Columns.Add("Kredit");
            table.Columns.Add("SaldoAkhir");

            // Running row number. It counts every row read, including the level 1 and level 2
            // heading rows.
            int urut = 0;

            try
            {
                using (FbCommand fbcom = new FbCommand())
                {

                    fbcom.CommandType = CommandType.Text;
                    fbcom.Connection = MobileService.Model.Context.DBConnection.GetInstance().GetConnection();

                    // "SEMUA" skips the category filter. Any other value is matched against the
                    // grandparent account's name (a2).
                    if (Kategori == "SEMUA")
                    {
                        // jmlawal sums jumlah * posisi * saldonormal over journal lines dated
                        // before Awal, which is the movement before the period signed by the
                        // account's normal side. debet and kredit sum amounts inside the period
                        // where posisi is 1 and -1. The name search matches the upper-cased name
                        // or code anywhere, using % on both sides.
                        fbcom.CommandText = string.Format(@"select a.kode, a.levelakun, a.nama, a.saldonormal,a1.nama as jenis, 
                            a2.nama as kategori, a.saldoawal,
                            coalesce((select sum(coalesce(djh.jumlah * djh.posisi * saldonormal, 0)) from detailjurnalharian djh
                            inner join akun on (djh.kodeakun=akun.kode)
                            where djh.tanggal < '{0}'  and djh.kodeakun=a.kode),0) as jmlawal,
                            coalesce((select sum(coalesce(jumlah, 0)) from detailjurnalharian djh
                            where djh.tanggal between '{0}' and '{1}' and djh.kodeakun=a.kode and djh.posisi=1),0) as debet,
                            coalesce((select sum(coalesce(jumlah, 0)) from detailjurnalharian djh
                            where djh.tanggal between '{0}' and '{1}' and djh.kodeakun=a.kode and djh.posisi=-1),0) as kredit
                            from akun a
                            inner join akun a1 on (a.kodeakuninduk=a1.kode)
                            inner join akun a2 on (a1.kodeakuninduk=a2.kode)
                            where  a.statusaktif=1 and (Upper(a.nama) like '%{2}%' or (upper(a.kode) like '%{2}%'))  order by kode", Awal.ToString("yyyy/MM/dd 00:00:00"), Akhir.ToString("yyyy/MM/dd 23:59:59"), NamaCari.ToUpper().Replace("'", "''"));
                    }
                    else
                    {
                        // Same query as the SEMUA branch, with one extra condition on the
                        // grandparent name. {3} is compared with LIKE but has no wildcards added,
                        // so it works as an exact, case-insensitive match unless the caller passes
                        // % in Kategori.
                        fbcom.CommandText = string.Format(@"select a.kode, a.levelakun, a.nama, a.saldonormal,a1.nama as jenis, 
                            a2.nama as kategori, a.saldoawal,
                            coalesce((select sum(coalesce(djh.jumlah * djh.posisi * saldonormal, 0)) from detailjurnalharian djh
                            inner join akun on (djh.kodeakun=akun.kode)
                            where djh.tanggal < '{0}'  and djh.kodeakun=a.kode),0) as jmlawal,
                            coalesce((select sum(coalesce(jumlah, 0)) from detailjurnalharian djh
                            where djh.tanggal between '{0}' and '{1}' and djh.kodeakun=a.kode and djh.posisi=1),0) as debet,
                            coalesce((select sum(coalesce(jumlah, 0)) from detailjurnalharian djh
                            where djh.tanggal between '{0}' and '{1}' and djh.kodeakun=a.kode and djh.posisi=-1),0) as kredit
                            from akun a
                            inner join akun a1 on (a.kodeakuninduk=a1.kode)
                            inner join akun a2 on (a1.kodeakuninduk=a2.kode)
                            where  a.statusaktif=1 and Upper(a2.nama) like '{3}' and (Upper(a.nama) like '%{2}%' or (upper(a.kode) like '%{2}%'))  order by kode",
                                Awal.ToString("yyyy/MM/dd 00:00:00"),
                                Akhir.ToString("yyyy/MM/dd 23:59:59"), 
                                NamaCari.ToUpper().Replace("'", "''"),
                                Kategori.ToUpper().Replace("'", "''"));
                    }

                    // Rows come back in account-code order, and each one adds exactly one table
                    // row, so the output keeps that order.
                    using (FbDataReader dr0 = fbcom.ExecuteReader())
                    {
                        while (dr0.Read())
                        {
                            string NamaAkun = "";
                            string Awl = "";
                            string Deb = "";
                            string Krd = "";
                            string Akh = "";

                            // Level 1 names are upper-cased and have no amounts. Levels other than
                            // 1, 2 and 3 fall through with an empty name and empty amounts, but
                            // still get a row.
                            if (dr0["LevelAkun"].ToString() == "1")
                            {
                                NamaAkun = dr0["Nama"] is DBNull ? string.Empty : dr0["Nama"].ToString().ToUpper();
                                Awl = string.Empty;
                                Deb = string.Empty;
                                Krd = string.Empty;
                                Akh = string.Empty;
                            }
                            else if (dr0["LevelAkun"].ToString() == "2")
                            {
                                // Level 2 names are indented by three spaces and have no amounts.
                                NamaAkun = dr0["Nama"] is DBNull ? string.Empty : "   " + dr0["Nama"].ToString();
                                Awl = string.Empty;
                                Deb = string.Empty;
                                Krd = string.Empty;
                                Akh = string.Empty;
                            }
                            else if (dr0["LevelAkun"].ToString() == "3")
                            {
                                // Level 3 names get a deeper indent plus "- ". Only these rows
                                // show balances.
                                NamaAkun = dr0["Nama"] is DBNull ? string.Empty : "       " + "- " + dr0["Nama"].ToString();

                                // Opening balance = movement before the period (JmlAwal) + the
                                // account's stored SaldoAwal. For example, 200 + 800 gives 1,000.
                                Awl = NumberHelper.Separator(double.Parse(dr0["JmlAwal"].ToString()) + double.Parse(dr0["SaldoAwal"].ToString()));
                                // SaldoNormal 1 means debits raise the balance. With an opening
                                // balance of 1,000, debet 500 and kredit 200, the closing balance
                                // is 1,000 + 500 - 200 = 1,300.
                                if (dr0["SaldoNormal"].ToString() == "1")
                                {
                                    Deb = NumberHelper.Separator(double.Parse(dr0["Debet"].ToString()));
                                    Krd = NumberHelper.Separator(double.Parse(dr0["Kredit"].ToString()));
                                    Akh = NumberHelper.Separator(double.Parse(dr0["JmlAwal"].ToString()) + double.Parse(dr0["SaldoAwal"].ToString()) + double.Parse(dr0["Debet"].ToString()) - double.Parse(dr0["Kredit"].ToString()));
                                }
                                else
                                {
                                    // For any other SaldoNormal, credits raise the balance. The
                                    // same figures give 1,000 - 500 + 200 = 700.
                                    Deb = NumberHelper.Separator(double.Parse(dr0["Debet"].ToString()));
                                    Krd = NumberHelper.Separator(double.Parse(dr0["Kredit"].ToString()));
                                    Akh = NumberHelper.Separator(double.Parse(dr0["JmlAwal"].ToString()) + double.Parse(dr0["SaldoAwal"].ToString()) - double.Parse(dr0["Debet"].ToString()) + double.Parse(dr0["Kredit"].ToString()));
                                }
                            }

                            urut++;
                            // Kode falls back to an empty string when it is null. The name and
                            // amounts come from the level branch above.
                            table.Rows.Add(urut,
                                           dr0["Kode"] is DBNull ? string.Empty : dr0["Kode"].ToString(),
                                           NamaAkun,
                                           Awl,
                                           Deb,
                                           Krd,
                                           Akh);
                        }
                    }
                }


                return table;
            }
            catch (Exception)
            {
                // Exceptions pass up to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Returns daily sales totals per date, filled into the typed PENJUALANHARIAN table of a
        /// new DsLaporanTransaksi.
        /// </summary>
        public DataTable PenjualanHarian(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2)
        {
            // "SEMUA" becomes empty, and the builders read empty as "no operator / no customer
            // filter".
            string operator_ = Operator == "SEMUA" ? string.Empty : Operator;
            string pelanggan_ = Pelanggan == "SEMUA" ? string.Empty : Pelanggan;

            var ds = new DsLaporanTransaksi();
            DataTable table = ds.PENJUALANHARIAN;

            string strPenjualanHarian = StringSQLPenjualanHarian(JenisLaporan, operator_, pelanggan_, Date1, Date2);

            try
            {
                using (FbCommand fbcom = new FbCommand(strPenjualanHarian, MobileService.Model.Context.DBConnection.GetInstance().GetConnection()))
                {
                    using (FbDataReader dr0 = fbcom.ExecuteReader())
                    {
                        while (dr0.Read())
                        {
                            // Every column is copied as text from the reader and assigned into the
                            // typed row.
                            DataRow drow = table.NewRow();

                            drow["TANGGAL"] = dr0["TANGGAL"].ToString();
                            drow["SUBTOTAL"] = dr0["SUBTOTAL"].ToString();
                            drow["DISKON"] = dr0["DISKON"].ToString();
                            drow["RETUR"] = dr0["RETUR"].ToString();
                            drow["BIAYALAIN"] = dr0["BIAYALAIN"].ToString();

                            table.Rows.Add(drow);
                        }
                    }
                }

                // One row per calendar date that has sales, returns or exchanges in the range.
                return table;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Combines three sources in an inner UNION and then groups them by calendar date,
        /// restricted to the date range. The sources are sales (PENJUALAN, transaction codes
        /// PJ0001/PJ0002, STATUSPENJUALAN not 2), sales returns (RETURPENJUALAN) and goods
        /// exchanges (RETURTUKARBARANG).
        /// </summary>
        public static string StringSQLPenjualanHarian(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2)
        {
            // The customer join is added only when a customer filter exists, because the filter
            // fragment refers to the alias PL. Without a filter, no join takes place and rows are
            // not limited to known customers.
            string crtBase = Pelanggan == string.Empty ? string.Empty : "INNER JOIN PELANGGAN PL ON (PL.KODE=P.KODEPELANGGAN) ";
            string crtBaseRetur = Pelanggan == string.Empty ? string.Empty : "INNER JOIN PELANGGAN PL ON (PL.KODE=RP.KODEPELANGGAN) ";
            string crtReturTukarBarang = Pelanggan == string.Empty ? string.Empty : "inner join pelanggan pl on pl.kode = rkb.kodepelanggan";
            // The same customer fragment is used for all three sources, since each branch joins
            // PELANGGAN as PL (pl) when filtering.
            string QueryMultiPelanggan = Pelanggan == string.Empty ? string.Empty : GetPelangganMultiSupplier(Pelanggan, "PL");

            // In the sales branch, discount is POTONGANRP negated and other costs include PPN. In
            // the return branch, the return value goes to RETUR and costs are negated. For
            // exchanges, a positive total counts as sales and a negative total counts as a return.
            // For example, a total of -150 gives subtotal 0 and retur 150. Placeholder {5} is the
            // customer filter in both the return and the exchange branches.
            string strPenjualanHarian = string.Format(@"SELECT CAST(TANGGAL AS DATE) AS TANGGAL, SUM(SUBTOTAL) AS SUBTOTAL, SUM(DISKON) AS DISKON, SUM(RETUR) AS RETUR, SUM(BIAYALAIN) AS BIAYALAIN FROM( SELECT P.TANGGAL AS TANGGAL, SUM(P.SUBTOTAL) AS SUBTOTAL, P.POTONGANRP * -1 AS DISKON, 0 AS RETUR, SUM(P.BIAYALAIN + P.PPNRP) AS BIAYALAIN FROM PENJUALAN P {0}WHERE P.STATUSAKTIF = 1 AND P.KODETRANSAKSI IN('PJ0001', 'PJ0002') AND P.STATUSPENJUALAN <> 2 {1} {2} {3} GROUP BY P.TANGGAL, P.SUBTOTAL, P.PPNRP, P.BIAYALAIN, P.POTONGANRP UNION SELECT RP.TANGGAL AS TANGGAL, 0 AS SUBTOTAL, (RP.potonganrp) AS DISKON, SUM(RP.totalharga) AS RETUR,SUM(RP.biayalain + RP.PPNRP)*-1 AS BIAYALAIN FROM RETURPENJUALAN RP {4} WHERE RP.statusaktif = 1 {5} {6}GROUP BY RP.TANGGAL, RP.SUBTOTAL, RP.potonganrp, RP.TOTALHARGA, RP.BIAYALAIN  
            union
            select
                rkb.tanggal,
                case when sum(rkb.totalharga) > 0 then abs(sum(rkb.totalharga)) else 0 end as subtotal,
                rkb.potonganrp as diskon,
                case when sum(rkb.totalharga) < 0 then abs(sum(rkb.totalharga)) else 0 end as retur,
                sum(rkb.biayalain + rkb.ppnrp) * -1 as biayalain
            from returtukarbarang rkb
            {8}
            where rkb.statusaktif = 1 {5}  {7} group by rkb.tanggal,  rkb.subtotal, rkb.potonganrp, rkb.totalharga, rkb.biayalain  ) WHERE TANGGAL BETWEEN '{9}' and '{10}' GROUP BY  CAST(TANGGAL AS DATE)",
                                                            crtBase,
                                                            QueryMultiPelanggan,
                                                            GetMultiOperator(Operator, "P"),
                                                            GetStsPenjualan(JenisLaporan == "TUNAI" ? "0" : JenisLaporan == "KREDIT" ? "1" : JenisLaporan, "P"),
                                                            crtBaseRetur,
                                                            QueryMultiPelanggan,
                                                            GetMultiOperator(Operator, "RP"),
                                                            GetMultiOperator(Operator, "rkb"),
                                                            crtReturTukarBarang,
                                                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                                                            Date2.ToString("yyyy/MM/dd 23:59:59"));

            return strPenjualanHarian;
        }

        /// <summary>
        /// Builds an exact, case-insensitive name match on the given table alias. An empty name
        /// gives an empty string, so nothing is filtered.
        /// </summary>
        public static string GetPelangganSupplier(string _PelangganSupplier, string _param)
        {
            if (_PelangganSupplier != string.Empty)
            {
                return string.Format(" AND UPPER({0}.NAMA)='{1}' ", _param, _PelangganSupplier.ToUpper().Replace("'", "''"));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Splits a comma-separated list of names into an IN list. For example, "ani, Budi" with
        /// alias PL gives " AND UPPER(PL.NAMA) in ('ANI', 'BUDI') ".
        /// </summary>
        public static string GetPelangganMultiSupplier(string _PelangganSupplier, string _param)
        {
            if (_PelangganSupplier != string.Empty)
            {
                // Each item is trimmed, so spaces after commas do not become part of a name.
                var listPelangganSupplier = _PelangganSupplier.Split(',').Select(item => item.Trim()).ToArray();
                // Each name is upper-cased to match UPPER(NAMA), and its single quotes are doubled
                // so the name stays inside its quoted literal.
                var pararmater = "(" + string.Join(", ", listPelangganSupplier.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                return $" AND UPPER({_param}.NAMA) in {pararmater} ";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Single-operator variant that matches KODEUSER exactly. Both null and empty return an
        /// empty string.
        /// </summary>
        public static string GetOperator(string _operator, string _param)
        {
            if (_operator != string.Empty && _operator != null)
            {
                return string.Format(" AND UPPER({0}.KODEUSER)='{1}' ", _param, _operator.ToUpper().Replace("'", "''"));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Multi-operator variant that builds an IN list over KODEUSER in the same way as
        /// GetPelangganMultiSupplier. For example, "adm,kasir" with alias P gives " AND
        /// UPPER(P.KODEUSER) in ('ADM', 'KASIR') ".
        /// </summary>
        public static string GetMultiOperator(string _operator, string _param)
        {
            // Only the empty string is treated as "no filter" here.
            if (_operator != string.Empty)
            {
                var listOperator = _operator.Split(',').Select(item => item.Trim()).ToArray();
                var pararmater = "(" + string.Join(", ", listOperator.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";
                return $" AND UPPER({_param}.KODEUSER) in {pararmater} ";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Turns a sales status code into a filter on STATUSPENJUALAN for the given alias. Callers
        /// map TUNAI/KREDIT to "0"/"1" before calling.
        /// </summary>
        public static string GetStsPenjualan(string _StatusPenjualan, string _param)
        {
            switch (_StatusPenjualan)
            {
                // An empty value and "SEMUA" both mean no status filter.
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    // Any other value is compared as text after UPPER. For example, "1" with alias
                    // P gives " AND UPPER(P.STATUSPENJUALAN)='1' ".
                    return string.Format(" AND UPPER({0}.STATUSPENJUALAN)='{1}' ", _param, _StatusPenjualan.ToUpper().Replace("'", "''"));
            }
        }

        /// <summary>
        /// Returns a per-invoice sales list. TampilDetail chooses between the PENJUALANNOTA table
        /// and the PENJUALANNOTADETAIL table of DsLaporanTransaksi.
        /// </summary>
        public DataTable PenjualanNota(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string TipeTransaksi, bool TampilDetail)
        {
            DataTable table = new DataTable();
            string operator_ = Operator == "SEMUA" ? string.Empty : Operator;
            string pelanggan_ = Pelanggan == "SEMUA" ? string.Empty : Pelanggan;

            try
            {
                // Summary mode: the invoice query fills PENJUALANNOTA, and that table is returned.
                if (!TampilDetail)
                {
                    var dsPenjualanNota = new DsLaporanTransaksi();
                    DataTable tablePenjualanNota = dsPenjualanNota.PENJUALANNOTA;
                    string strPenjualanNota = StringSQLPenjualanNota(JenisLaporan, operator_, pelanggan_, Date1, Date2, TipeTransaksi, TampilDetail);
                    using (FbDataAdapter fbda = new FbDataAdapter(strPenjualanNota, MobileService.Model.Context.DBConnection.GetInstance().GetConnection()))
                    {
                        fbda.Fill(tablePenjualanNota);
                    }

                    return tablePenjualanNota;
                }
                else
                {
                    // Detail mode: the table returned to the caller is the one filled in the
                    // second step, further down.
                    var dsPenjualanNotaDetail = new DsLaporanTransaksi();
                    DataTable tablePenjualanNotaDetail = dsPenjualanNotaDetail.PENJUALANNOTADETAIL;
                    string strPenjualanNotaDetail = StringSQLPenjualanNota(JenisLaporan, operator_, pelanggan_, Date1, Date2, TipeTransaksi, TampilDetail);
                    using (FbDataAdapter fbda = new FbDataAdapter(strPenjualanNotaDetail, MobileService.Model.Context.DBConnection.GetInstance().GetConnection()))
                    {
                        // This fill goes into a separate dataset, dsref, which is reset right
                        // after. Its rows never reach the caller.
                        var dsref = new DsLaporanTransaksi();
                        var refTable = dsref.PENJUALANNOTADETAIL;
                        fbda.Fill(refTable);
                        dsref.Reset();
                    }

                    // The rows returned in detail mode come from the StringSQLDetailPenjualanNota
                    // query, run with the same filters.
                    string strDtlPenjualanNota = StringSQLDetailPenjualanNota(JenisLaporan, operator_, pelanggan_, Date1, Date2, TipeTransaksi, TampilDetail);
                    using (FbDataAdapter fbdaDetail = new FbDataAdapter(strDtlPenjualanNota, MobileService.Model.Context.DBConnection.GetInstance().GetConnection()))
                    {
                        fbdaDetail.Fill(tablePenjualanNotaDetail);
                    }
                    return tablePenjualanNotaDetail;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Chooses the invoice query by TipeTransaksi. The default is sales only, and three named
        /// values add sales returns. Return rows have SUBTOTAL and TOTAL negated so they lower the
        /// report totals. Each branch takes the date range inclusive of whole days and orders the
        /// result by TANGGAL.
        /// </summary>
        public static string StringSQLPenjualanNota(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string TipeTransaksi, bool TampilDetail)
        {
            string str = string.Empty;

            // Sales plus every active return in the range. UNION ALL keeps every row, even
            // identical ones. {4} (customer) filters both branches, and {5} (GetOperatorRp)
            // applies the operator filter to the return branch.
            if (TipeTransaksi == "DENGAN RETUR PENJUALAN")
            {
                str = string.Format(@"SELECT * FROM (SELECT P.TANGGAL, P.NOBUKTI, PL.NAMA AS PELANGGAN, JT.NAMA AS JENISTRANSAKSI, P.SUBTOTAL, P.POTONGANRP AS POTONGAN, P.PPNRP  AS PPN, P.BIAYALAIN, P.TOTALHARGA AS TOTAL FROM PENJUALAN P INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN JENISTRANSAKSI JT ON (JT.KODE=P.KODETRANSAKSI) WHERE P.KODETRANSAKSI IN ('PJ0001', 'PJ0002') AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF=1 AND P.TANGGAL BETWEEN '{0}' AND '{1}' {2} {3} {4} UNION ALL SELECT RP.TANGGAL, RP.NOBUKTI, PL.NAMA AS PELANGGAN, JT.NAMA AS JENISTRANSAKSI, RP.subtotal *-1, RP.potonganrp AS POTONGAN, 0 AS PPN, RP.biayalain, RP.totalharga *-1 AS TOTAL FROM RETURPENJUALAN RP INNER JOIN PELANGGAN PL ON(PL.KODE = RP.KODEPELANGGAN) INNER JOIN JENISTRANSAKSI JT ON (JT.KODE=RP.KODETRANSAKSI) WHERE  RP.STATUSAKTIF=1 AND RP.TANGGAL BETWEEN '{0}' AND '{1}' {4} {5} ) ORDER BY TANGGAL ",
                                                 Date1.ToString("yyyy/MM/dd 00:00:00"),
                                                 Date2.ToString("yyyy/MM/dd 23:59:59"),
                                                    QueryHelper.GetOperator(Operator.ToUpper(), "p"),
                                                GetStsPenjualan(JenisLaporan == "TUNAI" ? "0" : JenisLaporan == "KREDIT" ? "1" : JenisLaporan, "P"),
                                                 QueryHelper.GetPelanggan(Pelanggan.ToUpper(), "pl"),
                                                 QueryHelper.GetOperatorRp(Operator.ToUpper()));
            }
            else if (TipeTransaksi == "DENGAN RETUR PENJUALAN DENGAN NOTA")
            {
                // Includes only returns that have at least one detail row whose nomorpenjualan is
                // neither null nor empty. NULLIF turns '' into null, so empty and missing
                // references are treated the same. Dates use composite format items, which give
                // the same day bounds as the ToString calls in the other branches.
                str = string.Format(@"
                    SELECT *
                    FROM (
                        SELECT
                            P.TANGGAL, P.NOBUKTI, PL.NAMA AS PELANGGAN,
                            JT.NAMA AS JENISTRANSAKSI, P.SUBTOTAL,
                            P.POTONGANRP AS POTONGAN, P.PPNRP  AS PPN,
                            P.BIAYALAIN, P.TOTALHARGA AS TOTAL
                        FROM PENJUALAN P
                        INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN)
                        INNER JOIN JENISTRANSAKSI JT ON (JT.KODE=P.KODETRANSAKSI)
                        WHERE
                            P.KODETRANSAKSI IN ('PJ0001', 'PJ0002')
                            AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF=1
                            AND P.TANGGAL BETWEEN '{0:yyyy/MM/dd 00:00:00}'
                            AND '{1:yyyy/MM/dd 23:59:59}'
                            {2}
                            {3}
                            {4}

                        UNION ALL
                        SELECT
                            RP.TANGGAL, RP.NOBUKTI, PL.NAMA AS PELANGGAN,
                            JT.NAMA AS JENISTRANSAKSI, RP.subtotal *-1,
                            RP.potonganrp AS POTONGAN, 0 AS PPN,
                            RP.biayalain, RP.totalharga *-1 AS TOTAL
                        FROM RETURPENJUALAN RP
                        INNER JOIN PELANGGAN PL ON(PL.KODE = RP.KODEPELANGGAN)
                        INNER JOIN JENISTRANSAKSI JT ON (JT.KODE=RP.KODETRANSAKSI)
                        WHERE
                            RP.STATUSAKTIF=1
                            and rp.nomor in (
                                select drp.nomorreturpenjualan from
                                detailreturpenjualan drp
                                where
                                    NULLIF(drp.nomorpenjualan, '') is not null
                                group by drp.nomorreturpenjualan
                            )
                            AND RP.TANGGAL BETWEEN '{5:yyyy/MM/dd 00:00:00}'
                            AND '{6:yyyy/MM/dd 23:59:59}'
                            {7}
                            {8}
                    ) ORDER BY TANGGAL
                ",
                                                Date1, //0
                                                Date2, //1
                                                QueryHelper.GetOperator(Operator.ToUpper(), "p"), //2
                                                GetStsPenjualan(JenisLaporan == "TUNAI" ? "0" : JenisLaporan == "KREDIT" ? "1" : JenisLaporan, "P"), //3
                                                QueryHelper.GetPelanggan(Pelanggan.ToUpper(), "pl"), //4
                                                Date1, //5
                                                Date2, //6
                                                QueryHelper.GetPelanggan(Pelanggan.ToUpper(), "pl"), //7
                                                QueryHelper.GetOperatorRp(Operator.ToUpper()) //8
                                             );
            }
            else if (TipeTransaksi == "DENGAN RETUR PENJUALAN TANPA NOTA")
            {
                // Includes returns that have at least one detail row whose nomorpenjualan is null
                // or empty. A return with a mix of filled and empty detail rows is picked up both
                // here and in the DENGAN NOTA branch.
                str = string.Format(@"
                    SELECT *
                    FROM (
                        SELECT
                            P.TANGGAL, P.NOBUKTI, PL.NAMA AS PELANGGAN,
                            JT.NAMA AS JENISTRANSAKSI, P.SUBTOTAL,
                            P.POTONGANRP AS POTONGAN, P.PPNRP  AS PPN,
                            P.BIAYALAIN, P.TOTALHARGA AS TOTAL
                        FROM PENJUALAN P
                        INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN)
                        INNER JOIN JENISTRANSAKSI JT ON (JT.KODE=P.KODETRANSAKSI)
                        WHERE
                            P.KODETRANSAKSI IN ('PJ0001', 'PJ0002')
                            AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF=1
                            AND P.TANGGAL BETWEEN '{0:yyyy/MM/dd 00:00:00}'
                            AND '{1:yyyy/MM/dd 23:59:59}'
                            {2}
                            {3}
                            {4}

                        UNION ALL
                        SELECT
                            RP.TANGGAL, RP.NOBUKTI, PL.NAMA AS PELANGGAN,
                            JT.NAMA AS JENISTRANSAKSI, RP.subtotal *-1,
                            RP.potonganrp AS POTONGAN, 0 AS PPN,
                            RP.biayalain, RP.totalharga *-1 AS TOTAL
                        FROM RETURPENJUALAN RP
                        INNER JOIN PELANGGAN PL ON(PL.KODE = RP.KODEPELANGGAN)
                        INNER JOIN JENISTRANSAKSI JT ON (JT.KODE=RP.KODETRANSAKSI)
                        WHERE
                            RP.STATUSAKTIF=1
                            and rp.nomor in (
                                select drp.nomorreturpenjualan from
                                detailreturpenjualan drp
                                where
                                    NULLIF(drp.nomorpenjualan, '') is null
                                group by drp.nomorreturpenjualan
                            )
                            AND RP.TANGGAL BETWEEN '{5:yyyy/MM/dd 00:00:00}'
                            AND '{6:yyyy/MM/dd 23:59:59}'
                            {7}
                            {8}
                    ) ORDER BY TANGGAL
                ",
                                                Date1, //0
                                                Date2, //1
                                                QueryHelper.GetOperator(Operator.ToUpper(), "p"), //2
                                                GetStsPenjualan(JenisLaporan == "TUNAI" ? "0" : JenisLaporan == "KREDIT" ? "1" : JenisLaporan, "P"), //3
                                                QueryHelper.GetPelanggan(Pelanggan.ToUpper(), "pl"), //4
                                                Date1, //5
                                                Date2, //6
                                                QueryHelper.GetPelanggan(Pelanggan.ToUpper(), "pl"), //7
                                                QueryHelper.GetOperatorRp(Operator.ToUpper()) //8
                                             );
            }
            else
            {
                // Any other TipeTransaksi gives sales rows only, with no returns. {0}-{4} are the
                // same date, operator, status and customer pieces used in the sales half of the
                // other branches.
                str = string.Format(@"SELECT * FROM (SELECT P.TANGGAL, P.NOBUKTI, PL.NAMA AS PELANGGAN, JT.NAMA AS JENISTRANSAKSI, P.SUBTOTAL, P.POTONGANRP AS POTONGAN, P.PPNRP  AS PPN, P.BIAYALAIN, P.TOTALHARGA AS TOTAL FROM PENJUALAN P INNER JOIN  PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN JENISTRANSAKSI JT ON (JT.KODE=P.KODETRANSAKSI) WHERE P.KODETRANSAKSI IN('PJ0001', 'PJ0002') AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF=1 AND P.TANGGAL BETWEEN '{0}' AND '{1}' {2} {3} {4} ) ORDER BY TANGGAL ",
                                                 Date1.ToString("yyyy/MM/dd 00:00:00"),
                                                 Date2.ToString("yyyy/MM/dd 23:59:59"),
                                                 QueryHelper.GetOperator(Operator.ToUpper(), "p"),
                                                GetStsPenjualan(JenisLaporan == "TUNAI" ? "0" : JenisLaporan == "KREDIT" ? "1" : JenisLaporan, "P"),
                                                QueryHelper.GetPelanggan(Pelanggan.ToUpper(), "pl"),
                                                 QueryHelper.GetOperatorRp(Operator.ToUpper()));
            }




            // Returns the SQL text only. PenjualanNota is the method that runs it.
            return str;
        }

        #endregion
    }
}

/*
 * Builds report tables from a Firebird database for sales charts, returns, receivables,
 * salespeople and low stock. Most public methods get SQL text from a matching static builder, run
 * it on the connection from DBConnection, and copy each reader row into a table of a new typed
 * dataset, turning DBNull into defaults. The builders put date bounds and filters into the SQL
 * text, and shared helpers turn selector values such as "SEMUA" into empty filters or append AND
 * and ORDER BY clauses. Sales figures are netted against active returns: a UNION ALL of positive
 * sales and negated return amounts is summed by an outer query.
 */
using CymeNo.Helper;
using CymeNo.Laporan.DatasetHelper;
using CymeNo.Laporan.Grafik;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using System;
using System.Data;
using System.Globalization;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {

        public DataTable TabelPenjualanHarian(DateTime Date1, DateTime Date2)
        {
            // A new dataset is created on each call, so rows from earlier calls never carry over
            // into the returned table.
            DsGrafik DS = new DsGrafik();
            DataTable dataTable = DS.PENJUALAN;
            string sqlSelect = SQLPenjualanHarian(Date1, Date2);
            // Only the command and reader are disposed by these using blocks; the connection
            // returned by GetConnection is left as it is.
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))

            {
              using (var dr = cmd.ExecuteReader())
              {
               while (dr.Read())
                {
                    var drow = dataTable.NewRow();
                    // Both values are stored as strings, so the day and the total reach the table
                    // in their database text form.
                    drow["TANGGAL"] = dr["TANGGAL"].ToString();
                    drow["TOTAL"] = dr["TOTAL"].ToString();
                    // Rows.Add with an object array creates a new row from the values, so drow
                    // only serves as a buffer for building the item array and is never attached
                    // itself.
                    dataTable.Rows.Add(drow.ItemArray);
                }
              }
            }

            return dataTable;
        }
        public static string SQLPenjualanHarian(DateTime Date1, DateTime Date2)
        {
            // The inner query gives one row per day for active sales whose statuspenjualan is not
            // 2, and one row per day for active returns with the total negated; the outer GROUP BY
            // sums them. For example, sales of 1000 and returns of 200 on the same day give a
            // TOTAL of 800. The invariant culture keeps "/" a literal slash, and the end bound at
            // 23:59:59 includes the whole of Date2.
            return string.Format("SELECT TANGGAL, sum(JUMLAH) AS TOTAL FROM " +
"(select CAST(tanggal AS DATE) AS TANGGAL, sum(totalharga) as jumlah from penjualan p " +
"where P.statusaktif = '1' " +
"and p.statuspenjualan <> 2 " +
"AND P.tanggal between '{0}' AND '{1}' group by CAST(tanggal AS DATE) " +
"union all " +
"SELECT CAST(tanggal AS DATE) AS TANGGAL, CASE WHEN SUM((RP.totalharga)) IS NULL THEN 0 ELSE SUM(RP.totalharga * -1) END FROM returpenjualan RP " +
"WHERE rp.tanggal between '{0}' AND '{1}' and rp.statusaktif = 1 group by CAST(tanggal AS DATE) ) " +
"group by tanggal", Date1.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture), Date2.ToString("yyyy/MM/dd 23:59:59", CultureInfo.InvariantCulture));
        }
        public DataTable TabelPenjualanBulanan(DateTime Date1, DateTime Date2)
        {
            DsGrafik DS = new DsGrafik();
            DataTable dataTable = DS.PENJUALAN;
            string sqlSelect = SQLPenjualanBulanan(Date1, Date2);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // The month and year come from the EXTRACT columns of the query as
                        // numbers.
                        int bulan = Convert.ToInt32(dr["Bulan"]);
                        int tahun = Convert.ToInt32(dr["Tahun"]);
                        var drow = dataTable.NewRow();
                        // The label uses the current culture's short month name: month 3 becomes
                        // "Mar" under an English culture, followed by a space and the year.
                        drow["BULAN"] = DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(bulan) + ' ' + tahun;
                        // A month whose summed amount is NULL is shown as "0".
                        drow["TOTAL"] = dr["TOTAL"] is DBNull ? "0" : dr["TOTAL"].ToString();
                        dataTable.Rows.Add(drow);
                    }
                }
            }

            return dataTable;
        }
        /// <summary>
        /// Sales and negated returns are first summed per tanggal value, then summed again per
        /// month and year, so each month shows net sales. The start bound is the helper's result
        /// for Date1 at 00:00:00 and the end bound the helper's result for Date2 at 23:59:59. The
        /// ORDER BY sits inside the derived table and sorts by year only.
        /// </summary>
        public static string SQLPenjualanBulanan(DateTime Date1, DateTime Date2)
        {
            return string.Format("SELECT BULAN, TAHUN, JUMLAH AS TOTAL FROM (SELECT extract(month from tanggal) as Bulan, " +
            "extract(year from tanggal) as Tahun, SUM(jumlah) as jumlah from (select tanggal, sum(TOTALHARGA) as jumlah from " +
            "penjualan p WHERE p.statuspenjualan <> 2 and P.statusaktif = '1' and p.tanggal between '{0}' AND '{1}' " +
            "group by tanggal union all SELECT rp.tanggal, CASE WHEN SUM(RP.TOTALHARGA) IS NULL " +
            "THEN 0 ELSE SUM(RP.TOTALHARGA * -1) END FROM returpenjualan RP " +
            "WHERE rp.tanggal between '{0}' AND '{1}' and rp.statusaktif=1 " +
            "group by tanggal ) group by extract(month from tanggal), extract(year from tanggal) " +
            "order by extract(year from tanggal))", DateTimeHelper.GetFirstDayOfMonth(Date1).ToString("yyyy/MM/dd 00:00:00"),
            DateTimeHelper.GetLastDayOfMonth(Date2).ToString("yyyy/MM/dd 23:59:59"));
        }
        public DataTable TabelPenjualanTahunan(DateTime Date1, DateTime Date2)
        {
            DsGrafik DS = new DsGrafik();
            DataTable dataTable = DS.PENJUALAN;
            string sqlSelect = SQLPenjualanTahunan(Date1, Date2);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var drow = dataTable.NewRow();
                        drow["TAHUN"] = dr["TAHUN"].ToString();
                        // The year and total are copied as strings from the reader.
                        drow["TOTAL"] = dr["TOTAL"] == null ? "0" : dr["TOTAL"].ToString();
                        dataTable.Rows.Add(drow);
                    }
                }
            }

            return dataTable;
        }
        public static string SQLPenjualanTahunan(DateTime Date1, DateTime Date2)
        {
            // Only the years of Date1 and Date2 are used, so whole calendar years are covered
            // whatever the day and month of the bounds. Active sales (statuspenjualan not 2) and
            // negated active returns are summed per tanggal, then per year.
            return string.Format(" SELECT TAHUN, (JUMLAH) AS TOTAL FROM " +
"(SELECT extract(year from tanggal) as Tahun, SUM(jumlah) as jumlah from (select tanggal, sum(TOTALHARGA) as jumlah from " +
"penjualan p WHERE extract(year from p.tanggal) between '" + Date1.Year.ToString() + "' AND '" + Date2.Year.ToString() + "' and P.statusaktif = '1' and p.statuspenjualan <> 2 group by p.tanggal" +
 " union all SELECT rp.tanggal, CASE WHEN SUM(RP.TOTALHARGA) IS NULL THEN 0 ELSE SUM(RP.TOTALHARGA * -1) END as jumlah " +
 "FROM returpenjualan RP WHERE extract(year from rp.tanggal) between '" + Date1.Year.ToString() + "' AND '" + Date2.Year.ToString() + "' and rp.statusaktif = 1 group by rp.tanggal ) group by extract(year from tanggal) order by extract(year from tanggal))");

        }

        /// <summary>
        /// JenisLaporan selects the return type filter and Pelanggan the customer filter; "SEMUA"
        /// for Pelanggan is turned into an empty string before the query is built.
        /// </summary>
        public DataTable ReturPerbarang(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2)
        {
            DsLaporanTransaksi DS = new DsLaporanTransaksi();
            DataTable dataTable = DS.PENJUALANPERBARANG;
            string operatorfilter = Operator == "SEMUA" ? string.Empty : Operator;
            string pelangganfilter = Pelanggan == "SEMUA" ? string.Empty : Pelanggan;
            string sqlSelect = StringSQLReturPerBarang(JenisLaporan, pelangganfilter, Date1, Date2);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var drow = dataTable.NewRow();
                        // A missing date becomes the current time; a present one is parsed from
                        // its string form using the current culture.
                        drow["TANGGAL"] = dr["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TANGGAL"].ToString());
                        drow["NOBUKTI"] = dr["NOBUKTI"] is DBNull ? string.Empty : dr["NOBUKTI"].ToString();
                        // Numeric columns are parsed from their string form into double, with 0
                        // for DBNull.
                        drow["JUMLAH"] = dr["JUMLAH"] is DBNull ? 0 : double.Parse(dr["JUMLAH"].ToString());
                        drow["HARGAJUAL"] = dr["HARGAJUAL"] is DBNull ? 0 : double.Parse(dr["HARGAJUAL"].ToString());
                        drow["DISKONTOTAL"] = dr["DISKONTOTAL"] is DBNull ? 0 : double.Parse(dr["DISKONTOTAL"].ToString());
                        drow["JUMLAHHARGA"] = dr["JUMLAHHARGA"] is DBNull ? 0 : double.Parse(dr["JUMLAHHARGA"].ToString());
                        // The query column NAMA from BARANG fills the NAMABARANG column.
                        drow["NAMABARANG"] = dr["NAMA"] is DBNull ? string.Empty : dr["NAMA"].ToString();
                        dataTable.Rows.Add(drow);
                    }
                }
            }

            return dataTable;
        }
        /// <summary>
        /// Lists the item lines of active returns within the date range, with the time parts
        /// widening the bounds to the start of Date1 and the end of Date2. Placeholders {2} and {3}
        /// receive the return type clause and the customer clause. "SEMUA" is removed from
        /// Pelanggan again here, so the builder can also be called directly with that value.
        /// </summary>
        public static string StringSQLReturPerBarang(string JenisLaporan, string Pelanggan, DateTime Date1, DateTime Date2)
        {
            string query = string.Format("SELECT RP.tanggal, RP.nobukti, B.nama, drp.JUMLAH as jumlah, DRP.hargajual, DRP.diskontotal, DRP.jumlahharga as jumlahharga FROM detailreturpenjualan DRP" +
              " INNER JOIN RETURPENJUALAN RP ON(RP.NOMOR = DRP.nomorreturpenjualan)" +
              " INNER JOIN  PELANGGAN PL ON(PL.KODE = RP.KODEPELANGGAN)" +
              " INNER JOIN BARANG B ON(B.KODE = DRP.KODEBARANG)" +
              " WHERE RP.STATUSAKTIF=1" +
              " AND RP.TANGGAL BETWEEN '{0}' AND '{1}'" +
              " {2} {3}", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"),
              GetJenisRetur(JenisLaporan == "POTONG NOTA" ? "1" : (JenisLaporan == "KEMBALI UANG" ? "2" : JenisLaporan), "RP"), GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"));
            return query;
        }
        /// <summary>
        /// Returns an AND clause on the STATUSRETUR column of the alias given in _param, or an
        /// empty string when the value is empty once "SEMUA" is removed. For example, "1" with "RP"
        /// gives " AND UPPER(RP.STATUSRETUR)='1' ". Single quotes in the value are doubled so that
        /// they stay inside the SQL literal.
        /// </summary>
        public static string GetJenisRetur(string _JenisRetur, string _param)
        {
            if (_JenisRetur.Replace("SEMUA", string.Empty) != string.Empty)
                return string.Format(" AND UPPER({0}.STATUSRETUR)='{1}' ", _param, _JenisRetur.ToUpper().Replace("'", "''"));
            else return string.Empty;
        }
        public DataTable PiutangPenjualanPelanggan(string KodePelanggan, string jenis)
        {
            DsLaporanTransaksi DS = new DsLaporanTransaksi();
            // PIUTANGPELANGGAN receives one row per open receivable document, giving its date,
            // document number, note and remaining balance.
            DataTable dataTable = DS.PIUTANGPELANGGAN;
            string sqlSelect = StringSQLPiutangPenjualanPelanggan(KodePelanggan, jenis);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var drow = dataTable.NewRow();
                        drow["TANGGAL"] = dr["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TANGGAL"].ToString());
                        drow["NOBUKTI"] = dr["NOBUKTI"] is DBNull ? string.Empty : dr["NOBUKTI"].ToString();
                        drow["CATATAN"] = dr["CATATAN"] is DBNull ? string.Empty : dr["CATATAN"].ToString();
                        // The query's SALDOPIUTANG column fills the SALDO column.
                        drow["SALDO"] = dr["SALDOPIUTANG"] is DBNull ? 0 : double.Parse(dr["SALDOPIUTANG"].ToString());
                        dataTable.Rows.Add(drow);
                    }
                }
            }

            return dataTable;
        }
        public static string StringSQLPiutangPenjualanPelanggan(string KodePelanggan, string jenis)
        {
            // The first branch gives one row per sale for the customer whose name matches: the sum
            // of posisi * (potongan + jumlah) over its detailpiutang rows, minus the jumlahharga
            // of active return lines against that sale, or minus 0 when there are none. The second
            // branch gives the same sum for Piutang documents with kodetransaksi PT0001 or PT0002.
            // Rows whose balance is 0 are dropped and the rest are sorted by date.
            string query = string.Format("select * from (select * from ( select pl.tanggal, " +
            "pl.nomor, pl.nobukti, pl.keterangan as Catatan, sum(dp.posisi * (dp.potongan + dp.jumlah)) " +
            "- (Select case when sum(drp.jumlahharga) is null then 0 else sum(drp.jumlahharga) end from detailreturpenjualan drp " +
            "inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) where drp.nomorpenjualan = pl.nomor and rp.statusaktif = 1 ) as saldoPiutang " +
            "from detailpiutang dp inner join penjualan pl on (pl.nomor=dp.reftransaksi) inner join pelanggan on (pelanggan.kode=pl.kodepelanggan) " +
            "where pelanggan.nama='{0}' group by pl.tanggal, pl.nomor, pl.nobukti, pl.keterangan order by pl.tanggal ) union all select * from ( " +
            "select pt.tanggal, pt.nomor, pt.nobukti, pt.keterangan as Catatan, sum (dp.posisi * (dp.potongan + dp.jumlah)) as SaldoPiutang from " +
            "detailpiutang dp inner join Piutang pt on (pt.nomor=dp.reftransaksi) inner join pelanggan on (pelanggan.kode=pt.kodepelanggan)" +
            "where pt.kodetransaksi in ('PT0001','PT0002') and pelanggan.nama='{0}' " +
            "group by pt.tanggal, pt.nomor, pt.nobukti, pt.keterangan order by pt.tanggal )) where saldopiutang <> 0 order by tanggal  ", (KodePelanggan ?? string.Empty).Replace("'", "''"));
            return query;
        }
        public DataTable PembayaranPiutang(string namapelanggan, string jenis, DateTime Date1, DateTime Date2)
        {
            DsLaporanTransaksi DS = new DsLaporanTransaksi();
            DataTable dataTable = DS.PEMBAYARANPIUTANG;
            string sqlSelect = StringSQLPembayaranPiutang(namapelanggan, jenis,Date1, Date2);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var drow = dataTable.NewRow();
                        drow["TANGGAL"] = dr["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TANGGAL"].ToString());
                        // The query's NOBUKTI, NAMA, JUMLAH and CATATAN columns fill the
                        // differently named NOBAYAR, NAMAPELANGGAN, JMLBAYAR and KETERANGAN
                        // columns.
                        drow["NOBAYAR"] = dr["NOBUKTI"] is DBNull ? string.Empty : dr["NOBUKTI"].ToString();
                        drow["NAMAPELANGGAN"] = dr["NAMA"] is DBNull ? string.Empty : dr["NAMA"].ToString();
                        drow["JMLBAYAR"] = dr["JUMLAH"] is DBNull ? 0 : double.Parse(dr["JUMLAH"].ToString());
                        drow["KETERANGAN"] = dr["CATATAN"] is DBNull ? string.Empty : dr["CATATAN"].ToString();

                        dataTable.Rows.Add(drow);
                    }
                }
            }

            return dataTable;
        }
        /// <summary>
        /// Lists detailpiutang payment lines of Piutang documents with kodetransaksi PT0003 within
        /// the date range, sorted by date. Unlike the receivable query, the join goes through
        /// dp.nomorpiutang.
        /// </summary>
        public static string StringSQLPembayaranPiutang(string namapelanggan,string jenis, DateTime Date1, DateTime Date2)
        {
            // "SEMUA" becomes an empty filter, which yields the pattern '%%' and so matches every
            // customer with a non-null name.
            string filternamapelanggan = namapelanggan == "SEMUA" ? string.Empty : namapelanggan;

            string query = string.Format("select p.tanggal, p.nomor, p.nobukti, pl.nama, " +
            " dp.jumlah, dp.catatan from " +
            "detailpiutang dp inner join piutang p on (p.nomor = dp.nomorpiutang) " +
            "inner join pelanggan pl on (pl.kode = p.kodepelanggan) " +
            "where p.kodetransaksi = 'PT0003' and upper (pl.nama) like '%" + (filternamapelanggan ?? string.Empty).ToUpper().Replace("'", "''") + "%' " +
            " and P.TANGGAL BETWEEN '{0}' AND '{1}' " +
            " ORDER BY TANGGAL", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
            return query;
        }

        public DataTable RekapDataSales(string namaSales, DateTime date1, DateTime date2)
        {
            DsLaporanData DS = new DsLaporanData();
            DataTable dataTable = DS.LAPORANDATA;
            string sqlSelect = StringSQLRekapDataSales(namaSales, date1, date2);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Rows with a NULL total count as 0, and only salespeople with a positive
                        // net total are added. For example, sales of 500 and returns of 100 give
                        // 400 and are kept; no sales and returns of 50 give -50 and are skipped.
                        double totalpenjualan = dr["TOTALPENJUALAN"] is DBNull ? 0 : double.Parse(dr["TOTALPENJUALAN"].ToString());
                        if (totalpenjualan > 0)
                        {
                            var drow = dataTable.NewRow();
                            drow["KODE"] = dr["KODE"] is DBNull ? string.Empty : dr["KODE"].ToString();
                            drow["NAMA"] = dr["NAMA"] is DBNull ? string.Empty : dr["NAMA"].ToString();
                            drow["ALAMAT"] = dr["ALAMAT"] is DBNull ? string.Empty : dr["ALAMAT"].ToString();
                            // The net sales figure is stored in the SALDO column.
                            drow["SALDO"] = totalpenjualan;
                            dataTable.Rows.Add(drow);
                        }
                    }
                }
            }

            return dataTable;
        }
        public static string StringSQLRekapDataSales(string namaSales, DateTime Date1, DateTime Date2)
        {
            string filternamapelanggan = namaSales == "SEMUA" ? string.Empty : namaSales;

            // For each active salesperson, a correlated subquery adds that person's active sales
            // total to the negated active returns total in the range. With no sales the first
            // branch is NULL, which the outer SUM ignores, so the result is just the negated
            // returns.
            string query = string.Format(@"select s.kode, s.nama, s.alamat, (select sum(totalharga) as totalharga from
            (select sum(p.totalharga) as totalharga from penjualan p where p.kodesales=s.kode and p.statusaktif=1
            and p.tanggal between '{0}' and '{1}'
            union all
            select case when sum(p.totalharga) is null then 0 else sum(p.totalharga) end * -1 as totalharga
            from returpenjualan p where p.kodesales=s.kode and p.statusaktif=1
            and p.tanggal between '{0}' and '{1}')) as totalpenjualan
            from sales s
            where  s.statusaktif = 1 and upper (s.nama) like '%{2}%'", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), filternamapelanggan.ToUpper().Replace("'", "''"));
            return query;
        }

        public DataTable DataSales(string namasales)
        {
            DsLaporanTransaksi DS = new DsLaporanTransaksi();
            DataTable dataTable = DS.SALES;
            string sqlSelect = StringSQLDataSales(namasales);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var drow = dataTable.NewRow();
                        drow["KODE"] = dr["KODE"] is DBNull ? string.Empty : dr["KODE"].ToString();
                        drow["NAMA"] = dr["NAMA"] is DBNull ? string.Empty : dr["NAMA"].ToString();
                        // Birth date, city, base salary and notes are stored as text, with an
                        // empty string for DBNull.
                        drow["TTL"] = dr["TGLLAHIR"] is DBNull ? string.Empty : dr["TGLLAHIR"].ToString();
                        drow["KOTA"] = dr["KOTA_"] is DBNull ? string.Empty : dr["KOTA_"].ToString();
                        drow["ALAMAT"] = dr["ALAMAT"] is DBNull ? string.Empty : dr["ALAMAT"].ToString();
                        drow["TELP"] = dr["TELP"] is DBNull ? string.Empty : dr["TELP"].ToString();
                        drow["GAJI"] = dr["GAJIPOKOK"] is DBNull ? string.Empty : dr["GAJIPOKOK"].ToString();
                        drow["KETERANGAN"] = dr["KETERANGAN"] is DBNull ? string.Empty : dr["KETERANGAN"].ToString();
                        dataTable.Rows.Add(drow);
                    }
                }
            }

            return dataTable;
        }
        public static string StringSQLDataSales(string namasales)
        {
            // "SEMUA" or null leads to the pattern '%%', which lists every active salesperson with
            // a non-null name.
            string filternamapelanggan = namasales == "SEMUA" ? string.Empty : namasales;

            string query = "select s.kode, s.nama, s.tgllahir, s.alamat, s.kota_, s.telp, s.gajipokok, s.keterangan" +
            " from sales s where  s.statusaktif = 1 and upper (s.nama) like '%" + (filternamapelanggan ?? string.Empty).ToUpper().Replace("'", "''") + "%'";
            return query;
        }



        /// <summary>
        /// DefaultNamaJenisPelanggan is the customer label used when a return row has no customer
        /// name.
        /// </summary>
        public DataTable ReturPenjualan(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string DefaultNamaJenisPelanggan)
        {
            DsLaporanTransaksi DS = new DsLaporanTransaksi();
            DataTable dataTable = DS.PENJUALANNOTA;

            string operatorfilter = Operator == "SEMUA" ? string.Empty : Operator;
            // "SEMUA" turns into an empty customer filter before the query is built.
            string pelangganfilter = Pelanggan == "SEMUA" ? string.Empty : Pelanggan;
            string sqlSelect = StringSQLReturPenjualan(JenisLaporan, pelangganfilter, Date1, Date2);
            using (FbCommand cmd = new FbCommand(sqlSelect, DBConnection.GetInstance().GetConnection()))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var drow = dataTable.NewRow();
                        drow["TANGGAL"] = dr["TANGGAL"] is DBNull ? DateTime.Now : DateTime.Parse(dr["TANGGAL"].ToString());
                        drow["NOBUKTI"] = dr["NOBUKTI"] is DBNull ? string.Empty : dr["NOBUKTI"].ToString();
                        drow["PELANGGAN"] = dr["NAMAPELANGGAN"] is DBNull ? DefaultNamaJenisPelanggan : dr["NAMAPELANGGAN"].ToString();
                        drow["JENISTRANSAKSI"] = dr["JENISTRANSAKSI"] is DBNull ? string.Empty : dr["JENISTRANSAKSI"].ToString();
                        drow["SUBTOTAL"] = dr["SUBTOTAL"] is DBNull ? 0 : double.Parse(dr["SUBTOTAL"].ToString());
                        drow["POTONGAN"] = dr["POTONGANRP"] is DBNull ? 0 : double.Parse(dr["POTONGANRP"].ToString());
                        // The query always returns 0 as PPNRP, so the PPN column is 0 on every
                        // row.
                        drow["PPN"] = dr["PPNRP"] is DBNull ? 0 : double.Parse(dr["PPNRP"].ToString());
                        drow["BIAYALAIN"] = dr["BIAYALAIN"] is DBNull ? 0 : double.Parse(dr["BIAYALAIN"].ToString());
                        drow["JENISRETUR"] = dr["JENISRETUR"] is DBNull ? string.Empty : dr["JENISRETUR"].ToString();
                        drow["TOTAL"] = dr["TOTAL"] is DBNull ? 0 : double.Parse(dr["TOTAL"].ToString());
                        dataTable.Rows.Add(drow);
                    }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Gives one row per active return in the date range with its header amounts and
        /// transaction type name. STATUSRETUR '1' is labelled 'POTONGAN NOTA' and any other value
        /// 'KEMBALI UANG'. The return type mapping is the same as in StringSQLReturPerBarang, and
        /// here Pelanggan is passed to GetPelangganSupplier as given.
        /// </summary>
        public static string StringSQLReturPenjualan(string JenisLaporan, string Pelanggan, DateTime Date1, DateTime Date2)
        {
            string query = string.Format("SELECT RP.TANGGAL, RP.nomor,  RP.NOBUKTI, PL.NAMA AS NAMAPELANGGAN, " +
            "JT.NAMA AS JENISTRANSAKSI, RP.subtotal, RP.potonganrp, 0 AS PPNRP, RP.biayalain, " +
            "RP.totalharga AS TOTAL, (CASE WHEN RP.STATUSRETUR = '1' THEN 'POTONGAN NOTA' ELSE 'KEMBALI UANG' END) AS JENISRETUR " +
            "FROM RETURPENJUALAN RP " +
            "INNER JOIN  PELANGGAN PL ON(PL.KODE = RP.KODEPELANGGAN) " +
            "INNER JOIN jenistransaksi JT ON (JT.kode = RP.kodetransaksi) " +
            "WHERE RP.STATUSAKTIF=1 " +
            "AND RP.TANGGAL BETWEEN '{0}' AND '{1}' " +
            "{2} {3}", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59")
            , GetJenisRetur(JenisLaporan == "POTONG NOTA" ? "1" : (JenisLaporan == "KEMBALI UANG" ? "2" : JenisLaporan), "RP"), GetPelangganSupplier(Pelanggan, "PL"));
            return query;
        }

        public DataTable DataStokMinimal(string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut)
        {
            DsBarang DS = new DsBarang();
            DataTable dataTable = DS.STOKMINIMAL;

            string query = string.Empty;
            // For "SEMUA", an item counts as low when its overall jumlah in barang is under
            // jumlahminimal. For a named warehouse, detailgudang is joined and the per-warehouse
            // quantity is compared instead, so an item can appear once for each detail row that is
            // low.
            if (KodeGudang == "SEMUA")
            {
                query = "select kode, nama as NAMABARANG, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER," +
                                        "b.jumlah as jumlah, " +
                                        "b.jumlahminimal as JMLMINIMAL from barang b" +
                                        " where b.statusaktif = 1 and b.jumlahminimal > b.jumlah " + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut) + string.Empty;
            }
            else
            {
                query = "select kode, nama as NAMABARANG, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as  SUPPLIER," +
                            "dg.jumlah, " +
                            "b.jumlahminimal as JMLMINIMAL from barang b inner join detailgudang dg on(dg.kodebarang = b.kode) where b.statusaktif = 1 and b.jumlahminimal > dg.jumlah " + GetKodeGudang(KodeGudang, "dg") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
            }


            // Fill matches the query's column aliases such as NAMABARANG and JMLMINIMAL to the
            // STOKMINIMAL columns by name.
            using (FbDataAdapter data = new FbDataAdapter(query, DBConnection.GetInstance().GetConnection()))
            {
                data.Fill(dataTable);
            }
            return dataTable;
        }

        /// <summary>
        /// An empty name adds no filter. "SEMUA" limits rows to warehouse codes present in gudang,
        /// and any other value is turned into a code by GudangRepository.GetGudangKode and compared
        /// on the alias given in parameter.
        /// </summary>
        public static string GetKodeGudang(string NamaGudang, string parameter)
        {
            switch (NamaGudang)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Format(" and {0}.kodegudang in (select kode from gudang) ", parameter);
                default:
                    return string.Format(" and {0}.kodegudang = '{1}' ", parameter, GudangRepository.GetGudangKode(NamaGudang));
            }
        }
        /// <summary>
        /// An empty name or "SEMUA" adds no filter; otherwise the supplier name must match exactly,
        /// ignoring case, with quotes doubled. For example, "abc" gives " and
        /// upper(b.namasupplier)='ABC' ".
        /// </summary>
        public static string GetSupplier(string NamaSupplier)
        {
            switch (NamaSupplier)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    return string.Format(" and upper(b.namasupplier)='{0}' ", NamaSupplier.ToUpper().Replace("'", "''"));
            }
        }
        /// <summary>
        /// The parameter holds a sort key despite its name. Values other than KODE, JENIS and MERK,
        /// null included, fall back to sorting by item name.
        /// </summary>
        public static string GetUrut(string JenisBarang)
        {
            switch (JenisBarang)
            {
                case "KODE":
                    return " order by b.kode ";
                case "NAMA":
                    return " order by b.nama ";
                case "JENIS":
                    return " order by b.namajenis ";
                case "MERK":
                    return " order by b.namamerk ";
                default:
                    return " order by b.nama ";
            }
        }
    }
}

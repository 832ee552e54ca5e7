/*
 * Builds Firebird SQL that totals PENJUALAN rows, with RETURPENJUALAN rows negated, into chart
 * series by day, month, year, hour and weekday, plus per-item rankings and price series. The
 * GetGrafik methods take date strings, put them into SQL text and return Grafik lists through
 * Dapper on the injected context, or DataTables read through the static Conn. The Tabel and Table
 * methods take DateTime values or filter objects, compose SQL with static builders and read it
 * into typed DsGrafik tables over the DBConnection singleton. Period queries have two layers: an
 * inner union returning TANGGAL and JUMLAH, wrapped by a daily, monthly or yearly grouping, and
 * the reader chosen afterwards must expect that wrapper's columns. Multi-period charts run this
 * pipeline once per period and merge the results into one table, each period filling its own
 * TOTALn column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using CymeNo.Helper;
using CymeNo.Helper.Dto;
using CymeNo.Laporan.Grafik;
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Its only instance state is the injected context, so each call builds and disposes its own
    /// commands and readers and shares nothing with other calls.
    /// </summary>
    public class GrafikRepository : IGrafikRepository
    {
        /// <summary>
        /// Connection source for the five Dapper-based queries only; every DataTable method gets
        /// its connection from the DBConnection singleton instead.
        /// </summary>
        private IDbContextFbird _context;

        public GrafikRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Fetches the singleton's connection on every access; the two activity chart methods
        /// assign it to their commands and never dispose it here.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        /// <summary>
        /// Daily net totals: the inner union gives per-day sums from penjualan (statusaktif '1',
        /// statuspenjualan not 2) and per-day negated sums from returpenjualan, and the outer query
        /// adds them per TANGGAL. Example: a day with 1000 in sales and 150 in returns comes back
        /// with TOTAL 850, and a day with only returns comes back negative.
        /// </summary>
        public IList<Grafik> GetGrafikPenjualanHarian(string tglAwal, string tglAkhir)
        {
            // Underscores in the inputs become slashes before the values are placed in front of
            // the time parts inside the quoted timestamp literals.
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            List<Grafik> list = new List<Grafik>();

            try
            {
                // The start gets 00:00:00 and the end gets 23:59:59, so both end days are included
                // in full. In the return branch, the CASE turns a null sum into 0 and otherwise
                // negates the sum.
                string sql = @"SELECT TANGGAL, sum(JUMLAH) AS TOTAL FROM
							(select CAST(tanggal AS DATE) AS TANGGAL, sum(totalharga) as jumlah
							from penjualan p where P.statusaktif = '1' and p.statuspenjualan <> 2
							AND P.tanggal between '{0} 00:00:00' AND '{1} 23:59:59'
							group by CAST(tanggal AS DATE)
							union all
							SELECT CAST(tanggal AS DATE) AS TANGGAL, CASE WHEN SUM((RP.totalharga)) IS NULL THEN 0 ELSE
							SUM(RP.totalharga * -1) END FROM returpenjualan RP WHERE
							rp.tanggal between '{0} 00:00:00' AND '{1} 23:59:59' and rp.statusaktif = 1
							group by CAST(tanggal AS DATE)
							) group by tanggal";

                // {0} and {1} each appear in both union branches, so one Format call gives both
                // branches the same range.
                sql = string.Format(sql, EscapeSql(tglAwal), EscapeSql(tglAkhir));

                // Dapper maps each result column, TANGGAL and TOTAL here, to the Grafik property
                // of the same name, and ToList reads all rows before returning.
                list = _context.Conn.Query<Grafik>(sql).ToList();
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message, so callers see neither the Firebird exception type nor its stack.
                throw new Exception(e.Message);
            }

            return list;
        }

        /// <summary>
        /// Monthly net totals: the inner union groups by the full tanggal value, and the middle
        /// query regroups by the extracted month and year into BULAN, TAHUN and TOTAL. Its ORDER BY
        /// sits inside the derived table and sorts by year only.
        /// </summary>
        public IList<Grafik> GetGrafikPenjualanBulanan(string tglAwal, string tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            List<Grafik> list = new List<Grafik>();

            try
            {
                string sql = @"SELECT BULAN, TAHUN, JUMLAH AS TOTAL FROM
							(SELECT extract(month from tanggal) as Bulan, extract(year from tanggal) as Tahun, SUM(jumlah) as jumlah from
							(select tanggal, sum(TOTALHARGA) as jumlah from penjualan p
							WHERE p.statuspenjualan <> 2 and P.statusaktif = '1' and p.tanggal between '{0} 00:00:00' AND '{1} 23:59:59'
							group by tanggal
							union all
							SELECT rp.tanggal, CASE WHEN SUM(RP.TOTALHARGA) IS NULL THEN 0
							ELSE SUM(RP.TOTALHARGA * -1) END FROM returpenjualan RP
							WHERE rp.tanggal between '{0} 00:00:00' AND '{1} 23:59:59' and rp.statusaktif=1
							group by tanggal
							)
							group by extract(month from tanggal), extract(year from tanggal) order by extract(year from tanggal))";

                // Same placeholder layout as the daily query: both branches share the start at {0}
                // and the end at {1}.
                sql = string.Format(sql, EscapeSql(tglAwal), EscapeSql(tglAkhir));

                list = _context.Conn.Query<Grafik>(sql).ToList();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return list;
        }

        /// <summary>
        /// Yearly net totals: tglAwal and tglAkhir are compared with EXTRACT(year ...) on both
        /// branches, so here they are year values rather than dates, and the underscore replacement
        /// does not change plain year strings.
        /// </summary>
        public IList<Grafik> GetGrafikPenjualanTahunan(string tglAwal, string tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            List<Grafik> list = new List<Grafik>();

            try
            {
                string sql = @"SELECT TAHUN, (JUMLAH) AS TOTAL FROM
							(SELECT extract(year from tanggal) as Tahun, SUM(jumlah) as jumlah from
							(select tanggal, sum(TOTALHARGA) as jumlah from penjualan p
							WHERE extract(year from p.tanggal) between '{0}' AND '{1}' and P.statusaktif = '1' and p.statuspenjualan <> 2
							group by p.tanggal
							union all
							SELECT rp.tanggal, CASE WHEN SUM(RP.TOTALHARGA) IS NULL THEN 0
							ELSE SUM(RP.TOTALHARGA * -1) END as jumlah FROM returpenjualan RP
							WHERE extract(year from rp.tanggal) between '{0}' AND '{1}' and rp.statusaktif = 1
							group by rp.tanggal
							)
							group by extract(year from tanggal) order by extract(year from tanggal))";

                sql = string.Format(sql, EscapeSql(tglAwal), EscapeSql(tglAkhir));

                list = _context.Conn.Query<Grafik>(sql).ToList();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return list;
        }

        /// <summary>
        /// Ranks items by net quantity or net revenue. For each nama, namajenis and namamerk it
        /// sums detail quantity times ds.nilai and jumlahharga, subtracts the same sums from
        /// returpenjualan details, then keeps the first N rows. Example: 10 units sold with nilai
        /// 12 and 2 returned with nilai 12 give jumlahjual 120 − 24 = 96.
        /// </summary>
        public IList<Grafik> GetGrafikPenjualanTerlaris(string filter, string limit, string status, string tglAwal, string tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            List<Grafik> list = new List<Grafik>();
            // The single-space default means any filter other than the two recognised strings adds
            // no ORDER BY, so FIRST takes rows in whatever order the engine returns them.
            string filter2 = " ";

            if (filter == "JUMLAH TERJUAL")
            {
                filter2 = "order by jumlahjual desc";
            }
            else if (filter == "JUMLAH HARGA")
            {
                filter2 = "order by totaljual desc";
            }

            try
            {
                // Placeholders: {0} is the ordering clause, {1} the FIRST count, {2} the
                // statusbarang condition in both branches, and {3} and {4} the complete start and
                // end timestamps. The outer cast turns the quantity sum into NUMERIC(15, 0), a
                // whole number.
                string sql = @"select first {1} nama, namajenis, namamerk, CAST(sum(jumlahjual) AS NUMERIC(15, 0)) as jumlahjual, sum(totaljual) as totaljual
						   from (
						   select b.nama, b.namajenis, b.namamerk, sum(dp.jumlah * ds.nilai) as Jumlahjual, sum(dp.jumlahharga) as TotalJual 
						   from detailpenjualan dp 
						   inner join barang b on (b.kode=dp.kodebarang) 
						   inner join penjualan p on (p.nomor=dp.nomorpenjualan) 
						   inner join detailsatuan ds on (ds.kodebarang = dp.kodebarang and ds.idsatuan = dp.idsatuan) 
						   where p.tanggal between '{3}' AND '{4}' and p.statusaktif=1 and p.statuspenjualan <> 2 {2}
						   group by b.nama, b.namajenis, b.namamerk 
						   union all 
						   select b.nama, b.namajenis, b.namamerk, sum(drp.jumlah * ds.nilai) * -1 as Jumlahjual, sum(drp.jumlahharga) * -1 as TotalJual 
						   from detailreturpenjualan drp 
						   inner join barang b on (b.kode=drp.kodebarang) 
						   inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) 
						   inner join detailsatuan ds on (ds.kodebarang = drp.kodebarang and ds.idsatuan = drp.idsatuan) 
						   where rp.tanggal between '{3}' AND '{4}' and rp.statusaktif=1  {2}
						   group by b.nama, b.namajenis, b.namamerk) 
						   group by nama, namajenis, namamerk {0}";

                // The time parts are appended here, after escaping, rather than written in the
                // template as the other Get methods do.
                sql = string.Format(sql, filter2, ToTopCount(limit), GetStatusBarang(status), EscapeSql(tglAwal) + " 00:00:00", EscapeSql(tglAkhir) + " 23:59:59");

                list = _context.Conn.Query<Grafik>(sql).ToList();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return list;
        }

        /// <summary>
        /// Daily average selling price for one item code: detail lines are joined to penjualan for
        /// the date and to barang for KODE, HARGAJUAL is averaged per calendar day, and the average
        /// is cast to a whole number. Only the date range and the code restrict rows. Example:
        /// prices 100 and 150 on the same day give 125.
        /// </summary>
        public IList<Grafik> GetGrafikHargaJualPerBarang(string kode, string tglAwal, string tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            List<Grafik> list = new List<Grafik>();

            try
            {
                string sql = @"SELECT CAST(PENJUALAN.TANGGAL AS DATE) AS TANGGAL,
							CAST(AVG(DETAILPENJUALAN.HARGAJUAL) AS NUMERIC(15, 0)) AS HARGAJUAL FROM DETAILPENJUALAN 
							INNER JOIN PENJUALAN ON (PENJUALAN.NOMOR = DETAILPENJUALAN.NOMORPENJUALAN)
							INNER JOIN BARANG ON (BARANG.KODE = DETAILPENJUALAN.KODEBARANG)
							WHERE PENJUALAN.TANGGAL BETWEEN '{1} 00:00:00' AND '{2} 23:59:59' AND KODE = '{0}'
							GROUP BY CAST(PENJUALAN.TANGGAL AS DATE)";

                // Argument order follows the placeholders: kode fills {0}, and the two dates fill
                // {1} and {2}.
                sql = string.Format(sql, EscapeSql(kode), EscapeSql(tglAwal), EscapeSql(tglAkhir));

                list = _context.Conn.Query<Grafik>(sql).ToList();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return list;
        }

        /// <summary>
        /// Runs SQLPenjualanTerlaris and copies each row into the typed DsGrafik.PENJUALAN table:
        /// the item name goes to NAMABARANG, and TOTALJUAL gets the quantity sum for "JUMLAH
        /// TERJUAL" or the revenue sum for any other Filter, both as text.
        /// </summary>
        public DataTable TabelPenjualanTerlaris(string Filter, string Nilai, int Status, DateTime Date1, DateTime Date2)
        {
            DsGrafik DS = new DsGrafik();
            DataTable Table = DS.PENJUALAN;
            var sql = SQLPenjualanTerlaris(Filter, Nilai, Status, Date1, Date2);

            // The command and reader are disposed at the end of their using blocks, but the
            // singleton's connection is not disposed here.
            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var tableRow = Table.NewRow();
                        tableRow["NAMABARANG"] = reader["Nama"].ToString();

                        if (Filter == "JUMLAH TERJUAL")
                        {
                            tableRow["TOTALJUAL"] = reader["JUMLAHJUAL"].ToString();
                        }
                        else
                        {
                            tableRow["TOTALJUAL"] = reader["TOTALJUAL"].ToString();
                        }
                        Table.Rows.Add(tableRow);
                    }
                }
            }
            return Table;
        }
        /// <summary>
        /// Builds the same ranking query as GetGrafikPenjualanTerlaris from DateTime bounds: Date1
        /// becomes a midnight timestamp, Date2 a 23:59:59 timestamp, Nilai goes through ToTopCount,
        /// and Status 0 means no statusbarang condition. Example: Status 3 adds "and
        /// b.statusbarang= '3'" to both union branches. The local named limit holds the ORDER BY
        /// clause, which fills {4}.
        /// </summary>
        public static string SQLPenjualanTerlaris(string Filter, string Nilai, int Status, DateTime Date1, DateTime Date2)
        {
            string limit = " ";

            if (Filter == "JUMLAH TERJUAL")
            {
                limit = "order by jumlahjual desc";
            }
            else if (Filter == "JUMLAH HARGA")
            {
                limit = "order by totaljual desc";
            }

            string filter2;
            if (Status == 0)
            {
                filter2 = string.Empty;
            }
            else
            {
                filter2 = string.Format(@"and b.statusbarang= '{0}'", Status);
            }

            // In these custom formats, / and : are the culture's date and time separators, so the
            // literals follow the current culture's separators.
            string sql = string.Format(@"select first {2} nama, namajenis, namamerk, sum(jumlahjual) as jumlahjual, sum(totaljual) as totaljual from (
                                                    select b.nama, b.namajenis, b.namamerk, sum(dp.jumlah * ds.nilai) as Jumlahjual, sum(dp.jumlahharga) as TotalJual 
                                                from detailpenjualan dp 
                                                inner join barang b on (b.kode=dp.kodebarang) 
                                                inner join penjualan p on (p.nomor=dp.nomorpenjualan) 
                                                inner join detailsatuan ds on (ds.kodebarang = dp.kodebarang and ds.idsatuan = dp.idsatuan) 
                                                where p.tanggal between '{0}' and '{1}' and p.statusaktif=1 and p.statuspenjualan <> 2 {3}
                                                group by b.nama, b.namajenis, b.namamerk 
                                                union all 
        
                                                select b.nama, b.namajenis, b.namamerk, sum(drp.jumlah * ds.nilai) * -1 as Jumlahjual, sum(drp.jumlahharga) * -1 as TotalJual 
                                                from detailreturpenjualan drp 
                                                inner join barang b on (b.kode=drp.kodebarang) 
                                                inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) 
                                                inner join detailsatuan ds on (ds.kodebarang = drp.kodebarang and ds.idsatuan = drp.idsatuan) 
                                                where rp.tanggal between '{0}' and '{1}' and rp.statusaktif=1  {3}
                                                group by b.nama, b.namajenis, b.namamerk) 
                                                group by nama, namajenis, namamerk {4} ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), ToTopCount(Nilai), filter2, limit);
            return sql;
        }
        /// <summary>
        /// Same as TabelPenjualanTerlaris except that the builder always gets status 2, so the
        /// Status argument is not used and only barang rows with statusbarang '2' are ranked.
        /// </summary>
        public DataTable TabelJasaTerlaris(string Filter, string Nilai, int Status, DateTime Date1, DateTime Date2)
        {
            DsGrafik DS = new DsGrafik();
            DataTable Table = DS.PENJUALAN;
            var sql = SQLPenjualanTerlaris(Filter, Nilai, 2, Date1, Date2);

            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var tableRow = Table.NewRow();
                        tableRow["NAMABARANG"] = reader["Nama"].ToString();

                        if (Filter == "JUMLAH TERJUAL")
                        {
                            tableRow["TOTALJUAL"] = reader["JUMLAHJUAL"].ToString();
                        }
                        else
                        {
                            tableRow["TOTALJUAL"] = reader["TOTALJUAL"].ToString();
                        }
                        Table.Rows.Add(tableRow);
                    }
                }
            }
            return Table;
        }

        /// <summary>
        /// Reuses PENJUALAN's columns for a price series: NAMABARANG gets each day formatted as
        /// dd/MM/yyyy, and TOTALJUAL gets that day's average HARGAJUAL. Filter is the item code.
        /// </summary>
        public DataTable TabelHargaPenjualanPerbarang(string Filter, DateTime Date1, DateTime Date2)
        {
            DsGrafik DS = new DsGrafik();
            DataTable Table = DS.PENJUALAN;
            var sql = SQLHargaPenjualanPerBarang(Filter, Date1, Date2);

            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var tableRow = Table.NewRow();
                        // TANGGAL is converted to a string and parsed back under the current
                        // culture before being reformatted, so both steps depend on the same
                        // culture settings.
                        tableRow["NAMABARANG"] = DateTime.Parse(reader["TANGGAL"].ToString()).ToString("dd/MM/yyyy");
                        tableRow["TOTALJUAL"] = reader["HARGAJUAL"].ToString();

                        Table.Rows.Add(tableRow);
                    }
                }
            }
            return Table;
        }
        /// <summary>
        /// One-line form of the per-item price query; only Filter needs escaping because both dates
        /// come from DateTime formatting.
        /// </summary>
        public static string SQLHargaPenjualanPerBarang(string Filter, DateTime Date1, DateTime Date2)
        {
            string sql = string.Format(@"SELECT CAST(PENJUALAN.TANGGAL AS DATE) AS TANGGAL, CAST(AVG(DETAILPENJUALAN.HARGAJUAL) AS NUMERIC(15, 0)) AS HARGAJUAL FROM DETAILPENJUALAN INNER JOIN PENJUALAN ON(PENJUALAN.NOMOR = DETAILPENJUALAN.NOMORPENJUALAN) INNER JOIN BARANG ON(BARANG.KODE = DETAILPENJUALAN.KODEBARANG) WHERE PENJUALAN.TANGGAL BETWEEN '{0}' AND '{1}' AND KODE = '{2}' GROUP BY CAST(PENJUALAN.TANGGAL AS DATE) ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), EscapeSql(Filter));
            return sql;
        }
        /// <summary>
        /// Builds the period query with "pelanggan", so the conditions target the kodepelanggan
        /// columns, then reads it with the reader that matches the period's wrapper: Bulanan,
        /// Tahunan, or the daily reader for Harian and any other string.
        /// </summary>
        public DataTable TablePenjualanPelanggan(string kodePelanggan, DateTime start, DateTime end, string periodeLaporan)
        {
            var DS = new DsGrafik();
            DataTable Table = DS.PENJUALAN;
            string sql = SQLPenjualanSalesOrPelanggan("pelanggan", kodePelanggan, start, end, periodeLaporan);

            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                // These case labels must match the ones in SQLPenjualanSalesOrPelanggan; otherwise
                // the reader would ask for columns the query does not return.
                switch (periodeLaporan)
                {
                    case "Bulanan":
                        Table = ReadDataSalesBulanan(cmd, Table);
                        break;
                    case "Tahunan":
                        Table = ReadDataSalesTahunan(cmd, Table);
                        break;
                    case "Harian":
                    default:
                        Table = ReadDataSalesHarian(cmd, Table);
                        break;
                }
            }
            return Table;
        }

        /// <summary>
        /// Widens the range to fit the period before building. Bulanan passes start and end through
        /// DateTimeHelper.GetFirstDayOfMonth and GetLastDayOfMonth, Tahunan runs from 01/01 of
        /// start's year to 12/31 of end's year, and every other string keeps the given days with
        /// whole-day times. kodeSales holds a sales or a pelanggan code, depending on
        /// salesOrPelanggan.
        /// </summary>
        private static string SQLPenjualanSalesOrPelanggan(string salesOrPelanggan, string kodeSales, DateTime start, DateTime end, string periode)
        {
            string tglAwal, tglAkhir;
            switch (periode)
            {
                case "Bulanan":
                    tglAwal = DateTimeHelper.GetFirstDayOfMonth(start).ToString("yyyy/MM/dd 00:00:00");
                    tglAkhir = DateTimeHelper.GetLastDayOfMonth(end).ToString("yyyy/MM/dd 23:59:59");
                    return CreateSqlPenjualanSalesOrPelangganBulanan(CreateSqlPenjualanSalesOrPelanggan(salesOrPelanggan, kodeSales, tglAwal, tglAkhir));
                case "Tahunan":
                    // Only the Year parts are used, so any start inside year Y begins at Y/01/01
                    // 00:00:00 and any end inside year Z stops at Z/12/31 23:59:59.
                    tglAwal = string.Format("{0}/01/01 00:00:00", start.Year);
                    tglAkhir = string.Format("{0}/12/31 23:59:59", end.Year);
                    return CreateSqlPenjualanSalesOrPelangganTahunan(CreateSqlPenjualanSalesOrPelanggan(salesOrPelanggan, kodeSales, tglAwal, tglAkhir));
                case "Harian":
                default:
                    tglAwal = start.ToString("yyyy/MM/dd 00:00:00");
                    tglAkhir = end.ToString("yyyy/MM/dd 23:59:59");
                    return CreateSqlPenjualanSalesOrPelangganHarian(CreateSqlPenjualanSalesOrPelanggan(salesOrPelanggan, kodeSales, tglAwal, tglAkhir));
            }
        }

        /// <summary>
        /// Executes the command and copies TANGGAL and TOTAL into the table as text. Adding
        /// drNew.ItemArray creates a new row holding the same values, so drNew itself is never
        /// attached. It returns the same table instance it filled.
        /// </summary>
        private static DataTable ReadDataSalesHarian(FbCommand Cmd, DataTable data)
        {
            using (FbDataReader reader = Cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var drNew = data.NewRow();
                    drNew["TANGGAL"] = reader["TANGGAL"].ToString();
                    drNew["TOTAL"] = reader["TOTAL"].ToString();
                    data.Rows.Add(drNew.ItemArray);
                }
            }
            return data;
        }

        /// <summary>
        /// Combines BULAN and TAHUN into one label: the current culture's abbreviated month name, a
        /// space, then the year. Example: month 3 of year Y under an English culture gives "Mar Y".
        /// </summary>
        private static DataTable ReadDataSalesBulanan(FbCommand Cmd, DataTable data)
        {
            using (FbDataReader reader = Cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    int Bulan = Convert.ToInt32(reader["Bulan"]);
                    int Tahun = Convert.ToInt32(reader["Tahun"]);
                    var drNew = data.NewRow();
                    drNew["BULAN"] = DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(Bulan) + " " + Tahun;
                    drNew["TOTAL"] = reader["TOTAL"] == null ? "0" : reader["TOTAL"].ToString();
                    data.Rows.Add(drNew);
                }
            }
            return data;
        }

        /// <summary>
        /// Copies TAHUN and TOTAL as text, adding one table row for each result row.
        /// </summary>
        private static DataTable ReadDataSalesTahunan(FbCommand Cmd, DataTable data)
        {
            using (FbDataReader reader = Cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var drNew = data.NewRow();
                    drNew["TAHUN"] = reader["TAHUN"].ToString();
                    drNew["TOTAL"] = reader["TOTAL"] == null ? "0" : reader["TOTAL"].ToString();
                    data.Rows.Add(drNew);
                }
            }
            return data;
        }

        /// <summary>
        /// Daily wrapper: the inner union groups by the full timestamp, so casting to DATE here
        /// merges all timestamps and both branches of a day into one TOTAL. Example: 300 at 09:00,
        /// 200 at 15:00 and a 50 return on the same day give 450.
        /// </summary>
        private static string CreateSqlPenjualanSalesOrPelangganHarian(string baseSql)
        {
            string final = string.Format(@"
                select cast(TANGGAL as date) as TANGGAL, sum(JUMLAH) as TOTAL
                from ({0})
                group by cast(TANGGAL as date);", baseSql);

            return final;
        }

        /// <summary>
        /// Monthly wrapper: groups the inner JUMLAH by the extracted month and year and returns
        /// BULAN, TAHUN and TOTAL, the columns that ReadDataSalesBulanan and
        /// ReadDataMultiPeriodeBulanan read.
        /// </summary>
        private static string CreateSqlPenjualanSalesOrPelangganBulanan(string baseSql)
        {
            string final = string.Format(@"
                select BULAN, TAHUN, JUMLAH as TOTAL
                from (select extract(month from TANGGAL) as BULAN, extract(year from TANGGAL) as TAHUN, sum(JUMLAH) as JUMLAH
                      from ({0})
                      group by extract(month from TANGGAL), extract(year from TANGGAL)
                      order by extract(year from TANGGAL))  ;", baseSql);
            return final;
        }

        /// <summary>
        /// Yearly wrapper: returns TAHUN and TOTAL for each extracted year, the columns that
        /// ReadDataSalesTahunan and ReadDataMultiPeriodeTahunan read.
        /// </summary>
        private static string CreateSqlPenjualanSalesOrPelangganTahunan(string baseSql)
        {
            string final = string.Format(@"
                select TAHUN,
                       (JUMLAH) as TOTAL
                from (select extract(year from TANGGAL) as TAHUN, sum(JUMLAH) as JUMLAH
                      from ({0})
                      group by extract(year from TANGGAL)
                      order by extract(year from TANGGAL))", baseSql);
            return final;
        }

        /// <summary>
        /// Inner union returning TANGGAL and JUMLAH. salesOrPelanggan is appended to "kode" to form
        /// the column name, so "sales" gives P.kodesales. Both branches drop rows whose code column
        /// is empty. An empty kode adds no further condition; otherwise rows must equal the escaped
        /// code. tglAwal and tglAkhir arrive already formatted and are inserted as they are.
        /// </summary>
        private static string CreateSqlPenjualanSalesOrPelanggan(string salesOrPelanggan, string kode, string tglAwal, string tglAkhir)
        {
            // The return branch reuses this condition with its alias rewritten, so "and
            // P.kodesales = 'X'" becomes "and RP.kodesales = 'X'".
            string filterKode = string.IsNullOrEmpty(kode) ? "" : "and P.kode" + salesOrPelanggan + " = '" + EscapeSql(kode) + "'";
            return @"
                select TANGGAL, sum(TOTALHARGA) as JUMLAH
                from PENJUALAN P
                    where P.STATUSAKTIF = '1'
                        and P.STATUSPENJUALAN <> 2 
                        and P.TANGGAL between '" + tglAwal + @"' and '" + tglAkhir + @"'
                        and P.kode" + salesOrPelanggan + @" <> ''
                        " + filterKode + @"
                    group by tanggal
                union all
                select TANGGAL,
                    case
                        when sum((RP.TOTALHARGA)) is null then 0
                        else sum(RP.TOTALHARGA * -1)
                    end as totalharga
                from RETURPENJUALAN RP
                where RP.TANGGAL between '" + tglAwal + @"' and '" + tglAkhir + @"'
                    and RP.STATUSAKTIF = 1
                        AND RP.kode" + salesOrPelanggan + @" <> ''
                        " + filterKode.Replace("P.kode" + salesOrPelanggan, "RP.kode" + salesOrPelanggan) + @"
                group by TANGGAL ";
        }

        /// <summary>
        /// Same flow as TablePenjualanPelanggan, but with "sales", so the conditions target the
        /// kodesales columns; the reader switch must match SQLPenjualanSalesOrPelanggan.
        /// </summary>
        public DataTable TablePenjualanSales(string kodeSales, DateTime start, DateTime end, string periodeLaporan)
        {
            var DS = new DsGrafik();
            DataTable Table = DS.PENJUALAN;
            string sql = SQLPenjualanSalesOrPelanggan("sales", kodeSales, start, end, periodeLaporan);

            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                switch (periodeLaporan)
                {
                    case "Bulanan":
                        Table = ReadDataSalesBulanan(cmd, Table);
                        break;
                    case "Tahunan":
                        Table = ReadDataSalesTahunan(cmd, Table);
                        break;
                    case "Harian":
                    default:
                        Table = ReadDataSalesHarian(cmd, Table);
                        break;
                }
            }
            return Table;
        }

        /// <summary>
        /// filter.PeriodeLaporan picks both the SQL wrapper inside SQLPenjualan and the reader
        /// here. Harian and any value not listed use the daily TANGGAL and TOTAL columns.
        /// </summary>
        public DataTable TableGrafikPenjualan(FilterGrafikPenjualan filter)
        {
            DsGrafik DS = new DsGrafik();
            DataTable Table = DS.PENJUALAN;
            var sql = SQLPenjualan(filter);

            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                switch (filter.PeriodeLaporan)
                {
                    case EPeriodeLaporan.Bulanan:
                        Table = ReadDataSalesBulanan(cmd, Table);
                        break;
                    case EPeriodeLaporan.Tahunan:
                        Table = ReadDataSalesTahunan(cmd, Table);
                        break;
                    case EPeriodeLaporan.Harian:
                    default:
                        Table = ReadDataSalesHarian(cmd, Table);
                        break;
                }
            }
            return Table;
        }

        /// <summary>
        /// Enum-driven form of SQLPenjualanSalesOrPelanggan: the period widening is the same, but
        /// the inner query comes from CreateSqlPenjualan, so customer and sales conditions can be
        /// combined. Each multi-period method calls it once for each period.
        /// </summary>
        public string SQLPenjualan(FilterGrafikPenjualan filter)
        {
            string tglAwal, tglAkhir;
            switch (filter.PeriodeLaporan)
            {
                case EPeriodeLaporan.Bulanan:
                    tglAwal = DateTimeHelper.GetFirstDayOfMonth(filter.Start).ToString("yyyy/MM/dd 00:00:00");
                    tglAkhir = DateTimeHelper.GetLastDayOfMonth(filter.End).ToString("yyyy/MM/dd 23:59:59");
                    return CreateSqlPenjualanBulanan(CreateSqlPenjualan(filter, tglAwal, tglAkhir));
                case EPeriodeLaporan.Tahunan:
                    tglAwal = string.Format("{0}/01/01 00:00:00", filter.Start.Year);
                    tglAkhir = string.Format("{0}/12/31 23:59:59", filter.End.Year);
                    return CreateSqlPenjualanTahunan(CreateSqlPenjualan(filter, tglAwal, tglAkhir));
                case EPeriodeLaporan.Harian:
                default:
                    tglAwal = filter.Start.ToString("yyyy/MM/dd 00:00:00");
                    tglAkhir = filter.End.ToString("yyyy/MM/dd 23:59:59");
                    return CreateSqlPenjualanHarian(CreateSqlPenjualan(filter, tglAwal, tglAkhir));
            }
        }

        /// <summary>
        /// Same text as CreateSqlPenjualanSalesOrPelangganHarian; both must stay alike because the
        /// same readers consume both.
        /// </summary>
        private static string CreateSqlPenjualanHarian(string baseSql)
        {
            string final = string.Format(@"
                select cast(TANGGAL as date) as TANGGAL, sum(JUMLAH) as TOTAL
                from ({0})
                group by cast(TANGGAL as date);", baseSql);

            return final;
        }

        /// <summary>
        /// Same text as the sales-or-pelanggan monthly wrapper, and it produces the BULAN, TAHUN
        /// and TOTAL columns that both monthly readers expect.
        /// </summary>
        private static string CreateSqlPenjualanBulanan(string baseSql)
        {
            string final = string.Format(@"
                select BULAN, TAHUN, JUMLAH as TOTAL
                from (select extract(month from TANGGAL) as BULAN, extract(year from TANGGAL) as TAHUN, sum(JUMLAH) as JUMLAH
                      from ({0})
                      group by extract(month from TANGGAL), extract(year from TANGGAL)
                      order by extract(year from TANGGAL))  ;", baseSql);
            return final;
        }

        /// <summary>
        /// Same text as the sales-or-pelanggan yearly wrapper, and it produces the TAHUN and TOTAL
        /// columns that both yearly readers expect.
        /// </summary>
        private static string CreateSqlPenjualanTahunan(string baseSql)
        {
            string final = string.Format(@"
                select TAHUN,
                       (JUMLAH) as TOTAL
                from (select extract(year from TANGGAL) as TAHUN, sum(JUMLAH) as JUMLAH
                      from ({0})
                      group by extract(year from TANGGAL)
                      order by extract(year from TANGGAL))", baseSql);
            return final;
        }
        /// <summary>
        /// KodePelanggan adds an equality on kodepelanggan when it is not empty. KodeSales adds one
        /// on kodesales only when OnlyHasSales is true and the code is not empty, and OnlyHasSales
        /// also requires a non-empty kodesales in the penjualan branch. Example: with OnlyHasSales
        /// false, a set KodeSales is ignored. Each condition is copied into the return branch with
        /// P. renamed to RP.
        /// </summary>
        private static string CreateSqlPenjualan(FilterGrafikPenjualan filter, string tglAwal, string tglAkhir)
        {
            string filterData1 = string.IsNullOrEmpty(filter.KodePelanggan) ? string.Empty : "and P.kodepelanggan = '" + EscapeSql(filter.KodePelanggan) + "'";
            string filterData2 = string.IsNullOrEmpty(filter.KodeSales) || !filter.OnlyHasSales ? string.Empty : "and P.kodesales = '" + EscapeSql(filter.KodeSales) + "'";
            return @"
                select TANGGAL, sum(TOTALHARGA) as JUMLAH
                from PENJUALAN P
                    where P.STATUSAKTIF = '1'
                        and P.STATUSPENJUALAN <> 2 
                        and P.TANGGAL between '" + tglAwal + @"' and '" + tglAkhir + @"'
                        " + (filter.OnlyHasSales ? @"and p.kodesales <> ''" : "") + @"
                        " + filterData1 + @"
                        " + filterData2 + @"
                    group by tanggal
                union all
                select TANGGAL,
                    case
                        when sum((RP.TOTALHARGA)) is null then 0
                        else sum(RP.TOTALHARGA * -1)
                    end as totalharga
                from RETURPENJUALAN RP
                where RP.TANGGAL between '" + tglAwal + @"' and '" + tglAkhir + @"'
                    and RP.STATUSAKTIF = 1
                        " + filterData1.Replace("P.kodepelanggan", "RP.kodepelanggan") + @"
                        " + filterData2.Replace("P.kodesales", "RP.kodesales") + @"
                group by TANGGAL ";
        }

        /// <summary>
        /// Dispatches on Periode1's PeriodeLaporan only. Periode2 and Periode3 build their SQL from
        /// their own PeriodeLaporan, so the chosen reader matches their columns only when all
        /// periods share Periode1's setting.
        /// </summary>
        public DataTable TableGrafikPenjualanMultiPeriode(FilterGrafikPenjualanMultiPeriode filter)
        {
            switch (filter.Periode1.PeriodeLaporan)
            {
                case EPeriodeLaporan.Bulanan:
                    return TableGrafikPenjualanMultiPeriodeBulanan(filter);
                case EPeriodeLaporan.Tahunan:
                    return TableGrafikPenjualanMultiPeriodeTahunan(filter);
                case EPeriodeLaporan.Harian:
                default:
                    return TableGrafikPenjualanMultiPeriodeHarian(filter);
            }
        }

        /// <summary>
        /// Runs SQLPenjualan for Periode1 and Periode2, then for Periode3 if present, and merges
        /// each result into DsGrafikMultiPeriode.MULTI under TOTAL1, TOTAL2 and TOTAL3. Periode2
        /// must not be null, because SQLPenjualan reads its PeriodeLaporan. Each read returns a new
        /// sorted table, so Table is reassigned after every call.
        /// </summary>
        public DataTable TableGrafikPenjualanMultiPeriodeBulanan(FilterGrafikPenjualanMultiPeriode filter)
        {
            DsGrafikMultiPeriode DS = new DsGrafikMultiPeriode();
            DataTable Table = DS.MULTI;


            FilterGrafikPenjualan Periode1 = filter.Periode1;
            var sql = SQLPenjualan(Periode1);

            Table = ReadDataGrafikPenjualanMultiPeriodeBulanan(sql, Table, 1);

            FilterGrafikPenjualan Periode2 = filter.Periode2;
            var sql2 = SQLPenjualan(Periode2);

            Table = ReadDataGrafikPenjualanMultiPeriodeBulanan(sql2, Table, 2);

            if (filter.Periode3 != null)
            {
                FilterGrafikPenjualan Periode3 = filter.Periode3;
                var sql3 = SQLPenjualan(Periode3);

                Table = ReadDataGrafikPenjualanMultiPeriodeBulanan(sql3, Table, 3);
            }

            return Table;
        }

        /// <summary>
        /// Same sequence as the monthly version, merged by year instead of month name.
        /// </summary>
        public DataTable TableGrafikPenjualanMultiPeriodeTahunan(FilterGrafikPenjualanMultiPeriode filter)
        {
            DsGrafikMultiPeriode DS = new DsGrafikMultiPeriode();
            DataTable Table = DS.MULTI;

            FilterGrafikPenjualan Periode1 = filter.Periode1;
            var sql = SQLPenjualan(Periode1);

            Table = ReadDataGrafikPenjualanMultiPeriodeTahunan(sql, Table, 1);

            FilterGrafikPenjualan Periode2 = filter.Periode2;
            var sql2 = SQLPenjualan(Periode2);

            Table = ReadDataGrafikPenjualanMultiPeriodeTahunan(sql2, Table, 2);

            if (filter.Periode3 != null)
            {
                FilterGrafikPenjualan Periode3 = filter.Periode3;
                var sql3 = SQLPenjualan(Periode3);

                Table = ReadDataGrafikPenjualanMultiPeriodeTahunan(sql3, Table, 3);
            }

            return Table;
        }

        /// <summary>
        /// Creates a command on the singleton's connection, hands it to the yearly merger, and
        /// disposes the command once reading finishes.
        /// </summary>
        internal DataTable ReadDataGrafikPenjualanMultiPeriodeTahunan(string sql, DataTable data, int periode)
        {
            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                return ReadDataMultiPeriodeTahunan(cmd, data, periode);
            }
        }
        /// <summary>
        /// For each year row, sets TOTALn on the row that already has that TAHUN or adds a new row.
        /// Example: if period 1 returns year Y with 500 and period 2 returns Y with 700 and Y+1
        /// with 300, row Y gets TOTAL1 500 and TOTAL2 700, and row Y+1 gets only TOTAL2 300.
        /// </summary>
        private DataTable ReadDataMultiPeriodeTahunan(FbCommand Cmd, DataTable data, int periode)
        {
            var columnName = string.Format("TOTAL{0}", periode);
            using (FbDataReader reader = Cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    int Tahun = Convert.ToInt32(reader["Tahun"]);
                    Double total = reader.GetDouble(reader.GetOrdinal("TOTAL"));

                    // Each reader row causes a linear scan of the table. Rows added by this method
                    // always have TAHUN set, so the numeric comparison has a value to convert.
                    var existingRow = data.AsEnumerable().FirstOrDefault(row => Convert.ToDouble(row["TAHUN"]) == Tahun);
                    if (existingRow != null)
                    {
                        existingRow[columnName] = total;
                        continue;
                    }

                    var newRow = data.NewRow();
                    newRow["TAHUN"] = Tahun;
                    newRow[columnName] = total;
                    data.Rows.Add(newRow);
                }
            }
            // Sorting DefaultView and calling ToTable creates a new DataTable in year order, so
            // callers must use the returned table, not the one they passed in.
            data.DefaultView.Sort = "TAHUN ASC";
            data = data.DefaultView.ToTable();

            return data;
        }

        /// <summary>
        /// Same sequence as the monthly version, merged by exact date.
        /// </summary>
        public DataTable TableGrafikPenjualanMultiPeriodeHarian(FilterGrafikPenjualanMultiPeriode filter)
        {
            DsGrafikMultiPeriode DS = new DsGrafikMultiPeriode();
            DataTable Table = DS.MULTI;


            FilterGrafikPenjualan Periode1 = filter.Periode1;
            var sql = SQLPenjualan(Periode1);
            Table = FillDataGrafikPenjualanMultiPeriodeHarian(sql, Table, 1);

            FilterGrafikPenjualan Periode2 = filter.Periode2;
            var sql2 = SQLPenjualan(Periode2);

            Table = FillDataGrafikPenjualanMultiPeriodeHarian(sql2, Table, 2);

            if (filter.Periode3 != null)
            {
                FilterGrafikPenjualan Periode3 = filter.Periode3;
                var sql3 = SQLPenjualan(Periode3);

                Table = FillDataGrafikPenjualanMultiPeriodeHarian(sql3, Table, 3);
            }

            return Table;
        }

        /// <summary>
        /// Creates a command on the singleton's connection, hands it to the daily merger, and
        /// disposes the command afterwards.
        /// </summary>
        private DataTable FillDataGrafikPenjualanMultiPeriodeHarian(string sql, DataTable data, int periode)
        {
            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                return ReadDataMultiPeriodeHarian(cmd, data, periode);
            }
        }

        /// <summary>
        /// Merges by exact DateTime on TANGGAL, so periods share a row only when they return the
        /// same date. Ranges over different days produce separate rows, each with one TOTALn
        /// filled.
        /// </summary>
        private DataTable ReadDataMultiPeriodeHarian(FbCommand Cmd, DataTable data, int periode)
        {
            var columnName = string.Format("TOTAL{0}", periode);
            using (FbDataReader reader = Cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    DateTime tanggal = reader.GetDateTime(reader.GetOrdinal("TANGGAL"));
                    Double total = reader.GetDouble(reader.GetOrdinal("TOTAL"));

                    // Field<DateTime> needs a non-null TANGGAL, which holds because every row
                    // added here sets it.
                    var existingRow = data.AsEnumerable().FirstOrDefault(row => DateTime.Equals(row.Field<DateTime>("TANGGAL"), tanggal));
                    if (existingRow != null)
                    {
                        existingRow[columnName] = total;
                        continue;
                    }

                    var newRow = data.NewRow();
                    newRow["TANGGAL"] = tanggal;
                    newRow[columnName] = total;
                    data.Rows.Add(newRow);
                }
            }

            // As in the yearly merger, the sorted copy replaces the table, so dates come out in
            // ascending order.
            data.DefaultView.Sort = "TANGGAL ASC";
            data = data.DefaultView.ToTable();

            return data;
        }

        /// <summary>
        /// Creates a command on the singleton's connection, hands it to the monthly merger, and
        /// disposes the command afterwards.
        /// </summary>
        internal DataTable ReadDataGrafikPenjualanMultiPeriodeBulanan(string sql, DataTable data, int periode)
        {
            using (var cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                return ReadDataMultiPeriodeBulanan(cmd, data, periode);
            }
        }

        /// <summary>
        /// Merges by abbreviated month name only, ignoring TAHUN, so the same month from different
        /// periods or years lands in one row. Within one period, a later row for a month already
        /// present overwrites that period's column.
        /// </summary>
        static DataTable ReadDataMultiPeriodeBulanan(FbCommand Cmd, DataTable data, int periode)
        {
            string columnName = string.Format("TOTAL{0}", periode);
            using (FbDataReader reader = Cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    int Bulan = Convert.ToInt32(reader["Bulan"]);
                    // TANGGAL holds the first of the month in one fixed year, used only for
                    // sorting, so rows come out in month order whatever their real year.
                    var bulan = new DateTime(2024, Bulan, 1);
                    string currBulan = DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(Bulan);
                    Double total = reader.GetDouble(reader.GetOrdinal("TOTAL"));

                    // The match is ordinal and ignores case. BULAN is never null here, because
                    // every row this method adds sets it.
                    var existingRow = data.AsEnumerable().FirstOrDefault(row => row.Field<string>("BULAN").Equals(currBulan, StringComparison.OrdinalIgnoreCase));
                    if (existingRow != null)
                    {
                        existingRow[columnName] = total;
                        continue;
                    }

                    var newRow = data.NewRow();
                    newRow["TANGGAL"] = bulan;
                    newRow["BULAN"] = currBulan;
                    newRow[columnName] = total;
                    data.Rows.Add(newRow);
                }
            }
            data.DefaultView.Sort = "TANGGAL ASC";
            data = data.DefaultView.ToTable();

            return data;
        }

        /// <summary>
        /// Hourly activity: fills 24 rows at zero, then overwrites the hours the query returns. An
        /// empty hari covers every day and kodeTransaksi; otherwise rows must fall on that weekday
        /// and, on the penjualan side, use the listed kodeTransaksi codes. Example: hour 9 with 5
        /// sales totalling 500 and 1 return of 50 gives TOTALJUAL 450 and JUMLAHJUAL 6, because
        /// returns subtract from the total but add to the count.
        /// </summary>
        public DataTable GetGrafikAktivitasPenjualanPerJam(string tglAwal, string tglAkhir, string hari)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            DataTable data = new DataTable();
            data.Columns.Add("JAM", typeof(int));
            data.Columns.Add("TOTALJUAL", typeof(decimal));
            data.Columns.Add("JUMLAHJUAL", typeof(int));
            // JAM as primary key is what makes Rows.Find work below, and filling all hours 0 to 23
            // keeps hours with no rows in the output.
            data.PrimaryKey = new DataColumn[] { data.Columns["JAM"] };

            for (int i = 0; i < 24; i++)
            {
                data.Rows.Add(i, 0m, 0);
            }

            try
            {
                string query = "";

                // A null hari takes the weekday branch, where ConvertHariToIndex calls ToUpper on
                // it; the exception from that is rewrapped by the catch below.
                if(hari == String.Empty){
                    query = @"
					SELECT JAM, SUM(TOTALJUAL) AS TOTALJUAL, SUM(JUMLAHJUAL) AS JUMLAHJUAL FROM
					(
						SELECT EXTRACT(HOUR FROM p.tanggal) AS JAM,
								SUM(p.totalharga) AS TOTALJUAL,
								COUNT(*) AS JUMLAHJUAL
						FROM penjualan p 
						WHERE p.tanggal BETWEEN '{0} 00:00:00' AND '{1} 23:59:59' 
						AND p.statusaktif = 1 
						AND p.statuspenjualan <> 2
						GROUP BY EXTRACT(HOUR FROM p.tanggal)
        
						UNION ALL

						SELECT EXTRACT(HOUR FROM rp.tanggal) AS JAM,
								SUM(rp.totalharga * -1) AS TOTALJUAL,
								COUNT(*) AS JUMLAHJUAL
						FROM returpenjualan rp 
						WHERE rp.tanggal BETWEEN '{0} 00:00:00' AND '{1} 23:59:59' 
						AND rp.statusaktif = 1
						GROUP BY EXTRACT(HOUR FROM rp.tanggal)
					) AS aktivitas
					GROUP BY JAM
					ORDER BY JAM";
                    query = string.Format(query, EscapeSql(tglAwal), EscapeSql(tglAkhir));

                }else{
                    query = @"
					SELECT JAM, 
						   SUM(TOTALJUAL) AS TOTALJUAL, 
						   SUM(JUMLAHJUAL) AS JUMLAHJUAL 
					FROM (
						-- Bagian untuk Penjualan
						SELECT EXTRACT(HOUR FROM p.tanggal) AS JAM,
							   SUM(p.totalharga) AS TOTALJUAL,
							   COUNT(*) AS JUMLAHJUAL
						FROM penjualan p 
						WHERE p.tanggal BETWEEN '{0} 00:00:00' AND '{1} 23:59:59'
							  AND p.statusaktif = 1
							  AND p.kodeTransaksi IN ('PJ0001', 'PJ0002')
							  AND EXTRACT(WEEKDAY FROM p.tanggal) = {2}
							  AND p.statuspenjualan <> 2
						GROUP BY EXTRACT(HOUR FROM p.tanggal)
        
						UNION ALL

						-- Bagian untuk Retur Penjualan
						SELECT EXTRACT(HOUR FROM rp.tanggal) AS JAM,
							   SUM(rp.totalharga * -1) AS TOTALJUAL,
							   COUNT(*) AS JUMLAHJUAL
						FROM returpenjualan rp 
						WHERE rp.tanggal BETWEEN '{0} 00:00:00' AND '{1} 23:59:59'
							  AND rp.statusaktif = 1
							  AND EXTRACT(WEEKDAY FROM rp.tanggal) = {2}
						GROUP BY EXTRACT(HOUR FROM rp.tanggal)
					) AS aktivitas
					GROUP BY JAM
					ORDER BY JAM";
                    // {2} receives the weekday number; an unknown day name throws before any query
                    // runs, and the catch rewraps that as well.
                    query = string.Format(query, EscapeSql(tglAwal), EscapeSql(tglAkhir), ConvertHariToIndex(hari));
                }

                using (FbCommand command = new FbCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    command.CommandText = query;

                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each DBNull becomes 0, and every value is parsed from its string
                            // form under the current culture.
                            int jam = reader["JAM"] is DBNull ? 0 : int.Parse(reader["JAM"].ToString());
                            decimal totalJual = reader["TOTALJUAL"] is DBNull ? 0 : decimal.Parse(reader["TOTALJUAL"].ToString());
                            int jumlahJual = reader["JUMLAHJUAL"] is DBNull ? 0 : int.Parse(reader["JUMLAHJUAL"].ToString());

                            // Rows.Find returns null for an hour with no matching row, and such a
                            // result is skipped.
                            var row = data.Rows.Find(jam);
                            if (row != null)
                            {
                                row["TOTALJUAL"] = totalJual;
                                row["JUMLAHJUAL"] = jumlahJual;
                            }
                        }
                    }
                    return data;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return data;
        }
        /// <summary>
        /// Ignores case through ToUpper. MINGGU maps to 0 and each following name to the next
        /// number up to SABTU at 6, the same numbering the SQL compares with EXTRACT(WEEKDAY). Any
        /// other name throws ArgumentException.
        /// </summary>
        private int ConvertHariToIndex(string hari)
        {
            switch (hari.ToUpper())
            {
                case "MINGGU":
                    return 0;
                case "SENIN":
                    return 1;
                case "SELASA":
                    return 2;
                case "RABU":
                    return 3;
                case "KAMIS":
                    return 4;
                case "JUMAT":
                    return 5;
                case "SABTU":
                    return 6;
                default:
                    throw new ArgumentException("Hari tidak valid.");
            }
        }
        /// <summary>
        /// Weekday activity between two dates. Rows are filled Senin to Minggu at zero, so the
        /// output order and set of days come from hariArray, not from the query's ORDER BY. Returns
        /// subtract from TOTALJUAL and add their row counts to JUMLAHJUAL, as in the hourly chart.
        /// </summary>
        public DataTable GetGrafikAktivitasPenjualanPerHari(string tglAwal, string tglAkhir)
        {
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");

            DataTable data = new DataTable();
            data.Columns.Add("HARI");
            data.Columns.Add("TOTALJUAL", typeof(decimal));
            data.Columns.Add("JUMLAHJUAL", typeof(int));

            string[] hariArray = { "Senin", "Selasa", "Rabu", "Kamis", "Jumat", "Sabtu", "Minggu" };
            foreach (string hari in hariArray)
            {
                data.Rows.Add(hari, 0m, 0);
            }

            try
            {
                // The CASE names must be spelled exactly as in hariArray, or the lookup below
                // finds no row and that day stays at zero.
                string query = @"
				SELECT HARI, 
					   SUM(TOTALJUAL) AS TOTALJUAL, 
					   SUM(JUMLAHJUAL) AS JUMLAHJUAL
				FROM (
					-- Bagian untuk Penjualan
					SELECT 
						CASE EXTRACT(WEEKDAY FROM p.tanggal)
							WHEN 0 THEN 'Minggu'
							WHEN 1 THEN 'Senin'
							WHEN 2 THEN 'Selasa'
							WHEN 3 THEN 'Rabu'
							WHEN 4 THEN 'Kamis'
							WHEN 5 THEN 'Jumat'
							WHEN 6 THEN 'Sabtu'
						END AS HARI,
						SUM(p.totalharga) AS TOTALJUAL,
						COUNT(*) AS JUMLAHJUAL
					FROM penjualan p 
					WHERE p.tanggal BETWEEN '{0} 00:00:00' AND '{1} 23:59:59'
						  AND p.statusaktif = 1
						  AND p.kodeTransaksi IN ('PJ0001', 'PJ0002')
						  AND p.statuspenjualan <> 2
					GROUP BY EXTRACT(WEEKDAY FROM p.tanggal)

					UNION ALL

					-- Bagian untuk Retur Penjualan
					SELECT 
						CASE EXTRACT(WEEKDAY FROM rp.tanggal)
							WHEN 0 THEN 'Minggu'
							WHEN 1 THEN 'Senin'
							WHEN 2 THEN 'Selasa'
							WHEN 3 THEN 'Rabu'
							WHEN 4 THEN 'Kamis'
							WHEN 5 THEN 'Jumat'
							WHEN 6 THEN 'Sabtu'
						END AS HARI,
						SUM(rp.totalharga * -1) AS TOTALJUAL,
						COUNT(*) AS JUMLAHJUAL
					FROM returpenjualan rp 
					WHERE rp.tanggal BETWEEN '{0} 00:00:00' AND '{1} 23:59:59'
						  AND rp.statusaktif = 1
					GROUP BY EXTRACT(WEEKDAY FROM rp.tanggal)
				) AS aktivitas
				GROUP BY HARI
				ORDER BY 
				CASE HARI
					WHEN 'Minggu' THEN 0
					WHEN 'Senin' THEN 1
					WHEN 'Selasa' THEN 2
					WHEN 'Rabu' THEN 3
					WHEN 'Kamis' THEN 4
					WHEN 'Jumat' THEN 5
					WHEN 'Sabtu' THEN 6
				END
				";

                query = string.Format(query, EscapeSql(tglAwal), EscapeSql(tglAkhir));

                using (FbCommand command = new FbCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = Conn;
                    command.CommandText = query;

                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Trim removes any padding the engine adds to the shorter CASE
                            // literals, so the name matches the filled row.
                            string hari = reader["HARI"] is DBNull ? "" : reader["HARI"].ToString().Trim();
                            decimal totalJual = reader["TOTALJUAL"] is DBNull ? 0 : decimal.Parse(reader["TOTALJUAL"].ToString());
                            int jumlahJual = reader["JUMLAHJUAL"] is DBNull ? 0 : int.Parse(reader["JUMLAHJUAL"].ToString());

                            // The name is put inside quotes in a DataTable filter expression;
                            // every possible value comes from the fixed CASE list, so it contains
                            // no quotes.
                            var arr = data.Select($"HARI = '{hari}'");
                            if (arr.Length > 0)
                            {
                                arr[0]["TOTALJUAL"] = totalJual;
                                arr[0]["JUMLAHJUAL"] = jumlahJual;
                            }
                        }
                    }
                    return data;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return data;
        }

		/// <summary>
		/// Fills DsGrafik.AKTIVITAS_PER_JAM from a CTE that lists the 24 hours with labels '00:00'
		/// to '23:00', built from the single-row RDB$DATABASE. The LEFT JOIN keeps every hour, and
		/// COUNT(p.nomor) counts only matched sales, so empty hours give 0 and 0. The range comes
		/// from DateTimeHelper.EvaluateDateByPeriode, with whole-day times added through the
		/// yyyy/MM/dd format. Only penjualan rows are read.
		/// </summary>
		public DataTable DataLaporanAktivitasPerJam(IntervalDate intervalDate, string periodeLaporan)
		{
			var dataset = new DsGrafik();
			var dataTable = dataset.AKTIVITAS_PER_JAM;
			var evalDate = DateTimeHelper.EvaluateDateByPeriode(intervalDate, periodeLaporan);
			using (var cmd = new FbCommand())
			{
                cmd.Connection = DBConnection.GetInstance().GetConnection();
				cmd.CommandText = string.Format(@"
				WITH HoursOfDay AS (
				  SELECT 0 AS jam, '00:00' AS hour_label FROM RDB$DATABASE UNION ALL
				  SELECT 1, '01:00' FROM RDB$DATABASE UNION ALL
				  SELECT 2, '02:00' FROM RDB$DATABASE UNION ALL
				  SELECT 3, '03:00' FROM RDB$DATABASE UNION ALL
				  SELECT 4, '04:00' FROM RDB$DATABASE UNION ALL
				  SELECT 5, '05:00' FROM RDB$DATABASE UNION ALL
				  SELECT 6, '06:00' FROM RDB$DATABASE UNION ALL
				  SELECT 7, '07:00' FROM RDB$DATABASE UNION ALL
				  SELECT 8, '08:00' FROM RDB$DATABASE UNION ALL
				  SELECT 9, '09:00' FROM RDB$DATABASE UNION ALL
				  SELECT 10, '10:00' FROM RDB$DATABASE UNION ALL
				  SELECT 11, '11:00' FROM RDB$DATABASE UNION ALL
				  SELECT 12, '12:00' FROM RDB$DATABASE UNION ALL
				  SELECT 13, '13:00' FROM RDB$DATABASE UNION ALL
				  SELECT 14, '14:00' FROM RDB$DATABASE UNION ALL
				  SELECT 15, '15:00' FROM RDB$DATABASE UNION ALL
				  SELECT 16, '16:00' FROM RDB$DATABASE UNION ALL
				  SELECT 17, '17:00' FROM RDB$DATABASE UNION ALL
				  SELECT 18, '18:00' FROM RDB$DATABASE UNION ALL
				  SELECT 19, '19:00' FROM RDB$DATABASE UNION ALL
				  SELECT 20, '20:00' FROM RDB$DATABASE UNION ALL
				  SELECT 21, '21:00' FROM RDB$DATABASE UNION ALL
				  SELECT 22, '22:00' FROM RDB$DATABASE UNION ALL
				  SELECT 23, '23:00' FROM RDB$DATABASE
				)
				SELECT
				  HoursOfDay.hour_label AS jam,
				  COALESCE(SUM(p.totalharga), 0) AS total_jual,
				  COALESCE(COUNT(p.nomor), 0) AS jumlah_jual
				FROM
				  HoursOfDay
				LEFT JOIN
				  penjualan p ON EXTRACT(HOUR FROM p.tanggal) = HoursOfDay.jam
				  AND p.statusaktif = 1
				  AND tanggal between '{0:yyyy/MM/dd} 00:00:00' and '{1:yyyy/MM/dd} 23:59:59'
				  AND p.kodetransaksi IN ('PJ0001', 'PJ0002')
				GROUP BY
				  HoursOfDay.jam, HoursOfDay.hour_label
				ORDER BY
				  HoursOfDay.jam
				;", evalDate.Start, evalDate.End);

                // FbDataAdapter.Fill opens the connection if it is closed, returns it to its
                // earlier state afterwards, and appends the rows to the typed table.
                using (var adapter = new FbDataAdapter(cmd))
                {
					adapter.Fill(dataTable);
                }
            }

			return dataTable;
		}

		/// <summary>
		/// The CTE pairs each day name with its EXTRACT(WEEKDAY) number and a separate sort key
		/// ran. Minggu has weekday 0 but ran 6, so the result lists Senin first and Minggu last.
		/// Empty days count as zero through the same left join as the hourly report.
		/// </summary>
		public DataTable DataLaporanAktivitasPerHari(IntervalDate intervalDate, string periodeLaporan)
		{
			var dataset = new DsGrafik();
			var dataTable = dataset.AKTIVITAS_PER_HARI;
			var evalDate = DateTimeHelper.EvaluateDateByPeriode(intervalDate, periodeLaporan);
			using (var cmd = new FbCommand())
			{
                cmd.Connection = DBConnection.GetInstance().GetConnection();
				cmd.CommandText = string.Format(@"
				WITH DaysOfWeek AS (
				  SELECT 0 as ran, 1 AS weekday, 'Senin' AS day_name FROM RDB$DATABASE UNION ALL
				  SELECT 1, 2, 'Selasa' FROM RDB$DATABASE UNION ALL
				  SELECT 2, 3, 'Rabu' FROM RDB$DATABASE UNION ALL
				  SELECT 3, 4, 'Kamis' FROM RDB$DATABASE UNION ALL
				  SELECT 4, 5, 'Jumat' FROM RDB$DATABASE UNION ALL
				  SELECT 5, 6, 'Sabtu' FROM RDB$DATABASE UNION ALL
				  SELECT 6, 0, 'Minggu' FROM RDB$DATABASE
				)
				SELECT
				  DaysOfWeek.day_name AS hari,
				  COALESCE(SUM(p.totalharga), 0) AS total_jual,
				  COALESCE(COUNT(p.nomor), 0) AS jumlah_jual
				FROM
				  DaysOfWeek
				LEFT JOIN
				  penjualan p ON EXTRACT(WEEKDAY FROM p.tanggal) = DaysOfWeek.weekday
				  AND p.statusaktif = 1
				  AND tanggal between '{0:yyyy/MM/dd} 00:00:00' and '{1:yyyy/MM/dd} 23:59:59'
				  AND p.kodetransaksi IN ('PJ0001', 'PJ0002')
				GROUP BY
				  DaysOfWeek.ran, DaysOfWeek.weekday, DaysOfWeek.day_name
				ORDER BY
				  DaysOfWeek.ran
				;", evalDate.Start, evalDate.End);

                using (var adapter = new FbDataAdapter(cmd))
                {
					adapter.Fill(dataTable);
                }
            }

			return dataTable;
		}

        /// <summary>
        /// "0" means no condition. Any other value, null included, becomes an equality on
        /// b.statusbarang. Example: "1" gives " and b.statusbarang= '1'", and null gives an empty
        /// quoted value.
        /// </summary>
        internal static string GetStatusBarang(string JenisBarang)
        {
            switch (JenisBarang)
            {
                case "0":
                    return string.Empty;
                default:
                    return " and b.statusbarang= '" + EscapeSql(JenisBarang) + "'";
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal, e.g. a'b
        /// becomes a''b. Null stays null, and string.Format renders it as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the parsed integer as text, e.g. " 5" becomes "5". Anything that does not parse,
        /// null included, gives an empty string, so FIRST receives no number.
        /// </summary>
        private static string ToTopCount(string value)
        {
            int top;
            return int.TryParse(value, out top) ? top.ToString() : string.Empty;
        }
    }

}

/*
 * Builds Firebird SQL for profit reports on sales and runs some of it to fill report DataTables.
 * Sales rows and sales-return rows are joined with UNION ALL, and the return side has its amounts
 * negated so that totals net out. Cost comes from either the hargabeli1 or the hargabeli2 columns.
 * When a sale line's cost is zero, the cost is taken from the detailpenjualanbahan rows of the
 * same sale. The filter fragments come from GetJenisBarang, GetMerkBarang and
 * GetPelangganSupplier. Every query runs on the connection returned by
 * DBConnection.GetInstance().GetConnection(). The detail report runs StringSQLDetailPenjualanNota
 * once for each transaction row it reads.
 */
using CymeNo.Laporan.DatasetHelper;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MobileService.Model.Context;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        /// <summary>
        /// Returns per-item SQL text and runs nothing. StatusBarang works as the supplier-name
        /// filter. Before Pelanggan goes to GetPelangganSupplier, every "SEMUA" in it is removed,
        /// so a null Pelanggan throws at that Replace call.
        /// </summary>
        public static string StringSQLLabaRugiBarang(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok)
        {
            // The supplier and operator conditions use the named parameters @Supplier and
            // @Operator, not inlined values. Whoever executes this text must bind them whenever
            // these fragments are non-empty.
            string KondisiSupplier = string.IsNullOrEmpty(StatusBarang) ? string.Empty : " AND UPPER(b.namasupplier) = @Supplier ";
            string KondisiOperator = string.IsNullOrEmpty(Operator) ? string.Empty : " AND UPPER(p.kodeuser) = @Operator ";
            // The return half selects from returpenjualan under the alias rp, so it needs its own
            // operator fragment. The supplier fragment uses alias b, which both halves share, so
            // it is reused unchanged.
            string KondisiOperatorRetur = string.IsNullOrEmpty(Operator) ? string.Empty : " AND UPPER(rp.kodeuser) = @Operator ";
            // Only the exact value "HargaBeliRataRata" selects the hargabeli1 columns. Any other
            // value, including null or a different spelling, falls to the hargabeli2 branch.
            if (BarangTampilHargaPokok == "HargaBeliRataRata")
            {
                // In the sales half, a line whose hargabeli1 is 0 takes its cost from
                // detailpenjualanbahan, and coalesce turns "no rows" into 0. For example, bahan
                // rows of 3×1000 and 1×500 give HARGAPOKOK 3500 and labakotor = jumlahharga −
                // 3500. That subquery matches on the sale number only, so every zero-cost line in
                // one sale gets the same bahan total. The return half multiplies jumlah,
                // HARGATOTAL, HARGAPOKOK and labakotor by −1, while diskon and hargajual stay
                // positive. Columns are matched by position, and their names come from the first
                // select. Slots {0}/{1} span the first day's midnight to the last day's 23:59:59.
                // Slots {2}–{4} are shared filters, and {5}/{6} are the side-specific
                // operator+supplier fragments.
                string sql = string.Format(@"
                    select 
                        p.tanggal, 
                        p.nobukti as NOTA,
                        b.nama as BARANGJASA, 
                        dp.jumlah,
                        dp.diskontotal as diskon, 
                        dp.hargajual,
                        dp.jumlahharga as HARGATOTAL,
                        case
                            when dp.hargabeli1 = 0 then coalesce((
                                select sum(dpbj.hargabeli1) from detailpenjualanbahan dpbj
                                where dpbj.nomorpenjualan=dp.nomorpenjualan
                                group by dpbj.nomorpenjualan)
                            , 0)
                            else  dp.hargabeli1
                        end as hargabeli1,
                        case
                            when dp.hargabeli1 = 0 then coalesce((
                                select sum(dpbj.hargabeli1 * dpbj.jumlah) from detailpenjualanbahan dpbj
                                where dpbj.nomorpenjualan=dp.nomorpenjualan
                                group by dpbj.nomorpenjualan)
                            , 0)
                            else (dp.hargabeli1 * dp.jumlah)
                        end as HARGAPOKOK,
                        dp.jumlahharga - (
                            case
                                when dp.hargabeli1 = 0 then coalesce((
                                    select sum(dpbj.hargabeli1 * dpbj.jumlah) 
                                    from detailpenjualanbahan dpbj
                                    where dpbj.nomorpenjualan=dp.nomorpenjualan
                                    group by dpbj.nomorpenjualan)
                                , 0)
                                else dp.hargabeli1*dp.jumlah
                            end) as labakotor,
                        SB.NAMA AS SATUAN
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor = dp.nomorpenjualan)
                    inner join barang b on (b.kode = dp.kodebarang)
                    INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id)
                    INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN)
                    where 
                        p.statuspenjualan <> 2 
                        and p.statusaktif = 1
                        and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5}
                    union all
                    select 
                        rp.tanggal, 
                        rp.nobukti as NOTA,
                        b.nama as BARANGJASA, 
                        drp.jumlah*-1 AS JUMLAH,
                        drp.diskontotal as diskon, 
                        drp.hargajual,
                        drp.jumlahharga*-1 AS HARGATOTAL,
                        drp.hargabeli1 as HARGABELI,
                        (drp.hargabeli1 * drp.jumlah)*-1 as HARGAPOKOK,
                        (drp.jumlahharga - (drp.hargabeli1 * drp.jumlah))*-1 as labakotor,
                        SB.NAMA AS SATUAN 
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor = drp.NOMORRETURPENJUALAN)
                    inner join barang b on (b.kode = drp.kodebarang)
                    INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id)
                    INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN)
                    where 
                        Rp.tanggal between '{0}' and '{1}' 
                        and rp.statusaktif = 1 {2} {3} {4} {6} ",
                Date1.ToString("yyyy/MM/dd 00:00:00"),
                Date2.ToString("yyyy/MM/dd 23:59:59"),
                GetJenisBarang(JenisBarang),
                GetMerkBarang(MerkBarang),
                GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"),
                KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);

                // The caller gets the text with the @Operator/@Supplier placeholders still
                // unbound.
                return sql;
            }
            else
            {
                // Same shape as the branch above, but every cost expression reads hargabeli2. The
                // output column is still aliased hargabeli1, so consumers see the same column
                // names whichever branch ran.
                string sql = string.Format(@"
                    select 
                        p.tanggal, 
                        p.nobukti as NOTA,
                        b.nama as BARANGJASA, 
                        dp.jumlah,   
                        dp.diskontotal as diskon, 
                        dp.hargajual,
                        dp.jumlahharga as HARGATOTAL,
                        case
                            when dp.hargabeli2 = 0 then coalesce((
                                select sum(dpbj.hargabeli2) 
                                from detailpenjualanbahan dpbj
                                where dpbj.nomorpenjualan=dp.nomorpenjualan
                                group by dpbj.nomorpenjualan)
                            , 0)
                            else  dp.hargabeli2
                        end as hargabeli1,
                        case
                            when dp.hargabeli2 = 0 then coalesce((
                                select sum(dpbj.hargabeli2 * dpbj.jumlah) 
                                from detailpenjualanbahan dpbj
                                where dpbj.nomorpenjualan=dp.nomorpenjualan
                                group by dpbj.nomorpenjualan)
                            , 0)
                            else (dp.hargabeli2 * dp.jumlah)
                        end as HARGAPOKOK,
                        dp.jumlahharga - (
                            case
                                when dp.hargabeli2 = 0 then coalesce((
                                    select sum(dpbj.hargabeli2 * dpbj.jumlah) 
                                    from detailpenjualanbahan dpbj
                                    where dpbj.nomorpenjualan=dp.nomorpenjualan
                                    group by dpbj.nomorpenjualan)
                                , 0)
                            else dp.hargabeli2*dp.jumlah
                            end) as labakotor,
                        SB.NAMA AS SATUAN
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor = dp.nomorpenjualan)
                    inner join barang b on (b.kode = dp.kodebarang)
                    INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id)
                    INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN)
                    where 
                        p.statuspenjualan <> 2 and p.statusaktif = 1
                        and p.tanggal between '{0}' and '{1}' {2} {3} {4} {5}
                    union all
                    select 
                        rp.tanggal, 
                        rp.nobukti as NOTA,
                        b.nama as BARANGJASA, 
                        drp.jumlah*-1 AS JUMLAH,
                        drp.diskontotal as diskon, 
                        drp.hargajual,
                        drp.jumlahharga*-1 AS HARGATOTAL,
                        drp.hargabeli2 as HARGABELI,
                        (drp.hargabeli2 * drp.jumlah)*-1 as HARGAPOKOK,
                        (drp.jumlahharga - (drp.hargabeli2 * drp.jumlah))*-1 as labakotor,
                        SB.NAMA AS SATUAN 
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor = drp.NOMORRETURPENJUALAN)
                    inner join barang b on (b.kode = drp.kodebarang)
                    INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id)
                    INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN)   
                    where Rp.tanggal between '{0}' and '{1}' and rp.statusaktif = 1 {2} {3} {4} {6} ",
                Date1.ToString("yyyy/MM/dd 00:00:00"),
                Date2.ToString("yyyy/MM/dd 23:59:59"),
                GetJenisBarang(JenisBarang),
                GetMerkBarang(MerkBarang),
                GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"),
                KondisiOperator + KondisiSupplier, KondisiOperatorRetur + KondisiSupplier);

                return sql;
            }
        }

        /// <summary>
        /// Produces one DataTable row per item line of each transaction. For each header row from
        /// StringSQLLabaRugiBarangTransaksi, a second reader lists that transaction's lines via
        /// StringSQLDetailPenjualanNota. The header values (date, customer, totals, HPP, profit)
        /// are repeated on every line row. "SEMUA" in operator, customer or supplier becomes an
        /// empty string before the SQL is built.
        /// </summary>
        public DataTable LabaRugiTransaksiDetail(string Pelaggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2)
        {
            string op = Operator == "SEMUA" ? string.Empty : Operator;
            string pl = Pelaggan == "SEMUA" ? string.Empty : Pelaggan;
            string sp = NamaSupplier == "SEMUA" ? string.Empty : NamaSupplier;

            DsLaporanTransaksi _dataset = new DsLaporanTransaksi();
            DataTable dt = _dataset.LABARUGIPERTRANSAKSIDETAIL;
            // Here only the customer and the dates reach the transaction query's filters.
            string slq = StringSQLLabaRugiBarangTransaksi(pl, op, JenisBarang, MerkBarang, sp, Date1, Date2);
            using (FbCommand cmd = new FbCommand(slq, DBConnection.GetInstance().GetConnection()))
            using (FbDataReader rd = cmd.ExecuteReader())
            while (rd.Read())
            {
                // The inner query is keyed by the NOMOR of the current header row. A transaction
                // with no detail lines therefore adds no rows at all.
                string sql_1 = StringSQLDetailPenjualanNota(rd["NOMOR"].ToString());
                using (FbCommand cmd_1 = new FbCommand(sql_1, DBConnection.GetInstance().GetConnection()))
                using (FbDataReader rd_1 = cmd_1.ExecuteReader())
                while (rd_1.Read())
                {
                    DataRow row = dt.NewRow();

                    // In this method, JenisBarang picks the cost basis. "HARGA BELI TERAKHIR"
                    // reads the *1 columns and "HARGA BELI RATA-RATA" reads the *2 columns. Any
                    // other value leaves HPP and LABAKOTOR unassigned on the row.
                    if (JenisBarang == "HARGA BELI TERAKHIR")
                    {
                        // ToString followed by double.Parse both use the current culture. The text
                        // therefore round-trips to the same number, and DBNull becomes 0.
                        row["HPP"] = rd["TOTALBELI1"] is DBNull ? 0 : double.Parse(rd["TOTALBELI1"].ToString());
                        row["LABAKOTOR"] = rd["LABAKOTOR1"] is DBNull ? 0 : double.Parse(rd["LABAKOTOR1"].ToString());
                    }
                    else if (JenisBarang == "HARGA BELI RATA-RATA")
                    {
                        row["HPP"] = rd["TOTALBELI2"] is DBNull ? 0 : double.Parse(rd["TOTALBELI2"].ToString());
                        row["LABAKOTOR"] = rd["LABAKOTOR2"] is DBNull ? 0 : double.Parse(rd["LABAKOTOR2"].ToString());
                    }

                    // A missing date is replaced with the time the report runs, not left empty.
                    row["TANGGAL"] = rd["TANGGAL"] is DBNull ? DateTime.Now :
                        DateTime.Parse(rd["TANGGAL"].ToString());

                    // NOTRANSAKSI holds the internal nomor, which is also the key used for the
                    // detail lookup. It is not the printed nobukti.
                    row["NOTRANSAKSI"] = rd["NOMOR"] is DBNull ? string.Empty :
                        rd["NOMOR"].ToString();

                    row["NAMAPELANGGAN"] = rd["NAMA"] is DBNull ? string.Empty :
                        rd["NAMA"].ToString();

                    row["TELP"] = rd["TELP"] is DBNull ? string.Empty :
                        rd["TELP"].ToString();

                    row["ALAMAT"] = rd["ALAMAT"] is DBNull ? string.Empty :
                        rd["ALAMAT"].ToString();

                    // TOTAL comes from the header subtotal. Return rows carry it negated by the
                    // transaction query.
                    row["TOTAL"] = rd["SUBTOTAL"] is DBNull ? 0 : double.Parse(rd["SUBTOTAL"].ToString());

                    row["DISKONTOTAL"] = rd["POTONGANRP"] is DBNull ? 0 : double.Parse(rd["POTONGANRP"].ToString());

                    row["BIAYALAIN"] = rd["BIAYALAIN"] is DBNull ? 0 : double.Parse(rd["BIAYALAIN"].ToString());

                    row["KODEBARANG"] = rd_1["KODEBARANG"] is DBNull ? string.Empty :
                       rd_1["KODEBARANG"].ToString();

                    row["NAMABARANG"] = rd_1["NAMABARANG"] is DBNull ? string.Empty :
                        rd_1["NAMABARANG"].ToString();

                    // Quantity and unit name are joined into one text field, for example "3 PCS".
                    // A missing part shows as "0".
                    row["SATUAN"] = (rd_1["JUMLAH"] is DBNull ? "0" : rd_1["JUMLAH"].ToString()) + " " + (rd_1["NAMASATUAN"] is DBNull ? "0" : rd_1["NAMASATUAN"].ToString());

                    // HARGAJUAL and DISKON are assigned as reader text, with "0" standing in for
                    // DBNull.
                    row["HARGAJUAL"] = rd_1["HARGAJUAL"] is DBNull ? "0" : rd_1["HARGAJUAL"].ToString();

                    row["DISKON"] = rd_1["DISKONTOTAL"] is DBNull ? "0" : rd_1["DISKONTOTAL"].ToString();

                    // Unlike the neighbouring price fields, a missing line total becomes an empty
                    // string rather than "0".
                    row["JUMLAHHARGA"] = rd_1["JUMLAHHARGA"] is DBNull ? string.Empty :
                        rd_1["JUMLAHHARGA"].ToString();

                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns one row per sale and one per sale return. An inner select produces a row per
        /// sale line, and the outer GROUP BY folds those lines into their header. Header amounts
        /// repeat on every line, so MAX recovers their single value instead of summing it. For
        /// example, lines of 10000 and 5000 with costs 2×3000 and 1×2000, potonganrp 1000,
        /// biayalain 500 and ppnrp 0 give totalbeli1 8000. They also give labakotor1 = 15000 − 8000
        /// − 1000 + 500 + 0 = 6500. The returns half uses AVG over identical header values to the
        /// same effect. It negates subtotal, the cost totals and the whole profit expression, but
        /// leaves potonganrp, biayalain and ppnrp positive. Rows are filtered by the date range and
        /// the customer fragment.
        /// </summary>
        public static string StringSQLLabaRugiBarangTransaksi(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2)
        {
            string sql = string.Format(@"
                SELECT
                    tanggal,
                    nomor,
                    nama,
                    telp,
                    alamat,
                    subtotal,
                    coalesce(SUM(jumlah * hargabeli1), 0) AS totalbeli1,
                    coalesce(SUM(jumlah * hargabeli2), 0) AS totalbeli2,
                    MAX(potonganrp) as potonganrp,
                    MAX(biayalain) as biayalain,
                    MAX(ppnrp) as ppnrp,
                    SUM(jumlahharga) - coalesce(SUM(jumlah * hargabeli1), 0) - MAX(potonganrp) + MAX(biayalain) + MAX(ppnrp) AS labakotor1,
                    SUM(jumlahharga) - coalesce(SUM(jumlah * hargabeli2), 0) - MAX(potonganrp) + MAX(biayalain) + MAX(ppnrp) AS labakotor2
                FROM (
                    SELECT
                        p.tanggal,
                        p.nomor,
                        pl.nama,
                        pl.telp,
                        pl.alamat,
                        p.subtotal,
                        dp.jumlah,
                        CASE
                            WHEN dp.hargabeli1 = 0 THEN (
                                SELECT SUM(dpbj.hargabeli1 * dpbj.jumlah) FROM detailpenjualanbahan dpbj
                                WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                GROUP BY dpbj.nomorpenjualan
                            )
                            ELSE dp.hargabeli1
                        END AS hargabeli1,
                        CASE
                            WHEN dp.hargabeli2 = 0 THEN (
                                SELECT SUM(dpbj.hargabeli2 * dpbj.jumlah) FROM detailpenjualanbahan dpbj
                                WHERE dpbj.nomorpenjualan = dp.nomorpenjualan
                                GROUP BY dpbj.nomorpenjualan
                            )
                            ELSE dp.hargabeli2
                        END AS hargabeli2,
                        p.potonganrp,
                        p.biayalain,
                        p.ppnrp,
                        dp.jumlahharga
                    FROM penjualan p
                    INNER JOIN detailpenjualan dp ON (dp.nomorpenjualan = p.nomor)
                    INNER JOIN pelanggan pl ON (pl.kode = p.kodepelanggan)
                    WHERE p.statuspenjualan <> 2 AND p.statusaktif = 1
                    AND p.tanggal between '{0:yyyy/MM/dd 00:00:00}' and '{1:yyyy/MM/dd 23:59:59}'
                    {2}
                ) AS data
                GROUP BY
                    tanggal,
                    nomor,
                    nama,
                    telp,
                    alamat,
                    subtotal

                union all

                select
                    rp.tanggal,
                    rp.nomor,
                    pel.nama,
                    pel.telp,
                    pel.alamat,
                    - rp.subtotal as subtotal,
                    - sum(drp.jumlah * drp.hargabeli1) as totalbeli1,
                    - sum(drp.jumlah * drp.hargabeli2) as totalbeli2,
                    avg(rp.potonganrp) as potonganrp,
                    avg(rp.biayalain) as biayalain,
                    avg(rp.ppnrp) as ppnrp,
                    - (sum(drp.jumlahharga) - sum(drp.jumlah * drp.hargabeli1) - avg(rp.potonganrp) + avg(rp.biayalain) + avg(rp.ppnrp)) as labakotor1,
                    - (sum(drp.jumlahharga) - sum(drp.jumlah * drp.hargabeli2) - avg(rp.potonganrp) + avg(rp.biayalain) + avg(rp.ppnrp)) as labakotor2
                from returpenjualan rp
                inner join detailreturpenjualan drp on rp.nomor=drp.nomorreturpenjualan
                inner join pelanggan pel on pel.kode=rp.kodepelanggan
                where
                    rp.statusaktif = 1
                    and rp.tanggal between '{3:yyyy/MM/dd 00:00:00}' and '{4:yyyy/MM/dd 23:59:59}'
                    {5}
                group by
                    rp.tanggal,
                    rp.nomor,
                    pel.nama,
                    pel.telp,
                    pel.alamat,
                    rp.subtotal",
                Date1, Date2, GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"),
                Date1, Date2, GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "pel"));

            // Slots {0}/{1} and {3}/{4} apply the date formats directly to the DateTime arguments.
            // Slots {2} and {5} are the customer fragment built for aliases PL and pel.
            return sql;
        }

        /// <summary>
        /// Produces one DataTable row per transaction with no item lines. It uses the same query
        /// and the same column mapping as LabaRugiTransaksiDetail. Return transactions come back
        /// with negated subtotal, HPP and profit.
        /// </summary>
        public DataTable LabaRugiTransaksi(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2)
        {
            string op = Operator == "SEMUA" ? string.Empty : Operator;
            string pl = Pelanggan == "SEMUA" ? string.Empty : Pelanggan;
            string sp = NamaSupplier == "SEMUA" ? string.Empty : NamaSupplier;

            DsLaporanTransaksi _dataset = new DsLaporanTransaksi();
            DataTable dt = _dataset.LABARUGIPERTRANSAKSI;

            string sql = StringSQLLabaRugiBarangTransaksi(pl, op, JenisBarang, MerkBarang, sp, Date1, Date2);

            using (FbCommand cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            using (FbDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    DataRow row = dt.NewRow();

                    // A JenisBarang other than the two exact labels leaves HPP and LABAKOTOR unset
                    // on every row.
                    if (JenisBarang == "HARGA BELI TERAKHIR")
                    {
                        row["HPP"] = dr["TOTALBELI1"] is DBNull ? 0 : double.Parse(dr["TOTALBELI1"].ToString());
                        row["LABAKOTOR"] = dr["LABAKOTOR1"] is DBNull ? 0 : double.Parse(dr["LABAKOTOR1"].ToString());
                    }
                    else if (JenisBarang == "HARGA BELI RATA-RATA")
                    {
                        row["HPP"] = dr["TOTALBELI2"] is DBNull ? 0 : double.Parse(dr["TOTALBELI2"].ToString());
                        row["LABAKOTOR"] = dr["LABAKOTOR2"] is DBNull ? 0 : double.Parse(dr["LABAKOTOR2"].ToString());
                    }

                    // A missing date is replaced with the time the report runs.
                    row["TANGGAL"] = dr["TANGGAL"] is DBNull ? DateTime.Now :
                        DateTime.Parse(dr["TANGGAL"].ToString());

                    row["NOTRANSAKSI"] = dr["NOMOR"] is DBNull ? string.Empty :
                        dr["NOMOR"].ToString();

                    row["NAMAPELANGGAN"] = dr["NAMA"] is DBNull ? string.Empty :
                        dr["NAMA"].ToString();

                    row["TELP"] = dr["TELP"] is DBNull ? string.Empty :
                        dr["TELP"].ToString();

                    row["ALAMAT"] = dr["ALAMAT"] is DBNull ? string.Empty :
                        dr["ALAMAT"].ToString();

                    // DISKONTOTAL and BIAYALAIN below come from the header values produced by MAX
                    // or AVG in the query.
                    row["TOTAL"] = dr["SUBTOTAL"] is DBNull ? 0 : double.Parse(dr["SUBTOTAL"].ToString());

                    row["DISKONTOTAL"] = dr["POTONGANRP"] is DBNull ? 0 : double.Parse(dr["POTONGANRP"].ToString());

                    row["BIAYALAIN"] = dr["BIAYALAIN"] is DBNull ? 0 : double.Parse(dr["BIAYALAIN"].ToString());

                    dt.Rows.Add(row);
                }
            }

            return dt;
        }

        /// <summary>
        /// Fills the PELANGGAN table with one row per customer returned by StringSQLDataPelanggan.
        /// Every column falls back to an empty string on DBNull, except TOTALPENJUALAN, which falls
        /// back to "0".
        /// </summary>
        public DataTable DataPelanggan(string namapelanggan, string jenislaporan, DateTime date1, DateTime date2)
        {
            DsLaporanTransaksi _dataset = new DsLaporanTransaksi();
            DataTable dt = _dataset.PELANGGAN;

            string sql = StringSQLDataPelanggan(namapelanggan, jenislaporan, date1, date2);
            using (FbCommand cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            using (FbDataReader dr = cmd.ExecuteReader())
            while (dr.Read())
            {
                DataRow row = dt.NewRow();


                row["KODE"] = dr["KODE"] is DBNull ? string.Empty :
                    dr["KODE"].ToString();

                row["NAMA"] = dr["NAMA"] is DBNull ? string.Empty :
                    dr["NAMA"].ToString();

                row["ALAMAT"] = dr["ALAMAT"] is DBNull ? string.Empty :
                    dr["ALAMAT"].ToString();

                row["KOTA"] = dr["KOTA"] is DBNull ? string.Empty :
                    dr["KOTA"].ToString();

                row["KODEPOS"] = dr["KODEPOS"] is DBNull ? string.Empty :
                    dr["KODEPOS"].ToString();

                row["TELP"] = dr["TELP"] is DBNull ? string.Empty :
                    dr["TELP"].ToString();

                row["JENIS"] = dr["JENIS"] is DBNull ? string.Empty :
                    dr["JENIS"].ToString();

                row["KETERANGAN"] = dr["KETERANGAN"] is DBNull ? string.Empty :
                    dr["KETERANGAN"].ToString();

                row["TOTALPENJUALAN"] = dr["TOTALPENJUALAN"] is DBNull ? "0" :
                    dr["TOTALPENJUALAN"].ToString();

                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Builds the customer-list SQL. The name filter is inlined as a LIKE literal, not passed
        /// as a parameter.
        /// </summary>
        public static string StringSQLDataPelanggan(string namapelanggan, string jenislaporan, DateTime Date1, DateTime Date2)
        {
            // "SEMUA" or null becomes an empty string, which gives LIKE '%%' and so matches every
            // active customer.
            string pl = namapelanggan == "SEMUA" ? string.Empty : namapelanggan;
            // The filter is upper-cased to match upper(pl.nama), and single quotes are doubled so
            // the name stays inside its SQL string literal.
            pl = (pl ?? string.Empty).ToUpper().Replace("'", "''");

            // Only this exact label computes a sales total. Every other value returns the same
            // columns with totalpenjualan fixed at 0.
            if (jenislaporan == "LAPORAN DENGAN TOTAL PENJUALAN")
            {
                // The correlated subselect unions the customer's sales sum with the negated
                // returns sum, and the outer SUM nets the two. For example, 500000 in sales and
                // 50000 in returns give 450000. With no sales, the sales sum is NULL and SUM skips
                // it, so a customer with only returns shows a negative total. With neither, the
                // CASE yields 0 and the result is 0.
                string sql =
                        "select pl.kode, pl.nama, pl.alamat, pl.kota_ as kota " +
                        ", pl.kodepos, pl.telp, jpl.nama as jenis, pl.keterangan, " +
                        "(select sum(totalharga) as totalharga from " +
                        "(select sum(p.totalharga) as totalharga from penjualan p " +
                        "where p.kodepelanggan=pl.kode and p.statusaktif=1 and p.tanggal " +
                        "between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' union all select " +
                        "case when sum(p.totalharga) is null then 0 else sum(p.totalharga) end " +
                        "* -1 as totalharga from returpenjualan p where p.kodepelanggan=pl.kode " +
                        "and p.statusaktif=1 and p.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") +
                        "')) as totalpenjualan from pelanggan pl inner join jenispelanggan jpl on (jpl.id = pl.idjenispelanggan) where " +
                        " pl.statusaktif = 1 and upper (pl.nama) like '%" + pl + "%'";

                return sql;
            }
            else
            {

                // Same column list as above, so the same reader mapping works for both report
                // types.
                string sql =
                      "select pl.kode, pl.nama, pl.alamat, pl.kota_ as kota " +
                      ", pl.kodepos, pl.telp, jpl.nama as jenis, pl.keterangan, 0 as totalpenjualan " +
                      "from pelanggan pl inner join jenispelanggan jpl on (jpl.id = pl.idjenispelanggan) where " +
                      " pl.statusaktif = 1 and upper (pl.nama) like '%" + pl + "%'";

                return sql;
            }
        }

        /// <summary>
        /// Returns the period's totals for additions and deductions as a two-column table. The
        /// columns are added without a type, so they hold the doubles as text. The aggregate query
        /// has no GROUP BY and yields one row, so the table ends with exactly one row. The supplier
        /// argument is always passed as an empty string.
        /// </summary>
        public DataTable ParamLabaRugiBarang(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2)
        {
            DataTable datatemp = new DataTable();
            datatemp.Columns.Add("potongan");
            datatemp.Columns.Add("biayappn");

            double tmppotongan = 0, tmpbiayaadmin = 0;

            string sql = StringSqlParameterLapLabaRugiPerBarang(Pelanggan, Operator, JenisBarang, MerkBarang, string.Empty, Date1, Date2);
            using (FbCommand cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            using (FbDataReader dr = cmd.ExecuteReader())
            while (dr.Read())
            {
                // If the reader returned several rows, these locals would keep only the values
                // from the last one. Every row is still appended to the table.
                tmppotongan = dr["potongan"] is DBNull ? 0 : double.Parse(dr["potongan"].ToString());
                tmpbiayaadmin = dr["biayappn"] is DBNull ? 0 : double.Parse(dr["biayappn"].ToString());
                datatemp.Rows.Add(new object[] { tmppotongan, tmpbiayaadmin });
            }

            return datatemp;
        }

        /// <summary>
        /// Sums ppnrp plus biayalain as additions and negates potonganrp so the deduction reads as
        /// a negative amount. For example, sales discounts of 1000 and 500 give potongan −1500. A
        /// sale with a NULL ppnrp or biayalain makes its sum term NULL, and SUM skips it. Coalesce
        /// returns 0 when no sale matches.
        /// </summary>
        public static string StringSqlParameterLapLabaRugiPerBarang(string Pelanggan, string Operator, string JenisBarang, string MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2)
        {
            string sql = string.Format(@"select coalesce(sum(p.ppnrp + p.biayalain), 0) as biayappn,
                coalesce(-sum(p.potonganrp), 0) as potongan
                from penjualan as p
                inner join pelanggan pl on pl.kode=p.kodepelanggan
                where p.statuspenjualan <> 2 and p.statusaktif = 1
                and p.tanggal between '{0:yyyy/MM/dd 00:00:00}' and '{1:yyyy/MM/dd 23:59:59}'
                {2};", Date1, Date2, GetPelangganSupplier(Pelanggan.Replace("SEMUA", string.Empty), "PL"));

            // Only the customer and the dates filter this query.
            return sql;
        }
    }
}

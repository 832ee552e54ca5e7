/*
 * Builds Firebird SQL text for sales reports and runs some of it through FbDataAdapter into the
 * PENJUALANPERBARANG table of a new DsLaporanTransaksi. The brand-level profit builder picks one
 * of eight query texts from the cost setting and the report kind. The per-item builder unions
 * sales, sales returns and exchange returns. The two recap methods wrap a detail query in a CTE
 * named DATA and group it by item and unit. Every filter value is spliced into the SQL text with
 * String.Format, so quoting depends on the Replace calls here and on the QueryHelper fragments.
 */
using CymeNo.Laporan.DatasetHelper;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        /// <summary>
        /// Returns one SQL text whose rows carry nama (the namamerk), jumlahharga, totalhargapokok,
        /// labakotor and penyesuaian, one row per namamerk sorted by it. The text is chosen by the
        /// cost setting and by an exact, case-sensitive match of JenisLaporan against "SEMUA",
        /// "PENJUALAN", "RETUR PENJUALAN" or "PENYESUAIAN".
        /// </summary>
        public static String StringSQLLabaRugiStokRekapSubKategori(
            String Kategori,
            String JenisLaporan,
            String Penyesuaian,
            DateTime Date1,
            DateTime Date2,
            Int32 defaultBarangTampilHargaPokok
        )
        {
            // Stays empty when JenisLaporan matches none of the four report kinds, so the caller
            // gets an empty string rather than a query.
            String StringSQL = String.Empty;
            // When the setting equals the value of
            // PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"), every cost figure below
            // is built from hargabeli1; any other value falls to the else branch, whose queries
            // are identical except that they use hargabeli2.
            if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
            {
                // "SEMUA" combines all three sources with union all; each inner select groups by
                // namamerk and namasatuan, and the outer select sums those rows again so that all
                // units of one namamerk fold into a single row.
                if (JenisLaporan == "SEMUA")
                {
                    // The labakotor column is the outer sum of jumlahharga minus the outer sum of
                    // totalhargapokok, with returns entering as negatives. Example: sales 1000 at
                    // cost 700 and a return of 200 at cost 140 give jumlahharga 800,
                    // totalhargapokok 560 and labakotor 240, while adjustments add only to
                    // penyesuaian. Date1 is formatted at 00:00:00 and Date2 at 23:59:59, so
                    // BETWEEN covers both whole days and ignores the time part of the arguments.
                    // The "/" in the format string is the current culture's date separator.
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namamerk, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga, (sum(coalesce(dp.hargabeli1 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan
                    union all
                    select b.namamerk, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli1 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan
                    union all
                    select b.namamerk, sum(coalesce(dps.jumlah, 0)) as jumlah, b.namasatuan,
                    0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli1 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan)
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59")
                            );
                }
                else if (JenisLaporan == "PENJUALAN")
                {
                    // Sales only: it skips rows with statuspenjualan 2 and keeps only statusaktif
                    // 1, so penyesuaian is always 0 and labakotor is sales minus hargabeli1 cost.
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.namamerk, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga, (sum(coalesce(dp.hargabeli1 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan) 
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59")
                            );
                }
                else if (JenisLaporan == "RETUR PENJUALAN")
                {
                    // Returns only: both the amount and the cost are multiplied by -1, so a brand
                    // with returns shows negative jumlahharga and totalhargapokok, and labakotor
                    // equals minus the returned margin.
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namamerk, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli1 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan) 
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59")
                            );
                }
                else if (JenisLaporan == "PENYESUAIAN")
                {
                    // Adjustments only: each line's value is hargabeli1 times jumlah times
                    // ps.posisi, so the sign of posisi decides whether the line adds or subtracts.
                    // The extra inner join on akun drops adjustments with no matching account,
                    // unlike the "SEMUA" branch. Every "SEMUA" in Penyesuaian is removed, so
                    // "SEMUA" turns the filter into like '%%' and matches every non-null account
                    // name. Quotes are doubled so the value stays inside the literal. Only the
                    // account name is uppercased, so lower-case filter text never matches. A null
                    // Penyesuaian throws at Replace.
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.namamerk, sum(coalesce(dps.jumlah, 0)) as jumlah, b.namasatuan,
                    0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli1 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    inner join akun a on (a.kode=ps.akunpenyesuaian)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' and upper(a.nama) like '%{2}%'
                    group by b.namamerk, b.namasatuan) 
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59"),
                            Penyesuaian.Replace("SEMUA", "").Replace("'", "''")
                            );
                }
            }
            else
            {
                // Same four report kinds and the same row shape as above, with the cost taken from
                // hargabeli2 instead of hargabeli1.
                if (JenisLaporan == "SEMUA")
                {
                    // Combines sales, negated returns and posisi-signed adjustments as in the
                    // hargabeli1 version, with only the cost column changed.
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namamerk, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga, (sum(coalesce(dp.hargabeli2 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan
                    union all
                    select b.namamerk, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli2 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan
                    union all
                    select b.namamerk, sum(coalesce(dps.jumlah, 0)) as jumlah, b.namasatuan,
                    0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli2 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan)
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59")
                            );
                }
                else if (JenisLaporan == "PENJUALAN")
                {
                    // Sales-only variant that values cost with hargabeli2; the same
                    // statuspenjualan <> 2 and statusaktif = 1 filters apply.
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.namamerk, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga, (sum(coalesce(dp.hargabeli2 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan) 
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59")
                            );
                }
                else if (JenisLaporan == "RETUR PENJUALAN")
                {
                    // Return-only variant that values the returned cost with hargabeli2 and
                    // negates both amount and cost.
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namamerk, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli2 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namamerk, b.namasatuan) 
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59")
                            );
                }
                else if (JenisLaporan == "PENYESUAIAN")
                {
                    // Adjustment-only variant that uses hargabeli2 and the same account-name
                    // filter, with "SEMUA" removed, quotes doubled and the text matched against
                    // upper(a.nama).
                    StringSQL =
                        String.Format(
                            @"select namamerk as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.namamerk, sum(coalesce(dps.jumlah, 0)) as jumlah, b.namasatuan,
                    0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli2 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    inner join akun a on (a.kode=ps.akunpenyesuaian)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' and upper(a.nama) like '%{2}%'
                    group by b.namamerk, b.namasatuan) 
                    group by namamerk order by namamerk ",
                            Date1.ToString("yyyy/MM/dd 00:00:00"),
                            Date2.ToString("yyyy/MM/dd 23:59:59"),
                            Penyesuaian.Replace("SEMUA", "").Replace("'", "''")
                            );
                }
            }
            return StringSQL;
        }

        /// <summary>
        /// Fills the PENJUALANPERBARANG table of a newly created DsLaporanTransaksi with the
        /// unaggregated rows from StringSQLPenjualanPerbarangSales, so each call returns a separate
        /// table.
        /// </summary>
        public DataTable PenjualanPerbarang(DtoStringSQLPenjualanPerBarang filter)
        {
            DsLaporanTransaksi DSPenjualanPerBarang = new DsLaporanTransaksi();
            DataTable tablePenjualanPerBarang = DSPenjualanPerBarang.PENJUALANPERBARANG;

            string sql = StringSQLPenjualanPerbarangSales(filter);

            // The connection comes from the DBConnection singleton; DbDataAdapter.Fill opens it if
            // it is closed and restores that state afterwards, and the using block disposes only
            // the adapter, not the connection.
            using (FbDataAdapter DAPenjualanPerBarang = new FbDataAdapter(sql, DBConnection.GetInstance().GetConnection()))
            {
                DAPenjualanPerBarang.Fill(tablePenjualanPerBarang);
            }

            return tablePenjualanPerBarang;
        }

        /// <summary>
        /// Unions three detail sets, each with eight columns and ordered by tanggal: sales, sales
        /// returns and exchange returns. The column names come from the first select. Placeholders
        /// {2} and {8} are the operator filter for aliases P and rkb, {3} and {4} the jenis and
        /// merk filters on JB and MB, {5} the quoted status value, and {6} and {7} the sales and
        /// customer filters. Each fragment is pasted verbatim into all three WHERE clauses that use
        /// it.
        /// </summary>
        public static String StringSQLPenjualanPerbarangSales(DtoStringSQLPenjualanPerBarang filter)
        {
            // The alias arguments must match the names used in the joins below ("SALES" and
            // "pelanggan"), because the returned fragments are placed into WHERE clauses that see
            // only those names.
            String sales = QueryHelper.GetSales(filter.Sales, "SALES");
            String pelanggan = QueryHelper.GetPelanggan(filter.Pelanggan, "pelanggan");

            // Sales returns negate jumlah and jumlahharga but keep hargajual and diskontotal
            // positive. Exchange lines are multiplied by posisi and -1: a line with posisi 1 and
            // jumlah 3 shows -3, and one with posisi -1 shows +3. Sales lines with statuspenjualan
            // 2 are excluded.
            String StringSQL = String.Format(
                @"select * from (SELECT P.TANGGAL, P.NOBUKTI, B.NAMA AS NAMABARANG, SB.nama AS SATUAN, DP.JUMLAH, DP.HARGAJUAL, DP.DISKONTOTAL, DP.JUMLAHHARGA FROM DETAILPENJUALAN DP INNER JOIN PENJUALAN P ON(P.NOMOR = DP.NOMORPENJUALAN) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN JENISBARANG JB ON(JB.ID = B.IDJENIS) INNER JOIN satuanbarang SB ON (DP.idsatuan=SB.id ) left join SALES on SALES.kode = P.kodesales  left join pelanggan on pelanggan.kode=P.kodepelanggan LEFT OUTER JOIN MERKBARANG MB ON(MB.ID = B.IDMERK) WHERE P.TANGGAL BETWEEN '{0}' AND '{1}' {2}{3}{4} AND P.STATUSPENJUALAN <> 2 AND P.STATUSAKTIF = 1 AND B.STATUSBARANG = '{5}' {6} {7} UNION ALL SELECT P.tanggal, P.nobukti, B.nama AS NAMABARANG, SB.nama AS SATUAN,drp.JUMLAH *-1, DRP.hargajual, DRP.diskontotal, DRP.jumlahharga*-1 FROM detailreturpenjualan DRP INNER JOIN RETURPENJUALAN P ON(P.NOMOR = DRP.nomorreturpenjualan) INNER JOIN BARANG B ON(B.KODE = DRP.KODEBARANG) INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id) INNER JOIN JENISBARANG JB ON(JB.ID = B.IDJENIS) left join SALES on SALES.kode = P.kodesales  left join pelanggan on pelanggan.kode=P.kodepelanggan LEFT OUTER JOIN MERKBARANG MB ON(MB.ID = B.IDMERK) WHERE P.TANGGAL BETWEEN '{0}' AND '{1}' {2}{3}{4} {6} {7} AND P.STATUSAKTIF=1 AND B.STATUSBARANG = '{5}' 
                union all
                select
                    rkb.tanggal, rkb.nobukti, b.nama as namabarang,
                    sb.nama as satuan, drkb.jumlah * drkb.posisi * -1 as jumlah,
                    drkb.hargajual, drkb.diskontotal, drkb.jumlahharga * posisi * -1 as jumlahharga
                from detailreturtukarbarang drkb
                inner join returtukarbarang rkb on rkb.nomor = drkb.nomorreturpenjualan
                inner join barang b on b.kode = drkb.kodebarang
                inner join satuanbarang sb on sb.id = drkb.idsatuan
                inner join jenisbarang jb on jb.id = b.idjenis
                left join sales on sales.kode = rkb.kodesales
                left join pelanggan on pelanggan.kode = rkb.kodepelanggan
                left outer join merkbarang mb on mb.id = b.idmerk
                where rkb.TANGGAL between '{0}' and '{1}' {8}{3}{4}
                    and rkb.STATUSAKTIF = 1
                    and b.STATUSBARANG = '{5}' {6}{7} ) order by tanggal",
                    
                filter.Date1.ToString("yyyy/MM/dd 00:00:00"),
                filter.Date2.ToString("yyyy/MM/dd 23:59:59"),
                QueryHelper.GetOperator(filter.Operator, "P"),
                QueryHelper.GetJenisBarang(filter.JenisBarang, "JB"),
                QueryHelper.GetMerkBarang(filter.MerkBarang, "MB"),
                EscapeSqlStringLiteral(filter.StatusBarang),
                sales,
                pelanggan,
                QueryHelper.GetOperator(filter.Operator, "rkb")
                );
            // Returns the text unexecuted; PenjualanPerbarang and PenjualanPerbarangRekap run it,
            // the latter inside a CTE.
            return StringSQL;
        }

        /// <summary>
        /// Turns the value into text and doubles each single quote so it cannot close the
        /// surrounding '...' literal, for example A'B becomes A''B. Convert.ToString returns an
        /// empty string for a null object, which then matches only an empty STATUSBARANG.
        /// </summary>
        private static String EscapeSqlStringLiteral(Object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Wraps the per-item detail query as the CTE DATA and groups it by namabarang and satuan,
        /// giving one row per item and unit. Quantity, discount and amount are summed, so negated
        /// returns lower the totals, while hargajual is a plain average over all rows. For example,
        /// sale rows at 100 and 120 average to 110, and a return at 100 pulls that toward 100. Only
        /// these six columns are selected, and Fill maps them by name into the same typed table
        /// that the detail method uses.
        /// </summary>
        public DataTable PenjualanPerbarangRekap(DtoStringSQLPenjualanPerBarang filter)
        {
            DsLaporanTransaksi DSPenjualanPerBarang = new DsLaporanTransaksi();
            DataTable tablePenjualanPerBarang = DSPenjualanPerBarang.PENJUALANPERBARANG;

            string sql = StringSQLPenjualanPerbarangSales(filter);
            // The detail text must remain one complete select, because it is spliced between the
            // parentheses of WITH DATA AS ( ... ); the outer order by namabarang sets the final
            // row order.
            string sqlRekap =
                @"
                WITH DATA AS (
                    " + sql + @"
                )
                select
                    data.namabarang,
                    data.satuan,
                    sum(data.jumlah) as jumlah,
                    avg(data.hargajual) as hargajual,
                    sum(data.diskontotal) as diskontotal,
                    sum(data.jumlahharga) as jumlahharga
                from data
                group by data.namabarang, data.satuan
                order by data.namabarang
            ";

            // Runs on the shared singleton connection in the same way as PenjualanPerbarang, and
            // the adapter is disposed after Fill.
            using (FbDataAdapter DAPenjualanPerBarang = new FbDataAdapter(sqlRekap, DBConnection.GetInstance().GetConnection()))
            {
                DAPenjualanPerBarang.Fill(tablePenjualanPerBarang);
            }

            return tablePenjualanPerBarang;
        }

        /// <summary>
        /// Builds the same item-and-unit recap as PenjualanPerbarangRekap, but takes its detail
        /// rows from StringSQLPenjualanPerBarang, driven by separate filter arguments instead of a
        /// filter object.
        /// </summary>
        public DataTable PenjualanPerMenuRekap(
            String Operator,
            String JenisBarang,
            String MerkBarang,
            String StatusBarang,
            DateTime Date1, DateTime Date2
        )
        {
            // "SEMUA" for Operator or JenisBarang becomes an empty string before it reaches the
            // builder; any other value, including null, passes through unchanged.
            string operatorPenjualan = Operator == "SEMUA"
                ? String.Empty
                : Operator;
            string jenisPenjualan = JenisBarang == "SEMUA"
                ? String.Empty
                : JenisBarang;

            DsLaporanTransaksi DSPenjualanPerBarang = new DsLaporanTransaksi();
            DataTable tablePenjualanPerBarang = DSPenjualanPerBarang.PENJUALANPERBARANG;

            // MerkBarang and StatusBarang are passed as given, with no "SEMUA" mapping, so the
            // builder receives them exactly as the caller supplied them.
            string sql = StringSQLPenjualanPerBarang(operatorPenjualan, jenisPenjualan, MerkBarang, StatusBarang, Date1, Date2);
            // Aggregates exactly as in PenjualanPerbarangRekap: sums for jumlah, diskontotal and
            // jumlahharga, an average for hargajual, grouped and ordered by item name and unit.
            string sqlRekap = @"
                WITH DATA AS (
                    " + sql + @"
                )

                select
                    data.namabarang,
                    data.satuan,
                    sum(data.jumlah) as jumlah,
                    avg(data.hargajual) as hargajual,
                    sum(data.diskontotal) as diskontotal,
                    sum(data.jumlahharga) as jumlahharga
                from data
                group by data.namabarang, data.satuan
                order by data.namabarang";

            // Fills a freshly created typed table on the shared connection; the adapter is
            // disposed when the using block ends.
            using (FbDataAdapter DAPenjualanPerBarang = new FbDataAdapter(sqlRekap, DBConnection.GetInstance().GetConnection()))
            {
                DAPenjualanPerBarang.Fill(tablePenjualanPerBarang);
            }

            return tablePenjualanPerBarang;
        }
    }
}

/*
 * Builds the SQL text for a gross-profit recap over a date range. The figures come from sales
 * lines, sales-return lines and stock-adjustment lines, grouped either per item name and unit or
 * per namajenis. Neither static method opens a connection or runs anything; each only returns a
 * string for the caller to execute. Each method first picks a cost column from the passed setting:
 * hargabeli1 when it equals the value PengaturanHelper gives for "HargaBeliRataRata", hargabeli2
 * otherwise. It then picks one of four query shapes by JenisLaporan, where inner selects produce
 * signed per-group totals and an outer select sums them again and derives labakotor. Filter values
 * are spliced into the text as literals with single quotes doubled, not passed as parameters.
 */
using Dapper;
using Dapper.Contrib.Extensions;
using MobileService.Helper;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        /// <summary>
        /// Returns one row per item name and unit, ordered by name, with summed jumlah,
        /// jumlahharga, totalhargapokok, labakotor and penyesuaian. Kategori and SubKategori narrow
        /// the rows by b.namajenis and b.namamerk, while Penyesuaian is read only by the
        /// "PENYESUAIAN" shape. A JenisLaporan outside the four handled values leaves sql
        /// unassigned, so the caller gets an empty string rather than a query.
        /// </summary>
        public static string StringSQLLabaRugiStokRekapPerBarang(string Kategori, string SubKategori, string JenisLaporan, string Penyesuaian, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            // Stays empty unless one of the JenisLaporan branches below assigns it.
            String sql = String.Empty;
            // Only the exact text "SEMUA" turns this filter off, and the check is case-sensitive
            // and made before trimming; any other value becomes an upper-cased, trimmed equality
            // test on b.namajenis. Doubling single quotes keeps the value inside its literal:
            // "ab'c " becomes " and upper(b.namajenis) = 'AB''C' ". The surrounding spaces let the
            // fragment drop straight into the {2} slot after the date condition.
            String kriteriajenis = Kategori == "SEMUA" ? String.Empty : " and upper(b.namajenis) = '" + Kategori.ToUpper().Trim().Replace("'", "''") + "' ";
            // Same rule as the namajenis filter, applied to b.namamerk through the {3} slot. Both
            // fragments can be active at once, and then they combine with and.
            String kriteriamerk = SubKategori == "SEMUA" ? String.Empty : " and upper(b.namamerk) = '" + SubKategori.ToUpper().Trim().Replace("'", "''") + "' ";

            // Chooses the cost column that every branch multiplies by quantity: hargabeli1 in this
            // block and hargabeli2 in the else block. Apart from that column and the culture used
            // for date formatting, the two blocks build the same four queries, so a change to one
            // shape usually needs the same change in its twin.
            if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
            {
                // SEMUA merges all three sources with union all. An item that was sold, returned
                // and adjusted in the range yields up to three inner rows, which the outer group
                // by nama, namasatuan folds into one.
                if (JenisLaporan == "SEMUA")
                {
                    // Returns enter with jumlahharga and totalhargapokok multiplied by -1, and
                    // adjustments enter with both set to 0. Labakotor therefore nets sales against
                    // returns and leaves adjustments out; their value appears only in penyesuaian.
                    // Example: sales of 100000 at cost 70000 plus a return of 20000 at cost 14000
                    // give jumlahharga 80000, totalhargapokok 56000 and labakotor 24000. Coalesce
                    // turns a group whose price-times-quantity products are all null into 0
                    // instead of null. Date1 is stamped 00:00:00 and Date2 23:59:59, so between
                    // covers both whole days, and the invariant culture keeps the '/' separators
                    // literal.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor,
                    sum(penyesuaian) as penyesuaian from (
                    select b.nama, b.namasatuan, sum(coalesce(dp.jumlah,0)) as jumlah,
                    sum(coalesce(dp.jumlahharga,0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli1 * dp.jumlah, 0))) as totalhargapokok, 0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan
                    union all
                    select b.nama, b.namasatuan, sum(coalesce(drp.jumlah,0)) as jumlah,
                    sum(coalesce(drp.jumlahharga,0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli1 * drp.jumlah,0))) * -1 as totalhargapokok, 0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan
                    union all
                    select b.nama, b.namasatuan, sum(coalesce(dps.jumlah,0)) as jumlah, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli1 * dps.jumlah,0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan)
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00", CultureInfo.InvariantCulture), Date2.ToString("yyyy/MM/dd 23:59:59", CultureInfo.InvariantCulture), kriteriajenis, kriteriamerk);
                }
                else if (JenisLaporan == "PENJUALAN")
                {
                    // Sales branch only: it reads lines from penjualan rows with statuspenjualan
                    // other than 2 and statusaktif 1. Penyesuaian is 0 here, so labakotor is just
                    // revenue minus cost of these lines. Dates go through the current culture,
                    // whose date separator replaces each '/' in the pattern.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.nama, b.namasatuan, sum(coalesce(dp.jumlah,0)) as jumlah,
                    sum(coalesce(dp.jumlahharga,0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli1 * dp.jumlah, 0))) as totalhargapokok, 0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan)
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), kriteriajenis, kriteriamerk);
                }
                else if (JenisLaporan == "RETUR PENJUALAN")
                {
                    // Returns only, so jumlahharga, totalhargapokok and labakotor come out
                    // negative or zero. A return of 20000 at cost 14000 shows as -20000, -14000
                    // and -6000.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.nama, b.namasatuan, sum(coalesce(drp.jumlah,0)) as jumlah,
                    sum(coalesce(drp.jumlahharga,0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli1 * drp.jumlah,0))) * -1 as totalhargapokok, 0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan) 
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), kriteriajenis, kriteriamerk);
                }
                else if (JenisLaporan == "PENYESUAIAN")
                {
                    // Adjustments only, and unlike SEMUA this shape inner-joins akun, so an
                    // adjustment whose akunpenyesuaian has no matching akun row is dropped.
                    // Penyesuaian is matched as a substring of the upper-cased account name.
                    // Replacing "SEMUA" with an empty string gives like '%%', which matches every
                    // non-null account name. Penyesuaian is cost times quantity times ps.posisi:
                    // with hargabeli1 5000, jumlah 3 and posisi -1 the line adds -15000, while
                    // jumlahharga, totalhargapokok and labakotor stay 0.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.nama, b.namasatuan, sum(coalesce(dps.jumlah,0)) as jumlah, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli1 * dps.jumlah,0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    inner join akun a on (a.kode=ps.akunpenyesuaian)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' {2} {3} 
                    and upper(a.nama) like '%{4}%'
                    group by b.nama, b.namasatuan)
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), kriteriajenis, kriteriamerk, Penyesuaian.Replace("SEMUA", "").Replace("'", "''"));
                }
            }
            else
            {
                // Same four shapes as above, but every cost term reads hargabeli2.
                if (JenisLaporan == "SEMUA")
                {
                    // Mirror of the hargabeli1 SEMUA query with hargabeli2 as the cost. Dates here
                    // are formatted with the current culture, unlike the invariant-culture twin.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor,
                    sum(penyesuaian) as penyesuaian from (
                    select b.nama, b.namasatuan, sum(coalesce(dp.jumlah,0)) as jumlah,
                    sum(coalesce(dp.jumlahharga,0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli2 * dp.jumlah, 0))) as totalhargapokok, 0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan
                    union all
                    select b.nama, b.namasatuan, sum(coalesce(drp.jumlah,0)) as jumlah,
                    sum(coalesce(drp.jumlahharga,0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli2 * drp.jumlah,0))) * -1 as totalhargapokok, 0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan
                    union all
                    select b.nama, b.namasatuan, sum(coalesce(dps.jumlah,0)) as jumlah, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli2 * dps.jumlah,0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' {2} {3}
                    group by b.nama, b.namasatuan)
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), kriteriajenis, kriteriamerk);
                }
                else if (JenisLaporan == "PENJUALAN")
                {
                    // Sales-only shape costed at hargabeli2; its status filters and date bounds
                    // match the hargabeli1 version.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.nama, b.namasatuan, sum(coalesce(dp.jumlah,0)) as jumlah,
                    sum(coalesce(dp.jumlahharga,0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli2 * dp.jumlah, 0))) as totalhargapokok, 0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan)
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), kriteriajenis, kriteriamerk);
                }
                else if (JenisLaporan == "RETUR PENJUALAN")
                {
                    // Returns-only shape costed at hargabeli2; revenue, cost and labakotor carry a
                    // minus sign as in the hargabeli1 version.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.nama, b.namasatuan, sum(coalesce(drp.jumlah,0)) as jumlah,
                    sum(coalesce(drp.jumlahharga,0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli2 * drp.jumlah,0))) * -1 as totalhargapokok, 0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}' {2} {3} 
                    group by b.nama, b.namasatuan) 
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), kriteriajenis, kriteriamerk);
                }
                else if (JenisLaporan == "PENYESUAIAN")
                {
                    // Adjustment-only shape costed at hargabeli2. It keeps the same akun join and
                    // account-name substring filter as its hargabeli1 twin, so unmatched accounts
                    // drop out here too.
                    sql = String.Format(@"select nama as nama, sum(jumlah) as jumlah, namasatuan, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.nama, b.namasatuan, sum(coalesce(dps.jumlah,0)) as jumlah, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli2 * dps.jumlah,0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    inner join akun a on (a.kode=ps.akunpenyesuaian)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' {2} {3}
                    and upper(a.nama) like '%{4}%'
                    group by b.nama, b.namasatuan)
                    group by nama, namasatuan order by nama ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), kriteriajenis, kriteriamerk, Penyesuaian.Replace("SEMUA", "").Replace("'", "''"));
                }
            }


            // Empty when JenisLaporan matched none of the four handled values.
            return sql;
        }

        /// <summary>
        /// Returns one row per namajenis, ordered by it and aliased to nama, with summed
        /// jumlahharga, totalhargapokok, labakotor and penyesuaian. It applies no namajenis or
        /// namamerk filter, so every category with activity in the date range appears. The inner
        /// selects group by namajenis and namasatuan, but the outer select keeps neither jumlah nor
        /// namasatuan. Quantities in different units are therefore never added together; only money
        /// columns reach the result.
        /// </summary>
        public static string StringSQLLabaRugiStokRekapKategori(string Kategori, string JenisLaporan, string Penyesuaian, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            // Stays empty for a JenisLaporan outside the four handled values.
            String sql = String.Empty;

            // Uses hargabeli1 here and hargabeli2 in the else block, chosen the same way as in the
            // per-item builder.
            if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
            {
                // Reads all three sources through union all. Each source can contribute one inner
                // row per namajenis and namasatuan, and the outer group by namajenis folds them
                // into one category row.
                if (JenisLaporan == "SEMUA")
                {
                    // Example: a category with two units, with sales of 50000 at cost 30000 in one
                    // and 40000 at cost 25000 in the other, gives jumlahharga 90000,
                    // totalhargapokok 55000 and labakotor 35000. Returns are subtracted through
                    // their * -1 terms, and adjustments add only to penyesuaian. Both dates use
                    // the current culture here.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namajenis, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli1 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan
                    union all
                    select b.namajenis, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli1 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan
                    union all
                    select b.namajenis, sum(coalesce(dps.jumlah, 0)) as jumlah,
                    b.namasatuan, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli1 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan)
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
                }
                else if (JenisLaporan == "PENJUALAN")
                {
                    // Sales-only category totals. The penjualan status filters match the per-item
                    // version.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.namajenis, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli1 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan) 
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
                }
                else if (JenisLaporan == "RETUR PENJUALAN")
                {
                    // Returns-only category totals, negative or zero in every money column.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namajenis, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli1 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan) 
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
                }
                else if (JenisLaporan == "PENYESUAIAN")
                {
                    // Adjustments only, restricted by the inner join to akun and by a substring of
                    // the upper-cased account name. The account text fills slot {2} because this
                    // query has no category slots. "SEMUA" becomes an empty pattern that matches
                    // every non-null account name.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namajenis, sum(coalesce(dps.jumlah, 0)) as jumlah,
                    b.namasatuan, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli1 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    inner join akun a on (a.kode=ps.akunpenyesuaian)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' and upper(a.nama) like '%{2}%'
                    group by b.namajenis, b.namasatuan) 
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), Penyesuaian.Replace("SEMUA", "").Replace("'", "''"));
                }
            }
            else
            {
                // Same four category shapes, costed at hargabeli2.
                if (JenisLaporan == "SEMUA")
                {
                    // Mirror of the hargabeli1 category SEMUA query; only the cost column differs.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga,
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namajenis, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli2 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan
                    union all
                    select b.namajenis, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli2 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan
                    union all
                    select b.namajenis, sum(coalesce(dps.jumlah, 0)) as jumlah,
                    b.namasatuan, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli2 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan)
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
                }
                else if (JenisLaporan == "PENJUALAN")
                {
                    // Sales-only category totals at hargabeli2.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from ( 
                    select b.namajenis, sum(coalesce(dp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(dp.jumlahharga, 0)) as jumlahharga,
                    (sum(coalesce(dp.hargabeli2 * dp.jumlah, 0))) as totalhargapokok,
                    0 as penyesuaian
                    from detailpenjualan dp
                    inner join penjualan p on (p.nomor=dp.nomorpenjualan)
                    inner join barang b on (b.kode=dp.kodebarang)
                    where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan) 
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
                }
                else if (JenisLaporan == "RETUR PENJUALAN")
                {
                    // Returns-only category totals at hargabeli2, with revenue and cost signs
                    // flipped as above.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namajenis, sum(coalesce(drp.jumlah, 0)) as jumlah, b.namasatuan,
                    sum(coalesce(drp.jumlahharga, 0)) * -1 as jumlahharga,
                    (sum(coalesce(drp.hargabeli2 * drp.jumlah, 0))) * -1 as totalhargapokok,
                    0 as penyesuaian
                    from detailreturpenjualan drp
                    inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)
                    inner join barang b on (b.kode=drp.kodebarang)
                    where rp.statusaktif = 1 and rp.tanggal between '{0}' and '{1}'
                    group by b.namajenis, b.namasatuan) 
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"));
                }
                else if (JenisLaporan == "PENYESUAIAN")
                {
                    // Adjustment-only category totals at hargabeli2, with the same akun join and
                    // account-name filter.
                    sql = String.Format(@"select namajenis as nama, sum(jumlahharga) as jumlahharga, 
                    sum(totalhargapokok) as totalhargapokok, sum(jumlahharga) - sum(totalhargapokok) as labakotor, sum(penyesuaian) as penyesuaian from (
                    select b.namajenis, sum(coalesce(dps.jumlah, 0)) as jumlah,
                    b.namasatuan, 0 as jumlahharga, 0 as totalhargapokok,
                    sum((coalesce(dps.hargabeli2 * dps.jumlah, 0)) * ps.posisi) as penyesuaian
                    from detailpenyesuaianstok dps
                    inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)
                    inner join barang b on (b.kode=dps.kodebarang)
                    inner join akun a on (a.kode=ps.akunpenyesuaian)
                    where ps.status = 1 and ps.tanggal between '{0}' and '{1}' and upper(a.nama) like '%{2}%'
                    group by b.namajenis, b.namasatuan) 
                    group by namajenis order by namajenis ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), Penyesuaian.Replace("SEMUA", "").Replace("'", "''"));
                }
            }


            // An empty string comes back when no shape was chosen, so the caller then has no query
            // to run.
            return sql;
        }
    }
}

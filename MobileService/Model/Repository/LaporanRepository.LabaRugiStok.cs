/*
 * Builds and runs Firebird SQL report queries for outgoing stock adjustments and for per-item
 * gross profit, and returns the rows as DataTables from typed report datasets. Each public report
 * method follows the same path: build one SQL string from the filters and date range, run it on
 * the connection from DBConnection.GetInstance(), and fill a table from a newly created dataset.
 * The profit reports put sales, sales returns and stock adjustments into one result with UNION
 * ALL. A purchase-price setting picks the hargabeli1 or the hargabeli2 column. Dates and filter
 * fragments go into the SQL as literal text, not as command parameters.
 */
using CymeNo.Laporan.DatasetHelper;
using MobileService.Model.Context;
using MobileService.Helper;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {
        #region ----------------- LAPORAN BARANG KELUAR -----------------
        /// <summary>
        /// Lists stock adjustment lines with ps.posisi = -1 in the date range, for active items
        /// (statusbarang = 1 and statusaktif = 1), ordered by item name. Each row also carries the
        /// name of its adjustment account. Passing "SEMUA" for KodeGudang or Urut turns that filter
        /// off.
        /// </summary>
        public DataTable LaporanBarangKeluar(string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2)
        {

            // A new dataset on every call, so each caller gets its own table. The rows go into the
            // BARANGMASUK table of that dataset, whose columns have to match the selected aliases.
            DsBarang ds = new DsBarang();
            DataTable dt = ds.BARANGMASUK;

            string sql = String.Empty;
            // Urut is matched as a case-insensitive substring of the item name, so Urut "abc" adds
            // " and upper(b.nama) like '%ABC%'". Single quotes are doubled so the value stays
            // inside the SQL literal, for example O'Neil becomes O''Neil.
            string filterNamaBarang = Urut == "SEMUA" ? String.Empty : " and upper(b.nama) like '%" + Urut.ToUpper().Replace("'", "''") + "%'";

            // The two branches build the same query. The only difference is that a specific
            // warehouse appends GetKodeGudang(KodeGudang, "ps"), which ties the warehouse filter
            // to the penyesuaianstok alias.
            if (KodeGudang == "SEMUA")
            {
                // Date1 is padded to 00:00:00 and Date2 to 23:59:59, so BETWEEN covers both end
                // days in full; Date1 = Date2 returns that single day. In these custom patterns
                // "/" and ":" are the current culture's date and time separators. The Get* helpers
                // return raw SQL text that is added straight after the date condition and before
                // ORDER BY.
                sql = "select ps.tanggal, ps.nobukti, b.nama, b.namamerk AS MERK, " +
                    "b.namajenis AS JENIS, dps.jumlah, " +
                    "b.namasatuan AS SATUAN, dps.catatan , a.nama as penyesuaian, " +
                    "ps.keterangan " +
                    "from barang b " +
                    "inner join detailpenyesuaianstok dps " +
                    "on (dps.kodebarang = b.kode) " +
                    "left outer join penyesuaianstok ps " +
                    "on (dps.nomorpenyesuaianstok = ps.nomor) " +
                    "inner join akun a " +
                    "on (a.kode = ps.akunpenyesuaian) " +
                    "where b.statusbarang = 1 and b.statusaktif = 1 and " +
                    "ps.posisi = -1 and ps.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                    "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "'" + filterNamaBarang +
                    GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) +
                    " order by b.nama ";
            }
            else
            {
                // Unlike the other branch, this one adds a space after the closing date quote
                // before filterNamaBarang. The warehouse fragment comes before the item-type,
                // brand and supplier fragments.
                sql = "select ps.tanggal, ps.nobukti, b.nama, b.namamerk AS MERK, " +
                    "b.namajenis AS JENIS, dps.jumlah, " +
                    "b.namasatuan AS SATUAN, dps.catatan , a.nama as penyesuaian, " +
                    "ps.keterangan " +
                    "from barang b " +
                    "inner join detailpenyesuaianstok dps " +
                    "on (dps.kodebarang = b.kode) " +
                    "left outer join penyesuaianstok ps " +
                    "on (dps.nomorpenyesuaianstok = ps.nomor) " +
                    "inner join akun a " +
                    "on (a.kode = ps.akunpenyesuaian) " +
                    "where b.statusbarang = 1 and b.statusaktif = 1 and " +
                    "ps.posisi = -1 and ps.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") +
                    "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + filterNamaBarang +
                    GetKodeGudang(KodeGudang, "ps") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) +
                    " order by b.nama ";
            }
            // FbDataAdapter.Fill opens the connection if it is closed and restores its state
            // afterwards. The using block disposes only the adapter; the connection belongs to
            // DBConnection.
            using (FbDataAdapter da = new FbDataAdapter(sql, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }
        #endregion

        #region --------------- LAPORAN LABA RUGI STOK ---------------
        /// <summary>
        /// Gives one summed row per item for the date range, filtered by item type and brand. The
        /// SQL comes from StringSQLLabaRugiStokRekap, and the rows go into LABARUGIPERBARANG.
        /// </summary>
        public DataTable LabaRugiStokRekap(string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            DsLaporanTransaksi ds = new DsLaporanTransaksi();
            DataTable dt = ds.LABARUGIPERBARANG;

            string sql = StringSQLLabaRugiStokRekap(JenisBarang, MerkBarang, Date1, Date2, defaultBarangTampilHargaPokok);
            using (FbDataAdapter da = new FbDataAdapter(sql, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }
        /// <summary>
        /// Public and static, so the SQL can be built without running it. Rows are grouped inside
        /// each of three sources and again across them by kodebarang, nama and namasatuan, giving
        /// one line per item. Quantities are multiplied by detailsatuan.nilai, the factor for the
        /// unit used on the line. Cost and revenue use the line's own jumlah. Because detailsatuan
        /// is an inner join, a line whose unit has no detailsatuan row is left out.
        /// </summary>
        public static string StringSQLLabaRugiStokRekap(string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            // When the setting equals the "HargaBeliRataRata" value, cost comes from hargabeli1;
            // any other setting uses hargabeli2. The two query texts differ only in that column,
            // so an edit to one has to be made in the other too.
            if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
            {
                // Placeholders: {0} and {1} are the padded start and end dates, {2} is the
                // item-type fragment and {3} the brand fragment, repeated in all three sources.
                // Sales with statuspenjualan 2 or inactive ones are skipped. Returns are
                // multiplied by -1. Adjustments are multiplied by ps.posisi, have revenue 0 and
                // count their cost as labakotor. Adjustments on accounts listed under settingakun
                // 'MODAL AWAL' are excluded. Example: a sale of 5 at 100000 with cost 15000 each
                // gives laba 25000; a return of 1 at 20000 adds -5000, for 20000 in total.
                string sql = String.Format("select kodebarang, " +
                                            "nama AS BARANGJASA, sum(jumlah) as jumlah,  " +
                                            "namasatuan AS SATUAN, sum(jumlahharga) as HARGATOTAL, " +
                                            "sum(totalhargapokok) as HARGAPOKOK, sum(labakotor) as labakotor " +
                                            "from( select dp.kodebarang, b.nama, sum(dp.jumlah * ds.nilai) as jumlah, " +
                                            "b.namasatuan, sum(dp.jumlahharga) as jumlahharga, " +
                                            "(sum(dp.hargabeli1 * dp.jumlah)) as totalhargapokok,  " +
                                            "sum(dp.jumlahharga) - (sum(dp.hargabeli1 * dp.jumlah)) as labakotor " +
                                            "from detailpenjualan dp  " +
                                            "inner join penjualan p on (p.nomor=dp.nomorpenjualan) " +
                                            "inner join barang b on (b.kode=dp.kodebarang) " +
                                            "inner join detailsatuan ds on (ds.kodebarang=dp.kodebarang and ds.idsatuan=dp.idsatuan) " +
                                            "where p.statuspenjualan <> 2 and p.statusaktif = 1 and  " +
                                            "p.tanggal between '{0}' and '{1}' " +
                                            "{2} " +
                                            "{3} " +
                                            "group by dp.kodebarang, b.nama, b.namasatuan " +
                                            "union all " +
                                            "select drp.kodebarang, b.nama, sum(drp.jumlah * ds.nilai) * -1 as jumlah, " +
                                            "b.namasatuan, sum(drp.jumlahharga) * -1 as jumlahharga, " +
                                            "(sum(drp.hargabeli1 * drp.jumlah)) * -1 as totalhargapokok,  " +
                                            "(sum(drp.jumlahharga) - (sum(drp.hargabeli1 * drp.jumlah))) * -1 as labakotor " +
                                            "from detailreturpenjualan drp  " +
                                            "inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan) " +
                                            "inner join barang b on (b.kode=drp.kodebarang) " +
                                            "inner join detailsatuan ds on (ds.kodebarang=drp.kodebarang and ds.idsatuan=drp.idsatuan) " +
                                            "where rp.statusaktif = 1 and  " +
                                            "rp.tanggal between '{0}' and '{1}' " +
                                            "{2} " +
                                            "{3} " +
                                            "group by drp.kodebarang, b.nama, b.namasatuan " +
                                            "union all " +
                                            "select dps.kodebarang, " +
                                            "b.nama, sum(dps.jumlah * ds.nilai) * ps.posisi as jumlah, " +
                                            "b.namasatuan,  0 as jumlahharga, " +
                                            "(sum(dps.hargabeli1 * dps.jumlah)) * ps.posisi as totalhargapokok,  " +
                                            "(sum(dps.hargabeli1 * dps.jumlah)) * ps.posisi as labakotor " +
                                            "from detailpenyesuaianstok dps  " +
                                            "inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok) " +
                                            "inner join barang b on (b.kode=dps.kodebarang) " +
                                            "inner join detailsatuan ds on (ds.kodebarang=dps.kodebarang and ds.idsatuan=dps.idsatuan) " +
                                            "where ps.tanggal between '{0}' and '{1}' " +
                                            "{2} " +
                                            "{3} " +
                                            "and ps.status = 1 and ps.akunpenyesuaian not in ((select settingakun.kodeakun from settingakun where settingakun.keterangan='MODAL AWAL')) " +
                                            "group by dps.kodebarang, b.nama, b.namasatuan, ps.posisi) " +
                                            "group by kodebarang, nama, namasatuan ", Date1.ToString("yyyy/MM/dd 00:00:00"),
                                            Date2.ToString("yyyy/MM/dd 23:59:59"), GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang));
                return sql;
            }
            else
            {
                // The same three-source query as the average-price branch, with hargabeli2 in
                // place of hargabeli1 for cost and laba. Example: an adjustment with posisi -1 for
                // 2 units at hargabeli2 8000 adds jumlah -2, HARGAPOKOK -16000 and labakotor
                // -16000.
                string sql = String.Format("select kodebarang,  " +
                             "nama AS BARANGJASA, sum(jumlah) as jumlah,  " +
                             "namasatuan AS SATUAN, sum(jumlahharga) as HARGATOTAL,  " +
                             "sum(totalhargapokok) as HARGAPOKOK, sum(labakotor) as labakotor  " +
                             "from( select dp.kodebarang, b.nama, sum(dp.jumlah * ds.nilai) as jumlah,  " +
                             "b.namasatuan, sum(dp.jumlahharga) as jumlahharga,  " +
                             "(sum(dp.hargabeli2 * dp.jumlah)) as totalhargapokok,  " +
                             "sum(dp.jumlahharga) - (sum(dp.hargabeli2 * dp.jumlah)) as labakotor  " +
                             "from detailpenjualan dp   " +
                             "inner join penjualan p on (p.nomor=dp.nomorpenjualan)  " +
                             "inner join barang b on (b.kode=dp.kodebarang) " +
                             "inner join detailsatuan ds on (ds.kodebarang=dp.kodebarang and ds.idsatuan=dp.idsatuan)  " +
                             "where p.statuspenjualan <> 2 and p.statusaktif = 1 and   " +
                             "p.tanggal between '{0}' and '{1}' " +
                             "{2} " +
                             "{3} " +
                             "group by dp.kodebarang, b.nama, b.namasatuan  " +
                             "union all  " +
                             "select drp.kodebarang, b.nama, sum(drp.jumlah * ds.nilai) * -1 as jumlah,  " +
                             "b.namasatuan, sum(drp.jumlahharga) * -1 as jumlahharga,  " +
                             "(sum(drp.hargabeli2 * drp.jumlah)) * -1 as totalhargapokok,   " +
                             "(sum(drp.jumlahharga) - (sum(drp.hargabeli2 * drp.jumlah))) * -1 as labakotor  " +
                             "from detailreturpenjualan drp   " +
                             "inner join returpenjualan rp on (rp.nomor=drp.nomorreturpenjualan)  " +
                             "inner join barang b on (b.kode=drp.kodebarang) " +
                             "inner join detailsatuan ds on (ds.kodebarang=drp.kodebarang and ds.idsatuan=drp.idsatuan) " +
                             "where rp.statusaktif = 1 and   " +
                             "rp.tanggal between '{0}' and '{1}' " +
                             "{2} " +
                             "{3} " +
                             "group by drp.kodebarang, b.nama, b.namasatuan  " +
                             "union all  " +
                             "select dps.kodebarang,  " +
                             "b.nama, sum(dps.jumlah * ds.nilai) * ps.posisi as jumlah,  " +
                             "b.namasatuan,  0 as jumlahharga,  " +
                             "(sum(dps.hargabeli2 * dps.jumlah)) * ps.posisi as totalhargapokok,   " +
                             "(sum(dps.hargabeli2 * dps.jumlah)) * ps.posisi as labakotor  " +
                             "from detailpenyesuaianstok dps   " +
                             "inner join penyesuaianstok ps on (ps.nomor=dps.nomorpenyesuaianstok)  " +
                             "inner join barang b on (b.kode=dps.kodebarang) " +
                             "inner join detailsatuan ds on (ds.kodebarang=dps.kodebarang and ds.idsatuan=dps.idsatuan) " +
                             "where ps.tanggal between '{0}' and '{1}' " +
                             "{2} " +
                             "{3} " +
                             "and ps.status = 1 and ps.akunpenyesuaian not in ((select settingakun.kodeakun from settingakun where settingakun.keterangan='MODAL AWAL'))  " +
                             "group by dps.kodebarang, b.nama, b.namasatuan, ps.posisi)  " +
                             "group by kodebarang, nama, namasatuan ", Date1.ToString("yyyy/MM/dd 00:00:00"),
                                            Date2.ToString("yyyy/MM/dd 23:59:59"), GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang));
                return sql;
            }

        }

        /// <summary>
        /// Gives one row per transaction line, with no grouping, for the same sources and filters
        /// as the summary report. The result goes into the same LABARUGIPERBARANG table layout.
        /// </summary>
        public DataTable LabaRugiStok(string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            DsLaporanTransaksi ds = new DsLaporanTransaksi();
            DataTable dt = ds.LABARUGIPERBARANG;

            string sql = StringSQLLabaRugiStok(JenisBarang, MerkBarang, Date1, Date2, defaultBarangTampilHargaPokok);
            using (FbDataAdapter da = new FbDataAdapter(sql, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Each union part returns the same column order: tanggal, NOTA, BARANGJASA, jumlah,
        /// diskon, hargajual, HARGATOTAL, HARGABELI, HARGAPOKOK, labakotor and SATUAN. UNION ALL
        /// needs that alignment. Quantities are not multiplied by detailsatuan.nilai here; SATUAN
        /// is the name of the unit on the line, taken from satuanbarang.
        /// </summary>
        public static string StringSQLLabaRugiStok(string JenisBarang, string MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
            {
                // Sales and returns are inner-joined to PELANGGAN, so lines whose customer code
                // has no match are dropped. The adjustment part has no such join. For returns,
                // jumlah, HARGATOTAL, HARGAPOKOK and labakotor are negated, but diskon, hargajual
                // and HARGABELI keep their sign. Example: a return of 2 at hargabeli1 5000 with
                // jumlahharga 14000 shows HARGAPOKOK -10000 and labakotor -4000.
                string sql = String.Format("select p.tanggal, p.nobukti AS NOTA, b.nama as BARANGJASA, dp.jumlah, dp.diskontotal as diskon, dp.hargajual, dp.jumlahharga as HARGATOTAL, dp.hargabeli1 as HARGABELI, " +
                                     "(dp.hargabeli1 * dp.jumlah) as HARGAPOKOK, " +
                                     "(dp.jumlahharga - (dp.hargabeli1*dp.jumlah)) as labakotor, SB.NAMA AS SATUAN from detailpenjualan dp " +
                                     "inner join penjualan p on (p.nomor = dp.nomorpenjualan) " +
                                     "inner join barang b on (b.kode = dp.kodebarang) " +
                                     "INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) " +
                                     "where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' " +
                                     "{2} " +
                                     "{3} " +
                                     "union all " +
                                     "select rp.tanggal, rp.nobukti AS NOTA, b.nama as BARANGJASA, drp.jumlah*-1 AS JUMLAH, drp.diskontotal as diskon, drp.hargajual, " +
                                     "drp.jumlahharga*-1 AS HARGATOTAL,drp.hargabeli1 as HARGABELI, (drp.hargabeli1 * drp.jumlah)*-1 as HARGAPOKOK, " +
                                     "(drp.jumlahharga - (drp.hargabeli1 * drp.jumlah)) * -1 as labakotor, SB.NAMA AS SATUAN from detailreturpenjualan drp " +
                                     "inner join returpenjualan rp on (rp.nomor = drp.NOMORRETURPENJUALAN) " +
                                     "inner join barang b on (b.kode = drp.kodebarang) " +
                                     "INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN) " +
                                     "where Rp.tanggal between '{0}' and '{1}' and rp.statusaktif = 1 " +
                                     "{2} " +
                                     "{3} " +
                                     "union all " +
                                     "select ps.tanggal, ps.nobukti AS NOTA, b.nama as BARANGJASA, dps.jumlah * ps.posisi AS JUMLAH,0 as diskon, 0 as hargajual, 0 AS HARGATOTAL, dps.hargabeli1 as HARGABELI, " +
                                     "(dps.hargabeli1 * dps.jumlah)* ps.posisi as HARGAPOKOK, (dps.hargabeli1 * dps.jumlah) * ps.posisi as labakotor " +
                                     ",SB.NAMA AS SATUAN from detailpenyesuaianstok dps " +
                                     "inner join penyesuaianstok ps on (ps.nomor = dps.nomorpenyesuaianstok) " +
                                     "inner join barang b on (b.kode = dps.kodebarang) " +
                                     "INNER JOIN satuanbarang sb ON(sb.id=dps.idsatuan) " +
                                     "where ps.tanggal between '{0}' and '{1}' and ps.status = 1 " +
                                     "{2} " +
                                     "{3} " +
                                     "and ps.akunpenyesuaian not in ((select settingakun.kodeakun from settingakun where settingakun.keterangan='MODAL AWAL')) ", Date1.ToString("yyyy/MM/dd 00:00:00"),
                                                    Date2.ToString("yyyy/MM/dd 23:59:59"),
                                                    GetJenisBarang(JenisBarang),
                                                    GetMerkBarang(MerkBarang));
                return sql;
            }
            else
            {
                // Mirrors the hargabeli1 query line for line, with hargabeli2 as HARGABELI and in
                // the cost and laba expressions. Format arguments {0} to {3} mean the same as in
                // the other branch.
                string sql = String.Format("select p.tanggal, p.nobukti AS NOTA, b.nama as BARANGJASA, dp.jumlah, dp.diskontotal as diskon, dp.hargajual, dp.jumlahharga as HARGATOTAL, dp.hargabeli2 as HARGABELI, " +
                    "(dp.hargabeli2 * dp.jumlah) as HARGAPOKOK, " +
                    "(dp.jumlahharga - (dp.hargabeli2*dp.jumlah)) as labakotor, SB.NAMA AS SATUAN from detailpenjualan dp " +
                    "inner join penjualan p on (p.nomor = dp.nomorpenjualan) " +
                    "inner join barang b on (b.kode = dp.kodebarang) " +
                    "INNER JOIN satuanbarang SB ON(DP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = P.KODEPELANGGAN) " +
                    "where p.statuspenjualan <> 2 and p.statusaktif = 1 and p.tanggal between '{0}' and '{1}' " +
                    "{2} " +
                    "{3} " +
                    "union all " +
                    "select rp.tanggal, rp.nobukti AS NOTA, b.nama as BARANGJASA, drp.jumlah*-1 AS JUMLAH, drp.diskontotal as diskon, drp.hargajual, " +
                    "drp.jumlahharga*-1 AS HARGATOTAL,drp.hargabeli2 as HARGABELI, (drp.hargabeli2 * drp.jumlah)*-1 as HARGAPOKOK, " +
                    "(drp.jumlahharga - (drp.hargabeli2 * drp.jumlah)) * -1 as labakotor, SB.NAMA AS SATUAN from detailreturpenjualan drp " +
                    "inner join returpenjualan rp on (rp.nomor = drp.NOMORRETURPENJUALAN) " +
                    "inner join barang b on (b.kode = drp.kodebarang) " +
                    "INNER JOIN satuanbarang SB ON(DRP.idsatuan = SB.id) INNER JOIN PELANGGAN PL ON (PL.KODE = RP.KODEPELANGGAN) " +
                    "where Rp.tanggal between '{0}' and '{1}' and rp.statusaktif = 1 " +
                    "{2} " +
                    "{3} " +
                    "union all " +
                    "select ps.tanggal, ps.nobukti AS NOTA, b.nama as BARANGJASA, dps.jumlah * ps.posisi AS JUMLAH,0 as diskon, 0 as hargajual, 0 AS HARGATOTAL, dps.hargabeli2 as HARGABELI, " +
                    "(dps.hargabeli2 * dps.jumlah)* ps.posisi as HARGAPOKOK, (dps.hargabeli2 * dps.jumlah) * ps.posisi as labakotor " +
                    ",SB.NAMA AS SATUAN from detailpenyesuaianstok dps " +
                    "inner join penyesuaianstok ps on (ps.nomor = dps.nomorpenyesuaianstok) " +
                    "inner join barang b on (b.kode = dps.kodebarang) " +
                    "INNER JOIN satuanbarang sb ON(sb.id=dps.idsatuan) " +
                    "where ps.tanggal between '{0}' and '{1}' and ps.status = 1 " +
                    "{2} " +
                    "{3} " +
                    "and ps.akunpenyesuaian not in ((select settingakun.kodeakun from settingakun where settingakun.keterangan='MODAL AWAL')) ",
                                   Date1.ToString("yyyy/MM/dd 00:00:00"),
                                                   Date2.ToString("yyyy/MM/dd 23:59:59"),
                                                   GetJenisBarang(JenisBarang),
                                                   GetMerkBarang(MerkBarang));

                return sql;
            }

        }

        /// <summary>
        /// Fills LABARUGIPERBARANGREKAP2 row by row from a data reader instead of using an adapter.
        /// Each reader row must expose the columns NAMA, JUMLAHHARGA, TOTALHARGAPOKOK, LABAKOTOR
        /// and PENYESUAIAN.
        /// </summary>
        public DataTable LabaRugiStokRekapKategori(string JenisKategori, string JenisLaporan, string Penyesuaian, string Kategori, string SubKategori,
                                                    DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {

            DsLaporanTransaksi ds = new DsLaporanTransaksi();
            DataTable dt = ds.LABARUGIPERBARANGREKAP2;

            string sql = String.Empty;
            // JenisKategori picks which SQL builder runs, matched exactly: "PER BARANG",
            // "KATEGORI" or "SUB KATEGORI". Only the per-item builder gets Kategori and
            // SubKategori; the other two get JenisKategori instead. Any other value leaves sql as
            // an empty string.
            if (JenisKategori == "PER BARANG")
            {
                sql = StringSQLLabaRugiStokRekapPerBarang(Kategori, SubKategori, JenisLaporan, Penyesuaian, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            else if (JenisKategori == "KATEGORI")
            {
                sql = StringSQLLabaRugiStokRekapKategori(JenisKategori, JenisLaporan, Penyesuaian, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            else if (JenisKategori == "SUB KATEGORI")
            {
                sql = StringSQLLabaRugiStokRekapSubKategori(JenisKategori, JenisLaporan, Penyesuaian, Date1, Date2, defaultBarangTampilHargaPokok);
            }
            // ExecuteReader, unlike Fill, does not open the connection itself, so this depends on
            // GetConnection handing back a connection that is already open. The using blocks
            // dispose the command and the reader, not the connection.
            using (FbCommand cmd = new FbCommand(sql, DBConnection.GetInstance().GetConnection()))
            {
                // Rows are copied one at a time in reader order; an empty result returns the table
                // with no rows.
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        DataRow dtR = dt.NewRow();

                        // A null name becomes an empty string, and a null amount becomes 0, so the
                        // report never holds DBNull.
                        dtR["BARANGJASA"] = dr["NAMA"] is DBNull ? String.Empty : dr["NAMA"].ToString();
                        // Each numeric value is turned into text and then read back with
                        // double.Parse. Both steps use the current culture, so a value such as
                        // 12500.5 returns as the same number.
                        dtR["HARGATOTAL"] = dr["JUMLAHHARGA"] is DBNull ? 0 : double.Parse(dr["JUMLAHHARGA"].ToString());
                        dtR["HARGAPOKOK"] = dr["TOTALHARGAPOKOK"] is DBNull ? 0 : double.Parse(dr["TOTALHARGAPOKOK"].ToString());
                        dtR["LABAKOTOR"] = dr["LABAKOTOR"] is DBNull ? 0 : double.Parse(dr["LABAKOTOR"].ToString());
                        dtR["PENYESUAIAN"] = dr["PENYESUAIAN"] is DBNull ? 0 : double.Parse(dr["PENYESUAIAN"].ToString());

                        dt.Rows.Add(dtR);
                    }
                }
            }
            return dt;

        }
        #endregion
    }
}

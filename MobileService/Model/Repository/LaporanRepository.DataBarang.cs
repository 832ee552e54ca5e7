/*
 * Builds and runs Firebird report queries over the barang (item) table and its stock, price,
 * opname and adjustment tables. Each result lands in a table of a typed report dataset. Each
 * instance method follows the same path: pick a SQL template from the warehouse code and, where
 * given, the purchase-price setting; append the fragments returned by the Get… helpers; then fill
 * the table through an FbDataAdapter on the connection from DBConnection.GetInstance(). In most
 * methods the value "SEMUA" means no warehouse filter, and the SQL then reads item-level data. A
 * concrete warehouse code instead joins detailgudang or filters the document header. Column
 * aliases in every select are what line the result up with the typed table's columns, so they must
 * keep matching.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using Dapper.Contrib.Extensions;
using CymeNo.Laporan.DatasetHelper;

namespace MobileService.Model.Repository
{
    public partial class LaporanRepository : ILaporanRepository
    {

        /// <summary>
        /// Returns the purchase-price list in DsBarang.HARGABELI, limited to rows with statusbarang
        /// = 1 and statusaktif = 1. The setting picks the price column: if it equals the
        /// HargaBeliRataRata enum value, hargabeli1 is read; any other value reads hargabeli2.
        /// </summary>
        public DataTable DataHargaBeli(string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut, int defaultBarangTampilHargaPokok)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.HARGABELI;

            string sql_hb = string.Empty;
            // "SEMUA" reads the item's overall b.jumlah. Any other code inner-joins detailgudang,
            // so jumlah becomes that warehouse's quantity and items without a detailgudang row
            // drop out.
            if (KodeGudang == "SEMUA")
            {
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    // Fragments are appended as jenis, merk, supplier, with GetUrut always last;
                    // the warehouse branches put GetKodeGudang with the "dg" alias before them.
                    sql_hb = "select kode, nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.hargabeli1 as HARGABELI," +
                             "b.jumlah as jumlah from barang b where b.statusbarang = 1 and b.statusaktif = 1" + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }
                else //LastHargaBeli
                {
                    sql_hb = "select kode, nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.hargabeli2 as HARGABELI," +
                            "b.jumlah as jumlah from barang b where b.statusbarang = 1 and b.statusaktif = 1" + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }
            }
            else
            {
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    sql_hb = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.hargabeli1 as HARGABELI, dg.jumlah" +
                             " from barang b inner join detailgudang dg on(dg.kodebarang = b.kode) where b.statusbarang = 1 and b.statusaktif = 1" + GetKodeGudang(KodeGudang, "dg") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }
                else // LastHargaBeli
                {
                    sql_hb = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.hargabeli2 as HARGABELI, dg.jumlah" +
                            " from barang b inner join detailgudang dg on(dg.kodebarang = b.kode) where b.statusbarang = 1 and b.statusaktif = 1" + GetKodeGudang(KodeGudang, "dg") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }

            }

            // Fill maps result columns onto the typed table by name, which is why each select
            // aliases its columns (HARGABELI, JENISBARANG, SATUAN and so on). A DataAdapter opens
            // a closed connection for the fill and returns it to its earlier state.
            using (FbDataAdapter da = new FbDataAdapter(sql_hb, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Same report shape as DataHargaBeli, but always reads hargabeli2 and takes the unit name
        /// from satuanbarang through b.idsatuan instead of b.namasatuan. The inner join drops items
        /// whose idsatuan has no satuanbarang row.
        /// </summary>
        public DataTable DataHargaBeliTerakhir(string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.HARGABELI;

            string sql_hb = string.Empty;
            if (KodeGudang == "SEMUA")
            {
                sql_hb = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namamerk, SB.NAMA AS SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER," +
                         "b.jumlah as jumlah, b.hargabeli2 as HARGABELI from barang b INNER JOIN satuanbarang SB ON (b.idsatuan=SB.id ) where b.statusaktif = 1 and b.statusbarang = 1 " + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
            }
            else
            {
                // In this branch the supplier fragment comes before the merk fragment; GetUrut is
                // still appended last.
                sql_hb = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasupplier as SUPPLIER, SB.NAMA AS SATUAN, b.namarak as RAK, b.hargabeli2 as HARGABELI," +
                         "dg.jumlah from barang b inner join detailgudang dg on(dg.kodebarang = b.kode) INNER JOIN satuanbarang SB ON (b.idsatuan=SB.id ) where b.statusaktif = 1 and b.statusbarang = 1 " + GetKodeGudang(KodeGudang, "dg") + GetJenisBarang(JenisBarang) + GetSupplier(NamaSupplier) + GetMerkBarang(MerkBarang) + GetUrut(Urut);
            }
            using (FbDataAdapter da = new FbDataAdapter(sql_hb, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }
         
        /// <summary>
        /// Selling-price list from hargajual1, filtered only on statusaktif = 1 with no
        /// statusbarang condition, so items of every statusbarang value are returned. Rows are
        /// filled into the STOKMINIMAL table of DsBarang, and callers read them from there.
        /// </summary>
        public DataTable DataHargaJual(string KodeGudang, string JenisBarang, string NamaSupplier, string MerkBarang, string Urut)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.STOKMINIMAL;

            string sql_hb = string.Empty;
            if (KodeGudang == "SEMUA")
            {
                sql_hb = "select kode, nama as NAMABARANG, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER,b.jumlah as jumlah," +
                         " b.hargajual1 as  HARGAJUAL from barang b where b.statusaktif = 1 " + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
            }
            else
            {
                sql_hb = "select kode, nama as NAMABARANG, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as SATUAN, b.namarak as RAK, b.namasupplier as SUPPLIER,dg.jumlah," +
                        " b.hargajual1 as HARGAJUAL from barang b inner join detailgudang dg on(dg.kodebarang = b.kode) where b.statusaktif = 1  " + GetKodeGudang(KodeGudang, "dg") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
            }
            using (FbDataAdapter da = new FbDataAdapter(sql_hb, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Turnover report: maps "SEMUA" for the category and for the supplier to empty strings,
        /// builds the SQL with the static builder, and fills DsLaporanTransaksi.PERPUTARANBARANG.
        /// JenisBarang and MerkBarang are passed through unchanged.
        /// </summary>
        public DataTable PerputarangBarang(string Operator, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2)
        {
            string _Operator = Operator == "SEMUA" ? string.Empty : Operator;
            // Because "SEMUA" is already empty here, the builder's own "SEMUA" check no longer
            // matches. It emits " and upper( SP.NAMA) like'%%' ", which keeps every row with a
            // non-null supplier name.
            string _NamaSupplier = NamaSupplier == "SEMUA" ? string.Empty : NamaSupplier;

            DsLaporanTransaksi ds = new DsLaporanTransaksi();
            DataTable dt = ds.PERPUTARANBARANG;

            string sql_prbarang = StringSQLPerputaranBarang(_Operator, JenisBarang, MerkBarang, _NamaSupplier, Date1, Date2);
            using (FbDataAdapter da = new FbDataAdapter(sql_prbarang, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Only returns the SQL text and runs nothing, so it can be used without an instance.
        /// </summary>
        public static string StringSQLPerputaranBarang(string Kategori, string JenisBarang, string MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2)
        {
            string op; string Sup;
            // An empty Kategori adds no sales condition. "BARANG BELUM TERJUAL" keeps items with
            // no sale in the range. Any other non-empty value, including "JUMLAH STOK MINIMAL" and
            // null, keeps only items sold in the range.
            if (Kategori != string.Empty)
            {
                if (Kategori == "BARANG BELUM TERJUAL")
                {
                    // The {0} and {1} here are filled by a separate inner String.Format before op
                    // is inserted, because the outer Format does not expand placeholders found
                    // inside its arguments.
                    op = " and b.kode not in (select kodebarang from detailpenjualan inner join penjualan on (detailpenjualan.nomorpenjualan = penjualan.nomor)where tanggal between '{0}' and '{1}')";
                }
                else
                {
                    op = " and b.kode in (select kodebarang from detailpenjualan inner join penjualan on (detailpenjualan.nomorpenjualan = penjualan.nomor)where tanggal between '{0}' and '{1}')";
                }
            }
            else
            {
                op = string.Empty;
            }

            // "JUMLAH STOK MINIMAL" also adds an outer where on the derived columns, so it stacks
            // with the sold-in-range subquery from above: only items sold in the period whose
            // stock is below their minimum remain.
            if (Kategori != string.Empty)
            {
                if (Kategori == "JUMLAH STOK MINIMAL")
                {
                    Sup = " where jumlahstok<stokmin ";
                }
                else
                {
                    Sup = string.Empty;
                }
            }
            else
            {
                Sup = string.Empty;
            }
            // Matches the supplier as a case-insensitive substring: "sumber" becomes
            // like'%SUMBER%'. Apostrophes are doubled so the literal stays closed. A null name
            // that is not "SEMUA" throws NullReferenceException at ToUpper.
            string TmpNSupplier = NamaSupplier == "SEMUA" ? string.Empty : " and upper( SP.NAMA) like'%" + NamaSupplier.ToUpper().Replace("'", "''") + "%' ";

            // Placeholders: {0} and {1} are whole-day bounds (Date1 at 00:00:00, Date2 at
            // 23:59:59). {2} is the sales condition, {3} jenis, {4} merk, {5} always an empty
            // string, and {7} the supplier filter, all inside the derived table's where. {6} sits
            // after the closing parenthesis, on the outer select.
            string sql_prbarang =
            String.Format("select barcode, nama as NAMABARANG, jumlahjual as JMLJUAL, jumlahstok as JMLSTOK, stokmin as JMLMIN, case when (jumlahjual - jumlahstok) < 0 then 0 else (jumlahjual - jumlahstok) end as JMLORDER, namasupplier as SUPPLIER from " +
            "(select b.barcode, b.nama, " +
            "case when (select sum((jumlahtransaksi*posisi)*-1) from kartustok where kartustok.kodetransaksi in ('PJ0001', 'PJ0002', 'PJ0005', 'PJ0004', 'PJ0006') AND kartustok.kodebarang = B.kode AND kartustok.tgltransaksi between '{0}' and '{1}') is null then 0 " +
            "else (select sum((jumlahtransaksi*posisi)*-1) from kartustok where kartustok.kodetransaksi in ('PJ0001', 'PJ0002', 'PJ0005', 'PJ0004', 'PJ0006') AND kartustok.kodebarang = B.kode AND kartustok.tgltransaksi between '{0}' and '{1}') end as jumlahjual, " +
            "b.jumlah as jumlahstok, b.jumlahminimal as stokmin, SP.nama AS NAMAsupplier from barang b INNER JOIN SUPPLIER SP ON (SP.KODE = B.KODESUPPLIER) where b.statusbarang = 1 and b.statusaktif = 1 {2} {3} {4} {5} {7}) {6} ",
            Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), String.Format(op, Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59")),
            GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), string.Empty, Sup, TmpNSupplier);
             
            // jumlahsale comes from summing -(jumlahtransaksi*posisi) over kartustok rows with the
            // listed PJ codes for that item in the range; a row with 5 and posisi -1 adds 5. The
            // case turns a null sum (no rows) into 0. JMLORDER is jumlahjual minus jumlahstok,
            // floored at 0: sold 10 with stock 4 gives 6, while sold 3 with stock 8 gives 0.
            return sql_prbarang;
        }

        /// <summary>
        /// Item master list built from a composite-format template rather than concatenation. {0}
        /// is the warehouse fragment (alias detailgudang) and {1} to {4} are jenis, merk, supplier
        /// and GetUrut. The "SEMUA" templates have no {0}, so the GetKodeGudang result is computed
        /// but not used there.
        /// </summary>
        public DataTable DataBarang(string Gudang, string JenisBarang, string Merk, string NamaSupplier, string Urut, int defaultBarangTampilHargaPokok)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.DATABARANG;

            // The initial " " is always replaced, since each of the four branches assigns sql.
            string sql = " ";
            if (Gudang == "SEMUA")
            {
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    sql = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as satuan," +
                                    "b.hargabeli1 as HARGABELI, b.hargajual1 as HARGAJUAL, b.jumlah, b.jumlahminimal as JUMLAHMIN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.keterangan from barang b WHERE B.STATUSBARANG = 1 AND b.statusaktif = 1  {1}{2}{3}{4}";
                }
                else //LastHargaBeli
                {
                    sql = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as satuan," +
                        "b.hargabeli2 as HARGABELI, b.hargajual1 as HARGAJUAL, b.jumlah, b.jumlahminimal as JUMLAHMIN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.keterangan from barang b WHERE B.STATUSBARANG = 1 AND b.statusaktif = 1  {1}{2}{3}{4}";
                }
            }
            else
            {
                // With a warehouse code, jumlah and JUMLAHMIN come from the detailgudang row
                // instead of barang, and items without such a row drop out through the inner join.
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    sql = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as satuan," +
                             "b.hargabeli1 as HARGABELI, b.hargajual1 as HARGAJUAL, detailgudang.jumlah, detailgudang.jumlahminimal as JUMLAHMIN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.keterangan from barang b inner join detailgudang on (detailgudang.kodebarang = b.kode)" +
                             "WHERE B.STATUSBARANG = 1 AND b.statusaktif = 1 {0} {1}{2}{3}{4}";
                }
                else //LastHargaBeli
                {
                    sql = "select b.kode, b.nama as namabarang, b.namajenis as JENISBARANG, b.namamerk as MERKBARANG, b.namasatuan as satuan," +
                             "b.hargabeli2 as HARGABELI, b.hargajual1 as HARGAJUAL, detailgudang.jumlah, detailgudang.jumlahminimal as JUMLAHMIN, b.namarak as RAK, b.namasupplier as SUPPLIER, b.keterangan from barang b inner join detailgudang on (detailgudang.kodebarang = b.kode)" +
                             "WHERE B.STATUSBARANG = 1 AND b.statusaktif = 1 {0} {1}{2}{3}{4}";
                }
            }
            // The SQL text is the format string here. Any literal brace added to a template must
            // be written as {{ or }}, or string.Format throws FormatException.
            string sql_pb = string.Format(sql, GetKodeGudang(Gudang, "detailgudang"), GetJenisBarang(JenisBarang), GetMerkBarang(Merk), GetSupplier(NamaSupplier), GetUrut(Urut));
            using (FbDataAdapter da = new FbDataAdapter(sql_pb, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Services list: rows with statusbarang = 2, with no statusaktif filter. It shares the
        /// JASAPAKET table and column list with DataPaket, which differs only in statusbarang = 5.
        /// </summary>
        public DataTable DataJasa(string JenisBarang, string Urut)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.JASAPAKET;

            string sql_jsp = "select b.kode, b.nama as NAMA, b.namajenis as JENIS, b.hargajual1 as HARGA, b.keterangan from barang b where b.statusbarang=2 " + GetJenisBarang(JenisBarang) + GetUrut(Urut);
            using (FbDataAdapter da = new FbDataAdapter(sql_jsp, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Package list: same query as DataJasa but with statusbarang = 5.
        /// </summary>
        public DataTable DataPaket(string JenisBarang, string Urut)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.JASAPAKET;

            string sql_jsp = "select b.kode, b.nama as NAMA, b.namajenis as JENIS, b.hargajual1 as HARGA, b.keterangan from barang b where b.statusbarang=5 " + GetJenisBarang(JenisBarang) + GetUrut(Urut);
            using (FbDataAdapter da = new FbDataAdapter(sql_jsp, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Detail lines of stock-opname documents with status = 1 dated from the start of Date1 to
        /// the end of Date2. nilaiselisih is the chosen price times the line's stored
        /// jumlahselisih; for example, 2000 × -3 = -6000. The left outer join on akun keeps lines
        /// with no adjustment account, with penyesuaian null.
        /// </summary>
        public DataTable LaporanStokOpname(string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.STOKOPNAME;

            string sql_lporan = string.Empty;
            if (KodeGudang == "SEMUA")
            {
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    sql_lporan = "select s.tanggal, s.nobukti, b.nama AS NAMABARANG, b.namajenis, b.namamerk, b.namasatuan AS SATUAN, ds.jumlahtercatat AS JMLTERCATAT, ds.jumlahfisik AS JMLFISIK, ds.jumlahselisih AS SELISIH, ds.hargabeli1 AS HARGABELI, (ds.hargabeli1 * ds.jumlahselisih) as nilaiselisih, s.keterangan AS KET, a.nama as penyesuaian from detailstokopname ds inner join barang b on (b.kode = ds.kodebarang) inner join stokopname s on (s.nomor = ds.nomorstokopname) left outer join akun a on (a.kode = ds.akunpenyesuaian) where s.status=1 and s.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "'" + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }
                else //LastHargaBeli
                {
                    sql_lporan = "select s.tanggal, s.nobukti, b.nama AS NAMABARANG, b.namajenis, b.namamerk, b.namasatuan AS SATUAN, ds.jumlahtercatat AS JMLTERCATAT, ds.jumlahfisik AS JMLFISIK, ds.jumlahselisih AS SELISIH, ds.hargabeli2 as HARGABELI, (ds.hargabeli2 * ds.jumlahselisih) as nilaiselisih, s.keterangan AS KET, a.nama as penyesuaian from detailstokopname ds inner join barang b on (b.kode = ds.kodebarang) inner join stokopname s on (s.nomor = ds.nomorstokopname) left outer join akun a on (a.kode = ds.akunpenyesuaian) where s.status=1 and s.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "'" + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }
            }
            else
            {
                // With a warehouse code, GetKodeGudang is applied with the stokopname header alias
                // "s", so whole documents are filtered; quantities still come from the detail
                // lines.
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    sql_lporan = "select s.tanggal, s.nobukti, b.nama AS NAMABARANG, b.namajenis, b.namamerk, b.namasatuan AS SATUAN, ds.jumlahtercatat AS JMLTERCATAT, ds.jumlahfisik AS JMLFISIK, ds.jumlahselisih AS SELISIH, ds.hargabeli1 AS HARGABELI, (ds.hargabeli1 * ds.jumlahselisih) as nilaiselisih, s.keterangan AS KET, a.nama as penyesuaian from detailstokopname ds inner join barang b on (b.kode = ds.kodebarang) inner join stokopname s on (s.nomor = ds.nomorstokopname) left outer join akun a on (a.kode = ds.akunpenyesuaian) where s.status=1 and s.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + GetKodeGudang(KodeGudang, "s") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }
                else
                {
                    sql_lporan = "select s.tanggal, s.nobukti, b.nama AS NAMABARANG, b.namajenis, b.namamerk, b.namasatuan AS SATUAN, ds.jumlahtercatat AS JMLTERCATAT, ds.jumlahfisik AS JMLFISIK, ds.jumlahselisih AS SELISIH, ds.hargabeli2 as HARGABELI, (ds.hargabeli2 * ds.jumlahselisih) as nilaiselisih, s.keterangan AS KET, a.nama as penyesuaian from detailstokopname ds inner join barang b on (b.kode = ds.kodebarang) inner join stokopname s on (s.nomor = ds.nomorstokopname) left outer join akun a on (a.kode = ds.akunpenyesuaian) where s.status=1 and s.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + GetKodeGudang(KodeGudang, "s") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + GetUrut(Urut);
                }
            }

            using (FbDataAdapter da = new FbDataAdapter(sql_lporan, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Per-item totals over all stock-opname lines in the date range, filled into
        /// DsBarang.TAMPILDATA1. Only the date is filtered, so documents of any status are summed.
        /// selisih is recomputed as jumlahfisik minus jumlahtercatat per line. nilaiselisih sums
        /// price times that difference and is cast to numeric(15, 0): lines at 1500 with 10→8 and
        /// 5→6 give -3000 + 1500 = -1500.
        /// </summary>
        public DataTable LaporanStokOpnameRekap(string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.TAMPILDATA1;

            string sql_rekap = string.Empty;
            // The "SEMUA" queries join satuanbarang on the line's idsatuan and group by its name,
            // so one item counted in two units yields two rows, and lines without a matching unit
            // drop out. The warehouse queries have no unit join and no namasatuan column, so lines
            // of an item merge regardless of unit.
            if (KodeGudang == "SEMUA")
            {
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    // Placeholders {0} to {5} map to the two date bounds, jenis, merk, supplier
                    // and GetUrut, with GetUrut placed after the group by.
                    sql_rekap = String.Format(@"select dso.kodebarang, b.nama as namabarang, sb.nama as namasatuan, sum(dso.jumlahtercatat) as jumlahtercatat,
                    sum(dso.jumlahfisik) as jumlahsebenarnya,
                    sum(dso.jumlahfisik - dso.jumlahtercatat) as selisih,
                    cast(sum(dso.hargabeli1 * (dso.jumlahfisik - dso.jumlahtercatat)) as numeric(15, 0)) as nilaiselisih
                    from detailstokopname dso
                    inner join stokopname so on(so.nomor = dso.nomorstokopname)
                    inner join barang b on(b.kode = dso.kodebarang)
                    inner join satuanbarang sb on (sb.id=dso.idsatuan)
                    where so.tanggal between '{0}' and '{1}' {2} {3} {4}
                    group by dso.kodebarang, b.kode, b.nama, b.namajenis, b.namamerk, sb.nama {5}", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"),
                    GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetSupplier(NamaSupplier), GetUrut(Urut));
                }
                else //LastHargaBeli
                {
                    sql_rekap = String.Format(@"select dso.kodebarang, b.nama as namabarang, sb.nama as namasatuan, sum(dso.jumlahtercatat) as jumlahtercatat,
                    sum(dso.jumlahfisik) as jumlahsebenarnya,
                    sum(dso.jumlahfisik - dso.jumlahtercatat) as selisih,
                    cast(sum(dso.hargabeli2 * (dso.jumlahfisik - dso.jumlahtercatat)) as numeric(15, 0)) as nilaiselisih
                    from detailstokopname dso
                    inner join stokopname so on(so.nomor = dso.nomorstokopname)
                    inner join barang b on(b.kode = dso.kodebarang)
                    inner join satuanbarang sb on (sb.id=dso.idsatuan)
                    where so.tanggal between '{0}' and '{1}' {2} {3} {4}
                    group by dso.kodebarang, b.kode, b.nama, b.namajenis, b.namamerk, sb.nama {5}", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"),
                    GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetSupplier(NamaSupplier), GetUrut(Urut));
                }
            }
            else
            {
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    // Here {2} is GetKodeGudang with the stokopname alias "so", which shifts the
                    // later fragments by one so that GetUrut becomes {6}.
                    sql_rekap = String.Format(@"select dso.kodebarang, b.nama as namabarang, sum(dso.jumlahtercatat) as jumlahtercatat,
                    sum(dso.jumlahfisik) as jumlahsebenarnya,
                    sum(dso.jumlahfisik - dso.jumlahtercatat) as selisih,
                    cast(sum(dso.hargabeli1 * (dso.jumlahfisik - dso.jumlahtercatat)) as numeric(15, 0)) as nilaiselisih
                    from detailstokopname dso
                    inner join stokopname so on(so.nomor = dso.nomorstokopname)
                    inner join barang b on(b.kode = dso.kodebarang)
                    where so.tanggal between '{0}' and '{1}' {2} {3} {4} {5}
                    group by dso.kodebarang, b.kode, b.nama, b.namajenis, b.namamerk {6} ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), GetKodeGudang(KodeGudang, "so"),
                     GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetSupplier(NamaSupplier), GetUrut(Urut));
                }
                else // LastHargaBeli
                {
                    sql_rekap = String.Format(@"select dso.kodebarang, b.nama as namabarang, sum(dso.jumlahtercatat) as jumlahtercatat,
                    sum(dso.jumlahfisik) as jumlahsebenarnya,
                    sum(dso.jumlahfisik - dso.jumlahtercatat) as selisih,
                    cast(sum(dso.hargabeli2 * (dso.jumlahfisik - dso.jumlahtercatat)) as numeric(15, 0)) as nilaiselisih
                    from detailstokopname dso
                    inner join stokopname so on(so.nomor = dso.nomorstokopname)
                    inner join barang b on(b.kode = dso.kodebarang)
                    where so.tanggal between '{0}' and '{1}' {2} {3} {4} {5}
                    group by dso.kodebarang, b.kode, b.nama, b.namajenis, b.namamerk {6} ", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), GetKodeGudang(KodeGudang, "so"),
                     GetJenisBarang(JenisBarang), GetMerkBarang(MerkBarang), GetSupplier(NamaSupplier), GetUrut(Urut));
                }
            }

            using (FbDataAdapter da = new FbDataAdapter(sql_rekap, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Incoming stock adjustments: detail lines of penyesuaianstok with posisi = 1, for active
        /// items with statusbarang = 1, dated within the whole-day range. Urut is not used as an
        /// ordering fragment here; it becomes a filter on the adjustment account name, and the
        /// order is fixed by b.nama.
        /// </summary>
        public DataTable LaporanBarangMasuk(string KodeGudang, string JenisBarang, string MerkBarang, string NamaSupplier, string Urut, DateTime Date1, DateTime Date2)
        {
            DsBarang ds = new DsBarang();
            DataTable dt = ds.BARANGMASUK;

            string sql_masuk = string.Empty;
            // Turns Urut into a case-insensitive substring match on the account name: "koreksi"
            // becomes like '%KOREKSI%'. "SEMUA" adds nothing, and a null Urut throws
            // NullReferenceException at ToUpper.
            string _Urut = Urut == "SEMUA" ? string.Empty : " and upper(a.nama) like '%" + Urut.ToUpper().Replace("'", "''") + "%'";
            if (KodeGudang == "SEMUA")
            {
                sql_masuk = "select ps.tanggal, ps.nobukti, b.nama, b.namamerk AS MERK, b.namajenis AS JENIS, dps.jumlah, b.namasatuan AS SATUAN, dps.catatan , a.nama as penyesuaian, ps.keterangan from barang b inner join detailpenyesuaianstok dps on (dps.kodebarang = b.kode) left outer join penyesuaianstok ps on (dps.nomorpenyesuaianstok = ps.nomor) inner join akun a on (a.kode = ps.akunpenyesuaian) where b.statusbarang = 1 and b.statusaktif = 1 and ps.posisi = 1 and ps.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "'" + _Urut + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + " order by b.nama ";
            }
            else
            {
                // With a warehouse code, GetKodeGudang is applied with the penyesuaianstok alias
                // "ps", after the account filter and before the item fragments.
                sql_masuk = "select ps.tanggal, ps.nobukti, b.nama, b.namamerk AS MERK, b.namajenis AS JENIS, dps.jumlah, b.namasatuan AS SATUAN, dps.catatan , a.nama as penyesuaian, ps.keterangan from barang b inner join detailpenyesuaianstok dps on (dps.kodebarang = b.kode) left outer join penyesuaianstok ps on (dps.nomorpenyesuaianstok = ps.nomor) inner join akun a on (a.kode = ps.akunpenyesuaian) where b.statusbarang = 1 and b.statusaktif = 1 and ps.posisi = 1 and ps.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + _Urut + GetKodeGudang(KodeGudang, "ps") + GetJenisBarang(JenisBarang) + GetMerkBarang(MerkBarang) + GetSupplier(NamaSupplier) + " order by b.nama ";
            }
            using (FbDataAdapter da = new FbDataAdapter(sql_masuk, DBConnection.GetInstance().GetConnection()))
            {
                da.Fill(dt);
            }
            return dt;
        }
    }
}

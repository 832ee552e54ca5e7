/*
 * Serves purchase data from a Firebird database: purchase and return listings, purchase and order
 * details, item lookups by name, code or barcode, reorder suggestions, and saves, edits and
 * deletes of purchases, purchase orders and selling prices. Read methods build SQL text from
 * caller values, usually doubling single quotes inside literals. They then either map rows with
 * Dapper on the injected context's connection or walk an FbDataReader on the connection returned
 * by the static Conn property. Most writes call stored procedures whose parameters come from a
 * PembelianDB object or from the first row of a DataTable, and report the outcome as a status
 * string, a Pesan or a 1/0 result instead of throwing. Code and barcode lookups run in stages: a
 * first query resolves the item code, unit id and price status, and a later query fetches the
 * priced line only when all three are set.
 */
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MobileService.Model.Context;
using MobileService.Helper;
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using CymeNo.Helper;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IPembelianRepository. Apart from the injected context it keeps no state between
    /// calls. Only PerbaikanStokPembelian opens its own connection and transaction; every other
    /// method runs its commands one at a time on an existing connection, so a multi-command method
    /// such as SimpanUbahHargaJual is not atomic.
    /// </summary>
    public class PembelianRepository : IPembelianRepository
    {
        /// <summary>
        /// Used only by the Dapper-based methods (GetAllPembelian, GetByNamePembelian,
        /// GetDetailPembelian, HapusPembelian) through its Conn member; every FbCommand-based
        /// method goes through the static Conn property instead.
        /// </summary>
        private IDbContextFbird _context;

        /// <summary>
        /// Stores the context without checking it; a null context only surfaces as a
        /// NullReferenceException when one of the Dapper-based methods first touches _context.Conn.
        /// </summary>
        public PembelianRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Evaluated again on every access by asking DBConnection.GetInstance() for a connection.
        /// The methods here assign it to commands and adapters but never call Open, Close or
        /// Dispose on it, so whatever GetConnection returns must already be usable for
        /// ExecuteReader and ExecuteNonQuery.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Lists active purchases in a date range, excluding transactions whose jenistransaksi name
        /// is 'PEMBELIAN MITRA', optionally followed by purchase returns as negative rows. Filters
        /// for operator, supplier and warehouse are built by QueryHelper and appended verbatim; the
        /// cash/credit filter comes from GetJenisTransaksi. Every failure is rethrown as a plain
        /// Exception carrying only the original message.
        /// </summary>
        public IList<Pembelian> GetAllPembelian(string tglAwal, string tglAkhir, string Supplier, string Operator, string Tipetransaksi, string Jenistransaksi, string Gudang)
        {
            // Callers send dates with '_' where '/' belongs, so the separators are turned back
            // into slashes before the value goes into a quoted SQL literal. Single quotes are
            // doubled so the text stays inside that literal.
            tglAwal = tglAwal.Replace("_", "/").Replace("'", "''");
            tglAkhir = tglAkhir.Replace("_", "/").Replace("'", "''");
            List<Pembelian> list = new List<Pembelian>();
            try
            {
                // The upper-cased inputs are handed to QueryHelper, and the returned fragments are
                // pasted directly after the date condition. Each fragment therefore has to be
                // either empty or a complete condition starting with its own 'and'. "p" is passed
                // as the alias of the purchase table used in the first half of the query.
                string operatorP = QueryHelper.GetOperator(Operator.ToUpper(), "p");
                // A separate operator fragment is needed for the return half, because that half
                // names its table rp instead of p.
                string operatorRp = QueryHelper.GetOperatorRp(Operator.ToUpper());
                string supplier = QueryHelper.GetSupplier(Supplier.ToUpper());
                // The gudang and supplier fragments are appended to both halves of the union. They
                // can only refer to aliases that both halves define, namely g and sp.
                string gudang = QueryHelper.GetGudang(Gudang.ToUpper());
                // GetJenisTransaksi compares the raw, case-sensitive value: "KREDIT" gives " and
                // p.statuspembelian in (1) ", "TUNAI" gives "in (0)", and anything else, including
                // lower-case input, gives "in (0,1)".
                string jenisTransaksi = " and p.statuspembelian in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
                // Both sides are upper-cased, so any casing of "tanpa retur" suppresses the
                // returns and any other value appends them. The return select must list the same
                // number of columns, in the same order, as the purchase select. In a return row,
                // statuspembelian is -1, total is negated, tunai is negated only when statusretur
                // = 2 (the value GetJenisRetur maps to KEMBALI UANG), and kredit, bayar and
                // uangmukaorder are 0. Plain UNION collapses the duplicate rows created by the
                // join to detailreturpembelian.
                string retur = Tipetransaksi.ToUpper() == "tanpa retur".ToUpper() ? string.Empty : " union select rp.tanggal, rp.nomor, rp.nobukti, rp.kodetransaksi, sp.kode, sp.nama, -1 as statuspembelian, case when rp.statusretur = 2 then rp.totalharga * -1 else 0 end as tunai, 0 as kredit, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser, coalesce(k.nama, '-') as namakas, 0 as uangmukaorder from returpembelian rp inner join detailreturpembelian drp on (drp.nomorreturpembelian = rp.nomor) inner join supplier sp on(sp.kode = rp.kodesupplier) inner join gudang g on (g.kode = rp.kodegudang) INNER JOIN jenistransaksi JT ON (JT.kode = rP.kodetransaksi) left outer join kas k on rp.kodekas = k.kode where JT.nama <> 'PEMBELIAN MITRA' and rp.statusaktif = 1 and rp.tanggal between '" + tglAwal + "' and '" + tglAkhir + " 23:59:59' " + operatorRp + gudang + supplier + " ";
                // Every branch of the bayar CASE computes (totalharga - kredit) + kartukredit +
                // kartudebit. For example, totalharga 1000, kredit 400, kartukredit 100 and
                // kartudebit 0 give bayar 700. The end date gets " 23:59:59" appended so purchases
                // made during the last day are included.
                string qry = "select * from(select p.tanggal, p.nomor, p.nobukti, p.kodetransaksi, sp.kode, sp.nama, p.statuspembelian as statuspembelian, p.tunai, p.kredit, p.totalharga as total, case when p.statuspembelian = 1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser, coalesce(k.nama, '-') as namakas, p.uangmukaorder from pembelian p inner join supplier sp on (sp.kode = p.kodesupplier) inner join gudang g on (g.kode = p.kodegudang) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) left outer join kas k on p.kodekas = k.kode where JT.nama <> 'PEMBELIAN MITRA' and p.statusaktif = 1 " + jenisTransaksi + " and p.tanggal between '" + tglAwal + "' and '" + tglAkhir + " 23:59:59' " + operatorP + gudang + supplier + retur + ")";
                // Dapper maps result columns to Pembelian properties by name, so renaming a column
                // alias in the SQL breaks the mapping silently. The buffered flag (true) reads all
                // rows before ToList.
                list = _context.Conn.Query<Pembelian>(qry, null, null, true, null, null).ToList<Pembelian>();
            }
            catch (Exception ex)
            {
                // Only the message survives, so callers cannot catch provider-specific exception
                // types or see the inner stack.
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Searches purchases (statuspembelian other than 2) and all active purchase returns by a
        /// fragment of the supplier name within a date range, ordered by date. Return rows carry
        /// negative totals, and their tunai is negative only when statusretur = 2.
        /// </summary>
        public IList<Pembelian> GetByNamePembelian(string name, string tglAwal, string tglAkhir)
        {
            // Only the separators are converted here; the quote doubling for these dates happens
            // in the string.Format call below.
            tglAwal = tglAwal.Replace("_", "/");
            tglAkhir = tglAkhir.Replace("_", "/");
            List<Pembelian> list = new List<Pembelian>();
            try
            {
                // Placeholders: {0} is the upper-cased name fragment, {1} the start date and {2}
                // the end date, which gets " 23:59:59" appended. The outer WHERE filters the
                // unioned derived table, so purchases and returns are both matched by supplier
                // name and date.
                string qry = "\r\n\t\t\t\t\t\t\tselect\r\n\t\t\t\t\t\t\t\ttanggal,\r\n\t\t\t\t\t\t\t\tnobukti,\r\n\t\t\t\t\t\t\t\tkode,\r\n\t\t\t\t\t\t\t\tcase when nama is null then\r\n\t\t\t\t\t\t\t\t\t'SUPPLIER'\r\n\t\t\t\t\t\t\t\telse\r\n\t\t\t\t\t\t\t\t\tnama\r\n\t\t\t\t\t\t\t\tend as nama,\r\n\t\t\t\t\t\t\t\ttunai,\r\n\t\t\t\t\t\t\t\tkredit,\r\n\t\t\t\t\t\t\t\ttotal\r\n\t\t\t\t\t\t\tfrom (\r\n\t\t\t\t\t\t\t\tselect\r\n\t\t\t\t\t\t\t\t\tp.tanggal,\r\n\t\t\t\t\t\t\t\t\tp.nobukti,\r\n\t\t\t\t\t\t\t\t\tsp.kode,\r\n\t\t\t\t\t\t\t\t\tsp.nama,\r\n\t\t\t\t\t\t\t\t\tp.tunai,\r\n\t\t\t\t\t\t\t\t\tp.kredit,\r\n\t\t\t\t\t\t\t\t\tp.totalharga as total\r\n\t\t\t\t\t\t\t\tfrom pembelian p\r\n\t\t\t\t\t\t\t\tinner join supplier sp on(sp.kode= p.kodesupplier)\r\n\t\t\t\t\t\t\t\twhere\r\n\t\t\t\t\t\t\t\t\tp.statusaktif = 1\r\n\t\t\t\t\t\t\t\t\tand p.statuspembelian <> 2\r\n\t\t\t\t\t\t\t\tunion\r\n\t\t\t\t\t\t\t\tselect\r\n\t\t\t\t\t\t\t\t\trp.tanggal,\r\n\t\t\t\t\t\t\t\t\trp.nobukti,\r\n\t\t\t\t\t\t\t\t\tsp.kode,\r\n\t\t\t\t\t\t\t\t\tsp.nama,\r\n\t\t\t\t\t\t\t\t\tcase when rp.statusretur = 2 then\r\n\t\t\t\t\t\t\t\t\t\trp.totalharga * -1\r\n\t\t\t\t\t\t\t\t\telse\r\n\t\t\t\t\t\t\t\t\t\t0\r\n\t\t\t\t\t\t\t\t\tend as tunai,\r\n\t\t\t\t\t\t\t\t\t0 as kredit,\r\n\t\t\t\t\t\t\t\t\trp.totalharga * -1 as total\r\n\t\t\t\t\t\t\t\tfrom returpembelian rp\r\n\t\t\t\t\t\t\t\tinner join supplier sp on(sp.kode= rp.kodesupplier)\r\n\t\t\t\t\t\t\t\twhere rp.statusaktif = 1 \r\n\t\t\t\t\t\t\t) \r\n                            where upper(nama) like '%{0}%'\r\n\t\t\t\t\t\t\tAND tanggal between '{1}' AND '{2} 23:59:59'\r\n                            order by tanggal";
                // The name is upper-cased to match upper(nama). An empty name gives the pattern
                // '%%', which matches every row whose supplier name is not null.
                qry = string.Format(qry, name.ToUpper().Replace("'", "''"), tglAwal.Replace("'", "''"), tglAkhir.Replace("'", "''"));
                list = _context.Conn.Query<Pembelian>(qry, null, null, true, null, null).ToList<Pembelian>();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Returns one row per detail line of an active, non-status-2 purchase, together with the
        /// supplier's name, address and phone. The argument is compared with p.nomor, not
        /// p.nobukti, so callers must pass the internal purchase number.
        /// </summary>
        public IList<DetailPembelian> GetDetailPembelian(string nobukti)
        {
            List<DetailPembelian> list = new List<DetailPembelian>();
            try
            {
                // Left joins keep a purchase without detail lines as one row with null item
                // columns. statuspembelian is turned into text: 1 becomes 'KREDIT' and every other
                // value 'TUNAI'. tunai adds the card payments to cash, and serial is always an
                // empty string in this query.
                string qry = "select p.nobukti, sp.nama as namasupplier, sp.alamat, sp.telp,\r\n\t\t\t\t\t\t\tcase when p.statuspembelian = 1 then 'KREDIT' else 'TUNAI' end as statuspembelian,\r\n\t\t\t\t\t\t\tp.tanggal, p.jatuhtempo, p.subtotal, p.potonganrp, p.ppnrp, p.biayalain, p.totalharga,\r\n\t\t\t\t\t\t\t(p.tunai + p.kartukredit + p.kartudebit) as tunai, p.kredit, p.kodeuser,\r\n\t\t\t\t\t\t\tb.nama, '' as serial, dp.jumlah, sb.nama as satuan, dp.hargabeli as harga,\r\n\t\t\t\t\t\t\tdp.diskontotal, dp.jumlahharga\r\n\t\t\t\t\t\t\tfrom pembelian p\r\n\t\t\t\t\t\t\tleft outer join supplier sp on(sp.kode= p.kodesupplier)\r\n\t\t\t\t\t\t\tleft outer join detailpembelian dp on(dp.nomorpembelian = p.nomor)\r\n\t\t\t\t\t\t\tleft outer join barang b on(b.kode = dp.kodebarang)\r\n\t\t\t\t\t\t\tleft outer join satuanbarang sb on(sb.id = dp.idsatuan)\r\n\t\t\t\t\t\t\twhere p.statusaktif = 1 and p.statuspembelian <> 2 and p.nomor = '{0}'";
                qry = string.Format(qry, nobukti.Replace("'", "''"));
                list = _context.Conn.Query<DetailPembelian>(qry, null, null, true, null, null).ToList<DetailPembelian>();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Deletes a purchase through the hapuspembelian procedure, passing the number and the user
        /// code. Returns 1 when the call raises no exception and 0 otherwise; the exception itself
        /// is discarded, so callers cannot tell why it failed.
        /// </summary>
        public int HapusPembelian(string nobukti, string kodeuser)
        {
            int result = 0;
            try
            {
                string qry = "EXECUTE procedure hapuspembelian('{0}', '{1}')";
                qry = string.Format(qry, nobukti.Replace("'", "''"), kodeuser.Replace("'", "''"));
                // Dapper's Query is used only to execute the procedure; its result is neither
                // enumerated further nor kept.
                _context.Conn.Query<Pembelian>(qry, null, null, true, null, null);
                result = 1;
            }
            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// Item search for purchase entry, matching a text fragment against name, code or barcode
        /// of active items with statusbarang = 1. Up to 300 rows are returned unless SemuaData is
        /// true. Two settings pick one of four queries: multi-unit mode gives one row per unit from
        /// detailsatuan, with prices and stock scaled by ds.nilai, and the Gudang criterion changes
        /// where the warehouse condition goes. Failures are rethrown with the message only.
        /// </summary>
        public IList<CariBPembelianDT> GetCBPembelian(bool SemuaData, string NamaCari, string KodeGudang, string enumPencarian, string ComboKriteria2, string ComboTextKriteria1, int defaultPembelianSatuanBeli, int defaultBarangTampilkanMultiSatuanPadaPencarian)
        {
            List<CariBPembelianDT> list = new List<CariBPembelianDT>();
            // Firebird's "first 300" caps the row count; an empty string removes the cap.
            string firstData = SemuaData ? string.Empty : "first 300 ";
            try
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.Connection = Conn;
                    // The same upper-cased, quote-doubled term is tested against name, code and
                    // barcode with LIKE '%term%'. An empty term matches every item whose name,
                    // code or barcode is non-null.
                    string where = " (upper(barang.Nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or upper(barang.kode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or upper(barang.barcode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%') ";
                    // Multi-unit mode is on when the setting equals the value
                    // PengaturanHelper.EnumStatusYaTidak returns for "Ya".
                    if (defaultBarangTampilkanMultiSatuanPadaPencarian == PengaturanHelper.EnumStatusYaTidak("Ya"))
                    {
                        // When searching by warehouse, the criterion has to go inside the stock
                        // subqueries, because alias g exists only there. GetKriteria1 produces
                        // exactly such a "g.kodegudang" fragment for the Gudang case.
                        if (enumPencarian == "Gudang")
                        {
                            // GetKriteria1 returns empty text for "SEMUA", and in that case the
                            // caller's KodeGudang is used instead. Either way the result is pasted
                            // into the format string itself, so a '{' or '}' in it makes
                            // string.Format throw.
                            string kriteriaGudang = (GetKriteria1(enumPencarian, ComboTextKriteria1) == string.Empty) ? (" and g.kodegudang = '" + KodeGudang.Replace("'", "''") + "' ") : GetKriteria1(enumPencarian, ComboTextKriteria1);
                            // Prices are multiplied and stock divided by the unit's ds.nilai. For
                            // example, a base hargabeli1 of 500 with nilai 12 shows 6000, and 36
                            // in stock shows 3. A missing stock row yields 0. Rows are sorted by
                            // name and then by ascending ds.nilai.
                            fbCommand.CommandText = string.Format("Select " + firstData + " kode, barang.Nama, sb.nama as namasatuan, ds.nilai * barang.hargabeli1 as hargabeli1, ds.nilai * barang.hargabeli2 as hargabeli2, case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + ") / ds.nilai  end as Jumlah, ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, barang.jumlahorder/ds.nilai as jumlahorder, barang.keterangan from barang inner join detailsatuan ds on (ds.kodebarang=barang.kode) inner join satuanbarang sb on(sb.id = ds.idsatuan) where {0} and statusbarang = 1 and statusaktif = 1 order by barang.nama, ds.nilai ", where);
                        }
                        else
                        {
                            // Here the warehouse in the stock subquery is always KodeGudang, and
                            // the other criteria (Tipe, Jenis, Merk, Rak, Supplier) from
                            // GetKriteria1 fill {1} in the outer WHERE, where they refer to barang
                            // columns.
                            fbCommand.CommandText = string.Format("Select " + firstData + " kode, barang.Nama, sb.nama as namasatuan, ds.nilai * barang.hargabeli1 as hargabeli1, ds.nilai * barang.hargabeli2 as hargabeli2, case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode and g.kodegudang = '" + KodeGudang.Replace("'", "''") + "') is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode and g.kodegudang = '" + KodeGudang.Replace("'", "''") + "') / ds.nilai end as Jumlah, ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, barang.jumlahorder/ds.nilai as jumlahorder, barang.keterangan from barang inner join detailsatuan ds on (ds.kodebarang=barang.kode) inner join satuanbarang sb on(sb.id = ds.idsatuan) where {0} and statusbarang = 1 and statusaktif = 1  {1} order by barang.nama, ds.nilai ", where, GetKriteria1(enumPencarian, ComboTextKriteria1));
                        }
                    }
                    else
                    {
                        // Single-unit mode: the item's base unit from barang.idsatuan, with no
                        // join to detailsatuan.
                        if (enumPencarian == "Gudang")
                        {
                            string kriteriaGudang = (GetKriteria1(enumPencarian, ComboTextKriteria1) == string.Empty) ? (" and g.kodegudang = '" + KodeGudang.Replace("'", "''") + "' ") : GetKriteria1(enumPencarian, ComboTextKriteria1);
                            // The "1 *" and "/ 1" keep the same column names and shapes as the
                            // multi-unit queries, so the single reader mapping below serves all
                            // four variants.
                            fbCommand.CommandText = string.Format("Select " + firstData + " kode, barang.Nama, sb.nama as namasatuan, 1 * barang.hargabeli1 as hargabeli1, 1 * barang.hargabeli2 as hargabeli2, case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + ") / 1  end as Jumlah, barang.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, barang.jumlahorder as jumlahorder, barang.keterangan from barang inner join satuanbarang sb on(sb.id = barang.idsatuan) where {0} and statusbarang = 1 and statusaktif = 1 order by barang.nama ", where);
                        }
                        else
                        {
                            fbCommand.CommandText = string.Format("Select " + firstData + " kode, barang.Nama, sb.nama as namasatuan, 1 * barang.hargabeli1 as hargabeli1, 1 * barang.hargabeli2 as hargabeli2, case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode and g.kodegudang = '" + KodeGudang.Replace("'", "''") + "') is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode and g.kodegudang = '" + KodeGudang.Replace("'", "''") + "') / 1 end as Jumlah, barang.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, barang.jumlahorder as jumlahorder, barang.keterangan from barang inner join satuanbarang sb on(sb.id = barang.idsatuan) where {0} and statusbarang = 1 and statusaktif = 1  {1} order by barang.nama", where, GetKriteria1(enumPencarian, ComboTextKriteria1));
                        }
                    }
                    // Each row becomes one CariBPembelianDT; every DBNull is replaced by a default
                    // before conversion.
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        while (fbDataReader.Read())
                        {
                            // Numbers are parsed with double.Parse in the current culture from the
                            // provider's ToString output. Jumlah and JumlahOrder are rounded to 3
                            // decimals and kept as strings, for example 2.08333 becomes "2.083". A
                            // null StatusHargaJual defaults to 1, while a null price defaults to
                            // 0.
                            CariBPembelianDT item = new CariBPembelianDT
                            {
                                Kode = ((fbDataReader["Kode"] is DBNull) ? string.Empty : fbDataReader["Kode"].ToString()),
                                NamaBarang = ((fbDataReader["Nama"] is DBNull) ? string.Empty : fbDataReader["Nama"].ToString()),
                                Satuan = ((fbDataReader["namasatuan"] is DBNull) ? string.Empty : fbDataReader["namasatuan"].ToString()),
                                Hpp = ((fbDataReader["hargabeli1"] is DBNull) ? 0.0 : double.Parse(fbDataReader["hargabeli1"].ToString())),
                                Harga = ((fbDataReader["hargabeli2"] is DBNull) ? 0.0 : double.Parse(fbDataReader["hargabeli2"].ToString())),
                                JumlahOrder = ((fbDataReader["JumlahOrder"] is DBNull) ? "0" : Math.Round(double.Parse(fbDataReader["JumlahOrder"].ToString()), 3).ToString()),
                                Jumlah = ((fbDataReader["Jumlah"] is DBNull) ? "0" : Math.Round(double.Parse(fbDataReader["Jumlah"].ToString()), 3).ToString()),
                                IDSatuan = ((fbDataReader["IDSatuan"] is DBNull) ? string.Empty : fbDataReader["IDSatuan"].ToString()),
                                StatusHargaJual = ((fbDataReader["StatusHargaJual"] is DBNull) ? 1 : int.Parse(fbDataReader["StatusHargaJual"].ToString())),
                                Rak = ((fbDataReader["namarak"] is DBNull) ? string.Empty : fbDataReader["namarak"].ToString()),
                                Supplier = ((fbDataReader["namasupplier"] is DBNull) ? string.Empty : fbDataReader["namasupplier"].ToString()),
                                Barcode = ((fbDataReader["barcode"] is DBNull) ? string.Empty : fbDataReader["barcode"].ToString()),
                                Keterangan = ((fbDataReader["Keterangan"] is DBNull) ? string.Empty : fbDataReader["Keterangan"].ToString())
                            };
                            list.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including a FormatException from string.Format or a parse
                // error, in a new Exception carrying only the message.
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Turns a search kind and its chosen text into an extra WHERE fragment beginning with "
        /// and ", or an empty string. "SEMUA" returns empty for every kind before the switch runs,
        /// and any kind not listed also returns empty. For Rak, Supplier and Gudang the text is
        /// first resolved to a code by another repository, and that code is inserted as returned.
        /// </summary>
        private static string GetKriteria1(string enumPencarian, string xText)
        {
            if (xText == "SEMUA")
            {
                return string.Empty;
            }
            string result;
            switch (enumPencarian)
            {
                case "Tipe":
                    // Only the exact text "BARANG" adds the statusbarang condition; every other
                    // Tipe value adds nothing.
                    if (xText == "BARANG")
                    {
                        result = " and statusbarang = 1 ";
                        return result;
                    }
                    result = string.Empty;
                    return result;
                case "Jenis":
                    // Exact "SEMUA" has already returned above, so this Replace only strips
                    // "SEMUA" when it appears inside longer text before the name is matched.
                    result = GetJenisBarang(xText.Replace("SEMUA", string.Empty), "barang");
                    return result;
                case "Merk":
                    result = GetMerkBarang(xText.Replace("SEMUA", string.Empty), "barang");
                    return result;
                case "Rak":
                    // The rack text is upper-cased and resolved to an id by
                    // BarangJasaRepository.GetIDRak, then compared with upper(barang.idrak).
                    result = " and upper(barang.idrak) = '" + BarangJasaRepository.GetIDRak(xText.ToUpper()) + "' ";
                    return result;
                case "Supplier":
                    result = " and barang.kodesupplier = '" + SupplierRepository.GetSupplierKode(xText.ToUpper()) + "' ";
                    return result;
                case "Gudang":
                    // This fragment uses alias g, which exists only inside the detailgudang
                    // subqueries of GetCBPembelian. It is valid only where that method places it.
                    result = " and g.kodegudang = '" + GudangRepository.GetGudangKode(xText.ToUpper()) + "' ";
                    return result;
            }
            result = string.Empty;
            return result;
        }
        /// <summary>
        /// Builds an exact, case-insensitive match on a category name for the table alias given in
        /// _param. For example, ("Minuman", "barang") gives " AND UPPER(barang.NAMAJENIS)='MINUMAN'
        /// ". An empty name gives no condition.
        /// </summary>
        public static string GetJenisBarang(string _JenisBarang, string _param)
        {
            if (_JenisBarang != string.Empty)
            {
                return string.Format(" AND UPPER({0}.NAMAJENIS)='{1}' ", _param, _JenisBarang.ToUpper().Replace("'", "''"));
            }
            return string.Empty;
        }

        /// <summary>
        /// Same as GetJenisBarang but on NAMAMERK. For example, ("abc", "barang") gives " AND
        /// UPPER(barang.NAMAMERK)='ABC' ", and an empty name gives an empty string.
        /// </summary>
        public static string GetMerkBarang(string _MerkBarang, string _param)
        {
            if (_MerkBarang != string.Empty)
            {
                return string.Format(" AND UPPER({0}.NAMAMERK)='{1}' ", _param, _MerkBarang.ToUpper().Replace("'", "''"));
            }
            return string.Empty;
        }


        /// <summary>
        /// Stock-count lookup: resolves one item by exact code or barcode, then returns at most one
        /// line with the warehouse stock converted to the barcode's unit and a purchase price
        /// chosen by the price setting. An empty list means the item was not found, had no unit or
        /// had a zero price status.
        /// </summary>
        public IList<PembelianDT> GetKodeOrBarcodeStokOpname(string Kode, string KodeGudang, int defaultBarangTampilHargaPokok)
        {
            List<PembelianDT> list = new List<PembelianDT>();
            try
            {
                // The query starts from detailbarcode, so an item matched only through
                // barang.barcode is still returned only if it has at least one detailbarcode row.
                // The code is compared exactly as text, while both barcodes are compared
                // upper-cased. With several matches, the first by name wins.
                string cmdText = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and(cast(b.kode as varchar(100)) = '" + Kode.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "') order by B.nama";
                string kodeBarang = string.Empty;
                int idSatuan = 0;
                int statusHargaJual = 0;
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.Connection = Conn;
                    fbCommand.CommandText = cmdText;
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        if (fbDataReader.Read())
                        {
                            kodeBarang = ((fbDataReader["Kode"] is DBNull) ? string.Empty : fbDataReader["Kode"].ToString());
                            // The (int) cast requires the provider to return an Int32 for this
                            // column; another numeric type would throw InvalidCastException, which
                            // becomes the message-only exception below.
                            idSatuan = ((fbDataReader["IdSatuan"] is DBNull) ? 0 : ((int)fbDataReader["IdSatuan"]));
                            // A null price status counts as 0, and 0 stops the lookup at the check
                            // below.
                            statusHargaJual = ((fbDataReader["statushargajual"] is DBNull) ? 0 : int.Parse(fbDataReader["statushargajual"].ToString()));
                        }
                    }
                }
                // All three values from the first query must be set; otherwise no second query
                // runs and the empty list is returned.
                if (kodeBarang != string.Empty && idSatuan != 0 && statusHargaJual != 0)
                {
                    using (FbCommand fbCommand2 = new FbCommand())
                    {
                        fbCommand2.Connection = Conn;
                        // When the setting equals PengaturanHelper's "HargaBeliRataRata" value,
                        // the price comes from hargabeli1; otherwise it comes from hargabeli2.
                        if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                        {
                            // The stock is taken from the detailgudang row in the item's base unit
                            // and divided by the chosen unit's nilai, then cast to numeric(15,3).
                            // For example, 25 in stock with nilai 12 gives 2.083. The inner join
                            // drops the item when that warehouse has no stock row. The discount
                            // and total columns are the fixed text '0'.
                            fbCommand2.CommandText = "Select first 1 b.kode, b.nama, cast(dg.jumlah/ds.nilai as numeric(15, 3)) as jumlah, sb.nama as Satuan, b.hargabeli1 as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) inner join detailgudang dg on(dg.kodebarang = b.kode and dg.idsatuan = b.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' and dg.kodegudang = '" + KodeGudang.Replace("'", "''") + "' ";
                        }
                        else
                        {
                            fbCommand2.CommandText = "Select first 1 b.kode, b.nama, cast(dg.jumlah/ds.nilai as numeric(15, 3)) as jumlah, sb.nama as Satuan, b.hargabeli2 as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) inner join detailgudang dg on(dg.kodebarang = b.kode and dg.idsatuan = b.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' and dg.kodegudang = '" + KodeGudang.Replace("'", "''") + "' ";
                        }
                        // Only the item code is a bound parameter; the unit id and warehouse code
                        // are written into the SQL text.
                        fbCommand2.Parameters.AddWithValue("@KodeBarang", kodeBarang);
                        using (FbDataReader fbDataReader2 = fbCommand2.ExecuteReader())
                        {
                            if (fbDataReader2.Read())
                            {
                                PembelianDT pembelianDT = new PembelianDT();
                                pembelianDT.Kode = ((fbDataReader2["Kode"] is DBNull) ? string.Empty : fbDataReader2["Kode"].ToString());
                                pembelianDT.Nama = ((fbDataReader2["Nama"] is DBNull) ? string.Empty : fbDataReader2["Nama"].ToString());
                                pembelianDT.Jumlah = ((fbDataReader2["Jumlah"] is DBNull) ? string.Empty : fbDataReader2["Jumlah"].ToString());
                                pembelianDT.Satuan = ((fbDataReader2["Satuan"] is DBNull) ? string.Empty : fbDataReader2["Satuan"].ToString());
                                pembelianDT.HargaBeli = ((fbDataReader2["HargaBeli"] is DBNull) ? string.Empty : fbDataReader2["HargaBeli"].ToString());
                                pembelianDT.DiskonPersen = ((fbDataReader2["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader2["DiskonPersen"].ToString());
                                pembelianDT.DiskonRp = ((fbDataReader2["DiskonRp"] is DBNull) ? string.Empty : fbDataReader2["DiskonRp"].ToString());
                                pembelianDT.JumlahHarga = ((fbDataReader2["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader2["JumlahHarga"].ToString());
                                pembelianDT.Berat = ((fbDataReader2["Berat"] is DBNull) ? string.Empty : fbDataReader2["Berat"].ToString());
                                pembelianDT.IDSatuan = ((fbDataReader2["IDSatuan"] is DBNull) ? string.Empty : fbDataReader2["IDSatuan"].ToString());
                                pembelianDT.KodePegawai = ((fbDataReader2["KodePegawai"] is DBNull) ? string.Empty : fbDataReader2["KodePegawai"].ToString());
                                // StatusPajak is true only when the column's text is exactly "1";
                                // null or any other value gives false.
                                pembelianDT.StatusPajak = (((fbDataReader2["StatusPajak"] is DBNull) ? 0 : ((fbDataReader2["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                                list.Add(pembelianDT);
                            }
                            else
                            {
                                // Runs when the previous query returned no row, and maps any row
                                // it finds the same way.
                                using (FbCommand fbCommand3 = new FbCommand())
                                {
                                    fbCommand3.Connection = Conn;
                                    if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                                    {
                                        fbCommand3.CommandText = "Select first 1 b.kode, b.nama, cast(dg.jumlah/ds.nilai as numeric(15, 3)) as jumlah, sb.nama as Satuan, b.hargabeli1 as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) inner join detailgudang dg on(dg.kodebarang = b.kode and dg.idsatuan = b.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' and dg.kodegudang = '" + KodeGudang.Replace("'", "''") + "' ";
                                    }
                                    else
                                    {
                                        fbCommand3.CommandText = "Select first 1 b.kode, b.nama, cast(dg.jumlah/ds.nilai as numeric(15, 3)) as jumlah, sb.nama as Satuan, b.hargabeli2 as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) inner join detailgudang dg on(dg.kodebarang = b.kode and dg.idsatuan = b.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' and dg.kodegudang = '" + KodeGudang.Replace("'", "''") + "' ";
                                    }
                                    fbCommand3.Parameters.AddWithValue("@KodeBarang", kodeBarang);
                                    using (FbDataReader fbDataReader3 = fbCommand3.ExecuteReader())
                                    {
                                        if (fbDataReader3.Read())
                                        {
                                            PembelianDT pembelianDT2 = new PembelianDT();
                                            pembelianDT2.Kode = ((fbDataReader3["Kode"] is DBNull) ? string.Empty : fbDataReader3["Kode"].ToString());
                                            pembelianDT2.Nama = ((fbDataReader3["Nama"] is DBNull) ? string.Empty : fbDataReader3["Nama"].ToString());
                                            pembelianDT2.Jumlah = ((fbDataReader3["Jumlah"] is DBNull) ? string.Empty : fbDataReader3["Jumlah"].ToString());
                                            pembelianDT2.Satuan = ((fbDataReader3["Satuan"] is DBNull) ? string.Empty : fbDataReader3["Satuan"].ToString());
                                            pembelianDT2.HargaBeli = ((fbDataReader3["HargaBeli"] is DBNull) ? string.Empty : fbDataReader3["HargaBeli"].ToString());
                                            pembelianDT2.DiskonPersen = ((fbDataReader3["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader3["DiskonPersen"].ToString());
                                            pembelianDT2.DiskonRp = ((fbDataReader3["DiskonRp"] is DBNull) ? string.Empty : fbDataReader3["DiskonRp"].ToString());
                                            pembelianDT2.JumlahHarga = ((fbDataReader3["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader3["JumlahHarga"].ToString());
                                            pembelianDT2.Berat = ((fbDataReader3["Berat"] is DBNull) ? string.Empty : fbDataReader3["Berat"].ToString());
                                            pembelianDT2.IDSatuan = ((fbDataReader3["IDSatuan"] is DBNull) ? string.Empty : fbDataReader3["IDSatuan"].ToString());
                                            pembelianDT2.KodePegawai = ((fbDataReader3["KodePegawai"] is DBNull) ? string.Empty : fbDataReader3["KodePegawai"].ToString());
                                            pembelianDT2.StatusPajak = (((fbDataReader3["StatusPajak"] is DBNull) ? 0 : ((fbDataReader3["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                                            list.Add(pembelianDT2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Purchase-entry lookup by exact code or barcode. It returns at most one priced line in
        /// the chosen unit, with jumlah fixed at 0 and the tax percentage included. No exception
        /// handling is done here, so database and parse errors reach the caller unchanged.
        /// </summary>
        public IList<PembelianDT> GetKodeOrBarcode(string Kode, string _IDSatuan, int defaultBarangTampilkanMultiSatuanPadaPencarian, string defaultPembelianTampilanHargaBeli)
        {
            List<PembelianDT> list = new List<PembelianDT>();
            string cmdText = string.Empty;
            // In multi-unit mode, the first query joins every unit of the item through
            // detailsatuan. Because it orders only by name, which unit's id comes first among the
            // item's units is not fixed.
            if (defaultBarangTampilkanMultiSatuanPadaPencarian == PengaturanHelper.EnumStatusYaTidak("Ya"))
            {
                cmdText = "select first 1 b.KODE,b.nama, ds.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join detailsatuan ds on(ds.kodebarang = b.kode) inner join satuanbarang sb on(sb.id = ds.idsatuan) where statusaktif = 1 and(cast(b.kode as varchar(100)) = '" + Kode.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "') order by B.nama";
            }
            else
            {
                // Otherwise the unit is the one stored on the matching detailbarcode row.
                cmdText = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and(cast(b.kode as varchar(100)) = '" + Kode.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "') order by B.nama";
            }
            string kodeBarang = string.Empty;
            int idSatuan = 0;
            int statusHargaJual = 0;
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.Connection = Conn;
                fbCommand.CommandText = cmdText;
                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    if (fbDataReader.Read())
                    {
                        kodeBarang = ((fbDataReader["Kode"] is DBNull) ? string.Empty : fbDataReader["Kode"].ToString());
                        // "0" means "use the unit found by the lookup"; any other value is parsed
                        // as the caller's unit id, and non-numeric text throws FormatException.
                        idSatuan = ((_IDSatuan == "0") ? ((fbDataReader["IdSatuan"] is DBNull) ? 0 : ((int)fbDataReader["IdSatuan"])) : int.Parse(_IDSatuan));
                        statusHargaJual = ((fbDataReader["statushargajual"] is DBNull) ? 0 : int.Parse(fbDataReader["statushargajual"].ToString()));
                    }
                }
            }
            // All three values must be set for the priced query to run; otherwise the list is
            // returned empty.
            if (kodeBarang != string.Empty && idSatuan != 0 && statusHargaJual != 0)
            {
                using (FbCommand fbCommand2 = new FbCommand())
                {
                    fbCommand2.Connection = Conn;
                    // Only the exact text "RataRata" selects hargabeli1; any other value uses
                    // hargabeli2.
                    if (defaultPembelianTampilanHargaBeli == "RataRata")
                    {
                        // The base price is scaled to the chosen unit: hargabeli1 500 with
                        // ds.nilai 12 gives 6000.
                        fbCommand2.CommandText = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, (b.hargabeli1 * ds.nilai) as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak, b.pajakpersen from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' ";
                    }
                    else
                    {
                        fbCommand2.CommandText = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, (b.hargabeli2 * ds.nilai) as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak, b.pajakpersen from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' ";
                    }
                    fbCommand2.Parameters.AddWithValue("@KodeBarang", kodeBarang);
                    using (FbDataReader fbDataReader2 = fbCommand2.ExecuteReader())
                    {
                        if (fbDataReader2.Read())
                        {
                            PembelianDT pembelianDT = new PembelianDT();
                            pembelianDT.Kode = ((fbDataReader2["Kode"] is DBNull) ? string.Empty : fbDataReader2["Kode"].ToString());
                            pembelianDT.Nama = ((fbDataReader2["Nama"] is DBNull) ? string.Empty : fbDataReader2["Nama"].ToString());
                            pembelianDT.Jumlah = ((fbDataReader2["Jumlah"] is DBNull) ? string.Empty : fbDataReader2["Jumlah"].ToString());
                            pembelianDT.Satuan = ((fbDataReader2["Satuan"] is DBNull) ? string.Empty : fbDataReader2["Satuan"].ToString());
                            pembelianDT.HargaBeli = ((fbDataReader2["HargaBeli"] is DBNull) ? string.Empty : fbDataReader2["HargaBeli"].ToString());
                            pembelianDT.DiskonPersen = ((fbDataReader2["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader2["DiskonPersen"].ToString());
                            pembelianDT.DiskonRp = ((fbDataReader2["DiskonRp"] is DBNull) ? string.Empty : fbDataReader2["DiskonRp"].ToString());
                            pembelianDT.JumlahHarga = ((fbDataReader2["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader2["JumlahHarga"].ToString());
                            pembelianDT.Berat = ((fbDataReader2["Berat"] is DBNull) ? string.Empty : fbDataReader2["Berat"].ToString());
                            pembelianDT.IDSatuan = ((fbDataReader2["IDSatuan"] is DBNull) ? string.Empty : fbDataReader2["IDSatuan"].ToString());
                            pembelianDT.KodePegawai = ((fbDataReader2["KodePegawai"] is DBNull) ? string.Empty : fbDataReader2["KodePegawai"].ToString());
                            // A null tax percentage becomes "0" instead of an empty string, unlike
                            // the other text fields.
                            pembelianDT.PajakPersen = ((fbDataReader2["PajakPersen"] is DBNull) ? "0" : fbDataReader2["PajakPersen"].ToString());
                            pembelianDT.StatusPajak = (((fbDataReader2["StatusPajak"] is DBNull) ? 0 : ((fbDataReader2["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                            list.Add(pembelianDT);
                        }
                        else
                        {
                            // Runs when the priced query returned no row. It reads ds.hargabeli,
                            // the price stored on the unit row itself, instead of scaling the
                            // item's base price.
                            using (FbCommand fbCommand3 = new FbCommand())
                            {
                                fbCommand3.Connection = Conn;
                                fbCommand3.CommandText = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, ds.hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak, b.pajakpersen from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' ";
                                fbCommand3.Parameters.AddWithValue("@KodeBarang", kodeBarang);
                                using (FbDataReader fbDataReader3 = fbCommand3.ExecuteReader())
                                {
                                    if (fbDataReader3.Read())
                                    {
                                        PembelianDT pembelianDT2 = new PembelianDT();
                                        pembelianDT2.Kode = ((fbDataReader3["Kode"] is DBNull) ? string.Empty : fbDataReader3["Kode"].ToString());
                                        pembelianDT2.Nama = ((fbDataReader3["Nama"] is DBNull) ? string.Empty : fbDataReader3["Nama"].ToString());
                                        pembelianDT2.Jumlah = ((fbDataReader3["Jumlah"] is DBNull) ? string.Empty : fbDataReader3["Jumlah"].ToString());
                                        pembelianDT2.Satuan = ((fbDataReader3["Satuan"] is DBNull) ? string.Empty : fbDataReader3["Satuan"].ToString());
                                        pembelianDT2.HargaBeli = ((fbDataReader3["HargaBeli"] is DBNull) ? string.Empty : fbDataReader3["HargaBeli"].ToString());
                                        pembelianDT2.DiskonPersen = ((fbDataReader3["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader3["DiskonPersen"].ToString());
                                        pembelianDT2.DiskonRp = ((fbDataReader3["DiskonRp"] is DBNull) ? string.Empty : fbDataReader3["DiskonRp"].ToString());
                                        pembelianDT2.JumlahHarga = ((fbDataReader3["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader3["JumlahHarga"].ToString());
                                        pembelianDT2.Berat = ((fbDataReader3["Berat"] is DBNull) ? string.Empty : fbDataReader3["Berat"].ToString());
                                        pembelianDT2.IDSatuan = ((fbDataReader3["IDSatuan"] is DBNull) ? string.Empty : fbDataReader3["IDSatuan"].ToString());
                                        pembelianDT2.KodePegawai = ((fbDataReader3["KodePegawai"] is DBNull) ? string.Empty : fbDataReader3["KodePegawai"].ToString());
                                        pembelianDT2.PajakPersen = ((fbDataReader3["PajakPersen"] is DBNull) ? "0" : fbDataReader3["PajakPersen"].ToString());
                                        pembelianDT2.StatusPajak = (((fbDataReader3["StatusPajak"] is DBNull) ? 0 : ((fbDataReader3["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                                        list.Add(pembelianDT2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Like GetKodeOrBarcode, but the unit always comes from the matching detailbarcode row,
        /// and the result carries no tax percentage. The first query has no DBNull guard on
        /// idsatuan.
        /// </summary>
        public IList<PembelianDT> GetKodeOrBarcodeKonversi(string Kode, string _IDSatuan, string IDJenisPelanggan, int defaultBarangTampilkanMultiSatuanPadaPencarian, string defaultPembelianTampilanHargaBeli)
        {
            List<PembelianDT> list = new List<PembelianDT>();
            string cmdText = string.Empty;
            cmdText = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and(cast(b.kode as varchar(100)) = '" + Kode.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "') order by B.nama";
            string kodeBarang = string.Empty;
            int idSatuan = 0;
            int statusHargaJual = 0;
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.Connection = Conn;
                fbCommand.CommandText = cmdText;
                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    if (fbDataReader.Read())
                    {
                        kodeBarang = ((fbDataReader["Kode"] is DBNull) ? string.Empty : fbDataReader["Kode"].ToString());
                        // Parsed without a DBNull check: a null idsatuan turns into empty text and
                        // int.Parse throws FormatException, which reaches the caller because this
                        // method has no try block.
                        idSatuan = int.Parse(fbDataReader["idsatuan"].ToString());
                        statusHargaJual = ((fbDataReader["statushargajual"] is DBNull) ? 0 : int.Parse(fbDataReader["statushargajual"].ToString()));
                    }
                }
            }
            // Same gate as the other lookups: a missing code, a unit id of 0 or a price status of
            // 0 returns an empty list.
            if (kodeBarang != string.Empty && idSatuan != 0 && statusHargaJual != 0)
            {
                using (FbCommand fbCommand2 = new FbCommand())
                {
                    fbCommand2.Connection = Conn;
                    if (defaultPembelianTampilanHargaBeli == "RataRata")
                    {
                        // The price is scaled by ds.nilai as in GetKodeOrBarcode. For example,
                        // hargabeli1 250 with nilai 4 gives 1000.
                        fbCommand2.CommandText = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, (b.hargabeli1 * ds.nilai) as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' ";
                    }
                    else
                    {
                        fbCommand2.CommandText = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, (b.hargabeli2 * ds.nilai) as hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' ";
                    }
                    fbCommand2.Parameters.AddWithValue("@KodeBarang", kodeBarang);
                    using (FbDataReader fbDataReader2 = fbCommand2.ExecuteReader())
                    {
                        if (fbDataReader2.Read())
                        {
                            PembelianDT pembelianDT = new PembelianDT();
                            pembelianDT.Kode = ((fbDataReader2["Kode"] is DBNull) ? string.Empty : fbDataReader2["Kode"].ToString());
                            pembelianDT.Nama = ((fbDataReader2["Nama"] is DBNull) ? string.Empty : fbDataReader2["Nama"].ToString());
                            pembelianDT.Jumlah = ((fbDataReader2["Jumlah"] is DBNull) ? string.Empty : fbDataReader2["Jumlah"].ToString());
                            pembelianDT.Satuan = ((fbDataReader2["Satuan"] is DBNull) ? string.Empty : fbDataReader2["Satuan"].ToString());
                            pembelianDT.HargaBeli = ((fbDataReader2["HargaBeli"] is DBNull) ? string.Empty : fbDataReader2["HargaBeli"].ToString());
                            pembelianDT.DiskonPersen = ((fbDataReader2["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader2["DiskonPersen"].ToString());
                            pembelianDT.DiskonRp = ((fbDataReader2["DiskonRp"] is DBNull) ? string.Empty : fbDataReader2["DiskonRp"].ToString());
                            pembelianDT.JumlahHarga = ((fbDataReader2["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader2["JumlahHarga"].ToString());
                            pembelianDT.Berat = ((fbDataReader2["Berat"] is DBNull) ? string.Empty : fbDataReader2["Berat"].ToString());
                            pembelianDT.IDSatuan = ((fbDataReader2["IDSatuan"] is DBNull) ? string.Empty : fbDataReader2["IDSatuan"].ToString());
                            pembelianDT.KodePegawai = ((fbDataReader2["KodePegawai"] is DBNull) ? string.Empty : fbDataReader2["KodePegawai"].ToString());
                            pembelianDT.StatusPajak = (((fbDataReader2["StatusPajak"] is DBNull) ? 0 : ((fbDataReader2["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                            list.Add(pembelianDT);
                        }
                        else
                        {
                            using (FbCommand fbCommand3 = new FbCommand())
                            {
                                fbCommand3.Connection = Conn;
                                // Runs when the priced query returned no row and takes the unit
                                // row's own ds.hargabeli, unscaled.
                                fbCommand3.CommandText = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, ds.hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @KodeBarang and ds.idsatuan = '" + idSatuan.ToString() + "' ";
                                fbCommand3.Parameters.AddWithValue("@KodeBarang", kodeBarang);
                                using (FbDataReader fbDataReader3 = fbCommand3.ExecuteReader())
                                {
                                    if (fbDataReader3.Read())
                                    {
                                        PembelianDT pembelianDT2 = new PembelianDT();
                                        pembelianDT2.Kode = ((fbDataReader3["Kode"] is DBNull) ? string.Empty : fbDataReader3["Kode"].ToString());
                                        pembelianDT2.Nama = ((fbDataReader3["Nama"] is DBNull) ? string.Empty : fbDataReader3["Nama"].ToString());
                                        pembelianDT2.Jumlah = ((fbDataReader3["Jumlah"] is DBNull) ? string.Empty : fbDataReader3["Jumlah"].ToString());
                                        pembelianDT2.Satuan = ((fbDataReader3["Satuan"] is DBNull) ? string.Empty : fbDataReader3["Satuan"].ToString());
                                        pembelianDT2.HargaBeli = ((fbDataReader3["HargaBeli"] is DBNull) ? string.Empty : fbDataReader3["HargaBeli"].ToString());
                                        pembelianDT2.DiskonPersen = ((fbDataReader3["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader3["DiskonPersen"].ToString());
                                        pembelianDT2.DiskonRp = ((fbDataReader3["DiskonRp"] is DBNull) ? string.Empty : fbDataReader3["DiskonRp"].ToString());
                                        pembelianDT2.JumlahHarga = ((fbDataReader3["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader3["JumlahHarga"].ToString());
                                        pembelianDT2.Berat = ((fbDataReader3["Berat"] is DBNull) ? string.Empty : fbDataReader3["Berat"].ToString());
                                        pembelianDT2.IDSatuan = ((fbDataReader3["IDSatuan"] is DBNull) ? string.Empty : fbDataReader3["IDSatuan"].ToString());
                                        pembelianDT2.KodePegawai = ((fbDataReader3["KodePegawai"] is DBNull) ? string.Empty : fbDataReader3["KodePegawai"].ToString());
                                        pembelianDT2.StatusPajak = (((fbDataReader3["StatusPajak"] is DBNull) ? 0 : ((fbDataReader3["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                                        list.Add(pembelianDT2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Saves a purchase through one of four stored procedures chosen by enumSimpan. The two
        /// final saves read back "retnomor" into Keterangan; the two held saves leave it empty. An
        /// unrecognised enumSimpan calls nothing yet still reports "Berhasil" with an empty
        /// Keterangan. Any exception is reported as Status "error" with its message instead of
        /// being thrown.
        /// </summary>
        public Pesan SimpanPembelianToko(PembelianDB Obj, string enumSimpan)
        {
            Pesan pesan = new Pesan();
            try
            {
                string keterangan = "";
                if (enumSimpan == "SimpanPembelian")
                {
                    using (FbCommand fbCommand = new FbCommand())
                    {
                        fbCommand.CommandText = "SIMPANPEMBELIANTOKO";
                        fbCommand.CommandType = CommandType.StoredProcedure;
                        fbCommand.Connection = Conn;
                        // AddWithValue takes the FbDbType as the initial value, and the .Value
                        // assignment then replaces it. Each parameter's type therefore follows the
                        // assigned .NET value, not the enum written here.
                        fbCommand.Parameters.AddWithValue("NomorTunda", FbDbType.Char).Value = Obj.NomorTunda;
                        fbCommand.Parameters.AddWithValue("NomorOrder", FbDbType.Char).Value = Obj.NomorOrder;
                        fbCommand.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                        fbCommand.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                        fbCommand.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                        fbCommand.Parameters.AddWithValue("KodeKartuDebit", FbDbType.Char).Value = Obj.KodeKartuDebit;
                        fbCommand.Parameters.AddWithValue("KodeKartuKredit", FbDbType.Char).Value = Obj.KodeKartuKredit;
                        fbCommand.Parameters.AddWithValue("KodeSopir", FbDbType.Char).Value = Obj.KodeSopir;
                        fbCommand.Parameters.AddWithValue("KodeSupplier", FbDbType.Char).Value = Obj.KodeSupplier;
                        fbCommand.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.KodeTransaksi;
                        fbCommand.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                        fbCommand.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                        // In a .NET custom format string '/' and ':' are replaced by the current
                        // culture's date and time separators. The procedure therefore receives
                        // this text in whatever separators the server culture uses.
                        fbCommand.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        fbCommand.Parameters.AddWithValue("JatuhTempo", FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        fbCommand.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                        fbCommand.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                        fbCommand.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                        fbCommand.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                        fbCommand.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                        fbCommand.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                        fbCommand.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                        fbCommand.Parameters.AddWithValue("UangMuka", FbDbType.Numeric).Value = Obj.UangMuka;
                        fbCommand.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                        // SaldoDeposit is passed only by this procedure and not by the three other
                        // variants.
                        fbCommand.Parameters.AddWithValue("SaldoDeposit", FbDbType.Numeric).Value = Obj.SaldoDeposit;
                        fbCommand.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                        fbCommand.Parameters.AddWithValue("KartuDebit", FbDbType.Numeric).Value = Obj.KartuDebit;
                        fbCommand.Parameters.AddWithValue("KartuKredit", FbDbType.Numeric).Value = Obj.KartuKredit;
                        fbCommand.Parameters.AddWithValue("StatusPembelian", FbDbType.SmallInt).Value = Obj.StatusPembelian;
                        fbCommand.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        fbCommand.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                        fbCommand.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        fbCommand.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                        // The procedure's parameter is named ItemJual, but it carries the purchase
                        // item text Obj.ItemBeli.
                        fbCommand.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemBeli;
                        // ItemSerial is sent only by the two toko procedures; the mitra variants
                        // do not take it.
                        fbCommand.Parameters.AddWithValue("ItemSerial", FbDbType.VarChar).Value = Obj.ItemSerial;
                        // Declared as a return value, so after ExecuteNonQuery its Value holds the
                        // procedure's result, which becomes Keterangan.
                        FbParameter fbParameter = fbCommand.Parameters.Add("retnomor", FbDbType.Char);
                        fbParameter.Direction = ParameterDirection.ReturnValue;
                        fbCommand.ExecuteNonQuery();
                        object value = fbParameter.Value;
                        keterangan = value.ToString();
                    }
                }
                else if (enumSimpan == "SimpanPembelianMitra")
                {
                    // The mitra save adds NomorKerjasamaMitra and omits SaldoDeposit and
                    // ItemSerial, but otherwise sends the same fields in the same order.
                    using (FbCommand fbCommand2 = new FbCommand())
                    {
                        fbCommand2.CommandText = "SIMPANPEMBELIANMITRA";
                        fbCommand2.CommandType = CommandType.StoredProcedure;
                        fbCommand2.Connection = Conn;
                        fbCommand2.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.Char).Value = Obj.NomorKerjasamaMitra;
                        fbCommand2.Parameters.AddWithValue("NomorTunda", FbDbType.Char).Value = Obj.NomorTunda;
                        fbCommand2.Parameters.AddWithValue("NomorOrder", FbDbType.Char).Value = Obj.NomorOrder;
                        fbCommand2.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                        fbCommand2.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                        fbCommand2.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                        fbCommand2.Parameters.AddWithValue("KodeKartuDebit", FbDbType.Char).Value = Obj.KodeKartuDebit;
                        fbCommand2.Parameters.AddWithValue("KodeKartuKredit", FbDbType.Char).Value = Obj.KodeKartuKredit;
                        fbCommand2.Parameters.AddWithValue("KodeSopir", FbDbType.Char).Value = Obj.KodeSopir;
                        fbCommand2.Parameters.AddWithValue("KodeSupplier", FbDbType.Char).Value = Obj.KodeSupplier;
                        fbCommand2.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.KodeTransaksi;
                        fbCommand2.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                        fbCommand2.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                        fbCommand2.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        fbCommand2.Parameters.AddWithValue("JatuhTempo", FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        fbCommand2.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                        fbCommand2.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                        fbCommand2.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                        fbCommand2.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                        fbCommand2.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                        fbCommand2.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                        fbCommand2.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                        fbCommand2.Parameters.AddWithValue("UangMuka", FbDbType.Numeric).Value = Obj.UangMuka;
                        fbCommand2.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                        fbCommand2.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                        fbCommand2.Parameters.AddWithValue("KartuDebit", FbDbType.Numeric).Value = Obj.KartuDebit;
                        fbCommand2.Parameters.AddWithValue("KartuKredit", FbDbType.Numeric).Value = Obj.KartuKredit;
                        fbCommand2.Parameters.AddWithValue("StatusPembelian", FbDbType.SmallInt).Value = Obj.StatusPembelian;
                        fbCommand2.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        fbCommand2.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                        fbCommand2.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        fbCommand2.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                        fbCommand2.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemBeli;
                        FbParameter fbParameter2 = fbCommand2.Parameters.Add("retnomor", FbDbType.Char);
                        fbParameter2.Direction = ParameterDirection.ReturnValue;
                        fbCommand2.ExecuteNonQuery();
                        object value2 = fbParameter2.Value;
                        keterangan = value2.ToString();
                    }
                }
                else if (enumSimpan == "SimpanTundaPembelianMitra")
                {
                    // Held (tunda) mitra save: same parameters as the mitra save, but it declares
                    // no return parameter, so Keterangan stays empty.
                    using (FbCommand fbCommand3 = new FbCommand())
                    {
                        fbCommand3.CommandText = "SIMPANTUNDAPEMBELIANMITRA";
                        fbCommand3.CommandType = CommandType.StoredProcedure;
                        fbCommand3.Connection = Conn;
                        fbCommand3.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.Char).Value = Obj.NomorKerjasamaMitra;
                        fbCommand3.Parameters.AddWithValue("NomorTunda", FbDbType.Char).Value = Obj.NomorTunda;
                        fbCommand3.Parameters.AddWithValue("NomorOrder", FbDbType.Char).Value = Obj.NomorOrder;
                        fbCommand3.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                        fbCommand3.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                        fbCommand3.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                        fbCommand3.Parameters.AddWithValue("KodeKartuDebit", FbDbType.Char).Value = Obj.KodeKartuDebit;
                        fbCommand3.Parameters.AddWithValue("KodeKartuKredit", FbDbType.Char).Value = Obj.KodeKartuKredit;
                        fbCommand3.Parameters.AddWithValue("KodeSopir", FbDbType.Char).Value = Obj.KodeSopir;
                        fbCommand3.Parameters.AddWithValue("KodeSupplier", FbDbType.Char).Value = Obj.KodeSupplier;
                        fbCommand3.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.KodeTransaksi;
                        fbCommand3.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                        fbCommand3.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                        fbCommand3.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        fbCommand3.Parameters.AddWithValue("JatuhTempo", FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        fbCommand3.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                        fbCommand3.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                        fbCommand3.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                        fbCommand3.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                        fbCommand3.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                        fbCommand3.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                        fbCommand3.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                        fbCommand3.Parameters.AddWithValue("UangMuka", FbDbType.Numeric).Value = Obj.UangMuka;
                        fbCommand3.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                        fbCommand3.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                        fbCommand3.Parameters.AddWithValue("KartuDebit", FbDbType.Numeric).Value = Obj.KartuDebit;
                        fbCommand3.Parameters.AddWithValue("KartuKredit", FbDbType.Numeric).Value = Obj.KartuKredit;
                        fbCommand3.Parameters.AddWithValue("StatusPembelian", FbDbType.SmallInt).Value = Obj.StatusPembelian;
                        fbCommand3.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        fbCommand3.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                        fbCommand3.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        fbCommand3.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                        fbCommand3.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemBeli;
                        fbCommand3.ExecuteNonQuery();
                        keterangan = "";
                    }
                }
                else if (enumSimpan == "SimpanTundaPembelian")
                {
                    // Held toko save: like the toko save without SaldoDeposit and without a return
                    // value.
                    using (FbCommand fbCommand4 = new FbCommand())
                    {
                        fbCommand4.CommandText = "SIMPANTUNDAPEMBELIANTOKO";
                        fbCommand4.CommandType = CommandType.StoredProcedure;
                        fbCommand4.Connection = Conn;
                        fbCommand4.Parameters.AddWithValue("NomorTunda", FbDbType.Char).Value = Obj.NomorTunda;
                        fbCommand4.Parameters.AddWithValue("NomorOrder", FbDbType.Char).Value = Obj.NomorOrder;
                        fbCommand4.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                        fbCommand4.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                        fbCommand4.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                        fbCommand4.Parameters.AddWithValue("KodeKartuDebit", FbDbType.Char).Value = Obj.KodeKartuDebit;
                        fbCommand4.Parameters.AddWithValue("KodeKartuKredit", FbDbType.Char).Value = Obj.KodeKartuKredit;
                        fbCommand4.Parameters.AddWithValue("KodeSopir", FbDbType.Char).Value = Obj.KodeSopir;
                        fbCommand4.Parameters.AddWithValue("KodeSupplier", FbDbType.Char).Value = Obj.KodeSupplier;
                        fbCommand4.Parameters.AddWithValue("KodeTransaksi", FbDbType.Char).Value = Obj.KodeTransaksi;
                        fbCommand4.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                        fbCommand4.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                        fbCommand4.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        fbCommand4.Parameters.AddWithValue("JatuhTempo", FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        fbCommand4.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                        fbCommand4.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                        fbCommand4.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                        fbCommand4.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                        fbCommand4.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                        fbCommand4.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                        fbCommand4.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                        fbCommand4.Parameters.AddWithValue("UangMuka", FbDbType.Numeric).Value = Obj.UangMuka;
                        fbCommand4.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                        fbCommand4.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                        fbCommand4.Parameters.AddWithValue("KartuDebit", FbDbType.Numeric).Value = Obj.KartuDebit;
                        fbCommand4.Parameters.AddWithValue("KartuKredit", FbDbType.Numeric).Value = Obj.KartuKredit;
                        fbCommand4.Parameters.AddWithValue("StatusPembelian", FbDbType.SmallInt).Value = Obj.StatusPembelian;
                        fbCommand4.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        fbCommand4.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                        fbCommand4.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        fbCommand4.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                        fbCommand4.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemBeli;
                        fbCommand4.Parameters.AddWithValue("ItemSerial", FbDbType.VarChar).Value = Obj.ItemSerial;
                        fbCommand4.ExecuteNonQuery();
                        keterangan = "";
                    }
                }
                else
                {
                    keterangan = "";
                }
                // Reached only when no exception occurred, including the case where enumSimpan
                // matched nothing.
                pesan.Status = "Berhasil";
                pesan.Keterangan = keterangan;
            }
            catch (Exception ex)
            {
                // The error status is lower-case "error", while success is "Berhasil". Callers
                // comparing the Status text must match these exact strings.
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }


        /// <summary>
        /// Builds a display table of purchases (ModeForm "DataPembelian") or purchase returns
        /// (ModeForm "DataReturPembelian"), filtered by warehouse, operator, supplier, date range
        /// and a text found in nobukti or keterangan, and sorted by SortFilter. All nine columns
        /// are added without a type, so they are string columns and every value is stored as text.
        /// Any other ModeForm leaves the command text empty, so ExecuteReader throws. There is no
        /// try block, so errors reach the caller.
        /// </summary>
        public DataTable GetListPembelian(string ModeForm, string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Supplier, string Operator, string Jenistransaksi, string Tipetransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Tanggal");
            dataTable.Columns.Add("Nomor");
            dataTable.Columns.Add("NoBukti");
            dataTable.Columns.Add("Pelanggan");
            dataTable.Columns.Add("JenisTransaksi");
            dataTable.Columns.Add("Total");
            dataTable.Columns.Add("Bayar");
            dataTable.Columns.Add("Keterangan");
            dataTable.Columns.Add("KodeUser");
            // "SEMUA" in any casing disables a filter. The warehouse name is upper-cased and
            // compared exactly with g.nama as stored. The operator is compared with kodeuser. The
            // supplier is a substring match on upper(sp.nama).
            string gudang = Gudang.ToUpper() == "SEMUA" ? string.Empty : " and g.nama = '" + Gudang.ToUpper().Replace("'", "''") + "' ";
            string operatorP = Operator.ToUpper() == "SEMUA" ? string.Empty : " and p.kodeuser = '" + Operator.ToUpper().Replace("'", "''") + "' ";
            string operatorRp = Operator.ToUpper() == "SEMUA" ? string.Empty : " and rp.kodeuser = '" + Operator.ToUpper().Replace("'", "''") + "' ";
            string supplier = Supplier.ToUpper() == "SEMUA" ? string.Empty : "and upper(sp.nama) like'%" + Supplier.ToUpper().Replace("'", "''") + "%' ";
            string jenisTransaksi = " and p.statuspembelian in (" + GetJenisTransaksi(Jenistransaksi) + ") ";
            // Maps "POTONG NOTA" to 1, "KEMBALI UANG" to 2 and anything else to "1,2"; this filter
            // is used only in the return mode.
            string jenisRetur = "and rp.statusretur in (" + GetJenisRetur(Jenistransaksi) + ") ";
            // The input is compared, without upper-casing it, with "TAMPILKAN TANPA RETUR", so
            // callers must pass exactly that upper-case text to drop returns. Unlike
            // GetAllPembelian, this union does not filter returns by jenisRetur. The supplier
            // column in the return half is sp.nama alone, without the code prefix the purchase
            // half adds.
            string retur = (Tipetransaksi == "Tampilkan tanpa retur".ToUpper()) ? string.Empty : " union select rp.tanggal, rp.nomor, rp.nobukti, sp.nama as namasupplier, -1 as statuspembelian, rp.totalharga * -1 as total, 0 as bayar, rp.keterangan, rp.kodeuser, kas.nama as namakas from returpembelian rp inner join detailreturpembelian drp on (drp.nomorreturpembelian = rp.nomor) inner join supplier sp on(sp.kode = rp.kodesupplier) inner join gudang g on (g.kode = rp.kodegudang) INNER JOIN jenistransaksi JT ON (JT.kode = rP.kodetransaksi) left join kas on kas.kode=rp.kodekas where JT.nama <> 'PEMBELIAN MITRA' and rp.statusaktif = 1 and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + operatorRp + gudang + supplier + " ";
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.Connection = Conn;
                fbCommand.CommandType = CommandType.Text;
                if (ModeForm == "DataPembelian")
                {
                    // Purchases and any unioned returns are wrapped in one derived table so the
                    // text search and ORDER BY apply to both. An empty search text gives '%%',
                    // which keeps every row whose nobukti or keterangan is non-null. A row with
                    // both null is dropped.
                    fbCommand.CommandText = "select * from(select p.tanggal, p.nomor, p.nobukti, sp.kode || '-' || sp.nama as namasupplier, p.statuspembelian, p.totalharga as total, case when p.statuspembelian = 1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian = 0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser, kas.nama as namakas from pembelian p inner join supplier sp on (sp.kode = p.kodesupplier) inner join gudang g on (g.kode = p.kodegudang) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) left join kas on kas.kode = p.kodekas where JT.nama <> 'PEMBELIAN MITRA' and p.statusaktif = 1 " + jenisTransaksi + " and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + operatorP + gudang + supplier + retur + ") p where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + SortFilter(NameSorting, sort) + " ";
                }
                else if (ModeForm == "DataReturPembelian")
                {
                    // Each union half joins detailreturpembelian and so yields a row per detail
                    // line. The two halves select the same rows, and DISTINCT collapses them to
                    // one row per return. The status column is text: statusretur 1 gives 'POTONG
                    // NOTA', anything else 'KEMBALI UANG'. The total stays positive here.
                    fbCommand.CommandText = "select DISTINCT * from (select rp.tanggal, rp.nomor, rp.nobukti, sp.kode || '-' || sp.nama as namasupplier, CASE WHEN rp.statusretur = 1 THEN 'POTONG NOTA' ELSE  'KEMBALI UANG' END as statuspembelian, rp.totalharga * 1 as total, 0 as bayar, rp.keterangan, rp.kodeuser, kas.nama as namakas from returpembelian rp inner join detailreturpembelian drp on(drp.nomorreturpembelian = rp.nomor) inner join supplier sp on(sp.kode = rp.kodesupplier) inner join gudang g on(g.kode = rp.kodegudang) left join kas on kas.kode=rp.kodekas where rp.statusaktif = 1 " + jenisRetur + " and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + gudang + operatorRp + supplier + "UNION ALL  select rp.tanggal, rp.nomor, rp.nobukti, sp.kode || '-' || sp.nama as namasupplier, CASE WHEN rp.statusretur = 1 THEN 'POTONG NOTA' ELSE  'KEMBALI UANG' END as statuspembelian, rp.totalharga * 1 as total, 0 as bayar, rp.keterangan, rp.kodeuser, kass.nama as namakas  from returpembelian rp  inner join detailreturpembelian drp on(drp.nomorreturpembelian = rp.nomor)  inner join supplier sp on(sp.kode = rp.kodesupplier)  inner join gudang g on(g.kode = rp.kodegudang)  left join kas as kass on kass.kode=rp.kodekas where rp.statusaktif = 1 " + jenisRetur + " and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + gudang + operatorRp + supplier + ") rp where (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) order by " + SortFilter(NameSorting, sort) + " ";
                }
                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    while (fbDataReader.Read())
                    {
                        // A null date becomes a fixed placeholder date. Otherwise the provider's
                        // text is parsed back with DateTime.Parse in the current culture.
                        DateTime tanggal = (fbDataReader["tanggal"] is DBNull) ? DateTime.Parse("1998/01/01") : DateTime.Parse(fbDataReader["tanggal"].ToString());
                        string nomor = (fbDataReader["nomor"] is DBNull) ? string.Empty : fbDataReader["nomor"].ToString();
                        string noBukti = (fbDataReader["NoBukti"] is DBNull) ? string.Empty : fbDataReader["NoBukti"].ToString();
                        // A purchase without a supplier name is shown under the caller's default
                        // name.
                        string namaSupplier = (fbDataReader["namasupplier"] is DBNull) ? DefaultNamaJenisPelanggan : fbDataReader["namasupplier"].ToString();
                        // The cash account name is wrapped as " (name)" so it can be appended
                        // directly to the status text.
                        string namaKas = (fbDataReader["namakas"] is DBNull) ? string.Empty : string.Format(" ({0})", fbDataReader["namakas"]);
                        string status = "";
                        if (ModeForm == "DataPembelian")
                        {
                            // The parentheses are stripped because StatusTransaksi adds its own.
                            // For example, status 0 with kas "KAS UTAMA" gives "PEMBELIAN TUNAI
                            // (KAS UTAMA)". Any parentheses inside the kas name itself are removed
                            // as well. Unioned return rows carry -1 and become "RETUR PEMBELIAN".
                            status = ((fbDataReader["statuspembelian"] is DBNull) ? string.Empty : StatusTransaksi(ModeForm, int.Parse(fbDataReader["statuspembelian"].ToString()), namaKas.Replace("(", "").Replace(")", "")));
                        }
                        else
                        {
                            // In return mode the status column is already text, so the wrapped kas
                            // name is appended directly.
                            status = ((fbDataReader["statuspembelian"] is DBNull) ? string.Empty : (fbDataReader["statuspembelian"].ToString() + namaKas));
                        }
                        string total = (fbDataReader["total"] is DBNull) ? "0" : NumberHelper.Separator(fbDataReader["total"].ToString());
                        string bayar = (fbDataReader["bayar"] is DBNull) ? "0" : NumberHelper.Separator(fbDataReader["bayar"].ToString());
                        string keterangan = (fbDataReader["keterangan"] is DBNull) ? string.Empty : fbDataReader["keterangan"].ToString();
                        string kodeUser = (fbDataReader["KodeUser"] is DBNull) ? string.Empty : fbDataReader["KodeUser"].ToString();
                        // Values must stay in the order the columns were added above, because
                        // Rows.Add matches them by position.
                        dataTable.Rows.Add(new object[]
						{
							tanggal,
							nomor,
							noBukti,
							namaSupplier,
							status,
							total,
							bayar,
							keterangan,
							kodeUser
						});
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Case-sensitive: only exact "TUNAI" (0) and "KREDIT" (1) narrow the IN list; every other
        /// value, including null, yields "0,1". The result is pasted inside "in (...)".
        /// </summary>
        private static string GetJenisTransaksi(string JenisTransaksi)
        {
            string result;
            if (JenisTransaksi == "TUNAI")
            {
                result = "0";
            }
            else if (JenisTransaksi == "KREDIT")
            {
                result = "1";
            }
            else
            {
                result = "0,1";
            }
            return result;
        }

        /// <summary>
        /// Case-sensitive mapping to statusretur values: "POTONG NOTA" gives 1, "KEMBALI UANG"
        /// gives 2, anything else gives "1,2".
        /// </summary>
        private static string GetJenisRetur(string JenisTransaksi)
        {
            string result;
            if (JenisTransaksi == "POTONG NOTA")
            {
                result = "1";
            }
            else if (JenisTransaksi == "KEMBALI UANG")
            {
                result = "2";
            }
            else
            {
                result = "1,2";
            }
            return result;
        }

        /// <summary>
        /// Only the listed sort names reach the ORDER BY as fixed column names; any other name
        /// sorts by tanggal. The direction is "desc" only for the exact text "Descending", and
        /// "asc" otherwise. For example, ("NOBUKTI", "Descending") gives " nobukti desc".
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            string text = (pencarianSort == "Descending") ? "desc" : "asc";
            string result;
            switch (SortBy)
            {
                case "TANGGAL":
                    result = " tanggal " + text;
                    return result;
                case "NOBUKTI":
                    result = " nobukti " + text;
                    return result;
                case "JENIS TRANSAKSI":
                    result = " statuspembelian " + text;
                    return result;
                case "PELANGGAN":
                    result = " namasupplier " + text;
                    return result;
                case "USER":
                    result = " kodeuser " + text;
                    return result;
            }
            result = " Tanggal " + text;
            return result;
        }

        /// <summary>
        /// Turns a numeric status into display text for the given ModeForm. Any unknown mode or
        /// unknown status gives "-". Only DataPenjualan, DataPembelian and DataReturPenjualan
        /// append the kas suffix, and only when kas is not blank or whitespace. For example,
        /// ("DataPembelian", 1, "BANK") gives "PEMBELIAN KREDIT (BANK)".
        /// </summary>
        public static string StatusTransaksi(string ModeForm, int StatusTransaksi, string kas = "")
        {
            string text = (!string.IsNullOrWhiteSpace(kas)) ? (" (" + kas + ")") : "";
            string result;
            if (ModeForm == "DataPenjualan")
            {
                if (StatusTransaksi == 0)
                {
                    result = "PENJUALAN TUNAI" + text;
                }
                else if (StatusTransaksi == 1)
                {
                    result = "PENJUALAN KREDIT" + text;
                }
                else if (StatusTransaksi == -1)
                {
                    result = "RETUR PENJUALAN" + text;
                }
                else
                {
                    result = "-";
                }
            }
            else if (ModeForm == "DataPembelian")
            {
                if (StatusTransaksi == 0)
                {
                    result = "PEMBELIAN TUNAI" + text;
                }
                else if (StatusTransaksi == 1)
                {
                    result = "PEMBELIAN KREDIT" + text;
                }
                else if (StatusTransaksi == -1)
                {
                    result = "RETUR PEMBELIAN" + text;
                }
                else
                {
                    result = "-";
                }
            }
            else if (ModeForm == "OrderPenjualan")
            {
                if (StatusTransaksi == 0)
                {
                    result = "ORDER PENJUALAN (PROSES)";
                }
                else if (StatusTransaksi == 1)
                {
                    result = "ORDER PENJUALAN (SELESAI)";
                }
                else if (StatusTransaksi == -1)
                {
                    result = "RETUR PENJUALAN";
                }
                else
                {
                    result = "-";
                }
            }
            else if (ModeForm == "OrderPembelian")
            {
                // Purchase orders read status 0 as finished and 1 as in process, the reverse of
                // the sales-order branch above. Statuses 2 and 3 cover the staged states.
                if (StatusTransaksi == 0)
                {
                    result = "ORDER PEMBELIAN (SELESAI)";
                }
                else if (StatusTransaksi == 1)
                {
                    result = "ORDER PEMBELIAN (PROSES)";
                }
                else if (StatusTransaksi == 2)
                {
                    result = "ORDER PEMBELIAN (BERTAHAP)";
                }
                else if (StatusTransaksi == 3)
                {
                    result = "ORDER PEMBELIAN (BERTAHAP SELESAI)";
                }
                else if (StatusTransaksi == -1)
                {
                    result = "RETUR PEMBELIAN";
                }
                else
                {
                    result = "-";
                }
            }
            else if (ModeForm == "DataReturPenjualan")
            {
                if (StatusTransaksi == 1)
                {
                    result = "POTONGAN NOTA" + text;
                }
                else if (StatusTransaksi == 2)
                {
                    result = "KEMBALI UANG" + text;
                }
                else
                {
                    result = "-";
                }
            }
            else if (ModeForm == "DataReturPembelian")
            {
                if (StatusTransaksi == 1)
                {
                    result = "POTONGAN NOTA";
                }
                else if (StatusTransaksi == 2)
                {
                    result = "KEMBALI UANG";
                }
                else
                {
                    result = "-";
                }
            }
            else
            {
                result = "-";
            }
            return result;
        }

        /// <summary>
        /// Loads a held purchase by number as one OPembelianDT with its item lines. The query
        /// returns one row per detail line with the header columns repeated. The first row fills
        /// the header and the first item, and the loop reads the rest. The list holds at most one
        /// element; it is empty when the purchase has no detail lines, because detailpembelian is
        /// inner-joined. No statusaktif or status filter is applied here.
        /// </summary>
        public IList<OPembelianDT> GetTundaPembelians(string NomorOrder, string defaultPembelianOpsiDiskon)
        {
            List<OPembelianDT> list = new List<OPembelianDT>();
            try
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.CommandType = CommandType.Text;
                    fbCommand.Connection = Conn;
                    // The supplier is left-joined, so a purchase without one still loads with
                    // empty supplier fields. The warehouse, detail, item and unit are inner-joined
                    // and must all exist.
                    fbCommand.CommandText = "select p.nomor, p.nobukti, p.kodesupplier, pl.nama as NamaSupplier, pl.alamat, p.keterangan, p.statuspembelian, p.tanggal, p.jatuhtempo, p.tunai, p.kredit, p.kodegudang, gd.nama as namagudang, p.statusppn, p.statusbiaya, p.subtotal, p.potonganpersen, p.potonganrp, p.ppnpersen, p.ppnrp, p.biayalain, p.totalharga, dp.kodebarang, b.nama as namabarang, dp.jumlah, sb.nama as satuan, dp.hargabeli, dp.diskonpersen, dp.diskontotal, dp.diskonitem, dp.jumlahharga, b.berat, dp.idsatuan, b.statusstokminus, b.statusopenprice, dp.pajakrp, dp.pajakpersen, b.statuspajak, p.StatusHitungPPn, dp.expired1, dp.serial from pembelian p left outer join supplier pl on(pl.kode = p.kodesupplier) inner join gudang gd on(gd.kode = p.kodegudang) inner join detailpembelian dp on(dp.nomorpembelian = p.nomor) inner join barang b on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan)where p.nomor = '" + NomorOrder.Replace("'", "''") + "'";
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        if (fbDataReader.Read())
                        {
                            OPembelianDT oPembelianDT = new OPembelianDT();
                            oPembelianDT.Nomor = ((fbDataReader["Nomor"] is DBNull) ? string.Empty : fbDataReader["Nomor"].ToString());
                            oPembelianDT.NoBukti = ((fbDataReader["NoBukti"] is DBNull) ? string.Empty : fbDataReader["NoBukti"].ToString());
                            oPembelianDT.Supplier = ((fbDataReader["NamaSupplier"] is DBNull) ? string.Empty : fbDataReader["NamaSupplier"].ToString());
                            oPembelianDT.KodeSupplier = ((fbDataReader["KodeSupplier"] is DBNull) ? string.Empty : fbDataReader["KodeSupplier"].ToString());
                            oPembelianDT.Gudang = ((fbDataReader["NamaGudang"] is DBNull) ? string.Empty : fbDataReader["NamaGudang"].ToString());
                            oPembelianDT.KodeGudang = ((fbDataReader["KodeGudang"] is DBNull) ? string.Empty : fbDataReader["KodeGudang"].ToString());
                            oPembelianDT.Alamat = ((fbDataReader["Alamat"] is DBNull) ? string.Empty : fbDataReader["Alamat"].ToString());
                            oPembelianDT.Keterangan = ((fbDataReader["Keterangan"] is DBNull) ? string.Empty : fbDataReader["Keterangan"].ToString());
                            // A null status is read as "1".
                            oPembelianDT.StatusOrder = ((fbDataReader["statuspembelian"] is DBNull) ? "1" : fbDataReader["statuspembelian"].ToString());
                            oPembelianDT.StatusPPn = ((fbDataReader["StatusPPn"] is DBNull) ? 0 : int.Parse(fbDataReader["StatusPPn"].ToString()));
                            oPembelianDT.StatusHitungPPn = ((fbDataReader["StatusHitungPPn"] is DBNull) ? 0 : int.Parse(fbDataReader["StatusHitungPPn"].ToString()));
                            oPembelianDT.StatusBiaya = ((fbDataReader["StatusBiaya"] is DBNull) ? "0" : fbDataReader["StatusBiaya"].ToString());
                            // A null date becomes a fixed far-future placeholder, parsed in the
                            // current culture, so it must be valid in that culture's date order.
                            oPembelianDT.Tanggal = ((fbDataReader["Tanggal"] is DBNull) ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(fbDataReader["Tanggal"].ToString()));
                            oPembelianDT.TglKirim = ((fbDataReader["jatuhtempo"] is DBNull) ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(fbDataReader["jatuhtempo"].ToString()));
                            oPembelianDT.Tunai = ((fbDataReader["Tunai"] is DBNull) ? 0.0 : double.Parse(fbDataReader["Tunai"].ToString()));
                            oPembelianDT.Kredit = ((fbDataReader["Kredit"] is DBNull) ? 0.0 : double.Parse(fbDataReader["Kredit"].ToString()));
                            oPembelianDT.SubTotal = ((fbDataReader["SubTotal"] is DBNull) ? 0.0 : double.Parse(fbDataReader["SubTotal"].ToString()));
                            oPembelianDT.PotonganRp = ((fbDataReader["PotonganRp"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PotonganRp"].ToString()));
                            oPembelianDT.PotonganPersen = ((fbDataReader["PotonganPersen"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PotonganPersen"].ToString()));
                            oPembelianDT.PPnRp = ((fbDataReader["PPnRp"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PPnRp"].ToString()));
                            oPembelianDT.PPnPersen = ((fbDataReader["PPnPersen"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PPnPersen"].ToString()));
                            oPembelianDT.BiayaLain = ((fbDataReader["BiayaLain"] is DBNull) ? 0.0 : double.Parse(fbDataReader["BiayaLain"].ToString()));
                            oPembelianDT.TotalHarga = ((fbDataReader["TotalHarga"] is DBNull) ? 0.0 : double.Parse(fbDataReader["TotalHarga"].ToString()));
                            List<PembelianDT> list2 = new List<PembelianDT>();
                            PembelianDT pembelianDT = new PembelianDT();
                            pembelianDT.Kode = ((fbDataReader["KodeBarang"] is DBNull) ? string.Empty : fbDataReader["KodeBarang"].ToString());
                            pembelianDT.Nama = ((fbDataReader["NamaBarang"] is DBNull) ? string.Empty : fbDataReader["NamaBarang"].ToString());
                            pembelianDT.Satuan = ((fbDataReader["Satuan"] is DBNull) ? string.Empty : fbDataReader["Satuan"].ToString());
                            pembelianDT.Jumlah = ((fbDataReader["Jumlah"] is DBNull) ? string.Empty : fbDataReader["Jumlah"].ToString());
                            pembelianDT.HargaBeli = ((fbDataReader["HargaBeli"] is DBNull) ? string.Empty : fbDataReader["HargaBeli"].ToString());
                            pembelianDT.DiskonPersen = ((fbDataReader["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader["DiskonPersen"].ToString());
                            // With the per-unit discount setting the line shows diskonitem;
                            // otherwise it shows diskontotal. A null value becomes "0".
                            if (defaultPembelianOpsiDiskon == "HitungDiskonPerSatuanJumlah")
                                pembelianDT.DiskonRp = ((fbDataReader["diskonitem"] is DBNull) ? "0" : fbDataReader["diskonitem"].ToString());
                            else
                                pembelianDT.DiskonRp = ((fbDataReader["diskontotal"] is DBNull) ? "0" : fbDataReader["diskontotal"].ToString());
                            pembelianDT.JumlahHarga = ((fbDataReader["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader["JumlahHarga"].ToString());
                            pembelianDT.Berat = ((fbDataReader["Berat"] is DBNull) ? string.Empty : fbDataReader["Berat"].ToString());
                            pembelianDT.IDSatuan = ((fbDataReader["IDSatuan"] is DBNull) ? string.Empty : fbDataReader["IDSatuan"].ToString());
                            pembelianDT.KodePegawai = string.Empty;
                            pembelianDT.PajakRp = ((fbDataReader["PajakRp"] is DBNull) ? string.Empty : fbDataReader["PajakRp"].ToString());
                            pembelianDT.PajakPersen = ((fbDataReader["PajakPersen"] is DBNull) ? string.Empty : fbDataReader["PajakPersen"].ToString());
                            pembelianDT.StatusPajak = (((fbDataReader["StatusPajak"] is DBNull) ? 0 : ((fbDataReader["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                            // A null expiry date is filled with the time of reading, not left
                            // empty.
                            pembelianDT.Expired1 = ((fbDataReader["Expired1"] is DBNull) ? DateTime.Now : DateTime.Parse(fbDataReader["Expired1"].ToString()));
                            // The serial is trimmed because the stored value may carry trailing
                            // padding.
                            pembelianDT.Serial = ((fbDataReader["Serial"] is DBNull) ? string.Empty : fbDataReader["Serial"].ToString().Trim());
                            list2.Add(pembelianDT);
                            // Continues on the same reader after the first row. This mapping
                            // repeats the first-row block field for field, and the two must be
                            // changed together.
                            while (fbDataReader.Read())
                            {
                                pembelianDT = new PembelianDT();
                                pembelianDT.Kode = ((fbDataReader["KodeBarang"] is DBNull) ? string.Empty : fbDataReader["KodeBarang"].ToString());
                                pembelianDT.Nama = ((fbDataReader["NamaBarang"] is DBNull) ? string.Empty : fbDataReader["NamaBarang"].ToString());
                                pembelianDT.Satuan = ((fbDataReader["Satuan"] is DBNull) ? string.Empty : fbDataReader["Satuan"].ToString());
                                pembelianDT.Jumlah = ((fbDataReader["Jumlah"] is DBNull) ? string.Empty : fbDataReader["Jumlah"].ToString());
                                pembelianDT.HargaBeli = ((fbDataReader["HargaBeli"] is DBNull) ? string.Empty : fbDataReader["HargaBeli"].ToString());
                                pembelianDT.DiskonPersen = ((fbDataReader["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader["DiskonPersen"].ToString());
                                if (defaultPembelianOpsiDiskon == "HitungDiskonPerSatuanJumlah")
                                    pembelianDT.DiskonRp = ((fbDataReader["diskonitem"] is DBNull) ? "0" : fbDataReader["diskonitem"].ToString());
                                else
                                    pembelianDT.DiskonRp = ((fbDataReader["diskontotal"] is DBNull) ? "0" : fbDataReader["diskontotal"].ToString());
                                pembelianDT.JumlahHarga = ((fbDataReader["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader["JumlahHarga"].ToString());
                                pembelianDT.Berat = ((fbDataReader["Berat"] is DBNull) ? string.Empty : fbDataReader["Berat"].ToString());
                                pembelianDT.IDSatuan = ((fbDataReader["IDSatuan"] is DBNull) ? string.Empty : fbDataReader["IDSatuan"].ToString());
                                pembelianDT.KodePegawai = string.Empty;
                                pembelianDT.PajakRp = ((fbDataReader["PajakRp"] is DBNull) ? string.Empty : fbDataReader["PajakRp"].ToString());
                                pembelianDT.PajakPersen = ((fbDataReader["PajakPersen"] is DBNull) ? string.Empty : fbDataReader["PajakPersen"].ToString());
                                pembelianDT.StatusPajak = (((fbDataReader["StatusPajak"] is DBNull) ? 0 : ((fbDataReader["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                                pembelianDT.Expired1 = ((fbDataReader["Expired1"] is DBNull) ? DateTime.Now : DateTime.Parse(fbDataReader["Expired1"].ToString()));
                                pembelianDT.Serial = ((fbDataReader["Serial"] is DBNull) ? string.Empty : fbDataReader["Serial"].ToString().Trim());
                                list2.Add(pembelianDT);
                            }
                            oPembelianDT.ItemJual = list2;
                            list.Add(oPembelianDT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Returns item code and name for every detail line of a purchase number (trimmed before
        /// use). Any failure returns the table as filled so far, which may be empty, instead of
        /// throwing.
        /// </summary>
        public DataTable GetKodeNamaBarangPembelian(string Nomor)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // The number is placed inside the format string itself, so a '{' or '}' in it
                // makes string.Format throw, and the catch then returns an empty table.
                string cmdText = string.Format("select dp.kodebarang, b.nama from detailPembelian dp inner join barang b on (b.kode=dp.kodebarang) where dp.nomorpembelian='" + Nomor.Trim().Replace("'", "''") + "' ");
                using (FbDataAdapter fbDataAdapter = new FbDataAdapter(cmdText, Conn))
                {
                    fbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                    fbDataAdapter.Fill(dataTable);
                    fbDataAdapter.Dispose();
                }
                return dataTable;
            }
            catch (Exception)
            {
                return dataTable;
            }
        }

        /// <summary>
        /// Deletes a purchase through the HAPUSPEMBELIAN procedure with number, user and deletion
        /// note. Returns "Berhasil" or the exception message, so callers must compare the text to
        /// tell the two apart.
        /// </summary>
        public string HapusPembelianToko(PembelianDB Obj)
        {
            string result;
            try
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.CommandText = "HAPUSPEMBELIAN";
                    fbCommand.CommandType = CommandType.StoredProcedure;
                    fbCommand.Connection = Conn;
                    fbCommand.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                    fbCommand.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                    fbCommand.Parameters.AddWithValue("keteranganhapus", FbDbType.Char).Value = Obj.KeteranganHapus;
                    fbCommand.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        public IList<TransaksiDT> GetListDataPembelian(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan)
        {
            List<TransaksiDT> list = new List<TransaksiDT>();
            // The same condition serves both halves of the union in the default mode, because both
            // name their purchase table p.
            string supplierP = Operator == "SEMUA" ? string.Empty : " and p.kodesupplier = @KodeSupplier ";
            string supplierRp = Operator == "SEMUA" ? string.Empty : " and rp.kodesupplier = @KodeSupplier ";
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.Connection = Conn;
                fbCommand.CommandType = CommandType.Text;
                if (Operator != "SEMUA")
                {
                    // Bound only when a condition above refers to it; "SEMUA" leaves the parameter
                    // out along with the condition.
                    fbCommand.Parameters.AddWithValue("@KodeSupplier", SupplierRepository.GetSupplierKode(Operator));
                }
                if (ModeForm == "TundaPembelian")
                {
                    fbCommand.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, sp.nama as namasupplier, p.statuspembelian, p.totalharga as total, case when p.statuspembelian=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian=0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from pembelian p inner join supplier sp on(sp.kode= p.kodesupplier) where p.statusaktif = 1 and p.statuspembelian = 2 and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + supplierP + ") p order by p.tanggal, p.nomor ";
                }
                else if (ModeForm == "DataReturPembelian")
                {
                    fbCommand.CommandText = "select * from (select rp.tanggal, rp.nomor, rp.nobukti, sp.nama as namasupplier, -1 as statuspembelian, rp.totalharga as total, 0 as bayar, rp.keterangan, rp.kodeuser from returpembelian rp inner join supplier sp on(sp.kode= rp.kodesupplier) where rp.statusaktif = 1 and (Upper(rp.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(rp.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and rp.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + supplierRp + ") p order by p.tanggal, p.nomor ";
                }
                else
                {
                    // The second half finds partner purchases by the transaction name and takes
                    // the name from PELANGGAN through alias SP. It has no statusaktif condition.
                    // Its join to detailpembelian yields a row per line, and the UNION collapses
                    // those rows.
                    fbCommand.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, sp.nama as namasupplier, p.statuspembelian, p.totalharga as total, case when p.statuspembelian=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian=0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from pembelian p inner join supplier sp on(sp.kode= p.kodesupplier) where p.statusaktif = 1 and p.statuspembelian <> 2 and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + supplierP + "union select p.tanggal, p.nomor, p.nobukti, sp.nama as namasupplier, p.statuspembelian, p.totalharga as total, case when p.statuspembelian=1 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else case when p.statuspembelian=0 then((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) else ((p.totalharga - p.kredit) + p.kartukredit + p.kartudebit) end end as bayar, p.keterangan, p.kodeuser from pembelian p inner join gudang g on(g.kode = p.kodegudang) inner join PELANGGAN SP on(SP.kode= p.kodesupplier) inner join detailpembelian dpl on(dpl.nomorpembelian = p.nomor) INNER JOIN jenistransaksi JT ON (JT.kode = P.kodetransaksi) where JT.nama = 'PEMBELIAN MITRA' and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + supplierP + ") p order by p.tanggal, p.nomor ";
                }
                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    // No starts at 1 and follows the row order set by ORDER BY tanggal, nomor.
                    int num = 1;
                    while (fbDataReader.Read())
                    {
                        TransaksiDT transaksiDT = new TransaksiDT();
                        transaksiDT.No = num;
                        transaksiDT.Tanggal = ((fbDataReader["tanggal"] is DBNull) ? DateTime.Parse("1998/01/01") : DateTime.Parse(fbDataReader["tanggal"].ToString()));
                        transaksiDT.Nomor = ((fbDataReader["nomor"] is DBNull) ? string.Empty : fbDataReader["nomor"].ToString());
                        transaksiDT.NoBukti = ((fbDataReader["NoBukti"] is DBNull) ? string.Empty : fbDataReader["NoBukti"].ToString());
                        transaksiDT.Pelanggan = ((fbDataReader["namasupplier"] is DBNull) ? DefaultNamaJenisPelanggan : fbDataReader["namasupplier"].ToString());
                        // The status text comes from StatusTransaksi with this method's ModeForm
                        // and no kas suffix.
                        transaksiDT.JenisTransaksi = ((fbDataReader["statuspembelian"] is DBNull) ? string.Empty : StatusTransaksi(ModeForm, int.Parse(fbDataReader["statuspembelian"].ToString()), ""));
                        // Total stays numeric (a null becomes 0.0), while Bayar is passed through
                        // NumberHelper.Separator as text.
                        transaksiDT.Total = ((fbDataReader["total"] is DBNull) ? 0.0 : double.Parse(fbDataReader["total"].ToString()));
                        transaksiDT.Bayar = ((fbDataReader["bayar"] is DBNull) ? "0" : NumberHelper.Separator(fbDataReader["bayar"].ToString()));
                        transaksiDT.Keterangan = ((fbDataReader["keterangan"] is DBNull) ? string.Empty : fbDataReader["keterangan"].ToString());
                        transaksiDT.KodeUser = ((fbDataReader["KodeUser"] is DBNull) ? string.Empty : fbDataReader["KodeUser"].ToString());
                        list.Add(transaksiDT);
                        num++;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Numbered list of purchase orders with statusorder 1 or 2, filtered by text in nobukti or
        /// keterangan, date range, and the creating user's code (Operator, "SEMUA" for all). The
        /// query has no ORDER BY, so row order and therefore No follow whatever order the server
        /// returns. With ModeForm "OrderPembelian", StatusTransaksi shows 1 as PROSES and 2 as
        /// BERTAHAP.
        /// </summary>
        public IList<TransaksiDT> GetListOrderPembelian(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan)
        {
            List<TransaksiDT> list = new List<TransaksiDT>();
            // Here Operator is compared with kodeuser as given, with no upper-casing.
            string operatorP = Operator == "SEMUA" ? string.Empty : " and p.kodeuser = '" + Operator.Replace("'", "''") + "' ";
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.Connection = Conn;
                fbCommand.CommandType = CommandType.Text;
                fbCommand.CommandText = "select * from (select p.tanggal, p.nomor, p.nobukti, pl.nama as namasupplier, p.statusorder as statuspembelian, p.totalharga as total, (p.tunai) as bayar, p.keterangan, p.kodeuser from orderpembelian p left outer join supplier pl on(pl.kode= p.kodesupplier) where p.statusorder in (1, 2) and (Upper(p.nobukti) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' or Upper(p.keterangan) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') and p.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' " + operatorP + " )";
                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    int num = 1;
                    while (fbDataReader.Read())
                    {
                        TransaksiDT transaksiDT = new TransaksiDT();
                        transaksiDT.No = num;
                        transaksiDT.Tanggal = ((fbDataReader["tanggal"] is DBNull) ? DateTime.Parse("1998/01/01") : DateTime.Parse(fbDataReader["tanggal"].ToString()));
                        transaksiDT.Nomor = ((fbDataReader["nomor"] is DBNull) ? string.Empty : fbDataReader["nomor"].ToString());
                        transaksiDT.NoBukti = ((fbDataReader["NoBukti"] is DBNull) ? string.Empty : fbDataReader["NoBukti"].ToString());
                        transaksiDT.Pelanggan = ((fbDataReader["namasupplier"] is DBNull) ? DefaultNamaJenisPelanggan : fbDataReader["namasupplier"].ToString());
                        transaksiDT.JenisTransaksi = ((fbDataReader["statuspembelian"] is DBNull) ? string.Empty : StatusTransaksi(ModeForm, int.Parse(fbDataReader["statuspembelian"].ToString()), ""));
                        transaksiDT.Total = ((fbDataReader["total"] is DBNull) ? 0.0 : double.Parse(fbDataReader["total"].ToString()));
                        transaksiDT.Bayar = ((fbDataReader["bayar"] is DBNull) ? "0" : NumberHelper.Separator(fbDataReader["bayar"].ToString()));
                        transaksiDT.Keterangan = ((fbDataReader["keterangan"] is DBNull) ? string.Empty : fbDataReader["keterangan"].ToString());
                        transaksiDT.KodeUser = ((fbDataReader["KodeUser"] is DBNull) ? string.Empty : fbDataReader["KodeUser"].ToString());
                        list.Add(transaksiDT);
                        num++;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the line for an item in another unit, priced with that unit's own ds.hargabeli.
        /// It requires the item's statusjual to be 1. An empty code or a unit id of 0 returns an
        /// empty list without querying. StatusPajak and the tax fields are not read here.
        /// </summary>
        public IList<PembelianDT> GetGantiSatuan(string Kode, int IDSatuan)
        {
            List<PembelianDT> list = new List<PembelianDT>();
            if (Kode != string.Empty && IDSatuan != 0)
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.Connection = Conn;
                    fbCommand.CommandText = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, ds.hargabeli, '0' as diskonpersen, '0' as diskonrp, '0' as JumlahHarga, b.berat, ds.idsatuan, '' as kodepegawai, b.statusPajak from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = '" + Kode.Replace("'", "''") + "' and ds.idsatuan = '" + IDSatuan.ToString() + "' and b.statusjual = 1";
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        if (fbDataReader.Read())
                        {
                            PembelianDT pembelianDT = new PembelianDT();
                            pembelianDT.Kode = ((fbDataReader["Kode"] is DBNull) ? string.Empty : fbDataReader["Kode"].ToString());
                            pembelianDT.Nama = ((fbDataReader["Nama"] is DBNull) ? string.Empty : fbDataReader["Nama"].ToString());
                            pembelianDT.Jumlah = ((fbDataReader["Jumlah"] is DBNull) ? string.Empty : fbDataReader["Jumlah"].ToString());
                            pembelianDT.Satuan = ((fbDataReader["Satuan"] is DBNull) ? string.Empty : fbDataReader["Satuan"].ToString());
                            pembelianDT.HargaBeli = ((fbDataReader["HargaBeli"] is DBNull) ? string.Empty : fbDataReader["HargaBeli"].ToString());
                            pembelianDT.DiskonPersen = ((fbDataReader["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader["DiskonPersen"].ToString());
                            pembelianDT.DiskonRp = ((fbDataReader["DiskonRp"] is DBNull) ? string.Empty : fbDataReader["DiskonRp"].ToString());
                            pembelianDT.JumlahHarga = ((fbDataReader["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader["JumlahHarga"].ToString());
                            pembelianDT.Berat = ((fbDataReader["Berat"] is DBNull) ? string.Empty : fbDataReader["Berat"].ToString());
                            pembelianDT.IDSatuan = ((fbDataReader["IDSatuan"] is DBNull) ? string.Empty : fbDataReader["IDSatuan"].ToString());
                            pembelianDT.KodePegawai = ((fbDataReader["KodePegawai"] is DBNull) ? string.Empty : fbDataReader["KodePegawai"].ToString());
                            list.Add(pembelianDT);
                        }
                        else
                        {
                            // Returning here gives the same empty list as falling through would.
                            return list;
                        }
                    }
                }
            }
            return list;
        }


        /// <summary>
        /// Printable detail of one active, non-status-2 purchase, returned as a DataTable with one
        /// row per detail line. The serial is trimmed, the discount is the line total discount and
        /// the cash account name is included. Errors are rethrown with the message only.
        /// </summary>
        public DataTable GetPembelian(string Nomor)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // Left joins keep a purchase without lines, supplier or cash account as one row
                // with null columns. statuspembelian 1 shows 'KREDIT', anything else 'TUNAI'.
                string selectCommandText = string.Format(@"select p.nobukti, sp.nama as namasupplier, sp.alamat, sp.telp,
                        case when p.statuspembelian = 1 then 'KREDIT' else 'TUNAI' end as statuspembelian,
                        p.tanggal, p.jatuhtempo, p.subtotal, p.potonganrp, p.ppnrp, p.biayalain, p.totalharga,
                        (p.tunai + p.kartukredit + p.kartudebit) as tunai, p.kredit, p.kodeuser,
                        b.nama, trim(dp.serial) as serial, dp.jumlah, sb.nama as satuan, dp.hargabeli as harga,
                        dp.diskontotal as diskonrp, dp.jumlahharga as jmlharga, kas.nama as namakas
                        from pembelian p
                        left outer join supplier sp on(sp.kode= p.kodesupplier)
                        left outer join detailpembelian dp on(dp.nomorpembelian = p.nomor)
                        left outer join barang b on(b.kode = dp.kodebarang)
                        left outer join satuanbarang sb on(sb.id = dp.idsatuan)
                        left outer join kas on kas.kode=p.kodekas 
                        where p.statusaktif = 1 and p.statuspembelian <> 2 and p.nomor = '{0}' ", Nomor.Replace("'", "''"));
                using (FbDataAdapter fbDataAdapter = new FbDataAdapter(selectCommandText, Conn))
                {
                    fbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                    fbDataAdapter.Fill(dataTable);
                    fbDataAdapter.Dispose();
                }
                return dataTable;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds a reorder-suggestion table of active items. Each row carries sales in the period,
        /// all-time stock in the base unit, the minimum stock and a suggested order amount,
        /// filtered by criterion, supplier, category and sub-category. Rows suggesting nothing are
        /// dropped unless TampilkanOrderNol is true. Any failure returns the rows collected so far
        /// instead of throwing.
        /// </summary>
        public DataTable GetCBPembelianSupplier(string Kriteria, string NamaSupplier, string Kategori, string SubKategori, DateTime Date1, DateTime Date2, bool TampilkanOrderNol)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("IsChecked", typeof(bool));
            dataTable.Columns.Add("Barcode");
            dataTable.Columns.Add("Nama");
            dataTable.Columns.Add("Satuan");
            dataTable.Columns.Add("JmlJual");
            dataTable.Columns.Add("JmlStok");
            dataTable.Columns.Add("JmlMin");
            dataTable.Columns.Add("Order");
            dataTable.Columns.Add("Supplier");
            dataTable.Columns.Add("Kode");
            string kriteria;
            if (Kriteria == "SEMUA")
            {
                kriteria = string.Empty;
            }
            else
            {
                if (Kriteria == "BARANG BELUM TERJUAL")
                {
                    // The {0} and {1} here are date placeholders, filled by an inner string.Format
                    // before this fragment is inserted into the main query.
                    kriteria = " and b.kode not in (select kodebarang from detailpenjualan inner join penjualan on (detailpenjualan.nomorpenjualan = penjualan.nomor)where tanggal between '{0}' and '{1}')";
                }
                else
                {
                    // Any criterion other than "SEMUA" and "BARANG BELUM TERJUAL", including
                    // "JUMLAH STOK MINIMAL", keeps only items that appear in a sale in the period.
                    kriteria = " and b.kode in (select kodebarang from detailpenjualan inner join penjualan on (detailpenjualan.nomorpenjualan = penjualan.nomor)where tanggal between '{0}' and '{1}')";
                }
            }
            // Placed as {4} after the derived table, so it compares the computed jumlahstok with
            // stokmin. It applies together with the sold-in-period condition from the else branch
            // above.
            string stokMinimal = Kriteria == "JUMLAH STOK MINIMAL" ? " where jumlahstok<stokmin " : string.Empty;
            // The supplier filter applies when the name is neither "SEMUA" nor empty.
            string supplier = (!(NamaSupplier != "SEMUA") || !(NamaSupplier != "")) ? string.Empty : (" and upper(SP.NAMA) like'%" + NamaSupplier.Replace("'", "''") + "%' ");
            string kategori = (Kategori == "SEMUA") ? string.Empty : (" and upper(B.NAMAJENIS) like'%" + Kategori.Replace("'", "''") + "%' ");
            string subKategori = (SubKategori == "SEMUA") ? string.Empty : (" and upper(B.NAMAMERK) like'%" + SubKategori.Replace("'", "''") + "%' ");
            try
            {
                // jumlahjual sums -(jumlahtransaksi * posisi) over the listed stock-card
                // transaction codes in the range. jumlahstok sums jumlah * posisi over all
                // base-unit entries. jmlorder cases: stokmin 10 with stock 4 gives 6; stokmin 5,
                // stock 8 and sales 3 give 0 because stock minus sales is positive; stokmin 0,
                // stock 2 and sales 5 give 5 - 2 = 3. The argument order maps {2},{3},{5},{6}
                // inside and {4} outside.
                string cmdText = string.Format(@"select 'false' as isChecked, barcode, nama, jumlahjual, jumlahstok, stokmin,
                    case when stokmin > jumlahstok then
                    stokmin - jumlahstok else
                    case when(jumlahstok - jumlahjual) > 0 then 0 else
                    case when jumlahjual > 0 then(jumlahjual - jumlahstok) else 0
                    end end end as jmlorder,
                    supplier, kode, satuan
                from(
                    select b.barcode, b.nama,
                       coalesce((
                            select sum((jumlahtransaksi * posisi) * -1)
                            from kartustok
                            where kartustok.kodetransaksi in ('PJ0001', 'PJ0002', 'PJ0005', 'PJ0004', 'PJ0006')
                                and kartustok.kodebarang = B.kode
                                and kartustok.tgltransaksi between '{0}' and '{1}'
                        ), 0) as jumlahjual,
                        coalesce((
                            select sum(jumlah * posisi)
                            from kartustok
                            where kartustok.kodebarang = b.kode
                                and kartustok.idsatuan = b.idsatuan
                        ),0) as jumlahstok,
                        b.jumlahminimal as stokmin,
                        coalesce(SP.NAMA, '') as supplier,
                        b.kode,
                        b.namasatuan as satuan
                    from barang b
                        left outer join SUPPLIER SP ON(SP.KODE = B.KODESUPPLIER)
                    where b.statusbarang = 1 and b.statusaktif = 1 {2} {3} {5} {6}) {4}", Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59"), string.Format(kriteria, Date1.ToString("yyyy/MM/dd 00:00:00"), Date2.ToString("yyyy/MM/dd 23:59:59")), supplier, stokMinimal, kategori, subKategori);
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.Connection = Conn;
                    fbCommand.CommandType = CommandType.Text;
                    fbCommand.CommandText = cmdText;
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        while (fbDataReader.Read())
                        {
                            bool isChecked = false;
                            string barcode = (fbDataReader["barcode"] is DBNull) ? string.Empty : fbDataReader["barcode"].ToString();
                            string nama = (fbDataReader["nama"] is DBNull) ? string.Empty : fbDataReader["nama"].ToString();
                            string satuan = (fbDataReader["Satuan"] is DBNull) ? string.Empty : fbDataReader["Satuan"].ToString();
                            string jumlahJual = (fbDataReader["jumlahjual"] is DBNull) ? "0" : fbDataReader["jumlahjual"].ToString();
                            string jumlahStok = (fbDataReader["jumlahstok"] is DBNull) ? "0" : fbDataReader["jumlahstok"].ToString();
                            string stokMin = (fbDataReader["stokmin"] is DBNull) ? "0" : fbDataReader["stokmin"].ToString();
                            string jumlahOrder = (fbDataReader["jmlorder"] is DBNull) ? "0" : fbDataReader["jmlorder"].ToString();
                            string namaSupplier = (fbDataReader["Supplier"] is DBNull) ? string.Empty : fbDataReader["Supplier"].ToString();
                            string kode = (fbDataReader["kode"] is DBNull) ? string.Empty : fbDataReader["kode"].ToString();
                            // jmlorder is parsed in the current culture, and only values above
                            // zero are kept when zero orders are hidden.
                            if (!TampilkanOrderNol)
                            {
                                if (double.Parse(jumlahOrder) > 0.0)
                                    dataTable.Rows.Add(new object[]
									{
										isChecked,
										barcode,
										nama,
										satuan,
										jumlahJual,
										jumlahStok,
										stokMin,
										jumlahOrder,
										namaSupplier,
										kode
									});
                            }
                            else
                                dataTable.Rows.Add(new object[]
								{
									isChecked,
									barcode,
									nama,
									satuan,
									jumlahJual,
									jumlahStok,
									stokMin,
									jumlahOrder,
									namaSupplier,
									kode
								});
                        }
                    }
                }
                return dataTable;
            }
            catch (Exception)
            {
                return dataTable;
            }
        }

        /// <summary>
        /// Loads a purchase order by number as one OPembelianDT with its lines, built row by row
        /// like GetTundaPembelians. Here the supplier is inner-joined, so an order without a
        /// matching supplier gives an empty list. DiskonRp is always diskontotal, with null
        /// becoming an empty string. Expired1 is always the time of reading. There is no try block,
        /// so errors reach the caller.
        /// </summary>
        public IList<OPembelianDT> GetOPembelians(string NomorOrder)
        {
            List<OPembelianDT> list = new List<OPembelianDT>();
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.CommandType = CommandType.Text;
                fbCommand.Connection = Conn;
                fbCommand.CommandText = "select op.nomor, op.nobukti, op.kodesupplier, pl.nama as NamaSupplier, pl.alamat, op.keterangan, op.statusorder, op.tanggal, op.jatuhtempo, op.tunai, op.kredit, op.kodegudang, gd.nama as namagudang, op.statusppn, op.statusbiaya, op.subtotal, op.potonganpersen, op.potonganrp, op.ppnpersen, op.ppnrp, op.biayalain, op.totalharga, dop.kodebarang, b.nama as namabarang, dop.jumlah, sb.nama as satuan, dop.hargabeli, dop.diskonpersen, dop.diskontotal, dop.diskonitem, dop.jumlahharga, b.berat, dop.idsatuan, b.statusstokminus, b.statusopenprice, dop.pajakrp, dop.pajakpersen, b.statuspajak, op.StatusHitungPPn from orderpembelian op inner join supplier pl on(pl.kode = op.kodesupplier) inner join gudang gd on(gd.kode = op.kodegudang) inner join detailorderpembelian dop on(dop.nomororderpembelian = op.nomor) inner join barang b on(b.kode = dop.kodebarang) inner join satuanbarang sb on(sb.id = dop.idsatuan) where op.nomor = '" + NomorOrder.Replace("'", "''") + "'";
                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    if (fbDataReader.Read())
                    {
                        OPembelianDT oPembelianDT = new OPembelianDT();
                        oPembelianDT.Nomor = ((fbDataReader["Nomor"] is DBNull) ? string.Empty : fbDataReader["Nomor"].ToString());
                        oPembelianDT.NoBukti = ((fbDataReader["NoBukti"] is DBNull) ? string.Empty : fbDataReader["NoBukti"].ToString());
                        oPembelianDT.Supplier = ((fbDataReader["NamaSupplier"] is DBNull) ? string.Empty : fbDataReader["NamaSupplier"].ToString());
                        oPembelianDT.KodeSupplier = ((fbDataReader["KodeSupplier"] is DBNull) ? string.Empty : fbDataReader["KodeSupplier"].ToString());
                        oPembelianDT.Gudang = ((fbDataReader["NamaGudang"] is DBNull) ? string.Empty : fbDataReader["NamaGudang"].ToString());
                        oPembelianDT.KodeGudang = ((fbDataReader["KodeGudang"] is DBNull) ? string.Empty : fbDataReader["KodeGudang"].ToString());
                        oPembelianDT.Alamat = ((fbDataReader["Alamat"] is DBNull) ? string.Empty : fbDataReader["Alamat"].ToString());
                        oPembelianDT.Keterangan = ((fbDataReader["Keterangan"] is DBNull) ? string.Empty : fbDataReader["Keterangan"].ToString());
                        // A null order status is read as "1".
                        oPembelianDT.StatusOrder = ((fbDataReader["StatusOrder"] is DBNull) ? "1" : fbDataReader["StatusOrder"].ToString());
                        oPembelianDT.StatusPPn = ((fbDataReader["StatusPPn"] is DBNull) ? 0 : int.Parse(fbDataReader["StatusPPn"].ToString()));
                        oPembelianDT.StatusHitungPPn = ((fbDataReader["StatusHitungPPn"] is DBNull) ? 0 : int.Parse(fbDataReader["StatusHitungPPn"].ToString()));
                        oPembelianDT.StatusBiaya = ((fbDataReader["StatusBiaya"] is DBNull) ? "0" : fbDataReader["StatusBiaya"].ToString());
                        oPembelianDT.Tanggal = ((fbDataReader["Tanggal"] is DBNull) ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(fbDataReader["Tanggal"].ToString()));
                        oPembelianDT.TglKirim = ((fbDataReader["jatuhtempo"] is DBNull) ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(fbDataReader["jatuhtempo"].ToString()));
                        oPembelianDT.Tunai = ((fbDataReader["Tunai"] is DBNull) ? 0.0 : double.Parse(fbDataReader["Tunai"].ToString()));
                        oPembelianDT.Kredit = ((fbDataReader["Kredit"] is DBNull) ? 0.0 : double.Parse(fbDataReader["Kredit"].ToString()));
                        oPembelianDT.SubTotal = ((fbDataReader["SubTotal"] is DBNull) ? 0.0 : double.Parse(fbDataReader["SubTotal"].ToString()));
                        oPembelianDT.PotonganRp = ((fbDataReader["PotonganRp"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PotonganRp"].ToString()));
                        oPembelianDT.PotonganPersen = ((fbDataReader["PotonganPersen"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PotonganPersen"].ToString()));
                        oPembelianDT.PPnRp = ((fbDataReader["PPnRp"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PPnRp"].ToString()));
                        oPembelianDT.PPnPersen = ((fbDataReader["PPnPersen"] is DBNull) ? 0.0 : double.Parse(fbDataReader["PPnPersen"].ToString()));
                        oPembelianDT.BiayaLain = ((fbDataReader["BiayaLain"] is DBNull) ? 0.0 : double.Parse(fbDataReader["BiayaLain"].ToString()));
                        oPembelianDT.TotalHarga = ((fbDataReader["TotalHarga"] is DBNull) ? 0.0 : double.Parse(fbDataReader["TotalHarga"].ToString()));
                        List<PembelianDT> list2 = new List<PembelianDT>();
                        PembelianDT pembelianDT = new PembelianDT();
                        pembelianDT.Kode = ((fbDataReader["KodeBarang"] is DBNull) ? string.Empty : fbDataReader["KodeBarang"].ToString());
                        pembelianDT.Nama = ((fbDataReader["NamaBarang"] is DBNull) ? string.Empty : fbDataReader["NamaBarang"].ToString());
                        pembelianDT.Satuan = ((fbDataReader["Satuan"] is DBNull) ? string.Empty : fbDataReader["Satuan"].ToString());
                        pembelianDT.Jumlah = ((fbDataReader["Jumlah"] is DBNull) ? string.Empty : fbDataReader["Jumlah"].ToString());
                        pembelianDT.HargaBeli = ((fbDataReader["HargaBeli"] is DBNull) ? string.Empty : fbDataReader["HargaBeli"].ToString());
                        pembelianDT.DiskonPersen = ((fbDataReader["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader["DiskonPersen"].ToString());
                        pembelianDT.DiskonRp = ((fbDataReader["diskontotal"] is DBNull) ? string.Empty : fbDataReader["diskontotal"].ToString());
                        pembelianDT.JumlahHarga = ((fbDataReader["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader["JumlahHarga"].ToString());
                        pembelianDT.Berat = ((fbDataReader["Berat"] is DBNull) ? string.Empty : fbDataReader["Berat"].ToString());
                        pembelianDT.IDSatuan = ((fbDataReader["IDSatuan"] is DBNull) ? string.Empty : fbDataReader["IDSatuan"].ToString());
                        pembelianDT.KodePegawai = string.Empty;
                        pembelianDT.PajakRp = ((fbDataReader["PajakRp"] is DBNull) ? string.Empty : fbDataReader["PajakRp"].ToString());
                        pembelianDT.PajakPersen = ((fbDataReader["PajakPersen"] is DBNull) ? string.Empty : fbDataReader["PajakPersen"].ToString());
                        pembelianDT.StatusPajak = (((fbDataReader["StatusPajak"] is DBNull) ? 0 : ((fbDataReader["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                        pembelianDT.Expired1 = DateTime.Now;
                        list2.Add(pembelianDT);
                        // Continues on the same reader. The mapping must stay identical to the
                        // first-row block above.
                        while (fbDataReader.Read())
                        {
                            pembelianDT = new PembelianDT();
                            pembelianDT.Kode = ((fbDataReader["KodeBarang"] is DBNull) ? string.Empty : fbDataReader["KodeBarang"].ToString());
                            pembelianDT.Nama = ((fbDataReader["NamaBarang"] is DBNull) ? string.Empty : fbDataReader["NamaBarang"].ToString());
                            pembelianDT.Satuan = ((fbDataReader["Satuan"] is DBNull) ? string.Empty : fbDataReader["Satuan"].ToString());
                            pembelianDT.Jumlah = ((fbDataReader["Jumlah"] is DBNull) ? string.Empty : fbDataReader["Jumlah"].ToString());
                            pembelianDT.HargaBeli = ((fbDataReader["HargaBeli"] is DBNull) ? string.Empty : fbDataReader["HargaBeli"].ToString());
                            pembelianDT.DiskonPersen = ((fbDataReader["DiskonPersen"] is DBNull) ? string.Empty : fbDataReader["DiskonPersen"].ToString());
                            pembelianDT.DiskonRp = ((fbDataReader["diskontotal"] is DBNull) ? string.Empty : fbDataReader["diskontotal"].ToString());
                            pembelianDT.JumlahHarga = ((fbDataReader["JumlahHarga"] is DBNull) ? string.Empty : fbDataReader["JumlahHarga"].ToString());
                            pembelianDT.Berat = ((fbDataReader["Berat"] is DBNull) ? string.Empty : fbDataReader["Berat"].ToString());
                            pembelianDT.IDSatuan = ((fbDataReader["IDSatuan"] is DBNull) ? string.Empty : fbDataReader["IDSatuan"].ToString());
                            pembelianDT.KodePegawai = string.Empty;
                            pembelianDT.PajakRp = ((fbDataReader["PajakRp"] is DBNull) ? string.Empty : fbDataReader["PajakRp"].ToString());
                            pembelianDT.PajakPersen = ((fbDataReader["PajakPersen"] is DBNull) ? string.Empty : fbDataReader["PajakPersen"].ToString());
                            pembelianDT.StatusPajak = (((fbDataReader["StatusPajak"] is DBNull) ? 0 : ((fbDataReader["StatusPajak"].ToString() == "1") ? 1 : 0)) != 0);
                            pembelianDT.Expired1 = DateTime.Now;
                            list2.Add(pembelianDT);
                        }
                        oPembelianDT.ItemJual = list2;
                        list.Add(oPembelianDT);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Saves a purchase order through SIMPANORDERPEMBELIAN using only the first row of the
        /// table. An empty table or a missing column throws, and the message is returned instead of
        /// "Berhasil". The JatuhTempo parameter is read from the "TglKirim" column.
        /// </summary>
        public string SimpanOrderPembelian(DataTable Obj)
        {
            string result;
            try
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.CommandText = "SIMPANORDERPEMBELIAN";
                    fbCommand.CommandType = CommandType.StoredProcedure;
                    fbCommand.Connection = Conn;
                    fbCommand.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    fbCommand.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    fbCommand.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    fbCommand.Parameters.AddWithValue("KodeSupplier", FbDbType.Char).Value = Obj.Rows[0]["KodeSupplier"];
                    fbCommand.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    fbCommand.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    // Convert.ToDateTime accepts the cell whether it holds a DateTime or text. A
                    // DBNull cell throws, which is reported as the returned message.
                    fbCommand.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    fbCommand.Parameters.AddWithValue("JatuhTempo", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKirim"]).ToString("yyyy/MM/dd HH:mm:ss");
                    fbCommand.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    fbCommand.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    fbCommand.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    fbCommand.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    fbCommand.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    fbCommand.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    fbCommand.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    fbCommand.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Rows[0]["Tunai"];
                    fbCommand.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Rows[0]["Kredit"];
                    fbCommand.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusBiaya"];
                    fbCommand.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPPn"];
                    fbCommand.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusHitungPPn"];
                    fbCommand.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusOrder"];
                    fbCommand.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    fbCommand.Parameters.AddWithValue("ItemBeli", FbDbType.VarChar).Value = Obj.Rows[0]["ItemBeli"];
                    fbCommand.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Same parameters as SimpanOrderPembelian plus the order's Nomor, sent to
        /// UBAHORDERPEMBELIAN; only the first row is read.
        /// </summary>
        public string UbahOrderPembelian(DataTable Obj)
        {
            string result;
            try
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.CommandText = "UBAHORDERPEMBELIAN";
                    fbCommand.CommandType = CommandType.StoredProcedure;
                    fbCommand.Connection = Conn;
                    fbCommand.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    fbCommand.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    fbCommand.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    fbCommand.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    fbCommand.Parameters.AddWithValue("KodeSupplier", FbDbType.Char).Value = Obj.Rows[0]["KodeSupplier"];
                    fbCommand.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    fbCommand.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    fbCommand.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    fbCommand.Parameters.AddWithValue("JatuhTempo", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKirim"]).ToString("yyyy/MM/dd HH:mm:ss");
                    fbCommand.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    fbCommand.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    fbCommand.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    fbCommand.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    fbCommand.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    fbCommand.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    fbCommand.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    fbCommand.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Rows[0]["Tunai"];
                    fbCommand.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Rows[0]["Kredit"];
                    fbCommand.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusBiaya"];
                    fbCommand.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPPn"];
                    fbCommand.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusHitungPPn"];
                    fbCommand.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusOrder"];
                    fbCommand.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    fbCommand.Parameters.AddWithValue("ItemBeli", FbDbType.VarChar).Value = Obj.Rows[0]["ItemBeli"];
                    fbCommand.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Deletes a purchase order through HAPUSORDERPEMBELIAN. Nomor and the deletion note come
        /// from the first row, while the user code comes from the kodeuser argument.
        /// </summary>
        public string HapusOrderPembelian(DataTable Obj, string kodeuser)
        {
            string result;
            try
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.CommandText = "HAPUSORDERPEMBELIAN";
                    fbCommand.CommandType = CommandType.StoredProcedure;
                    fbCommand.Connection = Conn;
                    fbCommand.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    fbCommand.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = kodeuser;
                    fbCommand.Parameters.AddWithValue("KeteranganHapus", FbDbType.Char).Value = Obj.Rows[0]["KeteranganHapus"];
                    fbCommand.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Printable detail of one purchase order, one row per line. StatusPembelian is the
        /// constant 0. selesai shows 'SELESAI' only for statusorder '0', and jatuhtempo is repeated
        /// as jamtargetselesai. Any failure returns the table as filled so far.
        /// </summary>
        public DataTable GetOrderPembelianDetail(string Nomor)
        {
            DataTable dataTable = new DataTable();
            try
            {
                string selectCommandText = "select op.nobukti, pl.nama as NamaPelanggan, pl.alamat, pl.telp, 0 as StatusPembelian, op.tanggal, op.jatuhtempo, op.subtotal, op.potonganrp, op.ppnrp, op.biayalain, op.totalharga, (op.tunai) as tunai, op.kredit, op.kodeuser, b.nama, dop.jumlah, sb.nama as satuan, dop.hargabeli as harga, dop.diskontotal as DiskonRp, dop.jumlahharga as JmlHarga, case when op.statusorder = '0' then 'SELESAI' else 'PROSES' end as selesai, op.jatuhtempo as jamtargetselesai , kas.nama as namakas from orderpembelian op left outer join supplier pl on(pl.kode= op.kodesupplier) inner join detailorderpembelian dop on(dop.nomororderpembelian = op.nomor) inner join barang b on(b.kode = dop.kodebarang) left join kas on kas.kode=op.kodekas inner join satuanbarang sb on(sb.id = dop.idsatuan) where op.nomor = '" + Nomor.Replace("'", "''") + "' ";
                using (FbDataAdapter fbDataAdapter = new FbDataAdapter(selectCommandText, Conn))
                {
                    fbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                    fbDataAdapter.Fill(dataTable);
                    fbDataAdapter.Dispose();
                }
                return dataTable;
            }
            catch (Exception)
            {
                return dataTable;
            }
        }

        /// <summary>
        /// Returns a purchase's statuspembelian as text in Keterangan. A missing purchase or a null
        /// status gives "1", still with Status "Berhasil"; only an exception gives "error" with the
        /// message.
        /// </summary>
        public Pesan GetStatusPembelian(string Nomor)
        {
            Pesan pesan = new Pesan();
            try
            {
                string status = "1";
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.Connection = Conn;
                    fbCommand.CommandText = "select statuspembelian from pembelian where nomor='" + Nomor.Replace("'", "''") + "' ";
                    using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                    {
                        if (fbDataReader.Read())
                        {
                            status = ((fbDataReader["statuspembelian"] is DBNull) ? "1" : fbDataReader["statuspembelian"].ToString());
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = status;
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }


        /// <summary>
        /// Runs SIMPANUBAHHARGAJUAL for the first row's item, then reuses the same command to mark
        /// the item's PERUBAHANHARGABARANG rows with STATUSUBAH 1. No transaction spans the two
        /// steps, so a failure in the update leaves the procedure's changes in place while the
        /// message is returned.
        /// </summary>
        public string SimpanUbahHargaJual(DataTable Obj)
        {
            string result;
            try
            {
                using (FbCommand fbCommand = new FbCommand())
                {
                    fbCommand.CommandText = "SIMPANUBAHHARGAJUAL";
                    fbCommand.CommandType = CommandType.StoredProcedure;
                    fbCommand.Connection = Conn;
                    fbCommand.Parameters.AddWithValue("kode", FbDbType.Char).Value = Obj.Rows[0]["Kode"].ToString();
                    fbCommand.Parameters.AddWithValue("statushargajual", FbDbType.Char).Value = Obj.Rows[0]["StatusHargaJual"].ToString();
                    fbCommand.Parameters.AddWithValue("itemharga", FbDbType.Char).Value = Obj.Rows[0]["ItemHarga"].ToString();
                    fbCommand.ExecuteNonQuery();
                    // The command's parameter collection is not cleared before the UPDATE, so the
                    // two @ parameters are added after the three procedure parameters.
                    fbCommand.CommandText = "UPDATE PERUBAHANHARGABARANG SET STATUSUBAH = @STATUSUBAH WHERE (KODEBARANG = @KODEBARANG);";
                    fbCommand.CommandType = CommandType.Text;
                    fbCommand.Connection = Conn;
                    fbCommand.Parameters.AddWithValue("@KODEBARANG", FbDbType.Char).Value = Obj.Rows[0]["Kode"].ToString();
                    fbCommand.Parameters.AddWithValue("@STATUSUBAH", FbDbType.Char).Value = 1;
                    fbCommand.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Purchase planning per active item. avgsales is period sales divided by the day count (0
        /// days counts as 1), so 30 units over 10 days gives 3. SS = avgsales + minimum stock. PKM
        /// = avgsales * leadtime + minimum + avgsales; with 3, 7 and 5 that is 21 + 5 + 3 = 29,
        /// cast to numeric(15,0). JMLORDER = PKM - stock when stock is below PKM, else '0'. ORDERSS
        /// is SS - stock floored at 0. Errors are rethrown with the message only.
        /// </summary>
        public DataTable GetPKMSupplier(string NamaSupplier, string Kategori, string SubKategori, DateTime Date1, DateTime Date2)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // Here an empty supplier name disables the filter, while the category and
                // sub-category filters use "SEMUA".
                string supplier = NamaSupplier == "" ? string.Empty : (" and upper(SP.NAMA) like'%" + NamaSupplier.Replace("'", "''") + "%' ");
                string kategori = Kategori == "SEMUA" ? string.Empty : (" and upper(B.NAMAJENIS) like'%" + Kategori.Replace("'", "''") + "%' ");
                string subKategori = SubKategori == "SEMUA" ? string.Empty : (" and upper(B.NAMAMERK) like'%" + SubKategori.Replace("'", "''") + "%' ");
                // datediff(day, ...) counts day boundaries between the two dates, so the same
                // start and end date gives 0 and the divisor becomes 1. With no sales in the
                // period the subquery is null, and coalesce turns it into 0. Stock and minimum
                // columns are sent as text with the unit name appended.
                string cmdText = string.Format(@"select barcode, nama, cast(jumlahstok  as numeric(15,2)) || ' ' || namasatuan as jumlahstok, 
                namasatuan, cast(coalesce(avgsales, 0) as numeric(15,2)) as avgsales, cast(stokmindisplay as numeric(15,2)) || ' ' || namasatuan as stokmindisplay, namasupplier, kode,leadtime,
                cast(coalesce(avgsales, 0) as numeric(15,2)) + cast(stokmindisplay as numeric(15,2)) as SS,
                cast((cast(coalesce(avgsales, 0) as numeric(15,2)) * leadtime) + (stokmindisplay + cast(coalesce(avgsales, 0) as numeric(15,2))) as numeric(15, 0)) as PKM,
                case when coalesce(cast(coalesce(avgsales, 0) as numeric(15,2)) + cast(stokmindisplay as numeric(15,2)) - jumlahstok, 0) <= 0 then 0 else
                coalesce(cast(coalesce(avgsales, 0) as numeric(15,2)) + cast(stokmindisplay as numeric(15,2)) - jumlahstok, 0) end as ORDERSS,
                case when cast(jumlahstok  as numeric(15,0)) >= cast((cast(coalesce(avgsales, 0) as numeric(15,2)) * leadtime) + (stokmindisplay + cast(coalesce(avgsales, 0) as numeric(15,2))) as numeric(15, 0)) then '0' else
                cast((cast(coalesce(avgsales, 0) as numeric(15,2)) * leadtime) + (stokmindisplay + cast(coalesce(avgsales, 0) as numeric(15,2))) as numeric(15, 0)) - cast(jumlahstok  as numeric(15,0)) end as JMLORDER
                from
                (select b.barcode, b.nama,
                (select sum((jumlahtransaksi * posisi) * -1) / case when datediff(day, cast('{0}' as date), cast('{1}' as date)) = 0 then 1 else
                datediff(day, cast('{0}' as date), cast('{1}' as date)) end  from kartustok
                where kartustok.kodetransaksi in ('PJ0001', 'PJ0002', 'PJ0005', 'PJ0004', 'PJ0006')
                AND kartustok.kodebarang = B.kode AND kartustok.tgltransaksi between '{2}' and '{3}') as avgsales,
                b.jumlah as jumlahstok,
                b.jumlahminimal as stokmindisplay, COALESCE(SP.NAMA, '') || ' (' || b.leadtime || ' hari sekali kirim)' as namasupplier, b.kode,
                b.leadtime, b.namasatuan from barang b
                LEFT OUTER JOIN SUPPLIER SP ON(SP.KODE = B.KODESUPPLIER)
                where b.statusbarang = 1 and b.statusaktif = 1 {4} {5} {6} ) ", new object[]
				{
					Date1.ToString("yyyy/MM/dd"),
					Date2.ToString("yyyy/MM/dd"),
					Date1.ToString("yyyy/MM/dd 00:00:00"),
					Date2.ToString("yyyy/MM/dd 23:59:59"),
					supplier,
					kategori,
					subKategori
				});
                using (FbDataAdapter fbDataAdapter = new FbDataAdapter(cmdText, Conn))
                {
                    fbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                    fbDataAdapter.Fill(dataTable);
                    fbDataAdapter.Dispose();
                }
                return dataTable;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sets an item's lead time. The string Leadtime is sent as the parameter value, so its
        /// conversion to a number happens in the provider or the server. A failure, such as
        /// non-numeric text, returns the exception message instead of "Berhasil".
        /// </summary>
        public string UpdateLeadTime(string Leadtime, string Kode)
        {
            string result;
            try
            {
                // CreateCommand attaches the command to the connection from Conn, so no separate
                // Connection assignment is needed.
                using (FbCommand fbCommand = Conn.CreateCommand())
                {
                    fbCommand.CommandText = "UPDATE BARANG SET LEADTIME = @LEADTIME WHERE (KODE = @KODE);";
                    fbCommand.CommandType = CommandType.Text;
                    fbCommand.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                    fbCommand.Parameters.AddWithValue("@LEADTIME", FbDbType.SmallInt).Value = Leadtime;
                    fbCommand.ExecuteNonQuery();
                }
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Runs PenjualanRepository.CekStok for every item with statusbarang = 1 on a purchase's
        /// detail lines, all inside one transaction on a connection opened here from
        /// DBConnection.ConnectionString(). The work is committed only after every item succeeds;
        /// the first failure rolls back all items and returns its message.
        /// </summary>
        public string PerbaikanStokPembelian(string Nomor)
        {
            string result = "";
            try
            {
                using (FbConnection fbConnection = new FbConnection())
                {
                    fbConnection.ConnectionString = DBConnection.ConnectionString();
                    fbConnection.Open();
                    // The transaction is passed to CekStok together with the connection, so its
                    // work joins this single commit or rollback.
                    using (FbTransaction fbTransaction = fbConnection.BeginTransaction())
                    {
                        try
                        {
                            using (FbCommand fbCommand = fbConnection.CreateCommand())
                            {
                                fbCommand.CommandText = @"select kodebarang from detailpembelian
                        inner join barang on (barang.kode=detailpembelian.kodebarang)
                        where nomorpembelian='" + Nomor.Replace("'", "''") + "' and barang.statusbarang=1";
                                // Firebird commands on a connection with an open transaction must
                                // be given that transaction explicitly.
                                fbCommand.Transaction = fbTransaction;
                                fbCommand.CommandType = CommandType.Text;
                                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                                {
                                    while (fbDataReader.Read())
                                    {
                                        // A null item code is passed to CekStok as an empty
                                        // string.
                                        string kodebarang = fbDataReader["kodebarang"] != DBNull.Value ? fbDataReader["kodebarang"].ToString() : string.Empty;
                                        PenjualanRepository.CekStok(kodebarang, fbTransaction, fbConnection);
                                    }
                                }
                            }
                            fbTransaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every CekStok call made so far. The rethrown
                            // exception keeps only the message and is turned into the return value
                            // by the outer catch.
                            fbTransaction.Rollback();
                            throw new Exception(ex.Message);
                        }
                        finally
                        {
                            // Closes the connection in every case before the using blocks dispose
                            // the transaction and connection.
                            fbConnection.Close();
                        }
                    }
                }
                // Reached only after the commit succeeded, because any failure leaves through the
                // rethrow above.
                result = "Berhasil";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }
    }
}

/*
 * Searches rows of the BARANG table that have STATUSBARANG 2 or 5 by building Firebird SQL text,
 * runs it on the shared Conn connection and maps each row into a BarangDT list. There are also
 * small lookups that turn a name into a code or a SQL filter fragment, and checks that report
 * per-item flags in a Pesan result. GetDataPaket may first resolve the search text to an item code
 * through a barcode lookup. It then takes a filter clause from GetKriteriaPaket or GetKriteria2,
 * which use GetJenisBarang, GetMerkBarang, GetIDRak, GetKodeGudang or the supplier and warehouse
 * repositories. Search text is spliced into the SQL after upper-casing and doubling single quotes,
 * while CekNamaPropertiBarang, GetBarangOpenPrice and GetBarangStokMinus bind values as parameters
 * on a DBConnection connection. Both search methods write their statement into the shared StrSql
 * member before running it, so StrSql holds the most recently built statement.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MobileService.Helper;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Lists BARANG rows with STATUSBARANG = 2 whose upper-cased name contains Cari. Kategori
        /// and SubKategori narrow by NamaJenis and NamaMerk unless they are "SEMUA", and rows come
        /// back ordered by KODE. Cari, Kategori and SubKategori must be non-null, because ToUpper
        /// is called on each before any query runs.
        /// </summary>
        public IList<BarangDT> GetDataJasa(string Cari, string Kategori, string SubKategori, bool StatusAktif)
        {
            var _data = new List<BarangDT>();

            // The "SEMUA" test upper-cases first, so "semua" or "Semua" also skip the filter. Any
            // other value becomes a substring match, e.g. "Servis" gives " and NamaJenis like
            // '%Servis%' ".
            var _Kategori = Kategori.ToUpper() != "SEMUA" ? " and NamaJenis like '%" + Kategori.Replace("'", "''") + "%' " : string.Empty;
            var _SubKategori = SubKategori.ToUpper() != "SEMUA" ? " and NamaMerk like '%" + SubKategori.Replace("'", "''") + "%' " : string.Empty;
            // The flag is inverted: passing false selects rows with statusaktif=1 and passing true
            // selects rows with statusaktif=0.
            var _StatusAktif = !StatusAktif ? " and statusaktif=1 " : " and statusaktif=0 ";

            // Cari is upper-cased to match upper(nama), which makes the name test
            // case-insensitive. An empty Cari gives like '%%', which keeps every row with a
            // non-null name.
            StrSql = string.Format(@"SELECT Kode, Nama, NamaJenis, NamaMerk, HargaJual1, HargaJual2, HargaJual3,
            Keterangan, Barcode, StatusOpenPrice, StatusAktif FROM BARANG b 
            WHERE b.STATUSBARANG = 2 and upper(nama) like '%{0}%' {1} {2} {3} ORDER BY KODE",
                Cari.ToUpper().Replace("'", "''"), _Kategori, _SubKategori, _StatusAktif);
            try
            {
                // The command runs on the shared Conn connection, which must already be open
                // because ExecuteReader does not open it.
                using (FbCommand _cmd = new FbCommand(StrSql, Conn))
                {
                    using (FbDataReader _reader = _cmd.ExecuteReader())
                    {
                        while (_reader.Read())
                        {
                           var _Barang = new BarangDT();
                            // Each NULL column maps to a neutral value: empty string for text and
                            // 0 for prices and StatusAktif. A NULL StatusOpenPrice becomes
                            // "Tidak"; otherwise its integer value is passed through Img.
                            _Barang.Kode = (_reader["Kode"] is DBNull) ? string.Empty : _reader["Kode"].ToString();
                            _Barang.Nama = (_reader["Nama"] is DBNull) ? string.Empty : _reader["Nama"].ToString();
                            _Barang.NamaJenis = (_reader["NamaJenis"] is DBNull) ? string.Empty : _reader["NamaJenis"].ToString();
                            _Barang.NamaMerk = (_reader["NamaMerk"] is DBNull) ? string.Empty : _reader["NamaMerk"].ToString();
                            // Prices round-trip through ToString and Double.Parse, so both steps
                            // use the current culture's number format.
                            _Barang.HargaJual1 = (_reader["HargaJual1"] is DBNull) ? 0 : Double.Parse(_reader["HargaJual1"].ToString());
                            _Barang.HargaJual2 = (_reader["HargaJual2"] is DBNull) ? 0 : Double.Parse(_reader["HargaJual2"].ToString());
                            _Barang.HargaJual3 = (_reader["HargaJual3"] is DBNull) ? 0 : Double.Parse(_reader["HargaJual3"].ToString());
                            _Barang.Keterangan = (_reader["Keterangan"] is DBNull) ? string.Empty : _reader["Keterangan"].ToString();
                            _Barang.Barcode = (_reader["Barcode"] is DBNull) ? string.Empty : _reader["Barcode"].ToString();
                            _Barang.StatusOpenPrice = (_reader["StatusOpenPrice"] is DBNull) ? "Tidak" : Img(int.Parse(_reader["StatusOpenPrice"].ToString()));
                            _Barang.StatusAktif = (_reader["StatusAktif"] is DBNull) ? 0 : int.Parse(_reader["StatusAktif"].ToString());
                            _data.Add(_Barang);
                        }
                    }
                }
                // When no row matches, the list comes back empty rather than null.
                return _data;
            }
            catch (Exception)
            {
                throw;
            }
            return _data;
        }
       
        /// <summary>
        /// Lists BARANG rows with STATUSBARANG = 5 whose name, code or barcode contains Cari,
        /// limited to the first ViewData rows. When enumPencarian is "Gudang", the stock figure is
        /// read from DETAILGUDANG for one warehouse. Otherwise BARANG's own quantity is used and
        /// Kategori2 is turned into an extra filter by GetKriteriaPaket. KetSatuan is filled per
        /// row only when the multi-unit setting equals the "Ya" value.
        /// </summary>
        public IList<BarangDT> GetDataPaket(string enumPencarian, string Kategori2, 
        string Cari,bool StatusNonAktif, bool ViewMenu, int ViewData, int defaultBarangTampilkanKeteranganMultiSatuan,
            string DefaultKodeGudang)
        {
            var _data = new List<BarangDT>();
           
            // StatusNonAktif true selects STATUSAKTIF 0 and false selects 1. The value is compared
            // as the quoted text '0' or '1' in the SQL.
            var _StatusAktif = StatusNonAktif ? 0 : 1;
            // The comparison is case-sensitive, so "gudang" takes the other branch.
            if (enumPencarian == "Gudang")
            {
                string _ViewKodeBarang1 = string.Empty;

                // A non-empty Cari is first tried as an exact code or barcode. An empty Cari skips
                // the lookup and later matches every row through like '%%'.
                if (Cari != string.Empty)
                {                  

                    // The lookup matches an active package item by exact KODE, by BARANG.BARCODE
                    // or by any DETAILBARCODE barcode. Only the barcode comparisons are
                    // upper-cased, so the KODE comparison is case-sensitive. Rows are ordered by
                    // name and only the first is kept.
                    string _queryBarangBarcode = @"select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlahorder, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and statusbarang = 5 and (cast(b.kode as varchar(100)) = '" + Cari.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "') order by B.nama";
                    using (FbCommand com = new FbCommand())
                    {                        
                        com.Connection = Conn;
                        com.CommandText = _queryBarangBarcode;
                        using (FbDataReader dr = com.ExecuteReader())
                        {
                            // Only the first matching row is read. If there is none, or its Kode
                            // is NULL, _ViewKodeBarang1 stays empty.
                            if (dr.Read())
                            {                           
                                _ViewKodeBarang1 = (dr["Kode"] is DBNull) ? string.Empty : dr["Kode"].ToString();
                            }
                        }
                    }
                }
                // A found code replaces the search text. For example, a scanned barcode that
                // belongs to item "P001" turns the later filter into LIKE '%P001%', which can also
                // match codes such as "P0012".
                Cari = _ViewKodeBarang1 != string.Empty ? _ViewKodeBarang1 : Cari;
                
                // With enumPencarian "Gudang", GetKriteriaPaket returns empty only when Kategori2
                // is "SEMUA". In that case stock is filtered to DefaultKodeGudang, and a null
                // DefaultKodeGudang becomes an empty code. Otherwise the clause comes from
                // GetKriteria2, which resolves the warehouse name through GetKodeGudang and throws
                // if no warehouse matches.
                var _Kriteria2 = GetKriteriaPaket(enumPencarian, Kategori2) == string.Empty ? " and g.kodegudang = '" + (DefaultKodeGudang ?? string.Empty).Replace("'", "''") + "' " : GetKriteria2(enumPencarian, Kategori2);
                if (ViewMenu)
                {
                    // Jumlah is the DETAILGUDANG quantity for this item under _Kriteria2, with a
                    // missing row reported as 0 through the CASE. In this branch the ViewMenu flag
                    // produces the same statement either way.
                    StrSql = string.Format(@"SELECT FIRST {0} KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN, IDSATUAN, JUMLAHORDER, case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") end as Jumlah, (SELECT LIST((CAST( case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") end / DETAILSATUAN.NILAI AS NUMERIC(15,0))) ||' ' || SATUANBARANG.NAMA, ', ')   FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = BARANG.KODE) AS KETSATUAN, JUMLAHMINIMAL, HARGABELI1, HARGABELI2, HARGAJUAL1, HARGAJUAL2, HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE, STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF, JUMLAHAWAL, EXPIRED, NAMAPRODUSEN FROM BARANG WHERE (upper(barang.Nama) LIKE '%{1}%' OR upper(barang.kode) LIKE '%{1}%' OR upper(barang.barcode) LIKE '%{1}%') AND STATUSAKTIF = '{2}' and statusbarang = 5   ",
                        ViewData, Cari.ToUpper().Replace("'", "''"), _StatusAktif);
                }
                else
                {
                  StrSql = string.Format(@"SELECT FIRST {0} KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN, IDSATUAN, JUMLAHORDER, case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") end as Jumlah, (SELECT LIST((CAST( case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + _Kriteria2 + ") end / DETAILSATUAN.NILAI AS NUMERIC(15,0))) ||' ' || SATUANBARANG.NAMA, ', ')   FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = BARANG.KODE) AS KETSATUAN, JUMLAHMINIMAL, HARGABELI1, HARGABELI2, HARGAJUAL1, HARGAJUAL2, HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE, STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF, JUMLAHAWAL, EXPIRED, NAMAPRODUSEN FROM BARANG WHERE (upper(barang.Nama) LIKE '%{1}%' OR upper(barang.kode) LIKE '%{1}%' OR upper(barang.barcode) LIKE '%{1}%') AND STATUSAKTIF = '{2}' and statusbarang = 5   ",
                      ViewData, Cari.ToUpper().Replace("'", "''"), _StatusAktif);
                }

            }
            else
            {
              // The branch for every enumPencarian other than "Gudang" repeats the same
              // code-or-barcode lookup before filtering.
              string _ViewKodeBarang1 = string.Empty;

                if (Cari != string.Empty)
                {

                    string _queryBarangBarcode = @"select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlahorder, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and statusbarang = 5 and(cast(b.kode as varchar(100)) = '" + Cari.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "') order by B.nama";
                    using (FbCommand com = new FbCommand())
                    {
                        com.Connection = Conn;
                        com.CommandText = _queryBarangBarcode;
                        using (FbDataReader dr = com.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                _ViewKodeBarang1 = (dr["Kode"] is DBNull) ? string.Empty : dr["Kode"].ToString();
                            }
                        }
                    }
                }
                // As in the warehouse branch, a found code replaces Cari for the LIKE tests.
                Cari = _ViewKodeBarang1 != string.Empty ? _ViewKodeBarang1 : Cari;
                if (ViewMenu)
                {
                    // Jumlah here is BARANG's own quantity column, and the Kategori2 filter from
                    // GetKriteriaPaket is appended at the end of the WHERE.
                    StrSql = string.Format(@"SELECT FIRST {0} KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN, IDSATUAN, JUMLAHORDER, JUMLAH, (SELECT LIST((CAST(BARANG.JUMLAH / (CASE WHEN DETAILSATUAN.NILAI = 0 THEN 1 ELSE DETAILSATUAN.NILAI END) AS NUMERIC(15,0))) ||' ' || SATUANBARANG.NAMA, ', ')   FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = BARANG.KODE) AS KETSATUAN, JUMLAHMINIMAL, HARGABELI1, HARGABELI2, HARGAJUAL1, HARGAJUAL2, HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE, STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF, JUMLAHAWAL, EXPIRED, NAMAPRODUSEN FROM BARANG WHERE (upper(barang.Nama) LIKE '%{1}%' OR upper(barang.kode) LIKE '%{1}%' OR upper(barang.barcode) LIKE '%{1}%') AND STATUSAKTIF = '{2}' and statusbarang = 5   {3} ",
                        ViewData, Cari.ToUpper().Replace("'", "''"), _StatusAktif, GetKriteriaPaket(enumPencarian, Kategori2));
                }
                else
                {
                    // The purchase prices are rebuilt from the item's DETAILBAHAN components as
                    // the sum of component quantity times component price times unit NILAI. For
                    // example, 2 of a component at 1000 with NILAI 1 plus 1 of another at 500 with
                    // NILAI 6 gives 2000 + 3000 = 5000. The WHERE keeps only statusbarang = 5, so
                    // every returned row takes the summed branch. An item with no component rows
                    // gets NULL, which the reader maps to 0, and components without a matching
                    // DETAILSATUAN row drop out of the sum through the inner join.
                    StrSql = string.Format(@"
                        SELECT FIRST {0}
                            KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN,
                            IDSATUAN, JUMLAHORDER, JUMLAH,
                            (SELECT
                                LIST(
                                    (CAST(BARANG.JUMLAH / (CASE WHEN DETAILSATUAN.NILAI = 0 THEN 1 ELSE DETAILSATUAN.NILAI END) AS NUMERIC(15,0)))
                                    ||' ' || SATUANBARANG.NAMA, ', '
                                )
                            FROM DETAILSATUAN
                            INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN)
                            WHERE
                                KODEBARANG = BARANG.KODE)
                            AS KETSATUAN,
                            JUMLAHMINIMAL,
                        --    HARGABELI1,
                            case
                                when barang.statusbarang = 5 then (
                                    select sum(dbh.jumlah * b_.hargabeli1 * sb_.nilai)
                                    from detailbahan dbh
                                    inner join barang b_ on dbh.kodebahan=b_.kode
                                    inner join detailsatuan sb_ on dbh.idsatuan=sb_.idsatuan and b_.kode=sb_.kodebarang
                                    where dbh.kodebarang=barang.kode
                                )
                                else hargabeli1
                            end as hargabeli1,
                            case
                                when barang.statusbarang = 5 then (
                                    select sum(dbh.jumlah * b_.hargabeli2 * sb_.nilai)
                                    from detailbahan dbh
                                    inner join barang b_ on dbh.kodebahan=b_.kode
                                    inner join detailsatuan sb_ on dbh.idsatuan=sb_.idsatuan and b_.kode=sb_.kodebarang
                                    where dbh.kodebarang=barang.kode
                                )
                                else hargabeli2
                            end as hargabeli2,
                        --    HARGABELI2,
                            HARGAJUAL1, HARGAJUAL2,
                            HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE,
                            STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF,
                            JUMLAHAWAL, EXPIRED, NAMAPRODUSEN
                        FROM BARANG
                        WHERE
                            (
                                upper(barang.Nama) LIKE '%{1}%'
                                OR upper(barang.kode) LIKE '%{2}%'
                                OR upper(barang.barcode) LIKE '%{3}%'
                            )
                            AND STATUSAKTIF = '{4}'
                            and statusbarang = 5 
                            {5}
                        ",
                        ViewData, Cari.ToUpper().Replace("'", "''"), Cari.ToUpper().Replace("'", "''"), Cari.ToUpper().Replace("'", "''"), _StatusAktif, GetKriteriaPaket(enumPencarian, Kategori2));
                }
            }
            try
            {
                // Whichever branch ran, StrSql now holds the statement, and it executes on the
                // shared Conn connection.
                using (FbCommand _cmd = new FbCommand(StrSql, Conn))
                {
                    using (FbDataReader _reader = _cmd.ExecuteReader())
                    {
                        while (_reader.Read())
                        {
                            var _Barang = new BarangDT();
                            _Barang.Kode = (_reader["Kode"] is DBNull) ? string.Empty : _reader["Kode"].ToString();
                            _Barang.Nama = (_reader["Nama"] is DBNull) ? string.Empty : _reader["Nama"].ToString();
                            _Barang.NamaJenis = (_reader["NamaJenis"] is DBNull) ? string.Empty : _reader["NamaJenis"].ToString();
                            _Barang.NamaMerk = (_reader["NamaMerk"] is DBNull) ? string.Empty : _reader["NamaMerk"].ToString();
                            _Barang.NamaSatuan = (_reader["NamaSatuan"] is DBNull) ? string.Empty : _reader["NamaSatuan"].ToString();
                            // Order and stock quantities are rounded to 3 decimal places, e.g.
                            // 1.23456 becomes 1.235.
                            _Barang.JmlOrder = (_reader["JumlahOrder"] is DBNull) ? 0 : Math.Round(Double.Parse(_reader["JumlahOrder"].ToString()), 3);
                            _Barang.Jumlah = (_reader["Jumlah"] is DBNull) ? 0 : Math.Round(Double.Parse(_reader["Jumlah"].ToString()), 3);
                            // KetSatuan is built by GetKetSatuan from the item code and the
                            // rounded Jumlah, and only when the setting equals the "Ya" value;
                            // otherwise it is empty.
                            if (defaultBarangTampilkanKeteranganMultiSatuan == PengaturanHelper.EnumStatusYaTidak("Ya"))
                                _Barang.KetSatuan = GetKetSatuan(_Barang.Kode, _Barang.Jumlah);
                            else _Barang.KetSatuan = string.Empty;
                            _Barang.JumlahMinimal = (_reader["JumlahMinimal"] is DBNull) ? 0 : Double.Parse(_reader["JumlahMinimal"].ToString());
                            _Barang.HargaBeli1 = (_reader["HargaBeli1"] is DBNull) ? 0 : Double.Parse(_reader["HargaBeli1"].ToString());
                            _Barang.HargaBeli2 = (_reader["HargaBeli2"] is DBNull) ? 0 : Double.Parse(_reader["HargaBeli2"].ToString());
                            _Barang.HargaJual1 = (_reader["HargaJual1"] is DBNull) ? 0 : Double.Parse(_reader["HargaJual1"].ToString());
                            _Barang.HargaJual2 = (_reader["HargaJual2"] is DBNull) ? 0 : Double.Parse(_reader["HargaJual2"].ToString());
                            _Barang.HargaJual3 = (_reader["HargaJual3"] is DBNull) ? 0 : Double.Parse(_reader["HargaJual3"].ToString());
                            _Barang.Rak = (_reader["NamaRak"] is DBNull) ? string.Empty : _reader["NamaRak"].ToString();
                            _Barang.Supplier = (_reader["NamaSupplier"] is DBNull) ? string.Empty : _reader["NamaSupplier"].ToString();
                            _Barang.Keterangan = (_reader["Keterangan"] is DBNull) ? string.Empty : _reader["Keterangan"].ToString();
                            _Barang.Barcode = (_reader["Barcode"] is DBNull) ? string.Empty : _reader["Barcode"].ToString();
                            // A NULL flag maps to "Tidak"; any other value is parsed as an integer
                            // and passed through Img.
                            _Barang.StatusOpenPrice = (_reader["StatusOpenPrice"] is DBNull) ? "Tidak" : Img(int.Parse(_reader["StatusOpenPrice"].ToString()));
                            _Barang.StatusStokMinus = (_reader["StatusStokMinus"] is DBNull) ? "Tidak" : Img(int.Parse(_reader["StatusStokMinus"].ToString()));
                            _Barang.StatusAktif = (_reader["StatusAktif"] is DBNull) ? 0 : int.Parse(_reader["StatusAktif"].ToString());
                            _Barang.JumlahAwal = (_reader["JumlahAwal"] is DBNull) ? 0 : Double.Parse(_reader["JumlahAwal"].ToString());
                            _Barang.IDSatuan = (_reader["IDSatuan"] is DBNull) ? string.Empty : _reader["IDSatuan"].ToString();
                            // A NULL Expired becomes today's date, so a missing expiry cannot be
                            // told apart from one that falls today.
                            _Barang.Expired = (_reader["Expired"] is DBNull) ? DateTime.Now.Date : DateTime.Parse(_reader["Expired"].ToString());
                            _Barang.NamaProdusen = (_reader["NAMAPRODUSEN"] is DBNull) ? string.Empty : _reader["NAMAPRODUSEN"].ToString();
                            _data.Add(_Barang);
                        }
                    }
                }
                // When no row matches, the list comes back empty rather than null.
                return _data;
            }
            catch (Exception)
            {
                throw;
            }
            return _data;
        }
        /// <summary>
        /// Turns a criterion kind and a value into a SQL fragment that starts with " and ". The
        /// kind is lower-cased first, so matching is case-insensitive, while "SEMUA" must match
        /// exactly to give no filter. Unknown kinds also give an empty string.
        /// </summary>
        private static string GetKriteria2(string enumPencarian, string xText)
        {
            if (xText == "SEMUA")
                return string.Empty;
            switch (enumPencarian.ToLower())
            {
                case "tipe":
                    // The "tipe" values map to STATUSBARANG codes: BARANG to 1, JASA to 2 and
                    // PAKET to 5. Any other text adds no filter.
                    if (xText == "BARANG")
                        return " and statusbarang = 1 ";
                    else if (xText == "JASA")
                        return " and statusbarang = 2 ";
                    else if (xText == "PAKET")
                        return " and statusbarang = 5 ";
                    else return string.Empty;
                case "jenis":
                    // Any "SEMUA" inside the text is removed first. If nothing is left,
                    // GetJenisBarang returns no clause.
                    return GetJenisBarang(xText.Replace("SEMUA", string.Empty), "barang");
                case "merk":
                    return GetMerkBarang(xText.Replace("SEMUA", string.Empty), "barang");
                case "rak":
                    // GetIDRak returns "0" when no rack has this name, so an unknown name filters
                    // on idrak '0' rather than dropping the filter.
                    return " and upper(barang.idrak) = '" + GetIDRak(xText.ToUpper()) + "' ";
                case "supplier":
                    // The supplier code from GetKodeSupplier is placed between quotes exactly as
                    // it is returned.
                    return " and barang.kodesupplier = '" + GetKodeSupplier(xText.ToUpper()) + "' ";
                case "produsen":
                    return " and upper(NAMAPRODUSEN) like '%" + xText.ToUpper().Replace("'", "''") + "%' ";
                case "gudang":
                    // GetKodeGudang throws when the name matches no warehouse, so an unknown
                    // warehouse name aborts the whole search.
                    return " and g.kodegudang = '" + GetKodeGudang(xText.ToUpper()) + "' ";
                default: return string.Empty;

            }
        }
        /// <summary>
        /// Builds the same kind of fragment as GetKriteria2, but the kind must match exactly in
        /// title case, e.g. "Jenis" and not "jenis". There is no "tipe" case. Supplier and
        /// warehouse codes come from SupplierRepository and GudangRepository.
        /// </summary>
        private static string GetKriteriaPaket(string enumPencarian, string xText)
        {
            if (xText == "SEMUA")
                return string.Empty;
            switch (enumPencarian)
            {
                case "Jenis":
                    return GetJenisBarang(xText.Replace("SEMUA", string.Empty), "barang");

                case "Merk":
                    return GetMerkBarang(xText.Replace("SEMUA", string.Empty), "barang");

                case "Rak":
                    return " and upper(barang.idrak) = '" + GetIDRak(xText.ToUpper()) + "' ";

                case "Supplier":
                    return " and barang.kodesupplier = '" + SupplierRepository.GetSupplierKode(xText.ToUpper()) + "' ";

                case "Produsen":
                    return " and upper(NAMAPRODUSEN) like '%" + xText.ToUpper().Replace("'", "''") + "%' ";

                case "Gudang":
                    return " and g.kodegudang = '" + GudangRepository.GetGudangKode(xText.ToUpper()) + "' ";

            }
            // A kind that matches no case adds no filter.
            return string.Empty;
        }

        /// <summary>
        /// Builds an exact, case-insensitive match on NAMAJENIS for the table alias in _param. For
        /// example, ("Minuman", "barang") gives " AND UPPER(barang.NAMAJENIS)='MINUMAN' ", and an
        /// empty name gives no clause.
        /// </summary>
        public static string GetJenisBarang(string _JenisBarang, string _param)
        {
            if (_JenisBarang != string.Empty)
                return string.Format(" AND UPPER({0}.NAMAJENIS)='{1}' ", _param, _JenisBarang.ToUpper().Replace("'", "''"));
            else
                return string.Empty;
        }

        /// <summary>
        /// Works like GetJenisBarang, but on NAMAMERK.
        /// </summary>
        public static string GetMerkBarang(string _MerkBarang, string _param)
        {
            if (_MerkBarang != string.Empty)
                return string.Format(" AND UPPER({0}.NAMAMERK)='{1}' ", _param, _MerkBarang.ToUpper().Replace("'", "''"));
            else
                return string.Empty;
        }

        /// <summary>
        /// Looks up a rack id by its trimmed, case-insensitive name on the shared Conn connection.
        /// The result is "0" when no rack matches and empty when the matched id is NULL.
        /// </summary>
        public static string GetIDRak(string NamaRak)
        {
            string IDRak = "0";
            using (FbCommand _cmd = new FbCommand())
            {
                _cmd.CommandType = CommandType.Text;
                _cmd.Connection = Conn;
                _cmd.CommandText = "Select id from Rak where upper(Nama) = '" + NamaRak.ToUpper().Trim().Replace("'", "''") + "' ";
                using (FbDataReader _reader = _cmd.ExecuteReader())
                {
                    if (_reader.Read())
                    {
                        IDRak = (_reader["id"] is DBNull) ? string.Empty : _reader["id"].ToString();
                    }
                }
            }
            return IDRak;
        }

        /// <summary>
        /// Reports in Keterangan whether a row in the named table has this Nama, ignoring case. The
        /// value is "true" or "false" with Status "Berhasil". Any exception, including a rejected
        /// table name or a null Nama, is returned as Status "error" with the exception message
        /// instead of being thrown.
        /// </summary>
        public Pesan CekNamaPropertiBarang(string Nama, string TabelName)
        {
            Pesan _pesan = new Pesan();
            try
            {
                string PesanBenar = "false";
                using (FbCommand _cmd = new FbCommand())
                {
                    _cmd.CommandType = CommandType.Text;
                    _cmd.Connection = DBConnection.GetInstance().GetConnection();
                    // A table name cannot be bound as a parameter, so it is checked by NamaTabel
                    // and formatted into the text, while the name value itself goes in as @Nama.
                    _cmd.CommandText = string.Format("Select Nama from {0} where upper(nama)=@Nama ", NamaTabel(TabelName));
                    _cmd.Parameters.AddWithValue("@Nama", Nama.ToUpper());
                    using (FbDataReader _reader = _cmd.ExecuteReader())
                    {
                        if (_reader.Read())
                        {
                            // A matching row with a non-null Nama gives "true". No row, or a NULL
                            // Nama, leaves "false".
                            PesanBenar = (_reader["Nama"] is DBNull) ? "false" : "true";
                        }
                    }
                }

                _pesan.Status = "Berhasil";
                _pesan.Keterangan = PesanBenar;
            }
            catch (Exception ex)
            {
                _pesan.Status = "error";
                _pesan.Keterangan = ex.Message;
            }
            return _pesan;
        }

        /// <summary>
        /// Accepts only a name whose first character is an ASCII letter and whose other characters
        /// are ASCII letters, digits, '_' or '$'. For example, "MERK_1" passes, while "1MERK",
        /// "MERK X" or an empty string throw ArgumentException.
        /// </summary>
        private static string NamaTabel(string nama)
        {
            if (string.IsNullOrEmpty(nama) || !((nama[0] >= 'A' && nama[0] <= 'Z') || (nama[0] >= 'a' && nama[0] <= 'z'))
                || !nama.All(c => (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_' || c == '$'))
                throw new ArgumentException("Nama tabel tidak valid!", "TabelName");
            return nama;
        }

        /// <summary>
        /// Reports the item's STATUSOPENPRICE flag in Keterangan as "true" or "false" with Status
        /// "Berhasil". Exceptions become Status "error" with the exception message.
        /// </summary>
        public Pesan GetBarangOpenPrice(string KodeBarang)
        {
            Pesan _pesan = new Pesan();
            try
            {
                string PesanBenar = "false";
                using (FbCommand _cmd = new FbCommand())
                {
                    _cmd.CommandType = CommandType.Text;
                    _cmd.Connection = DBConnection.GetInstance().GetConnection();
                    _cmd.CommandText =
                        @"select b.statusopenprice from barang b where kode=@KodeBarang";
                    // A null KodeBarang is sent as an empty string instead of a NULL parameter.
                    _cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    using (FbDataReader _reader = _cmd.ExecuteReader())
                    {
                        if (_reader.Read())
                        {
                            // No row, NULL or the text "0" give "false". Any other stored value,
                            // e.g. 1, gives "true".
                            PesanBenar = (_reader["statusopenprice"] is DBNull) ? "false" : (_reader["statusopenprice"].ToString() == "0") ? "false" : "true";
                        }
                    }
                }

                _pesan.Status = "Berhasil";
                _pesan.Keterangan = PesanBenar;
            }
            catch (Exception ex)
            {
                _pesan.Status = "error";
                _pesan.Keterangan = ex.Message;
            }
            return _pesan;

        }


        /// <summary>
        /// Works like GetBarangOpenPrice, but reads STATUSSTOKMINUS, with the same "false" for no
        /// row, NULL or "0".
        /// </summary>
        public Pesan GetBarangStokMinus(string KodeBarang)
        {
            Pesan _pesan = new Pesan();
            try
            {
                string PesanBenar = "false";
                using (FbCommand _cmd = new FbCommand())
                {
                    _cmd.CommandType = CommandType.Text;
                    _cmd.Connection = DBConnection.GetInstance().GetConnection();
                    _cmd.CommandText =
                        @"select b.statusstokminus from barang b where kode=@KodeBarang";
                    _cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    using (FbDataReader _reader = _cmd.ExecuteReader())
                    {
                        if (_reader.Read())
                        {
                            PesanBenar = (_reader["statusstokminus"] is DBNull) ? "false" : (_reader["statusstokminus"].ToString() == "0") ? "false" : "true";
                        }
                    }
                }
                _pesan.Status = "Berhasil";
                _pesan.Keterangan = PesanBenar;
            }
            catch (Exception ex)
            {
                _pesan.Status = "error";
                _pesan.Keterangan = ex.Message;
            }
            return _pesan;

        }

        /// <summary>
        /// Resolves a warehouse name to its code on the shared Conn connection. The name is trimmed
        /// and upper-cased to match upper(Nama).
        /// </summary>
        public static string GetKodeGudang(string NamaGudang)
        {
            var _kode = string.Empty;
            using (FbCommand _cmd = new FbCommand())
            {
                _cmd.Connection = Conn;
                _cmd.CommandType = CommandType.Text;
                _cmd.CommandText = "Select kode From Gudang Where upper(Nama) = '" + NamaGudang.Trim().ToUpper().Replace("'", "''") + "'";

                using (FbDataReader dr = _cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        _kode = (dr["kode"] is DBNull) ? string.Empty : dr["kode"].ToString();
                    }
                }
            }
            // No matching row and a NULL kode both end here, so callers get an exception instead
            // of an empty code.
            if (_kode == string.Empty) throw new Exception("Kode gudang tidak ditemukan!");
            return _kode;
        }      

    }
}

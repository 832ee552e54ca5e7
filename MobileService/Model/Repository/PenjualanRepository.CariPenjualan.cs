/*
 * Searches sellable, active items by name, code or barcode and returns one CariBPembelianDT per
 * result row, including a per-location quantity from detailgudang. GetCBPenjualan picks one of six
 * SQL texts from two setting flags and whether enumPencarian is "Gudang", then reads the rows into
 * entities. GetKriteria1 turns the second filter (enumPencarian plus ComboTextKriteria1) into an
 * extra SQL condition, using GetJenisBarang and GetMerkBarang for the jb and mb aliases and other
 * repositories for code lookups. Each SQL text is built by string concatenation, with single
 * quotes doubled in free-typed text.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        /// <summary>
        /// Builds and runs the search on the repository's Conn connection and returns the filled
        /// list, which is empty when nothing matches. NamaCari must not be null because it is
        /// upper-cased directly, while a null KodeGudang is treated as empty.
        /// </summary>
        public IList<CariBPembelianDT> GetCBPenjualan(string NamaCari, string KodeGudang,
        string enumPencarian, string ComboKriteria2, String ComboTextKriteria1,
        Boolean TampilSemua, int defaultPembelianSatuanBeli, int defaultBarangTampilkanMultiSatuanPadaPencarian, int defaultBarangTampilkanSatuanTerbesarPadaPencarian)
        {
            List<CariBPembelianDT> returnvalue = new List<CariBPembelianDT>();
            // Firebird's "first 100" after SELECT caps the result at 100 rows unless TampilSemua
            // is true. The text is passed as the format argument placed right after "Select".
            string topText = !TampilSemua ? " first 100 " : string.Empty;
            try
            {
                using (FbCommand cm = new FbCommand())
                {
                    // The same upper-cased search text is matched as a substring against the name,
                    // the code and the barcode. Doubling quotes lets a search like O'NEIL stay
                    // inside the '%...%' literal as '%O''NEIL%'.
                    string wHereKriteria = " (upper(barang.Nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or upper(barang.kode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' or upper(barang.barcode) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%') ";
                    string kodeGudang = (KodeGudang ?? string.Empty).Replace("'", "''");
                    cm.Connection = Conn;
                    // With the multi-unit setting on, the query joins every detailsatuan row of an
                    // item, so one item yields one row per unit. These rows are ordered by
                    // barang.nama and then by ds.nilai.
                    if (defaultBarangTampilkanMultiSatuanPadaPencarian == Helper.PengaturanHelper.EnumStatusYaTidak("Ya"))
                    {
                        // The "Gudang" filter condition uses the alias g, which exists only inside
                        // the detailgudang subqueries. It therefore goes into those subqueries as
                        // {0}, not into the outer WHERE as in the other branches.
                        if (enumPencarian == "Gudang")
                        {
                            // When the location combo is "SEMUA", GetKriteria1 returns empty, so
                            // the quantity falls back to the KodeGudang argument. Otherwise the
                            // location chosen in the combo replaces it.
                            string xGudang = GetKriteria1(enumPencarian, ComboTextKriteria1) == string.Empty ? " and g.kodegudang = '" + kodeGudang + "' " : GetKriteria1(enumPencarian, ComboTextKriteria1);
                            // Hargajual1 here is ds.nilai times ds.hargajual, and jumlahorder is
                            // divided by ds.nilai. The CASE turns a missing detailgudang row into
                            // a quantity of 0.
                            cm.CommandText = string.Format(@"Select {2} kode, barang.Nama, sb.nama as namasatuan, 
                        ds.nilai * ds.hargajual as Hargajual1,
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) is null
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) end as Jumlah,
                        ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, 
                        barang.jumlahorder/ds.nilai as jumlahorder, barang.keterangan from barang
                        inner join detailsatuan ds on (ds.kodebarang=barang.kode) 
                        inner join satuanbarang sb on(sb.id = ds.idsatuan) 
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk) 
                        where {1} and
                        statusaktif = 1  and statusjual=1 order by barang.nama, ds.nilai ", xGudang, wHereKriteria, topText);
                        }
                        else
                        {
                            // For every other enumPencarian value the quantity comes from the
                            // KodeGudang location ({0}), and the GetKriteria1 condition ({2}) is
                            // appended to the outer WHERE.
                            cm.CommandText = string.Format(@"Select {3} kode, barang.Nama, sb.nama as namasatuan, ds.hargajual as Hargajual1, 
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode and
                        g.kodegudang = '{0}') is null 
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode and 
                        g.kodegudang = '{0}') end as Jumlah, 
                        ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, 
                        barang.jumlahorder/ds.nilai as jumlahorder, barang.keterangan from barang 
                        inner join detailsatuan ds on (ds.kodebarang=barang.kode) 
                        inner join satuanbarang sb on(sb.id = ds.idsatuan) 
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk) 
                        where {1} and 
                        statusaktif = 1  and statusjual=1 {2} order by barang.nama, ds.nilai ", kodeGudang, wHereKriteria, GetKriteria1(enumPencarian, ComboTextKriteria1), topText);
                        }
                    }
                    else
                    {
                        // With the largest-unit setting on, each item joins only the detailsatuan
                        // row whose nilai is highest, found by the "first 1 ... order by nilai
                        // desc" subquery. Price and jumlahorder come unchanged from barang.
                        if (defaultBarangTampilkanSatuanTerbesarPadaPencarian == Helper.PengaturanHelper.EnumStatusYaTidak("Ya"))
                        {
                            if (enumPencarian == "Gudang")
                            {
                                string xGudang = GetKriteria1(enumPencarian, ComboTextKriteria1) == string.Empty ? " and g.kodegudang = '" + kodeGudang + "' " : GetKriteria1(enumPencarian, ComboTextKriteria1);
                                // The location choice matches the multi-unit "Gudang" branch, but
                                // there is one row per item and the rows are ordered by name only.
                                cm.CommandText = string.Format(@"Select {2} kode, barang.Nama, sb.nama as namasatuan, Hargajual1, 
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) is null 
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) end as Jumlah, 
                        ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, 
                        barang.jumlahorder, barang.keterangan from barang 
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk)
                        inner join detailsatuan ds on(ds.kodebarang = barang.kode and ds.idsatuan=(select first 1 detailsatuan.idsatuan  from detailsatuan
                        where detailsatuan.kodebarang=barang.kode order by nilai desc))
                        inner join satuanbarang sb on(sb.id = ds.idsatuan)
                        where {1} and 
                        statusaktif = 1  and statusjual=1 order by barang.nama ", xGudang, wHereKriteria, topText);

                            }
                            else
                            {
                                cm.CommandText = string.Format(@"Select {3} kode, barang.Nama, sb.nama as namasatuan, Hargajual1, 
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode and 
                        g.kodegudang = '{0}') is null 
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode and 
                        g.kodegudang = '{0}') end as Jumlah, 
                        ds.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, 
                        barang.barcode, barang.jumlahorder, barang.keterangan from barang
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk)
                        inner join detailsatuan ds on(ds.kodebarang = barang.kode and ds.idsatuan=(select first 1 detailsatuan.idsatuan  from detailsatuan
                        where detailsatuan.kodebarang=barang.kode order by nilai desc))
                        inner join satuanbarang sb on(sb.id = ds.idsatuan)
                        where {1} and
                        statusaktif = 1  and statusjual=1 {2} order by barang.nama", kodeGudang, wHereKriteria, GetKriteria1(enumPencarian, ComboTextKriteria1), topText);
                            }
                        }
                        else
                        {
                            // With both settings off, no detailsatuan or satuanbarang join is
                            // made, and namasatuan, idsatuan and Hargajual1 are read from barang
                            // itself.
                            if (enumPencarian == "Gudang")
                            {
                                string xGudang = GetKriteria1(enumPencarian, ComboTextKriteria1) == string.Empty ? " and g.kodegudang = '" + kodeGudang + "' " : GetKriteria1(enumPencarian, ComboTextKriteria1);
                                cm.CommandText = string.Format(@"Select {2} kode, barang.Nama, namasatuan, Hargajual1, 
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) is null 
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode {0}) end as Jumlah, 
                        barang.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, barang.barcode, 
                        barang.jumlahorder, barang.keterangan from barang 
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk) 
                        where {1} and 
                        statusaktif = 1  and statusjual=1 order by barang.nama ", xGudang, wHereKriteria, topText);
                            }
                            else
                            {
                                cm.CommandText = string.Format(@"Select {3} kode, barang.Nama, namasatuan, Hargajual1, 
                        case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode and 
                        g.kodegudang = '{0}') is null 
                        then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode and 
                        g.kodegudang = '{0}') end as Jumlah, 
                        barang.idsatuan, barang.statusHargaJual, barang.namarak, barang.namasupplier, 
                        barang.barcode, barang.jumlahorder, barang.keterangan from barang
                        left outer join jenisbarang jb on(jb.id = barang.idjenis) 
                        left outer join merkbarang mb on(mb.id = barang.idmerk) 
                        where {1} and
                        statusaktif = 1  and statusjual=1 {2} order by barang.nama", kodeGudang, wHereKriteria, GetKriteria1(enumPencarian, ComboTextKriteria1), topText);
                            }
                        }
                    }
                    // The reader's columns are looked up by name, so every one of the six queries
                    // must return the same column names.
                    using (FbDataReader dRead = cm.ExecuteReader())
                    {
                        while (dRead.Read())
                        {
                            CariBPembelianDT eCB = new CariBPembelianDT();
                            eCB.Kode = dRead["Kode"] is DBNull ? string.Empty : dRead["Kode"].ToString();
                            eCB.NamaBarang = dRead["Nama"] is DBNull ? string.Empty : dRead["Nama"].ToString();
                            eCB.IDSatuan = dRead["IDSatuan"] is DBNull ? string.Empty : dRead["IDSatuan"].ToString();
                            eCB.Satuan = dRead["namasatuan"] is DBNull ? string.Empty : dRead["namasatuan"].ToString();
                            // A null price becomes 0. Other values are parsed back from their
                            // string form.
                            eCB.Harga = dRead["Hargajual1"] is DBNull ? 0 : double.Parse(dRead["Hargajual1"].ToString());
                            // jumlahorder is rounded to 3 decimals and stored as text. A null
                            // value becomes the string "0".
                            eCB.JumlahOrder = dRead["JumlahOrder"] is DBNull ? "0" : Math.Round(double.Parse(dRead["JumlahOrder"].ToString()), 3).ToString();
                            // The location quantity is divided by GetNilaiPerSatuanBarang for this
                            // row's code and unit, then rounded to 3 decimals. For example, a
                            // stored 25 with a returned 12 gives 2.083.
                            eCB.Jumlah = dRead["Jumlah"] is DBNull ? "0" : Math.Round(double.Parse(dRead["Jumlah"].ToString()) / BarangJasaRepository.GetNilaiPerSatuanBarang(eCB.Kode, eCB.IDSatuan), 3).ToString();
                            // A null StatusHargaJual defaults to 1.
                            eCB.StatusHargaJual = dRead["StatusHargaJual"] is DBNull ? 1 : int.Parse(dRead["StatusHargaJual"].ToString());
                            eCB.Rak = dRead["NamaRak"] is DBNull ? string.Empty : dRead["NamaRak"].ToString();
                            eCB.Supplier = dRead["NamaSupplier"] is DBNull ? string.Empty : dRead["NamaSupplier"].ToString();
                            eCB.Barcode = dRead["Barcode"] is DBNull ? string.Empty : dRead["Barcode"].ToString();
                            eCB.Keterangan = dRead["Keterangan"] is DBNull ? string.Empty : dRead["Keterangan"].ToString();
                            returnvalue.Add(eCB);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so any open reader and command are disposed
                // by their using blocks and the caller sees the original error.
                throw;
            }
            return returnvalue;
        }
        /// <summary>
        /// Returns an SQL fragment that starts with " and ", or an empty string for no extra
        /// filter. The fragment is meant to be appended after the existing conditions.
        /// </summary>
        private static string GetKriteria1(string enumPencarian, String xText)
        {
            // "SEMUA" disables the filter for every enumPencarian value, checked before the
            // switch.
            if (xText == "SEMUA") return string.Empty;
            switch (enumPencarian)
            {
                case "Tipe":
                    // Only BARANG, JASA and PAKET map to statusbarang 1, 2 and 5. Any other text
                    // adds no condition.
                    if (xText == "BARANG") return " and statusbarang = 1 ";
                    if (xText == "JASA") return " and statusbarang = 2 ";
                    if (xText == "PAKET") return " and statusbarang = 5 ";
                    return string.Empty;
                case "Jenis":
                    // Jenis and Merk compare the upper-cased name on the joined alias, so those
                    // joins must be present in the query. Each of the six queries left-joins jb
                    // and mb.
                    return GetJenisBarang(xText.Replace("SEMUA", string.Empty), "jb");
                case "Merk":
                    return GetMerkBarang(xText.Replace("SEMUA", string.Empty), "mb");
                case "Rak":
                    // Rak, Supplier and Gudang pass the upper-cased combo text to lookups in other
                    // repositories and embed the returned code in quotes as is.
                    return " and upper(barang.idrak) = '" + BarangJasaRepository.GetIDRak(xText.ToUpper()) + "' ";
                case "Supplier":
                    return " and barang.kodesupplier = '" + SupplierRepository.GetSupplierKode(xText.ToUpper()) + "' ";
                case "Gudang":
                    // This condition relies on the alias g, so it is only valid inside the
                    // detailgudang subqueries, where GetCBPenjualan places it.
                    return " and g.kodegudang = '" + GudangRepository.GetGudangKode(xText.ToUpper()) + "' ";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Returns " AND UPPER(alias.NAMA)='VALUE' " with VALUE upper-cased and quotes doubled. An
        /// empty name returns empty. For example, ("Kopi's", "jb") gives " AND
        /// UPPER(jb.NAMA)='KOPI''S' ".
        /// </summary>
        public static string GetJenisBarang(string _JenisBarang, string _param)
        {
            if (_JenisBarang != string.Empty)
                return string.Format(" AND UPPER({0}.NAMA)='{1}' ", _param, _JenisBarang.ToUpper().Replace("'", "''"));
            else
                return string.Empty;
        }
        /// <summary>
        /// Builds the same fragment as GetJenisBarang, applied to the alias passed for the merk
        /// table. An empty name returns empty.
        /// </summary>
        public static string GetMerkBarang(string _MerkBarang, string _param)
        {
            if (_MerkBarang != string.Empty)
                return string.Format(" AND UPPER({0}.NAMA)='{1}' ", _param, _MerkBarang.ToUpper().Replace("'", "''"));
            else
                return string.Empty;
        }
    }
}

/*
 * Builds the item search list as a DataTable. It first resolves the search text through an exact
 * barcode or code lookup, then picks one of several Firebird SELECT statements and copies each
 * result row into fixed columns. The statement is chosen by three switches: stock summed per
 * warehouse versus the item's stored total, the menu view, and the multi-unit setting that gives
 * one row per item unit. Search text, category and brand are bound as parameters; the row limit,
 * status and GetKriteria2 criteria are formatted into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Net.Http;

using Dapper;

using FirebirdSql.Data.FirebirdClient;

using Newtonsoft.Json;

using RestSharp;

using MobileService.Helper;
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {

        /// <summary>
        /// Returns a table with the same 25 columns whatever happens; StatusNonAktif picks inactive
        /// instead of active items, ViewData caps the row count through FIRST, TextGudang "SEMUA"
        /// switches to stored totals, Kategori or SubKategori "SEMUA" drops that filter, and
        /// KeteranganMultiSatuan "Ya" asks for the per-unit stock text.
        /// </summary>
        public DataTable GetByBarangDT(string enumPencarian, string Kategori, string SubKategori, string TextGudang, string Kategori2, string Cari, bool StatusNonAktif, bool ViewMenu, int ViewData, string KeteranganMultiSatuan, string DefaultKodeGudang, int defaultBarangTampilkanDataBarangMultiSatuan)
        {
            // Column order here is the contract for Dt.Rows.Add at the end, which fills by
            // position, so adding, removing or reordering a column means changing that call in
            // step; columns added without a type hold strings.
            DataTable Dt = new DataTable();
            Dt.Columns.Add("Kode");
            Dt.Columns.Add("Nama");
            Dt.Columns.Add("NamaJenis");
            Dt.Columns.Add("NamaMerk");
            Dt.Columns.Add("NamaSatuan");
            Dt.Columns.Add("JmlOrder", typeof(double));
            Dt.Columns.Add("Jumlah", typeof(double));
            Dt.Columns.Add("KetSatuan");
            Dt.Columns.Add("JumlahMinimal", typeof(double));
            Dt.Columns.Add("HargaBeli1", typeof(double));
            Dt.Columns.Add("HargaBeli2", typeof(double));
            Dt.Columns.Add("HargaJual1", typeof(double));
            Dt.Columns.Add("HargaJual2", typeof(double));
            Dt.Columns.Add("HargaJual3", typeof(double));
            Dt.Columns.Add("Rak");
            Dt.Columns.Add("Supplier");
            Dt.Columns.Add("Keterangan");
            Dt.Columns.Add("Barcode");
            // StatusOpenPrice and StatusStokMinus stay untyped because they receive display text
            // from Img or "Tidak", not the raw integer flags.
            Dt.Columns.Add("StatusOpenPrice");
            Dt.Columns.Add("StatusStokMinus");
            Dt.Columns.Add("StatusAktif", typeof(int));
            Dt.Columns.Add("JumlahAwal", typeof(double));
            Dt.Columns.Add("IDSatuan");
            // Typed DateTime; rows with no expiry are given today's date further down, so this
            // column never receives DBNull from the loop.
            Dt.Columns.Add("Expired", typeof(DateTime));
            Dt.Columns.Add("NamaProdusen");

            try
            {
                // Inverts the flag into the STATUSAKTIF value to match: false gives 1, true gives
                // 0. It is formatted into the SQL as a quoted literal, e.g. STATUSAKTIF = '1'.
                int StatusAktif = StatusNonAktif == true ? 0 : 1;
                // Collects the optional @Jenis and @Merk parameters; only the non-menu branches
                // fill it, and it is attached to the final command after @Cari so each placeholder
                // in the chosen SQL has a value.
                var Parameter = new List<FbParameter>();

                // Any value other than "SEMUA" (ordinal, case-sensitive comparison) sums stock per
                // item from DETAILGUDANG with the warehouse condition appended; "SEMUA" reads the
                // JUMLAH column stored on BARANG instead.
                if (TextGudang != "SEMUA")
                {

                    var CariKodeBarang = string.Empty;

                    // Turns a scanned or typed code into an item code before the LIKE search. It
                    // needs an exact match on the item code, or a case-insensitive match on the
                    // item barcode or any unit barcode in DETAILBARCODE. Only rows with
                    // statusaktif 1 count here, whatever StatusNonAktif says.
                    if (Cari != string.Empty)
                    {
                        const string QueryCariKode = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlahorder, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 " +
                          " and (cast(b.kode as varchar(100)) = @Cari or UPPER(B.Barcode) = UPPER(@Cari) or UPPER(db.Barcode) = UPPER(@Cari)) " +
                          "order by B.nama";

                        // Runs on the shared Conn, which must already be open; this command and
                        // its reader are disposed before the main query uses the same connection.
                        using (FbCommand CariKode = new FbCommand { Connection = Conn, CommandText = QueryCariKode })
                        {
                            CariKode.Parameters.AddWithValue("@Cari", Cari);
                            using (FbDataReader read = CariKode.ExecuteReader())
                            {
                                // Only the first row is read; when a barcode belongs to several
                                // items, the one whose name sorts first wins because of ORDER BY
                                // B.nama.
                                if (read.Read())
                                {
                                    // A NULL KODE leaves CariKodeBarang empty, so the original
                                    // text is kept for the search.
                                    CariKodeBarang = read["Kode"] is DBNull ? string.Empty : read["Kode"].ToString();
                                }
                            }
                        }
                    }

                    // Example: Cari "8991234" matches a unit barcode of item A01, so the search
                    // goes on with A01 and later becomes the pattern %A01%, which also matches any
                    // other item whose name, code or barcode contains A01. With no lookup match
                    // the text is searched as typed.
                    Cari = CariKodeBarang != string.Empty ? CariKodeBarang : Cari;

                    // Computed once and spliced after the item-code condition of every
                    // DETAILGUDANG subquery below, so each stock figure uses the same warehouse
                    // restriction.
                    var KondisiGudangJumlahBarang = GetKriteria2("Gudang", TextGudang);

                    // The menu view lists rows with statusbarang 3 and ignores Kategori,
                    // SubKategori and the multi-unit setting, so no @Jenis or @Merk parameters are
                    // added on this path.
                    if (ViewMenu)
                    {
                        // The CASE returns 0 when an item has no matching DETAILGUDANG rows,
                        // because SUM over no rows yields NULL; {0} is the ViewData row cap, {1}
                        // the status and {2} the GetKriteria2 criteria for enumPencarian and
                        // Kategori2.
                        StrSql = string.Format("SELECT FIRST {0} KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN, IDSATUAN, JUMLAHORDER, " +
                         "case when(select sum(g.jumlah) from detailgudang g where g.kodebarang = barang.kode " +
                          KondisiGudangJumlahBarang +
                          ") is null then 0 else (select sum(g.jumlah) from detailgudang g where g.kodebarang = barang.kode " +
                          KondisiGudangJumlahBarang +
                          ") end as Jumlah, " +
                         "(SELECT LIST((CAST( case when(select sum(g.jumlah) from detailgudang g where g.kodebarang = barang.kode " +
                          KondisiGudangJumlahBarang +
                          ") is null then 0 else (select sum(g.jumlah) from detailgudang g where g.kodebarang = barang.kode " +
                          KondisiGudangJumlahBarang +
                          ") end / DETAILSATUAN.NILAI AS NUMERIC(15,0))) ||' ' || SATUANBARANG.NAMA, ', ')   " +
                         "FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = BARANG.KODE) AS KETSATUAN, JUMLAHMINIMAL, HARGABELI1, " +
                         "HARGABELI2, HARGAJUAL1, HARGAJUAL2, HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE, " +
                         "STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF, JUMLAHAWAL, EXPIRED, NAMAPRODUSEN  " +
                         "FROM BARANG " +
                         "WHERE " +
                           "(upper(barang.Nama) LIKE @Cari OR " +
                           "upper(barang.kode) LIKE @Cari OR " +
                           "upper(barang.barcode) LIKE @Cari) " +
                           "AND STATUSAKTIF = '{1}' and statusbarang = 3  {2} "
                           , ViewData, StatusAktif, GetKriteria2(enumPencarian, Kategori2));
                    }
                    else
                    {
                        // Compared case-insensitively in C#, and the bound value is uppercased to
                        // match UPPER(NAMAJENIS); "SEMUA" drops both the SQL fragment and its
                        // parameter, so the SQL never names an unbound parameter.
                        string Jenis = Kategori.ToUpper() == "SEMUA" ? "" : "AND UPPER(NAMAJENIS) = @Jenis";
                        string Merk = SubKategori.ToUpper() == "SEMUA" ? "" : "AND UPPER(NAMAMERK) = @Merk";
                        if (Jenis != string.Empty) Parameter.Add(new FbParameter("@Jenis", Kategori.ToUpper()));
                        if (Merk != string.Empty) Parameter.Add(new FbParameter("@Merk", SubKategori.ToUpper()));

                        // When the multi-unit setting equals the value PengaturanHelper gives for
                        // "Ya", items are joined to their DETAILSATUAN rows. Each item then
                        // appears once per unit, with quantity and prices converted by that unit's
                        // NILAI.
                        if (defaultBarangTampilkanDataBarangMultiSatuan == PengaturanHelper.EnumStatusYaTidak("Ya"))
                        {
                            // Example: 24 base units in the selected warehouse and a unit with
                            // NILAI 12 give Jumlah 24 / 12 = 2.000 with three decimals kept, while
                            // a HARGAJUAL1 of 1500 per base unit becomes 1500 * 12 = 18000 as a
                            // whole number. COALESCE turns an item with no warehouse rows into 0
                            // before the division.
                            StrSql = string.Format(
                                @"SELECT FIRST {0} 
									BARANG.KODE, 
									BARANG.NAMA, 
									NAMAJENIS, 
									NAMAMERK, 
									SATUANBARANG.NAMA AS NAMASATUAN, 
									DETAILSATUAN.IDSATUAN, 
									JUMLAHORDER,
									CAST(
										COALESCE(
											(
												SELECT SUM(g.jumlah) 
												FROM detailgudang g 
												WHERE g.kodebarang = BARANG.KODE 
												{1}
											), 
											0
										) / DETAILSATUAN.NILAI 
										AS NUMERIC(15, 3)
									) AS Jumlah,
									(
										SELECT LIST(
											CAST(
												COALESCE(
													(
														SELECT SUM(g.jumlah) 
														FROM detailgudang g 
														WHERE g.kodebarang = BARANG.KODE 
														{2}
													), 
													0
												) / DETAILSATUAN.NILAI 
												AS NUMERIC(15, 0)
											) || ' ' || SATUANBARANG.NAMA, ', '
										)
										FROM DETAILSATUAN
										INNER JOIN SATUANBARANG ON SATUANBARANG.ID = DETAILSATUAN.IDSATUAN
										WHERE DETAILSATUAN.KODEBARANG = BARANG.KODE
									) AS KETSATUAN,
									JUMLAHMINIMAL,
									CAST(HARGABELI1 * DETAILSATUAN.NILAI AS NUMERIC(15, 0)) AS HARGABELI1,
									CAST(HARGABELI2 * DETAILSATUAN.NILAI AS NUMERIC(15, 0)) AS HARGABELI2,
									CAST(HARGAJUAL1 * DETAILSATUAN.NILAI AS NUMERIC(15, 0)) AS HARGAJUAL1,
									CAST(HARGAJUAL2 * DETAILSATUAN.NILAI AS NUMERIC(15, 0)) AS HARGAJUAL2,
									CAST(HARGAJUAL3 * DETAILSATUAN.NILAI AS NUMERIC(15, 0)) AS HARGAJUAL3,
									NAMARAK, 
									NAMASUPPLIER, 
									KETERANGAN, 
									BARCODE, 
									STATUSOPENPRICE,
									STATUSSTOKMINUS, 
									STATUSAKTIF, 
									JUMLAHAWAL, 
									EXPIRED, 
									NAMAPRODUSEN 
								FROM BARANG
								INNER JOIN DETAILSATUAN ON DETAILSATUAN.KODEBARANG = BARANG.KODE
								INNER JOIN SATUANBARANG ON SATUANBARANG.ID = DETAILSATUAN.IDSATUAN
								WHERE (UPPER(BARANG.NAMA) LIKE @Cari OR 
								UPPER(BARANG.KODE) LIKE @Cari OR 
								UPPER(BARANG.BARCODE) LIKE @Cari)
								AND STATUSAKTIF = '{3}' 
								AND statusbarang = 1
								{4}
								{5}
								{6}
								;", ViewData, KondisiGudangJumlahBarang, KondisiGudangJumlahBarang, StatusAktif, Jenis, Merk, GetKriteria2(enumPencarian, Kategori2));
                        }
                        else
                        {
                            // One row per item: Jumlah is the raw warehouse sum in base units and
                            // prices come back as stored; {4} to {6} append the Jenis and Merk
                            // filters and the GetKriteria2 criteria.
                            StrSql = string.Format(@"SELECT 
									FIRST {0} 
									KODE, 
									NAMA, 
									NAMAJENIS, 
									NAMAMERK, 
									NAMASATUAN, 
									IDSATUAN, 
									JUMLAHORDER, 
									COALESCE(
										(
											SELECT SUM(g.jumlah) 
											FROM detailgudang g 
											WHERE g.kodebarang = barang.kode 
											{1}
										), 0
									) AS Jumlah,
									(
										SELECT LIST(
											(CAST(
												COALESCE(
													(
														SELECT SUM(g.jumlah) 
														FROM detailgudang g 
														WHERE g.kodebarang = barang.kode 
														{2}
													), 0
												) / DETAILSATUAN.NILAI 
												AS NUMERIC(15,0)
											)) || ' ' || SATUANBARANG.NAMA, ', '
										)
										FROM DETAILSATUAN 
										INNER JOIN SATUANBARANG ON (SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) 
										WHERE KODEBARANG = BARANG.KODE
									) AS KETSATUAN, 
									JUMLAHMINIMAL, 
									HARGABELI1, 
									HARGABELI2, 
									HARGAJUAL1, 
									HARGAJUAL2, 
									HARGAJUAL3, 
									NAMARAK, 
									NAMASUPPLIER, 
									KETERANGAN, 
									BARCODE, 
									STATUSOPENPRICE, 
									STATUSSTOKMINUS, 
									STATUSAKTIF, 
									JUMLAHAWAL, 
									EXPIRED, 
									NAMAPRODUSEN 
								FROM 
									BARANG 
								WHERE 
									(UPPER(barang.Nama) LIKE @Cari OR 
									UPPER(barang.kode) LIKE @Cari OR 
									UPPER(barang.barcode) LIKE @Cari) 
									AND STATUSAKTIF = '{3}' 
									AND statusbarang = 1 
									{4}
									{5}
									{6};
                            ", ViewData, KondisiGudangJumlahBarang, KondisiGudangJumlahBarang, StatusAktif, Jenis, Merk, GetKriteria2(enumPencarian, Kategori2));
                        }
                    }
                }
                else
                {
                    // Same exact-match lookup as in the warehouse branch, so a barcode typed in
                    // the all-warehouse view also narrows to its item code.
                    var CariKodeBarang = string.Empty;
                    if (Cari != string.Empty)
                    {
                        const string QueryCariKode = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlahorder, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1" +
                          " and(cast(b.kode as varchar(100)) = @Cari or UPPER(B.Barcode) = UPPER(@Cari) or UPPER(db.Barcode) = UPPER(@Cari)) " +
                          "order by B.nama";

                        using (FbCommand CariKode = new FbCommand { Connection = Conn, CommandText = QueryCariKode })
                        {
                            CariKode.Parameters.AddWithValue("@Cari", Cari);
                            using (FbDataReader read = CariKode.ExecuteReader())
                            {
                                if (read.Read())
                                {
                                    CariKodeBarang = read["Kode"] is DBNull ? string.Empty : read["Kode"].ToString();
                                }
                            }
                        }
                    }

                    Cari = CariKodeBarang != string.Empty ? CariKodeBarang : Cari;
                    if (ViewMenu)
                    {
                        // Quantity is BARANG.JUMLAH, the stock stored on the item, so no warehouse
                        // condition takes part; the statusbarang 3 rule and search fields match
                        // the warehouse menu query.
                        StrSql = string.Format("SELECT FIRST {0} KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN, IDSATUAN, JUMLAHORDER, JUMLAH, " +
                         "(SELECT LIST((CAST(BARANG.JUMLAH / (CASE WHEN DETAILSATUAN.NILAI = 0 THEN 1 ELSE DETAILSATUAN.NILAI END) AS NUMERIC(15,0))) ||' ' || SATUANBARANG.NAMA, ', ')   " +
                         "FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = BARANG.KODE) AS KETSATUAN, JUMLAHMINIMAL, HARGABELI1, " +
                         "HARGABELI2, HARGAJUAL1, HARGAJUAL2, HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE, " +
                         "STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF, JUMLAHAWAL, EXPIRED, NAMAPRODUSEN  " +
                         "FROM BARANG " +
                         "WHERE " +
                           "(upper(barang.Nama) LIKE @Cari OR " +
                           "upper(barang.kode) LIKE @Cari OR " +
                           "upper(barang.barcode) LIKE @Cari) " +
                           "AND STATUSAKTIF = '{1}' and statusbarang = 3  {2} ", ViewData, StatusAktif, GetKriteria2(enumPencarian, Kategori2));
                    }
                    else
                    {
                        // Same Jenis and Merk handling as in the warehouse branch; the parameters
                        // go into the shared list and are bound only if their fragment is used.
                        string Jenis = Kategori.ToUpper() == "SEMUA" ? "" : "AND UPPER(NAMAJENIS) = @Jenis";
                        string Merk = SubKategori.ToUpper() == "SEMUA" ? "" : "AND UPPER(NAMAMERK) = @Merk";
                        if (Jenis != string.Empty) Parameter.Add(new FbParameter("@Jenis", Kategori.ToUpper()));
                        if (Merk != string.Empty) Parameter.Add(new FbParameter("@Merk", SubKategori.ToUpper()));

                        if (defaultBarangTampilkanDataBarangMultiSatuan == PengaturanHelper.EnumStatusYaTidak("Ya"))
                        {
                            // One row per item unit. For a statusbarang 1 item, JUMLAH 30 with a
                            // unit of NILAI 6 gives jumlah 5.000, and each price is multiplied by
                            // 6 and cast to a whole number. Placeholders are {2} Jenis, {3} Merk
                            // and {4} the GetKriteria2 criteria, one fewer than the warehouse
                            // version because there is no warehouse condition.
                            StrSql = string.Format(@"
							SELECT FIRST {0}
								KODE, BARANG.NAMA, NAMAJENIS, NAMAMERK, SATUANBARANG.NAMA AS NAMASATUAN,
								DETAILSATUAN.IDSATUAN, JUMLAHORDER, cast(JUMLAH / DETAILSATUAN.nilai as numeric(15,3)) as jumlah,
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
								case
									when barang.statusbarang = 5 then (
										select sum(cast((dbh.jumlah * b_.hargabeli1 * sb_.nilai) as numeric(15,0)))
										from detailbahan dbh
										inner join barang b_ on dbh.kodebahan=b_.kode
										inner join detailsatuan sb_ on dbh.idsatuan=sb_.idsatuan and b_.kode=sb_.kodebarang
										where dbh.kodebarang=barang.kode
									)
									else cast(hargabeli1 * DETAILSATUAN.NILAI as numeric(15,0))
								end as hargabeli1,
								case
									when barang.statusbarang = 5 then (
										select sum(cast((dbh.jumlah * b_.hargabeli2 * sb_.nilai) as numeric(15,0)))
										from detailbahan dbh
										inner join barang b_ on dbh.kodebahan=b_.kode
										inner join detailsatuan sb_ on dbh.idsatuan=sb_.idsatuan and b_.kode=sb_.kodebarang
										where dbh.kodebarang=barang.kode
									)
									else cast(hargabeli2 * DETAILSATUAN.NILAI as numeric(15,0))
								end as hargabeli2,
								cast(HARGAJUAL1 * DETAILSATUAN.NILAI as numeric(15,0)) as HARGAJUAL1,
								cast(HARGAJUAL2 * DETAILSATUAN.NILAI as numeric(15,0)) as HARGAJUAL2,
								cast(HARGAJUAL3 * DETAILSATUAN.NILAI as numeric(15,0)) as HARGAJUAL3,
								NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE,
								STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF,
								JUMLAHAWAL, EXPIRED, NAMAPRODUSEN
							FROM BARANG
							INNER JOIN DETAILSATUAN ON (DETAILSATUAN.KODEBARANG=BARANG.KODE)
							INNER JOIN SATUANBARANG ON (DETAILSATUAN.IDSATUAN=SATUANBARANG.ID)
							WHERE
								(
									upper(barang.Nama) LIKE @Cari
									OR upper(barang.kode) LIKE @Cari
									OR upper(barang.barcode) LIKE @Cari
								)
								AND STATUSAKTIF = '{1}'
								and statusbarang = 1 
								{2} 
								{3}
								{4}
							", ViewData, StatusAktif, Jenis, Merk, GetKriteria2(enumPencarian, Kategori2));
                        }
                        else
                        {
                            // One row per item with the stored quantity and prices; the format
                            // arguments are in the same order as in the multi-unit statement
                            // above.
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
								HARGAJUAL1, HARGAJUAL2,
								HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE,
								STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF,
								JUMLAHAWAL, EXPIRED, NAMAPRODUSEN
							FROM BARANG
							WHERE
								(
									upper(barang.Nama) LIKE @Cari
									OR upper(barang.kode) LIKE @Cari
									OR upper(barang.barcode) LIKE @Cari
								)
								AND STATUSAKTIF = '{1}'
								and statusbarang = 1
							   {2} 
								{3}
								{4}
							", ViewData, StatusAktif, Jenis, Merk, GetKriteria2(enumPencarian, Kategori2));
                        }
                    }
                }

                // Runs whichever statement was built above; StrSql is a class member that every
                // branch assigns, so at this point it holds this call's SQL.
                using (var CommandData = new FbCommand())
                {
                    CommandData.CommandType = CommandType.Text;
                    CommandData.Connection = Conn;
                    CommandData.CommandText = StrSql;
                    // Uppercased and wrapped in % so the UPPER(...) LIKE tests become
                    // case-insensitive contains-matches. An empty Cari gives %%, which matches
                    // every row where name, code or barcode is not NULL.
                    CommandData.Parameters.AddWithValue("@Cari", "%" + Cari.ToUpper() + "%");
                    // Adds @Jenis and @Merk only when their filters were written into the SQL.
                    foreach (FbParameter Param in Parameter) CommandData.Parameters.Add(Param);

                    using (FbDataReader ReadData = CommandData.ExecuteReader())
                    {
                        // Maps the caller's "Ya" or any other text to 1 or 0, so it can be
                        // compared on each row with the helper's value for "Ya".
                        var KetSatuanMultiSatuan = KeteranganMultiSatuan == "Ya" ? 1 : 0;

                        while (ReadData.Read())
                        {
                            var Kode = ReadData["Kode"] is DBNull ? string.Empty : ReadData["Kode"].ToString();
                            var Nama = ReadData["Nama"] is DBNull ? string.Empty : ReadData["Nama"].ToString();
                            var NamaJenis = ReadData["NamaJenis"] is DBNull ? string.Empty : ReadData["NamaJenis"].ToString();
                            var NamaMerk = ReadData["NamaMerk"] is DBNull ? string.Empty : ReadData["NamaMerk"].ToString();
                            var NamaSatuan = ReadData["NamaSatuan"] is DBNull ? string.Empty : ReadData["NamaSatuan"].ToString();
                            // Order and stock quantities are rounded to three decimals, the same
                            // scale the multi-unit queries cast to; a NULL becomes 0.
                            var JmlOrder = ReadData["JumlahOrder"] is DBNull ? 0 : Math.Round(double.Parse(ReadData["JumlahOrder"].ToString()), 3);
                            var Jml = ReadData["Jumlah"] is DBNull ? 0 : Math.Round(double.Parse(ReadData["Jumlah"].ToString()), 3);

                            string KetSatuan = "";
                            // The unit breakdown text is built by GetKetSatuan from the item code
                            // and the rounded quantity, one call per row, and stays empty when the
                            // setting is off.
                            if (KetSatuanMultiSatuan == PengaturanHelper.EnumStatusYaTidak("Ya")) KetSatuan = GetKetSatuan(Kode, Jml);
                            else KetSatuan = string.Empty;

                            // Minimum stock and the five prices are parsed without rounding; NULL
                            // becomes 0.
                            var JmlMin = ReadData["JumlahMinimal"] is DBNull ? 0 : double.Parse(ReadData["JumlahMinimal"].ToString());
                            var Beli1 = ReadData["HargaBeli1"] is DBNull ? 0 : double.Parse(ReadData["HargaBeli1"].ToString());
                            var Beli2 = ReadData["HargaBeli2"] is DBNull ? 0 : double.Parse(ReadData["HargaBeli2"].ToString());
                            var Jual1 = ReadData["HargaJual1"] is DBNull ? 0 : double.Parse(ReadData["HargaJual1"].ToString());
                            var Jual2 = ReadData["HargaJual2"] is DBNull ? 0 : double.Parse(ReadData["HargaJual2"].ToString());
                            var Jual3 = ReadData["HargaJual3"] is DBNull ? 0 : double.Parse(ReadData["HargaJual3"].ToString());
                            var Rak = ReadData["NamaRak"] is DBNull ? string.Empty : ReadData["NamaRak"].ToString();
                            var Supplier = ReadData["NamaSupplier"] is DBNull ? string.Empty : ReadData["NamaSupplier"].ToString();
                            var Keterangan = ReadData["Keterangan"] is DBNull ? string.Empty : ReadData["Keterangan"].ToString();
                            var Barcode = ReadData["Barcode"] is DBNull ? string.Empty : ReadData["Barcode"].ToString();
                            // Open-price and negative-stock flags go through Img to become display
                            // text; a NULL flag shows "Tidak" without calling Img.
                            var OpenPrice = ReadData["StatusOpenPrice"] is DBNull ? "Tidak" : Img(int.Parse(ReadData["StatusOpenPrice"].ToString()));
                            var StokMinus = ReadData["StatusStokMinus"] is DBNull ? "Tidak" : Img(int.Parse(ReadData["StatusStokMinus"].ToString()));
                            // A NULL status becomes 0, the same value used for inactive items.
                            var Aktif = ReadData["StatusAktif"] is DBNull ? 0 : int.Parse(ReadData["StatusAktif"].ToString());
                            var JumlahAwal = ReadData["JumlahAwal"] is DBNull ? 0 : double.Parse(ReadData["JumlahAwal"].ToString());
                            var IDSatuan = ReadData["IDSatuan"] is DBNull ? string.Empty : ReadData["IDSatuan"].ToString();
                            // A NULL expiry becomes today's date (time stripped), so the DateTime
                            // column always gets a value.
                            var Expired = ReadData["Expired"] is DBNull ? DateTime.Now.Date : DateTime.Parse(ReadData["Expired"].ToString());
                            var NamaProdusen = ReadData["NAMAPRODUSEN"] is DBNull ? string.Empty : ReadData["NAMAPRODUSEN"].ToString();

                            // Values must follow the column order set at the top, because
                            // Dt.Rows.Add matches them by position and not by name.
                            Dt.Rows.Add(
                                Kode, Nama, NamaJenis, NamaMerk, NamaSatuan, JmlOrder,
                                Jml, KetSatuan, JmlMin, Beli1, Beli2, Jual1, Jual2, Jual3,
                                Rak, Supplier, Keterangan, Barcode, OpenPrice, StokMinus, Aktif,
                                JumlahAwal, IDSatuan, Expired, NamaProdusen);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Also reached after any exception is swallowed by the empty catch above. The caller
            // then gets the rows added before the failure, so an error looks the same as a search
            // with fewer or no results.
            return Dt;
        }
    }
}

/*
 * Reads and writes item data in a Firebird database. It covers package component lists with
 * unit-scaled purchase prices, item lookups by code, barcode or name, and barcode price lists
 * across five pricing schemes. It also checks whether item codes and serials exist, looks up
 * category, sub-category, unit, motif and size ids by name, and saves or deletes stock adjustments
 * through stored procedures. Every query runs on the shared static connection Conn, except the
 * serial check, which takes its connection from DBConnection; several methods first store their
 * SQL in the shared static StrSql. GetDetailPakets calls GetHargaBeliBarangPaket for each row it
 * reads, so a second query runs while its reader is still open. Methods returning Pesan report
 * errors as data with Status "error", the two stock-adjustment methods return the exception
 * message, and the list, table and static methods let exceptions reach the caller.
 */
using CymeNo.Settings;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Lists the active components of package Kode, each with its unit, quantity and a purchase
        /// price scaled to that unit. The setting value decides which stored price feeds the
        /// scaling: the average-price setting reads hargabeli1, and any other value reads
        /// hargabeli2. A null Kode is queried as an empty string rather than throwing.
        /// </summary>
        public IList<DetailPaket> GetDetailPakets(string Kode, int defaultBarangTampilHargaPokok)
        {
            var lstDP = new List<DetailPaket>();
            DetailPaket dp;
            double hbeli = 0;
            try
            {
                if (defaultBarangTampilHargaPokok == PengaturanHelper.EnumPengaturanBarang("HargaBeliRataRata"))
                {
                    // The inner join with detailsatuan keeps only components whose unit id has a
                    // detailsatuan row for that component, and b.statusaktif = 1 drops inactive
                    // items. The package code is compared upper-cased on both sides.
                    StrSql = "select db.kodebahan as Kode,b.nama,b.namasatuan, b.hargabeli1, db.jumlah, b.namajenis, b.statusaktif as status, db.idsatuan as idsatuan " +
                               " from detailbahan db inner join Barang b " +
                               " on (b.kode=db.kodebahan) inner join detailsatuan ds on (ds.kodebarang=db.kodebahan and ds.idsatuan=db.idsatuan) " +
                               " where b.statusaktif = 1 and upper(db.kodebarang) = @Kode " +
                               " order by B.nama ";
                }
                else // HargaBeliTerakhir, also for HargaBeliFifo
                {
                    // hargabeli2 is aliased to hargabeli1 so the reading loop below uses one
                    // column name for both settings.
                    StrSql = "select db.kodebahan as Kode,b.nama,b.namasatuan, b.hargabeli2 as hargabeli1, db.jumlah, b.namajenis, b.statusaktif as status, db.idsatuan as idsatuan " +
                               " from detailbahan db inner join Barang b " +
                               " on (b.kode=db.kodebahan) inner join detailsatuan ds on (ds.kodebarang=db.kodebahan and ds.idsatuan=db.idsatuan) " +
                               " where b.statusaktif = 1 and upper(db.kodebarang) = @Kode " +
                               " order by B.nama ";
                }
                // The command takes the current StrSql text when it is built, so
                // GetHargaBeliBarangPaket overwriting StrSql inside the loop does not change this
                // query.
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    // Upper-casing here pairs with upper(db.kodebarang) in the SQL so the match
                    // ignores case.
                    cmd.Parameters.AddWithValue("@Kode", (Kode ?? string.Empty).ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // One DetailPaket is built per component row; a package with no active
                        // components gives an empty list.
                        while (dr.Read())
                        {
                            dp = new DetailPaket();
                            dp.Kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            dp.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            dp.IDSatuan = dr["IDSatuan"] is DBNull ? 0 : int.Parse(dr["IDSatuan"].ToString());
                            // Jumlah is kept as the column's string form, with "0" for null, and
                            // is not parsed to a number.
                            dp.Jumlah = dr["jumlah"] is DBNull ? "0" : dr["jumlah"].ToString();
                            dp.Satuan = dr["namasatuan"] is DBNull ? string.Empty : dr["namasatuan"].ToString();
                            // hbeli is reassigned on every row, so a null price gives 0 rather
                            // than the previous row's price.
                            hbeli = dr["hargabeli1"] is DBNull ? 0 : double.Parse(dr["hargabeli1"].ToString());
                            // Example: hbeli 2500 and a NILAI of 12 for this component and unit
                            // give a HargaBeli of 30000; see GetHargaBeliBarangPaket for the
                            // rounding.
                            dp.HargaBeli = GetHargaBeliBarangPaket(dp.Kode, dp.IDSatuan.ToString(), hbeli);
                            lstDP.Add(dp);
                        }
                    }
                }
                return lstDP;
            }
            catch (Exception)
            {
                // This only rethrows, so database and parse errors reach the caller with their
                // stack intact.
                throw;
            }
        }

        /// <summary>
        /// Scales a base purchase price by the NILAI value of the DETAILSATUAN row for this item
        /// and unit, rounded to a whole number. It returns 0 when no row matches or NILAI is null.
        /// Math.Round uses the default to-even rule for halves, so 2.5 × 1 gives 2 and 3.5 × 1
        /// gives 4. Being static, it uses the static Conn and overwrites the static StrSql.
        /// </summary>
        public static double GetHargaBeliBarangPaket(string KodeBarang, string IDSatuan, double HargaBeli)
        {
            double Result = 0;
            StrSql = "SELECT DETAILSATUAN.NILAI FROM DETAILSATUAN " +
                    "WHERE DETAILSATUAN.KODEBARANG = @KodeBarang AND DETAILSATUAN.IDSATUAN = @IDSatuan";
            using (FbCommand cmd = new FbCommand(StrSql, Conn))
            {
                // Null arguments are sent as empty strings instead of database nulls.
                cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                cmd.Parameters.AddWithValue("@IDSatuan", IDSatuan ?? string.Empty);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // Only the first matching row is used.
                    if (dr.Read())
                    {
                        Result = (dr["Nilai"] is DBNull ? 0 : Math.Round(HargaBeli * Double.Parse(dr["Nilai"].ToString()), 0));
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Finds at most one active item whose code, own barcode or any barcode row matches Kode,
        /// and returns it as a list of zero or one entry. The price is hargabeli1 as stored, with
        /// no unit scaling.
        /// </summary>
        public IList<TBDetailPaket> GetDetailPaketsKodeOrBarcode(string Kode)
        {
            var lstDP = new List<TBDetailPaket>();
            TBDetailPaket dp;
            try
            {
                // The query starts from detailbarcode, so an item needs at least one barcode row
                // to be found even when matched by code, and the statusaktif filter drops rows
                // with no joined item. b.kode is compared without upper-casing while the parameter
                // is upper-cased, so a code stored with lowercase letters can only match through a
                // barcode column.
                StrSql = "select first 1 b.KODE,b.nama,b.namasatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.idsatuan as idsatuan " +
                            " from detailbarcode db left outer join Barang b " +
                            " on (b.kode=db.kodebarang) " +
                            " where statusaktif = 1 and (cast(b.kode as varchar(100))= @Kode or UPPER(B.Barcode) = @Kode or UPPER(db.Barcode) = @Kode) " +
                            " order by B.nama ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    // Kode must not be null: ToUpper throws, and the catch below rethrows the
                    // exception.
                    cmd.Parameters.AddWithValue("@Kode", Kode.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // With first 1 and order by nama, the alphabetically first match wins when
                        // several items match.
                        if (dr.Read())
                        {
                            dp = new TBDetailPaket();
                            dp.Kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            dp.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            dp.IDSatuan = dr["IDSatuan"] is DBNull ? 0 : int.Parse(dr["IDSatuan"].ToString());
                            dp.Satuan = dr["namasatuan"] is DBNull ? string.Empty : dr["namasatuan"].ToString();
                            dp.HargaBeli = dr["HargaBeli1"] is DBNull ? 0 : double.Parse(dr["HargaBeli1"].ToString());
                            lstDP.Add(dp);
                        }
                    }
                }
                return lstDP;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Searches active items whose name contains NamaCari, ignoring case, and returns at most
        /// 500 in name order with hargabeli1 unscaled.
        /// </summary>
        public IList<TBDetailPaket> GetCariBahanPaketsAll(string NamaCari, bool Jasa = true)
        {
            var lstDP = new List<TBDetailPaket>();
            string cstatusBrg;
            TBDetailPaket dp;
            try
            {
                // With Jasa true, no statusbarang filter is added and every active item can match;
                // with false, only rows with statusbarang = 1 are kept. Only these two fixed
                // strings are spliced into the SQL, and the search text goes in as a parameter.
                cstatusBrg = Jasa ? string.Empty : " and b.statusbarang = 1 ";
                StrSql = $"select first 500 b.KODE,b.nama,b.namasatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.idsatuan as idsatuan " +
                            $" from Barang b " +
                            $" where statusaktif = 1 {cstatusBrg} and upper(b.nama) like @NamaCari " +
                            $" order by B.nama ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    // The search text is wrapped for a contains match, so "kopi" becomes "%KOPI%".
                    // Any % or _ typed in NamaCari still acts as a LIKE wildcard, and a null
                    // NamaCari throws.
                    cmd.Parameters.AddWithValue("@NamaCari", "%" + NamaCari.ToUpper() + "%");
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            dp = new TBDetailPaket();
                            dp.Kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            dp.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            dp.IDSatuan = dr["IDSatuan"] is DBNull ? 0 : int.Parse(dr["IDSatuan"].ToString());
                            dp.Satuan = dr["namasatuan"] is DBNull ? string.Empty : dr["namasatuan"].ToString();
                            dp.HargaBeli = dr["HargaBeli1"] is DBNull ? 0 : double.Parse(dr["HargaBeli1"].ToString());
                            lstDP.Add(dp);
                        }
                    }
                }
                return lstDP;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lists name, barcode and selling price for each barcode of an active item whose name
        /// contains NamaCari. The item's statushargajual picks the price table: 1 reads
        /// detailhargasatuan, 2 detailhargapelanggan, 3 detailhargapelangganmultisatuan, 4
        /// detailhgjumlahjual and 5 detailhgjumlahjualsatuan. Each branch requires a different
        /// statushargajual, so an item's rows come from one branch at most.
        /// </summary>
        public IList<TBDetailBarangBarcode> GetCariBarangBarcodeAll(string NamaCari)
        {
            var lstDP = new List<TBDetailBarangBarcode>();
            TBDetailBarangBarcode tb;
            try
            {
                // For statushargajual 1, 3 and 5 the price row is matched on the barcode's own
                // unit (dhs.idsatuan = db.idsatuan). For 2 and 4 the barcode's unit must equal the
                // item's unit b.idsatuan, and the price row is not filtered by unit. For 4 and 5
                // only the tier whose range holds a quantity of 1 and whose upper bound is
                // positive is used. The outer distinct collapses rows equal in name, barcode and
                // price.
                StrSql = $@"
                    select distinct * from (

                        select
                            b.nama, db.barcode, dhs.hargajual
                        from detailbarcode db
                        inner join barang b on(b.kode = db.kodebarang)
                        inner join detailhargasatuan  dhs on dhs.kodebarang = b.kode and dhs.idsatuan = db.idsatuan
                        where upper(b.nama) like @p_cari
                            and b.statushargajual = 1 and b.statusbarang = 1 and b.statusaktif = 1

                        union all

                        select
                            b.nama, db.barcode, dhs.hargajual
                        from detailbarcode db
                        inner join barang b on(b.kode = db.kodebarang)
                        inner join detailhargapelangganmultisatuan dhs on dhs.kodebarang = b.kode and dhs.idsatuan = db.idsatuan
                        where dhs.IDJENISPELANGGAN = 11 and  upper(b.nama) like @p_cari
                            and b.statushargajual = 3 and b.statusbarang = 1 and b.statusaktif = 1

                        union all

                        select
                            b.nama, db.barcode, dhs.hargajual
                        from detailbarcode db
                        inner join barang b on(b.kode = db.kodebarang)
                        inner join detailhargapelanggan dhs on dhs.kodebarang = b.kode and b.idsatuan = db.idsatuan
                        where upper(b.nama) like @p_cari
                            and b.statushargajual = 2 and b.statusbarang = 1 and b.statusaktif = 1

                        union all

                        select
                            b.nama, db.barcode, dhs.hargajual
                        from detailbarcode db
                        inner join barang b on(b.kode = db.kodebarang)
                        inner join detailhgjumlahjual dhs on dhs.kodebarang = b.kode and b.idsatuan = db.idsatuan
                        where upper(b.nama) like  @p_cari
                            and b.statushargajual = 4 and b.statusbarang = 1 and b.statusaktif = 1
                            and 1 between dhs.nilaiawal and dhs.nilaiakhir and dhs.nilaiakhir > 0

                        union all

                        select
                            b.nama, db.barcode, dhs.hargajual
                        from detailbarcode db
                        inner join barang b on(b.kode = db.kodebarang)
                        inner join detailhgjumlahjualsatuan dhs on dhs.kodebarang = b.kode and dhs.idsatuan = db.idsatuan
                        where upper(b.nama) like @p_cari
                            and b.statushargajual = 5 and b.statusbarang = 1 and b.statusaktif = 1
                            and 1 between dhs.nilaiawal and dhs.nilaiakhir and dhs.nilaiakhir > 0

                    ) order by nama
                    ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {

                    // The parameter is typed VarChar explicitly, and the search text is trimmed
                    // before being upper-cased, so "  teh " becomes "%TEH%".
                    cmd.Parameters.Add(new FbParameter("@p_cari", FbDbType.VarChar)
                    {
                        Value = $"%{NamaCari.Trim()}%".ToUpper()
                    });

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            tb = new TBDetailBarangBarcode();
                            // Kode is filled from the barcode, not the item code, and both strings
                            // are trimmed.
                            tb.Kode = dr["barcode"] is DBNull ? string.Empty : dr["barcode"].ToString().Trim();
                            tb.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString().Trim();
                            tb.HargaJual = dr["hargajual"] is DBNull ? 0 : double.Parse(dr["hargajual"].ToString());
                            lstDP.Add(tb);
                        }
                    }
                }
                return lstDP;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reports in Keterangan whether an active item with this code exists, as the text "true"
        /// or "false" with Status "Berhasil". Any error, including a null Kode, gives Status
        /// "error" and the exception message instead of throwing.
        /// </summary>
        public Pesan GetCekKodeBarang(string Kode)
        {
            var Obj = new Pesan();
            try
            {
                var Result = "false";
                // Unlike the barcode lookup, kode is upper-cased here, so this match ignores case.
                StrSql = "select first 1 b.KODE from Barang b where statusaktif = 1 and upper(kode)=@Kode ";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@Kode", Kode.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // A missing row leaves Result "false"; the column is read only to
                            // confirm that a row exists.
                            Result = dr["Kode"] is DBNull ? "false" : "true";
                        }
                    }
                }
                Obj.Status = "Berhasil";
                Obj.Keterangan = Result;
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }

        /// <summary>
        /// Wraps the same unit-scaled price calculation as GetHargaBeliBarangPaket in a Pesan.
        /// Keterangan holds the rounded price as text, "0" when no unit row matches, or the
        /// exception message with Status "error".
        /// </summary>
        public Pesan GetHargaBeliBarangPaketAPI(string KodeBarang, string IDSatuan, double HargaBeli)
        {
            var Obj = new Pesan();
            try
            {
                double Result = 0;
                StrSql = "SELECT DETAILSATUAN.NILAI FROM DETAILSATUAN " +
                        "WHERE DETAILSATUAN.KODEBARANG = @KodeBarang AND DETAILSATUAN.IDSATUAN = @IDSatuan";
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                    cmd.Parameters.AddWithValue("@IDSatuan", IDSatuan ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = (dr["Nilai"] is DBNull ? 0 : Math.Round(HargaBeli * Double.Parse(dr["Nilai"].ToString()), 0));
                        }
                    }
                }
                Obj.Status = "Berhasil";
                // The number is formatted with the current culture; because it is already rounded,
                // a price such as 30000 comes out as "30000".
                Obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }

        /// <summary>
        /// Reports whether any DETAILSERIAL row holds this serial, as "true" or "false" in
        /// Keterangan, or Status "error" with the message on failure.
        /// </summary>
        public Pesan GetCekSerialDB(string Serial)
        {
            var Obj = new Pesan();
            try
            {
                var Result = "false";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // This is the only method here that takes its connection from DBConnection
                    // instead of the shared Conn.
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    // Only the stored SERIAL is trimmed before comparing; the parameter is sent
                    // exactly as given.
                    cmd.CommandText = "SELECT DISTINCT SERIAL FROM DETAILSERIAL WHERE trim(SERIAL) = @Serial ";
                    cmd.Parameters.AddWithValue("@Serial", Serial ?? string.Empty);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = dr["SERIAL"] is DBNull ? "false" : "true";
                        }
                    }
                }
                Obj.Status = "Berhasil";
                Obj.Keterangan = Result;
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }

        /// <summary>
        /// Saves a stock adjustment by calling the SIMPANPENYESUAIANSTOK stored procedure with ten
        /// input parameters taken from Obj. It returns "Berhasil" on success or the exception
        /// message on failure, so callers must compare the text to tell the two apart.
        /// </summary>
        public string SimpanPenyesuaianStok(PenyesuaianStok Obj)
        {
            string result;
            try
            {
                using (var command = Conn.CreateCommand())
                {
                    command.CommandText = "SIMPANPENYESUAIANSTOK";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.KodeCabang; //Char
                    command.Parameters.AddWithValue("kodegudang", FbDbType.Char).Value = Obj.KodeGudang; //Char
                    command.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser; //VarChar
                    command.Parameters.AddWithValue("akunpenyesuaian", FbDbType.Char).Value = Obj.AkunPenyesuaian; //Char
                    command.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.NoBukti; //VarChar
                    // The timestamp is sent as text; in this .NET format the / is the current
                    // culture's date separator and HH is the 24-hour clock.
                    command.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss"); //TimeStamp
                    command.Parameters.AddWithValue("posisistok", FbDbType.SmallInt).Value = Obj.PosisiStok; //SmallInt
                    command.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Keterangan; //VarChar
                    command.Parameters.AddWithValue("itemstok", FbDbType.VarChar).Value = Obj.ItemStok; //VarChar
                    command.Parameters.AddWithValue("itemminimal", FbDbType.VarChar).Value = Obj.ItemMinimal; //VarChar
                    command.ExecuteNonQuery();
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
        /// Loads the code and name of every item listed on stock opname Nomor into a DataTable,
        /// joined to barang, with no status filter. An empty table means no detail rows matched,
        /// and a null Nomor throws at Trim and is rethrown.
        /// </summary>
        public DataTable GetCekBarangTidakAktifStokOpname(string Nomor)
        {
            DataTable dtbl = new DataTable();
            string strSqlSOD;
            try
            {
                strSqlSOD = string.Format("select dp.kodebarang, b.nama from detailstokopname dp inner join barang b " +
                                           "on (b.kode=dp.kodebarang) where dp.nomorstokopname=@Nomor ");
                using (FbDataAdapter dadap = new FbDataAdapter(strSqlSOD, Conn))
                {
                    dadap.SelectCommand.CommandType = CommandType.Text;
                    dadap.SelectCommand.Parameters.AddWithValue("@Nomor", Nomor.Trim());
                    // Fill adds one row per detail line, so an item listed twice on the opname
                    // appears twice.
                    dadap.Fill(dtbl);
                    dadap.Dispose();
                }
                return dtbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes a stock adjustment through the HAPUSPENYESUAIANSTOK procedure. The document
        /// number from NoBukti goes in as Nomor, along with the user and StsTransaksi. It has the
        /// same result contract as SimpanPenyesuaianStok: "Berhasil" or the exception message.
        /// </summary>
        public string HapusPenyesuaianStok(PenyesuaianStok Obj)
        {
            string result;
            try
            {
                using (var command = Conn.CreateCommand())
                {
                    command.CommandText = "HAPUSPENYESUAIANSTOK";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("Nomor", FbDbType.VarChar).Value = Obj.NoBukti; //VarChar
                    command.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser; //VarChar
                    command.Parameters.AddWithValue("StsTransaksi", FbDbType.VarChar).Value = Obj.StsTransaksi; //VarChar
                    command.ExecuteNonQuery();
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
        /// Looks up the jenisbarang id for a name, ignoring case, within the status that
        /// StatusHelper.StatusBarang derives from statusJBarang. Keterangan holds the id, "0" when
        /// no row matches, or an empty string when the id is null. Errors, including a null name,
        /// give Status "error".
        /// </summary>
        public Pesan GetIDKategori(string nama, string statusJBarang)
        {
            var Obj = new Pesan();
            try
            {
                var Result = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select id from jenisbarang where upper(nama) = @Nama and status = @Status ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@Nama", nama.ToUpper());
                    cmd.Parameters.AddWithValue("@Status", StatusHelper.StatusBarang(statusJBarang).ToString());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // If several rows share the name and status, only the first one read
                            // is used.
                            Result = dr["id"] is DBNull ? string.Empty : dr["id"].ToString();
                        }
                    }
                }
                Obj.Status = "Berhasil";
                Obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }

        /// <summary>
        /// Does the same lookup as GetIDKategori against merkbarang, with one extra rule on the
        /// name.
        /// </summary>
        public Pesan GetIDSubKategori(string nama, string statusJBarang)
        {
            var Obj = new Pesan();
            try
            {
                var Result = "0";
                // Only the exact, case-sensitive name "Semua" short-circuits to "0" with Status
                // "Berhasil" and no query; any other casing is looked up like a normal name.
                if (nama == "Semua")
                {
                    Obj.Status = "Berhasil";
                    Obj.Keterangan = Result.ToString();
                    return Obj;
                }

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select id from merkbarang where upper(nama) = @Nama and status = @Status ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@Nama", nama.ToUpper());
                    cmd.Parameters.AddWithValue("@Status", StatusHelper.StatusBarang(statusJBarang).ToString());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = dr["id"] is DBNull ? string.Empty : dr["id"].ToString();
                        }
                    }
                }
                Obj.Status = "Berhasil";
                Obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }

        /// <summary>
        /// Static form of GetIDKategori that returns the id text directly: "0" for no match and
        /// empty for a null id. It has no catch, so database errors and a null name throw to the
        /// caller.
        /// </summary>
        public static string GetIDKategori2(string nama, string statusJBarang)
        {
            var Result = "0";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandText = "select id from jenisbarang where upper(nama) = @Nama and status = @Status ";
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.Parameters.AddWithValue("@Nama", nama.ToUpper());
                cmd.Parameters.AddWithValue("@Status", StatusHelper.StatusBarang(statusJBarang).ToString());
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        Result = dr["id"] is DBNull ? string.Empty : dr["id"].ToString();
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Static form of GetIDSubKategori: "Semua" returns "0" without a query, and errors throw
        /// instead of being reported in a Pesan.
        /// </summary>
        public static string GetIDSubKategori2(string nama, string statusJBarang)
        {
            var Result = "0";
            if (nama == "Semua")
                return Result;

            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandText = "select id from merkbarang where upper(nama) = @Nama and status = @Status ";
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                cmd.Parameters.AddWithValue("@Nama", nama.ToUpper());
                cmd.Parameters.AddWithValue("@Status", StatusHelper.StatusBarang(statusJBarang).ToString());
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        Result = dr["id"] is DBNull ? string.Empty : dr["id"].ToString();
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Uses the same lookup and result rules as GetIDKategori, against satuanbarang.
        /// </summary>
        public Pesan GetIDSatuan(string nama, string statusJBarang)
        {
            var Obj = new Pesan();
            try
            {
                var Result = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select id from satuanbarang where upper(nama) = @Nama and status = @Status ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@Nama", nama.ToUpper());
                    cmd.Parameters.AddWithValue("@Status", StatusHelper.StatusBarang(statusJBarang).ToString());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = dr["id"] is DBNull ? string.Empty : dr["id"].ToString();
                        }
                    }
                }
                Obj.Status = "Berhasil";
                Obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }

        /// <summary>
        /// Looks up the motifbarang id by name alone, ignoring case, with no status filter. Results
        /// and errors follow the same Pesan rules as GetIDKategori.
        /// </summary>
        public Pesan GetIDMotif(string nama, string statusJBarang)
        {
            var Obj = new Pesan();
            try
            {
                var Result = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select id from motifbarang where upper(nama) = @Nama ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@Nama", nama.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = dr["id"] is DBNull ? string.Empty : dr["id"].ToString();
                        }
                    }
                }
                Obj.Status = "Berhasil";
                Obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }

        /// <summary>
        /// Works like GetIDMotif against ukuranbarang and also matches by name alone.
        /// </summary>
        public Pesan GetIDUkuran(string nama, string statusJBarang)
        {
            var Obj = new Pesan();
            try
            {
                var Result = "0";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "select id from ukuranbarang where upper(nama) = @Nama ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@Nama", nama.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Result = dr["id"] is DBNull ? string.Empty : dr["id"].ToString();
                        }
                    }
                }
                Obj.Status = "Berhasil";
                Obj.Keterangan = Result.ToString();
            }
            catch (Exception ex)
            {
                Obj.Status = "error";
                Obj.Keterangan = ex.Message;
            }
            return Obj;
        }
    }
}

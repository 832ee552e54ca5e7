/*
 * Reads and writes item master data and transaction documents in a Firebird database for an item
 * import and export flow. The existence checks and the item-type lookup return a Pesan whose
 * Status is "Berhasil" or "error" and whose Keterangan holds either the answer or the exception
 * text, so they never throw. The DataTable readers each run one parameterised SELECT through an
 * FbDataAdapter and rethrow any failure to the caller. SimpanBarangEkspor and UbahBarangEkspor
 * pass the fields of a BarangTokoTUHL to stored procedures and report the outcome as the string
 * "Berhasil" or the exception message. Every query asks the DBConnection singleton for its
 * connection at call time instead of holding one in a field.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IExportRepository without any per-call state: each method builds its own command
    /// or adapter inside a using block, so nothing from one call carries over to the next.
    /// </summary>
    public class ExportRepository : IExportRepository
    {
        private IDbContextFbird _context;
        /// <summary>
        /// Keeps the injected context; construction itself does no database work.
        /// </summary>
        public ExportRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Evaluated on every read, so each adapter below gets whatever connection
        /// DBConnection.GetInstance() hands out at that moment; this class never caches it.
        /// </summary>
        static FbConnection Conn { get { return DBConnection.GetInstance().GetConnection(); } }

        /// <summary>
        /// Tells whether a row with the given ID exists in the table named by the caller.
        /// Keterangan becomes "true" only when a row is read and its ID column is not null;
        /// otherwise it stays "false". A table name cannot be a bound parameter, so it is spliced
        /// into the SQL text and is therefore checked against a pattern first.
        /// </summary>
        public Pesan GetCekIDAtribut(string NamaTable, string ID)
        {
            Pesan psn = new Pesan();
            try
            {
                // Default answer, kept when the reader returns no row.
                string ss = "false";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The command takes the shared connection from the singleton; it is not opened
                    // or closed here.
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    // The name must start with an ASCII letter and continue only with letters,
                    // digits, underscore or dollar; \z anchors at the real end, so even a trailing
                    // newline fails. "ITEM_2" passes, while "2ITEM", "A B" and "A;B" fail. A null
                    // or rejected name throws ArgumentException, which the catch below turns into
                    // an "error" result carrying the message instead of letting it escape.
                    if (NamaTable == null || !Regex.IsMatch(NamaTable, @"^[A-Za-z][A-Za-z0-9_$]*\z"))
                        throw new ArgumentException("Nama tabel tidak valid", "NamaTable");
                    // Only the identifier that passed the check goes into the text; the ID value
                    // itself stays a bound parameter.
                    cmd.CommandText = string.Format("SELECT ID FROM {0} WHERE ID = @ID ", NamaTable);
                    // A null ID is bound as an empty string, so the query looks for an ID equal to
                    // '' rather than failing on a null parameter value.
                    cmd.Parameters.AddWithValue("@ID", ID ?? string.Empty);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row is inspected, so duplicate IDs do not change the
                        // answer.
                        if (reader.Read())
                        {
                            // A row whose ID column is null still counts as not found.
                            ss = (reader["ID"] is DBNull) ? "false" : "true";

                        }
                    }
                }
                // "Berhasil" only means the query ran; whether the row exists is the text "true"
                // or "false" in Keterangan.
                psn.Status = "Berhasil";
                psn.Keterangan = ss;
            }
            catch (Exception ex)
            {
                // Every failure lands here, including the table-name check, so callers must test
                // Status before reading Keterangan as a true/false answer.
                psn.Status = "error";
                psn.Keterangan = ex.Message;
            }
            return psn;

        }

        /// <summary>
        /// Same existence check as GetCekIDAtribut, fixed to the PRODUSEN table and matching on
        /// KODE; Keterangan is "true" only when a row with a non-null KODE is found.
        /// </summary>
        public Pesan GetCekProdusen(string Kode)
        {
            Pesan psn = new Pesan();
            try
            {
                string ss = "false";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    // The table name is fixed in the text, so no identifier check is needed; only
                    // the code is bound.
                    cmd.CommandText = "SELECT KODE FROM PRODUSEN WHERE KODE = @KODE";
                    // A null code becomes '' and normally matches nothing, giving "false" rather
                    // than an error.
                    cmd.Parameters.AddWithValue("@KODE", Kode ?? string.Empty);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Firebird reports unquoted column names in upper case, which is why
                            // the reader is indexed by "KODE".
                            ss = (reader["KODE"] is DBNull) ? "false" : "true";

                        }
                    }
                }
                // Status reports that the query ran; the found/not-found answer is the text in
                // Keterangan.
                psn.Status = "Berhasil";
                psn.Keterangan = ss;
            }
            catch (Exception ex)
            {
                // Connection or SQL errors return their message with Status "error" instead of
                // throwing.
                psn.Status = "error";
                psn.Keterangan = ex.Message;
            }
            return psn;
        }
        
        /// <summary>
        /// Existence check for a supplier code in SUPPLIER, following the same Pesan convention as
        /// GetCekProdusen.
        /// </summary>
        public Pesan GetCekSupplier(string Kode)
        {
            Pesan psn = new Pesan();
            try
            {
                string ss = "false";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    // Bound parameter for the code; the table and column names are fixed.
                    cmd.CommandText = "SELECT KODE FROM SUPPLIER WHERE KODE = @KODE";
                    // Null is replaced by '' so the parameter always has a value.
                    cmd.Parameters.AddWithValue("@KODE", Kode ?? string.Empty);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // "true" only when the matched row has a non-null KODE.
                            ss = (reader["KODE"] is DBNull) ? "false" : "true";

                        }
                    }
                }
                // "Berhasil" plus "true"/"false" in Keterangan is the normal result.
                psn.Status = "Berhasil";
                psn.Keterangan = ss;
            }
            catch (Exception ex)
            {
                // Any exception becomes Status "error" with its message in Keterangan.
                psn.Status = "error";
                psn.Keterangan = ex.Message;
            }
            return psn;
        }

        /// <summary>
        /// Existence check for an item code in the barang table, returning "true"/"false" in
        /// Keterangan like the other checks.
        /// </summary>
        public Pesan GetCekDataBarang(string Kode)
        {
            Pesan psn = new Pesan();
            try
            {
                string ss = "false";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    // The SQL is written in lower case with alias b; Firebird still exposes the
                    // column as KODE, which the reader uses below.
                    cmd.CommandText = "select b.kode from barang b where b.kode = @KODE";
                    // A null code is searched as ''.
                    cmd.Parameters.AddWithValue("@KODE", Kode ?? string.Empty);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A null kode in the matched row still reports "false".
                            ss = (reader["KODE"] is DBNull) ? "false" : "true";

                        }
                    }
                }
                // Success status with the answer as text.
                psn.Status = "Berhasil";
                psn.Keterangan = ss;
            }
            catch (Exception ex)
            {
                // Error status with the exception message as text.
                psn.Status = "error";
                psn.Keterangan = ex.Message;
            }
            return psn;
        }

        /// <summary>
        /// Returns the stock-adjustment lines of one document, limited to headers whose posisi
        /// equals the given value and whose status is 1. Each line is joined to its item, unit,
        /// header, warehouse and adjustment account; because all joins are inner, a line without a
        /// match in any of them is left out of the result.
        /// </summary>
        public DataTable GetDataBarangMasukKeluar(string Nomor, string Posisi)
        {
            DataTable Result = new DataTable();
            try
            {
                // hpp is the item's current hargabeli1, not a cost stored with the line, and
                // totalhpp multiplies it by the quantity: hargabeli1 2500 with jumlah 4 gives
                // 10000. Serial numbers are trimmed of surrounding spaces.
                String String = @"select ps.tanggal, ps.nobukti, g.nama as namagudang, a.nama as namapenyesuaian,
					dps.kodebarang, b.nama, trim(dps.serial) as serial,
					dps.jumlah, dps.idsatuan, sb.nama as satuan, dps.catatan, b.hargabeli1 as hpp,
					b.hargabeli1 * dps.jumlah as totalhpp, ps.keterangan, ps.kodeuser
					from detailpenyesuaianstok dps
					inner join barang b on(b.kode = dps.kodebarang)
					inner join satuanbarang sb on(sb.id = dps.idsatuan)
					inner join penyesuaianstok ps on(ps.nomor = dps.nomorpenyesuaianstok)
					inner join gudang g on(g.kode = ps.kodegudang)
					inner join akun a on(a.kode = ps.akunpenyesuaian)
					where ps.posisi = @POSISI and ps.status = 1 and dps.nomorpenyesuaianstok = @NOMOR";

                // The adapter uses the shared connection from Conn.
                using (FbDataAdapter da = new FbDataAdapter(String, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // Null posisi or nomor are bound as '', which normally yields an empty table
                    // rather than an error.
                    da.SelectCommand.Parameters.AddWithValue("@POSISI", Posisi ?? string.Empty);
                    da.SelectCommand.Parameters.AddWithValue("@NOMOR", Nomor ?? string.Empty);
                    // Fill creates one column per selected expression, named by its alias, and
                    // adds a row per line; no match leaves a table with columns and no rows.
                    da.Fill(Result);
                    da.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // throw without an operand rethrows the same exception with its original stack
                // trace, so callers see the database error directly.
                throw;
            }
        }

        /// <summary>
        /// Returns every row and column of SatuanBarang, so the column set follows the table
        /// definition rather than a fixed list.
        /// </summary>
        public DataTable GetDataSatuanBarang()
        {
            DataTable Result = new DataTable();
            try
            {
                // String.Format with no arguments returns the text unchanged.
                String String = String.Format(@"select * from SatuanBarang ");

                using (FbDataAdapter da = new FbDataAdapter(String, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // An empty table comes back as a DataTable with columns and no rows.
                    da.Fill(Result);
                    da.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Failures are rethrown unchanged to the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns every row and column of JenisPelanggan, in the same way as GetDataSatuanBarang.
        /// </summary>
        public DataTable GetDataJenisPelanggan()
        {
            DataTable Result = new DataTable();
            try
            {
                // String.Format with no arguments returns the text unchanged.
                String String = String.Format(@"select * from JenisPelanggan ");

                using (FbDataAdapter da = new FbDataAdapter(String, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // Fill builds the columns from the table's own definition.
                    da.Fill(Result);
                    da.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Failures are rethrown unchanged to the caller.
                throw;
            }
        }

        /// <summary>
        /// Saves one item by handing all of its fields to the stored procedure
        /// SIMPANBARANGIMPORTEXPORT. The return value is "Berhasil" when the call completes and the
        /// exception message otherwise, so this method never throws and callers compare the string.
        /// </summary>
        public string SimpanBarangEkspor(BarangTokoTUHL obj)
        {
            string Keterangan;
            try
            {
                using (FbCommand fb = Conn.CreateCommand())
                {
                    fb.CommandText = "SIMPANBARANGIMPORTEXPORT";
                    // Each parameter is created by AddWithValue and its Value then set from the
                    // item. A merk, motif, ukuran or rak id of 0 is sent as null instead of a
                    // number: IdMerk 0 gives null, IdMerk 7 gives "7". TglTransaksi goes as text
                    // in the form year/month/day hour:minute:second on a 24-hour clock, and
                    // Expired as year/month/day.
                    fb.CommandType = CommandType.StoredProcedure;
                    (fb.Parameters.AddWithValue("KODEUSER", FbDbType.VarChar)).Value = obj.KodeUser;
                    (fb.Parameters.AddWithValue("TGLTRANSAKSI", FbDbType.TimeStamp)).Value = obj.TglTransaksi.ToString("yyyy/MM/dd HH:mm:ss");
                    (fb.Parameters.AddWithValue("KODE", FbDbType.Char)).Value = obj.Kode;
                    (fb.Parameters.AddWithValue("KODEPRODUSEN", FbDbType.Char)).Value = obj.KodeProdusen;
                    (fb.Parameters.AddWithValue("KODESUPPLIER", FbDbType.Char)).Value = obj.KodeSupplier;
                    (fb.Parameters.AddWithValue("IDJENIS", FbDbType.Integer)).Value = obj.IdJenis;
                    (fb.Parameters.AddWithValue("IDMERK", FbDbType.Integer)).Value = ((obj.IdMerk == 0) ? null : obj.IdMerk.ToString());
                    (fb.Parameters.AddWithValue("IDSATUAN", FbDbType.Integer)).Value = obj.IdSatuan;
                    (fb.Parameters.AddWithValue("IDMOTIF", FbDbType.Integer)).Value = ((obj.IdMotif == 0) ? null : obj.IdMotif.ToString());
                    (fb.Parameters.AddWithValue("IDUKURAN", FbDbType.Integer)).Value = ((obj.IdUkuran == 0) ? null : obj.IdUkuran.ToString());
                    (fb.Parameters.AddWithValue("IDRAK", FbDbType.Integer)).Value = ((obj.IdRak == 0) ? null : obj.IdRak.ToString());
                    (fb.Parameters.AddWithValue("NAMA", FbDbType.VarChar)).Value = obj.Nama;
                    (fb.Parameters.AddWithValue("NAMAJENIS", FbDbType.VarChar)).Value = obj.NamaJenis;
                    (fb.Parameters.AddWithValue("NAMAMERK", FbDbType.VarChar)).Value = obj.NamaMerk;
                    (fb.Parameters.AddWithValue("NAMAMOTIF", FbDbType.VarChar)).Value = obj.NamaMotif;
                    (fb.Parameters.AddWithValue("NAMAUKURAN", FbDbType.VarChar)).Value = obj.NamaUkuran;
                    (fb.Parameters.AddWithValue("NAMASATUAN", FbDbType.VarChar)).Value = obj.NamaSatuan;
                    (fb.Parameters.AddWithValue("NAMARAK", FbDbType.VarChar)).Value = obj.NamaRak;
                    (fb.Parameters.AddWithValue("NAMAPRODUSEN", FbDbType.VarChar)).Value = obj.NamaProdusen;
                    (fb.Parameters.AddWithValue("NAMASUPPLIER", FbDbType.VarChar)).Value = obj.NamaSupplier;
                    (fb.Parameters.AddWithValue("HARGABELI1", FbDbType.Numeric)).Value = obj.HargaBeli1;
                    (fb.Parameters.AddWithValue("HARGABELI2", FbDbType.Numeric)).Value = obj.HargaBeli2;
                    (fb.Parameters.AddWithValue("HARGAJUAL1", FbDbType.Numeric)).Value = obj.HargaJual1;
                    (fb.Parameters.AddWithValue("HARGAJUAL2", FbDbType.Numeric)).Value = obj.HargaJual2;
                    (fb.Parameters.AddWithValue("HARGAJUAL3", FbDbType.Numeric)).Value = obj.HargaJual3;
                    (fb.Parameters.AddWithValue("BARCODE", FbDbType.VarChar)).Value = obj.Barcode;
                    (fb.Parameters.AddWithValue("STATUSOPENPRICE", FbDbType.SmallInt)).Value = obj.StatusOpenPrice;
                    (fb.Parameters.AddWithValue("STATUSSTOKMINUS", FbDbType.SmallInt)).Value = obj.StatusStokMinus;
                    (fb.Parameters.AddWithValue("STATUSHARGAJUAL", FbDbType.SmallInt)).Value = obj.StatusHargaJual;
                    (fb.Parameters.AddWithValue("STATUSDISKONJUAL", FbDbType.SmallInt)).Value = obj.StatusDiskonJual;
                    (fb.Parameters.AddWithValue("STATUSFAVORIT", FbDbType.SmallInt)).Value = obj.StatusFavorit;
                    (fb.Parameters.AddWithValue("STATUSJUAL", FbDbType.SmallInt)).Value = obj.StatusJual;
                    (fb.Parameters.AddWithValue("STATUSBARANG", FbDbType.SmallInt)).Value = obj.StatusBarang;
                    (fb.Parameters.AddWithValue("STATUSPAJAK", FbDbType.SmallInt)).Value = obj.StatusPajak;
                    (fb.Parameters.AddWithValue("STATUSKONSINYASI", FbDbType.SmallInt)).Value = obj.StatusKonsinyasi;
                    (fb.Parameters.AddWithValue("STATUSAKTIF", FbDbType.SmallInt)).Value = obj.StatusAktif;
                    (fb.Parameters.AddWithValue("STATUSJUMLAHMINIMAL", FbDbType.SmallInt)).Value = obj.StatusJumlahMinimal;
                    (fb.Parameters.AddWithValue("STATUSKOMISISALES", FbDbType.SmallInt)).Value = obj.StatusKomisiSales;
                    (fb.Parameters.AddWithValue("STATUSKOMISIPEGAWAI", FbDbType.SmallInt)).Value = obj.StatusKomisiPegawai;
                    (fb.Parameters.AddWithValue("STATUSBARANGSERIAL", FbDbType.SmallInt)).Value = obj.StatusBarangSerial;
                    (fb.Parameters.AddWithValue("EXPIRED", FbDbType.Date)).Value = obj.Expired.ToString("yyyy/MM/dd");
                    (fb.Parameters.AddWithValue("BERAT", FbDbType.Numeric)).Value = obj.Berat;
                    (fb.Parameters.AddWithValue("DISKONRP", FbDbType.Numeric)).Value = obj.DiskonRp;
                    (fb.Parameters.AddWithValue("DISKONPERSEN", FbDbType.Numeric)).Value = obj.DiskonPersen;
                    (fb.Parameters.AddWithValue("KOMISIPEGAWAIRP", FbDbType.Numeric)).Value = obj.KomisiPegawaiRp;
                    (fb.Parameters.AddWithValue("KOMISIPEGAWAIPERSEN", FbDbType.Numeric)).Value = obj.KomisiPegawaiPersen;
                    (fb.Parameters.AddWithValue("KOMISISALESRP", FbDbType.Numeric)).Value = obj.KomisiSalesRp;
                    (fb.Parameters.AddWithValue("KOMISISALESPERSEN", FbDbType.Numeric)).Value = obj.KomisiSalesPersen;
                    (fb.Parameters.AddWithValue("JUMLAH", FbDbType.Numeric)).Value = obj.Jumlah;
                    (fb.Parameters.AddWithValue("STANDARIKAT", FbDbType.Numeric)).Value = obj.StandarIkat;
                    (fb.Parameters.AddWithValue("JUMLAHAWAL", FbDbType.Numeric)).Value = obj.JumlahAwal;
                    (fb.Parameters.AddWithValue("JUMLAHMINIMAL", FbDbType.Numeric)).Value = obj.JumlahMinimal;
                    // The photo is copied into a byte array for the binary parameter; when
                    // obj.Foto is null the parameter value stays null.
                    byte[] Foto = null;
                    if (obj.Foto != null)
                        Foto = obj.Foto.ToArray();
                    (fb.Parameters.AddWithValue("FOTO", FbDbType.Binary)).Value = Foto;
                    (fb.Parameters.AddWithValue("KETERANGAN", FbDbType.VarChar)).Value = obj.Keterangan;
                    (fb.Parameters.AddWithValue("AKUNPERSEDIAAN", FbDbType.Char)).Value = obj.AkunPersediaan;
                    (fb.Parameters.AddWithValue("AKUNHPP", FbDbType.Char)).Value = obj.AkunHpp;
                    (fb.Parameters.AddWithValue("AKUNPENDAPATAN", FbDbType.Char)).Value = obj.AkunPendapatan;
                    (fb.Parameters.AddWithValue("AKUNRETURBELI", FbDbType.Char)).Value = obj.AkunReturBeli;
                    (fb.Parameters.AddWithValue("AKUNRETURJUAL", FbDbType.Char)).Value = obj.AkunReturJual;
                    (fb.Parameters.AddWithValue("PAJAKPERSEN", FbDbType.Char)).Value = obj.PajakPersen;
                    (fb.Parameters.AddWithValue("ITEMHARGA", FbDbType.VarChar)).Value = obj.ItemHarga;
                    (fb.Parameters.AddWithValue("ITEMDISKON", FbDbType.VarChar)).Value = obj.ItemDiskon;
                    (fb.Parameters.AddWithValue("ITEMSATUAN", FbDbType.VarChar)).Value = obj.ItemSatuan;
                    (fb.Parameters.AddWithValue("ITEMGUDANG", FbDbType.VarChar)).Value = obj.ItemGudang;
                    (fb.Parameters.AddWithValue("ITEMBAHAN", FbDbType.VarChar)).Value = obj.ItemBahan;
                    (fb.Parameters.AddWithValue("ITEMMULTIBARCODE", FbDbType.VarChar)).Value = obj.ItemMultiBarcode;
                    (fb.Parameters.AddWithValue("STATUSPOIN", FbDbType.SmallInt)).Value = obj.StatusPoin;
                    (fb.Parameters.AddWithValue("NILAIPOIN", FbDbType.Numeric)).Value = obj.NilaiPoin;
                    (fb.Parameters.AddWithValue("LEADTIME", FbDbType.Numeric)).Value = obj.LeadTime;
                    // Runs the procedure once; no output is read, so success means only that no
                    // exception was raised.
                    fb.ExecuteNonQuery();
                }

                // Fixed success text that callers test for.
                Keterangan = "Berhasil";
            }
            catch (Exception Ex)
            {
                // The database or conversion error message is returned in place of "Berhasil".
                Keterangan = Ex.Message;
            }
            return Keterangan;
        }

        /// <summary>
        /// Updates one item through the stored procedure UBAHBARANGIMPORTEXPORT, with the same
        /// parameters and zero-to-null handling as SimpanBarangEkspor. KODEUSER is typed Char here,
        /// ITEMGUDANG is not sent, and STATUSUBAH is added from obj.StatusUbah. Returns "Berhasil"
        /// or the exception message and never throws.
        /// </summary>
        public string UbahBarangEkspor(BarangTokoTUHL obj)
        {
            string Keterangan;
            try
            {
                using (FbCommand fb = Conn.CreateCommand())
                {
                    fb.CommandText = "UBAHBARANGIMPORTEXPORT";
                    // Parameters are built the same way as in SimpanBarangEkspor: zero ids become
                    // null and dates are formatted as text.
                    fb.CommandType = CommandType.StoredProcedure;
                    (fb.Parameters.AddWithValue("KODEUSER", FbDbType.Char)).Value = obj.KodeUser;
                    (fb.Parameters.AddWithValue("TGLTRANSAKSI", FbDbType.TimeStamp)).Value = obj.TglTransaksi.ToString("yyyy/MM/dd HH:mm:ss");
                    (fb.Parameters.AddWithValue("KODE", FbDbType.Char)).Value = obj.Kode;
                    (fb.Parameters.AddWithValue("KODEPRODUSEN", FbDbType.Char)).Value = obj.KodeProdusen;
                    (fb.Parameters.AddWithValue("KODESUPPLIER", FbDbType.Char)).Value = obj.KodeSupplier;
                    (fb.Parameters.AddWithValue("IDJENIS", FbDbType.Integer)).Value = obj.IdJenis;
                    (fb.Parameters.AddWithValue("IDMERK", FbDbType.Integer)).Value = ((obj.IdMerk == 0) ? null : obj.IdMerk.ToString());
                    (fb.Parameters.AddWithValue("IDSATUAN", FbDbType.Integer)).Value = obj.IdSatuan;
                    (fb.Parameters.AddWithValue("IDMOTIF", FbDbType.Integer)).Value = ((obj.IdMotif == 0) ? null : obj.IdMotif.ToString());
                    (fb.Parameters.AddWithValue("IDUKURAN", FbDbType.Integer)).Value = ((obj.IdUkuran == 0) ? null : obj.IdUkuran.ToString());
                    (fb.Parameters.AddWithValue("IDRAK", FbDbType.Integer)).Value = ((obj.IdRak == 0) ? null : obj.IdRak.ToString());
                    (fb.Parameters.AddWithValue("NAMA", FbDbType.VarChar)).Value = obj.Nama;
                    (fb.Parameters.AddWithValue("NAMAJENIS", FbDbType.VarChar)).Value = obj.NamaJenis;
                    (fb.Parameters.AddWithValue("NAMAMERK", FbDbType.VarChar)).Value = obj.NamaMerk;
                    (fb.Parameters.AddWithValue("NAMAMOTIF", FbDbType.VarChar)).Value = obj.NamaMotif;
                    (fb.Parameters.AddWithValue("NAMAUKURAN", FbDbType.VarChar)).Value = obj.NamaUkuran;
                    (fb.Parameters.AddWithValue("NAMASATUAN", FbDbType.VarChar)).Value = obj.NamaSatuan;
                    (fb.Parameters.AddWithValue("NAMARAK", FbDbType.VarChar)).Value = obj.NamaRak;
                    (fb.Parameters.AddWithValue("NAMAPRODUSEN", FbDbType.VarChar)).Value = obj.NamaProdusen;
                    (fb.Parameters.AddWithValue("NAMASUPPLIER", FbDbType.VarChar)).Value = obj.NamaSupplier;
                    (fb.Parameters.AddWithValue("HARGABELI1", FbDbType.Numeric)).Value = obj.HargaBeli1;
                    (fb.Parameters.AddWithValue("HARGABELI2", FbDbType.Numeric)).Value = obj.HargaBeli2;
                    (fb.Parameters.AddWithValue("HARGAJUAL1", FbDbType.Numeric)).Value = obj.HargaJual1;
                    (fb.Parameters.AddWithValue("HARGAJUAL2", FbDbType.Numeric)).Value = obj.HargaJual2;
                    (fb.Parameters.AddWithValue("HARGAJUAL3", FbDbType.Numeric)).Value = obj.HargaJual3;
                    (fb.Parameters.AddWithValue("BARCODE", FbDbType.VarChar)).Value = obj.Barcode;
                    (fb.Parameters.AddWithValue("STATUSOPENPRICE", FbDbType.SmallInt)).Value = obj.StatusOpenPrice;
                    (fb.Parameters.AddWithValue("STATUSSTOKMINUS", FbDbType.SmallInt)).Value = obj.StatusStokMinus;
                    (fb.Parameters.AddWithValue("STATUSHARGAJUAL", FbDbType.SmallInt)).Value = obj.StatusHargaJual;
                    (fb.Parameters.AddWithValue("STATUSDISKONJUAL", FbDbType.SmallInt)).Value = obj.StatusDiskonJual;
                    (fb.Parameters.AddWithValue("STATUSFAVORIT", FbDbType.SmallInt)).Value = obj.StatusFavorit;
                    (fb.Parameters.AddWithValue("STATUSJUAL", FbDbType.SmallInt)).Value = obj.StatusJual;
                    (fb.Parameters.AddWithValue("STATUSBARANG", FbDbType.SmallInt)).Value = obj.StatusBarang;
                    (fb.Parameters.AddWithValue("STATUSPAJAK", FbDbType.SmallInt)).Value = obj.StatusPajak;
                    (fb.Parameters.AddWithValue("STATUSKONSINYASI", FbDbType.SmallInt)).Value = obj.StatusKonsinyasi;
                    (fb.Parameters.AddWithValue("STATUSAKTIF", FbDbType.SmallInt)).Value = obj.StatusAktif;
                    (fb.Parameters.AddWithValue("STATUSJUMLAHMINIMAL", FbDbType.SmallInt)).Value = obj.StatusJumlahMinimal;
                    (fb.Parameters.AddWithValue("STATUSKOMISISALES", FbDbType.SmallInt)).Value = obj.StatusKomisiSales;
                    (fb.Parameters.AddWithValue("STATUSKOMISIPEGAWAI", FbDbType.SmallInt)).Value = obj.StatusKomisiPegawai;
                    (fb.Parameters.AddWithValue("STATUSBARANGSERIAL", FbDbType.SmallInt)).Value = obj.StatusBarangSerial;
                    (fb.Parameters.AddWithValue("EXPIRED", FbDbType.Date)).Value = obj.Expired.ToString("yyyy/MM/dd");
                    (fb.Parameters.AddWithValue("BERAT", FbDbType.Numeric)).Value = obj.Berat;
                    (fb.Parameters.AddWithValue("DISKONRP", FbDbType.Numeric)).Value = obj.DiskonRp;
                    (fb.Parameters.AddWithValue("DISKONPERSEN", FbDbType.Numeric)).Value = obj.DiskonPersen;
                    (fb.Parameters.AddWithValue("KOMISIPEGAWAIRP", FbDbType.Numeric)).Value = obj.KomisiPegawaiRp;
                    (fb.Parameters.AddWithValue("KOMISIPEGAWAIPERSEN", FbDbType.Numeric)).Value = obj.KomisiPegawaiPersen;
                    (fb.Parameters.AddWithValue("KOMISISALESRP", FbDbType.Numeric)).Value = obj.KomisiSalesRp;
                    (fb.Parameters.AddWithValue("KOMISISALESPERSEN", FbDbType.Numeric)).Value = obj.KomisiSalesPersen;
                    (fb.Parameters.AddWithValue("JUMLAH", FbDbType.Numeric)).Value = obj.Jumlah;
                    (fb.Parameters.AddWithValue("STANDARIKAT", FbDbType.Numeric)).Value = obj.StandarIkat;
                    (fb.Parameters.AddWithValue("JUMLAHAWAL", FbDbType.Numeric)).Value = obj.JumlahAwal;
                    (fb.Parameters.AddWithValue("JUMLAHMINIMAL", FbDbType.Numeric)).Value = obj.JumlahMinimal;
                    // A null photo is passed as null; otherwise its bytes are copied into an
                    // array.
                    byte[] Foto = null;
                    if (obj.Foto != null)
                        Foto = obj.Foto.ToArray();
                    (fb.Parameters.AddWithValue("FOTO", FbDbType.Binary)).Value = Foto;
                    (fb.Parameters.AddWithValue("KETERANGAN", FbDbType.VarChar)).Value = obj.Keterangan;
                    (fb.Parameters.AddWithValue("AKUNPERSEDIAAN", FbDbType.Char)).Value = obj.AkunPersediaan;
                    (fb.Parameters.AddWithValue("AKUNHPP", FbDbType.Char)).Value = obj.AkunHpp;
                    (fb.Parameters.AddWithValue("AKUNPENDAPATAN", FbDbType.Char)).Value = obj.AkunPendapatan;
                    (fb.Parameters.AddWithValue("AKUNRETURBELI", FbDbType.Char)).Value = obj.AkunReturBeli;
                    (fb.Parameters.AddWithValue("AKUNRETURJUAL", FbDbType.Char)).Value = obj.AkunReturJual;
                    (fb.Parameters.AddWithValue("ITEMHARGA", FbDbType.VarChar)).Value = obj.ItemHarga;
                    (fb.Parameters.AddWithValue("ITEMDISKON", FbDbType.VarChar)).Value = obj.ItemDiskon;
                    (fb.Parameters.AddWithValue("ITEMSATUAN", FbDbType.VarChar)).Value = obj.ItemSatuan;
                    (fb.Parameters.AddWithValue("ITEMBAHAN", FbDbType.VarChar)).Value = obj.ItemBahan;
                    (fb.Parameters.AddWithValue("ITEMMULTIBARCODE", FbDbType.VarChar)).Value = obj.ItemMultiBarcode;
                    (fb.Parameters.AddWithValue("STATUSUBAH", FbDbType.SmallInt)).Value = obj.StatusUbah;
                    (fb.Parameters.AddWithValue("PAJAKPERSEN", FbDbType.Char)).Value = obj.PajakPersen;
                    (fb.Parameters.AddWithValue("STATUSPOIN", FbDbType.SmallInt)).Value = obj.StatusPoin;
                    (fb.Parameters.AddWithValue("NILAIPOIN", FbDbType.Numeric)).Value = obj.NilaiPoin;
                    (fb.Parameters.AddWithValue("LEADTIME", FbDbType.Numeric)).Value = obj.LeadTime;
                    // Executes once without reading outputs; any failure goes to the catch below.
                    fb.ExecuteNonQuery();
                }

                // Same success text as SimpanBarangEkspor.
                Keterangan = "Berhasil";
            }
            catch (Exception Ex)
            {
                // The exception message becomes the return value.
                Keterangan = Ex.Message;
            }
            return Keterangan;
        }

        /// <summary>
        /// Builds a flat export list from two lookup tables: first one row per unit from
        /// SATUANBARANG, then one row per customer type from JENISPELANGGAN. Every other field is
        /// filled with "0" or an empty string so no string field is left null. There is no
        /// try/catch, so database errors propagate to the caller, unlike the Pesan methods.
        /// </summary>
        public IList<EksporDataDB> GetDataBarangExport()
        {
            List<EksporDataDB> entities = new List<EksporDataDB>();

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = DBConnection.GetInstance().GetConnection();
                // Only ID, NAMA and STATUS are read from each unit row.
                cmd.CommandText = "SELECT ID, NAMA, STATUS FROM SATUANBARANG ";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each unit row starts as a record with placeholder values; only the
                        // x-prefixed unit fields carry data.
                        EksporDataDB data = new EksporDataDB();
                        // Kode "ATRIBUTBARANG" marks the row as an item attribute; xKode below
                        // names which attribute list it belongs to.
                        data.Kode = "ATRIBUTBARANG";
                        data.IDJenis = string.Empty;
                        data.IDMerk = string.Empty;
                        data.IDSatuan = string.Empty;
                        data.Nama = string.Empty;
                        data.NamaJenis = string.Empty;
                        data.NamaMerk = string.Empty;
                        data.IDMotif = string.Empty;
                        data.NamaMotif = string.Empty;
                        data.IDUkuran = string.Empty;
                        data.NamaUkuran = string.Empty;
                        data.NamaSatuan = string.Empty;
                        data.IDRak = string.Empty;
                        data.NamaRak = string.Empty;
                        data.KodeProdusen = string.Empty;
                        data.NamaProdusen = string.Empty;
                        data.KodeSupplier = string.Empty;
                        data.NamaSupplier = string.Empty;
                        data.HargaBeli1 = "0";
                        data.HargaBeli2 = "0";
                        data.HargaBeli3 = "0";
                        data.HargaJual1 = "0";
                        data.HargaJual2 = "0";
                        data.HargaJual3 = "0";
                        data.Barcode = string.Empty;
                        data.StatusOpenPrice = "0";
                        data.StatusStokMinus = "0";
                        data.StatusHargaJual = "0";
                        data.StatusDiskonJual = "0";
                        data.StatusFavorit = "0";
                        data.StatusJual = "0";
                        data.StatusBarang = "0";
                        data.StatusPajak = "0";
                        data.StatusKonsinyasi = "0";
                        data.StatusAktif = "0";
                        data.StatusJumlahMinimal = "0";
                        data.StatusKomisiSales = "0";
                        data.StatusKomisiPegawai = "0";
                        data.StatusHargaBeli = "0";
                        data.Expired = string.Empty;
                        data.Berat = "0";
                        data.BeratAwal = "0";
                        data.DiskonRp = "0";
                        data.DiskonPersen = "0";
                        data.KomisiPegawaiRp = "0";
                        data.KomisiPegawaiPersen = "0";
                        data.KomisiSalesRp = "0";
                        data.KomisiSalesPersen = "0";
                        data.Jumlah = "0";
                        data.StandarIkat = "0";
                        data.JumlahAwal = "0";
                        data.JumlahMinimal = "0";
                        data.IDKadar = string.Empty;
                        data.Kadar = "0";
                        data.Ongkos = "0";
                        data.Foto = string.Empty;
                        data.Keterangan = string.Empty;
                        data.AkunPersediaan = string.Empty;
                        data.AkunHpp = string.Empty;
                        data.AkunPendapatan = string.Empty;
                        data.AkunReturBeli = string.Empty;
                        data.AkunReturJual = string.Empty;
                        data.AkunOngkos = string.Empty;
                        data.TglTambah = string.Empty;
                        data.TglUbah = string.Empty;
                        data.PajakPersen = "0";
                        data.StatusPoin = "0";
                        data.NilaiPoin = "0";
                        // Marks this row as a unit entry.
                        data.xKode = "LISTSATUAN";
                        // A null unit ID becomes an empty string.
                        data.xIDSatuan = (reader["ID"] is DBNull) ? string.Empty : reader["ID"].ToString();
                        data.xHargaJual = "0";
                        data.xJenisPelanggan = "0";
                        data.xNilaiAwal = "0";
                        data.xNilaiAkhir = "0";
                        // A null STATUS becomes "1".
                        data.xStatusHargaJual = (reader["STATUS"] is DBNull) ? "1" : reader["STATUS"].ToString();
                        data.xHargaJual1 = "0";
                        data.xHargaJual2 = "0";
                        data.xHargaJual3 = "0";
                        // A null unit name becomes "NN".
                        data.xNamaSatuan = (reader["NAMA"] is DBNull) ? "NN" : reader["NAMA"].ToString();
                        data.xNamaJenisPelanggan = string.Empty;
                        data.ItemDiskon = string.Empty;
                        data.ItemSatuan = string.Empty;
                        data.ItemGudang = string.Empty;
                        data.ItemBahan = string.Empty;
                        data.ItemMultiBarcode = string.Empty;
                        data.LeadTime = string.Empty;
                        // Rows keep the order the reader returns them in.
                        entities.Add(data);
                    }
                }
            }
            // The second query runs after the first reader is disposed, so customer-type rows
            // always follow all unit rows in the list.
            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = DBConnection.GetInstance().GetConnection();
                // Only ID and NAMA are read for customer types.
                cmd.CommandText = "SELECT ID, NAMA FROM JENISPELANGGAN ";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Same placeholder record as for units, with customer-type data in the
                        // x-prefixed fields.
                        EksporDataDB data = new EksporDataDB();
                        // Kode "JENISPELANGGAN" marks these rows apart from the unit rows.
                        data.Kode = "JENISPELANGGAN";
                        data.IDJenis = string.Empty;
                        data.IDMerk = string.Empty;
                        data.IDSatuan = string.Empty;
                        data.Nama = string.Empty;
                        data.NamaJenis = string.Empty;
                        data.NamaMerk = string.Empty;
                        data.IDMotif = string.Empty;
                        data.NamaMotif = string.Empty;
                        data.IDUkuran = string.Empty;
                        data.NamaUkuran = string.Empty;
                        data.NamaSatuan = string.Empty;
                        data.IDRak = string.Empty;
                        data.NamaRak = string.Empty;
                        data.KodeProdusen = string.Empty;
                        data.NamaProdusen = string.Empty;
                        data.KodeSupplier = string.Empty;
                        data.NamaSupplier = string.Empty;
                        data.HargaBeli1 = "0";
                        data.HargaBeli2 = "0";
                        data.HargaBeli3 = "0";
                        data.HargaJual1 = "0";
                        data.HargaJual2 = "0";
                        data.HargaJual3 = "0";
                        data.Barcode = string.Empty;
                        data.StatusOpenPrice = "0";
                        data.StatusStokMinus = "0";
                        data.StatusHargaJual = "0";
                        data.StatusDiskonJual = "0";
                        data.StatusFavorit = "0";
                        data.StatusJual = "0";
                        data.StatusBarang = "0";
                        data.StatusPajak = "0";
                        data.StatusKonsinyasi = "0";
                        data.StatusAktif = "0";
                        data.StatusJumlahMinimal = "0";
                        data.StatusKomisiSales = "0";
                        data.StatusKomisiPegawai = "0";
                        data.StatusHargaBeli = "0";
                        data.Expired = string.Empty;
                        data.Berat = "0";
                        data.BeratAwal = "0";
                        data.DiskonRp = "0";
                        data.DiskonPersen = "0";
                        data.KomisiPegawaiRp = "0";
                        data.KomisiPegawaiPersen = "0";
                        data.KomisiSalesRp = "0";
                        data.KomisiSalesPersen = "0";
                        data.Jumlah = "0";
                        data.StandarIkat = "0";
                        data.JumlahAwal = "0";
                        data.JumlahMinimal = "0";
                        data.IDKadar = string.Empty;
                        data.Kadar = "0";
                        data.Ongkos = "0";
                        data.Foto = string.Empty;
                        data.Keterangan = string.Empty;
                        data.AkunPersediaan = string.Empty;
                        data.AkunHpp = string.Empty;
                        data.AkunPendapatan = string.Empty;
                        data.AkunReturBeli = string.Empty;
                        data.AkunReturJual = string.Empty;
                        data.AkunOngkos = string.Empty;
                        data.TglTambah = string.Empty;
                        data.TglUbah = string.Empty;
                        data.PajakPersen = "0";
                        data.StatusPoin = "0";
                        data.NilaiPoin = "0";
                        // Marks this row as a customer-type entry.
                        data.xKode = "LISTJENISPELANGGAN";
                        // Unit id is "0" here, while a unit row with a null ID gets an empty
                        // string.
                        data.xIDSatuan = "0";
                        data.xHargaJual = "0";
                        data.xJenisPelanggan = "0";
                        data.xNilaiAwal = "0";
                        data.xNilaiAkhir = "0";
                        // The customer type ID is carried in xStatusHargaJual; a null ID becomes
                        // an empty string.
                        data.xStatusHargaJual = (reader["ID"] is DBNull) ? string.Empty : reader["ID"].ToString();
                        data.xHargaJual1 = "0";
                        data.xHargaJual2 = "0";
                        data.xHargaJual3 = "0";
                        data.xNamaSatuan = string.Empty;
                        // A null customer-type name becomes "NN".
                        data.xNamaJenisPelanggan = (reader["NAMA"] is DBNull) ? "NN" : reader["NAMA"].ToString();
                        data.ItemDiskon = string.Empty;
                        data.ItemSatuan = string.Empty;
                        data.ItemGudang = string.Empty;
                        data.ItemBahan = string.Empty;
                        data.ItemMultiBarcode = string.Empty;
                        data.LeadTime = string.Empty;
                        // Appended after every unit row.
                        entities.Add(data);
                    }
                }
            }


            // With both tables empty the list is returned empty, not null.
            return entities;
        }

        /// <summary>
        /// Returns the header columns of the sales document with the given number. TANGGAL is cast
        /// to DATE, so any time of day is dropped from it.
        /// </summary>
        public DataTable GetDTPenjualan(string Nomor)
        {
            DataTable Result = new DataTable();
            try
            {
                String String = @"SELECT CAST(P.TANGGAL AS DATE) AS TANGGAL, P.JATUHTEMPO ,P.TUNAI ,P.KEMBALI ,P.SUBTOTAL ,
					P.POTONGANPERSEN ,P.POTONGANRP ,
					P.PPNPERSEN , P.PPNRP , P.BIAYALAIN , P.TOTALHARGA , P.STATUSPENJUALAN , P.STATUSPPN
					FROM PENJUALAN p WHERE NOMOR = @NOMOR";

                using (FbDataAdapter da = new FbDataAdapter(String, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // A null number is bound as '' and normally matches no row.
                    da.SelectCommand.Parameters.AddWithValue("@NOMOR", Nomor ?? string.Empty);
                    // No match gives a table with columns and no rows.
                    da.Fill(Result);
                    da.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Failures are rethrown to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Returns the lines of one sales document with item and unit names. Both joins are inner,
        /// so a line whose item or unit is missing does not appear.
        /// </summary>
        public DataTable GetDTDetailPenjualan(string Nomor)
        {
            DataTable Result = new DataTable();
            try
            {
                String String = @"SELECT DP.KODEBARANG , B.NAMA AS NAMABARANG, DP.JUMLAH , SB.NAMA AS NAMASATUAN, DP.HARGAJUAL ,
					DP.DISKONPERSEN, DP.DISKONTOTAL, DP.DISKONITEM , DP.JUMLAHHARGA , DP.BERAT , DP.IDSATUAN , DP.KODEPEGAWAI ,
					DP.PAJAKRP , DP.PAJAKPERSEN  
					FROM DETAILPENJUALAN DP 
					INNER JOIN BARANG b ON (B.KODE=DP.KODEBARANG)
					INNER JOIN SATUANBARANG SB ON (SB.ID=DP.IDSATUAN)
					WHERE DP.NOMORPENJUALAN = @NOMOR";

                using (FbDataAdapter da = new FbDataAdapter(String, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // A null number is bound as ''.
                    da.SelectCommand.Parameters.AddWithValue("@NOMOR", Nomor ?? string.Empty);
                    // Column names follow the aliases, such as NAMABARANG and NAMASATUAN.
                    da.Fill(Result);
                    da.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Failures are rethrown to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Translates an item's numeric statusbarang into a label. A missing item, a null status
        /// and an unrecognised code all give "BARANG", so this result alone cannot tell a missing
        /// item from a regular one; GetCekDataBarang answers existence.
        /// </summary>
        public Pesan GetStatusBarang(string Kode)
        {
            Pesan psn = new Pesan();
            try
            {
                // Default label, kept when no row is found.
                string ss = "BARANG";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    cmd.CommandText = "select statusbarang from barang where kode = @KODE ";
                    // A null code is searched as ''.
                    cmd.Parameters.AddWithValue("@KODE", Kode ?? string.Empty);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The value is turned into text before matching, so a numeric 3
                            // becomes "3"; null is treated as "1".
                            string s = (reader["statusbarang"] is DBNull) ? "1" : reader["statusbarang"].ToString();
                            // Mapping: "1" BARANG, "2" JASA, "3" MENU, "4" RAKITAN, "5" PAKET.
                            switch (s)
                            {
                                case "1": 
                                    ss = "BARANG";
                                    break;
                                case "2": 
                                    ss = "JASA";
                                    break;
                                case "3": 
                                    ss = "MENU";
                                    break;
                                case "4": 
                                    ss = "RAKITAN";
                                    break;
                                case "5": 
                                    ss = "PAKET";
                                    break;
                                // Any other code, such as "0" or "6", falls back to BARANG.
                                default:
                                    ss = "BARANG";
                                    break;
                            }
                            
                        }
                    }
                }
                // Status "Berhasil" with the label in Keterangan.
                psn.Status = "Berhasil";
                psn.Keterangan = ss;
            }
            catch (Exception ex)
            {
                // Errors are returned as Status "error" with the message, not thrown.
                psn.Status = "error";
                psn.Keterangan = ex.Message;
            }
            return psn;
        }

        /// <summary>
        /// Returns the header of one purchase order with its supplier's name and address. The
        /// supplier join is inner, so an order whose supplier code has no SUPPLIER row returns no
        /// row.
        /// </summary>
        public DataTable GetDTOrderPembelian(string Nomor)
        {
            DataTable Result = new DataTable();
            try
            {
                String String = @"select op.nomor, op.nobukti, op.kodesupplier, pl.nama as NamaSupplier, pl.alamat, op.keterangan,
					op.statusorder, op.tanggal, op.jatuhtempo, op.tunai, op.kredit,
					op.kodegudang, op.statusppn, op.statusbiaya,
					op.subtotal, op.potonganpersen, op.potonganrp, op.ppnpersen, op.ppnrp,
					op.biayalain, op.totalharga,op.StatusHitungPPn
					from orderpembelian op
					inner join supplier pl on(pl.kode = op.kodesupplier)
					where op.nomor = @NOMOR";

                using (FbDataAdapter da = new FbDataAdapter(String, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // A null number is bound as ''.
                    da.SelectCommand.Parameters.AddWithValue("@NOMOR", Nomor ?? string.Empty);
                    // Column names follow the select list, for example NamaSupplier for the
                    // supplier name.
                    da.Fill(Result);
                    da.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Failures are rethrown to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Returns the lines of one purchase order with item and unit details. berat,
        /// statusstokminus, statusopenprice and statuspajak come from the current barang row, not
        /// from the order line, and lines without a matching item or unit are left out by the inner
        /// joins.
        /// </summary>
        public DataTable GetDTDetailOrderPembelian(string Nomor)
        {
            DataTable Result = new DataTable();
            try
            {
                String String = @"select dop.kodebarang, b.nama as namabarang, dop.jumlah, sb.nama as satuan, dop.hargabeli,
					dop.diskonpersen, dop.diskontotal, dop.diskonitem, dop.jumlahharga, b.berat,
					dop.idsatuan, b.statusstokminus, b.statusopenprice,
					dop.pajakrp, dop.pajakpersen, b.statuspajak
					from detailorderpembelian dop
					inner join barang b on(b.kode = dop.kodebarang)
					inner join satuanbarang sb on(sb.id = dop.idsatuan)
					where dop.nomororderpembelian = @NOMOR";

                using (FbDataAdapter da = new FbDataAdapter(String, Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // A null number is bound as '' and normally matches no line.
                    da.SelectCommand.Parameters.AddWithValue("@NOMOR", Nomor ?? string.Empty);
                    // No match gives a table with columns and no rows.
                    da.Fill(Result);
                    da.Dispose();
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Failures are rethrown to the caller unchanged.
                throw;
            }
        }
    }
}

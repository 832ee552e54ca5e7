/*
 * Reads and writes pelanggan and jenispelanggan rows in a Firebird database, and answers
 * per-customer lookups against piutang, deposit, penjualan and related tables. The first five
 * methods run SQL text built by QueryHelper through Dapper on the injected context's connection.
 * Every other method builds an FbCommand on the static Conn property. Results come back in one of
 * three shapes: lists filled field by field with a default for each DBNull, a Pesan whose Status
 * is "Berhasil" with the answer as text in Keterangan (or "error" with the exception message), or
 * a plain string. UpdateDefaultJenisPelanggan is the only method that groups its statements in a
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using System.Data;
using CymeNo.Settings;
using MobileService.Model.Repository;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IPelangganRepository. Instance state is only the injected context and a
    /// QueryHelper, so the static helpers can be called without an instance because they depend on
    /// the static Conn alone.
    /// </summary>
    public class PelangganRepository : IPelangganRepository
    {
        /// <summary>
        /// Connection source for the Dapper-based methods (GetAllPelanggan through
        /// DeletePelanggan). No other method reads it.
        /// </summary>
        IDbContextFbird _context;
        /// <summary>
        /// Builds the SQL text for the Dapper-based methods. Each call produces a finished
        /// statement, so no Dapper parameters are passed alongside it.
        /// </summary>
        QueryHelper queryHelper = new QueryHelper();
        public PelangganRepository(IDbContextFbird context)
        {
            _context = context;
        }
        /// <summary>
        /// Evaluated on every access, asking the DBConnection singleton for its connection. Every
        /// FbCommand below is bound to whatever this returns at the moment the command is built.
        /// </summary>
        private static FirebirdSql.Data.FirebirdClient.FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }
      
        /// <summary>
        /// Runs the QueryHelper select and lets Dapper map each row to Pelanggan by column name. An
        /// empty table yields an empty list, not null.
        /// </summary>
        public IList<Pelanggan> GetAllPelanggan()
        {
            var PelangganList = new List<Pelanggan>();
            try
            {
                var sql = queryHelper.QueryPelanggan();
                PelangganList = _context.Conn.Query<Pelanggan>(sql).ToList();
            }
            catch (Exception ex)
            {
                // The caller receives a plain Exception carrying only the message. The original
                // exception type is not attached as InnerException, so callers cannot catch
                // provider-specific exceptions from here.
                throw new Exception(ex.Message);
            }
            return PelangganList;
        }
        /// <summary>
        /// Same flow as GetAllPelanggan, but the filter comes from
        /// QueryHelper.QueryPelangganByName. The name is embedded in the SQL text that helper
        /// returns, not bound as a parameter here.
        /// </summary>
        public IList<Pelanggan> GetByNamePelanggan(string name)
        {
            var PelangganList = new List<Pelanggan>();
            try
            {
                var sql = queryHelper.QueryPelangganByName(name);
                PelangganList = _context.Conn.Query<Pelanggan>(sql).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return PelangganList;
        }
        /// <summary>
        /// Returns 1 whenever it returns at all. Any failure is rethrown as a plain Exception, so
        /// the initial 0 never reaches the caller.
        /// </summary>
        public int SavePelanggan(Pelanggan obj)
        {
            int intResult = 0;
            try
            {
                string Kode = obj.Kode;
                string Nama = obj.Nama;
                string Alamat = obj.Alamat;
                string Kota_ = obj.Kota_;
                var sql = queryHelper.QueryPelangganSave(obj);
                // The statement runs through Dapper's Query, and the mapped rows are discarded.
                // Success is judged only by the absence of an exception.
                var result = _context.Conn.Query<Pelanggan>(sql).ToList();
                intResult = 1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return intResult;
        }
        public int UpdatePelanggan(Pelanggan obj)
        {
            int intResult = 0;
            try
            {
                string Kode = obj.Kode;
                string Nama = obj.Nama;
                string Alamat = obj.Alamat;
                string Kota_ = obj.Kota_;
                var sql = queryHelper.QueryPelangganUpdate(obj);
                var result = _context.Conn.Query<Pelanggan>(sql).ToList();
                intResult = 1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return intResult;
        }
        /// <summary>
        /// Unlike Save and Update, failures here are swallowed. The result is 1 when the statement
        /// ran and 0 when anything threw, and the caller never sees the exception.
        /// </summary>
        public int DeletePelanggan(Pelanggan obj)
        {
            int intResult = 0;
            try
            {
                var sql = queryHelper.QueryPelangganDelete(obj);
                var result = _context.Conn.Query<Pelanggan>(sql).ToList();
                // Only reached when Query did not throw. Any exception jumps past this line,
                // leaving 0 as the result.
                intResult = 1;
            }
            catch (Exception ex)
            {

            }
            return intResult;
        }
        /// <summary>
        /// Static variant that a caller can use without a repository instance. It matches each
        /// jenispelanggan name containing the given text, case-insensitively, ordered by name.
        /// </summary>
        public static List<TBJenisPelanggan> GetJenisPelanggansAll(string Nama)
        {
            List<TBJenisPelanggan> Objs = new List<TBJenisPelanggan>();
            using (var com = new FbCommand())
            {
                com.CommandText = "SELECT * FROM JENISPELANGGAN WHERE UPPER(NAMA) LIKE @Nama ORDER BY NAMA";
                com.Connection = Conn;
                com.CommandType = CommandType.Text;
                // The text is upper-cased and wrapped in % so it matches anywhere in the
                // upper-cased column. For example, "ros" becomes "%ROS%". An empty string becomes
                // "%%", which matches every row with a non-null NAMA. A null argument throws on
                // ToUpper before any query runs.
                com.Parameters.AddWithValue("@Nama", "%" + Nama.ToUpper() + "%");
                using (var rd = com.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var salesnow = new TBJenisPelanggan();
                        salesnow.Nama = rd["nama"] is DBNull ? string.Empty : rd["nama"].ToString();
                        // The cast unboxes directly to int, so it succeeds only when the provider
                        // returns the id column as Int32. Any other numeric type throws
                        // InvalidCastException here.
                        salesnow.ID = rd["id"] is DBNull ? 0 : (int)rd["id"];
                        Objs.Add(salesnow);
                    }
                }
            }
            return Objs;
        }
        /// <summary>
        /// Instance counterpart of GetJenisPelanggansAll, with the same query, mapping and edge
        /// cases, returned through the interface's IList type.
        /// </summary>
        public IList<TBJenisPelanggan> GetJenisPelanggansAllAPI(string Nama)
        {
            List<TBJenisPelanggan> Objs = new List<TBJenisPelanggan>();
            using (var com = new FbCommand())
            {
                com.CommandText = "SELECT * FROM JENISPELANGGAN WHERE UPPER(NAMA) LIKE @Nama ORDER BY NAMA";
                com.Connection = Conn;
                com.CommandType = CommandType.Text;
                com.Parameters.AddWithValue("@Nama", "%" + Nama.ToUpper() + "%");
                using (var rd = com.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var salesnow = new TBJenisPelanggan();
                        salesnow.Nama = rd["nama"] is DBNull ? string.Empty : rd["nama"].ToString();
                        salesnow.ID = rd["id"] is DBNull ? 0 : (int)rd["id"];
                        Objs.Add(salesnow);
                    }
                }
            }
            return Objs;
        }
        /// <summary>
        /// Builds a list in which a blank entry (Id 0, empty Nama) always comes first, followed by
        /// matching jenispelanggan rows. The list is therefore never empty, even when the query
        /// returns nothing.
        /// </summary>
        public IList<AtributPelanggan> GetJenisPelanggans(string Nama)
        {
            List<AtributPelanggan> Objs = new List<AtributPelanggan>();
            using (var com = new FbCommand())
            {
                var Satu = new AtributPelanggan();
                Satu.Id = 0;
                Satu.Nama = string.Empty;
                Objs.Add(Satu);
                // A non-empty filter uses the inline LIKE query. Exactly "" switches to the stored
                // procedure with an empty search value. A null Nama takes the first branch and
                // throws on ToUpper.
                if (Nama != "")
                {
                    com.CommandText = "SELECT * FROM JENISPELANGGAN WHERE UPPER(NAMA) LIKE @Nama ORDER BY NAMA";
                    com.Connection = Conn;
                    com.CommandType = CommandType.Text;
                    com.Parameters.AddWithValue("@Nama", "%" + Nama.ToUpper() + "%");
                }
                else
                {
                    com.CommandText = "tampildatajenispelanggan";
                    com.Connection = Conn;
                    com.CommandType = CommandType.StoredProcedure;
                    // AddWithValue first stores the enum as the value, and the trailing .Value
                    // assignment then replaces it. The parameter ends up holding string.Empty.
                    com.Parameters.AddWithValue("namacari", FbDbType.VarChar).Value = string.Empty;
                }

                using (var rd = com.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        Satu = new AtributPelanggan();
                        Satu.Id = rd["id"] is DBNull ? 0 : (int)rd["id"];
                        Satu.Nama = rd["nama"] is DBNull ? string.Empty : rd["nama"].ToString();
                        // Each row gets a new AtributPelanggan, so the placeholder added before
                        // the query is not overwritten.
                        Objs.Add(Satu);
                    }
                }
            }
            return Objs;
        }
        /// <summary>
        /// Assembles one SELECT from optional filters and returns customer rows for a grid. Every
        /// user-supplied text goes in as a bound parameter. Only fixed fragments, the row limit,
        /// the active flag and the SortFilter output are formatted into the SQL text.
        /// </summary>
        public IList<PelangganDT> GetCariPelangganAdvance(string NamaJenisPelanggan, string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string namasales, string sort, int tampilData)
        {
            // The flag is inverted into the statusaktif value to match. true selects rows with
            // statusaktif 0, and false selects rows with statusaktif 1.
            int nonkatif = StatusNonAktif == true ? 0 : 1;
            var whenJenisPelanggan = string.Empty;
            var whenAlamat = string.Empty;
            var whenKota = string.Empty;
            // The literal "Semua" is removed before the emptiness test, so "Semua" or "" means no
            // jenispelanggan filter. Any other value adds an exact name match, and that match is
            // bound to the original, unmodified string.
            if (NamaJenisPelanggan.Replace("Semua", "") != string.Empty)
                whenJenisPelanggan = " And jenispelanggan.nama = @NamaJenisPelanggan ";
            if (Alamat != string.Empty)
                whenAlamat = " And upper(pelanggan.Alamat) like @Alamat ";
            if (Kota != string.Empty)
                whenKota = " And upper(pelanggan.kota_) like @Kota ";
            // A limit of 0 means no limit. For example, 50 produces "SELECT  First 50
            // pelanggan.kode ...", using Firebird's FIRST row limit. A negative value would also
            // be formatted in as-is.
            var data = tampilData == 0 ? string.Empty : " First " + tampilData.ToString();
            var Objs = new List<PelangganDT>();
            using (var com = new FbCommand())
            {
                com.CommandType = CommandType.Text;
                com.Connection = Conn;
                // Each optional parameter is added only when its clause was added above. This
                // keeps the parameter set in step with the placeholders in the final SQL.
                if (whenJenisPelanggan != string.Empty)
                    com.Parameters.AddWithValue("@NamaJenisPelanggan", NamaJenisPelanggan);
                if (whenAlamat != string.Empty)
                    com.Parameters.AddWithValue("@Alamat", "%" + Alamat.ToUpper() + "%");
                if (whenKota != string.Empty)
                    com.Parameters.AddWithValue("@Kota", "%" + Kota.ToUpper() + "%");
                // Always bound, because both query variants match it against the card number or
                // the name. An empty search becomes "%%" and matches any row with a non-null
                // nomorkartu or nama.
                com.Parameters.AddWithValue("@CariNamaOrKode", "%" + CariNamaOrKode.ToUpper() + "%");
                // With "Semua" there is no sales join. Otherwise an inner join on sales is added
                // with an exact sales.nama match, so customers without a matching sales row drop
                // out of that variant.
                if (namasales == "Semua")
                {
                    com.CommandText = string.Format(
                    "SELECT {0} pelanggan.kode, pelanggan.nama, kota_ as namakota, \r\n" +
                    "                        idjenispelanggan, jenispelanggan.nama as namajenispelanggan, \r\n" +
                    "                        alamat, kodepos, telp, \r\n" +
                    "                        norek, bank, npwp, \r\n" +
                    "                        pkp, tglpkp, \r\n" +
                    "                        maxsaldopiutang, nomorkartu, tglterbit, \r\n" +
                    "                        tglexpired, keterangan, \r\n" +
                    "                        statusaktif \r\n" +
                    "                        FROM pelanggan \r\n" +
                    "                        INNER JOIN jenispelanggan on (jenispelanggan.id = pelanggan.idjenispelanggan) \r\n" +
                    "                        WHERE (upper(nomorkartu) like @CariNamaOrKode or \r\n" +
                    "                        upper(pelanggan.nama) like @CariNamaOrKode ) \r\n" +
                    "                        {1} \r\n" +
                    "                        AND statusaktif = {2} \r\n" +
                    "                        ORDER BY {3}", data, whenJenisPelanggan + whenAlamat + whenKota, nonkatif, SortFilter(NameSorting, sort));
                }
                else
                {
                    // Same column list as the first variant, but every column is qualified with
                    // its table name. The sales join added here brings in column names that could
                    // clash with unqualified ones.
                    com.CommandText = string.Format(
                    "SELECT {0} pelanggan.kode, pelanggan.nama, pelanggan.kota_ as namakota, \r\n" +
                   "                        pelanggan.idjenispelanggan, jenispelanggan.nama as namajenispelanggan, \r\n" +
                   "                        pelanggan.alamat, pelanggan.kodepos, pelanggan.telp, \r\n" +
                   "                        pelanggan.norek, pelanggan.bank, pelanggan.npwp, \r\n" +
                   "                        pelanggan.pkp, pelanggan.tglpkp, \r\n" +
                   "                        pelanggan.maxsaldopiutang, pelanggan.nomorkartu, pelanggan.tglterbit, \r\n" +
                   "                        pelanggan.tglexpired, pelanggan.keterangan, \r\n" +
                   "                        pelanggan.statusaktif\r\n" +
                   "                        FROM pelanggan \r\n" +
                   "                        INNER JOIN jenispelanggan on (jenispelanggan.id = pelanggan.idjenispelanggan) \r\n" +
                   "                        INNER JOIN sales on (sales.kode = pelanggan.kodesales) \r\n" +
                   "                        WHERE (upper(pelanggan.nomorkartu) like @CariNamaOrKode or \r\n" +
                   "                        upper(pelanggan.nama) like @CariNamaOrKode ) \r\n" +
                   "                        {1} \r\n" +
                   "                        AND pelanggan.statusaktif = {2} and sales.nama = @namasales\r\n" +
                   "                        ORDER BY {3} ", data, whenJenisPelanggan + whenAlamat + whenKota, nonkatif, SortFilter(NameSorting, sort));
                    // Added after CommandText is set. This works because the parameter is bound by
                    // name, not by position.
                    com.Parameters.AddWithValue("@namasales", namasales);
                }
                using (var rd = com.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var Obj = new PelangganDT();
                        Obj.Kode = rd["Kode"] is DBNull ? string.Empty : rd["Kode"].ToString();
                        Obj.NomorKartu = rd["NomorKartu"] is DBNull ? string.Empty : rd["NomorKartu"].ToString();
                        Obj.Nama = rd["Nama"] is DBNull ? string.Empty : rd["Nama"].ToString();
                        Obj.Alamat = rd["Alamat"] is DBNull ? string.Empty : rd["Alamat"].ToString();
                        // Null becomes an empty string, while an empty stored value becomes "-". A
                        // blank city therefore shows as a dash, but a missing one shows as
                        // nothing.
                        Obj.NamaKota = rd["NamaKota"] is DBNull ? string.Empty : rd["NamaKota"].ToString() == string.Empty ? "-" : rd["NamaKota"].ToString();
                        Obj.KodePos = rd["KodePos"] is DBNull ? string.Empty : rd["KodePos"].ToString();
                        Obj.Telp = rd["Telp"] is DBNull ? string.Empty : rd["Telp"].ToString();
                        // This query never reads the saldo, so it is fixed at 0. GetUbahPelanggan
                        // is where the real saldo is filled in.
                        Obj.SaldoPiutang = 0;
                        // "UMUM" is used only when the joined name is DBNull. Because the join is
                        // inner, rows without a jenispelanggan never reach this point.
                        Obj.JenisPelanggan = rd["namaJenisPelanggan"] is DBNull ? "UMUM" : rd["namaJenisPelanggan"].ToString();
                        Obj.Keterangan = rd["Keterangan"] is DBNull ? string.Empty : rd["Keterangan"].ToString();
                        Objs.Add(Obj);
                    }
                }
            }
            return Objs;
        }
        /// <summary>
        /// Same search as GetJenisPelanggansAll, but each result also carries a running row number.
        /// </summary>
        public IList<AtributJenisPelanggan> GetAtributJenisPelanggan(string Nama)
        {
            var Generik = new List<AtributJenisPelanggan>();
            using (var com = new FbCommand())
            {
                com.CommandText = "SELECT * FROM JENISPELANGGAN WHERE UPPER(NAMA) LIKE @Nama ORDER BY NAMA";
                com.Connection = Conn;
                com.CommandType = CommandType.Text;
                com.Parameters.AddWithValue("@Nama", "%" + Nama.ToUpper() + "%");
                using (var rd = com.ExecuteReader())
                {
                    // Numbering starts at 1 and follows the ORDER BY NAMA order. The first three
                    // matches get No 1, 2 and 3.
                    int No = 1;
                    while (rd.Read())
                    {
                        var Obj = new AtributJenisPelanggan();
                        Obj.No = No;
                        Obj.ID = rd["id"] is DBNull ? 0 : (int)rd["id"];
                        Obj.Nama = rd["nama"] is DBNull ? string.Empty : rd["nama"].ToString();
                        Generik.Add(Obj);
                        No++;
                    }
                }
            }
            return Generik;
        }
        /// <summary>
        /// Maps a display label to a fixed ORDER BY fragment, so no caller text is copied into the
        /// SQL. Labels are compared case-sensitively.
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            // Only the exact text "Descending" gives desc. Anything else, including null or
            // "descending", sorts ascending.
            var result = pencarianSort == "Descending" ? "desc" : "asc";

            switch (SortBy)
            {
                case "KODE":
                    return " pelanggan.Kode " + result;
                case "ID":
                    return " pelanggan.nomorkartu " + result;
                case "NAMA":
                    return " pelanggan.nama " + result;
                case "ALAMAT":
                    return " pelanggan.Alamat " + result;
                case "KOTA":
                    return " pelanggan.kota_ " + result;
                case "KODE POS":
                    return " pelanggan.KodePos " + result;
                case "TELP":
                    return " pelanggan.Telp " + result;
                case "JENIS PELANGGAN":
                    return " jenispelanggan.nama " + result;
                // Unknown or null labels fall back to sorting by pelanggan.nama. For example,
                // ("KOTA", "Descending") returns " pelanggan.kota_ desc", while ("Kota",
                // "Descending") returns " pelanggan.nama desc".
                default:
                    return " pelanggan.nama " + result;

            }
        }

        //Simpan Pelanggan perintah = Insert Or Update Or Delete 
        public string SimpanPelanggan(PelangganInput obj, string perintah)
        {
            // Sends every customer field to the simpanpelanggan stored procedure in one call.
            // Exceptions never escape: the result is "Berhasil" on success or the exception
            // message on failure.
            var msg = "";
            try
            {
                using (var com = Conn.CreateCommand())
                {
                    byte[] foto = null;
                    com.CommandText = "simpanpelanggan";
                    com.CommandType = CommandType.StoredProcedure;
                    // Each AddWithValue call first stores the FbDbType enum as the value, and the
                    // chained .Value assignment then overwrites it with the real field value.
                    com.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode;
                    com.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = obj.KodeCabang;
                    com.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = obj.KodeSales;
                    com.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = obj.KodeUser;
                    // Only kota_, nama, alamat and kodepos are coalesced to "". The other string
                    // fields are passed as they are, including null.
                    com.Parameters.AddWithValue("kota_", FbDbType.Integer).Value = obj.Kota_ ?? "";
                    com.Parameters.AddWithValue("idjenispelanggan", FbDbType.Integer).Value = obj.IdJenisPelanggan;
                    com.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = obj.Nama ?? "";
                    com.Parameters.AddWithValue("alamat", FbDbType.VarChar).Value = obj.Alamat ?? "";
                    com.Parameters.AddWithValue("kodepos", FbDbType.VarChar).Value = obj.KodePos ?? "";
                    com.Parameters.AddWithValue("telp", FbDbType.VarChar).Value = obj.Telp;
                    com.Parameters.AddWithValue("norek", FbDbType.VarChar).Value = obj.NoRek;
                    com.Parameters.AddWithValue("bank", FbDbType.VarChar).Value = obj.Bank;
                    com.Parameters.AddWithValue("npwp", FbDbType.VarChar).Value = obj.NPWP;
                    com.Parameters.AddWithValue("pkp", FbDbType.VarChar).Value = obj.PKP;
                    // The date is sent as text. In a custom .NET format, "/" is replaced by the
                    // current culture's date separator, so the exact text depends on the machine's
                    // culture settings.
                    com.Parameters.AddWithValue("tglpkp", FbDbType.Date).Value = obj.TglPKP.ToString("yyyy/MM/dd");
                    com.Parameters.AddWithValue("saldopiutang", FbDbType.Numeric).Value = obj.SaldoPiutang;
                    com.Parameters.AddWithValue("maxsaldopiutang", FbDbType.Numeric).Value = obj.MaxSaldoPiutang;
                    com.Parameters.AddWithValue("nomorkartu", FbDbType.VarChar).Value = obj.NomorKartu;
                    com.Parameters.AddWithValue("tglterbit", FbDbType.Date).Value = obj.TglTerbit.ToString("yyyy/MM/dd");
                    com.Parameters.AddWithValue("tglexpired", FbDbType.Date).Value = obj.TglExpired.ToString("yyyy/MM/dd");
                    // A missing photo is passed as a null binary value. Otherwise the stream's
                    // whole content is copied out with ToArray, regardless of its current
                    // position.
                    if (obj.Foto != null)
                        foto = obj.Foto.ToArray();
                    com.Parameters.AddWithValue("foto", FbDbType.Binary).Value = foto;
                    com.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                    com.Parameters.AddWithValue("statusaktif", FbDbType.SmallInt).Value = obj.StatusAktif;
                    com.Parameters.AddWithValue("StatusHargaPenjualan", FbDbType.SmallInt).Value = obj.StatusHargaPenjualan;
                    com.Parameters.AddWithValue("statusubah", FbDbType.SmallInt).Value = obj.StatusUbah;
                    // The command word is converted to a SmallInt code by
                    // StatusHelper.statusCommand. The procedure receives that code, not the word
                    // itself.
                    com.Parameters.AddWithValue("perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                    com.ExecuteNonQuery();
                }
                msg = "Berhasil";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }
        /// <summary>
        /// Dispatches on the command word: "Tambah", "Export", "Ubah" or "Hapus". Any other word
        /// runs no statement and still returns "Berhasil".
        /// </summary>
        public string SimpanJenisPelanggan(TBJenisPelanggan Obj, string perintah)
        {
            var msg = "";
            try
            {
                if (perintah == "Tambah")
                {
                    var Objs = new List<TBJenisPelanggan>();
                    using (var com = new FbCommand())
                    {
                        // No ID is supplied, so the database decides it. STATUSDEFAULT is always
                        // inserted as 0, and only UpdateDefaultJenisPelanggan sets a default.
                        com.CommandText = "INSERT INTO JENISPELANGGAN(NAMA, STATUSDEFAULT) VALUES (@NAMA, 0) ";
                        com.Connection = Conn;
                        com.CommandType = CommandType.Text;
                        com.Parameters.Add("NAMA", FbDbType.VarChar).Value = Obj.Nama;
                        com.ExecuteNonQuery();
                    }
                }
                else if (perintah == "Export")
                {
                    var Objs = new List<TBJenisPelanggan>();
                    using (var com = new FbCommand())
                    {
                        // Unlike "Tambah", this branch writes the caller's ID as given. It fails
                        // with the provider's exception message if that ID already exists.
                        com.CommandText = "INSERT INTO JENISPELANGGAN(ID, NAMA) VALUES(@ID, @NAMA);";
                        com.Connection = Conn;
                        com.CommandType = CommandType.Text;
                        com.Parameters.Add("NAMA", FbDbType.VarChar).Value = Obj.Nama;
                        com.Parameters.Add("ID", FbDbType.Integer).Value = Obj.ID;
                        com.ExecuteNonQuery();
                    }
                }
                else if (perintah == "Ubah")
                {
                    var Objs = new List<TBJenisPelanggan>();
                    using (var com = new FbCommand())
                    {
                        // Only the name changes. An ID with no matching row updates nothing and
                        // still reports "Berhasil".
                        com.CommandText = "UPDATE JENISPELANGGAN SET NAMA = @NAMA WHERE (ID = @ID) ";
                        com.Connection = Conn;
                        com.CommandType = CommandType.Text;
                        com.Parameters.Add("NAMA", FbDbType.VarChar).Value = Obj.Nama;
                        com.Parameters.Add("ID", FbDbType.Integer).Value = Obj.ID;
                        com.ExecuteNonQuery();
                    }
                }
                else if (perintah == "Hapus")
                {
                    var Objs = new List<TBJenisPelanggan>();
                    using (var com = new FbCommand())
                    {
                        // Deletes by ID only. A missing ID affects no rows and still reports
                        // "Berhasil".
                        com.CommandText = "DELETE FROM JENISPELANGGAN WHERE (ID = @ID) ";
                        com.Connection = Conn;
                        com.CommandType = CommandType.Text;
                        com.Parameters.Add("ID", FbDbType.Integer).Value = Obj.ID;
                        com.ExecuteNonQuery();
                    }
                }
                msg = "Berhasil";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }
        /// <summary>
        /// Loads one customer for editing. The list holds at most one element, because only the
        /// first row is read, and it is empty when no customer has the given Kode.
        /// </summary>
        public IList<PelangganInput> GetUbahPelanggan(string Kode, string idJenisPelanggan)
        {
            var Objs = new List<PelangganInput>();
            using (var com = new FbCommand())
            {
                com.CommandType = CommandType.Text;
                com.Connection = Conn;
                // The left join with COALESCE keeps customers whose kodesales has no matching
                // sales row and gives them an empty namasales. The inner join on jenispelanggan
                // still excludes customers without a valid idjenispelanggan.
                com.CommandText = string.Format(
                    "SELECT\r\n" +
                    "										p.kode,\r\n" +
                    "										p.kota_ AS namakota,\r\n" +
                    "										p.idjenispelanggan,\r\n" +
                    "										jp.nama AS namajenispelanggan,\r\n" +
                    "										p.nama,\r\n" +
                    "										p.alamat,\r\n" +
                    "										p.kodepos,\r\n" +
                    "										p.telp,\r\n" +
                    "										p.norek,\r\n" +
                    "										p.bank,				\r\n" +
                    "										p.npwp,\r\n" +
                    "										p.pkp,\r\n" +
                    "										p.tglpkp,\r\n" +
                    "										p.maxsaldopiutang,\r\n" +
                    "										p.nomorkartu,\r\n" +
                    "										p.tglterbit,\r\n" +
                    "										p.tglexpired,\r\n" +
                    "										p.foto,\r\n" +
                    "										p.keterangan,\r\n" +
                    "										p.statusaktif,\r\n" +
                    "										p.StatusHargaPenjualan,\r\n" +
                    "										COALESCE(s.nama, '') AS namasales\r\n" +
                    "									FROM\r\n" +
                    "										pelanggan p\r\n" +
                    "									INNER JOIN\r\n" +
                    "										jenispelanggan jp ON jp.id = p.idjenispelanggan\r\n" +
                    "									LEFT OUTER JOIN\r\n" +
                    "										sales s ON s.kode = p.kodesales\r\n" +
                    "									WHERE\r\n" +
                    "										P.KODE = @Kode\r\n" +
                    "									", idJenisPelanggan);
                com.Parameters.AddWithValue("@Kode", Kode);
                using (var rd = com.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        var Obj = new PelangganInput();
                        Obj.Kode = rd["Kode"] is DBNull ? string.Empty : rd["Kode"].ToString();
                        Obj.NamaKota = rd["NamaKota"] is DBNull ? string.Empty : rd["NamaKota"].ToString();
                        Obj.NamaJenisPelanggan = rd["NamaJenisPelanggan"] is DBNull ? string.Empty : rd["NamaJenisPelanggan"].ToString();
                        // Runs a second query for the same Kode while this reader is still open. A
                        // DBNull IDJenisPelanggan comes back as "", and int.Parse then throws
                        // FormatException. A missing row returns idJenisPelanggan, which must
                        // parse as an int.
                        Obj.IdJenisPelanggan = int.Parse((GetIDJPelanggan(Obj.Kode, idJenisPelanggan)));
                        Obj.Nama = rd["Nama"] is DBNull ? string.Empty : rd["Nama"].ToString();
                        Obj.Alamat = rd["Alamat"] is DBNull ? string.Empty : rd["Alamat"].ToString();
                        Obj.KodePos = rd["KodePos"] is DBNull ? string.Empty : rd["KodePos"].ToString();
                        Obj.Telp = rd["Telp"] is DBNull ? string.Empty : rd["Telp"].ToString();
                        Obj.NoRek = rd["NoRek"] is DBNull ? string.Empty : rd["NoRek"].ToString();
                        Obj.Bank = rd["Bank"] is DBNull ? string.Empty : rd["Bank"].ToString();
                        Obj.NPWP = rd["NPWP"] is DBNull ? string.Empty : rd["NPWP"].ToString();
                        Obj.PKP = rd["PKP"] is DBNull ? string.Empty : rd["PKP"].ToString();
                        // Missing dates default to the current time. Present dates go through
                        // ToString and DateTime.Parse, so both steps use the current culture.
                        Obj.TglPKP = rd["TglPKP"] is DBNull ? DateTime.Now : DateTime.Parse(rd["TglPKP"].ToString());
                        // The saldo comes from PiutangRepository, not from this row.
                        Obj.SaldoPiutang = PiutangRepository.GetSaldoPiutang(Obj.Kode);
                        Obj.MaxSaldoPiutang = rd["MaxSaldoPiutang"] is DBNull ? 0 : double.Parse(rd["MaxSaldoPiutang"].ToString());
                        Obj.NomorKartu = rd["NomorKartu"] is DBNull ? string.Empty : rd["NomorKartu"].ToString();
                        Obj.TglTerbit = rd["TglTerbit"] is DBNull ? DateTime.Now : DateTime.Parse(rd["TglTerbit"].ToString());
                        Obj.TglExpired = rd["TglExpired"] is DBNull ? DateTime.Now : DateTime.Parse(rd["TglExpired"].ToString());
                        // The stored bytes are wrapped in a MemoryStream that starts at position
                        // 0. When the column is null, Foto keeps whatever value PelangganInput
                        // gives it by default.
                        if (!rd["foto"].Equals(DBNull.Value))
                        {
                            byte[] data = (byte[])rd["foto"];
                            MemoryStream stream = new MemoryStream(data);
                            MemoryStream ms = stream;
                            Obj.Foto = ms;
                        }
                        Obj.Keterangan = rd["Keterangan"] is DBNull ? string.Empty : rd["Keterangan"].ToString();
                        // Both status flags default to 1 when null. int.Parse requires the stored
                        // value's text to be a plain integer.
                        Obj.StatusAktif = rd["StatusAktif"] is DBNull ? 1 : int.Parse(rd["StatusAktif"].ToString());
                        Obj.StatusHargaPenjualan = rd["StatusHargaPenjualan"] is DBNull ? 1 : int.Parse(rd["StatusHargaPenjualan"].ToString());
                        Obj.NamaSales = rd["NamaSales"] is DBNull ? string.Empty : rd["NamaSales"].ToString();
                        Objs.Add(Obj);
                    }
                }
            }
            return Objs;
        }
        /// <summary>
        /// Reports in Keterangan whether the customer has any linked records. Status "piutang"
        /// checks only piutang. Any other status also checks active penjualan, orderpenjualan and
        /// active returpenjualan rows.
        /// </summary>
        public Pesan GetTransaksiPelanggan(string Kode, string status)
        {
            Pesan Msg = new Pesan();
            try
            {
                string Result = "false";
                using (var com = new FbCommand())
                {
                    if (status == "piutang")
                    {
                        com.CommandText = "select KodePelanggan from piutang where kodepelanggan = @Kode and kodetransaksi <> 'PT0001'";
                    }
                    else
                    {
                        // The UNION ALL combines four lookups that all bind the same @Kode value.
                        // Any single matching row in any of the tables is enough to produce
                        // "true".
                        com.CommandText = "select KodePelanggan from piutang where kodepelanggan = @Kode and kodetransaksi <> 'PT0001' and status=1 union all select KodePelanggan from penjualan where kodepelanggan = @Kode and statusaktif = 1 union all select KodePelanggan from orderpenjualan where kodepelanggan = @Kode union all select KodePelanggan from returpenjualan where kodepelanggan = @Kode and statusaktif = 1 ";
                    }
                    com.Connection = Conn;
                    com.CommandType = CommandType.Text;
                    com.Parameters.AddWithValue("@Kode", Kode);
                    using (var rd = com.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            // Each row overwrites Result, so the last row decides. Every row
                            // already matches on kodepelanggan, so KodePelanggan is never DBNull
                            // here, and any row at all yields "true".
                            Result = rd["KodePelanggan"] is DBNull ? "false" : "true";
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = Result;
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        ////ini untuk JPelanggan
        public static string GetIDJPelanggan(string KodePelanggan, string DefaultIDJenisPelanggan)
        {
            // Returns the caller's default when no customer matches, "" when the stored id is
            // null, and otherwise the id as text. GetUbahPelanggan relies on this and parses the
            // result as an int.
            string Msg = DefaultIDJenisPelanggan;
            string sqlString = "select IDJenisPelanggan from Pelanggan where kode=@KodePelanggan ";
            using (var cmd = new FbCommand(sqlString, Conn))
            {
                cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        Msg = reader["IDJenisPelanggan"] is DBNull ? string.Empty : reader["IDJenisPelanggan"].ToString();
                    }
                }
            }
            return Msg;
        }
        /// <summary>
        /// Same lookup as GetIDJPelanggan, but wrapped in a Pesan with no default. A missing
        /// customer gives Keterangan "".
        /// </summary>
        public Pesan GetIDJPelangganAPI(string KodePelanggan)
        {
            Pesan Msg = new Pesan();
            try
            {
                string x = "";
                string sqlString = "select IDJenisPelanggan from Pelanggan where kode=@KodePelanggan ";
                using (var cmd = new FbCommand(sqlString, Conn))
                {
                    cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["IDJenisPelanggan"] is DBNull ? string.Empty : reader["IDJenisPelanggan"].ToString();
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x;
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Matches names exactly after upper-casing both sides. Keterangan is "" when no type
        /// matches and "0" when the matched id is null. Only the first match is used.
        /// </summary>
        public Pesan GetIDJPelangganByName(string NamaJenisPelanggan)
        {
            Pesan Msg = new Pesan();
            try
            {
                string x = "";
                string sqlString = "select id from jenisPelanggan where upper(nama)=@NamaJenisPelanggan ";
                using (var cmd = new FbCommand(sqlString, Conn))
                {
                    cmd.Parameters.AddWithValue("@NamaJenisPelanggan", NamaJenisPelanggan.ToUpper());
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["id"] is DBNull ? "0" : reader["id"].ToString();
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x;
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Keterangan is "true" only when STATUSAKTIF's text is exactly "1". A missing customer, a
        /// null value or any other value gives "false".
        /// </summary>
        public Pesan GetPelangganStatusAktif(string Kode)
        {
            Pesan Msg = new Pesan();
            try
            {
                string x = "false";
                string sqlString = "SELECT STATUSAKTIF FROM pelanggan WHERE KODE=@Kode";
                using (var cmd = new FbCommand(sqlString, Conn))
                {
                    cmd.Parameters.AddWithValue("@Kode", Kode);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["STATUSAKTIF"] is DBNull ? "false" : (reader["STATUSAKTIF"].ToString()=="1"? "true":"false");
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x;
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Nets a customer's deposits by adding up jumlah × posisi. For example, rows (100, 1) and
        /// (30, −1) give 70. With no matching rows, COALESCE makes the sum 0, and the aggregate
        /// still returns one row.
        /// </summary>
        public Pesan HitungDepositPelanggan(string KodePelanggan)
        {
            Pesan Msg = new Pesan();
            try
            {
                double x = 0;
                string sqlString = @"select coalesce(sum(d.jumlah * d.posisi), 0) as jumlah from deposit d
					inner join pelanggan pl on(pl.kode = d.kodepelanggan)
					where d.kodepelanggan = @KodePelanggan";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = sqlString;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["Jumlah"] is DBNull ? 0 : double.Parse(reader["Jumlah"].ToString());
                        }
                    }
                }
                Msg.Status = "Berhasil";
                // The double is turned into text with the current culture, so fractional amounts
                // may use a comma as the decimal separator.
                Msg.Keterangan = x.ToString();
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Searches only active customers, matching the first text against the card number or name
        /// and the second against the address. An empty address filter becomes "%%", which excludes
        /// customers whose alamat is null.
        /// </summary>
        public IList<ClientJB> GetCariPelanggan(string CariNama, string CariAlamat)
        {
            var Objs = new List<ClientJB>();
            using (var com = new FbCommand())
            {
                com.CommandText =
                                "select pl.Kode, pl.Nama, pl.Alamat, pl.Telp, jp.nama as NamaJenisPelanggan, pl.idjenispelanggan, pl.nomorkartu from pelanggan pl " +
                                "inner join jenispelanggan jp on(jp.id = pl.idjenispelanggan) where pl.statusaktif =1 " +
                                "and (upper(pl.Nomorkartu) like @CariNama or upper(pl.nama) like @CariNama) and upper(pl.alamat) like @CariAlamat order by pl.Nama";
                com.Connection = Conn;
                com.CommandType = CommandType.Text;
                com.Parameters.AddWithValue("@CariNama", "%" + CariNama.ToUpper() + "%");
                com.Parameters.AddWithValue("@CariAlamat", "%" + CariAlamat.ToUpper() + "%");
                using (var rd = com.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var Obj = new ClientJB();
                        Obj.Kode = rd["Kode"] is DBNull ? string.Empty : rd["Kode"].ToString();
                        // The ID property carries the card number, not a database key.
                        Obj.ID = rd["nomorkartu"] is DBNull ? string.Empty : rd["nomorkartu"].ToString();
                        Obj.Nama = rd["Nama"] is DBNull ? string.Empty : rd["Nama"].ToString();
                        Obj.Alamat = rd["Alamat"] is DBNull ? string.Empty : rd["Alamat"].ToString();
                        Obj.Telp = rd["Telp"] is DBNull ? string.Empty : rd["Telp"].ToString();
                        Obj.JenisPelanggan = rd["namaJenisPelanggan"] is DBNull ? "UMUM" : rd["namaJenisPelanggan"].ToString();
                        Obj.IDJenisPelanggan = rd["IDJenisPelanggan"] is DBNull ? string.Empty : rd["IDJenisPelanggan"].ToString();
                        Objs.Add(Obj);
                    }
                }
            }
            return Objs;
        }
        /// <summary>
        /// Looks up a jenispelanggan name by id and returns it in a Pesan. Keterangan is "" when
        /// nothing matches or the name is null.
        /// </summary>
        public Pesan GetNamaJPelanggan(string ID)
        {
            Pesan Msg = new Pesan();
            try
            {
                string x = "";
                string sqlString2 = "select nama from JenisPelanggan where id=@ID ";
                using (var cmd = new FbCommand(sqlString2, Conn))
                {
                    cmd.Parameters.AddWithValue("@ID", ID);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["nama"] is DBNull ? string.Empty : reader["nama"].ToString();
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x;
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Static, plain-string version of GetNamaJPelanggan. Any query failure propagates to the
        /// caller instead of being captured.
        /// </summary>
        public static string GetNamaJPelangganStt(string ID)
        {
            string Msg = string.Empty;
            string sqlString2 = "select nama from JenisPelanggan where id=@ID ";
            using (var cmd = new FbCommand(sqlString2, Conn))
            {
                cmd.Parameters.AddWithValue("@ID", ID);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        Msg = reader["nama"] is DBNull ? string.Empty : reader["nama"].ToString();
                    }
                }
            }
            return Msg;
        }
        /// <summary>
        /// Builds a name list for a picker. The caller's Default text is always the first entry,
        /// followed by active customer names sorted by name. Only Nama is filled on each item.
        /// </summary>
        public IList<PelangganDT> GetPelangganCB(string Default)
        {
            List<PelangganDT> Objs = new List<PelangganDT>();
            using (var com = new FbCommand())
            {
                com.CommandType = CommandType.Text;
                com.Connection = Conn;
                com.CommandText = "select pelanggan.nama from pelanggan where statusaktif = 1 order by nama ";
                using (var rd = com.ExecuteReader())
                {

                    var semua = new PelangganDT();
                    semua.Nama = Default;
                    Objs.Add(semua);
                    while (rd.Read())
                    {
                        var lamanya = new PelangganDT();
                        lamanya.Nama = rd["Nama"] is DBNull ? string.Empty : rd["Nama"].ToString();
                        Objs.Add(lamanya);
                    }
                }
            }
            return Objs;
        }
        public Pesan GetDefaultIDJPelanggan()
        {
            Pesan Msg = new Pesan();
            try
            {
                string x = "";
                // Takes the first row flagged as default. Keterangan stays "" when no type is
                // flagged. UpdateDefaultJenisPelanggan keeps at most one flag set.
                string sqlString = "select id from JenisPelanggan where statusdefault='1' ";
                using (var cmd = new FbCommand(sqlString, Conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["id"] is DBNull ? string.Empty : reader["id"].ToString();
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x;
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Searches one text across seven columns for customers with the given statusaktif, always
        /// in ascending order of the chosen sort label. The int is concatenated into the SQL text,
        /// so only its digits reach the statement.
        /// </summary>
        public List<PelangganDT> GetPelangganAll(string cari, int statusaktif, string NameSorting)
        {
            int tampilData = 0; 
            var Objs = new List<PelangganDT>();
            using (var com = new FbCommand())
            {
                com.CommandType = CommandType.Text;
                com.Connection = Conn;
                com.CommandText = string.Format(
                    "select pelanggan.kode, " +
                    "kota_ as namakota, " +
                    "idjenispelanggan, " +
                    "jenispelanggan.nama as namajenispelanggan, " +
                    "pelanggan.nama, alamat, kodepos, telp, norek, bank, npwp, pkp, tglpkp, maxsaldopiutang, " +
                    "nomorkartu, tglterbit, tglexpired, foto, keterangan, statusaktif " +
                    "FROM pelanggan INNER JOIN jenispelanggan on (jenispelanggan.id = pelanggan.idjenispelanggan) " +
                    "where (" +
                    "upper(kode) like @cari " +
                    "or upper(kota_) like @cari " +
                    "or upper(jenispelanggan.nama) like @cari " +
                    "or upper(pelanggan.nama) like @cari " +
                    "or upper(alamat) like @cari " +
                    "or upper(kodepos) like @cari " +
                    "or upper(telp) like @cari) " +
                    "and (statusaktif='" + statusaktif + "') order by {0} ", SortFilter(NameSorting, "Ascending"));
                // One bound value serves every LIKE clause. For example, "jl" becomes "%JL%" and
                // matches in kode, city, type name, name, address, postcode or phone.
                com.Parameters.AddWithValue("@cari", "%" + cari.ToUpper() + "%");
                using (var rd = com.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var Obj = new PelangganDT();
                        Obj.Kode = rd["Kode"] is DBNull ? string.Empty : rd["Kode"].ToString();
                        Obj.NomorKartu = rd["NomorKartu"] is DBNull ? string.Empty : rd["NomorKartu"].ToString();
                        Obj.Nama = rd["Nama"] is DBNull ? string.Empty : rd["Nama"].ToString();
                        Obj.Alamat = rd["Alamat"] is DBNull ? string.Empty : rd["Alamat"].ToString();
                        // Same mapping as GetCariPelangganAdvance: an empty city shows as "-", a
                        // null city as "", and SaldoPiutang is fixed at 0.
                        Obj.NamaKota = rd["NamaKota"] is DBNull ? string.Empty : rd["NamaKota"].ToString() == string.Empty ? "-" : rd["NamaKota"].ToString();
                        Obj.KodePos = rd["KodePos"] is DBNull ? string.Empty : rd["KodePos"].ToString();
                        Obj.Telp = rd["Telp"] is DBNull ? string.Empty : rd["Telp"].ToString();
                        Obj.SaldoPiutang = 0;
                        Obj.JenisPelanggan = rd["namaJenisPelanggan"] is DBNull ? "UMUM" : rd["namaJenisPelanggan"].ToString();
                        Obj.Keterangan = rd["Keterangan"] is DBNull ? string.Empty : rd["Keterangan"].ToString();
                        Objs.Add(Obj);
                    }
                }
            }
            return Objs;
        }
        /// <summary>
        /// Finds a customer code by exact name after trimming and upper-casing the input, so " abc
        /// " and "ABC" both match a stored "Abc". When names repeat, only the first row returned is
        /// used.
        /// </summary>
        public Pesan GetKodePelangganAPI(string Nama)
        {
            Pesan Msg = new Pesan();
            try
            {
                string x = "";
                string sqlString = "select Kode from Pelanggan where upper(Nama) = @Nama ";
                using (var cmd = new FbCommand(sqlString, Conn))
                {
                    cmd.Parameters.AddWithValue("@Nama", Nama.Trim().ToUpper());
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x;
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Static, plain-string version of GetKodePelangganAPI. It uses the same trimmed,
        /// case-insensitive match, and any exception propagates to the caller.
        /// </summary>
        public static string GetKodePelanggan(string Nama)
        {
            string Msg = string.Empty;
            string sqlString = "select Kode from Pelanggan where upper(Nama) = @Nama ";
            using (var cmd = new FbCommand(sqlString, Conn))
            {
                cmd.Parameters.AddWithValue("@Nama", Nama.Trim().ToUpper());
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        Msg = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                    }
                }
            }
            return Msg;
        }
        /// <summary>
        /// Static counterpart of GetIDJPelangganByName. It returns "" when nothing matches and "0"
        /// when the matched id is null, and exceptions propagate.
        /// </summary>
        public static string GetIDJenisPelanggan(string NamaJenisPelanggan)
        {
            string Msg = string.Empty;
            string sqlString = "select id from jenisPelanggan where upper(nama)=@NamaJenisPelanggan ";
            using (var cmd = new FbCommand(sqlString, Conn))
            {
                cmd.Parameters.AddWithValue("@NamaJenisPelanggan", NamaJenisPelanggan.ToUpper());
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        Msg = reader["id"] is DBNull ? "0" : reader["id"].ToString();
                    }
                }
            }
            return Msg;
        }
        /// <summary>
        /// Makes the given id the only default jenispelanggan. Both updates run in one transaction,
        /// so a failure in the second update leaves the first uncommitted and discards it when the
        /// transaction is disposed.
        /// </summary>
        public string UpdateDefaultJenisPelanggan(string IDJenisPelanggan)
        {
            var msg = "";
            try
            {
                using (var com = new FbCommand())
                using (var tr = Conn.BeginTransaction())
                {
                    //Koreksi Default
                    com.CommandText = "UPDATE JENISPELANGGAN SET STATUSDEFAULT = 0 ";
                    // Binds the command to the same Conn the transaction was started on. A command
                    // attached to a transaction must use that transaction's connection.
                    com.Connection = Conn;
                    com.Transaction = tr;
                    com.CommandType = CommandType.Text;
                    com.ExecuteNonQuery();

                    //update Data Item
                    com.CommandText = "UPDATE JENISPELANGGAN SET STATUSDEFAULT = 1 WHERE (ID = @ID) ";
                    com.Connection = Conn;
                    com.CommandType = CommandType.Text;
                    // The trimmed string is bound to an Integer parameter. For example, " 3 "
                    // becomes "3", and text that does not convert to an integer makes the update
                    // fail. An id matching no row leaves every type non-default after the commit.
                    com.Parameters.Add("ID", FbDbType.Integer).Value = IDJenisPelanggan.Trim();
                    com.ExecuteNonQuery();
                    // Commit happens only after both statements succeed, so the clear-then-set
                    // pair takes effect together or not at all.
                    tr.Commit();
                }
                msg = "Berhasil";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }
        /// <summary>
        /// Returns a DataTable of city ids and names from the tampildatakota stored procedure. A
        /// blank row (0, "") always comes first, so the table is never empty.
        /// </summary>
        public DataTable GetListKotaAll()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nama");
            dt.Rows.Add(0, "");
            using (var com = new FbCommand())
            {
                com.CommandText = "tampildatakota";
                com.Connection = Conn;
                com.CommandType = CommandType.StoredProcedure;
                com.Parameters.AddWithValue("namacari", FbDbType.VarChar).Value = string.Empty;
                using (var rd = com.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        var id = (rd["id"] is DBNull) ? 0 : (int)rd["id"];
                        var nama = (rd["nama"] is DBNull) ? string.Empty : rd["nama"].ToString();
                        dt.Rows.Add(id, nama);
                    }
                }
            }
            return dt;
        }

       

        /// <summary>
        /// Keterangan is "True" when some customer already has NomorKartu and that stored card
        /// differs from UbahNomorKartu; otherwise "False", capitalised because it comes from
        /// bool.ToString. When editing card "A1" and leaving it "A1", the result is "False".
        /// Changing it to an existing "B2" gives "True".
        /// </summary>
        public Pesan GetDuplicateNomorKartu(string NomorKartu,string UbahNomorKartu)
        {
            Pesan Msg = new Pesan();
            try
            {
                bool x = false; string sqlString = "select nomorkartu from pelanggan where nomorkartu <> @UbahNomorKartu and nomorkartu = @NomorKartu";
                using (var cmd = new FbCommand(sqlString, Conn))
                {
                    cmd.Parameters.AddWithValue("@UbahNomorKartu", UbahNomorKartu);
                    cmd.Parameters.AddWithValue("@NomorKartu", NomorKartu);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The WHERE clause compares nomorkartu for equality, so a row that was
                            // read never has a null value. Reading any row therefore means a
                            // duplicate.
                            x = reader["nomorkartu"] is DBNull ? false : true;
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x.ToString();
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        /// <summary>
        /// Defaults to 1 both when the customer is missing and when the column is null. Query
        /// failures propagate to the caller.
        /// </summary>
        public static int GetStatusHargaPenjualan(string kode)
        {
            int a = 1;
            using (var com = new FbCommand())
            {
                com.CommandText = "select StatusHargaPenjualan from pelanggan where kode = @kode";
                com.CommandType = CommandType.Text;
                com.Connection = Conn;
                com.Parameters.AddWithValue("@kode", kode);
                using (var rd = com.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        a = rd["StatusHargaPenjualan"] is DBNull ? 1 : int.Parse(rd["StatusHargaPenjualan"].ToString());
                    }
                }
            }
            return a;
        }
        /// <summary>
        /// Reads the customer's credit ceiling. Keterangan is "0" when the customer is missing or
        /// the value is null.
        /// </summary>
        public Pesan GetMaxPiutang(string KodePelanggan)
        {
            Pesan Msg = new Pesan();
            try
            {
                double amount = 0;
                string sqlString = "Select pelanggan.maxsaldopiutang From Pelanggan where pelanggan.kode=@KodePelanggan ";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = sqlString;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            amount = reader["maxsaldopiutang"] is DBNull ? 0 : double.Parse(reader["maxsaldopiutang"].ToString());
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = amount.ToString();
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
        public Pesan GetTotalPiutang(string KodePelanggan)
        {
            Pesan Msg = new Pesan();
            try
            {
                double jumlah = 0;
                // Adds up jumlah × posisi over every detail line of the customer's piutang
                // headers, joined on nomor. With no lines, SUM returns null, and the DBNull check
                // below turns that into 0.
                string Sql = "SELECT SUM(DP.JUMLAH*DP.POSISI) AS JUMLAH FROM DETAILPIUTANG DP INNER JOIN PIUTANG P ON(P.NOMOR = DP.NOMORPIUTANG) WHERE P.KODEPELANGGAN = @KodePelanggan";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = Sql;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            jumlah = reader["JUMLAH"] is DBNull ? 0 : double.Parse(reader["JUMLAH"].ToString());
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = jumlah.ToString();
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
         /// <summary>
         /// Pesan form of GetStatusHargaPenjualan with the same default of 1. It parses as double,
         /// so a stored 2 comes back as the text "2".
         /// </summary>
         public Pesan GetStatusHargaPenjualanAPI(string kode)
        {
            Pesan Msg = new Pesan();
            try
            {
                double x = 1;
                string sqlString = "select StatusHargaPenjualan from pelanggan where kode = @kode";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = sqlString;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@kode", kode);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            x = reader["StatusHargaPenjualan"] is DBNull ? 1 : double.Parse(reader["StatusHargaPenjualan"].ToString());
                        }
                    }
                }
                Msg.Status = "Berhasil";
                Msg.Keterangan = x.ToString();
            }
            catch (Exception ex)
            {
                Msg.Status = "error";
                Msg.Keterangan = ex.Message;
            }
            return Msg;
        }
         /// <summary>
         /// Returns the sales code of an active customer only. An inactive or missing customer, or
         /// a null kodesales, gives "".
         /// </summary>
         public Pesan GetKodeSalesPelanggan(string Kode)
         {
             Pesan Msg = new Pesan();
             try
             {
                 string Result = string.Empty;
                 // string.Format is called with no arguments and the text has no braces, so the
                 // SQL passes through unchanged.
                 string Sql = string.Format(@"select kodesales from pelanggan 
                                  where Kode=@Kode and statusaktif=1 ");
                 using (FbCommand cmd = new FbCommand())
                 {
                     cmd.CommandText = Sql;
                     cmd.Connection = Conn;
                     cmd.Parameters.AddWithValue("@Kode", Kode);
                     using (FbDataReader reader = cmd.ExecuteReader())
                     {
                         if (reader.Read())
                         {
                             Result = reader["kodesales"] is DBNull ? string.Empty : reader["kodesales"].ToString();
                         }
                     }
                 }

                 Msg.Status = "Berhasil";
                 Msg.Keterangan = Result;
             }
             catch (Exception ex)
             {
                 Msg.Status = "error";
                 Msg.Keterangan = ex.Message;
             }
             return Msg;
         }
         /// <summary>
         /// Like GetKodePelangganAPI but without Trim. "ABC " does not match a stored "ABC",
         /// because only upper-casing is applied to the input.
         /// </summary>
         public Pesan GetKodePelangganExact(string Nama)
         {
             Pesan Msg = new Pesan();
             try
             {
                 string Result = string.Empty;
                 string Sql = "select Kode from Pelanggan where upper(Nama) = @Nama ";
                 using (FbCommand cmd = new FbCommand())
                 {
                     cmd.CommandText = Sql;
                     cmd.Connection = Conn;
                     cmd.Parameters.AddWithValue("@Nama", Nama.ToUpper());
                     using (FbDataReader reader = cmd.ExecuteReader())
                     {
                         if (reader.Read())
                         {
                             Result = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                         }
                     }
                 }
                 Msg.Status = "Berhasil";
                 Msg.Keterangan = Result;
             }
             catch (Exception ex)
             {
                 Msg.Status = "error";
                 Msg.Keterangan = ex.Message;
             }
             return Msg;
         }
    }
}

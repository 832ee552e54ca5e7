/*
 * Reads and writes employee, user-account and jabatan data in a Firebird database, mapping result
 * rows into entity objects for a service layer. Each database method creates its own FbCommand on
 * the connection from Conn, runs one query or stored procedure, and copies the columns it needs,
 * replacing DBNull with empty strings, zero or a fixed placeholder date. Employee and user saves
 * go through the SIMPANPEGAWAI and SIMPANUSER stored procedures with a Perintah code, while
 * jabatan rows are inserted, updated and deleted with plain SQL. Write methods and Pesan-returning
 * checks catch exceptions and report the message as a value, whereas the list readers let
 * exceptions reach the caller. GetPegawaiAll first asks the system tables whether Pegawai has a
 * StatusDisable column, so it works whether or not that column exists.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Entity;
using MobileService.Model.Context;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;

namespace MobileService.Model.Repository
{
    public class PegawaiRepository : IPegawaiRepository
    {
        private IDbContextFbird _context;
        private QueryHelper queryHelper = new QueryHelper();

        public PegawaiRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Calls DBConnection.GetInstance().GetConnection() on every access; each command below
        /// reads it once, when assigning Connection or calling CreateCommand.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Builds one text query from the search term, the optional address and city filters, the
        /// active flag and the sort clause, then numbers the returned rows from 1. CariNamaOrKode
        /// must not be null, since ToUpper runs on it without a check. An empty term gives '%%',
        /// which matches every row whose kode or nama is not null.
        /// </summary>
        public IList<PegawaiDT> GetPegawaiAll(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort)
        {           
            string AlamatSc = string.Empty;
            string KotaSc = string.Empty;

            // An empty or null Alamat adds no clause. Quotes are doubled so the value stays inside
            // the literal: "jl. o'neil" becomes " And upper(Alamat) like '%JL. O''NEIL%' ".
            if (!string.IsNullOrEmpty(Alamat))
                AlamatSc = " And upper(Alamat) like '%" + Alamat.ToUpper().Replace("'", "''") + "%' ";

            if (!string.IsNullOrEmpty(Kota))
                KotaSc = " And upper(p.kota_) like '%" + Kota.ToUpper().Replace("'", "''") + "%' ";

            List<PegawaiDT> Pegawai = new List<PegawaiDT>();            
            using (FbCommand com = new FbCommand())
            {  
                // StatusNonAktif true selects rows with statusaktif '0'; false selects '1'.
                int state = StatusNonAktif ? 0 : 1;
                com.CommandType = System.Data.CommandType.Text;
                com.Connection = Conn;

                // {0} is the uppercased search term, used for both kode and nama; {1} is the
                // active flag; {2} and {3} are the optional filters; {4} is the ORDER BY text from
                // SortFilter; {5} adds p.statusdisable only when CheckColumnExists finds that
                // column. The column check runs a separate query on every call.
                com.CommandText = string.Format(@"select p.kode, p.nama, p.tgllahir, p.jeniskelamin, p.alamat, p.telp, j.nama as namajabatan, p.gajipokok, p.keterangan {5} from Pegawai p inner join jabatan j on(j.id = p.idjabatan) where (upper(p.kode) like '%{0}%' or upper(p.nama) like '%{0}%' ) and statusaktif = '{1}' {2} {3} order by {4}", CariNamaOrKode.ToUpper().Replace("'", "''"), state, AlamatSc, KotaSc, SortFilter(NameSorting, sort), (CheckColumnExists("Pegawai", "StatusDisable") ? ", p.statusdisable" : ""));

                using (var reader = com.ExecuteReader())
                {
                    // Row numbers start at 1 and follow the ORDER BY sequence, so they are
                    // positions in this result, not stored values.
                    int no = 1;
                    while (reader.Read())
                    {
                        PegawaiDT Peg = new PegawaiDT();
                        Peg.No = no;
                        Peg.Kode = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        Peg.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                        // A null birth date becomes a fixed placeholder date parsed from a
                        // literal. A non-null value is turned to text and parsed back with
                        // DateTime.Parse under the current culture.
                        Peg.TglLahir = reader["TglLahir"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(reader["TglLahir"].ToString());
                        Peg.JenisKelamin = reader["JenisKelamin"] is DBNull ? string.Empty : reader["JenisKelamin"].ToString();
                        Peg.Alamat = reader["Alamat"] is DBNull ? string.Empty : reader["Alamat"].ToString();
                        Peg.Telp = reader["Telp"] is DBNull ? string.Empty : reader["Telp"].ToString();                      
                        Peg.Jabatan = reader["namajabatan"] is DBNull ? string.Empty : reader["namajabatan"].ToString();
                        // A null GajiPokok becomes 0; otherwise its text form goes through
                        // double.Parse.
                        Peg.GajiPokok = reader["GajiPokok"] is DBNull ? 0 : double.Parse(reader["GajiPokok"].ToString());
                        Peg.Keterangan = reader["Keterangan"] is DBNull ? string.Empty : reader["Keterangan"].ToString();

                        // StatusDisable is only in the result when the select added it, and
                        // reading reader["StatusDisable"] when it is absent would throw. Checking
                        // the reader's own field names keeps the mapping in step with the query.
                        if (reader.FieldCount > 0 && ColumnExists(reader, "StatusDisable")) // Ensure there are fields in the reader
                        {
                            Peg.StatusDisable = reader["StatusDisable"] is DBNull ? string.Empty : reader["StatusDisable"].ToString();
                        }
                        else
                        {
                            Peg.StatusDisable = string.Empty; // Set default value if the field does not exist
                        }

                        Pegawai.Add(Peg);
                        no += 1;
                    }
                }
                
            }

            return Pegawai;
        }

        /// <summary>
        /// Scans the reader's field names linearly and compares them case-insensitively, so
        /// "StatusDisable" matches the uppercase STATUSDISABLE that Firebird reports. Returns false
        /// when the reader has no fields.
        /// </summary>
        private bool ColumnExists(FbDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /* Return whether the column exists */
        private bool CheckColumnExists(string tableName, string columnName)
        {
            // Counts rows in Firebird's RDB$RELATION_FIELDS system table for the table and column
            // pair. Both names are uppercased because unquoted identifiers are stored in uppercase
            // there. Any count above zero means the column exists.
            using (var cmd = new FbCommand())
            {
                cmd.Connection = Conn;
                cmd.CommandText = $"SELECT COUNT(*) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = '{tableName.ToUpper()}' AND RDB$FIELD_NAME = '{columnName.ToUpper()}'";
                var columnExists = Convert.ToInt32(cmd.ExecuteScalar());
                return columnExists > 0;
            }
        }

        /// <summary>
        /// Turns a sort key and direction into an ORDER BY fragment made only from fixed column
        /// names. The direction is kept only when it is ASC or DESC in any case; anything else
        /// leaves it empty, which sorts ascending. The key match is case-sensitive and falls back
        /// to Nama: ("GAJI", "desc") gives " Gajipokok DESC", and ("gaji", "x") gives " Nama ".
        /// </summary>
        private static string SortFilter(string SortBy, string pencarianSort)
        {
            var pc = string.Equals(pencarianSort, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : (string.Equals(pencarianSort, "ASC", StringComparison.OrdinalIgnoreCase) ? "ASC" : string.Empty);
            switch (SortBy)
            {
                case "KODE":
                    return " Kode " + pc;
                case "NAMA":
                    return " Nama " + pc;
                case "ALAMAT":
                    return " Alamat " + pc;
                case "JABATAN":
                    // Namajabatan is the alias that GetPegawaiAll gives to j.nama, so this key
                    // sorts by the jabatan name.
                    return " Namajabatan " + pc;
                case "GAJI":
                    return " Gajipokok " + pc;
                case "TELP":
                    return " Telp " + pc;

                default:
                    return " Nama " + pc;
            }
        }
  
        /// <summary>
        /// Sends one employee record to the SIMPANPEGAWAI stored procedure, with Perintah taken
        /// from statusCommand. Returns "Berhasil" after ExecuteNonQuery completes, or the
        /// exception's message when creating or running the command fails, so callers test the
        /// returned text rather than catch exceptions.
        /// </summary>
        public string SavePegawai(PegawaiTUHL Obj, string perintah)
        {
           

            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    byte[] Foto = null;
                    var Alamat = Obj.Alamat ?? "";
                 
                   
                    command.CommandText = "SIMPANPEGAWAI";
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // In each AddWithValue call the second argument becomes the parameter's value
                    // and is replaced at once by the assignment to Value. Each parameter therefore
                    // carries the object's property, with its type inferred from that value.
                    command.Parameters.AddWithValue("Kode", FbDbType.Char).Value = Obj.Kode;
                    command.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = Obj.Nama;
                    command.Parameters.AddWithValue("tgllahir", FbDbType.Date).Value = Obj.TglLahir;
                    command.Parameters.AddWithValue("jeniskelamin", FbDbType.VarChar).Value = Obj.JenisKelamin;
                    command.Parameters.AddWithValue("alamat", FbDbType.VarChar).Value = Obj.Alamat ?? "";
                    command.Parameters.AddWithValue("Kota_", FbDbType.VarChar).Value = Obj.Kota_;
                    command.Parameters.AddWithValue("Telp", FbDbType.VarChar).Value = Obj.Telp;
                    command.Parameters.AddWithValue("NoRek", FbDbType.VarChar).Value = Obj.NoRek;
                    command.Parameters.AddWithValue("Bank", FbDbType.VarChar).Value = Obj.Bank;
                    command.Parameters.AddWithValue("NPWP", FbDbType.VarChar).Value = Obj.NPWP;
                    command.Parameters.AddWithValue("Pendidikan", FbDbType.VarChar).Value = Obj.Pendidikan;
                    command.Parameters.AddWithValue("IdJabatan", FbDbType.Integer).Value = Obj.IDJabatan;
                    command.Parameters.AddWithValue("TglMasuk", FbDbType.Date).Value = Obj.TglMasuk;
                    command.Parameters.AddWithValue("TglKeluar", FbDbType.Date).Value = Obj.TglKeluar;

                    // The photo stream is copied into a byte array with ToArray; when Foto is null
                    // the procedure receives a null foto parameter.
                    if (Obj.Foto != null)
                        Foto = Obj.Foto.ToArray();

                    command.Parameters.AddWithValue("foto", FbDbType.Binary).Value = Foto;
                    command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    command.Parameters.AddWithValue("StatusAktif", FbDbType.SmallInt).Value = Obj.StatusAktif;
                    command.Parameters.AddWithValue("ItemGaji", FbDbType.VarChar).Value = Obj.ItemGaji;
                    // The Perintah text becomes a numeric code through statusCommand in this
                    // class, so an unknown word is sent as TAMBAH.
                    command.Parameters.AddWithValue("Perintah", FbDbType.SmallInt).Value = statusCommand(perintah);

                    command.ExecuteNonQuery();

                }


                return "Berhasil";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Maps the exact, case-sensitive words "Tambah", "Ubah", "Hapus" and "UpdateKadar" to
        /// CommandStatus values cast to int. Any other input, including null or "ubah" in
        /// lowercase, falls to the default and yields TAMBAH.
        /// </summary>
        public static int statusCommand(string input)
        {
            switch (input)
            {
                case "Tambah": return (int)CommandStatus.TAMBAH;
                case "Ubah": return (int)CommandStatus.UBAH;
                case "Hapus": return (int)CommandStatus.HAPUS;
                case "UpdateKadar": return (int)CommandStatus.UPDATEKADAR;
                default: return (int)CommandStatus.TAMBAH;
            }
        }

        /// <summary>
        /// Loads the single employee whose kode matches, using a bound parameter, and attaches that
        /// employee's salary components. Only the first row is read, so the list holds zero or one
        /// item. The inner join on jabatan means an employee without a matching jabatan row gives
        /// an empty list; the left joins let the row through when there is no linked user, kas,
        /// gudang or jenisuser.
        /// </summary>
        public IList<PegawaiTUHL> LoadDataUbah(string KodePegawai)
        {
            List<PegawaiTUHL> PegawaiList = new List<PegawaiTUHL>();

            using (FbCommand com = new FbCommand())
            {

                com.CommandType = System.Data.CommandType.Text;
                com.Connection = Conn;

                com.CommandText = @"select pg.kode, pg.nama, pg.tgllahir, pg.jeniskelamin, pg.alamat, pg.kota_, pg.telp, pg.norek, pg.bank, pg.npwp, pg.pendidikan, jb.nama as Namajabatan, pg.tglmasuk, pg.tglkeluar, pg.foto, pg.keterangan, ms.kodeuser, ms.kodecabang, g.nama as namagudang, k.nama as namakas, ju.nama as namajenisuser, ms.pass, ms.status, ms.statusgudang, ms.statuskas, pg.statusaktif from pegawai pg inner join jabatan jb on (jb.id=pg.idjabatan) left outer join muser ms on (ms.kodepegawai=pg.kode) left outer join kas k on (k.kode=ms.kodekas) left outer join gudang g on (g.kode=ms.kodegudang) left outer join jenisuser ju on (ju.id=ms.idjenisuser) where pg.kode=@KodePegawai";
                // A null kode is sent as an empty string, which matches no employee unless one has
                // an empty kode.
                com.Parameters.AddWithValue("@KodePegawai", KodePegawai ?? string.Empty);

                using (var reader = com.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        PegawaiTUHL Peg = new PegawaiTUHL();

                        Peg.Kode = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();                        
                        Peg.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                        Peg.TglLahir = reader["TglLahir"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(reader["TglLahir"].ToString());
                        Peg.JenisKelamin = reader["JenisKelamin"] is DBNull ? string.Empty : reader["JenisKelamin"].ToString();
                        Peg.Alamat = reader["Alamat"] is DBNull ? string.Empty : reader["Alamat"].ToString();
                        Peg.Kota_ = reader["Kota_"] is DBNull ? string.Empty : reader["Kota_"].ToString();
                        Peg.Telp = reader["Telp"] is DBNull ? string.Empty : reader["Telp"].ToString();
                        Peg.NoRek = reader["NoRek"] is DBNull ? string.Empty : reader["NoRek"].ToString();
                        Peg.Bank = reader["Bank"] is DBNull ? string.Empty : reader["Bank"].ToString();
                        Peg.NPWP = reader["NPWP"] is DBNull ? string.Empty : reader["NPWP"].ToString();
                        Peg.Pendidikan = reader["Pendidikan"] is DBNull ? string.Empty : reader["Pendidikan"].ToString();
                        Peg.IDJabatan = reader["namajabatan"] is DBNull ? string.Empty : reader["namajabatan"].ToString();
                        // TglMasuk and TglKeluar follow the same rule as TglLahir: null becomes
                        // the placeholder date, otherwise the text is parsed back with
                        // DateTime.Parse.
                        Peg.TglMasuk = reader["TglMasuk"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(reader["TglMasuk"].ToString());
                        Peg.TglKeluar = reader["TglKeluar"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(reader["TglKeluar"].ToString());

                        // A non-null foto is cast to a byte array and wrapped in a new
                        // MemoryStream positioned at 0. When the column is null, Foto keeps
                        // whatever value the new object starts with.
                        if (!reader["foto"].Equals(DBNull.Value))
                        {
                            Byte[] data = (Byte[])(reader["foto"]);
                            MemoryStream stream = new System.IO.MemoryStream(data);
                            Peg.Foto = stream;

                        }

                        Peg.StatusAktif = reader["StatusAktif"] is DBNull ? string.Empty : reader["StatusAktif"].ToString();
                        Peg.Keterangan = reader["Keterangan"] is DBNull ? string.Empty : reader["Keterangan"].ToString();
                        
                        // Runs a second query for the salary components while the first reader is
                        // still open, then adds the completed object to the list.
                        Peg._ListKomponenGajis = GetListKomponenGajis(Peg.Kode);
                        PegawaiList.Add(Peg);
                    }
                }
            }
            return PegawaiList;
        }

        /// <summary>
        /// Reads the salary components for one employee by joining detailpegawai to komponengaji,
        /// numbering rows from 1 in the order the database returns them. A null jumlah becomes 0
        /// and a null idkomponen an empty string; a null kode is sent as an empty string.
        /// </summary>
        private static List<ListKomponenGaji> GetListKomponenGajis(string KodePegawai)
        {
            List<ListKomponenGaji> DetailPegawaiList = new List<ListKomponenGaji>();

            using (FbCommand com = new FbCommand())
            {

                com.CommandType = System.Data.CommandType.Text;
                com.Connection = Conn;

                com.CommandText = "select kg.nama, dp.jumlah, dp.idkomponen from detailpegawai dp inner join komponengaji kg on(kg.id = dp.idkomponen) where dp.kodepegawai = @KodePegawai";
                com.Parameters.AddWithValue("@KodePegawai", KodePegawai ?? string.Empty);

                using (var reader = com.ExecuteReader())
                {
                    int no = 1;
                    while (reader.Read())
                    {
                        ListKomponenGaji DetailPeg = new ListKomponenGaji();
                        DetailPeg.No = no;                        
                        DetailPeg.KomponenGaji = reader["nama"] is DBNull ? string.Empty : reader["nama"].ToString();
                        DetailPeg.Jumlah = reader["Jumlah"] is DBNull ? 0 : double.Parse(reader["Jumlah"].ToString());
                        DetailPeg.IDKomponenGaji = reader["idkomponen"] is DBNull ? string.Empty : reader["idkomponen"].ToString();

                        DetailPegawaiList.Add(DetailPeg);
                        no += 1;
                    }
                }
            }
            return DetailPegawaiList;


        }

        /// <summary>
        /// Looks up the KodeUser linked to an employee code, comparing both sides in uppercase.
        /// When no row matches, Status is still "Berhasil" and Keterangan is empty. A null
        /// KodePegawai throws inside the try, so it comes back as Status "error" with the exception
        /// message.
        /// </summary>
        public Pesan GetKodeUser(string KodePegawai)
        {
            Pesan objPesan = new Pesan();

            try
            {
                var hasil = "";
                using (FbCommand com = new FbCommand())
                {
                    
                    com.CommandType = System.Data.CommandType.Text;
                    com.Connection = Conn;

                    com.CommandText = "select KodeUser from MUSER where upper(kodepegawai)='" + KodePegawai.ToUpper().Replace("'", "''") + "' ";
                    using (var reader = com.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            hasil = reader["KodeUser"] is DBNull ? string.Empty : reader["KodeUser"].ToString();
                        }
                    }
                }
                objPesan.Status = "Berhasil";
                objPesan.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                objPesan.Status = "error";
                objPesan.Keterangan = ex.Message;
            }

            return objPesan;
              
        }

        /// <summary>
        /// Reports in Keterangan, as the text "true" or "false", whether jurnal holds at least one
        /// row for the user, compared in uppercase. Only the first row is read. A failure,
        /// including a null KodeUser, yields Status "error".
        /// </summary>
        public Pesan GetTransaksiUser(string KodeUser)
        {
            Pesan objPesan = new Pesan();

            try
            {
                var hasil = "false";
                using (FbCommand com = new FbCommand())
                {

                    com.CommandType = System.Data.CommandType.Text;
                    com.Connection = Conn;

                    com.CommandText = "select KodeUser from jurnal where upper(KodeUser)='" + KodeUser.ToUpper().Replace("'", "''") + "' ";
                    using (var reader = com.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            hasil = "true";
                        }
                    }
                }
                objPesan.Status = "Berhasil";
                objPesan.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                objPesan.Status = "error";
                objPesan.Keterangan = ex.Message;
            }

            return objPesan;
        }

        /// <summary>
        /// Returns active employees in ClientJB form: Kode fills both Kode and ID, the jabatan name
        /// fills JenisPelanggan, and the constant '0' fills IDJenisPelanggan. Nama is matched
        /// against the uppercased nama and against pg.Kode as stored. An empty Alamat gives '%%',
        /// which still leaves out rows whose alamat is null, because LIKE on NULL is not true. Null
        /// arguments throw before the query runs.
        /// </summary>
        public IList<ClientJB> GetCariPegawai(string Nama, string Alamat)
        {

            List<ClientJB> ClientJBList = new List<ClientJB>();

            using (FbCommand com = new FbCommand())
            {
                com.CommandText = string.Format(@"select pg.Kode, pg.Nama, pg.Alamat, pg.Telp, jb.nama as NamaJenisPelanggan, '0' as idjenispelanggan from pegawai pg inner join jabatan jb on (jb.id=pg.idjabatan) where pg.statusaktif = 1 and (pg.Kode like '%{0}%' or upper(pg.nama) like '%{0}%') and upper(pg.alamat) like '%{1}%' order by pg.Nama", Nama.ToUpper().Replace("'", "''"), Alamat.ToUpper().Replace("'", "''"));

                com.Connection = Conn;
                com.CommandType = System.Data.CommandType.Text;

                using (var reader = com.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        ClientJB objClientJB = new ClientJB();
                        objClientJB.Kode = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        objClientJB.ID = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        objClientJB.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                        objClientJB.Alamat = reader["Alamat"] is DBNull ? string.Empty : reader["Alamat"].ToString();
                        objClientJB.Telp = reader["Telp"] is DBNull ? string.Empty : reader["Telp"].ToString();
                        // Falls back to "UMUM" when the jabatan name is null.
                        objClientJB.JenisPelanggan = reader["namaJenisPelanggan"] is DBNull ? "UMUM" : reader["namaJenisPelanggan"].ToString();
                        objClientJB.IDJenisPelanggan = reader["IDJenisPelanggan"] is DBNull ? string.Empty : reader["IDJenisPelanggan"].ToString();
                        ClientJBList.Add(objClientJB);
                    }
                }
            }
            return ClientJBList;
        }

        /// <summary>
        /// Lists the KodeUser of every muser row with status 1, in KodeUser order. The catch
        /// rethrows with a bare throw, so the caller receives the original exception and stack
        /// trace.
        /// </summary>
        public IList<string> GetOperator()
        {
            List<string> ListOperator = new List<string>();
            String KodeUser;
            try
            {
                using (FbCommand com = new FbCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.Connection = Conn;

                    com.CommandText = "select m.KodeUser from muser m where m.status = 1 order by m.KodeUser";
                    using (FbDataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            KodeUser = reader["KodeUser"] is DBNull ? string.Empty : reader["KodeUser"].ToString();
                            ListOperator.Add(KodeUser);
                        }
                    }
                }
                return ListOperator;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lists user accounts whose uppercased kodeuser contains Username, numbered from 1.
        /// StatusNonAktif true selects status 0, otherwise status 1. The inner join on jenisuser
        /// leaves out users without a matching jenisuser row, while missing employee, kas or gudang
        /// names come back as empty strings.
        /// </summary>
        public IList<UserDT> GetDataUser(string Username, bool StatusNonAktif)
        {
            List<UserDT> Userdata = new List<UserDT>();

            var searchActive = StatusNonAktif ? "0" : "1";

            using (FbCommand com = new FbCommand())
            {
                com.CommandType = System.Data.CommandType.Text;
                com.Connection = Conn;

                com.CommandText = string.Format(@"select m.kodeuser as username, js.nama as namajenisuser, pg.nama as namapegawai, k.nama as namakas, gd.nama as namagudang, m.kodepegawai from muser m inner join jenisuser js on (js.id=m.idjenisuser) left outer join pegawai pg on (pg.kode=m.kodepegawai) left outer join kas k on (k.kode=m.kodekas) left outer join gudang gd on (gd.kode=m.kodegudang) Where m.status={0} and upper(m.kodeuser) like '%" + Username.ToUpper().Replace("'", "''") + "%' ", searchActive);

                using (var reader = com.ExecuteReader())
                {
                    int no = 1;
                    while (reader.Read())
                    {
                        UserDT sp = new UserDT();
                        sp.No = no;
                        sp.Username = reader["username"] is DBNull ? string.Empty : reader["username"].ToString();
                        sp.JenisUser = reader["namajenisuser"] is DBNull ? string.Empty : reader["namajenisuser"].ToString();
                        sp.Pegawai = reader["namapegawai"] is DBNull ? string.Empty : reader["namapegawai"].ToString();
                        sp.DefaultKas = reader["namakas"] is DBNull ? string.Empty : reader["namakas"].ToString();
                        sp.DefaultGudang = reader["namagudang"] is DBNull ? string.Empty : reader["namagudang"].ToString();
                        sp.KodePegawai = reader["kodepegawai"] is DBNull ? string.Empty : reader["kodepegawai"].ToString();

                        Userdata.Add(sp);
                        no += 1;
                    }
                }
            }
            return Userdata;
        }

        /// <summary>
        /// Returns employee names for a user form, chosen by the exact Perintah text. "Tambah"
        /// lists employees with no muser row. "Ubah" also keeps the employee whose code is
        /// KodePegawai, since that code is left out of the subquery. Any other value, including
        /// null, lists every employee. Exceptions are rethrown unchanged.
        /// </summary>
        public IList<string> GetPegawaiUser(string Perintah, string KodePegawai)
        {
            List<string> ListPegawai = new List<string>();
            String Nama;
            try
            {
                using (FbCommand com = new FbCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.Connection = Conn;


                    if (Perintah == "Tambah")
                        com.CommandText = "select nama from pegawai where pegawai.kode not in (select kodepegawai from muser) ";
                    else if (Perintah == "Ubah")
                    {
                        com.CommandText = "select nama from pegawai where pegawai.kode not in (select kodepegawai from muser where kodepegawai <> @KodePegawai) ";
                        com.Parameters.AddWithValue("@KodePegawai", KodePegawai ?? string.Empty);
                    }
                    else
                        com.CommandText = "select nama from pegawai ";

                    using (FbDataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                            ListPegawai.Add(Nama);
                        }
                    }
                }
                return ListPegawai;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Finds the code of the employee whose uppercased name equals NamaPegawai. With no match
        /// Keterangan is empty and Status is still "Berhasil". When several employees share the
        /// name, the first row returned is used, and with no ORDER BY which one that is is not
        /// fixed.
        /// </summary>
        public Pesan GetKodePegawai(string NamaPegawai)
        {
            Pesan objPesan = new Pesan();

            try
            {
                var hasil = "";
                using (FbCommand com = new FbCommand())
                {

                    com.CommandType = System.Data.CommandType.Text;
                    com.Connection = Conn;

                    com.CommandText = "select Kode from Pegawai where upper(Nama) = '" + NamaPegawai.ToUpper().Replace("'", "''") + "' ";

                    using (var reader = com.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            hasil = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                        }
                    }
                }
                objPesan.Status = "Berhasil";
                objPesan.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                objPesan.Status = "error";
                objPesan.Keterangan = ex.Message;
            }

            return objPesan;
        }

        /// <summary>
        /// Sends a user account to the SIMPANUSER stored procedure. Its Perintah code comes from
        /// StatusHelper.statusCommand, not from this class's statusCommand. A null employee code is
        /// sent as an empty string. Like SavePegawai, it returns "Berhasil" or the exception's
        /// message.
        /// </summary>
        public string SimpanUser(PegawaiTUHL Obj, string perintah)
        {
            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    command.CommandText = "SIMPANUSER";
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                    command.Parameters.AddWithValue("Pass", FbDbType.VarChar).Value = Obj.Pass;
                    command.Parameters.AddWithValue("KodePegawai", FbDbType.Date).Value = Obj.Kode ?? "";
                    command.Parameters.AddWithValue("KodeCabang", FbDbType.VarChar).Value = Obj.KodeCabang;
                    command.Parameters.AddWithValue("KodeGudang", FbDbType.VarChar).Value = Obj.KodeGudang;
                    command.Parameters.AddWithValue("KodeKas", FbDbType.VarChar).Value = Obj.KodeKas;
                    command.Parameters.AddWithValue("IDJenisUser", FbDbType.VarChar).Value = Obj.IdJenisUser;
                    command.Parameters.AddWithValue("StatusGudang", FbDbType.SmallInt).Value = Obj.StatusGudang;
                    command.Parameters.AddWithValue("StatusKas", FbDbType.SmallInt).Value = Obj.StatusKas;
                    command.Parameters.AddWithValue("Status", FbDbType.SmallInt).Value = Obj.Status;
                    command.Parameters.AddWithValue("Statusgantitanggal", FbDbType.SmallInt).Value = Obj.StatusGantiTanggal;
                    command.Parameters.AddWithValue("StatusIzinkanHapusItem", FbDbType.SmallInt).Value = Obj.StatusIzinkanHapusItem;
                    command.Parameters.AddWithValue("Perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                    command.Parameters.AddWithValue("StatusAturStok", FbDbType.SmallInt).Value = Obj.StatusAturStok;
                    command.Parameters.AddWithValue("StatusPerbaikanBarang", FbDbType.SmallInt).Value = Obj.StatusPerbaikanBarang;
                    command.Parameters.AddWithValue("AksesDashBoard", FbDbType.SmallInt).Value = Obj.AksesDashBoard;
                    command.ExecuteNonQuery();
                }

                return "Berhasil";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Loads the account whose uppercased kodeuser equals Username exactly, reading at most one
        /// row, so the list holds zero or one item. The stored password fills both Password and
        /// KonfirmasiPassword. Each flag column becomes true only when its text is "1"; null or any
        /// other value gives false.
        /// </summary>
        public IList<UbahUserTUHL> GetUbahUser(string Username)
        {
            List<UbahUserTUHL> UbahUserTUHLList = new List<UbahUserTUHL>();

            using (FbCommand com = new FbCommand())
            {

                com.CommandType = System.Data.CommandType.Text;
                com.Connection = Conn;

                com.CommandText = string.Format(@"select m.kodeuser as username, m.pass, js.nama as namajenisuser, 
                pg.nama as namapegawai, k.nama as namakas, gd.nama as namagudang, m.statuskas, m.statusgudang, m.status, 
                m.statusgantitanggal, m.statushapusitem, m.aksesdashboard, m.statusaturstok, m.statusperbaikanbarang
                from muser m 
                inner join jenisuser js on (js.id=m.idjenisuser) 
                left outer join pegawai pg on (pg.kode=m.kodepegawai) 
                left outer join kas k on (k.kode=m.kodekas) 
                left outer join gudang gd on (gd.kode=m.kodegudang) 
                Where upper(m.kodeuser) = '{0}'", Username.ToUpper().Replace("'", "''"));
                

                using (var reader = com.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        UbahUserTUHL Peg = new UbahUserTUHL();
                        Peg.Username = reader["username"] is DBNull ? string.Empty : reader["username"].ToString();
                        Peg.Password = reader["pass"] is DBNull ? string.Empty : reader["pass"].ToString();
                        Peg.KonfirmasiPassword = reader["pass"] is DBNull ? string.Empty : reader["pass"].ToString();
                        Peg.JenisUser = reader["namajenisuser"] is DBNull ? string.Empty : reader["namajenisuser"].ToString();
                        Peg.Pegawai = reader["namapegawai"] is DBNull ? string.Empty : reader["namapegawai"].ToString();
                        Peg.DefaultKas = reader["namakas"] is DBNull ? string.Empty : reader["namakas"].ToString();
                        // For example, a statuskas of 1 gives "1", then 1, then true; a value of 2
                        // or a null gives 0, then false.
                        Peg.StatusIzinGantiKas = (reader["statuskas"] is DBNull ? 0 : reader["statuskas"].ToString() == "1" ? 1 : 0) == 1;
                        Peg.DefaultGudang = reader["namagudang"] is DBNull ? string.Empty : reader["namagudang"].ToString();
                        Peg.StatusIzinGantiGudang = (reader["statusgudang"] is DBNull ? 0 : reader["statusgudang"].ToString() == "1" ? 1 : 0) == 1;
                        Peg.StatusAktif = (reader["status"] is DBNull ? 0 : reader["status"].ToString() == "1" ? 1 : 0) == 1;
                        Peg.StatusGantiTanggal = (reader["statusgantitanggal"] is DBNull ? 0 : reader["statusgantitanggal"].ToString() == "1" ? 1 : 0) == 1;
                        Peg.IzinkanHapusItemPenjualan = (reader["statushapusitem"] is DBNull ? 0 : reader["statushapusitem"].ToString() == "1" ? 1 : 0) == 1;
                        Peg.AksesDashBoard = (reader["aksesdashboard"] is DBNull ? 0 : reader["aksesdashboard"].ToString() == "1" ? 1 : 0) == 1;
                        Peg.StatusAturStok = (reader["statusaturstok"] is DBNull ? 0 : reader["statusaturstok"].ToString() == "1" ? 1 : 0) == 1;
                        Peg.StatusPerbaikanBarang = (reader["statusperbaikanbarang"] is DBNull ? 0 : reader["statusperbaikanbarang"].ToString() == "1" ? 1 : 0) == 1;

                        UbahUserTUHLList.Add(Peg);
                    }
                }
            }
            return UbahUserTUHLList;
        }

        /// <summary>
        /// Lists every jabatan row with no ORDER BY. A null ID becomes 0 and other IDs go through
        /// int.Parse of their text.
        /// </summary>
        public IList<JabatanCB> GetJabatan()
        {
            List<JabatanCB> JabatanCBList = new List<JabatanCB>();

            using (FbCommand com = new FbCommand())
            {
                com.CommandType = System.Data.CommandType.Text;
                com.Connection = Conn;

                com.CommandText = "select jb.id, jb.nama from jabatan jb ";

                using (FbDataReader reader = com.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        JabatanCB objJabatanCB = new JabatanCB();
                        objJabatanCB.ID = reader["ID"] is DBNull ? 0 : int.Parse(reader["ID"].ToString());
                        objJabatanCB.Nama = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();

                        JabatanCBList.Add(objJabatanCB);
                    }
                }
            }
            return JabatanCBList;
        }

        /// <summary>
        /// Sets Keterangan to "true" when at least one employee refers to the given jabatan ID,
        /// otherwise "false". A null ID is sent as an empty string, and any failure is reported as
        /// Status "error" with the message.
        /// </summary>
        public Pesan CekIDJabatan(string ID)
        {
            Pesan objPesan = new Pesan();

            try
            {
                var hasil = "false";
                using (FbCommand com = new FbCommand())
                {

                    com.CommandType = System.Data.CommandType.Text;
                    com.Connection = Conn;

                    com.CommandText = "SELECT IDJABATAN FROM PEGAWAI WHERE IDJABATAN = @ID ";
                    com.Parameters.AddWithValue("@ID", ID ?? string.Empty);

                    using (var reader = com.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            hasil = reader["IDJABATAN"] is DBNull ? "false" : "true";
                        }
                    }
                }
                objPesan.Status = "Berhasil";
                objPesan.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                objPesan.Status = "error";
                objPesan.Keterangan = ex.Message;
            }

            return objPesan;
        }

        /// <summary>
        /// Inserts one jabatan row using the NamaJenisUser argument as its NAMA, through a bound
        /// parameter. Returns "Berhasil" or the exception's message.
        /// </summary>
        public string SimpanJabatan(string NamaJenisUser)
        {
            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    command.CommandText = "INSERT INTO JABATAN (NAMA) VALUES (@NAMA) ";
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = NamaJenisUser;
                    
                    command.ExecuteNonQuery();
                }

                return "Berhasil";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Renames the jabatan with the given ID. The ID string is passed as the parameter's value.
        /// The row count from ExecuteNonQuery is ignored, so an ID that matches nothing still
        /// returns "Berhasil".
        /// </summary>
        public string UbahJabatan(string NamaJenisUser, string ID)
        {
            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    command.CommandText = "UPDATE JABATAN SET NAMA = @NAMA WHERE (ID = @ID) ";
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = NamaJenisUser;
                    command.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;

                    command.ExecuteNonQuery();
                }

                return "Berhasil";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Deletes the jabatan with the given ID. As with UbahJabatan, a missing ID still returns
        /// "Berhasil"; a database error, for example from a row that other data still refers to,
        /// comes back as its message.
        /// </summary>
        public string HapusJabatan(string ID)
        {
            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    command.CommandText = "DELETE FROM JABATAN WHERE (ID = @ID); ";
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;

                    command.ExecuteNonQuery();
                }

                return "Berhasil";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Checks for a clash with another jabatan name, case-insensitively, while ignoring
        /// NamaUbah, which lets a rename keep its current name. For example, Nama "Kasir" with
        /// NamaUbah "KASIR" gives "false". With an empty NamaUbah, any existing "KASIR" gives
        /// "true". Null arguments make it return Status "error".
        /// </summary>
        public Pesan CekNamaJabatan(string Nama, string NamaUbah)
        {
            Pesan objPesan = new Pesan();

            try
            {
                var hasil = "false";
                using (FbCommand com = new FbCommand())
                {

                    com.CommandType = System.Data.CommandType.Text;
                    com.Connection = Conn;

                    com.CommandText = "SELECT NAMA FROM JABATAN WHERE UPPER(NAMA) = '" + Nama.ToUpper().Replace("'", "''") + "' AND UPPER(NAMA) <> '" + NamaUbah.ToUpper().Replace("'", "''") + "' ";

                    using (var reader = com.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            hasil = "true";
                        }
                    }
                }
                objPesan.Status = "Berhasil";
                objPesan.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                objPesan.Status = "error";
                objPesan.Keterangan = ex.Message;
            }

            return objPesan;
        }

        /// <summary>
        /// Writes Status as text into STATUSDISABLE for the employee with the given code, so 1 is
        /// stored as '1'. This is the optional column that GetPegawaiAll reads when it exists; when
        /// the column is absent the update fails and the Pesan carries Status "error" with the
        /// message. A code that matches no row still reports success.
        /// </summary>
        public Pesan GetNonaktifPegawai(string Kode, int Status)
        {
            Pesan objPesan = new Pesan();

            try
            {
                using (FbCommand command = Conn.CreateCommand())
                {
                    command.CommandText = "UPDATE PEGAWAI SET STATUSDISABLE = @STATUSDISABLE WHERE (KODE = @KODE)";
                    command.CommandType = System.Data.CommandType.Text;
                    command.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                    command.Parameters.AddWithValue("@STATUSDISABLE", FbDbType.Char).Value = Status.ToString();
                    command.ExecuteNonQuery();
                }

                objPesan.Status = "Berhasil";
                objPesan.Keterangan = "Berhasil Mengupdate Status Disable Pegawai";
            }
            catch (Exception ex)
            {
                objPesan.Status = "error";
                objPesan.Keterangan = ex.Message;
            }

            return objPesan;

        }


    }
}

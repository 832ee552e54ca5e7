/*
 * Reads and writes employee, job title, salary component and login user records in a Firebird
 * database through the shared MainProgram.Conn connection. Read methods build a text command, run
 * it with ExecuteReader and map each row into a model object, turning DBNull into an empty string,
 * zero, false or a fixed 1753-01-01 date. Write methods either call the SIMPANPEGAWAI and
 * SIMPANUSER stored procedures, passing an action code from StatusHelper.statusCommand, or run
 * plain INSERT, UPDATE and DELETE statements on JABATAN. Free-text inputs are upper-cased and have
 * single quotes doubled before they go into a query, and the queries compare them with upper-cased
 * columns, so matching ignores case. GetUbahPegawai calls GetListKomponenGajis for the employee it
 * loads, and GetListPegawaiAll gets its ORDER BY text from SortFilter.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using KasirCafe.Helper.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// Holds only static methods and no fields; each call creates and disposes its own command and
    /// reader on MainProgram.Conn.
    /// </summary>
    public class PegawaiDao
    {
        /// <summary>
        /// Lists employees whose upper-cased name contains NamaCari, with their job title, sorted
        /// by code; passing true for StatusNonAktif returns the inactive employees instead of the
        /// active ones.
        /// </summary>
        public static List<PegawaiDT> GetPegawaiAll(string NamaCari, bool StatusNonAktif)
        {
            List<PegawaiDT> Result = new List<PegawaiDT>();
            using (var Command = new FbCommand())
            {
                // Maps the flag to the stored statusaktif value: true selects rows with 0, false
                // selects rows with 1.
                var StatNonAktif = StatusNonAktif == true ? 0 : 1;
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // Placeholder {1} is the search text, upper-cased and with each ' doubled so it
                // stays inside the quoted literal, e.g. "ab'c" becomes AB''C and the filter reads
                // like '%AB''C%'; an empty NamaCari gives '%%' and matches every name.
                Command.CommandText = string.Format(@"select p.kode, p.nama, p.tgllahir, p.jeniskelamin, p.alamat, p.telp, j.nama as namajabatan, p.gajipokok, p.keterangan
                                           from Pegawai p 
                                           inner join jabatan j on(j.id = p.idjabatan) 
                                           where upper(p.nama) like '%{1}%' and p.statusaktif = {0} order by p.kode", StatNonAktif, NamaCari.ToUpper().Replace("'", "''"));
                using (var Reader = Command.ExecuteReader())
                {
                    // Running number shown to the user, starting at 1 and following the query's
                    // order by p.kode.
                    var j = 1;
                    while (Reader.Read())
                    {

                        PegawaiDT nDT = new PegawaiDT();

                        nDT.No = (j);
                        nDT.Kode = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                        nDT.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        // A null birth date becomes January 1, 1753; otherwise the value is turned
                        // into text and parsed back, so it goes through the current culture's date
                        // format.
                        nDT.TglLahir = Reader["TglLahir"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(Reader["TglLahir"].ToString());
                        nDT.JenisKelamin = Reader["JenisKelamin"] is DBNull ? string.Empty : Reader["JenisKelamin"].ToString();
                        nDT.Alamat = Reader["Alamat"] is DBNull ? string.Empty : Reader["Alamat"].ToString();
                        nDT.Telp = Reader["Telp"] is DBNull ? string.Empty : Reader["Telp"].ToString();
                        nDT.Jabatan = Reader["namajabatan"] is DBNull ? string.Empty : Reader["namajabatan"].ToString();
                        // Salary is read by parsing its text form as a double; a null salary
                        // becomes 0.
                        nDT.GajiPokok = Reader["GajiPokok"] is DBNull ? 0 : double.Parse(Reader["GajiPokok"].ToString());
                        nDT.Keterangan = Reader["Keterangan"] is DBNull ? string.Empty : Reader["Keterangan"].ToString();
                        Result.Add(nDT);
                        j++;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the codes of users whose status is 1, sorted by code; a null code is added as an
        /// empty string instead of being skipped.
        /// </summary>
        public static List<String> GetOperator()
        {
            List<String> Result = new List<String>();
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // Only the status column is filtered, so users without a linked employee are
                // listed too.
                Command.CommandText = "select m.KodeUser from muser m where m.status = 1 order by m.KodeUser";
                using (var Reader = Command.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        string KodeUser = Reader["KodeUser"] is DBNull ? string.Empty : Reader["KodeUser"].ToString();
                        Result.Add(KodeUser);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns every job title as an ID and name pair; the query has no ORDER BY, so the order
        /// is whatever the database returns.
        /// </summary>
        public static List<JabatanCB> GetJabatan()
        {
            List<JabatanCB> Result = new List<JabatanCB>();
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                Command.CommandText = @"select jb.id, jb.nama from jabatan jb ";
                using (var Reader = Command.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        JabatanCB nDT = new JabatanCB();
                        // ID is parsed from its text form into an int, with 0 standing for a null
                        // ID.
                        nDT.ID = Reader["ID"] is DBNull ? 0 : int.Parse(Reader["ID"].ToString());
                        nDT.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        Result.Add(nDT);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns true when a job title named Nama exists, ignoring case, unless that name is also
        /// NamaUbah.
        /// </summary>
        public static bool CekNamaJabatan(string Nama, string NamaUbah)
        {
            bool Result = false;
            string Query;
            // The second condition leaves out the record's current name during a rename: with Nama
            // "Kasir" and NamaUbah "KASIR" no row can satisfy both sides and the result is false,
            // while with an empty NamaUbah the check is a plain existence test.
            Query = "SELECT NAMA FROM JABATAN WHERE UPPER(NAMA) = '" + Nama.ToUpper().Replace("'", "''") + "' AND UPPER(NAMA) <> '"+NamaUbah.ToUpper().Replace("'","''")+"' ";
            using (FbCommand Command = new FbCommand())
            {
                Command.Connection = MainProgram.Conn;
                Command.CommandText = Query;
                using (var Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        Result = true;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns true when at least one employee row has IDJABATAN equal to ID, that is, the job
        /// title is still in use.
        /// </summary>
        public static bool CekIDJabatan(string ID)
        {
            bool Result = false;
            string Query;
            Query = "SELECT IDJABATAN FROM PEGAWAI WHERE IDJABATAN = @ID ";
            using (FbCommand Command = new FbCommand())
            {
                Command.Connection = MainProgram.Conn;
                Command.CommandText = Query;
                Command.Parameters.AddWithValue("@ID", ID);
                using (var Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        // The WHERE clause already requires a matching value, so a row that is
                        // read gives true here.
                        Result = Reader["IDJABATAN"] is DBNull ? false : true;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Searches active employees by code or name and by address, and shapes each one as a
        /// ClientJB record so employees can appear in the same list as customers.
        /// </summary>
        public static List<ClientJB> GetCariPegawai(string CariNama, string CariAlamat)
        {
            List<ClientJB> Result = new List<ClientJB>();
            using (var Command = new FbCommand())
            {
                // Both placeholders are upper-cased with quotes doubled; {0} is tested against
                // both Kode and the upper-cased name, and the result is sorted by name; '0' is a
                // constant column filling the IDJenisPelanggan field.
                Command.CommandText = string.Format("select pg.Kode, pg.Nama, pg.Alamat, pg.Telp, jb.nama as NamaJenisPelanggan, '0' as idjenispelanggan  " +
                                                     "from pegawai pg " +
                                                     "inner join jabatan jb on (jb.id=pg.idjabatan) " +
                                                     "where pg.statusaktif = 1 and (pg.Kode like '%{0}%' or upper(pg.nama) like '%{0}%') and upper(pg.alamat) like '%{1}%' order by pg.Nama",
                                                     CariNama.ToUpper().Replace("'", "''"), CariAlamat.ToUpper().Replace("'", "''"));
                Command.Connection = MainProgram.Conn;
                Command.CommandType = CommandType.Text;
                using (var Reader = Command.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        ClientJB NDT = new ClientJB();
                        NDT.Kode = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                        // The employee code fills both Kode and ID, as employees have no separate
                        // numeric ID in this record.
                        NDT.ID = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                        NDT.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        NDT.Alamat = Reader["Alamat"] is DBNull ? string.Empty : Reader["Alamat"].ToString();
                        NDT.Telp = Reader["Telp"] is DBNull ? string.Empty : Reader["Telp"].ToString();
                        // The job title name goes into JenisPelanggan, with "UMUM" used when the
                        // joined name is null.
                        NDT.JenisPelanggan = Reader["namaJenisPelanggan"] is DBNull ? "UMUM" : Reader["namaJenisPelanggan"].ToString();
                        NDT.IDJenisPelanggan = Reader["IDJenisPelanggan"] is DBNull ? string.Empty : Reader["IDJenisPelanggan"].ToString();
                        Result.Add(NDT);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Loads one employee for editing, with address, bank, tax, education, dates, photo, notes
        /// and salary components; the list holds one item when the code exists and is empty
        /// otherwise.
        /// </summary>
        public static List<PegawaiTUHL> GetUbahPegawai(string KodePegawai)
        {
            List<PegawaiTUHL> Result = new List<PegawaiTUHL>();
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // select data pegawai 
                Command.CommandText = "select pg.kode, pg.nama, pg.tgllahir, pg.jeniskelamin, pg.alamat, " +
                                        "pg.kota_, pg.telp, pg.norek, pg.bank, pg.npwp, pg.pendidikan, jb.nama as Namajabatan, " +
                                        "pg.tglmasuk, pg.tglkeluar, pg.foto, pg.keterangan, ms.kodeuser, ms.kodecabang, g.nama as namagudang, " +
                                        "k.nama as namakas, ju.nama as namajenisuser, ms.pass, ms.status, ms.statusgudang, ms.statuskas, pg.statusaktif " +
                                        "from pegawai pg " +
                                        "inner join jabatan jb on (jb.id=pg.idjabatan) " +
                                        "left outer join muser ms on (ms.kodepegawai=pg.kode) " +
                                        "left outer join kas k on (k.kode=ms.kodekas) " +
                                        "left outer join gudang g on (g.kode=ms.kodegudang) " +
                                        "left outer join jenisuser ju on (ju.id=ms.idjenisuser) " +
                                        "where pg.kode=@KodePegawai";
                // The code is sent as a bound parameter, so it is not escaped as the other methods
                // do.
                Command.Parameters.AddWithValue("@KodePegawai", KodePegawai);
                using (var Reader = Command.ExecuteReader())
                {
                    // Only the first row is read; the left outer joins to muser, kas, gudang and
                    // jenisuser keep the employee row even when no login user is linked.
                    if (Reader.Read())
                    {
                        PegawaiTUHL nDT = new PegawaiTUHL();
                        // get data pegawai
                        nDT.Kode = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                        nDT.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        nDT.TglLahir = Reader["TglLahir"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(Reader["TglLahir"].ToString());
                        nDT.JenisKelamin = Reader["JenisKelamin"] is DBNull ? string.Empty : Reader["JenisKelamin"].ToString();
                        nDT.Alamat = Reader["Alamat"] is DBNull ? string.Empty : Reader["Alamat"].ToString();
                        nDT.Kota_ = Reader["Kota_"] is DBNull ? string.Empty : Reader["Kota_"].ToString();
                        nDT.Telp = Reader["Telp"] is DBNull ? string.Empty : Reader["Telp"].ToString();
                        nDT.NoRek = Reader["NoRek"] is DBNull ? string.Empty : Reader["NoRek"].ToString();
                        nDT.Bank = Reader["Bank"] is DBNull ? string.Empty : Reader["Bank"].ToString();
                        nDT.NPWP = Reader["NPWP"] is DBNull ? string.Empty : Reader["NPWP"].ToString();
                        nDT.Pendidikan = Reader["Pendidikan"] is DBNull ? string.Empty : Reader["Pendidikan"].ToString();
                        // IDJabatan receives the joined job title name, not the numeric id.
                        nDT.IDJabatan = Reader["namajabatan"] is DBNull ? string.Empty : Reader["namajabatan"].ToString();
                        nDT.TglMasuk = Reader["TglMasuk"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(Reader["TglMasuk"].ToString());
                        nDT.TglKeluar = Reader["TglKeluar"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(Reader["TglKeluar"].ToString());
                        // The photo is read only when the column is not DBNull; otherwise Foto
                        // keeps the value it has after construction.
                        if (!(Reader["foto"].Equals(System.DBNull.Value)))
                        {
                            byte[] ImgByte = (Byte[])Reader["foto"];
                            // The blob bytes are wrapped in a MemoryStream that the model keeps;
                            // SimpanPegawai turns it back into bytes with ToArray.
                            MemoryStream msfoto = new MemoryStream(ImgByte);
                            nDT.Foto = msfoto;
                        }
                        nDT.StatusAktif = Reader["StatusAktif"] is DBNull ? string.Empty : Reader["StatusAktif"].ToString();
                        nDT.Keterangan = Reader["Keterangan"] is DBNull ? string.Empty : Reader["Keterangan"].ToString();
                        // end

                        nDT._ListKomponenGajis = GetListKomponenGajis(nDT.Kode);
                        // The salary components have already been loaded through
                        // GetListKomponenGajis, keyed on the code read from this same row.
                        Result.Add(nDT);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the salary components and amounts stored in detailpegawai for one employee,
        /// joined with komponengaji for their names, numbered from 1.
        /// </summary>
        private static List<ListKomponenGaji> GetListKomponenGajis(string KodePegawai)
        {
            List<ListKomponenGaji> Result = new List<ListKomponenGaji>();
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                Command.CommandText = "select kg.nama, dp.jumlah, dp.idkomponen from detailpegawai dp inner join komponengaji kg on(kg.id = dp.idkomponen) where dp.kodepegawai = @KodePegawai";
                Command.Parameters.AddWithValue("@KodePegawai", KodePegawai);
                using (var Reader = Command.ExecuteReader())
                {
                    // No ORDER BY is given, so the numbering follows the order the database
                    // returns the rows in.
                    int no = 1;
                    while (Reader.Read())
                    {
                        ListKomponenGaji NDT = new ListKomponenGaji();
                        NDT.No = no;
                        NDT.KomponenGaji = Reader["nama"] is DBNull ? string.Empty : Reader["nama"].ToString();
                        NDT.Jumlah = Reader["Jumlah"] is DBNull ? 0 : double.Parse(Reader["Jumlah"].ToString());
                        // The component id is kept as text, and a null amount becomes 0.
                        NDT.IDKomponenGaji = Reader["idkomponen"] is DBNull ? string.Empty : Reader["idkomponen"].ToString();

                        Result.Add(NDT);
                        no++;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns employee names for a user form; what is left out of the list depends on the
        /// action in _Perintah.
        /// </summary>
        public static List<string> GetPegawaiUser(BaseTUHL _Perintah, string KodePegawai)
        {
            // menampilkan nama pegawai yg belum memiliki user
            List<string> Result = new List<string>();
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // When adding, only employees that no muser row references are listed.
                if (_Perintah == BaseTUHL.Tambah)
                    Command.CommandText = "select nama from pegawai where pegawai.kode not in (select kodepegawai from muser) ";
                else if (_Perintah == BaseTUHL.Ubah)
                {
                    // When editing, the employee in KodePegawai is dropped from the subquery, so
                    // that employee stays in the list next to the employees with no user; e.g.
                    // editing the user of employee P01 lists P01 and every employee without a
                    // user.
                    Command.CommandText = "select nama from pegawai where pegawai.kode not in (select kodepegawai from muser where kodepegawai <> @KodePegawai) ";
                    Command.Parameters.AddWithValue("@KodePegawai", KodePegawai);
                }
                else
                    Command.CommandText = "select nama from pegawai ";

                using (var Reader = Command.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        string Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        Result.Add(Nama);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Lists login users whose upper-cased code contains Username, with user type, linked
        /// employee, default cash account and default warehouse; true for StatusNonAktif returns
        /// users with status 0.
        /// </summary>
        public static List<UserDT> GetDataUser(string Username, bool StatusNonAktif)
        {
            List<UserDT> Result = new List<UserDT>();
            // Unlike GetPegawaiAll the status is built as the text "0" or "1" and placed unquoted
            // into the query.
            string StatusNA = StatusNonAktif == true ? "0" : "1";
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                Command.CommandText = string.Format("select m.kodeuser as username, js.nama as namajenisuser, pg.nama as namapegawai, k.nama as namakas, gd.nama as namagudang, m.kodepegawai from muser m " +
                                                    "inner join jenisuser js on (js.id=m.idjenisuser) " +
                                                    "left outer join pegawai pg on (pg.kode=m.kodepegawai) " +
                                                    "left outer join kas k on (k.kode=m.kodekas) " +
                                                    "left outer join gudang gd on (gd.kode=m.kodegudang) " +
                                                    "Where m.status={0} and upper(m.kodeuser) like '%{1}%' ", StatusNA, Username.ToUpper().Replace("'", "''"));
                using (var Reader = Command.ExecuteReader())
                {
                    var j = 1;
                    while (Reader.Read())
                    {

                        UserDT nDT = new UserDT();

                        nDT.No = (j);
                        nDT.Username = Reader["username"] is DBNull ? string.Empty : Reader["username"].ToString();
                        nDT.JenisUser = Reader["namajenisuser"] is DBNull ? string.Empty : Reader["namajenisuser"].ToString();
                        nDT.Pegawai = Reader["namapegawai"] is DBNull ? string.Empty : Reader["namapegawai"].ToString();
                        nDT.DefaultKas = Reader["namakas"] is DBNull ? string.Empty : Reader["namakas"].ToString();
                        nDT.DefaultGudang = Reader["namagudang"] is DBNull ? string.Empty : Reader["namagudang"].ToString();
                        nDT.KodePegawai = Reader["kodepegawai"] is DBNull ? string.Empty : Reader["kodepegawai"].ToString();
                        Result.Add(nDT);
                        j++;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Loads one user for the edit form, matching the code exactly but ignoring case; the list
        /// has one item on a match and is empty otherwise.
        /// </summary>
        public static List<UbahUserTUHL> GetUbahUser(string Username)
        {
            List<UbahUserTUHL> Result = new List<UbahUserTUHL>();
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // The inner join to jenisuser means a user whose idjenisuser has no matching row
                // is not found.
                Command.CommandText = string.Format(@"select m.kodeuser as username, m.pass, js.nama as namajenisuser, 
                pg.nama as namapegawai, k.nama as namakas, gd.nama as namagudang, m.statuskas, m.statusgudang, m.status, 
                m.statusgantitanggal, m.statushapusitem 
                from muser m 
                inner join jenisuser js on (js.id=m.idjenisuser) 
                left outer join pegawai pg on (pg.kode=m.kodepegawai) 
                left outer join kas k on (k.kode=m.kodekas) 
                left outer join gudang gd on (gd.kode=m.kodegudang) 
                Where upper(m.kodeuser) = '{0}'", Username.ToUpper().Replace("'", "''"));
                using (var Reader = Command.ExecuteReader())
                {

                    // Only the first row is mapped; the user code is unique in practice only if
                    // the table enforces it, so this takes whichever row comes first.
                    if (Reader.Read())
                    {
                        UbahUserTUHL nDT = new UbahUserTUHL();
                        //start get data user
                        nDT.Username = Reader["username"] is DBNull ? string.Empty : Reader["username"].ToString();
                        nDT.Password = Reader["pass"] is DBNull ? string.Empty : Reader["pass"].ToString();
                        // The stored password is copied into the confirmation field as well, so
                        // the form's two password boxes start out equal.
                        nDT.KonfirmasiPassword = Reader["pass"] is DBNull ? string.Empty : Reader["pass"].ToString();
                        nDT.JenisUser = Reader["namajenisuser"] is DBNull ? string.Empty : Reader["namajenisuser"].ToString();
                        nDT.Pegawai = Reader["namapegawai"] is DBNull ? string.Empty : Reader["namapegawai"].ToString();
                        nDT.DefaultKas = Reader["namakas"] is DBNull ? string.Empty : Reader["namakas"].ToString();
                        // Permission flags become true only when the stored text is exactly "1";
                        // null or any other value gives false.
                        nDT.StatusIzinGantiKas = Reader["statuskas"] is DBNull ? false : Reader["statuskas"].ToString() == "1" ? true : false;
                        nDT.DefaultGudang = Reader["namagudang"] is DBNull ? string.Empty : Reader["namagudang"].ToString();
                        nDT.StatusIzinGantiGudang = Reader["statusgudang"] is DBNull ? false : Reader["statusgudang"].ToString() == "1" ? true : false;
                        // This flag is mapped the other way: a stored status of "1" gives
                        // StatusAktif false, any other non-null value gives true, and null gives
                        // false.
                        nDT.StatusAktif = Reader["status"] is DBNull ? false : Reader["status"].ToString() == "1" ? false : true;
                        nDT.StatusGantiTanggal = Reader["statusgantitanggal"] is DBNull ? false : Reader["statusgantitanggal"].ToString() == "1" ? true : false;
                        nDT.IzinkanHapusItemPenjualan = Reader["statushapusitem"] is DBNull ? false : Reader["statushapusitem"].ToString() == "1" ? true : false;
                        //end get data user
                        Result.Add(nDT);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Returns true when at least one jurnal row carries KodeUser, compared without regard to
        /// case, i.e. the user has already posted transactions.
        /// </summary>
        public static bool GetTransaksiUser(string KodeUser)
        {
            bool Result = false;
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // The user code is upper-cased with quotes doubled before it is placed in the
                // literal.
                Command.CommandText = "select KodeUser from jurnal where upper(KodeUser)='" + KodeUser.ToUpper().Replace("'", "''") + "' ";
                using (var Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        Result = true;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the login code linked to an employee code, or an empty string when there is
        /// none; if several users share the employee, only the first row read is used.
        /// </summary>
        public static string GetKodeUser(string KodePegawai)
        {
            string KodeUser = string.Empty;
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // Both sides are upper-cased, so "p01" and "P01" find the same user.
                Command.CommandText = "select KodeUser from MUSER where upper(kodepegawai)='" + KodePegawai.ToUpper().Replace("'", "''") + "' ";
                using (var Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        KodeUser = Reader["KodeUser"] is DBNull ? string.Empty : Reader["KodeUser"].ToString();
                    }
                }
            }
            return KodeUser;
        }

        /// <summary>
        /// Looks up an employee code by exact name, ignoring case; returns an empty string when no
        /// employee matches and the first row read when several share the name.
        /// </summary>
        public static string GetKodePegawai(string NamaPegawai)
        {
            string KodePegawai = string.Empty;
            using (var Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // Matching is on the whole name, not a contains search as in the list queries.
                Command.CommandText = "select Kode from Pegawai where upper(Nama) = '" + NamaPegawai.ToUpper().Replace("'", "''") + "' ";
                using (var Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        KodePegawai = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                    }
                }
            }
            return KodePegawai;
        }

        /// <summary>
        /// Saves an employee through the SIMPANPEGAWAI stored procedure, sending every field of Obj
        /// plus an action code; whether a row is inserted or updated is decided by the procedure
        /// from that code.
        /// </summary>
        public static void SimpanPegawai(PegawaiTUHL Obj, BaseTUHL perintah)
        {
            using (var CommandPegawai = MainProgram.Conn.CreateCommand())
            {
                byte[] bytes = null;
                CommandPegawai.CommandText = "SIMPANPEGAWAI";
                CommandPegawai.CommandType = CommandType.StoredProcedure;
                CommandPegawai.Parameters.AddWithValue("Kode", FbDbType.Char).Value = Obj.Kode;
                CommandPegawai.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = Obj.Nama;
                CommandPegawai.Parameters.AddWithValue("tgllahir", FbDbType.Date).Value = Obj.TglLahir;
                CommandPegawai.Parameters.AddWithValue("jeniskelamin", FbDbType.VarChar).Value = Obj.JenisKelamin;
                CommandPegawai.Parameters.AddWithValue("alamat", FbDbType.VarChar).Value = Obj.Alamat;
                CommandPegawai.Parameters.AddWithValue("Kota_", FbDbType.VarChar).Value = Obj.Kota_;
                CommandPegawai.Parameters.AddWithValue("Telp", FbDbType.VarChar).Value = Obj.Telp;
                CommandPegawai.Parameters.AddWithValue("NoRek", FbDbType.VarChar).Value = Obj.NoRek;
                CommandPegawai.Parameters.AddWithValue("Bank", FbDbType.VarChar).Value = Obj.Bank;
                CommandPegawai.Parameters.AddWithValue("NPWP", FbDbType.VarChar).Value = Obj.NPWP;
                CommandPegawai.Parameters.AddWithValue("Pendidikan", FbDbType.VarChar).Value = Obj.Pendidikan;
                CommandPegawai.Parameters.AddWithValue("IdJabatan", FbDbType.Integer).Value = Obj.IDJabatan;
                CommandPegawai.Parameters.AddWithValue("TglMasuk", FbDbType.Date).Value = Obj.TglMasuk;
                CommandPegawai.Parameters.AddWithValue("TglKeluar", FbDbType.Date).Value = Obj.TglKeluar;
                // MemoryStream.ToArray copies the whole buffer regardless of the stream's current
                // position; with no photo the parameter is sent as null.
                if (Obj.Foto != null) bytes = Obj.Foto.ToArray();
                CommandPegawai.Parameters.AddWithValue("foto", FbDbType.Binary).Value = bytes;
                CommandPegawai.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                CommandPegawai.Parameters.AddWithValue("StatusAktif", FbDbType.SmallInt).Value = Obj.StatusAktif;
                CommandPegawai.Parameters.AddWithValue("ItemGaji", FbDbType.VarChar).Value = Obj.ItemGaji;
                // The action enum is turned into the procedure's SmallInt code by
                // StatusHelper.statusCommand.
                CommandPegawai.Parameters.AddWithValue("Perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                CommandPegawai.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts a new job title with only its name; the ID is left for the database to supply.
        /// </summary>
        public static void SimpanJabatan(string NamaJenisUser)
        {
            using (var Command = MainProgram.Conn.CreateCommand())
            {
                Command.CommandText = "INSERT INTO JABATAN (NAMA) VALUES (@NAMA) ";
                Command.CommandType = CommandType.Text;
                Command.Parameters.AddWithValue("@NAMA",FbDbType.VarChar).Value = NamaJenisUser;
                Command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Renames the job title whose ID matches; ID arrives as a string and is set as the
        /// parameter value.
        /// </summary>
        public static void UbahJabatan(string NamaJenisUser, string ID)
        {
            using (var Command = MainProgram.Conn.CreateCommand())
            {
                Command.CommandText = "UPDATE JABATAN SET NAMA = @NAMA WHERE (ID = @ID) ";
                Command.CommandType = CommandType.Text;
                Command.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = NamaJenisUser;
                Command.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                Command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the job title with the given ID; if no row matches, nothing is deleted.
        /// </summary>
        public static void HapusJabatan(string ID)
        {
            using (var Command = MainProgram.Conn.CreateCommand())
            {
                Command.CommandText = "DELETE FROM JABATAN WHERE (ID = @ID); ";
                Command.CommandType = CommandType.Text;
                Command.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                Command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Saves the login user linked to an employee through the SIMPANUSER stored procedure,
        /// sending credentials, default branch, warehouse and cash account, user type and
        /// permission flags from Obj.
        /// </summary>
        public static void SimpanUser(PegawaiTUHL Obj, BaseTUHL perintah)
        {
            using (var CommandUser = MainProgram.Conn.CreateCommand())
            {
                CommandUser.CommandText = "SIMPANUSER";
                CommandUser.CommandType = CommandType.StoredProcedure;
                CommandUser.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                CommandUser.Parameters.AddWithValue("Pass", FbDbType.VarChar).Value = Obj.Pass;
                CommandUser.Parameters.AddWithValue("KodePegawai", FbDbType.Date).Value = Obj.Kode;
                CommandUser.Parameters.AddWithValue("KodeCabang", FbDbType.VarChar).Value = Obj.KodeCabang;
                CommandUser.Parameters.AddWithValue("KodeGudang", FbDbType.VarChar).Value = Obj.KodeGudang;
                CommandUser.Parameters.AddWithValue("KodeKas", FbDbType.VarChar).Value = Obj.KodeKas;
                CommandUser.Parameters.AddWithValue("IDJenisUser", FbDbType.VarChar).Value = Obj.IdJenisUser;
                CommandUser.Parameters.AddWithValue("StatusGudang", FbDbType.SmallInt).Value = Obj.StatusGudang;
                CommandUser.Parameters.AddWithValue("StatusKas", FbDbType.SmallInt).Value = Obj.StatusKas;
                CommandUser.Parameters.AddWithValue("Status", FbDbType.SmallInt).Value = Obj.Status;
                CommandUser.Parameters.AddWithValue("Statusgantitanggal", FbDbType.SmallInt).Value = Obj.StatusGantiTanggal;
                CommandUser.Parameters.AddWithValue("StatusIzinkanHapusItem", FbDbType.SmallInt).Value = Obj.StatusIzinkanHapusItem;
                // The same StatusHelper mapping as in SimpanPegawai supplies the action code, so
                // the procedure can tell adding from editing.
                CommandUser.Parameters.AddWithValue("Perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                CommandUser.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Filtered and sorted employee list: the search text is matched against code or name,
        /// address and city add filters only when non-empty, and the sort column and direction come
        /// from SortFilter.
        /// </summary>
        public static List<PegawaiDT> GetListPegawaiAll(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, EnumPencarianSort sort)
        {
            string alamat = string.Empty;
            string namakota = string.Empty;
            // An empty Alamat leaves this clause out; e.g. "jl. a" gives " And upper(Alamat) like
            // '%JL. A%' ", which is added to the WHERE clause.
            if (Alamat != string.Empty)
                alamat = " And upper(Alamat) like '%" + Alamat.ToUpper().Replace("'", "''") + "%' ";
            if (Kota != string.Empty)
                namakota = " And upper(p.kota_) like '%" + Kota.ToUpper().Replace("'", "''") + "%' ";

            List<PegawaiDT> Result = new List<PegawaiDT>();
            using (var Command = new FbCommand())
            {
                // As in GetPegawaiAll, true selects inactive rows (0) and false selects active
                // rows (1).
                var StatNonAktif = StatusNonAktif == true ? 0 : 1;
                Command.CommandType = CommandType.Text;
                Command.Connection = MainProgram.Conn;
                // {2} and {3} are the optional clauses built above and may be empty; {4} is the
                // ORDER BY expression, and statusaktif is compared with a quoted value here.
                Command.CommandText = string.Format(@"select p.kode, p.nama, p.tgllahir, p.jeniskelamin, p.alamat, p.telp, j.nama as namajabatan, p.gajipokok, p.keterangan
                                           from Pegawai p 
                                           inner join jabatan j on(j.id = p.idjabatan) 
                                           where (upper(p.kode) like '%{0}%' or upper(p.nama) like '%{0}%' ) and statusaktif = '{1}' {2} {3} order by {4}", CariNamaOrKode.ToUpper().Replace("'", "''"), StatNonAktif, alamat, namakota, SortFilter(NameSorting, sort));
                using (var Reader = Command.ExecuteReader())
                {
                    var j = 1;
                    while (Reader.Read())
                    {

                        PegawaiDT nDT = new PegawaiDT();

                        nDT.No = (j);
                        nDT.Kode = Reader["Kode"] is DBNull ? string.Empty : Reader["Kode"].ToString();
                        nDT.Nama = Reader["Nama"] is DBNull ? string.Empty : Reader["Nama"].ToString();
                        nDT.TglLahir = Reader["TglLahir"] is DBNull ? DateTime.Parse("1753/01/01") : DateTime.Parse(Reader["TglLahir"].ToString());
                        nDT.JenisKelamin = Reader["JenisKelamin"] is DBNull ? string.Empty : Reader["JenisKelamin"].ToString();
                        nDT.Alamat = Reader["Alamat"] is DBNull ? string.Empty : Reader["Alamat"].ToString();
                        nDT.Telp = Reader["Telp"] is DBNull ? string.Empty : Reader["Telp"].ToString();
                        nDT.Jabatan = Reader["namajabatan"] is DBNull ? string.Empty : Reader["namajabatan"].ToString();
                        nDT.GajiPokok = Reader["GajiPokok"] is DBNull ? 0 : double.Parse(Reader["GajiPokok"].ToString());
                        nDT.Keterangan = Reader["Keterangan"] is DBNull ? string.Empty : Reader["Keterangan"].ToString();
                        Result.Add(nDT);
                        j++;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Turns a sort key and direction into ORDER BY text that uses only the fixed column names
        /// listed below; e.g. ("GAJI", Descending) gives " Gajipokok desc".
        /// </summary>
        private static string SortFilter(string SortBy, EnumPencarianSort pencarianSort)
        {
            // Every value other than Descending, ascending included, sorts ascending.
            string Sort = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "KODE":
                    return " Kode " + Sort;
                case "NAMA":
                    return " Nama " + Sort;
                case "ALAMAT":
                    return " Alamat " + Sort;
                case "JABATAN":
                    return " Namajabatan " + Sort;
                case "GAJI":
                    return " Gajipokok " + Sort;
                case "TELP":
                    return " Telp " + Sort;
                // Any other key, including a lower-case spelling such as "nama" since matching is
                // case-sensitive, sorts by Nama.
                default:
                    return " Nama " + Sort;
            }
        }
    }

}

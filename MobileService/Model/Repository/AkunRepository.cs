/*
 * Reads and writes chart-of-accounts data in a Firebird database. It searches and lists rows of
 * AKUN, keeps keyed entries in SETTINGAKUN, and adds, changes or removes accounts through stored
 * procedures. Every command is bound to the connection returned by the static Conn property, so
 * instance and static methods share the same source. Lookups and saves report failure through a
 * Pesan status or a returned message string, while list queries let database exceptions reach the
 * caller. SimpanSettingAkun depends on GetCekSettingAkun and GetNewIDSettingAkun, and
 * CreateGrupAkun depends on KodeOtomatis to find a free code.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Linq;
using MobileService.Model.Context;
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public class AkunRepository: IAkunRepository
    {
        private IDbContextFbird _context;
        public AkunRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Each read asks the DBConnection singleton for its connection, so static helpers such as
        /// GetNewIDSettingAkun and KodeOtomatis can run commands without an instance.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        /// <summary>
        /// Returns the KODEAKUN stored for a setting key, matched case-insensitively by
        /// upper-casing both the column and the key. A missing row or a null column still gives
        /// status "Berhasil" with an empty Keterangan. Any exception gives status "error" with the
        /// message in Keterangan, so callers must check Status before using the code.
        /// </summary>
        public Pesan GetKodeAkunSetting(string Keterangan)
        {
            Pesan Temp = new Pesan();
            string KodeAkun = string.Empty;

            try
            {
                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = System.Data.CommandType.Text;
                    Cmd.Connection = Conn;
                    // Single quotes are doubled before upper-casing so the literal stays
                    // well-formed, e.g. it's becomes 'IT''S'.
                    Cmd.CommandText = "SELECT KODEAKUN FROM SETTINGAKUN WHERE UPPER(KETERANGAN)='" + Keterangan.Replace("'", "''").ToUpper() + "' ";

                    using (FbDataReader Dt = Cmd.ExecuteReader())
                    {
                        // Only the first row is read, so if several rows share the key, the
                        // database's row order decides which code comes back.
                        if (Dt.Read())
                        {
                            KodeAkun = Dt["KODEAKUN"] is DBNull ? string.Empty : Dt["KODEAKUN"].ToString();
                        }
                    }
                }
                Temp.Status = "Berhasil";
                Temp.Keterangan = KodeAkun;
            }
            catch(Exception e)
            {
                Temp.Status = "error";
                Temp.Keterangan = e.Message;
            }
            return Temp;
        }

        /// <summary>
        /// Returns level-3 accounts whose name contains NamaCari, ignoring case, each joined to its
        /// parent row through kodeakuninduk to take the parent's name as Jenis. Accounts whose
        /// parent row is missing are dropped by the inner join. When TampilkanSemua is true,
        /// DebetOrKredit and VisibleJenisKas are ignored. Otherwise 1 or -1 limits saldonormal to
        /// that value, and any other number applies no saldonormal filter. A null NamaCari throws,
        /// and the exception reaches the caller.
        /// </summary>
        public IList<AkunCariDT> GetCariAkun(string NamaCari, string Kategori, bool VisibleJenisKas, int DebetOrKredit, bool TampilkanSemua)
        {
            List<AkunCariDT> ListData = new List<AkunCariDT>();
            try
            {
                using (FbCommand Cmd = new FbCommand())
                {
                    if (TampilkanSemua)
                    {
                        Cmd.CommandType = System.Data.CommandType.Text;
                        Cmd.Connection = Conn;
                        // An empty NamaCari yields like '%%', which matches every non-null name.
                        Cmd.CommandText = "select a.*,a1.nama as jenis from akun a inner join akun a1 on (a.kodeakuninduk=a1.kode)  where a.levelakun=3 and upper(a.Nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        if (DebetOrKredit == 1)
                        {
                            // With VisibleJenisKas false, only rows whose statuskas is 0 or null
                            // are kept, e.g. a row with statuskas 1 is left out. With true, no
                            // statuskas filter is added.
                            string _StatusKas = VisibleJenisKas ? string.Empty : " and (a.statuskas=0 or a.statuskas is null) ";
                            Cmd.CommandType = System.Data.CommandType.Text;
                            Cmd.Connection = Conn;
                            Cmd.CommandText = "select a.*,a1.nama as jenis from akun a inner join akun a1 on (a.kodeakuninduk=a1.kode)  where a.levelakun=3 and a.saldonormal=1 " + _StatusKas + " and upper(a.Nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' ";
                        }
                        else if (DebetOrKredit == -1)
                        {
                            string _StatusKas = VisibleJenisKas ? string.Empty : " and (a.statuskas=0 or a.statuskas is null) ";
                            Cmd.CommandType = System.Data.CommandType.Text;
                            Cmd.Connection = Conn;
                            Cmd.CommandText = "select a.*,a1.nama as jenis from akun a inner join akun a1 on (a.kodeakuninduk=a1.kode)  where a.levelakun=3 and a.saldonormal=-1 " + _StatusKas + " and upper(a.Nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' ";
                        }
                        else
                        {
                            string _StatusKas = VisibleJenisKas ? string.Empty : " and (a.statuskas=0 or a.statuskas is null) ";
                            Cmd.CommandType = System.Data.CommandType.Text;
                            Cmd.Connection = Conn;
                            Cmd.CommandText = "select a.*,a1.nama as jenis from akun a inner join akun a1 on (a.kodeakuninduk=a1.kode)  where a.levelakun=3 " + _StatusKas + " and upper(a.Nama) like '%" + NamaCari.ToUpper().Replace("'", "''") + "%' ";
                        }
                    }
                    // Columns are read by name whatever the branch. Null values become empty
                    // strings, and Saldo carries SaldoAwal's text form.
                    using (FbDataReader dr = Cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            AkunCariDT Temp = new AkunCariDT();
                            Temp.KodeAkun = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            Temp.NamaAkun = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            Temp.JenisAkun = dr["Jenis"] is DBNull ? string.Empty : dr["Jenis"].ToString();
                            Temp.Saldo = dr["SaldoAwal"] is DBNull ? string.Empty : dr["SaldoAwal"].ToString();
                            ListData.Add(Temp);
                        }
                    }
                }
                return ListData;
            }
            catch (Exception) { throw; }
            return ListData;
        }

        /// <summary>
        /// Dispatches on the exact, case-sensitive command word: "Tambah" adds an account, "Ubah"
        /// changes it and "Hapus" deletes it, each through a stored procedure. Any other word runs
        /// nothing and still returns "Berhasil". Every exception is caught and its message returned
        /// in place of "Berhasil", so callers compare the result string.
        /// </summary>
        public string SimpanAkun(AkunTUHL Obj, string _Perintah)
        {
            string Hasil;
            try
            {
                if (_Perintah == "Tambah")
                {
                    int _KodeStatus = 1;
                    // StatusArusKas comes from the first two characters of KodeAkunInduk: "11" or
                    // "21" give 1, "12" gives 2, "22" or "31" give 3, and anything else gives 1.
                    // For example, parent "1201" gives 2. A null or one-character parent code
                    // makes Substring throw, and the caller receives that message.
                    if (Obj.KodeAkunInduk.Substring(0, 2) == "11" || Obj.KodeAkunInduk.Substring(0, 2) == "21")
                        _KodeStatus = 1;
                    else if (Obj.KodeAkunInduk.Substring(0, 2) == "12")
                        _KodeStatus = 2;
                    else if (Obj.KodeAkunInduk.Substring(0, 2) == "22" || Obj.KodeAkunInduk.Substring(0, 2) == "31")
                        _KodeStatus = 3;
                    else _KodeStatus = 1;

                    using (FbCommand DbCommand = new FbCommand())
                    {
                        DbCommand.CommandType = System.Data.CommandType.Text;
                        DbCommand.Connection = Conn;
                        // Checks for an existing account with the same code first, treating a null
                        // Kode as empty. A hit throws an exception whose message the outer catch
                        // returns, so SimpanAkun never runs for a duplicate.
                        DbCommand.CommandText = "select kode from akun where kode=@KODE ";
                        DbCommand.Parameters.AddWithValue("@KODE", Obj.Kode ?? string.Empty);
                        using (FbDataReader dr = DbCommand.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                throw new Exception("Kode Akun '" + Obj.Kode + "' sudah terdaftar!!");
                            }
                            // The insert runs inside the reader's block, only after Read found no
                            // row.
                            using (FbCommand cmd = Conn.CreateCommand())
                            {
                                cmd.CommandText = "SimpanAkun";
                                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("kode", FbDbType.Char).Value = Obj.Kode;
                                cmd.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = Obj.Nama ?? "";
                                cmd.Parameters.AddWithValue("levelakun", FbDbType.SmallInt).Value = Obj.LevelAkun ?? "";
                                cmd.Parameters.AddWithValue("kodeakuninduk", FbDbType.Char).Value = Obj.KodeAkunInduk;
                                cmd.Parameters.AddWithValue("saldonormal", FbDbType.SmallInt).Value = Obj.SaldoNormal;
                                cmd.Parameters.AddWithValue("klasifikasi", FbDbType.SmallInt).Value = Obj.Klasifikasi;
                                cmd.Parameters.AddWithValue("saldoawal", FbDbType.Numeric).Value = Obj.SaldoAwal;
                                cmd.Parameters.AddWithValue("StatusArusKas", FbDbType.SmallInt).Value = _KodeStatus;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                }
                else if (_Perintah == "Ubah")
                {
                    // Sends the code with name, normal balance, opening balance, active, cash and
                    // change flags, and always an empty kodekas. Parent code and level are not
                    // passed, so this path cannot move an account in the hierarchy.
                    using (FbCommand cmd = Conn.CreateCommand())
                    {
                        cmd.CommandText = "UbahAkun";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("kodeakun", FbDbType.Char).Value = Obj.Kode ?? "";
                        cmd.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = Obj.Nama ?? "";
                        cmd.Parameters.AddWithValue("saldonormal", FbDbType.SmallInt).Value = Obj.SaldoNormal;
                        cmd.Parameters.AddWithValue("SaldoAwal", FbDbType.Numeric).Value = Obj.SaldoAwal;
                        cmd.Parameters.AddWithValue("statusaktif", FbDbType.SmallInt).Value = Obj.StatusAkif;
                        cmd.Parameters.AddWithValue("statuskas", FbDbType.SmallInt).Value = Obj.StatusKas;
                        cmd.Parameters.AddWithValue("kodekas", FbDbType.Char).Value = string.Empty;
                        cmd.Parameters.AddWithValue("statusubah", FbDbType.SmallInt).Value = Obj.StatusUbah;
                        cmd.ExecuteNonQuery();
                    }
                }
                else if (_Perintah == "Hapus")
                {
                    // Only the account code is sent, with null sent as an empty string.
                    using (FbCommand cmd = Conn.CreateCommand())
                    {
                        cmd.CommandText = "HapusAkun";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("kodeakun", FbDbType.Char).Value = Obj.Kode ?? "";
                        cmd.ExecuteNonQuery();
                    }
                }
                // Reached only when the chosen branch, or no branch, finished without an
                // exception.
                Hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                Hasil = ex.Message.ToString();
            }
            return Hasil;
        }

        /// <summary>
        /// Upserts a setting keyed by Keterangan, ignoring case. If no row matches, it inserts one
        /// with the next ID and the given Posisi, which defaults to "1". Otherwise it changes
        /// KODEAKUN on every matching row and leaves POSISI untouched. The existence check and the
        /// write are separate statements. Any exception, including those from the two static
        /// helpers, comes back as the message string.
        /// </summary>
        public string SimpanSettingAkun(string Keterangan, string KodeAkun, string Posisi = "1")
        {
            string Hasil;
            try
            {
                if (GetCekSettingAkun(Keterangan) == false)
                {
                    using (FbCommand fbCommand = Conn.CreateCommand())
                    {
                        fbCommand.CommandText = "INSERT INTO SETTINGAKUN(ID, KODEAKUN, POSISI, KETERANGAN) VALUES (@ID, @KODEAKUN, @POSISI, @KETERANGAN) ";
                        fbCommand.CommandType = System.Data.CommandType.Text;
                        // The ID is the string from GetNewIDSettingAkun, e.g. a current maximum of
                        // 7 gives "8".
                        fbCommand.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = GetNewIDSettingAkun();
                        fbCommand.Parameters.AddWithValue("@KODEAKUN", FbDbType.Char).Value = KodeAkun;
                        fbCommand.Parameters.AddWithValue("@POSISI", FbDbType.Char).Value = Posisi;
                        // The key is stored in the caller's casing, but lookups upper-case both
                        // sides, so "Kas" and "KAS" address the same row.
                        fbCommand.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = Keterangan;
                        fbCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    using (FbCommand fbCommand = Conn.CreateCommand())
                    {
                        fbCommand.CommandText = "UPDATE SETTINGAKUN SET KODEAKUN = @KODEAKUN WHERE (UPPER(KETERANGAN) = @KETERANGAN) ";
                        fbCommand.CommandType = System.Data.CommandType.Text;
                        fbCommand.Parameters.AddWithValue("@KODEAKUN", FbDbType.Char).Value = KodeAkun;
                        // The Posisi argument is not used here, so calling with "2" for an
                        // existing key keeps the stored position.
                        fbCommand.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = Keterangan.ToUpper();
                        fbCommand.ExecuteNonQuery();
                    }
                }
                Hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                Hasil = ex.Message.ToString();
            }
            return Hasil;
        }

        /// <summary>
        /// Returns MAX(ID)+1 as text. On an empty table MAX yields null, so the result is "1". Gaps
        /// are not reused: IDs 1, 2 and 5 give "6". There is no catch, so failures reach the
        /// caller.
        /// </summary>
        public static string GetNewIDSettingAkun()
        {
            string Kode = "1";
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.CommandType = System.Data.CommandType.Text;
                fbCommand.Connection = Conn;
                fbCommand.CommandText = "SELECT MAX(ID) AS ID FROM SETTINGAKUN ";

                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    if (fbDataReader.Read())
                    {
                        Kode = fbDataReader["ID"] is DBNull ? "1" : (int.Parse(fbDataReader["ID"].ToString()) + 1).ToString();
                    }
                }
            }
            return Kode;
        }

        /// <summary>
        /// Returns true when at least one SETTINGAKUN row matches the key after upper-casing both
        /// sides, quoting it as GetKodeAkunSetting does. Exceptions are not caught here.
        /// </summary>
        public static bool GetCekSettingAkun(string Keterangan)
        {
            bool ret = false;
            using (FbCommand fbCommand = new FbCommand())
            {
                fbCommand.CommandType = System.Data.CommandType.Text;
                fbCommand.Connection = Conn;
                fbCommand.CommandText = "SELECT KODEAKUN FROM SETTINGAKUN WHERE UPPER(KETERANGAN)='" + Keterangan.Replace("'", "''").ToUpper() + "' ";

                using (FbDataReader fbDataReader = fbCommand.ExecuteReader())
                {
                    if (fbDataReader.Read())
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns at most one AkunTUHL for an exact code match, or an empty list when the code is
        /// absent or its parent row is missing under the inner join. Null columns fall back to
        /// defaults: LevelAkun "0", SaldoNormal "1", StatusKas "0", SaldoAwal 0 and StatusAkif "1".
        /// Exceptions propagate.
        /// </summary>
        public IList<AkunTUHL> GetDataAkun(string KodeAkun)
        {
            List<AkunTUHL> ListData = new List<AkunTUHL>();
            using (FbCommand Cmd = new FbCommand())
            {
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = Conn;
                Cmd.CommandText = "select a.*,a1.nama as jenis from akun a " +
                                    " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                    " where  a.kode= @KODE " +
                                    "order by a.kode ";
                Cmd.Parameters.AddWithValue("@KODE", KodeAkun ?? string.Empty);
                using (FbDataReader dr = Cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        AkunTUHL Temp = new AkunTUHL();
                        Temp.JenisAkun = dr["Jenis"] is DBNull ? string.Empty : dr["Jenis"].ToString();
                        Temp.KodeAkunInduk = dr["KodeAkunInduk"] is DBNull ? string.Empty : dr["KodeAkunInduk"].ToString();
                        Temp.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                        Temp.LevelAkun = dr["LevelAkun"] is DBNull ? "0" : dr["LevelAkun"].ToString();
                        Temp.SaldoNormal = dr["SaldoNormal"] is DBNull ? "1" : dr["SaldoNormal"].ToString();
                        Temp.StatusKas = dr["StatusKas"] is DBNull ? "0" : dr["StatusKas"].ToString();
                        // The opening balance is parsed from its text form with double.Parse under
                        // the current culture.
                        Temp.SaldoAwal = dr["SaldoAwal"] is DBNull ? 0 : double.Parse(dr["SaldoAwal"].ToString());
                        Temp.StatusAkif = dr["StatusAktif"] is DBNull ? "1" : dr["StatusAktif"].ToString();

                        ListData.Add(Temp);
                    }
                }
            }
            return ListData;
        }

        /// <summary>
        /// Takes the first account whose upper-cased name matches JenisAkun through LIKE, so a
        /// value without wildcards needs an exact name. It builds one PropertiAkun: that account's
        /// code as parent, its first two characters as AkunAwal, the next free four-character
        /// suffix after them, and its normal balance. No match gives an empty list, and a null
        /// JenisAkun throws.
        /// </summary>
        public IList<PropertiAkun> CreateGrupAkun(string JenisAkun)
        {
            List<PropertiAkun> ListData = new List<PropertiAkun>();
            using (FbCommand Cmd = new FbCommand())
            {
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.Connection = Conn;
                Cmd.CommandText = "Select * from Akun where upper(nama) like @NAMA ";
                Cmd.Parameters.AddWithValue("@NAMA", JenisAkun.ToUpper());
                using (FbDataReader dr = Cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        PropertiAkun Temp = new PropertiAkun();
                        Temp.KodeAkunInduk = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                        // A code shorter than two characters makes Substring throw, and the
                        // exception propagates.
                        Temp.AkunAwal = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString().Substring(0, 2);
                        Temp.AkunAkhir = "0100";
                        // The search for a free suffix starts at "0100", so with prefix "11" the
                        // first code probed is "110100".
                        Temp.AkunAkhir = KodeOtomatis(Temp.AkunAwal, Temp.AkunAkhir);
                        Temp.SaldoNormal = dr["SaldoNormal"] is DBNull ? string.Empty : dr["SaldoNormal"].ToString();
                        ListData.Add(Temp);
                    }
                }
            }
            return ListData;
        }

        /// <summary>
        /// Probes AKUN for prefix plus suffix until no row exists and returns that suffix. After
        /// each hit, the two characters at positions 2 and 3 of the combined code are incremented
        /// and padded back to four characters with "00". Example: with prefix "11", if "110100" and
        /// "110200" exist and "110300" does not, the result is "0300". Those positions are the
        /// suffix's first two digits only when the trimmed prefix is two characters long. Past 99
        /// the number grows, e.g. "9900" becomes "10000".
        /// </summary>
        private static string KodeOtomatis(string _AkunAwal, string _AkunAkhir)
        {
            string resulte = _AkunAwal.Trim(), transaksi = _AkunAkhir.Trim(),
                transaksi2 = transaksi, resulte2 = string.Empty;
            bool status = false;

            while (status == false)
            {
                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = System.Data.CommandType.Text;
                    Cmd.Connection = Conn;
                    Cmd.CommandText = "Select * from Akun where kode = @KODE ";
                    Cmd.Parameters.AddWithValue("@KODE", resulte + transaksi2);

                    using (FbDataReader dr = Cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            status = false;

                            resulte2 = resulte + transaksi2;
                            string textswap = resulte2.Substring(2, 2);
                            transaksi2 = (int.Parse(textswap) + 1).ToString("00") + "00";
                            resulte2 = string.Empty;
                        }
                        else
                        {
                            status = true;

                            if (resulte2 != string.Empty)
                            {
                                string tmp = resulte2.Substring(2, 2);
                                transaksi2 = (int.Parse(tmp) + 1).ToString("00") + "00";
                            }
                        }
                    }
                }
            }
            return transaksi2;
        }

        /// <summary>
        /// Lists the names of level-2 accounts ordered by code. Null names become empty strings,
        /// duplicates are kept, and exceptions reach the caller.
        /// </summary>
        public IList<string> GetJenisAkunLvl2()
        {
            List<string> ListData = new List<string>();
            try
            {
                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = System.Data.CommandType.Text;
                    Cmd.Connection = Conn;
                    Cmd.CommandText = "Select nama from Akun where levelakun=2 order by kode";
                    using (FbDataReader dr = Cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string KodeAkun = (dr["Nama"]) is DBNull ? string.Empty : (dr["Nama"]).ToString();
                            ListData.Add(KodeAkun);
                        }
                    }
                }
                return ListData;
            }
            catch (Exception)
            {
                throw;
            }
            return ListData;
        }

        /// <summary>
        /// Looks up an account name by exact code, treating null as empty. A missing row or a null
        /// name gives status "Berhasil" with empty Keterangan. Errors give status "error" with the
        /// message.
        /// </summary>
        public Pesan GetNamaAkun(string KodeAkun)
        {
            Pesan Temp = new Pesan();
            try
            {
                string Nama = @"";
                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = System.Data.CommandType.Text;
                    Cmd.Connection = Conn;
                    Cmd.CommandText = "select a.Nama from akun a " +
                                        " where  a.Kode = @KODE ";
                    Cmd.Parameters.AddWithValue("@KODE", KodeAkun ?? string.Empty);
                    using (FbDataReader dr = Cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                        }
                    }
                }
                Temp.Status = "Berhasil";
                Temp.Keterangan = Nama;
            }
            catch(Exception e)
            {
                Temp.Status = "error";
                Temp.Keterangan = e.Message;
            }
            return Temp;
        }

        /// <summary>
        /// Lists names of accounts with statusaktif 1, in whatever order the database returns them.
        /// Only the exact value "SEMUA" is added as the first entry. Null names become empty
        /// strings through DBNull's ToString.
        /// </summary>
        public IList<string> GetListNamaAkun(string defaultdisplay = "")
        {
            List<string> ListData = new List<string>();
            try
            {
                if (defaultdisplay == "SEMUA")
                {
                    ListData.Add(defaultdisplay);
                }
                string strSQL = "select Nama from akun where statusaktif=1 ";
                using (FbCommand cmd = new FbCommand(strSQL, Conn))
                {
                    using (FbDataReader dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ListData.Add(dataReader["Nama"].ToString());
                        }
                    }
                }
                return ListData;
            }
            catch (Exception)
            {
                throw;
            }
            return ListData;
        }

        /// <summary>
        /// Lists level-1 account names. There is no ORDER BY, so the order is the database's, and
        /// null names become empty strings.
        /// </summary>
        public IList<string> GetJenisAkunLvl1()
        {
            List<string> ListData = new List<string>();
            try
            {
                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = System.Data.CommandType.Text;
                    Cmd.Connection = Conn;
                    Cmd.CommandText = "Select * from akun where levelakun=1 ";
                    using (FbDataReader dr = Cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string KodeAkun = (dr["Nama"]) is DBNull ? string.Empty : (dr["Nama"]).ToString();
                            ListData.Add(KodeAkun);
                        }
                    }
                }
                return ListData;
            }
            catch (Exception)
            {
                throw;
            }
            return ListData;
        }

        /// <summary>
        /// Lists each account named as AKUNPENYESUAIAN on a PENYESUAIANSTOK row with STATUS 1.
        /// DISTINCT applies after upper-casing, so "Kas" and "KAS" collapse into one entry.
        /// References to missing accounts are dropped by the inner join.
        /// </summary>
        public IList<string> GetListAkunPenyesuaian()
        {
            List<string> ListData = new List<string>();
            try
            {
                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.CommandType = System.Data.CommandType.Text;
                    Cmd.Connection = Conn;
                    Cmd.CommandText = "SELECT DISTINCT UPPER(A.NAMA) AS NAMAAKUN FROM PENYESUAIANSTOK PS INNER JOIN AKUN A ON(A.KODE = PS.AKUNPENYESUAIAN) WHERE PS.STATUS = 1 ";
                    using (FbDataReader dr = Cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string NamaAkun = (dr["NAMAAKUN"]) is DBNull ? string.Empty : (dr["NAMAAKUN"]).ToString();
                            ListData.Add(NamaAkun);
                        }
                    }
                }
                return ListData;
            }
            catch (Exception)
            {
                throw;
            }
            return ListData;
        }
    }
}

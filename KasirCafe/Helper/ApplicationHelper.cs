/*
 * Checks credentials against the Firebird tables Muser, HakAkses, JenisUser and MenuAnak, and
 * provides rounding arithmetic for percentage cuts and markups. Every query runs on the shared
 * connection MainProgram.Conn, and the login methods write the session into static MainProgram
 * fields such as KodeUser and HakAkses. The two-argument GetAksesButton reads
 * MainProgram.KodeUser, so Login must store the user code before it asks for the MenuPenjualan
 * view right; the three-argument overload takes the user code as an argument instead. Per-menu
 * rights are flags stored per user type, so all users of one type share them. HitungHelper keeps
 * no state and rounds with Math.Round's default midpoint rule.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EncryptorHelper = CymeNo.Helper.EncryptorHelper;

namespace KasirCafe.Helper
{
    /// <summary>
    /// Each method here builds its command on MainProgram.Conn without opening or closing it, so
    /// the connection must already be open when any of them is called.
    /// </summary>
    public class HakAksesHelper
    {
        /// <summary>
        /// Returns true only when an active user (status 1) matches the name and encrypted
        /// password, has view rights on at least one menu, and may view MenuPenjualan. It throws if
        /// either rights check fails, and returns false when no row matches. On success it fills
        /// MainProgram with the user code, employee, user type, rights list and switch flags, plus
        /// the default kas, gudang and cabang codes and their names.
        /// </summary>
        public static bool Login(string Username, string Password)
        {
            bool isLogin = false;
            string passEnc = Password.Trim();
            // The password is trimmed and then encrypted. The query compares the result with
            // Muser.Pass, so the stored value must come from the same Encrypt call with the same
            // flag.
            string Pass = EncryptorHelper.Encrypt(passEnc, true);
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // The left joins keep users who have no Pegawai row or no HakAkses rows. The inner
                // join drops a user whose idjenisuser has no JenisUser row. The group by is
                // required by the list() aggregate and folds all HakAkses rows of the user type
                // into one row, with their menu ids joined by commas.
                cmd.CommandText = "select muser.kodeuser, muser.kodegudang,"
                    + " Muser.kodecabang, muser.kodekas, muser.kodepegawai, jenisuser.nama as NamaJenisuUser,"
                    + " muser.pass, muser.hakakses, muser.status, muser.statusgudang, muser.statuskas,"
                    + " pegawai.nama as nama, list(IDMENUANAK, ',') as MenuAkses, "
                    + " muser.statusgantitanggal, muser.statushapusitem from Muser left Outer "
                    + " join Pegawai on (Pegawai.kode=Muser.kodepegawai) inner join jenisuser on (jenisuser.id=muser.idjenisuser) left Outer Join HakAkses on (HakAkses.idjenisuser=muser.idjenisuser)"
                    + " where muser.KodeUser=@Username and Pass = @Pass and muser.status=1 "
                    + " group by muser.kodeuser, muser.kodegudang, Muser.kodecabang, muser.kodekas, muser.kodepegawai,"
                    + " muser.idjenisuser, muser.pass, muser.hakakses, muser.status,"
                    + " muser.statusgudang, muser.statuskas, pegawai.nama, jenisuser.nama, muser.statusgantitanggal, muser.statushapusitem ";
                // The user name and encrypted password are passed as parameters rather than
                // written into the SQL text.
                cmd.Parameters.AddWithValue("@Username", Username);
                cmd.Parameters.AddWithValue("@Pass", Pass);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // Only the first row is read. With no match the method returns false and
                    // leaves MainProgram untouched.
                    if (dr.Read())
                    {
                        // The rights list comes from GetHakAses, which keeps only menus whose view
                        // flag is '1'. It does not come from the MenuAkses column of this query.
                        string hakAkses = HakAksesHelper.GetHakAses(Username);
                        if (hakAkses == string.Empty)
                        {
                            throw new Exception("Username belum memiliki hak akses, silahkan setting hak akses terlebih dahulu!!!");
                        }
                        MainProgram.KodePegawai = dr["kodepegawai"] is DBNull ? string.Empty : dr["kodepegawai"].ToString();
                        MainProgram.JenisUser = dr["NamaJenisuUser"] is DBNull ? string.Empty : dr["NamaJenisuUser"].ToString();
                        // KodeUser must be set before the next check, because the two-argument
                        // GetAksesButton looks up rights for MainProgram.KodeUser. If that check
                        // throws, the codes already written here stay in MainProgram.
                        MainProgram.KodeUser = Username;

                        if (!GetAksesButton("MenuPenjualan", BaseTUHL.Lihat))
                            throw new Exception("Maaf, akun anda tidak punya akses ke aplikasi!");
                        // HakAkses is stored only after both rights checks have passed.
                        MainProgram.HakAkses = hakAkses;

                        // Only the text "1" sets one of these flags. Null, "0" or any other value
                        // gives false.
                        MainProgram.GantiKas = dr["statuskas"] is DBNull ? false : dr["statuskas"].ToString() == "1" ? true : false;
                        MainProgram.GantiGudang = dr["statusgudang"] is DBNull ? false : dr["statusgudang"].ToString() == "1" ? true : false;
                        MainProgram.GantiTglTransaksi = dr["statusgantitanggal"] is DBNull ? false : dr["statusgantitanggal"].ToString() == "1" ? true : false;



                        // When kodekas is null, the fallback code KS0001 is used, and the name is
                        // looked up for whichever code results. The gudang and cabang lines below
                        // follow the same pattern with their own fallback codes.
                        MainProgram.DefaultKodeKas = dr["kodekas"] is DBNull ? "KS0001" : dr["kodekas"].ToString();
                        MainProgram.DefaultNamaKas = Dao.KasDao.GetNamaKas(MainProgram.DefaultKodeKas);
                        MainProgram.DefaultKodeGudang = dr["kodegudang"] is DBNull ? "G00001" : dr["kodegudang"].ToString();
                        MainProgram.DefaultNamaGudang = Dao.GudangDao.GetNamaGudang(MainProgram.DefaultKodeGudang);

                        MainProgram.DefaultKodeCabang = dr["kodecabang"] is DBNull ? "PST" : dr["kodecabang"].ToString();
                        MainProgram.DefaultNamaCabang = Dao.CabangDao.GetNamaCabang(MainProgram.DefaultKodeCabang);

                        // JenisUser above becomes empty for a null type name. This field instead
                        // falls back to the text Tidak Diketahui.
                        MainProgram.DefaultNamaJenisUser = dr["NamaJenisuUser"] is DBNull ? "Tidak Diketahui" : dr["NamaJenisuUser"].ToString();

                        // Runs only on a successful match, after all defaults above have been
                        // stored.
                        Dao.BarangDao.GetUpdateListGrupPrinter();
                        isLogin = true;

                    }
                }

            }
            // isLogin stays false unless a row was read and both rights checks passed without
            // throwing.
            return isLogin;
        }


        /// <summary>
        /// Checks the credentials, then checks the view right on the menu named Menu for that user.
        /// Matching credentials replace KodeUser, JenisUser and HakAkses in MainProgram even when
        /// the menu check returns false. The kas, gudang and cabang defaults are left as they were.
        /// </summary>
        public static bool LoginAksesMenu(string Username, string Password, string Menu)
        {
            bool isLogin = false;
            string passEnc = Password.Trim();
            string Pass = EncryptorHelper.Encrypt(passEnc, true);
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = "select muser.kodeuser, muser.kodegudang,"
                    + " Muser.kodecabang, muser.kodekas, muser.kodepegawai, jenisuser.nama as NamaJenisuUser,"
                    + " muser.pass, muser.hakakses, muser.status, muser.statusgudang, muser.statuskas,"
                    + " pegawai.nama as nama, list(IDMENUANAK, ',') as MenuAkses, "
                    + " muser.statusgantitanggal, muser.statushapusitem from Muser left Outer "
                    + " join Pegawai on (Pegawai.kode=Muser.kodepegawai) inner join jenisuser on (jenisuser.id=muser.idjenisuser) left Outer Join HakAkses on (HakAkses.idjenisuser=muser.idjenisuser)"
                    + " where muser.KodeUser=@Username and Pass = @Pass and muser.status=1 "
                    + " group by muser.kodeuser, muser.kodegudang, Muser.kodecabang, muser.kodekas, muser.kodepegawai,"
                    + " muser.idjenisuser, muser.pass, muser.hakakses, muser.status,"
                    + " muser.statusgudang, muser.statuskas, pegawai.nama, jenisuser.nama, muser.statusgantitanggal, muser.statushapusitem ";
                cmd.Parameters.AddWithValue("@Username", Username);
                cmd.Parameters.AddWithValue("@Pass", Pass);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        MainProgram.KodeUser = Username;
                        MainProgram.JenisUser = dr["NamaJenisuUser"] is DBNull ? string.Empty : dr["NamaJenisuUser"].ToString();
                        // Here HakAkses is the MenuAkses column. It lists every HakAkses row of
                        // the user type whatever its view flag, and it is empty when the type has
                        // no rows.
                        MainProgram.HakAkses = dr["MenuAkses"] is DBNull ? string.Empty : dr["MenuAkses"].ToString();
                        // Passes Username explicitly; MainProgram.KodeUser already holds the same
                        // value at this point.
                        isLogin = GetAksesButton(Menu, BaseTUHL.Lihat, Username);
                    }
                }

            }
            return isLogin;
        }

        /// <summary>
        /// Performs the same credential check and the same three MainProgram writes as the overload
        /// above, but with no menu check. Any active user whose name and encrypted password match
        /// gets true.
        /// </summary>
        public static bool LoginAksesMenu(string Username, string Password)
        {
            bool isLogin = false;
            string passEnc = Password.Trim();
            string Pass = EncryptorHelper.Encrypt(passEnc, true);
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = "select muser.kodeuser, muser.kodegudang,"
                    + " Muser.kodecabang, muser.kodekas, muser.kodepegawai, jenisuser.nama as NamaJenisuUser,"
                    + " muser.pass, muser.hakakses, muser.status, muser.statusgudang, muser.statuskas,"
                    + " pegawai.nama as nama, list(IDMENUANAK, ',') as MenuAkses, "
                    + " muser.statusgantitanggal, muser.statushapusitem from Muser left Outer "
                    + " join Pegawai on (Pegawai.kode=Muser.kodepegawai) inner join jenisuser on (jenisuser.id=muser.idjenisuser) left Outer Join HakAkses on (HakAkses.idjenisuser=muser.idjenisuser)"
                    + " where muser.KodeUser=@Username and Pass = @Pass and muser.status=1 "
                    + " group by muser.kodeuser, muser.kodegudang, Muser.kodecabang, muser.kodekas, muser.kodepegawai,"
                    + " muser.idjenisuser, muser.pass, muser.hakakses, muser.status,"
                    + " muser.statusgudang, muser.statuskas, pegawai.nama, jenisuser.nama, muser.statusgantitanggal, muser.statushapusitem ";
                cmd.Parameters.AddWithValue("@Username", Username);
                cmd.Parameters.AddWithValue("@Pass", Pass);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        MainProgram.KodeUser = Username;
                        MainProgram.JenisUser = dr["NamaJenisuUser"] is DBNull ? string.Empty : dr["NamaJenisuUser"].ToString();
                        MainProgram.HakAkses = dr["MenuAkses"] is DBNull ? string.Empty : dr["MenuAkses"].ToString();
                        isLogin = true;
                    }
                }

            }
            return isLogin;
        }


        /// <summary>
        /// Written only by LoginApp in this class. It keeps its previous value when LoginApp finds
        /// no match.
        /// </summary>
        public static string KodePegawai { get; set; }

        /// <summary>
        /// Older login path. It has no trim and no status filter, and inner joins require both a
        /// Pegawai and a Jabatan row, so a user without either one fails. The reader and command
        /// are disposed before returning.
        /// </summary>
        public static bool LoginApp(string UserName, string Password)
        {
            string enCh = EncryptorHelper.Encrypt(Password, true);
            FbDataReader dr = null;
            FbCommand cmd = new FbCommand("select Muser.*,pegawai.nama as nama,jabatan.nama as Jabatan "
                      + " from Muser inner join Pegawai on (Muser.kodepegawai=Pegawai.kode) inner join Jabatan on (Pegawai.IdJabatan=Jabatan.Id) where KodeUser=@UserName and Pass=@Pass", MainProgram.Conn);
            cmd.Parameters.AddWithValue("@UserName", UserName);
            cmd.Parameters.AddWithValue("@Pass", enCh);
            using (cmd)
            using (dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    // Reads the KodePegawai column brought in by Muser.*. Only the first matching
                    // row counts.
                    KodePegawai = dr["KodePegawai"].ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the comma-separated ids of menus whose view flag is '1' for the user's type. It
        /// returns an empty string when there are none or the user code is unknown. Because list()
        /// is an aggregate with no group by, the query yields one row even when nothing matches;
        /// that row holds a null, which becomes the empty string.
        /// </summary>
        private static string GetHakAses(string UserID)
        {
            string hakAkses = string.Empty;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = "select list(idmenuanak, ',') as menuakses from muser inner join jenisuser ju on(ju.id = muser.idjenisuser) "
                 + " inner join hakakses ha on(ha.idjenisuser = muser.idjenisuser) where ha.statuslihat = '1' and muser.kodeuser = @UserID ";
                cmd.Parameters.AddWithValue("@UserID", UserID);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        hakAkses = dr["menuakses"] is DBNull ? string.Empty : dr["menuakses"].ToString();
                    }
                }

                return hakAkses;
            }
        }

        //Get Menu INDUK
        public static string GetIDMenuInduk(EnumMenuInduk @enum)
        {
            switch (@enum)
            {
                case EnumMenuInduk.MenuData:
                    return "1001";
                case EnumMenuInduk.MenuPenjualan:
                    return "1002";
                case EnumMenuInduk.MenuPembelian:
                    return "1003";
                case EnumMenuInduk.MenuKonsinyiasi:
                    return "1004";
                case EnumMenuInduk.MenuPersediaan:
                    return "1005";
                case EnumMenuInduk.MenuKasBank:
                    return "1006";
                case EnumMenuInduk.MenuPenggajian:
                    return "1007";
                case EnumMenuInduk.MenuAkuntansi:
                    return "1008";
                case EnumMenuInduk.MenuPengaturan:
                    return "1009";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// True when the credentials match an active user who has some view rights; throws if the
        /// user has none. False when no active user matches the name and encrypted password.
        /// </summary>
        public static bool LoginAksesGudang(string Username, string Password, EnumEmasMutasiGudang mutasiGudang, object SelectForm)
        {
            bool isLogin = false;
            string passEnc = Password.Trim();
            string Pass = EncryptorHelper.Encrypt(passEnc, true);
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = "select muser.kodeuser, muser.kodegudang,"
                    + " Muser.kodecabang, muser.kodekas, muser.kodepegawai, jenisuser.nama as NamaJenisuUser,"
                    + " muser.pass, muser.hakakses, muser.status, muser.statusgudang, muser.statuskas,"
                    + " pegawai.nama as nama, list(IDMENUANAK, ',') as MenuAkses from Muser left Outer "
                    + " join Pegawai on (Pegawai.kode=Muser.kodepegawai) inner join jenisuser on (jenisuser.id=muser.idjenisuser) left Outer Join HakAkses on (HakAkses.idjenisuser=muser.idjenisuser)"
                    + " where muser.KodeUser=@Username and Pass = @Pass and muser.status=1 "
                    + " group by muser.kodeuser, muser.kodegudang, Muser.kodecabang, muser.kodekas, muser.kodepegawai,"
                    + " muser.idjenisuser, muser.pass, muser.hakakses, muser.status,"
                    + " muser.statusgudang, muser.statuskas, pegawai.nama, jenisuser.nama ";
                cmd.Parameters.AddWithValue("@Username", Username);
                cmd.Parameters.AddWithValue("@Pass", Pass);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // Only the existence of the row and the result of GetHakAses decide the
                    // outcome. Unlike Login, nothing is stored in MainProgram.
                    if (dr.Read())
                    {
                        string hakAkses = HakAksesHelper.GetHakAses(Username);
                        if (hakAkses == string.Empty)
                        {
                            throw new Exception("Username belum memiliki hak akses, silahkan setting hak akses terlebih dahulu!!!");
                        }
                        isLogin = true;
                    }
                }

            }
            return isLogin;
        }

        public static bool GetAksesButton(string NamaMenuAnak, BaseTUHL @base)
        {
            bool hakAkses = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // Both parameters are added before CommandText is chosen. Every branch's query
                // uses the same two names, so this order works for all of them.
                cmd.Parameters.AddWithValue("@KodeUser", MainProgram.KodeUser);
                cmd.Parameters.AddWithValue("@NamaMenuAnak", NamaMenuAnak);

                if (@base == BaseTUHL.Hapus)
                {
                    cmd.CommandText = "SELECT  H.STATUSHAPUS FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        // Only the first row is read. If several MenuAnak ids share this name and
                        // have rows for the type, that first row decides.
                        if (dr.Read())
                        {
                            // Unlike the flags in Login, any non-null text other than "0" counts
                            // as granted. So "1" gives true, while "0" or null gives false.
                            hakAkses = dr["STATUSHAPUS"] is DBNull ? false : dr["STATUSHAPUS"].ToString() == "0" ? false : true;
                        }
                    }
                }
                else if (@base == BaseTUHL.Lihat)
                {
                    cmd.CommandText = "SELECT  H.STATUSLIHAT FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            hakAkses = dr["STATUSLIHAT"] is DBNull ? false : dr["STATUSLIHAT"].ToString() == "0" ? false : true;
                        }
                    }
                }
                else if (@base == BaseTUHL.Ubah)
                {
                    cmd.CommandText = "SELECT  H.STATUSUBAH FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            hakAkses = dr["STATUSUBAH"] is DBNull ? false : dr["STATUSUBAH"].ToString() == "0" ? false : true;
                        }
                    }
                }
                else if (@base == BaseTUHL.Tambah)
                {
                    cmd.CommandText = "SELECT  H.STATUSTAMBAH FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            hakAkses = dr["STATUSTAMBAH"] is DBNull ? false : dr["STATUSTAMBAH"].ToString() == "0" ? false : true;
                        }
                    }
                }
            }
            return hakAkses;
        }
        /// <summary>
        /// Performs the same lookup as the two-argument overload, but for the KodeUser passed in
        /// rather than MainProgram.KodeUser. This lets it check a user other than the one stored in
        /// the session, as LoginAksesMenu does.
        /// </summary>
        public static bool GetAksesButton(string NamaMenuAnak, BaseTUHL @base,string KodeUser)
        {
            bool hakAkses = false;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.Parameters.AddWithValue("@KodeUser", KodeUser);
                cmd.Parameters.AddWithValue("@NamaMenuAnak", NamaMenuAnak);

                if (@base == BaseTUHL.Hapus)
                {
                    cmd.CommandText = "SELECT  H.STATUSHAPUS FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            hakAkses = dr["STATUSHAPUS"] is DBNull ? false : dr["STATUSHAPUS"].ToString() == "0" ? false : true;
                        }
                    }
                }
                else if (@base == BaseTUHL.Lihat)
                {
                    cmd.CommandText = "SELECT  H.STATUSLIHAT FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            hakAkses = dr["STATUSLIHAT"] is DBNull ? false : dr["STATUSLIHAT"].ToString() == "0" ? false : true;
                        }
                    }
                }
                else if (@base == BaseTUHL.Ubah)
                {
                    cmd.CommandText = "SELECT  H.STATUSUBAH FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            hakAkses = dr["STATUSUBAH"] is DBNull ? false : dr["STATUSUBAH"].ToString() == "0" ? false : true;
                        }
                    }
                }
                else if (@base == BaseTUHL.Tambah)
                {
                    cmd.CommandText = "SELECT  H.STATUSTAMBAH FROM HAKAKSES H INNER JOIN JENISUSER JU ON(JU.ID = H.IDJENISUSER) INNER JOIN MENUANAK MA ON(MA.ID = H.IDMENUANAK) "
                                     + " WHERE JU.ID IN(SELECT MUSER.IDJENISUSER FROM MUSER WHERE MUSER.KODEUSER= @KodeUser) "
                                     + " AND H.IDMENUANAK IN(SELECT ID FROM MENUANAK WHERE MENUANAK.NAMA= @NamaMenuAnak) ";
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {

                        if (dr.Read())
                        {
                            hakAkses = dr["STATUSTAMBAH"] is DBNull ? false : dr["STATUSTAMBAH"].ToString() == "0" ? false : true;
                        }
                    }
                }
            }
            return hakAkses;
        }
    }

    /// <summary>
    /// Works in double throughout. Math.Round is used with its default midpoint rule, which sends
    /// an exact .5 to the nearest even number, so 2.5 becomes 2 and 7.5 becomes 8.
    /// </summary>
    public class HitungHelper
    {
        /// <summary>
        /// Subtracts Persen percent of Rupiah, rounding only the cut to a whole number before
        /// subtracting. Example: Persen 10 and Rupiah 15005 give a cut of 1500.5, which rounds to
        /// 1500, so the result is 13505. Persen 0 returns Rupiah as given, unrounded.
        /// </summary>
        public static double DiskonRupiahMin(double Persen, double Rupiah)
        {
            double Total = 0;
            if (Persen == 0)
                return Rupiah;
            double DiskonPersen = Math.Round(Rupiah * (Persen / 100), 0);
            Total = Rupiah - DiskonPersen;
            return Total;
        }

        /// <summary>
        /// Returns only the discount amount. With Persen 0 it returns 0.
        /// </summary>
        public static double DiskonRupiahFull(double Persen, double Rupiah)
        {
            double Total = 0;
            if (Persen == 0)
                return Total;
            // Example: Persen 12.5 and Rupiah 2000 give 250.
            double DiskonPersen = Math.Round(Rupiah * (Persen / 100), 0);
            Total = DiskonPersen;
            return Total;
        }

        /// <summary>
        /// Adds Persen percent of Rupiah, rounding the increase to a whole number first. Example:
        /// Persen 10 and Rupiah 2500 give 250, so the result is 2750. Persen 0 returns Rupiah
        /// unchanged.
        /// </summary>
        public static double DiskonRupiahPlus(double Persen, double Rupiah)
        {
            double Total = 0;
            if (Persen == 0)
                return Rupiah;
            double DiskonPersen = Math.Round(Rupiah * (Persen / 100), 0);
            Total = Rupiah + DiskonPersen;
            return Total;
        }

        /// <summary>
        /// Expresses DiskonRp as a percentage of Harga, rounded to DecimalPlace digits. Example:
        /// DiskonRp 1000 and Harga 3000 give 33.333..., returned as 33.33 with the default of 2. A
        /// zero or negative DiskonRp returns 0 before any division.
        /// </summary>
        public static double DiskonPersen(double DiskonRp, double Harga, int DecimalPlace = 2)
        {
            double Persen = 0;
            if ((DiskonRp == 0) | (DiskonRp < 0))
                return Persen;
            double Total = Math.Round((DiskonRp / Harga) * 100, DecimalPlace);
            Persen = Total;
            return Persen;
        }

        /// <summary>
        /// Divides and rounds to a whole number. A Value2 of 0 returns 0 instead of dividing.
        /// Example: 5 and 2 give 2.5, which rounds to 2.
        /// </summary>
        public static double Pembagian(double Value1, double Value2)
        {
            double Total = 0;
            if (Value2 == 0)
                return Total;
            Total = Math.Round(Value1 / Value2, 0);
            return Total;
        }

        /// <summary>
        /// Multiplies and rounds to a whole number. Example: 2.5 and 3 give 7.5, which rounds to 8.
        /// A zero Value2 returns 0 without multiplying.
        /// </summary>
        public static double Perkalian(double Value1, double Value2)
        {
            double Total = 0;
            if (Value2 == 0)
                return Total;
            Total = Math.Round(Value1 * Value2, 0);
            return Total;
        }

        /// <summary>
        /// A zero Value2 returns Value1, rounded.
        /// </summary>
        public static double Penjumlahan(double Value1, double Value2)
        {
            double Total = 0;
            if (Value2 == 0)
                return Math.Round(Value1, 0);
            // Example: 10.5 and 2 give 12.5, which rounds to 12.
            Total = Math.Round(Value1 + Value2, 0);
            return Total;
        }

        /// <summary>
        /// A zero Value2 returns Value1, rounded.
        /// </summary>
        public static double Pengurangan(double Value1, double Value2)
        {
            double Total = 0;
            if (Value2 == 0)
                return Math.Round(Value1, 0);
            // Example: 7.5 and 2 give 5.5, which rounds to 6.
            Total = Math.Round(Value1 - Value2, 0);
            return Total;
        }

        /// <summary>
        /// Returns the minutes from Nilai1 to Nilai2 using the Visual Basic DateDiff, so the result
        /// is negative when Nilai2 is earlier. Example: 09:15 to 10:00 on the same day gives 45.
        /// </summary>
        public static long HitungSelisihMenit(DateTime Nilai1, DateTime Nilai2)
        {
            long Total = 0;
            Total = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, Nilai1, Nilai2, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
            return Total;
        }
    }
}

/*
 * Reads and maintains a chart of accounts stored in the akun table, where each row points to its
 * parent through kodeakuninduk, to form up to three levels. It also reads and writes SETTINGAKUN
 * rows that map a description to an account code, and checks detailjurnal for accounts already
 * used in journals. A new account is built in two steps: CreateGrupAkun or CreateGrupAkunKasBank
 * looks up the parent by name and computes the next free code, then SimpanAkun inserts it through
 * a stored procedure. Editing and deleting also go through SimpanAkun, and GetCekAkunHapusNonaktif
 * guards deletion and deactivation. GetAkunAll also fills the static SaldoDebet and SaldoKredit
 * totals, which callers read after that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper.Model;
using MobileService.Model.Entity;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// All members are static and every query runs on the shared MainProgram.Conn; none of them
    /// opens or closes that connection, so it must already be open before any call.
    /// </summary>
    public class AkunDao
    {
        /// <summary>
        /// Sum of the opening balances of level-3 accounts with SaldoNormal 1 that the last
        /// GetAkunAll call read; it is reset at the start of each call and shared by every caller.
        /// </summary>
        public static double SaldoDebet;
        /// <summary>
        /// Sum of the opening balances of level-3 accounts whose SaldoNormal is anything other than
        /// 1, built by the last GetAkunAll call in the same way as SaldoDebet.
        /// </summary>
        public static double SaldoKredit;

        /// <summary>
        /// Returns accounts as display rows in Kode order, numbered from 1, and recomputes the
        /// static totals as a side effect. Each row joins its parent (jenis) and grandparent
        /// (kategori) with inner joins, so an account lacking two ancestor rows is left out.
        /// </summary>
        public static List<AkunDT> GetAkunAll(string Kategori, string NamaCari, bool StatusNonAktif, EnumPencarianSort sort)
        {
            // The totals are static, so they must be cleared here; otherwise a second call would
            // add onto the first call's sums.
            SaldoDebet = 0;
            SaldoKredit = 0;

            var Akuns = new List<AkunDT>();
            int urut = 0;

            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                // StatusNonAktif true selects the inactive accounts (statusaktif=0); false selects
                // the active ones (statusaktif=1).
                if (StatusNonAktif)
                {
                    // The category value "SEMUA" drops the category condition. Any other value is
                    // compared with the grandparent's upper-cased name with no wildcards added, so
                    // it has to match the whole name, ignoring case.
                    if (Kategori == "SEMUA")
                        cmm.CommandText = "select a.*,a1.nama as jenis,a2.nama as kategori " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " inner join akun a2 on (a1.kodeakuninduk=a2.kode) " +
                                                " where  a.statusaktif=0 and Upper(a.nama) like @NamaCari order by" + SortFilter("KODE", sort);
                    else
                        cmm.CommandText = "select a.*,a1.nama as jenis,a2.nama as kategori " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " inner join akun a2 on (a1.kodeakuninduk=a2.kode) " +
                                                " where  a.statusaktif=0 and Upper(a2.nama) like @Kategori and Upper(a.nama) like @NamaCari  order by" + SortFilter("KODE", sort);
                }
                else
                {
                    if (Kategori == "SEMUA")
                        cmm.CommandText = "select a.*,a1.nama as jenis,a2.nama as kategori " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " inner join akun a2 on (a1.kodeakuninduk=a2.kode) " +
                                                " where  a.statusaktif=1 and Upper(a.nama) like @NamaCari  order by" + SortFilter("KODE", sort);
                    else
                        cmm.CommandText = "select a.*,a1.nama as jenis,a2.nama as kategori " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " inner join akun a2 on (a1.kodeakuninduk=a2.kode) " +
                                                " where  a.statusaktif=1 and Upper(a2.nama) like @Kategori and Upper(a.nama) like @NamaCari order by" + SortFilter("KODE", sort);
                }
                // The search name is wrapped in % on both sides and upper-cased, so "kopi" finds
                // "ES KOPI SUSU". An empty name gives "%%", which matches every non-null name.
                cmm.Parameters.AddWithValue("@NamaCari", "%" + NamaCari.ToUpper() + "%");
                // @Kategori is only added when the SQL text uses it, which keeps the parameters in
                // step with the four query variants chosen above.
                if (Kategori != "SEMUA")
                    cmm.Parameters.AddWithValue("@Kategori", Kategori.ToUpper());

                using (var rs = cmm.ExecuteReader())
                    while (rs.Read())
                    {
                        // urut counts every row read, including level-1 and level-2 rows, so No is
                        // the row's position in the list.
                        urut++;
                        var Akun = new AkunDT();
                        Akun.No = urut;
                        // Rows whose LevelAkun is not 1, 2 or 3 (null reads as 0) match no branch
                        // below and keep only No and KodeAkun.
                        var LevelAkun = rs["LevelAkun"] is DBNull ? 0 : Double.Parse(rs["LevelAkun"].ToString());
                        Akun.KodeAkun = rs["Kode"] is DBNull ? string.Empty : rs["Kode"].ToString();

                        // Only level-3 rows carry balances; levels 1 and 2 get empty debit and
                        // credit strings.
                        if (LevelAkun == 1)
                        {
                            Akun.NamaAkun = rs["Nama"] is DBNull ? string.Empty : rs["Nama"].ToString();
                            Akun.SaldoDebet = string.Empty;
                            Akun.SaldoKredit = string.Empty;
                        }
                        else if (LevelAkun == 2)
                        {
                            // Level 2 names get six leading spaces and level 3 names get ten, so a
                            // grid shows the hierarchy by indentation.
                            Akun.NamaAkun = rs["Nama"] is DBNull ? string.Empty : "      " + rs["Nama"].ToString();
                            Akun.SaldoDebet = string.Empty;
                            Akun.SaldoKredit = string.Empty;
                        }
                        else if (LevelAkun == 3)
                        {

                            Akun.NamaAkun = rs["Nama"] is DBNull ? string.Empty : "          " + rs["Nama"].ToString();
                            // A null SaldoNormal reads as 0, which sends the account to the credit
                            // side below.
                            var cekSaldoNormal = rs["SaldoNormal"] is DBNull ? 0 : double.Parse(rs["SaldoNormal"].ToString());
                            if (cekSaldoNormal == 1)
                            {
                                // DBNull.ToString() gives an empty string, so a null opening
                                // balance lands in this branch. It shows "?" on the normal side
                                // and adds nothing to the totals.
                                if (string.IsNullOrEmpty(rs["SaldoAwal"].ToString()))
                                {
                                    Akun.SaldoDebet = "?";
                                    Akun.SaldoKredit = "-";
                                }
                                else
                                {
                                    Akun.SaldoDebet = rs["SaldoAwal"] is DBNull ? "0" : NumberHelper.Separator(rs["SaldoAwal"].ToString());
                                    Akun.SaldoKredit = "-";
                                    // Example: debit-normal accounts holding 1000 and 2500 leave
                                    // SaldoDebet at 3500 after the loop.
                                    SaldoDebet += rs["SaldoAwal"] is DBNull ? 0 : double.Parse(rs["SaldoAwal"].ToString());
                                }
                                
                            }
                            else
                            {
                                // The credit side mirrors the debit branch: a null balance shows
                                // "?" in the credit column and "-" in the debit column.
                                if (string.IsNullOrEmpty(rs["SaldoAwal"].ToString()))
                                {
                                    Akun.SaldoDebet = "-";
                                    Akun.SaldoKredit = "?";
                                }
                                else
                                {
                                    Akun.SaldoDebet = "-";
                                    Akun.SaldoKredit = rs["SaldoAwal"] is DBNull ? "0" : NumberHelper.Separator(rs["SaldoAwal"].ToString());
                                    // Example: credit-normal accounts holding 700 and 300 leave
                                    // SaldoKredit at 1000.
                                    SaldoKredit += rs["SaldoAwal"] is DBNull ? 0 : double.Parse(rs["SaldoAwal"].ToString());
                                }
                            }

                        }

                        Akuns.Add(Akun);
                    }
            }

            return Akuns;
        }
        /// <summary>
        /// Builds the ORDER BY tail. Both branches return the same text, so every SortBy value
        /// sorts by Kode; only the direction varies.
        /// </summary>
        static string SortFilter(string SortBy, EnumPencarianSort pencarianSort)
        {
            // Only Descending gives "desc"; every other enum value gives "asc".
            string _sort = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "KODE":
                    // The leading space is needed because the callers' SQL ends in "order by" with
                    // no trailing space.
                    return " Kode "+ _sort;
                default:
                    return " Kode "+ _sort;
            }
        }
        /// <summary>
        /// Returns the names of all level-2 accounts in Kode order, with an empty string in place
        /// of a null name.
        /// </summary>
        public static List<string> GetJenisAkunLvl2()
        {
            var Akuns = new List<string>();

            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "Select nama from Akun where levelakun=2 order by kode";
                using (var rs = cmm.ExecuteReader())
                    while (rs.Read())
                    {
                        var JenisAkun = rs["Nama"] is DBNull ? string.Empty : rs["Nama"].ToString();
                        Akuns.Add(JenisAkun);
                    }
            }
            return Akuns;
        }

        /// <summary>
        /// Returns the names of level-1 accounts. The query has no ORDER BY, so the order is
        /// whatever the database returns.
        /// </summary>
        public static List<string> GetJenisAkunLvl1()
        {
            var Akuns = new List<string>();

            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "Select * from akun where levelakun=1 ";
                using (var rs = cmm.ExecuteReader())
                    while (rs.Read())
                    {
                        var JenisAkun = rs["Nama"] is DBNull ? string.Empty : rs["Nama"].ToString();
                        Akuns.Add(JenisAkun);
                    }
            }
            return Akuns;
        }

        /// <summary>
        /// Maps an item status and an account role to a fixed account code. Barang and Paket share
        /// the same mapping. Jasa maps only "Pendapatan" and returns null for the other four known
        /// roles. An unknown role or status falls through to an empty string, so callers can tell
        /// null and empty apart.
        /// </summary>
        public static string DefaultAkunBarang(BaseStatusJBarang StatusBarang, string JenisAkun)
        {
            var result = string.Empty;
            if (StatusBarang == BaseStatusJBarang.Barang)
            {
                switch (JenisAkun)
                {
                    case "Persediaan":
                        return "110500";
                    case "HPP":
                        return "510100";
                    case "Pendapatan":
                        return "420100";
                    case "Retur Penjualan":
                        return "420300";
                    case "Retur Pembelian":
                        return "110500";
                }
            }
            else if (StatusBarang == BaseStatusJBarang.Jasa)
            {
                switch (JenisAkun)
                {
                    case "Persediaan":
                        return null;
                    case "HPP":
                        return null;
                    case "Pendapatan":
                        return "420100";
                    case "Retur Penjualan":
                        return null;
                    case "Retur Pembelian":
                        return null;
                }
            }
            else if (StatusBarang == BaseStatusJBarang.Paket)
            {
                switch (JenisAkun)
                {
                    case "Persediaan":
                        return "110500";
                    case "HPP":
                        return "510100";
                    case "Pendapatan":
                        return "420100";
                    case "Retur Penjualan":
                        return "420300";
                    case "Retur Pembelian":
                        return "110500";
                }
            }
            // Reached only when no case above matched, for example JenisAkun "Diskon" with any
            // status.
            return result;

        }

        /// <summary>
        /// Looks up the parent account by name and proposes the next child code under it. The list
        /// holds at most one entry, because only the first matching row is read. It is empty when
        /// no account matches.
        /// </summary>
        public static List<PropertiAkun> CreateGrupAkun(string JenisAkun)
        {
            var items10 = new List<PropertiAkun>();
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                // LIKE is used without added wildcards, so this behaves as a case-insensitive
                // whole-name match unless JenisAkun itself contains % or _.
                cmm.CommandText = "Select * from Akun where upper(nama) like @JenisAkun ";
                cmm.Parameters.AddWithValue("@JenisAkun", JenisAkun.ToUpper());
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        PropertiAkun item10 = new PropertiAkun();
                        item10.KodeAkunInduk = rs["Kode"] is DBNull ? string.Empty : rs["Kode"].ToString();
                        // The new code takes the first two characters of the parent's code as its
                        // prefix; a parent code shorter than two characters makes Substring throw.
                        item10.AkunAwal = rs["Kode"] is DBNull ? string.Empty : rs["Kode"].ToString().Substring(0, 2);
                        // "0100" is the first suffix tried; KodeOtomatis replaces it with the
                        // first free one.
                        item10.AkunAkhir = "0100";
                        item10.AkunAkhir = KodeOtomatis(item10.AkunAwal, item10.AkunAkhir);
                        item10.SaldoNormal = rs["SaldoNormal"] is DBNull ? string.Empty : rs["SaldoNormal"].ToString();
                        items10.Add(item10);
                    }
            }

            return items10;
        }

        /// <summary>
        /// Returns only the four-character suffix, not the full code, by probing prefix+suffix one
        /// query at a time until a code is free. The suffix steps through 0100, 0200, 0300 and so
        /// on. Example: with prefix "11" and accounts 110100 and 110200 present, it probes 110100,
        /// 110200 and 110300 and returns "0300".
        /// </summary>
        static string KodeOtomatis(string _AkunAwal, string _AkunAkhir)
        {
            string _akunAwal = _AkunAwal.Trim();
            string _akunAkhir = _AkunAkhir.Trim();
            string _kodeAkunOtomatis = _akunAkhir;
            string _resultAkunTerakhir = string.Empty;
            bool _continue = false;
            // One query runs per pass, so the number of round trips grows with the number of taken
            // codes in the sequence.
            while (_continue == false)
            {
                using (FbCommand cmm = new FbCommand())
                {
                    cmm.CommandType = CommandType.Text;
                    cmm.Connection = MainProgram.Conn;
                    cmm.CommandText = "Select * from Akun where kode = @Kode ";
                    cmm.Parameters.AddWithValue("@Kode", _akunAwal + _kodeAkunOtomatis);
                    using (var rs = cmm.ExecuteReader())
                        if (rs.Read())
                        {
                            _continue = false;
                            _resultAkunTerakhir = _akunAwal + _kodeAkunOtomatis;
                            var resulttest = _resultAkunTerakhir.Substring(2, 2);
                            // The two digits after the prefix are incremented and "00" is
                            // appended. Example: taken code "110300" gives "03", then 4, then the
                            // next suffix "0400".
                            _kodeAkunOtomatis = (Int32.Parse(resulttest) + 01).ToString("00") + "00";
                            _resultAkunTerakhir = string.Empty;
                        }
                        else
                        {
                            // The first code not found ends the loop; the suffix being probed at
                            // that point is the result.
                            _continue = true;
                            if (_resultAkunTerakhir != string.Empty)
                            {
                                var resulttest = _resultAkunTerakhir.Substring(2, 2);
                                _kodeAkunOtomatis = (Int32.Parse(resulttest) + 01).ToString("00") + "00";
                            }
                        }

                }
            }
            return _kodeAkunOtomatis;
        }

        /// <summary>
        /// Same lookup as CreateGrupAkun, but the child code is built for the cash/bank scheme.
        /// JenisKas picks the two middle digits, and KodeOtomatisKasBank returns a full
        /// six-character code rather than a suffix.
        /// </summary>
        public static List<PropertiAkun> CreateGrupAkunKasBank(string JenisAkun, string JenisKas)
        {
            var items10 = new List<PropertiAkun>();
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "Select * from Akun where upper(nama) like @JenisAkun ";
                cmm.Parameters.AddWithValue("@JenisAkun", JenisAkun.ToUpper());
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        PropertiAkun item10 = new PropertiAkun();
                        item10.KodeAkunInduk = rs["Kode"] is DBNull ? string.Empty : rs["Kode"].ToString();
                        item10.AkunAwal = rs["Kode"] is DBNull ? string.Empty : rs["Kode"].ToString().Substring(0, 2);
                        // "KAS" in any case gives "01"; any other value, including an empty one,
                        // gives "02".
                        item10.AkunAkhir = JenisKas.ToUpper() == "KAS" ? "01" : "02";
                        item10.AkunAkhir = KodeOtomatisKasBank(item10.AkunAwal, item10.AkunAkhir);
                        item10.SaldoNormal = rs["SaldoNormal"] is DBNull ? string.Empty : rs["SaldoNormal"].ToString();
                        items10.Add(item10);
                    }
            }

            return items10;
        }

        /// <summary>
        /// Finds the highest existing code that starts with the four-character prefix+group, and
        /// adds one to its last two digits. Example: prefix "11", group "01", existing 110101 and
        /// 110102; MAX is 110102, RIGHT gives "02", and the result is "110103".
        /// </summary>
        static string KodeOtomatisKasBank(string _AkunAwal, string _AkunAkhir)
        {
            string _akunAwal = _AkunAwal.Trim();
            string _akunAkhir = _AkunAkhir.Trim();
            // The default code ends in "00" and is returned when no account has this
            // four-character start yet.
            string _kodeAkunOtomatis = _akunAwal + _akunAkhir + "00";
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "Select RIGHT (MAX(Kode), 2) from Akun where LEFT(kode, 4) = @KodeAwal ";
                cmm.Parameters.AddWithValue("@KodeAwal", _akunAwal + _akunAkhir);
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        var resulttest = rs[0].ToString();
                        // MAX over no rows yields NULL, and DBNull.ToString() is empty, so the
                        // default "...00" code stays in place.
                        if (resulttest != string.Empty)
                        {
                            // The increment is formatted with two digits, so 9 becomes "09". 100
                            // would print three digits and make the code seven characters long.
                            var result = int.Parse(resulttest) + 1;
                            _kodeAkunOtomatis = _akunAwal + _akunAkhir + result.ToString("00");
                        }
                        return _kodeAkunOtomatis;
                    }
            }
            return _kodeAkunOtomatis;
        }

        /// <summary>
        /// Dispatches on the command: Tambah inserts through the SimpanAkun procedure after a
        /// duplicate check, Ubah calls UbahAkun, and Hapus calls HapusAkun with only the code. Any
        /// other command value does nothing.
        /// </summary>
        public static void SimpanAkun(AkunTUHL Obj, BaseTUHL _Perintah)
        {
            if (_Perintah == BaseTUHL.Tambah)
            {
                int Status = 1;
                // The value sent as StatusArusKas depends on the parent code's first two
                // characters: "11" or "21" give 1, "12" gives 2, "22" or "31" give 3, and anything
                // else gives 1. KodeAkunInduk must have at least two characters, or Substring
                // throws.
                if (Obj.KodeAkunInduk.Substring(0, 2) == "11" || Obj.KodeAkunInduk.Substring(0, 2) == "21")
                    Status = 1;
                else if (Obj.KodeAkunInduk.Substring(0, 2) == "12")
                    Status = 2;
                else if (Obj.KodeAkunInduk.Substring(0, 2) == "22" || Obj.KodeAkunInduk.Substring(0, 2) == "31")
                    Status = 3;
                else
                    Status = 1;

                using (FbCommand cmd5 = new FbCommand())
                {
                    cmd5.CommandType = CommandType.Text;
                    cmd5.Connection = MainProgram.Conn;
                    cmd5.CommandText = "select kode from akun where kode=@Kode ";
                    // A null Kode is looked up as an empty string, so the duplicate check still
                    // runs.
                    cmd5.Parameters.AddWithValue("@Kode", Obj.Kode ?? string.Empty);
                    using (var rd5 = cmd5.ExecuteReader())
                    {
                        if (rd5.Read())
                        {
                            // A duplicate code stops the insert with a message before the stored
                            // procedure is called, so nothing is written.
                            throw new Exception("Kode Akun '" + Obj.Kode + "' sudah terdaftar!!");
                        }

                        using (FbCommand cmm = MainProgram.Conn.CreateCommand())
                        {
                            cmm.CommandText = "SimpanAkun";
                            cmm.CommandType = CommandType.StoredProcedure;
                            cmm.Parameters.AddWithValue("kode", FbDbType.Char).Value = Obj.Kode;
                            cmm.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = Obj.Nama;
                            cmm.Parameters.AddWithValue("levelakun", FbDbType.SmallInt).Value = Obj.LevelAkun;
                            cmm.Parameters.AddWithValue("kodeakuninduk", FbDbType.Char).Value = Obj.KodeAkunInduk;
                            cmm.Parameters.AddWithValue("saldonormal", FbDbType.SmallInt).Value = Obj.SaldoNormal;
                            cmm.Parameters.AddWithValue("klasifikasi", FbDbType.SmallInt).Value = Obj.Klasifikasi;
                            cmm.Parameters.AddWithValue("saldoawal", FbDbType.Numeric).Value = Obj.SaldoAwal;
                            cmm.Parameters.AddWithValue("StatusArusKas", FbDbType.SmallInt).Value = Status;
                            cmm.ExecuteNonQuery();
                        }

                    }

                }

            }
            else if (_Perintah == BaseTUHL.Ubah)
            {
                // UbahAkun receives name, normal side, opening balance, active flag and kas
                // status. The code's level and parent are not passed, so they cannot be changed
                // through this path.
                using (FbCommand cmm = MainProgram.Conn.CreateCommand())
                {
                    cmm.CommandText = "UbahAkun";
                    cmm.CommandType = CommandType.StoredProcedure;
                    cmm.Parameters.AddWithValue("kodeakun", FbDbType.Char).Value = Obj.Kode;
                    cmm.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = Obj.Nama;
                    cmm.Parameters.AddWithValue("saldonormal", FbDbType.SmallInt).Value = Obj.SaldoNormal;
                    cmm.Parameters.AddWithValue("SaldoAwal", FbDbType.Numeric).Value = Obj.SaldoAwal;
                    cmm.Parameters.AddWithValue("statusaktif", FbDbType.SmallInt).Value = Obj.StatusAkif;
                    cmm.Parameters.AddWithValue("statuskas", FbDbType.SmallInt).Value = Obj.StatusKas;
                    // kodekas is always sent empty from here.
                    cmm.Parameters.AddWithValue("kodekas", FbDbType.Char).Value = string.Empty;
                    cmm.Parameters.AddWithValue("statusubah", FbDbType.SmallInt).Value = Obj.StatusUbah;
                    cmm.ExecuteNonQuery();
                }
            }
            else if (_Perintah == BaseTUHL.Hapus)
            {
                // Deletion does not check usage here; callers run GetCekAkunHapusNonaktif first to
                // get the refusal messages.
                using (FbCommand cmm = MainProgram.Conn.CreateCommand())
                {
                    cmm.CommandText = "HapusAkun";
                    cmm.CommandType = CommandType.StoredProcedure;
                    cmm.Parameters.AddWithValue("kodeakun", FbDbType.Char).Value = Obj.Kode;
                    cmm.ExecuteNonQuery();
                }

            }

        }

        /// <summary>
        /// Returns zero or one account with its parent's name as JenisAkun. The inner join means an
        /// account without a parent row is not found.
        /// </summary>
        public static List<AkunTUHL> GetDataAkun(string KodeAkun)
        {
            var items10 = new List<AkunTUHL>();
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "select a.*,a1.nama as jenis " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " where  a.kode= @KodeAkun order by a.kode ";
                cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        AkunTUHL item10 = new AkunTUHL();
                        item10.JenisAkun = rs["Jenis"] is DBNull ? string.Empty : rs["Jenis"].ToString();
                        item10.KodeAkunInduk = rs["KodeAkunInduk"] is DBNull ? string.Empty : rs["KodeAkunInduk"].ToString();
                        item10.Nama = rs["Nama"] is DBNull ? string.Empty : rs["Nama"].ToString();
                        // Null columns fall back to defaults: LevelAkun "0", SaldoNormal "1",
                        // StatusKas "0", SaldoAwal 0 and StatusAktif "1".
                        item10.LevelAkun = rs["LevelAkun"] is DBNull ? "0" : rs["LevelAkun"].ToString();
                        item10.SaldoNormal = rs["SaldoNormal"] is DBNull ? "1" : rs["SaldoNormal"].ToString();
                        item10.StatusKas = rs["StatusKas"] is DBNull ? "0" : rs["StatusKas"].ToString();
                        item10.SaldoAwal = rs["SaldoAwal"] is DBNull ? 0 : double.Parse(rs["SaldoAwal"].ToString());
                        item10.StatusAkif = rs["StatusAktif"] is DBNull ? "1" : rs["StatusAktif"].ToString();
                        items10.Add(item10);
                    }
            }

            return items10;
        }

        /// <summary>
        /// Returns the code of the first account whose name equals NamaAkun ignoring case, or an
        /// empty string when none matches.
        /// </summary>
        public static string GetKodeAkun(string NamaAkun)
        {
            var result = string.Empty;
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "select a.Kode from akun a " +
                                                "  where  upper(a.Nama) = @NamaAkun ";
                cmm.Parameters.AddWithValue("@NamaAkun", NamaAkun.ToUpper());
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = rs["Kode"] is DBNull ? string.Empty : rs["Kode"].ToString();
                    }
            }
            return result;
        }

        /// <summary>
        /// Returns the name for an exact code match, or an empty string when the code is not found
        /// or its name is null.
        /// </summary>
        public static string GetNamaAkun(string KodeAkun)
        {
            var result = string.Empty;
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "select a.Nama from akun a " +
                                                "  where  a.Kode = @KodeAkun ";
                cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = rs["Nama"] is DBNull ? string.Empty : rs["Nama"].ToString();
                    }
            }
            return result;
        }

        /// <summary>
        /// True when at least one detailjurnal row references the account code; reading stops at
        /// the first row.
        /// </summary>
        public static bool GetAkunTransaksi(string KodeAkun)
        {
            var result = false;
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "select * from detailjurnal where kodeakun=@KodeAkun ";
                cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = true;
                    }
            }
            return result;
        }

        /// <summary>
        /// Searches level-3 accounts by name fragment. TampilkanSemua skips both the normal-side
        /// filter and the kas filter. Otherwise DebetOrKredit 1 or -1 restricts saldonormal to that
        /// value, and any other number applies no side filter. VisibleJenisKas false keeps only
        /// accounts whose statuskas is 0 or null.
        /// </summary>
        public static List<AkunCariDT> GetCariAkun(string NamaCari, string Kategori, bool VisibleJenisKas, int DebetOrKredit, bool TampilkanSemua)
        {
            // DebetorKredit = 1 , -1
            var items10 = new List<AkunCariDT>();
            using (FbCommand cmm = new FbCommand())
            {
                if (TampilkanSemua)
                {
                    cmm.CommandType = CommandType.Text;
                    cmm.Connection = MainProgram.Conn;
                    cmm.CommandText = "select a.*,a1.nama as jenis " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " where a.levelakun=3 and upper(a.Nama) like @NamaCari ";
                }
                else
                {
                    if (DebetOrKredit == 1)
                    {
                        var paramStatusKas = VisibleJenisKas ? string.Empty : " and (a.statuskas=0 or a.statuskas is null) ";
                        cmm.CommandType = CommandType.Text;
                        cmm.Connection = MainProgram.Conn;
                        cmm.CommandText = "select a.*,a1.nama as jenis " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " where a.levelakun=3 and a.saldonormal=1 " + paramStatusKas + " and upper(a.Nama) like @NamaCari ";
                    }
                    else if (DebetOrKredit == -1)
                    {
                        var paramStatusKas = VisibleJenisKas ? string.Empty : " and (a.statuskas=0 or a.statuskas is null) ";
                        cmm.CommandType = CommandType.Text;
                        cmm.Connection = MainProgram.Conn;
                        cmm.CommandText = "select a.*,a1.nama as jenis " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " where a.levelakun=3 and a.saldonormal=-1 " + paramStatusKas + " and upper(a.Nama) like @NamaCari ";
                    }
                    else
                    {
                        var paramStatusKas = VisibleJenisKas ? string.Empty : " and (a.statuskas=0 or a.statuskas is null) ";
                        cmm.CommandType = CommandType.Text;
                        cmm.Connection = MainProgram.Conn;
                        cmm.CommandText = "select a.*,a1.nama as jenis " +
                                                "from akun a " +
                                                " inner join akun a1 on (a.kodeakuninduk=a1.kode) " +
                                                " where a.levelakun=3 " + paramStatusKas + " and upper(a.Nama) like @NamaCari ";
                    }


                }
                // Every variant uses the same %NAME% pattern, so this single parameter serves all
                // four SQL texts.
                cmm.Parameters.AddWithValue("@NamaCari", "%" + NamaCari.ToUpper() + "%");

                using (var rs = cmm.ExecuteReader())
                    while (rs.Read())
                    {
                        AkunCariDT item10 = new AkunCariDT();
                        item10.KodeAkun = rs["Kode"] is DBNull ? string.Empty : rs["Kode"].ToString();
                        item10.NamaAkun = rs["Nama"] is DBNull ? string.Empty : rs["Nama"].ToString();
                        item10.JenisAkun = rs["Jenis"] is DBNull ? string.Empty : rs["Jenis"].ToString();
                        // Saldo is the raw database text with no number formatting, and empty when
                        // null.
                        item10.Saldo = rs["SaldoAwal"] is DBNull ? string.Empty : rs["SaldoAwal"].ToString();
                        items10.Add(item10);
                    }
            }

            return items10;
        }

        /// <summary>
        /// Lists the names of all level-3 accounts. ID is always 0, so the rows carry no key of
        /// their own.
        /// </summary>
        public static List<JenisAkunInOrOutDT> GetInOrOutDTs()
        {
            var Cats = new List<JenisAkunInOrOutDT>();
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "select a.nama from akun a where a.levelakun = 3 ";
                using (var rs = cmm.ExecuteReader())
                    while (rs.Read())
                    {
                        var Cat = new JenisAkunInOrOutDT();
                        Cat.ID = 0;
                        Cat.NamaAkun = rs["Nama"] is DBNull ? string.Empty : rs["Nama"].ToString();
                        Cats.Add(Cat);
                    }

            }
            return Cats;
        }

        /// <summary>
        /// Returns the KODEAKUN of the first SETTINGAKUN row whose description matches ignoring
        /// case, or an empty string when there is none.
        /// </summary>
        public static string GetKodeAkunSetting(string Keterangan)
        {
            var result = string.Empty;
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "SELECT KODEAKUN FROM SETTINGAKUN WHERE UPPER(KETERANGAN)=@KETERANGAN ";
                cmm.Parameters.AddWithValue("@KETERANGAN", Keterangan.ToUpper());
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = rs["KODEAKUN"] is DBNull ? string.Empty : rs["KODEAKUN"].ToString();
                    }
            }
            return result;
        }

        /// <summary>
        /// True when the setting row exists, whatever its KODEAKUN.
        /// </summary>
        public static bool GetCekSettingAkun(string Keterangan)
        {
            var result = false;
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "SELECT KODEAKUN FROM SETTINGAKUN WHERE UPPER(KETERANGAN)=@KETERANGAN ";
                cmm.Parameters.AddWithValue("@KETERANGAN", Keterangan.ToUpper());
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = true;
                    }
            }
            return result;
        }
       
        /// <summary>
        /// Proposes the next ID as MAX(ID)+1, for example "8" when the highest ID is 7. MAX over an
        /// empty table is NULL, which gives "1".
        /// </summary>
        public static string GetNewIDSettingAkun()
        {
            var result = "1";
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandType = CommandType.Text;
                cmm.Connection = MainProgram.Conn;
                cmm.CommandText = "SELECT MAX(ID) AS ID FROM SETTINGAKUN ";
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = rs["ID"] is DBNull ? "1" : (int.Parse(rs["ID"].ToString()) + 1).ToString();
                    }
            }
            return result;
        }

        /// <summary>
        /// Returns the level as text, or "0" when the code is not found or its level is null.
        /// </summary>
        public static string GetNilaiLevelAkun(string KodeAkun)
        {
            var result = "0";
            var ls_sql = "select a.levelakun from akun a where a.kode = @KodeAkun order by a.kode";
            FbCommand cmm = new FbCommand(ls_sql);
            cmm.Connection = MainProgram.Conn;
            cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
            using (var rs = cmm.ExecuteReader())
            if (rs.Read())
            {
                result = rs["LevelAkun"] is DBNull ? "0" : rs["LevelAkun"].ToString();
            }
            cmm.Dispose();
            return result;
        }

        /// <summary>
        /// Returns the names of active accounts, with "SEMUA" prepended only when that exact string
        /// is passed. A null name becomes an empty string through DBNull.ToString().
        /// </summary>
        public static List<string> GetListNamaAkun(string defaultdisplay = "")
        {
            var itemList20 = new List<string>();
            if (defaultdisplay == "SEMUA")
                itemList20.Add(defaultdisplay);
            var ls_sql = "select Nama " +
                        "from akun " +
                        " where statusaktif=1 ";
            using (FbCommand cmm = new FbCommand(ls_sql, MainProgram.Conn))
            using (FbDataReader rs = cmm.ExecuteReader())
                while (rs.Read())
                {
                    itemList20.Add(rs["Nama"].ToString());
                }
            return itemList20;
        }

        /// <summary>
        /// Runs three checks in order and throws on the first that fails: the code is used in
        /// SETTINGAKUN, then in detailjurnal, then it has a non-zero opening balance. Refusal is
        /// signalled only by exception; every path that does not throw returns false.
        /// </summary>
        public static bool GetCekAkunHapusNonaktif(string KodeAkun)
        {
            var result = false;
            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandText = "select kodeakun from settingakun where kodeakun=@KodeAkun";
                cmm.Connection = MainProgram.Conn;
                cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = rs["kodeakun"] is DBNull ? false : true;

                        if (result) throw new Exception("Maaf akun tidak dapat dihapus/dinonaktifkan karena akun ini adalah akun default!");
                    }
            }

            using (FbCommand cmm = new FbCommand())
            {
                // Reached only when no SETTINGAKUN row refers to the code, because the first check
                // throws whenever such a row has a non-null kodeakun.
                cmm.CommandText = "select kodeakun from detailjurnal where kodeakun=@KodeAkun";
                cmm.Connection = MainProgram.Conn;
                cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        result = rs["kodeakun"] is DBNull ? false : true;

                        if (result) throw new Exception("Maaf akun tidak dapat dihapus/dinonaktifkan karena sudah terjadi transaksi jurnal!");
                    }
            }

            using (FbCommand cmm = new FbCommand())
            {
                cmm.CommandText = "select saldoawal from akun where kode=@KodeAkun";
                cmm.Connection = MainProgram.Conn;
                cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
                using (var rs = cmm.ExecuteReader())
                    if (rs.Read())
                    {
                        double saldoawal = rs["saldoawal"] is DBNull ? 0 : double.Parse(rs["saldoawal"].ToString());
                        if (saldoawal != 0) throw new Exception("Maaf akun tidak dapat dihapus/dinonaktifkan karena saldo awal sudah terisi!");
                        // A found account with a null or zero opening balance passes every check.
                        return false;
                    }
            }

            // Reached when the account row itself does not exist; result is still false here.
            return result;
        }

        /// <summary>
        /// Sums the opening balances below a parent account. Level "1" sums the grandchildren,
        /// whose parent is any child of KodeAkun. Any other level sums the direct children.
        /// Example: level 2 with children holding 500 and 250 returns 750; a parent with no
        /// children gets NULL from SUM and returns 0.
        /// </summary>
        public static double GetSaldoAwalAkunInduk(string KodeAkun, string LevelAkun)
        {
            var result = 0.00;
            var ls_sql = string.Empty;
            if (LevelAkun == "1")
            {
                ls_sql = "select sum(saldoAwal) as saldoawal from akun where kodeakuninduk in (select kode as saldoawal from akun where kodeakuninduk = @KodeAkun)";
            }
            else
                ls_sql = "select sum(saldoAwal) as saldoawal from akun where kodeakuninduk=@KodeAkun ";
            FbCommand cmm = new FbCommand();
            cmm.CommandText = ls_sql;
            cmm.Connection = MainProgram.Conn;
            cmm.Parameters.AddWithValue("@KodeAkun", KodeAkun ?? string.Empty);
            using (var rs = cmm.ExecuteReader())
            if (rs.Read())
            {
                result = rs["saldoawal"] is DBNull ? 0 : double.Parse(rs["saldoawal"].ToString());
            }
            cmm.Dispose();
            return result;
        }

        /// <summary>
        /// Upserts a setting keyed by description, ignoring case. A new row gets the next ID and
        /// the given Posisi. An existing row only has KODEAKUN changed, so Posisi is ignored on
        /// update.
        /// </summary>
        public static void SimpanSettingAkun(string Keterangan, string KodeAkun, string Posisi = "1")
        {
            #region CekDataSetting
            // This existence check and the next-ID lookup are separate queries from the write that
            // follows.
            if (!GetCekSettingAkun(Keterangan))
            {
                using (FbCommand cmm = MainProgram.Conn.CreateCommand())
                {
                    cmm.CommandText = "INSERT INTO SETTINGAKUN(ID, KODEAKUN, POSISI, KETERANGAN) " +
                                        "VALUES (@ID, @KODEAKUN, @POSISI, @KETERANGAN) ";
                    cmm.CommandType = CommandType.Text;
                    cmm.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = GetNewIDSettingAkun();
                    cmm.Parameters.AddWithValue("@KODEAKUN", FbDbType.Char).Value = KodeAkun;
                    cmm.Parameters.AddWithValue("@POSISI", FbDbType.Char).Value = Posisi;
                    // On insert the description is stored as given, not upper-cased; lookups still
                    // match because they compare UPPER(KETERANGAN).
                    cmm.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = Keterangan;

                    cmm.ExecuteNonQuery();
                }
            }
            else
            {
                using (FbCommand cmm = MainProgram.Conn.CreateCommand())
                {
                    cmm.CommandText = "UPDATE SETTINGAKUN SET KODEAKUN = @KODEAKUN WHERE (UPPER(KETERANGAN) = @KETERANGAN) ";
                    cmm.CommandType = CommandType.Text;
                    cmm.Parameters.AddWithValue("@KODEAKUN", FbDbType.Char).Value = KodeAkun;
                    // The description is upper-cased to match UPPER(KETERANGAN). Every row with
                    // that description, ignoring case, is updated.
                    cmm.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = Keterangan.ToUpper();

                    cmm.ExecuteNonQuery();
                }
            }
            #endregion
        }

        /// <summary>
        /// Despite its name, this writes: it sets STATUSAKTIF to 1 for true or 0 for false on the
        /// account with the exact code. A code that matches nothing updates no row and raises no
        /// error.
        /// </summary>
        public static void GetNonaktif(string Kode, bool StatusAktif)
        {
            using (FbCommand cmm = MainProgram.Conn.CreateCommand())
            {
                cmm.CommandText = "UPDATE AKUN SET STATUSAKTIF = @STATUSAKTIF WHERE (KODE = @KODE)";
                cmm.CommandType = CommandType.Text;
                cmm.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                cmm.Parameters.AddWithValue("@STATUSAKTIF", FbDbType.Char).Value = StatusAktif ? 1 : 0;
                cmm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the PERBAIKANJURNAL stored procedure with no parameters; all of its work happens in
        /// the database.
        /// </summary>
        public static void PerbaiakanJurnal()
        {
           
                using (FbCommand cmm = MainProgram.Conn.CreateCommand())
                {
                    cmm.CommandText = "PERBAIKANJURNAL";
                    cmm.CommandType = CommandType.StoredProcedure;
                    cmm.ExecuteNonQuery();

                }
        }
        /// <summary>
        /// Runs the PERBAIKANJURNALTIDAKIMBANG stored procedure with no parameters, the same way as
        /// PerbaiakanJurnal.
        /// </summary>
        public static void PerbaiakanJurnalTransaksi()
        {

            using (FbCommand cmm = MainProgram.Conn.CreateCommand())
            {
                cmm.CommandText = "PERBAIKANJURNALTIDAKIMBANG";
                cmm.CommandType = CommandType.StoredProcedure;
                cmm.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns the distinct, upper-cased names of accounts that PENYESUAIANSTOK rows with
        /// STATUS 1 use as their AKUNPENYESUAIAN. The inner join drops references to codes missing
        /// from akun.
        /// </summary>
        public static List<string> GetListAkunPenyesuaian()
        {
            var items40 = new List<string>();
            var ls_sql = "SELECT DISTINCT UPPER(A.NAMA) AS NAMAAKUN FROM PENYESUAIANSTOK PS INNER JOIN AKUN A ON(A.KODE = PS.AKUNPENYESUAIAN) WHERE PS.STATUS = 1 ";
            FbCommand cmm = new FbCommand();
            cmm.CommandText = ls_sql;
            cmm.Connection = MainProgram.Conn;
            using (var rs = cmm.ExecuteReader())
            while (rs.Read())
            {
                var NamaAkun = rs["NAMAAKUN"] is DBNull ? string.Empty : rs["NAMAAKUN"].ToString();
                items40.Add(NamaAkun);
            }
            cmm.Dispose();
            return items40;
        }
    }
}

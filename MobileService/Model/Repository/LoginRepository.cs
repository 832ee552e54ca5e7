/*
 * Checks user credentials against a Firebird user table and returns the matching user's
 * permissions, menu names and profile fields. It also builds a dashboard of sales, profit, cash
 * flow, receivable and payable totals. Dapper queries go through the injected context's Conn.
 * FbCommand queries take their connection from DBConnection, directly or through the static Conn
 * property. Login and LoginAbsensi both encrypt the trimmed password, read the matching user row,
 * call GetHakAkses and treat an empty result as an error. Each then returns either a full result
 * table or a two-column status/Pesan table. Pesan-returning methods turn exceptions into a Status
 * of "error", while the list, DataTable and dashboard methods let exceptions propagate.
 */
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public class LoginRepository : ILoginRepository
    {
        #region -- Constructor --
        /// <summary>
        /// Injected context whose Conn is used for the Dapper queries in GetLogin, GetLoginx and
        /// GetDataDashboard.
        /// </summary>
        private IDbContextFbird _context;
        public LoginRepository(IDbContextFbird context)
        {
            _context = context;
        }
        /// <summary>
        /// Evaluated on every access, so each FbCommand gets whatever
        /// DBConnection.GetInstance().GetConnection() returns at that moment; it is static so the
        /// static helpers GetHakAkses and GetNamaCabang can use it too.
        /// </summary>
        private static FbConnection Conn { get { return DBConnection.GetInstance().GetConnection(); } }
        #endregion

        /// <summary>
        /// Because the query uses COUNT with no GROUP BY, the list always holds exactly one Login
        /// whose hasil is the number of matching users, 0 when the credentials do not match.
        /// </summary>
        public IList<Login> GetLogin(Login login)
        {
            List<Login> _login = new List<Login>();
            try
            {
                // The username is lowered here and the column is lowered in SQL, so "Admin" and
                // "admin" match the same row; the password is encrypted untrimmed with the same
                // helper GetLoginx uses and compared to the stored Pass.
                string username = login.Username.ToLower();
                string password = EllevelCryptoEngine.Encrypt(login.Password, true);

                string query = "SELECT COUNT(muser.kodeuser) as hasil FROM MUSER where lower(KodeUser)=@username and Pass=@password";

                _login = _context.Conn.Query<Login>(query, new { username, password }).ToList();
            }
            catch (Exception e) { throw; }

            return _login;
        }

        /// <summary>
        /// Returns the hasil flag, idjenisuser, aksesdashboard and a comma list of visible active
        /// menu names for a matching user; because the query groups by user, a wrong username or
        /// password yields an empty list rather than a row.
        /// </summary>
        public IList<Login> GetLoginx(string username, string password)
        {
            List<Login> _login = new List<Login>();
            try
            {
                password = EllevelCryptoEngine.Encrypt(password, true);

                // The nested subquery collects menuanak ids granted through hakakses rows with
                // statuslihat '1' for the user's jenisuser, and keeps only names whose
                // menuanak.status is 1, joined with commas by Firebird's LIST aggregate.
                string query = @"SELECT CASE WHEN COUNT(m.kodeuser)<>0 THEN
                                'BENAR' 
                            ELSE 
                                'SALAH'
                            end as hasil,
							idjenisuser,
							aksesdashboard,
							(select list(nama, ',') as menuakses from menuanak where menuanak.id in (
							select idmenuanak as menuakses from muser
							inner join jenisuser ju on(ju.id = muser.idjenisuser)
							inner join hakakses ha on(ha.idjenisuser = muser.idjenisuser)
							where ha.statuslihat = '1' and muser.kodeuser =m.KodeUser)
							and menuanak.status=1) as menuakses FROM MUSER m
							where lower(m.KodeUser)=@username and m.Pass=@password
							group by m.kodeuser, m.pass, m.idjenisuser, m.aksesdashboard";

                // Username is lowered to match lower(m.KodeUser); the anonymous object's property
                // names bind to @username and @password.
                _login = _context.Conn.Query<Login>(query, new { username = username.ToLower(), password }).ToList();
            }
            catch (Exception e) { throw; }

            return _login;
        }

        /// <summary>
        /// Reports whether a column exists in a table by looking it up in Firebird's
        /// rdb$relation_fields catalog; names must be given as the catalog stores them, which is
        /// uppercase for unquoted identifiers.
        /// </summary>
        public Pesan CekFields(string NamaTable, string NamaField)
        {
            Pesan _pesan = new Pesan();
            try
            {
                bool Hasil = false;
                using FbCommand Command_ = new FbCommand();
                // Both names are passed as parameters, so the table and field values are compared
                // as data and not spliced into the SQL.
                Command_.CommandText = "select rdb$field_name from rdb$relation_fields where rdb$relation_name = @NamaTable AND rdb$field_name = @NamaField";
                Command_.Parameters.AddWithValue("@NamaTable", NamaTable);
                Command_.Parameters.AddWithValue("@NamaField", NamaField);
                Command_.Connection = DBConnection.GetInstance().GetConnection();
                using FbDataReader dr_ = Command_.ExecuteReader();
                // No row means the table has no such field; a row with an empty name is also
                // reported as missing.
                if (dr_.Read())
                {
                    if (!string.IsNullOrEmpty(dr_["rdb$field_name"].ToString()))
                        Hasil = true;
                    else
                        Hasil = false;
                }
                else
                {
                    Hasil = false;
                }
                // On success Keterangan holds "True" or "False" from bool.ToString, so callers
                // compare against those strings; on failure Status is "error" and Keterangan
                // carries the exception message.
                _pesan.Status = "Berhasil";
                _pesan.Keterangan = Hasil.ToString();
            }
            catch (Exception ex)
            {
                _pesan.Status = "error";
                _pesan.Keterangan = ex.Message;
            }

            return _pesan;
        }

        /// <summary>
        /// Authenticates a user and returns one table: on success an 18-column table with one row
        /// of permissions and defaults, otherwise a status/Pesan table that holds an error row, or
        /// no row at all when the credentials simply do not match.
        /// </summary>
        public DataTable Login(string Username, string Password)
        {
            DataTable _dt = new DataTable();
            _dt.Columns.Add("KodePegawai");
            _dt.Columns.Add("JenisUser");
            _dt.Columns.Add("KodeUser");
            _dt.Columns.Add("HakAkses");
            _dt.Columns.Add("GantiKas");
            _dt.Columns.Add("GantiGudang");
            _dt.Columns.Add("GantiTglTransaksi");
            _dt.Columns.Add("IzinkanHapusItem");
            _dt.Columns.Add("idjenisuser");
            _dt.Columns.Add("DefaultKodeKas");
            _dt.Columns.Add("DefaultKodeGudang");
            _dt.Columns.Add("DefaultKodeCabang");
            _dt.Columns.Add("DefaultNamaJenisUser");
            _dt.Columns.Add("DefaultNamaCabang");
            _dt.Columns.Add("statusaturstok");
            _dt.Columns.Add("statusperbaikanbarang");

            _dt.Columns.Add("status");
            _dt.Columns.Add("Pesan");

            // Fallback table returned whenever hasil_ is not "Berhasil", which covers both caught
            // exceptions and a login that found no row.
            DataTable _dt2 = new DataTable();
            _dt2.Columns.Add("status");
            _dt2.Columns.Add("Pesan");

            string hasil_ = string.Empty;

            try
            {
                // The password is trimmed before encryption, so " secret " and "secret" produce
                // the same value to compare with the stored Pass.
                string pass = Password.Trim();
                string pass2 = CymeNo.Helper.EncryptorHelper.Encrypt(pass, true);
                using (FbCommand Command = new FbCommand())
                {
                    Command.CommandType = System.Data.CommandType.Text;
                    Command.Connection = Conn;
                    // Unlike GetLogin, KodeUser is compared as given (no lower/upper) and only
                    // users with status 1 qualify; the LIST of hakakses ids and the GROUP BY
                    // collapse the joins to one row per user.
                    Command.CommandText = "select muser.kodeuser, muser.kodegudang, Muser.kodecabang, muser.kodekas, muser.kodepegawai, jenisuser.nama as NamaJenisuUser, muser.idjenisuser, muser.pass, muser.hakakses, muser.status, muser.statusgudang, muser.statuskas, pegawai.nama as nama, " +
                                "list(IDMENUANAK, ',') as MenuAkses, " +
                                "muser.statusgantitanggal, muser.statusaturstok, muser.statusperbaikanbarang, " +
                                " muser.statushapusitem " +
                                "from Muser left Outer join Pegawai on (Pegawai.kode=Muser.kodepegawai) inner join jenisuser on (jenisuser.id=muser.idjenisuser) left Outer Join HakAkses on (HakAkses.idjenisuser=muser.idjenisuser) " +
                                "where muser.KodeUser=@Username and Pass = @Pass and muser.status=1 group by muser.kodeuser, muser.kodegudang, Muser.kodecabang, muser.kodekas, muser.kodepegawai, muser.idjenisuser, muser.pass, " +
                                "muser.hakakses, muser.statusaturstok, muser.statusperbaikanbarang, muser.status, muser.statusgudang, muser.statuskas, pegawai.nama, jenisuser.nama, muser.statusgantitanggal, muser.statushapusitem ";
                    Command.Parameters.AddWithValue("@Username", Username);
                    Command.Parameters.AddWithValue("@Pass", pass2);

                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        // Only the first row is used; when nothing is read, no row is added and
                        // hasil_ stays empty, so the empty _dt2 is returned.
                        if (Reader.Read())
                        {
                            // Throwing here on an empty permission list sends control to the
                            // catch, which returns _dt2 with that message instead of a partial
                            // login.
                            string HakAkses = GetHakAkses(Username);
                            if (HakAkses == string.Empty)
                            {
                                throw new Exception("Username belum memiliki hak akses, silahkan setting hak akses terlebih dahulu!!!");
                            }
                            // JenisUser and NamaJenisUser read the same column but fall back
                            // differently: an empty string for JenisUser, a fixed label for
                            // NamaJenisUser.
                            string KodePegawai = Reader["kodepegawai"] is DBNull ? string.Empty : Reader["kodepegawai"].ToString();
                            string JenisUser = Reader["NamaJenisuUser"] is DBNull ? string.Empty : Reader["NamaJenisuUser"].ToString();

                            // Each flag is true only when the column text is exactly "1"; null,
                            // "0", "2" or any other value gives false.
                            bool GantiKas = (Reader["statuskas"] is DBNull ? "0" : Reader["statuskas"].ToString() == "1" ? "1" : "0") == "1";
                            bool GantiGudang = (Reader["statusgudang"] is DBNull ? "0" : Reader["statusgudang"].ToString() == "1" ? "1" : "0") == "1";
                            bool GantiTglTransaksi = (Reader["statusgantitanggal"] is DBNull ? "0" : Reader["statusgantitanggal"].ToString() == "1" ? "1" : "0") == "1";
                            bool IzinkanHapusItem = (Reader["statushapusitem"] is DBNull ? "0" : Reader["statushapusitem"].ToString() == "1" ? "1" : "0") == "1";


                            // A missing idjenisuser becomes "0" rather than empty.
                            string IdJenisUser = Reader["idjenisuser"] is DBNull ? "0" : Reader["idjenisuser"].ToString();

                            // When the user has no kas, gudang or cabang code assigned, these
                            // fixed codes are used as defaults.
                            string KodeKas = Reader["kodekas"] is DBNull ? "KS0001" : Reader["kodekas"].ToString();
                            string KodeGudang = Reader["kodegudang"] is DBNull ? "G00001" : Reader["kodegudang"].ToString();
                            string KodeCabang = Reader["kodecabang"] is DBNull ? "PST" : Reader["kodecabang"].ToString();
                            string NamaJenisUser = Reader["NamaJenisuUser"] is DBNull ? "Tidak Diketahui" : Reader["NamaJenisuUser"].ToString();

                            bool statusaturstok = (Reader["statusaturstok"] is DBNull ? "0" : Reader["statusaturstok"].ToString() == "1" ? "1" : "0") == "1";
                            bool statusperbaikanbarang = (Reader["StatusPerbaikanBarang"] is DBNull ? "0" : Reader["StatusPerbaikanBarang"].ToString() == "1" ? "1" : "0") == "1";

                            // GetNamaCabang throws when the branch has no name, which aborts the
                            // login through the catch below even after a valid password.
                            string NamaCabang = GetNamaCabang(KodeCabang);

                            hasil_ = "Berhasil";
                            // Values are positional and must follow the column order defined at
                            // the top, 18 values for 18 columns; the untyped columns store the
                            // bools as the text "True" or "False".
                            _dt.Rows.Add(new object[] { KodePegawai, JenisUser, Username, HakAkses, GantiKas, GantiGudang, GantiTglTransaksi,
                            IzinkanHapusItem, IdJenisUser, KodeKas, KodeGudang, KodeCabang, NamaJenisUser, NamaCabang,statusaturstok,statusperbaikanbarang,
                           hasil_, "true" });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                hasil_ = "error";
                _dt2.Rows.Add(new object[] { "error", ex.Message });
            }

            // hasil_ is set to "Berhasil" only after the row is added, so any failure before that
            // point falls through to _dt2.
            if (hasil_ == "Berhasil")
            {
                return _dt;
            }
            return _dt2;
        }

        /// <summary>
        /// Returns the comma list of menuanak ids visible to the user's jenisuser, or an empty
        /// string when no hakakses row has statuslihat '1'.
        /// </summary>
        private static string GetHakAkses(string UserID)
        {
            string HakAkses = string.Empty;
            using (FbCommand Command = new FbCommand())
            {
                Command.CommandType = CommandType.Text;
                Command.Connection = Conn;
                // LIST is an aggregate with no GROUP BY, so the query returns one row even with no
                // matches; its value is then null, which the read below maps to an empty string.
                Command.CommandText = "select list(idmenuanak, ',') as menuakses from muser inner join jenisuser ju on(ju.id = muser.idjenisuser) " +
                                        "inner join hakakses ha on(ha.idjenisuser = muser.idjenisuser) " +
                                        "where ha.statuslihat = '1' and muser.kodeuser = @UserID ";
                Command.Parameters.AddWithValue("@UserID", UserID);

                using (FbDataReader Reader = Command.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        HakAkses = Reader["menuakses"] is DBNull ? string.Empty : Reader["menuakses"].ToString();
                    }
                }
            }

            return HakAkses;
        }

        /// <summary>
        /// Looks up a branch name by code, ignoring case and surrounding spaces, and throws when no
        /// name is found.
        /// </summary>
        public static string GetNamaCabang(string KodeCabang)
        {
            string NamaCabang = string.Empty;
            using (FbCommand Command = new FbCommand())
            {
                Command.Connection = Conn;
                Command.CommandType = CommandType.Text;
                // The code is trimmed and uppercased to match upper(kode), and each single quote
                // is doubled so it stays inside the SQL string literal.
                Command.CommandText = "Select Nama From Cabang " + "Where upper(kode) = '" + KodeCabang.Trim().ToUpper().Replace("'", "''") + "'";
                using (FbDataReader rd = Command.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        NamaCabang = rd["Nama"] is DBNull ? string.Empty : rd["Nama"].ToString();
                    }
                }
            }
            // A missing branch and a branch whose Nama is null both end here, since both leave
            // NamaCabang empty.
            if (NamaCabang == string.Empty) throw new Exception("Nama Cabang tidak ditemukan!");
            return NamaCabang;
        }
        
        /// <summary>
        /// Turns a comma list of menu ids, such as the one GetHakAkses returns, into a table of
        /// active menu names.
        /// </summary>
        public DataTable LoadHakAksesMenuToko(string HakAkses)
        {
            DataTable dt = new DataTable();
            try
            {
                // One parameter is generated per id, so "3, 7,12" becomes @id0,@id1,@id2 bound to
                // "3","7","12" after trimming; an empty string still yields one parameter bound to
                // "".
                string[] ids = HakAkses.Split(',');
                string[] paramNames = new string[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                {
                    paramNames[i] = "@id" + i;
                }
                // Only the parameter names are concatenated into the SQL; the id values themselves
                // are bound below.
                string sql = "select nama from menuanak where menuanak.id in (" + string.Join(",", paramNames) + ") and menuanak.status=1";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    for (int i = 0; i < ids.Length; i++)
                    {
                        da.SelectCommand.Parameters.AddWithValue(paramNames[i], ids[i].Trim());
                    }
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Builds the dashboard for the day range tglawal to tglakhir inclusive by running several
        /// independent aggregate queries and copying their totals into one DashboardDT.
        /// </summary>
        public DashboardDT GetDataDashboard(DateTime tglawal,DateTime tglakhir,string idcloud,string namaKas)
        {
            // Only the dates are kept; each query appends 00:00:00 to the start and 23:59:59 to
            // the end, so both boundary days are fully included.
            string tglAwal = tglawal.ToString("yyyy/MM/dd");
            string tglAkhir = tglakhir.ToString("yyyy/MM/dd");
            // The caller's original kas name is kept here because namaKas may be cleared below,
            // and Jeniskas reports this unchanged value.
            string namekas = namaKas;
            DashboardDT dashboardModel = new DashboardDT();
            try
            {
                double totalpenjualan = 0;
                double totalpendapatan = 0;
                double totalbeban = 0;
                double totallabarugi = 0;

                double totaltransaksi = 0;
                double totalkasmasuk = 0;
                double totalkaskeluar = 0;
                double totalsaldoakhir = 0;

                double totalpiutang = 0;
                double totalhutang = 0;
                List<LaporanLabaRugi> lists = new List<LaporanLabaRugi>();
                List<LaporanArusKas> listsArusKas = new List<LaporanArusKas>();

                // Net sales: active penjualan rows with statuspenjualan 0 or 1 add totalharga, and
                // active returpenjualan rows subtract it via the * -1, so sales of 1000 with
                // returns of 150 give 850.
                string queryTotalPenjualan = string.Format(@"select
									sum(total) as totalpenjualan
								from(
									select
										p.tanggal,
										p.totalharga as total
									from penjualan p
									inner
									join pelanggan pl on (pl.kode = p.kodepelanggan)
									left outer join kas k on p.kodekas = k.kode
									inner join jenistransaksi jk on jk.kode = p.kodetransaksi
									where p.statusaktif = 1
									and p.statuspenjualan in (0, 1)
									and p.tanggal between '{0} 00:00:00' and '{1} 23:59:59'
									union all
									select
										rp.tanggal,
										rp.totalharga * -1 as total
									from returpenjualan rp
									inner join pelanggan pl on (pl.kode = rp.kodepelanggan)
									left outer join kas k on rp.kodekas = k.kode
									inner join jenistransaksi jk on jk.kode = rp.kodetransaksi
									where rp.statusaktif = 1
									and rp.tanggal between '{0} 00:00:00' and '{1} 23:59:59'
								)", tglAwal, tglAkhir);

                // Returns up to two rows, one per kelompok, selected by the leading digits of the
                // account code; each sum is negated and cast to a whole number before being split
                // by kelompok below.
                string queryLabaRugi = string.Format(@"
					select 'PENDAPATAN USAHA' as kelompok, cast(sum(jumlah*posisi)*-1 as numeric(15,0)) as jumlah
						from jurnal j
                        inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) 
                        inner join akun on (detailjurnal.kodeakun=akun.kode) 
                        where
                        (
                             substring(kodeakun from 1 for 1) = '4'
                             or substring(kodeakun from 1 for 2) = '71'
                        )
                        and tanggal between '{0} 00:00:00' and '{1} 23:59:59'
                    union all
					select 'BEBAN USAHA' as kelompok, cast(sum(jumlah*posisi)*-1 as numeric(15,0)) as jumlah
						from jurnal j
                        inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal) 
                        inner join akun on (detailjurnal.kodeakun=akun.kode) 
                        where
                        (
                             substring(kodeakun from 1 for 1) = '5'
                             or substring(kodeakun from 1 for 1) = '6'
                             or substring(kodeakun from 1 for 2) = '72'
                        )
                        and tanggal between '{0} 00:00:00' and '{1} 23:59:59'
					", tglAwal, tglAkhir);

                // Counts every penjualan and returpenjualan row in the date range and adds the two
                // counts, so returns raise the transaction total rather than reduce it.
                string queryTotalPenjualanToko = string.Format(@"select sum(jumlah) as totaltransaksi from
								(select count(*) as jumlah from penjualan where tanggal between '{0} 00:00:00' and '{1} 23:59:59'
								union all
								 select count(*) as jumlah from returpenjualan where tanggal between '{0} 00:00:00' and '{1} 23:59:59')", tglAwal, tglAkhir);

                // These two balances have no date filter, so they sum every row ever posted, each
                // signed by posisi.
                string queryPiutang = "select sum(dp.posisi * (dp.potongan + dp.jumlah)) as saldo from detailpiutang dp";
                string queryHutang = "select sum(dh.posisi * (dh.potongan + dh.jumlah)) as saldo from detailhutang dh";

                // "Semua" in any letter case is turned into an empty string before
                // KasRepository.GetJenisKas builds the extra kas filter spliced into the query.
                if (namaKas.ToLower() == "semua")
                {
                    namaKas = "";
                }

                // Grouping by posisi yields one summed row per posisi value, which the loop below
                // sorts into inflow and outflow by the sign of the sum.
                string queryArusKas = string.Format(@"
                        select sum(jumlah * posisi) as jumlah from detailjurnalharian
						where kodeakun in (SELECT DISTINCT KODEAKUN FROM KAS where kas.statusaktif = 1 {0})
						and tanggal between '{1}' and '{2} 23:59:59'
						group by posisi
					", KasRepository.GetJenisKas(namaKas), tglAwal, tglAkhir);

                listsArusKas = _context.Conn.Query<LaporanArusKas>(queryArusKas).ToList();
                foreach (var b in listsArusKas)
                {
                    // A positive sum counts as cash in; zero or negative sums are added to cash
                    // out as positive amounts, so rows of 500 and -200 give masuk 500 and keluar
                    // 200.
                    if (b.jumlah > 0)
                    {
                        totalkasmasuk = totalkasmasuk + b.jumlah;
                    }
                    else
                    {
                        totalkaskeluar = totalkaskeluar + (-1 * b.jumlah);
                    }
                }

                // The balance is the absolute difference, so masuk 500 with keluar 700 reports
                // 200, not -200.
                totalsaldoakhir = Math.Abs(totalkasmasuk - totalkaskeluar);

                totalpiutang = 0;
                // TOTALPENJUALAN is read in uppercase, and the result may be null when no rows
                // match, which becomes 0.
                using (FbCommand Command = new FbCommand(queryTotalPenjualan, Conn))
                {
                    using (FbDataReader Reader_ = Command.ExecuteReader())
                    {
                        if (Reader_.Read())
                        {
                            totalpenjualan = Reader_["TOTALPENJUALAN"] is DBNull ? 0 : double.Parse(Reader_["TOTALPENJUALAN"].ToString());
                        }
                    }
                }


                // Rows are matched on kelompok ignoring case and surrounding spaces; a row with
                // any other label is ignored.
                lists = _context.Conn.Query<LaporanLabaRugi>(queryLabaRugi).ToList();
                foreach (var a in lists)
                {
                    if (a.kelompok.ToLower().Trim() == "PENDAPATAN USAHA".ToLower())
                    {
                        totalpendapatan = totalpendapatan + a.jumlah;
                    }
                    else if (a.kelompok.ToLower().Trim() == "BEBAN USAHA".ToLower())
                    {
                        totalbeban = totalbeban + a.jumlah;
                    }
                }

                // Beban is forced positive before subtracting, so pendapatan 1000 with beban -400
                // gives beban 400 and labarugi 600.
                if (totalbeban < 0)
                {
                    totalbeban = totalbeban * -1;
                }
                totallabarugi = totalpendapatan - totalbeban;

                totaltransaksi = 0;
                using (FbCommand Command = new FbCommand(queryTotalPenjualanToko, Conn))
                {
                    using (FbDataReader Reader__ = Command.ExecuteReader())
                    {
                        if (Reader__.Read())
                        {
                            totaltransaksi = Reader__["totaltransaksi"] is DBNull ? 0 : double.Parse(Reader__["totaltransaksi"].ToString());
                        }
                    }
                }

                totalpiutang = 0;
                // A null sum, as when the table has no rows, leaves the total at 0; the same holds
                // for the hutang query below.
                using (FbCommand Command = new FbCommand(queryPiutang, Conn))
                {
                    using (FbDataReader Reader__ = Command.ExecuteReader())
                    {
                        if (Reader__.Read())
                        {
                            totalpiutang = Reader__["saldo"] is DBNull ? 0 : double.Parse(Reader__["saldo"].ToString());
                        }
                    }
                }

                totalhutang = 0;
                using (FbCommand Command = new FbCommand(queryHutang, Conn))
                {
                    using (FbDataReader Reader__ = Command.ExecuteReader())
                    {
                        if (Reader__.Read())
                        {
                            totalhutang = Reader__["saldo"] is DBNull ? 0 : double.Parse(Reader__["saldo"].ToString());
                        }
                    }
                }


                // idcloud is only copied through; none of the queries are filtered by it.
                dashboardModel.idcloud = idcloud;
                dashboardModel.Totalpenjualan = totalpenjualan;
                dashboardModel.Totalpendapatan = totalpendapatan;
                dashboardModel.Totalbeban = totalbeban;
                dashboardModel.Totallabarugi = totallabarugi;
                dashboardModel.Totaltransaksipenjualan = totaltransaksi;
                dashboardModel.Totalkasmasuk = totalkasmasuk;
                dashboardModel.Totalkaskeluar = totalkaskeluar;
                dashboardModel.Saldoakhirkas = totalsaldoakhir;
                dashboardModel.Jeniskas = namekas;
                dashboardModel.Totalpiutang = totalpiutang;
                dashboardModel.Totalhutang = totalhutang;
                // Update_at records when the dashboard was computed, using local server time.
                dashboardModel.Update_at = DateTime.Now;

                return dashboardModel;
            }
            catch (Exception e) { throw; }

            return dashboardModel;
        }

        /// <summary>
        /// Returns the comma list of visible active menu names for a username in Keterangan, with
        /// Status "Berhasil", or Status "error" with the exception message.
        /// </summary>
        public Pesan GetMenuAnak(string Username)
        {
            Pesan _pesan = new Pesan();
            try
            {
                string HakAkses = string.Empty;
                using (FbCommand Command = new FbCommand())
                {
                    Command.CommandType = System.Data.CommandType.Text;
                    Command.Connection = Conn;
                    // Looks the user up by username only, with no password check; for an unknown
                    // user no row is read and Keterangan is an empty string.
                    Command.CommandText = @"select (select list(nama, ',') as menuakses from menuanak where menuanak.id in (
								select idmenuanak as menuakses from muser
								inner join jenisuser ju on (ju.id = muser.idjenisuser)
								inner join hakakses ha on (ha.idjenisuser = muser.idjenisuser)
								where ha.statuslihat = '1' and muser.kodeuser = m.KodeUser)
								and menuanak.status = 1) as menuakses FROM MUSER m
								where lower(m.KodeUser) = @Username
								group by m.kodeuser, m.pass, m.idjenisuser";
                    // Lowered to match lower(m.KodeUser), so the lookup ignores case.
                    Command.Parameters.AddWithValue("@Username", Username.ToLower());

                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            HakAkses = Reader["menuakses"] is DBNull ? string.Empty : Reader["menuakses"].ToString();
                        }
                    }
                }

                _pesan.Status = "Berhasil";
                _pesan.Keterangan = HakAkses.ToString();
            }
            catch (Exception ex)
            {
                _pesan.Status = "error";
                _pesan.Keterangan = ex.Message;
            }

            return _pesan;
        }

        /// <summary>
        /// Authenticates a user for the attendance side and returns a 15-column table with profile,
        /// shop and menu data on success, or the status/Pesan table otherwise.
        /// </summary>
        public DataTable LoginAbsensi(string Username, string Password)
        {
            DataTable _dt = new DataTable();
            _dt.Columns.Add("idjenisuser");
            // Only these two columns are typed bool; the rest hold text, so the row values must
            // convert to these types.
            _dt.Columns.Add("aksesdashboard",typeof(bool));
            _dt.Columns.Add("kodepegawai");
            _dt.Columns.Add("statusaktif",typeof(bool));
            _dt.Columns.Add("nama");
            _dt.Columns.Add("tgllahir");
            _dt.Columns.Add("alamat");
            _dt.Columns.Add("telp");
            _dt.Columns.Add("norek");
            _dt.Columns.Add("namajabatan");
            _dt.Columns.Add("namatoko");
            _dt.Columns.Add("alamattoko");
            _dt.Columns.Add("menuakses");
            _dt.Columns.Add("status");
            _dt.Columns.Add("Pesan");

            DataTable _dt2 = new DataTable();
            _dt2.Columns.Add("status");
            _dt2.Columns.Add("Pesan");

            string hasil_ = string.Empty;

            try
            {
                string pass = Password.Trim();
                // Trimmed and encrypted the same way as in Login, so both logins accept the same
                // stored password.
                string pass2 = CymeNo.Helper.EncryptorHelper.Encrypt(pass, true);
                using (FbCommand Command = new FbCommand())
                {
                    Command.CommandType = System.Data.CommandType.Text;
                    Command.Connection = Conn;
                    // Unlike Login, this query does not require status 1; the user's status is
                    // returned as statusaktif instead, and the LEFT joins keep users with no
                    // pegawai or jabatan row.
                    Command.CommandText = @"
						select m.kodeuser, m.idjenisuser, m.aksesdashboard, m.kodepegawai, m.aksesdashboard, m.status,
							p.nama, p.tgllahir, p.alamat, p.telp, p.norek, j.nama as namajabatan,
							(
								select list(nama, ',') as menuakses
									from menuanak
									where menuanak.id in (
										select idmenuanak as menuakses from muser
											inner join jenisuser ju on ju.id = muser.idjenisuser
											inner join hakakses ha on ha.idjenisuser = muser.idjenisuser
											where ha.statuslihat = '1' and muser.kodeuser = m.KodeUser
									)
							and menuanak.status=1
							) as menuakses,
							(
								select nilai from setting
									where kodesetting='P01'
							) as namatoko,
							(
								select nilai from setting
									where kodesetting='P02'
							) as alamattoko
							FROM MUSER m
							LEFT join pegawai p on p.kode = m.kodepegawai
							LEFT join jabatan j on p.idjabatan = j.id
							where upper(m.KodeUser)=@Username and m.Pass=@Pass";
                    // Uppercased to match upper(m.KodeUser), so the username is case-insensitive
                    // here.
                    Command.Parameters.AddWithValue("@Username", Username.ToUpper());
                    Command.Parameters.AddWithValue("@Pass", pass2);

                    using (FbDataReader Reader = Command.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            // The kodeuser from the row is passed on instead of the typed
                            // username, because GetHakAkses compares kodeuser exactly and the
                            // typed case may differ.
                            string HakAkses = GetHakAkses(Reader["kodeuser"].ToString());
                            if (HakAkses == string.Empty)
                            {
                                throw new Exception("Username belum memiliki hak akses, silahkan setting hak akses terlebih dahulu!!!");
                            }
                            string IdJenisUser = Reader["idjenisuser"] is DBNull ? string.Empty : Reader["idjenisuser"].ToString();
                            // True only when the column text is exactly "1"; null or any other
                            // value gives false, and statusaktif below follows the same rule.
                            bool statusAksesDashboard = (Reader["aksesdashboard"] is DBNull ? "0" : Reader["aksesdashboard"].ToString() == "1" ? "1" : "0") == "1";
                            string KodePegawai = Reader["kodepegawai"] is DBNull ? string.Empty : Reader["kodepegawai"].ToString().Trim();
                            bool statusAktif = (Reader["status"] is DBNull ? "0" : Reader["status"].ToString() == "1" ? "1" : "0") == "1";
                            string Nama = Reader["nama"] is DBNull ? string.Empty : Reader["nama"].ToString();
                            string tgllahir = Reader["tgllahir"] is DBNull ? string.Empty : Reader["tgllahir"].ToString();
                            string alamat = Reader["alamat"] is DBNull ? string.Empty : Reader["alamat"].ToString();
                            string telp = Reader["telp"] is DBNull ? string.Empty : Reader["telp"].ToString();
                            string norek = Reader["norek"] is DBNull ? string.Empty : Reader["norek"].ToString();
                            string namajabatan = Reader["namajabatan"] is DBNull ? string.Empty : Reader["namajabatan"].ToString();

                            // The shop name and address are stored encrypted in setting and are
                            // decrypted with the helper's Decrypt; a null setting is decrypted as
                            // an empty string.
                            string namatoko1 = Reader["namatoko"] is DBNull ? string.Empty : Reader["namatoko"].ToString();
                            string namatoko = EllevelCryptoEngine.Decrypt(namatoko1, true);

                            string alamattoko1 = Reader["alamattoko"] is DBNull ? string.Empty : Reader["alamattoko"].ToString();
                            string alamattoko = EllevelCryptoEngine.Decrypt(alamattoko1, true);

                            string menuakses = Reader["menuakses"] is DBNull ? string.Empty : Reader["menuakses"].ToString();


                            // "Success" here must match the check below; unlike Login this method
                            // uses a different success word, so the two checks are not
                            // interchangeable.
                            hasil_ = "Success";
                            _dt.Rows.Add(new object[] { IdJenisUser, statusAksesDashboard, KodePegawai, statusAktif, Nama, tgllahir, alamat, telp, norek, namajabatan,
                            namatoko,alamattoko,menuakses,hasil_, "Berhasil Mengambil Data User" });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                hasil_ = "error";
                _dt2.Rows.Add(new object[] { "error", ex.Message });
            }

            // No row read, or any exception, leaves hasil_ not equal to "Success", so _dt2 is
            // returned, empty for a plain credential mismatch.
            if (hasil_ == "Success")
            {
                return _dt;
            }
            return _dt2;
        }
    }
}

/*
 * Reads and writes Firebird data for user types (jenisuser), their per-menu permissions (hakakses)
 * and child menus (menuanak), and pushes active users with their visible-menu lists to a remote
 * HTTP endpoint. Most members open commands on the static Conn property; only GetHakAkses(string,
 * string) goes through the injected context's connection. The menu-permission readers all run one
 * query keyed by a parent-menu id and a user-type id, so which menu group comes back depends only
 * on the id passed in. The write and check methods report their outcome as data instead of
 * throwing: either a "Berhasil" string or the exception message, or a Pesan whose Keterangan holds
 * "True"/"False". SyncDataUser drives DataUser and the one-argument GetHakAkses for each user row.
 */
using Dapper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using Newtonsoft.Json;
using CymeNo.Helper;
using MobileService.Helper;
using Newtonsoft.Json.Linq;
using System.Data.Common;

namespace MobileService.Model.Repository
{
    public class HakAksesRepository : IHakAksesRepository
    {
        /// <summary>
        /// Supplies the connection used only by GetHakAkses(string, string); every other member
        /// goes through the static Conn instead.
        /// </summary>
        private IDbContextFbird _context;
        QueryHelper queryHelper = new QueryHelper();
        public HakAksesRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Static so that the static helpers DataUser and GetHakAkses(string) can use it too. Each
        /// access asks the DBConnection singleton again, and nothing in this class opens, closes or
        /// disposes what it returns.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        #region Method
        /// <summary>
        /// Looks up the child menu by name without regard to case, then returns the hakakses rows
        /// for that menu and the given user type. An unknown menu name returns an empty list
        /// without running a second query. A null menuanak throws at ToLower and surfaces as a
        /// plain Exception.
        /// </summary>
        public IList<HakAkses> GetHakAkses(string menuanak, string idjenisuser)
        {
            List<HakAkses> hakAkses = new List<HakAkses>();

            try
            {
                string queryid = @"select id from menuanak where lower(nama) = @nama";
                // Both sides are lowercased, so "Penjualan" and "penjualan" match. When several
                // menuanak rows share a name, only the first returned row's id is used below.
                List<MenuAnak> menu = _context.Conn.Query<MenuAnak>(queryid, new { nama = menuanak.ToLower() }).ToList();
                if (menu.Count == 0)
                {
                    return hakAkses;
                }
                string id = menu[0].id.ToString();
                string query = @"select * from hakakses where idmenuanak = @idmenuanak and idjenisuser = @idjenisuser";
                // All hakakses rows for the pair come back, so duplicates in the table appear as
                // several list entries rather than being merged.
                hakAkses = _context.Conn.Query<HakAkses>(query, new { idmenuanak = id, idjenisuser = idjenisuser }).ToList();
            }
            catch (Exception ex)
            {
                // Rewraps the error as a new Exception that carries only the message, so callers
                // see neither the original exception type nor its stack trace.
                throw new Exception(ex.Message);
            }

            return hakAkses;
        }

        /// <summary>
        /// Lists every user type as id/name pairs in whatever order the database returns them,
        /// since the query has no ORDER BY.
        /// </summary>
        public IList<JenisUserDT> GetJenisUser()
        {
            List<JenisUserDT> list = new List<JenisUserDT>();
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // ExecuteReader needs Conn to be open already. Unlike the adapter-based
                    // methods below, nothing here opens it.
                    cmd.Connection = Conn;
                    cmd.CommandText = "select ju.id, ju.nama from jenisuser ju ";
                    using (FbDataReader result = cmd.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            JenisUserDT jendata = new JenisUserDT();
                            // A null id becomes 0 and a null name becomes an empty string. A
                            // non-null id is parsed from its text form: for example, 3 gives "3"
                            // and then 3. Any value that is not integer text makes int.Parse
                            // throw, and the catch rewraps that error.
                            jendata.ID = result["id"] is DBNull ? 0 : int.Parse(result["id"].ToString());
                            jendata.Nama = result["nama"] is DBNull ? string.Empty : result["nama"].ToString();
                            list.Add(jendata);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Builds a permission grid for the active child menus under one parent menu. It returns
        /// one row per menuanak with status 1 under IDMenuInduk, ordered by nourut, with the
        /// columns idanak, keterangan, lihat, Tambah, Ubah and Hapus for user type IDJenisUser.
        /// </summary>
        public DataTable GetMenuData(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                // Each flag comes from a correlated subquery against hakakses, and the CASE turns
                // a missing hakakses row or a null flag into 0. For example, child menu 7 with no
                // hakakses row for user type 2 yields 0 in all four flag columns. Two hakakses
                // rows for the same type and menu would make the scalar subquery return several
                // rows, which Firebird rejects with an error. The inner join to menuinduk means an
                // IDMenuInduk with no menuinduk row yields an empty table.
                string sql = "select ma.id as idanak, ma.keterangan, " +
                    "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    // One named parameter fills every @IDJenisUser occurrence in the text. Both
                    // values are bound as the strings received.
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    // Fill opens the connection if it is closed and restores that state
                    // afterwards, so this path works whether or not Conn arrives open.
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Applies the same message-only rewrap as GetHakAkses, so the original exception
                // type and stack trace are not passed on.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs exactly the query and parameters of GetMenuData, so the rows returned depend only
        /// on the IDMenuInduk the caller passes. Errors are rewrapped message-only, as in
        /// GetMenuData.
        /// </summary>
        public DataTable GetMenuPenjualan(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                    "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same query as GetMenuData. Unlike GetMenuData and GetMenuPenjualan, its catch
        /// rethrows with a bare throw, so the original exception and its stack trace reach the
        /// caller.
        /// </summary>
        public DataTable GetMenuPembelian(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                     "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Identical to GetMenuPembelian in query, parameters and rethrow behaviour; the menu group
        /// comes only from IDMenuInduk.
        /// </summary>
        public DataTable GetMenuKonsinyasi(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                    "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same query and bare rethrow as GetMenuPembelian; an empty table means no active child
        /// menus exist under IDMenuInduk.
        /// </summary>
        public DataTable GetMenuPersediaan(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                    "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same grid query and bare rethrow as GetMenuPembelian, ordered by nourut within the
        /// parent menu.
        /// </summary>
        public DataTable GetMenuKasBank(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                     "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same grid query and bare rethrow as GetMenuPembelian; missing permission rows show as 0
        /// flags.
        /// </summary>
        public DataTable GetMenuPenggajian(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                    "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same grid query and bare rethrow as GetMenuPembelian; IDMenuInduk alone selects the
        /// group.
        /// </summary>
        public DataTable GetMenuAkuntansi(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                    "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same grid query and bare rethrow as GetMenuPembelian; Fill manages the connection state.
        /// </summary>
        public DataTable GetMenuPengaturan(string IDMenuInduk, string IDJenisUser)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = "select ma.id as idanak, ma.keterangan, " +
                    "case when(select ha.StatusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusLihat from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as lihat, " +
                    "case when(select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statustambah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Tambah, " +
                    "case when(select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statusubah from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Ubah, " +
                    "case when(select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) is null then 0 else (select ha.statushapus from hakakses ha where ha.idjenisuser = @IDJenisUser " +
                    "and ha.idmenuanak = ma.id) end as Hapus from menuanak ma " +
                    "inner join menuinduk mi on (mi.id = ma.idinduk) where ma.idinduk = @IDMenuInduk and ma.status=1 order by ma.nourut";
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.SelectCommand.Parameters.AddWithValue("@IDJenisUser", IDJenisUser);
                    da.SelectCommand.Parameters.AddWithValue("@IDMenuInduk", IDMenuInduk);
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves permissions for a user type through the SIMPANHAKAKSES stored procedure, reading
        /// idjenisuser and itemhakakses from the first row of Obj only; later rows are ignored and
        /// itemhakakses is passed through unchanged. Returns "Berhasil" on success and otherwise
        /// the exception message. An empty table, where Rows[0] throws, or a missing column
        /// therefore produces an error message rather than an exception.
        /// </summary>
        public string SimpanHakAkses(DataTable Obj)
        {
            string res;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANHAKAKSES";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("idjenisuser", FbDbType.Char).Value = Obj.Rows[0]["idjenisuser"];
                    cmd.Parameters.AddWithValue("itemhakakses", FbDbType.VarChar).Value = Obj.Rows[0]["itemhakakses"];
                    // The returned row count is not inspected, so any call that does not throw
                    // counts as success.
                    cmd.ExecuteNonQuery();
                }
                res = "Berhasil";
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Checks whether a user type other than NamaUbah already uses the name Nama, comparing
        /// both in upper case. On success Status is "Berhasil" and Keterangan is "True" when such a
        /// name exists and "False" otherwise. On failure, including null arguments, Status is
        /// "error" and Keterangan holds the message. For example, Nama "Admin" and NamaUbah "admin"
        /// both become ADMIN, the two conditions cannot both hold, and the result is "False", so
        /// re-saving a name with different casing is not reported as taken.
        /// </summary>
        public Pesan CekNamaJenisUser(string Nama, string NamaUbah)
        {
            Pesan pesan = new Pesan();
            try
            {
                Boolean nama = false;
                // The values are spliced into the SQL text rather than bound. Each single quote is
                // doubled, so a name like O'Neil becomes O''NEIL inside the literal.
                string sql1 = "SELECT nama FROM JENISUSER WHERE UPPER(nama) = '"
                    + Nama.ToUpper().Replace("'", "''") + "' " +
                    "AND UPPER(nama) <> '" + NamaUbah.ToUpper().Replace("'", "''") + "' ";

                using (FbCommand fbCommand1 = new FbCommand())
                {
                    fbCommand1.Connection = Conn;
                    fbCommand1.CommandText = sql1;
                    using (FbDataReader res1 = fbCommand1.ExecuteReader())
                    {
                        // Only whether at least one row exists matters; the name that was read is
                        // not used.
                        if (res1.Read())
                        {
                            nama = true;
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = nama.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Reports in Keterangan whether any muser row has this user type: "True" if at least one
        /// does. DISTINCT plus a single Read means the number of such users is not available here.
        /// </summary>
        public Pesan CekJenisUser(string ID)
        {
            Pesan pesan = new Pesan();
            try
            {
                Boolean nama = false;
                string sql1 = "select distinct m.idjenisuser from muser m where m.idjenisuser=@ID ";

                using (FbCommand fbCommand1 = new FbCommand())
                {
                    fbCommand1.Connection = Conn;
                    fbCommand1.CommandText = sql1;
                    fbCommand1.Parameters.AddWithValue("@ID", ID);
                    using (FbDataReader res1 = fbCommand1.ExecuteReader())
                    {
                        if (res1.Read())
                        {
                            nama = true;
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = nama.ToString();
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Inserts a user type with only NAMA set. No duplicate check happens here;
        /// CekNamaJenisUser runs that query. Returns "Berhasil" or the exception message.
        /// </summary>
        public string SimpanJenisUser(string NamaJenisUser)
        {
            string res;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "INSERT INTO JENISUSER(NAMA) VALUES (@NAMA) ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = NamaJenisUser;
                    cmd.ExecuteNonQuery();
                }
                res = "Berhasil";
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Renames the user type with the given ID. The affected-row count is ignored, so an ID
        /// that matches no row still returns "Berhasil".
        /// </summary>
        public string UbahJenisUser(string NamaJenisUser, string ID)
        {
            string res;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "UPDATE JENISUSER SET NAMA = @NAMA WHERE (ID = @ID) ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = NamaJenisUser;
                    cmd.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                    cmd.ExecuteNonQuery();
                }
                res = "Berhasil";
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Deletes the user type by ID. It does not check muser itself; CekJenisUser is the query
        /// that tells whether users still reference the type. A missing ID also gives "Berhasil",
        /// and any failure returns the exception message.
        /// </summary>
        public string HapusJenisUser(string ID)
        {
            string res;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "DELETE FROM JENISUSER WHERE (ID = @ID); ";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = ID;
                    cmd.ExecuteNonQuery();
                }
                res = "Berhasil";
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Sends each active user to the remote endpoint, one POST per user, with idCLoud attached
        /// to every request. The first non-OK response throws, which stops the loop and returns
        /// Status "error"; users posted before that point stay sent. The method returns "Berhasil"
        /// with a fixed message only when every row got an OK.
        /// </summary>
        public Pesan SyncDataUser(string idCLoud)
        {
            Pesan pesan = new Pesan();
            try
            {
                // Loads all active users first. An empty table skips the loop and still reports
                // success.
                DataTable dt = DataUser();
                foreach (DataRow row in dt.Rows)
                {
                    string pass = row["PASS"].ToString();
                    // The stored PASS is decrypted with EncryptorHelper before sending, so the
                    // endpoint receives the decrypted value. A value that Decrypt cannot handle
                    // throws and ends the whole sync.
                    string password = EncryptorHelper.Decrypt(pass, true);
                    string alamat = QueryHelper.Type == "dev" ? QueryHelper.AlamatServerLocal + ":" + QueryHelper.PortLocal : QueryHelper.AlamatServer;
                    var client = new RestSharp.RestClient(string.Format("http://{0}", alamat) + "/api/userdatacloud");
                    var req = new RestSharp.RestRequest(RestSharp.Method.POST);
                    req.AddParameter("idcloud", idCLoud);
                    req.AddParameter("username", row["KODEUSER"].ToString());
                    req.AddParameter("password", password);
                    req.AddParameter("idjenisuser", row["IDJENISUSER"].ToString());
                    // This single-argument call resolves to the private static
                    // GetHakAkses(string). It yields the comma-separated names of the user's
                    // visible menus, not the two-argument HakAkses list.
                    req.AddParameter("menuakses", GetHakAkses(row["KODEUSER"].ToString()));
                    req.AddParameter("aksesdashboard", row["AKSESDASHBOARD"].ToString());
                    var res = client.Execute(req);
                    // Only status 200 OK counts as success; any other code, including other 2xx
                    // codes, goes to the throw.
                    if (res.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var content = res.Content;
                        dynamic obj = JsonConvert.DeserializeObject(res.Content);

                    }
                    else
                    {
                        // The message is the same whichever user failed, so the caller cannot tell
                        // from it how many users were already sent.
                        throw new Exception("Gagal menghubungi server");
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = "Data Berhasil Diupdate";
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;
        }

        /// <summary>
        /// Loads KODEUSER, PASS, IDJENISUSER and AKSESDASHBOARD for users whose STATUS is 1, to
        /// feed SyncDataUser. The string.Format call has no arguments and returns the text
        /// unchanged.
        /// </summary>
        private static DataTable DataUser()
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = string.Format("SELECT KODEUSER, PASS, IDJENISUSER, AKSESDASHBOARD FROM MUSER WHERE STATUS=1");
                using (FbDataAdapter da = new FbDataAdapter(sql, Conn))
                {
                    da.SelectCommand.CommandType = System.Data.CommandType.Text;
                    da.Fill(dt);
                    da.Dispose();
                }
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the comma-separated names of the active child menus whose statuslihat is '1' in
        /// hakakses for the user's type. It returns an empty string when the user is unknown or has
        /// no such menu.
        /// </summary>
        private static string GetHakAkses(string KodeUser)
        {
            string menuakses = string.Empty;
            try
            {
                // The outer row is found by lowercasing both the stored code and the argument,
                // while the inner subquery matches muser.kodeuser = m.KodeUser exactly, which ties
                // it to the row the outer query found. Firebird's LIST joins names with commas;
                // for example, menus "Penjualan" and "Stok" give "Penjualan,Stok", in an order the
                // query does not fix, and LIST yields NULL when nothing matches. GROUP BY folds
                // muser rows that share code, pass and type into one row. The join to jenisuser
                // drops users whose type id has no jenisuser row.
                string sql = @"select (select list(nama, ',') as menuakses from menuanak where menuanak.id in (
								select idmenuanak as menuakses from muser
								inner join jenisuser ju on (ju.id = muser.idjenisuser)
								inner join hakakses ha on (ha.idjenisuser = muser.idjenisuser)
								where ha.statuslihat = '1' and muser.kodeuser = m.KodeUser)
								and menuanak.status = 1) as menuakses FROM MUSER m
								where lower(m.KodeUser) = @kodeuser
								group by m.kodeuser, m.pass, m.idjenisuser";
                using (FbCommand cmd = new FbCommand(sql, Conn))
                {
                    cmd.Parameters.AddWithValue("@kodeuser", KodeUser.ToLower());
                    using (FbDataReader rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            // Only the first result row is read, and a NULL list becomes an empty
                            // string. Callers therefore cannot tell an unknown user from one with
                            // no visible menus.
                            menuakses = rd["menuakses"] is DBNull ? string.Empty : rd["menuakses"].ToString();
                        }
                    }
                }
                return menuakses;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}

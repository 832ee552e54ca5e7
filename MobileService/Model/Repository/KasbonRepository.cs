/*
 * Reads and writes kasbon rows in a Firebird database, where each row's jumlah is signed by posisi
 * (1 adds to a pegawai's balance, -1 subtracts), so every balance here is sum(jumlah*posisi).
 * Inserts and deletes go through the SIMPANKASBON and HAPUSKASBON stored procedures. Balance
 * lists, history and per-pegawai figures are built with text SQL and copied from a data reader
 * into result objects. Each method builds its own command on the connection from Conn, so no call
 * order is required. The save, delete and Pesan-returning methods catch exceptions and report them
 * as text, while the two list readers let exceptions reach the caller.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public class KasbonRepository : IKasbonRepository
    {
        private IDbContextFbird _context;
        QueryHelper queryHelper = new QueryHelper();
        public KasbonRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Each read calls DBConnection.GetInstance().GetConnection(). This class assigns the
        /// connection to commands but never closes or disposes it; only the commands are disposed
        /// by the using blocks.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }


        /// <summary>
        /// Returns one row per pegawai whose summed kasbon balance is above zero, filtered by
        /// pegawai name and jabatan name substrings and sorted by the chosen column and direction.
        /// </summary>
        public IList<KasbonDT> GetAllKasbon(string NamaPegawai,string NamaJabatan, string UrutBerdasarkan, string enumPencarian)
        {
            List<KasbonDT> ListKasbonDT = new List<KasbonDT>();
            string UrutBerdasarkans;
            // Maps the sort key to a column alias of the inner query. Any unrecognised value,
            // including null, falls back to namapegawai, so "SALDO" gives "order by jumlah" and
            // "xyz" gives "order by namapegawai".
            switch (UrutBerdasarkan)
            {
                case "NAMA":
                    UrutBerdasarkans = "namapegawai";
                    break;
                case "JABATAN":
                    UrutBerdasarkans = "jabatan";
                    break;
                case "SALDO":
                    UrutBerdasarkans = "jumlah";
                    break;
                default:
                    UrutBerdasarkans = "namapegawai";
                    break;
            }

            string Pegawai = NamaPegawai == string.Empty ? string.Empty : " and upper(pg.nama) like '%" + NamaPegawai.ToUpper().Replace("'", "''") + "%' ";

            string Pencarians;
            string Cabang = NamaJabatan == string.Empty ? string.Empty : "and upper(jb.nama) like '%" + NamaJabatan.ToUpper().Replace("'", "''") + "%' ";
            // Only the exact string "Ascending" sorts ascending; every other value, including
            // null, sorts descending. For example, "SALDO" with "Ascending" ends the query with
            // "order by jumlah asc ".
            Pencarians = enumPencarian == "Ascending" ? " asc " : " desc ";
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                // The inner query groups by pegawai code, name and jabatan and sums jumlah*posisi.
                // The outer "jumlah > 0" drops pegawai whose advances are fully repaid or
                // overpaid. For example, 500000 taken (posisi 1) and 200000 repaid (posisi -1)
                // gives 300000, which is kept.
                cmd.CommandText = "select * from (select kbn.kodepegawai, pg.nama as NamaPegawai, jb.nama as jabatan, sum(kbn.jumlah*posisi) as jumlah " +
                    "from kasbon kbn inner join pegawai pg on(pg.kode = kbn.kodepegawai) inner join jabatan jb on(jb.id = pg.idjabatan) " +
                    "where upper(pg.nama) like @NamaPegawai and upper(jb.nama) like @NamaJabatan group by kbn.kodepegawai,pg.nama, jb.nama) " +
                   "where jumlah > 0 order by " + UrutBerdasarkans + Pencarians;
                // Both filters are wrapped in % and upper-cased, so matching is a case-insensitive
                // substring match. An empty string becomes "%%" and matches every non-null name.
                // Neither argument may be null, since ToUpper is called on it.
                cmd.Parameters.AddWithValue("@NamaPegawai", "%" + NamaPegawai.ToUpper() + "%");
                cmd.Parameters.AddWithValue("@NamaJabatan", "%" + NamaJabatan.ToUpper() + "%");

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // No is a 1-based position in the sorted result, not a database key.
                    int i = 1;
                    while (dr.Read())
                    {
                        KasbonDT ObjKasbon = new KasbonDT();
                        ObjKasbon.No = i;
                        ObjKasbon.Kode = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                        ObjKasbon.Pegawai = dr["NamaPegawai"] is DBNull ? string.Empty : dr["NamaPegawai"].ToString();
                        ObjKasbon.Jabatan = dr["Jabatan"] is DBNull ? string.Empty : dr["Jabatan"].ToString();
                        // The value is parsed from its string form. Because of the outer filter,
                        // it is always greater than zero here.
                        ObjKasbon.SaldoKasbon = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                        ListKasbonDT.Add(ObjKasbon);
                        i++;
                    }
                }
            }
            return ListKasbonDT;
        }

        /// <summary>
        /// Inserts one kasbon entry through the SIMPANKASBON procedure. Returns "Berhasil" on
        /// success or the exception message on any failure, so callers must compare the returned
        /// text rather than expect an exception.
        /// </summary>
        public string SimpanKasbon(KasbonTUHL Obj)
        {
            string Status;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANKASBON";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                    cmd.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                    cmd.Parameters.AddWithValue("KodePegawai", FbDbType.Char).Value = Obj.KodePegawai;
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = Obj.KodeUser;
                    // The timestamp is sent as text in year/month/day hour:minute:second form,
                    // with seconds precision.
                    cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                    // Posisi sets the sign used by every balance query in this class: 1 counts as
                    // taking a kasbon and -1 as repaying it.
                    cmd.Parameters.AddWithValue("Posisi", FbDbType.SmallInt).Value = Obj.Posisi;
                    cmd.Parameters.AddWithValue("Jumlah", FbDbType.Numeric).Value = Obj.Jumlah;
                    cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    cmd.ExecuteNonQuery();
                }
                Status = "Berhasil";
            }
            catch (Exception ex)
            {
                // Any database or parameter error is swallowed here and returned as the status
                // text.
                Status = ex.Message;
            }
            return Status;
        }

        /// <summary>
        /// Builds a ledger between TglAwal and TglAkhir. The first row carries the opening balance,
        /// and the following rows are entries in date order, each with a running balance. "SEMUA"
        /// selects all pegawai; any other value must equal a pegawai name, compared
        /// case-insensitively.
        /// </summary>
        public IList<KasbonHistoriDT> GetHistoriKasbon(DateTime TglAwal, DateTime TglAkhir, string NamaPegawai)
        {
            List<KasbonHistoriDT> ListKasbonDT = new List<KasbonHistoriDT>();
            string Pegawai=string.Empty;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                // The fragment starts with the TglAwal date literal because it completes
                // "kbn.tanggal <" in the opening-balance subquery below.
                if (NamaPegawai != "SEMUA")
                {
                    // A specific pegawai is matched by full name equality on upper-cased values,
                    // not by substring.
                    Pegawai = " '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and upper(pg.nama) = @NamaPegawai ";
                    cmd.Parameters.AddWithValue("@NamaPegawai", NamaPegawai.ToUpper());
                }
                else
                    Pegawai = " '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and upper(pg.nama) like '%%' ";

                // Every selected column is a constant or a scalar subquery, so "select distinct
                // ... from kasbon" collapses to exactly one row when kasbon has any rows and to
                // none when it is empty. The row is dated the day before TglAwal. Its saldokasbon
                // is the sum of all entries strictly before TglAwal 00:00:00, or null when there
                // are none.
                cmd.CommandText = "select distinct '" + TglAwal.AddDays(-1).ToString("yyyy/MM/dd 00:00:00") + "' as tanggal, '-' as nomor, '-' as Nobukti, 'Saldo Awal' as namapegawai, '-' as jabatan, 0 as ambilkasbon , 0 as Bayarkasbon, (select sum(kbn.jumlah*kbn.posisi) as jumlah " +
                    "from kasbon kbn inner join pegawai pg on (pg.kode=kbn.kodepegawai) where kbn.tanggal < "+Pegawai+" ) as saldokasbon, 'Saldo Awal' as keterangan, '' as kodeuser, '' as kodepegawai from kasbon ";

                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    int i = 1;
                    while (dr.Read())
                    {
                        KasbonHistoriDT ObjKasbon = new KasbonHistoriDT();
                        ObjKasbon.No = i;
                        // The date is read back by parsing its string form. A null date is
                        // replaced with the current time.
                        ObjKasbon.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["Tanggal"].ToString());
                        ObjKasbon.Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                        ObjKasbon.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        ObjKasbon.NamaPegawai = dr["NamaPegawai"] is DBNull ? string.Empty : dr["NamaPegawai"].ToString();
                        ObjKasbon.Jabatan = dr["Jabatan"] is DBNull ? string.Empty : dr["Jabatan"].ToString();
                        ObjKasbon.AmbilKasbon = dr["AmbilKasbon"] is DBNull ? 0 : double.Parse(dr["AmbilKasbon"].ToString());
                        ObjKasbon.BayarKasbon = dr["BayarKasbon"] is DBNull ? 0 : double.Parse(dr["BayarKasbon"].ToString());
                        ObjKasbon.SaldoKasbon = dr["SaldoKasbon"] is DBNull ? 0 : double.Parse(dr["SaldoKasbon"].ToString());
                        ObjKasbon.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();

                        ObjKasbon.KodeUser = dr["KodeUser"] is DBNull ? string.Empty : dr["KodeUser"].ToString();
                        ObjKasbon.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                        ObjKasbon.Tanggal2 = dr["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["Tanggal"].ToString());

                        ListKasbonDT.Add(ObjKasbon);
                        i++;
                    }
                }
            }

            // The second query lists the entries inside the range. TglAkhir is widened to 23:59:59
            // so that the whole last day is included.
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                Pegawai = string.Empty;
                if (NamaPegawai != "SEMUA")
                {
                    Pegawai = " where kasbon.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' and upper(pg.nama) = @NamaPegawai order by kasbon.tanggal ";
                    cmd.Parameters.AddWithValue("@NamaPegawai", NamaPegawai.ToUpper());
                }
                else
                    Pegawai = " where kasbon.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' order by kasbon.tanggal ";
               
                if (NamaPegawai == "SEMUA")
                {
                    // With "SEMUA", each row's saldokasbon is the total of all pegawai's entries
                    // up to and including that row's tanggal. Entries sharing the same timestamp
                    // therefore show the same balance.
                    cmd.CommandText = "select kasbon.tanggal as tanggal, kasbon.nomor as nomor, kasbon.nobukti as nobukti, pg.nama as namapegawai, jb.nama as jabatan, case when kasbon.posisi = 1 then kasbon.jumlah else 0 end as ambilkasbon , case when kasbon.posisi = -1 then kasbon.jumlah else 0 end as Bayarkasbon, "+
                    "(select sum(kbn.jumlah*kbn.posisi) as jumlah from kasbon kbn where kbn.tanggal <=kasbon.tanggal) as saldokasbon, kasbon.keterangan as keterangan, kasbon.kodeuser as kodeuser,kasbon.kodepegawai as kodepegawai "+
                    "from kasbon inner join pegawai pg on (pg.kode = kasbon.kodepegawai) inner join jabatan jb on(jb.id = pg.idjabatan) where kasbon.tanggal between '" + TglAwal.ToString("yyyy/MM/dd 00:00:00") + "' and '" + TglAkhir.ToString("yyyy/MM/dd 23:59:59") + "' order by kasbon.tanggal ";
                }else
                {
                    // For one pegawai, the running balance subquery is limited to that pegawai's
                    // entries up to and including the row's tanggal. The name filter and ordering
                    // come from the Pegawai fragment built above.
                    cmd.CommandText = "select kasbon.tanggal, kasbon.nomor, kasbon.nobukti as nobukti, pg.nama as namapegawai, jb.nama as jabatan, case when kasbon.posisi = 1 then kasbon.jumlah else 0 end as ambilkasbon , case when kasbon.posisi = -1 then kasbon.jumlah else 0 end as Bayarkasbon, "+
               "(select sum(kbn.jumlah*kbn.posisi) as jumlah from kasbon kbn inner join pegawai pg on(pg.kode = kbn.kodepegawai) inner join jabatan jb on(jb.id = pg.idjabatan) "+
               "where kbn.kodepegawai =kasbon.kodepegawai and kbn.tanggal <=kasbon.tanggal group by kbn.kodepegawai,pg.nama, jb.nama) as saldokasbon, kasbon.keterangan, kasbon.kodeuser,kasbon.kodepegawai "+
               "from kasbon inner join pegawai pg on (pg.kode = kasbon.kodepegawai) inner join jabatan jb on(jb.id = pg.idjabatan)" + Pegawai;
                }
                    using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // Numbering starts at 2 because No 1 belongs to the opening-balance row added
                    // by the first query.
                    int i = 2;
                    while (dr.Read())
                    {
                        KasbonHistoriDT ObjKasbon = new KasbonHistoriDT();
                        ObjKasbon.No = i;
                        ObjKasbon.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["Tanggal"].ToString());
                        ObjKasbon.Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                        ObjKasbon.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        ObjKasbon.NamaPegawai = dr["NamaPegawai"] is DBNull ? string.Empty : dr["NamaPegawai"].ToString();
                        ObjKasbon.Jabatan = dr["Jabatan"] is DBNull ? string.Empty : dr["Jabatan"].ToString();
                        ObjKasbon.AmbilKasbon = dr["AmbilKasbon"] is DBNull ? 0 : double.Parse(dr["AmbilKasbon"].ToString());
                        ObjKasbon.BayarKasbon = dr["BayarKasbon"] is DBNull ? 0 : double.Parse(dr["BayarKasbon"].ToString());
                        ObjKasbon.SaldoKasbon = dr["SaldoKasbon"] is DBNull ? 0 : double.Parse(dr["SaldoKasbon"].ToString());
                        ObjKasbon.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();

                        ObjKasbon.KodeUser = dr["KodeUser"] is DBNull ? string.Empty : dr["KodeUser"].ToString();
                        ObjKasbon.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                        // Tanggal2 is filled from the same column as Tanggal, so both hold the
                        // same value.
                        ObjKasbon.Tanggal2 = dr["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["Tanggal"].ToString());

                        ListKasbonDT.Add(ObjKasbon);
                        i++;
                    }
                }
            }
            return ListKasbonDT;
        }

        /// <summary>
        /// Reports the latest kasbon tanggal for one pegawai code as text in Keterangan, with
        /// Status "Berhasil", or Status "error" with the exception message.
        /// </summary>
        public Pesan HitungMaxDateKasbos(string KodePegawai)
        {
            Pesan ObjPesan = new Pesan();
            try
            {
                // This is the fallback when the pegawai has no kasbon rows. The "/" in the format
                // is the culture's date separator, not a literal slash.
                string LastUpdate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                string Sql = " select max(tanggal) as tanggal from kasbon kbn where kbn.kodepegawai = @KodePegawai";

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = Sql;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@KodePegawai", KodePegawai);
                    using (FbDataReader DataReader = cmd.ExecuteReader())
                    {
                        // max() over no rows returns a single null row, so the DBNull check is
                        // what keeps the current-time fallback.
                        if (DataReader.Read() && !(DataReader["tanggal"] is DBNull))
                        {
                            LastUpdate = DateTime.Parse(DataReader["tanggal"].ToString()).ToString("yyyy/MM/dd HH:mm:ss");
                        }
                    }
                }
                ObjPesan.Status = "Berhasil";
                ObjPesan.Keterangan = LastUpdate;
            }
            catch (Exception ex)
            {
                ObjPesan.Status = "error";
                ObjPesan.Keterangan = ex.Message;
            }
            return ObjPesan;
        }

        /// <summary>
        /// Deletes the entry identified by Nomor through the HAPUSKASBON procedure. It reports
        /// success as "Berhasil" and failure as the exception message, the same way SimpanKasbon
        /// does.
        /// </summary>
        public string HapusKasbon(KasbonTUHL Obj)
        {
            string Status;
            try
            {
                using (FbCommand cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "HAPUSKASBON";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                    cmd.ExecuteNonQuery();
                }
                Status = "Berhasil";
            }
            catch (Exception ex)
            {
                Status = ex.Message;
            }
            return Status;
        }

        /// <summary>
        /// Returns one pegawai's outstanding kasbon balance as text in Keterangan, with Status
        /// "Berhasil", or Status "error" with the exception message.
        /// </summary>
        public Pesan HitungKasbonPegawai(string KodePegawai)
        {
            Pesan ObjPesan = new Pesan();
            try
            {
                double Kasbon = 0;
                // Because of "jumlah > 0", a pegawai with no entries or a zero or negative balance
                // yields no row, and the result stays 0.
                string Sql = "select * from (select pg.nama as NamaPegawai, jb.nama as jabatan, sum(kbn.jumlah*posisi) as jumlah " +
                                    "from kasbon kbn inner join pegawai pg on(pg.kode = kbn.kodepegawai) " +
                                    "inner join jabatan jb on(jb.id = pg.idjabatan) where " +
                                    "kbn.kodepegawai = @KodePegawai group by pg.nama, jb.nama" +
                                    ") where jumlah > 0";

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = Sql;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("@KodePegawai", KodePegawai);
                    using (FbDataReader DataReader = cmd.ExecuteReader())
                    {
                        if (DataReader.Read())
                        {
                            Kasbon = DataReader["Jumlah"] is DBNull ? 0 : double.Parse(DataReader["Jumlah"].ToString());
                        }
                    }
                }
                ObjPesan.Status = "Berhasil";
                // The balance is formatted with the current culture. For example, 500000 taken and
                // 200000 repaid gives "300000".
                ObjPesan.Keterangan = Kasbon.ToString();
            }
            catch (Exception ex)
            {
                ObjPesan.Status = "error";
                ObjPesan.Keterangan = ex.Message;
            }
            return ObjPesan;
        }


    }
}

/*
 * Reads and writes kas records in a Firebird database, along with the data built around them. That
 * data covers balances taken from akun.saldoawal plus signed journal lines, kas transactions and
 * mutations, closings in tutuptransaksi, and customer and supplier deposits. Most methods build
 * SQL from fixed text plus caller input and run it on the connection from
 * Context.DBConnection.GetInstance().GetConnection(), either through the static Conn property or
 * by calling it directly. They map reader columns onto entities, DataTables, or a Pesan whose
 * Status is "Berhasil" or "error" and whose Keterangan carries the payload or the exception text.
 * Writes go through named stored procedures, apart from the status UPDATE in GetNonaktif and the
 * five-step delete in HapusTutupTransaksi, which shares one FbTransaction. Error handling differs
 * per method: some rethrow, some return the message, some let exceptions propagate, and some
 * swallow them and return whatever rows were already collected.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using RestSharp;
using System.Collections.Generic;
using CymeNo.Laporan.DatasetHelper;
using System.Data;
using MobileService.Helper;
using System.Net.Http;
using MobileService.Model.Context;
using System.Linq;
using Dapper;
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Repository
{
    /// <summary>
    /// Implements IKasRepository. Only the two Dapper-based queries go through the injected
    /// context; every other member builds FbCommand objects against the static connection accessor,
    /// so state lives in the database rather than in this object.
    /// </summary>
    public class KasRepository : IKasRepository
    {
        /// <summary>
        /// Built in the constructor from the same context and used only by GetTSaldoAwalKas, which
        /// calls it before reading opening balances.
        /// </summary>
        private readonly IJurnalHarianRepository _jurnalHarianRepository;
        /// <summary>
        /// Used only by GetAllKas() and GetByNameKas, whose Dapper calls run on _context.Conn
        /// rather than on the static Conn property.
        /// </summary>
        private IDbContextFbird _context;

        /// <summary>
        /// Keeps the context for the Dapper queries and hands the same instance to a new
        /// JurnalHarianRepository, so both repositories work against one context.
        /// </summary>
        public KasRepository(IDbContextFbird context)
        {
            _context = context;
            _jurnalHarianRepository = new JurnalHarianRepository(context);
        }

        /// <summary>
        /// Every read calls GetInstance().GetConnection() again, so each command receives whatever
        /// that call returns at that moment. It is static so that the static helpers
        /// KodeOtomatisKasBank and GetNamaTabel can use it. Nothing in this class opens or closes
        /// the connection, so ExecuteReader and ExecuteNonQuery depend on GetConnection returning
        /// an open one.
        /// </summary>
        private static FbConnection Conn
        {
            get
            {
                return Context.DBConnection.GetInstance().GetConnection();
            }
        }

        #region GetGetAllKas
        /// <summary>
        /// Returns every kas with its current balance, ordered by kode, using Dapper on the
        /// injected context rather than the static connection.
        /// </summary>
        public IList<Kas> GetAllKas()
        {
            var Result = new List<Kas>();

            try
            {
                    // The left outer joins keep a kas that has no journal lines or no akun row.
                    // For such a kas, sum(posisi*jumlah) is null and the CASE falls back to
                    // saldoawal alone. Example: saldoawal 500 with lines (posisi 1, jumlah 200)
                    // and (posisi -1, jumlah 50) gives 500 + 200 - 50 = 650. Grouping by
                    // a.saldoawal lets it be selected beside the aggregate.
                    var query = $@"
							select
								k.kode,
								k.nama,
								case when sum(dj.posisi* dj.jumlah) is null then a.saldoawal else
								(a.saldoawal + sum(dj.posisi * dj.jumlah)) end as Saldo
							from kas k
							left outer join detailjurnal dj on (dj.kodeakun= k.kodeakun)
							left outer join akun a on (a.kode= k.kodeakun)
							
							group by
								k.kode,
								k.nama,
								a.saldoawal
							order by k.kode";

                // Dapper matches the columns kode, nama and Saldo to Kas properties by name,
                // ignoring case.
                Result = _context.Conn.Query<Kas>(query).ToList();
            }
            catch (Exception ex)
            {
                // Only the message survives the rethrow; the original exception type and stack
                // trace are replaced by a plain Exception.
                throw new Exception(ex.Message);
            }

            return Result;
        }

        #endregion

        #region GetByNameKas

        /// <summary>
        /// Loads the whole table that Dapper.Contrib maps to Kas and filters it in memory. It keeps
        /// rows whose Nama contains name regardless of case, skips null Nama, and orders the result
        /// by Nama. An empty name matches every non-null Nama. A null name throws inside the
        /// lambda, and the catch rethrows that as a plain Exception carrying the same message.
        /// </summary>
        public IList<Kas> GetByNameKas(string name)
        {
            var result = new List<Kas>();

            try
            {
                result = _context.Conn.GetAll<Kas>().Where(f => f.Nama != null && f.Nama.ToLower().Contains(name.ToLower()))
                    .OrderBy(f => f.Nama).ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return result;
        }

        #endregion

        #region GetKodeKas
        /// <summary>
        /// Finds the kode of the kas whose Nama equals nama, ignoring case, and returns it in
        /// Keterangan with Status "Berhasil". If several kas share the name, only the first row
        /// read is used. A missing row or a null kode gives Status "error" with a fixed message.
        /// Any exception, including one from a null nama, also becomes an error Pesan.
        /// </summary>
        public Pesan GetKodeKas(string nama)
        {
            var msg = new Pesan();
            try
            {

                var result = string.Empty;
                using (var cmd = new FbCommand())
                {
                    // The name is placed inside a SQL literal, so it is upper-cased to match
                    // upper(Nama) and each single quote is doubled. For example, a'b becomes
                    // 'A''B'.
                    cmd.CommandText = "Select Kas.Kode From Kas where upper(Nama) = '" + nama.ToUpper().Replace("'", "''") + "' ";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // A null kode is read as an empty string, which the check below then
                            // treats the same as no row.
                            result = r["Kode"] is DBNull ? string.Empty : r["Kode"].ToString();
                        }
                    }
                }

                // An empty result covers both a missing row and a null kode; the two cases cannot
                // be told apart from the returned Pesan.
                if (result == string.Empty)
                {
                    msg.Status = "error";
                    msg.Keterangan = "Kode kas tidak ditemukan!";
                }
                else
                {
                    msg.Status = "Berhasil";
                    msg.Keterangan = result;
                }
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetNamaKas
        /// <summary>
        /// Reverse of GetKodeKas: it looks up Nama for an exact kode through a bound parameter. A
        /// missing kas or a null Nama gives Status "error" with the same not-found message
        /// GetKodeKas uses.
        /// </summary>
        public Pesan GetNamaKas(string KodeKas)
        {
            var msg = new Pesan();
            try
            {

                var result = string.Empty;
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "select Nama from kas where kode=@kode ";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.Add("@kode", KodeKas);
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = r["Nama"] is DBNull ? string.Empty : r["Nama"].ToString();
                        }
                    }
                }

                if (result == string.Empty)
                {
                    msg.Status = "error";
                    msg.Keterangan = "Kode kas tidak ditemukan!";
                }
                else
                {
                    msg.Status = "Berhasil";
                    msg.Keterangan = result;
                }
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetAkunKas
        /// <summary>
        /// Returns the KodeAkun linked to a kas kode in a Pesan. GetKasAkun performs the same
        /// lookup but returns a bare string.
        /// </summary>
        public Pesan GetAkunKas(string kode)
        {
            var msg = new Pesan();
            try
            {

                var result = string.Empty;
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "Select Kas.KodeAkun From Kas where Kas.Kode = @kode ";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.Add("@kode", kode);
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = r["KodeAkun"] is DBNull ? string.Empty : r["KodeAkun"].ToString();
                        }
                    }
                }

                if (result == string.Empty)
                {
                    msg.Status = "error";
                    msg.Keterangan = "Kode kas tidak ditemukan!";
                }
                else
                {
                    msg.Status = "Berhasil";
                    msg.Keterangan = result;
                }
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetSaldoKas
        /// <summary>
        /// Computes the current balance of one kas from its akun saldoawal plus every signed
        /// detailjurnal line. The value is returned as text in Keterangan.
        /// </summary>
        public Pesan GetSaldoKas(string kode)
        {
            var msg = new Pesan();
            try
            {
                double result = 0;

                // The inner join to akun means a kas with no matching akun yields no row; the
                // method then reports "Berhasil" with 0. The left join to detailjurnal plus
                // grouping by a.saldoawal gives one row per kas. With no lines, the CASE adds 0,
                // so saldoawal 1000 gives 1000.
                string query = "select case when sum(dj.posisi * dj.jumlah) is null then 0 " +
                                    "else sum(dj.posisi * dj.jumlah) end +  (a.saldoawal) as SaldoKas " +
                                    "from kas k " +
                                    "inner join akun a on (a.kode = k.kodeakun) " +
                                    "left outer join detailjurnal dj on (dj.kodeakun = a.kode) " +
                                    "where k.kode = @kode " +
                                    "group by a.saldoawal ";

                FbCommand cmd = new FbCommand();

                cmd.CommandText = query;
                cmd.Connection = Conn;
                cmd.Parameters.Add("@kode", kode);
                FbDataReader myReader = cmd.ExecuteReader();
                
                if (myReader.Read())
                {
                    // The provider's value is turned into text and parsed back with the current
                    // culture. result.ToString() below also uses the current culture, so
                    // Keterangan follows the server's number format.
                    result = myReader["SaldoKas"] is DBNull ? 0 : double.Parse(myReader["SaldoKas"].ToString());
                }
                
                msg.Status = "Berhasil";
                msg.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetTutupTransaksi
        /// <summary>
        /// Returns in Keterangan the date of the latest closing recorded for a kas, with its time
        /// fixed at 23:59:59. If the kas has no closing, the day before date at 23:59:59 is
        /// returned instead.
        /// </summary>
        public Pesan GetTutupTransaksi(string kode, DateTime date)
        {
            var msg = new Pesan();
            try
            {
                // In a .NET custom format, "/" is replaced by the current culture's date separator
                // and ":" by its time separator. Only the digits 23, 59 and 59 appear literally.
                var result = date.AddDays(-1).ToString("yyyy/MM/dd 23:59:59");

                // As an aggregate without GROUP BY, MAX always returns exactly one row, and that
                // value is null when the kas has no closing. So the DBNull branch below, not a
                // missing row, supplies the default.
                string query = "select distinct MAX(TANGGAL) AS TANGGAL FROM TUTUPTRANSAKSI WHERE KODEKAS = @kode";

                FbCommand cmd = new FbCommand();

                cmd.CommandText = query;
                cmd.Connection = Conn;
                cmd.Parameters.Add("@kode", kode);
                FbDataReader myReader = cmd.ExecuteReader();

                if (myReader.Read())
                {
                    // The latest closing keeps its calendar day but its time is replaced. A
                    // closing saved at 14:10 is reported as that same day at 23:59:59.
                    result = myReader["TANGGAL"] is DBNull ? date.AddDays(-1).ToString("yyyy/MM/dd 23:59:59") : DateTime.Parse(myReader["TANGGAL"].ToString()).ToString("yyyy/MM/dd 23:59:59");
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetAllKas

        /// <summary>
        /// Lists kas for a grid, numbered from 1 in output order, with balances from
        /// detailjurnalharian rather than detailjurnal. Nothing is caught here, so database errors
        /// and a null NamaCari propagate to the caller.
        /// </summary>
        public IList<KasDT> GetAllKas(string NamaCari, bool Nonaktif, string NameSorting, string sort)
        {
            var Result = new List<KasDT>();
            // Passing Nonaktif = true selects rows whose statusaktif is '0'; false selects rows
            // whose statusaktif is '1'.
            var nonAktif = Nonaktif ? "0" : "1";
            var temp = 1;
            using (var cmd = new FbCommand())
            {              
               
                // {0} is the status flag, and {1} is the upper-cased search text with quotes
                // doubled, matched anywhere inside nama. An empty search becomes '%%', which
                // matches every non-null nama, and a % or _ typed by the user acts as a wildcard.
                // {2} is the ORDER BY clause from GetOrderby. Every non-aggregate column in the
                // SELECT list is repeated in GROUP BY.
                cmd.CommandText = string.Format(@"select k.kode, k.nama, k.norekening, k.pemilik,
                case when sum(dj.posisi* dj.jumlah) is null then a.saldoawal else
                (a.saldoawal + sum(dj.posisi * dj.jumlah)) end as SaldoKas, k.keterangan from kas k
                left outer join detailjurnalharian dj on (dj.kodeakun= k.kodeakun)
                left outer join akun a on (a.kode= k.kodeakun)
                where k.statusaktif = '{0}' and upper(k.nama) like '%{1}%' group by k.kode, k.nama, k.norekening, a.saldoawal,
                k.pemilik, k.keterangan {2} ", nonAktif, NamaCari.ToUpper().Replace("'", "''"), GetOrderby("k", NameSorting, sort));

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var Kas = new KasDT();

                        // No is a display counter, not a database value; it starts at 1 and rises
                        // by one per row read.
                        Kas.No = temp;
                        Kas.Kode = r["kode"] is DBNull ? string.Empty : r["kode"].ToString();
                        Kas.Nama = r["Nama"] is DBNull ? string.Empty : r["Nama"].ToString();
                        Kas.NoRekening = r["norekening"] is DBNull ? string.Empty : r["norekening"].ToString();
                        Kas.Pemilik = r["pemilik"] is DBNull ? string.Empty : r["pemilik"].ToString();
                        // A null balance, which occurs only when saldoawal is null and there are
                        // no lines, becomes 0.
                        Kas.SaldoKas = r["saldokas"] is DBNull ? 0 : double.Parse(r["saldokas"].ToString());
                        Kas.Keterangan = r["keterangan"] is DBNull ? string.Empty : r["keterangan"].ToString();
                        Result.Add(Kas);

                        temp++;
                    }
                }
            }

            return Result;
        }

        #endregion

        #region SimpanKas
        /// <summary>
        /// Runs one of three stored procedures chosen by Perintah and returns "Berhasil" or the
        /// exception message. Callers must compare the returned string with "Berhasil" to detect
        /// success.
        /// </summary>
        public string SimpanKas(KasTUHL obj, string Perintah)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    // The comparison is exact and case-sensitive. A Perintah other than "Tambah",
                    // "Ubah" or "Hapus" runs no command, yet the method still returns "Berhasil".
                    if (Perintah == "Tambah")
                    {
                        cmd.CommandText = "SIMPANKAS";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // AddWithValue(name, value) takes the FbDbType as the parameter's initial
                        // value, and the following .Value assignment replaces it. The parameter
                        // therefore carries obj.Kode, and the enum is not applied as its declared
                        // type.
                        cmd.Parameters.AddWithValue("Kode", FbDbType.Char).Value = obj.Kode;
                        cmd.Parameters.AddWithValue("KodeAkun", FbDbType.Char).Value = obj.KodeAkun;
                        cmd.Parameters.AddWithValue("AkunKartuKredit", FbDbType.Char).Value = obj.AkunKartuKredit;
                        cmd.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = obj.Nama;
                        cmd.Parameters.AddWithValue("NoRekening", FbDbType.VarChar).Value = obj.NoRekening;
                        cmd.Parameters.AddWithValue("Pemilik", FbDbType.VarChar).Value = obj.Pemilik;
                        cmd.Parameters.AddWithValue("SaldoKas", FbDbType.Numeric).Value = obj.SaldoKas;
                        cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = obj.Keterangan;

                        // Nothing from the procedure is read back; success means only that no
                        // exception was raised.
                        cmd.ExecuteNonQuery();
                    }
                    else if (Perintah == "Ubah")
                    {
                        // The update procedure receives the same fields as insert plus StatusAktif
                        // and stsubah, which comes from obj.StatusUbah.
                        cmd.CommandText = "ubahKas";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode;
                        cmd.Parameters.AddWithValue("kodeAkun", FbDbType.Char).Value = obj.KodeAkun;
                        cmd.Parameters.AddWithValue("akunkartukredit", FbDbType.Char).Value = obj.AkunKartuKredit;
                        cmd.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = obj.Nama;
                        cmd.Parameters.AddWithValue("NoRekening", FbDbType.Date).Value = obj.NoRekening;
                        cmd.Parameters.AddWithValue("Pemilik", FbDbType.VarChar).Value = obj.Pemilik;
                        cmd.Parameters.AddWithValue("SaldoKas", FbDbType.VarChar).Value = obj.SaldoKas;
                        cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                        cmd.Parameters.AddWithValue("StatusAktif", FbDbType.VarChar).Value = obj.StatusAktif;
                        cmd.Parameters.AddWithValue("stsubah", FbDbType.VarChar).Value = obj.StatusUbah;

                        cmd.ExecuteNonQuery();
                    }
                    else if (Perintah == "Hapus")
                    {
                        // Deletion needs only the kas kode and its account code; the other fields
                        // of obj are ignored.
                        cmd.CommandText = "HapusKas";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("Kode", FbDbType.Char).Value = obj.Kode;
                        cmd.Parameters.AddWithValue("KodeAkun", FbDbType.Char).Value = obj.KodeAkun;
                        cmd.ExecuteNonQuery();
                    }
                }

                // This line is reached only when the chosen branch, or no branch, completed
                // without throwing.
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        #endregion

        #region LoadDataUbah
        /// <summary>
        /// Loads the edit form data of one kas. It includes the name of its credit-card akun and
        /// the balance computed from saldoawal plus detailjurnal lines.
        /// </summary>
        public IList<KasTUHL> LoadDataUbah(string KodeKas)
        {
            var Result = new List<KasTUHL>();

            using (var cmd = new FbCommand())
            {                 
                // Akun is joined twice: alias a supplies the name of akunkartukredit, and alias a1
                // supplies saldoawal of kodeakun. Both are left joins, so a kas lacking either
                // still returns a row with nulls. The balance CASE works as in GetAllKas, and
                // grouping yields one row per kode.
                cmd.CommandText = "select k.kode,k.kodeakun,k.akunkartukredit, a.nama as akunkredit, k.nama, k.norekening, k.pemilik, case when sum(dj.posisi* dj.jumlah) is null then a1.saldoawal else (a1.saldoawal + sum(dj.posisi * dj.jumlah)) end as SaldoKas, k.keterangan, k.statusaktif from kas k left outer join detailjurnal dj on(dj.kodeakun= k.kodeakun) left outer join akun a on(a.kode = k.akunkartukredit) left outer join akun a1 on(a1.kode = k.kodeakun) where k.kode = @kode group by k.kode,k.kodeakun,k.akunkartukredit,a.nama, k.nama, k.norekening, a1.saldoawal, k.pemilik, k.keterangan,k.statusaktif order by k.kode";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                cmd.Parameters.Add("@kode", KodeKas);
                using (var r = cmd.ExecuteReader())
                {
                    // Only the first row is read, so the list holds zero or one entry. There is no
                    // catch, so failures reach the caller.
                    if (r.Read())
                    {
                        var Lempar = new KasTUHL();

                        Lempar.Kode = r["kode"] is DBNull ? string.Empty : r["kode"].ToString();
                        Lempar.KodeAkun = r["kodeakun"] is DBNull ? string.Empty : r["kodeakun"].ToString();
                        Lempar.AkunKartuKredit = r["akunkartukredit"] is DBNull ? string.Empty : r["akunkartukredit"].ToString();
                        Lempar.NamaKartuKredit = r["akunkredit"] is DBNull ? string.Empty : r["akunkredit"].ToString();
                        Lempar.Nama = r["Nama"] is DBNull ? string.Empty : r["Nama"].ToString();
                        Lempar.NoRekening = r["norekening"] is DBNull ? string.Empty : r["norekening"].ToString();
                        Lempar.Pemilik = r["pemilik"] is DBNull ? string.Empty : r["pemilik"].ToString();
                        Lempar.SaldoKas = r["saldokas"] is DBNull ? 0 : double.Parse(r["saldokas"].ToString());
                        Lempar.Keterangan = r["keterangan"] is DBNull ? string.Empty : r["keterangan"].ToString();
                        Lempar.StatusAktif = r["statusaktif"] is DBNull ? string.Empty : r["statusaktif"].ToString();
                        Result.Add(Lempar);
                    }
                }

                return Result;
            }
        }

        #endregion

        #region GetAkunTransaksi
        /// <summary>
        /// Keterangan is "true" when at least one detailjurnal row uses KodeAkun and "false"
        /// otherwise. The selected columns are never read; only the success of Read matters.
        /// </summary>
        public Pesan GetAkunTransaksi(string KodeAkun)
        {
            var msg = new Pesan();
            try
            {
                var result = "false";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select * from detailjurnal where kodeakun=@kodeakun ";
                    cmd.Parameters.Add("@kodeakun", KodeAkun);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = "true";
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result;
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetKasCB
        /// <summary>
        /// Returns the names of kas with statusaktif 1, ordered by name, for a selection list. A
        /// null name is added as an empty string, and exceptions are not caught.
        /// </summary>
        public IList<string> GetKasCB()
        {
            var Result = new List<string>();
            using (var cmd = new FbCommand())
            {               
                cmd.CommandText = "Select Kas.* From Kas where statusaktif = 1 order by Kas.Nama ";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var Nama = r["Nama"] is DBNull ? string.Empty : r["Nama"].ToString();
                        Result.Add(Nama);
                    }
                }
            }

            return Result;
        }

        #endregion

        #region GetSaldoAwalKas

        /// <summary>
        /// Lists kas with their akun saldoawal for opening-balance editing, filtered by TextCari on
        /// kode or nama and sorted through GetOrderby.
        /// </summary>
        public IList<KasSaldoAwal> GetSaldoAwalKas(string TextCari, string TextUrut, string sort)
        {
            var Result = new List<KasSaldoAwal>();

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    // The inner join leaves out any kas without a matching akun. The search text
                    // is upper-cased, quote-doubled and wrapped in % on both sides, so it matches
                    // anywhere in kode or nama.
                    cmd.CommandText = "select kas.kode, kas.nama, akun.saldoawal, kas.kodeakun from kas " +
                                      "inner join akun on(akun.kode= kas.kodeakun) where (upper(kas.kode) like '%" + TextCari.ToUpper().Replace("'", "''") + "%' " +
                                      "or upper(kas.nama) like '%" + TextCari.ToUpper().Replace("'", "''") + "%') " + GetOrderby("kas", TextUrut, sort);

                    using (var dr = cmd.ExecuteReader())
                    {
                        int temp = 1;
                        while (dr.Read())
                        {
                            var KasSaldoAwal = new KasSaldoAwal();

                            KasSaldoAwal.No = temp;
                            KasSaldoAwal.IDKas = dr["kode"] is DBNull ? string.Empty : dr["kode"].ToString();
                            KasSaldoAwal.Nama = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            KasSaldoAwal.SaldoAwal = dr["saldoawal"] is DBNull ? 0 : double.Parse(dr["saldoawal"].ToString());
                            KasSaldoAwal.Kode = dr["kodeakun"] is DBNull ? string.Empty : dr["kodeakun"].ToString();
                            // Every row starts with StatusTransaksi false. SaldoAwalLama receives
                            // a copy of the loaded SaldoAwal, so both fields hold the same number
                            // when returned.
                            KasSaldoAwal.StatusTransaksi = false;

                            KasSaldoAwal.SaldoAwalLama = KasSaldoAwal.SaldoAwal;

                            Result.Add(KasSaldoAwal);
                            temp++;
                        }
                    }

                   
                }
            }
            catch (Exception)
            {
                
            }

             // The catch above is empty. A failure during reading returns the rows added so far,
             // and a failure before reading returns an empty list.
             return Result;
        }



        /// <summary>
        /// Turns a sort choice into an ORDER BY clause on the given alias. "KODE" sorts by kode;
        /// "NAMA" and any other value sort by nama. Only "Descending" gives desc, and anything else
        /// gives asc. Example: ("k", "KODE", "Descending") returns " order by k.kode desc". Only
        /// Alias reaches the SQL as given; Urut selects among fixed texts.
        /// </summary>
        public static string GetOrderby(string Alias, string Urut, string pencarianSort)
        {

            var Sort = pencarianSort == "Descending" ? "desc" : "asc";
            switch (Urut)
            {
                case "NAMA":
                    return " order by " + Alias + ".nama " + Sort + "";
                case "KODE":
                    return " order by " + Alias + ".kode " + Sort + "";
                default:
                    return " order by " + Alias + ".nama " + Sort + "";
            }
        }

        #endregion

        #region CreateAkunKasBank
        /// <summary>
        /// Prepares properties for a new kas or bank akun under a parent akun found by name. The
        /// list holds one PropertiAkun, or is empty if no parent is found or anything fails.
        /// </summary>
        public IList<PropertiAkun> CreateGrupAkunKasBank(string JenisAkun, string JenisKas)
        {
            var Result = new List<PropertiAkun>();

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    // JenisAkun is used as a LIKE pattern with no wildcards added. Plain text
                    // therefore matches only a name equal to it (ignoring case), while a % in the
                    // input widens the match. Only the first row read is used.
                    cmd.CommandText = "Select * from Akun where upper(nama) like '" + JenisAkun.ToUpper().Replace("'", "''") + "' ";
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            var PropertiAkun = new PropertiAkun();
                            PropertiAkun.KodeAkunInduk = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            // AkunAwal is the first two characters of the parent code. A code
                            // shorter than two characters makes Substring throw; the empty catch
                            // then returns an empty list.
                            PropertiAkun.AkunAwal = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString().Substring(0, 2);
                            // A JenisKas of "KAS", in any letter case, gives "01" and any other
                            // value gives "02". The next line overwrites AkunAkhir with the full
                            // generated code, so AkunAkhir ends up holding a complete account
                            // code, not a two-digit suffix.
                            PropertiAkun.AkunAkhir = JenisKas.ToUpper() == "KAS" ? "01" : "02";
                            PropertiAkun.AkunAkhir = KodeOtomatisKasBank(PropertiAkun.AkunAwal, PropertiAkun.AkunAkhir);
                            PropertiAkun.SaldoNormal = dr["SaldoNormal"] is DBNull ? string.Empty : dr["SaldoNormal"].ToString();
                            Result.Add(PropertiAkun);
                        }
                    }

                }
            }
            catch (Exception)
            {

            }

            return Result;
        }

        /// <summary>
        /// Generates the next account code under a four-character prefix made of the trimmed
        /// AkunAwal and AkunAkhir. With AkunAwal "11" and AkunAkhir "01", the prefix is "1101". If
        /// no code starts with it, the result is "110100". If the highest such code ends in "04",
        /// the result is "110105".
        /// </summary>
        private static string KodeOtomatisKasBank(string _AkunAwal, string _AkunAkhir)
        {
            var AkunAwal = _AkunAwal.Trim();
            var AkunAkhir = _AkunAkhir.Trim();

            var KodeAkun = AkunAwal + AkunAkhir + "00";

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                // MAX compares codes as text, and RIGHT takes its last two characters. The prefix
                // is placed directly into the literal.
                cmd.CommandText = "Select RIGHT (MAX(Kode), 2) from Akun where LEFT(kode, 4) = '" + AkunAwal + AkunAkhir + "' ";
                using (var dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // When no code has the prefix, MAX is null and DBNull.ToString() is empty,
                        // so the "00" default stays.
                        if (dr[0].ToString() != string.Empty)
                        {
                            // The last two characters must parse as an integer, or int.Parse
                            // throws to the caller's empty catch. ToString("00") pads 5 to "05".
                            // Once the suffix passes 99, it has three digits, so "99" becomes
                            // "100".
                            KodeAkun = AkunAwal + AkunAkhir + (int.Parse(dr[0].ToString()) + 1).ToString("00");
                        }

                        // Returns from inside the using blocks; the disposal of reader and command
                        // still runs.
                        return KodeAkun;
                    }
                }
            }

            return KodeAkun;
        }

        #endregion

        #region SimpanSaldoAwalKas
        /// <summary>
        /// Sends a new opening balance for one akun to the SIMPANSALDOAWALKAS procedure. A null
        /// KodeAkun is sent as an empty string.
        /// </summary>
        public string SimpanSaldoAwalKas(DTSaldoAwalKas obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANSALDOAWALKAS";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("kodeakun", FbDbType.Char).Value = obj.KodeAkun ?? "";
                    cmd.Parameters.AddWithValue("saldokas", FbDbType.Char).Value = obj.SaldoAwal;
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        #endregion

        #region GetKasStatusAktif
        /// <summary>
        /// Keterangan is "true" only when STATUSAKTIF reads exactly "1". A missing kas, a null
        /// value or any other value gives "false", still with Status "Berhasil".
        /// </summary>
        public Pesan GetKasStatusAktif(string Kode)
        {
            var msg = new Pesan();

            try
            {
                var result = "false";

                string query = "SELECT STATUSAKTIF FROM kas WHERE KODE=@kode";

                // The command takes the connection through its constructor instead of the
                // Connection property; the effect is the same.
                using (FbCommand cmd = new FbCommand(query, Conn))
                {
                    cmd.Parameters.Add("@kode", Kode);
                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = r["STATUSAKTIF"] is DBNull ? "false" : r["STATUSAKTIF"].ToString() == "1" ? "true" : "false";
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result;
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }
        #endregion

        #region SimpanKasMasukOrKeluar
        /// <summary>
        /// Saves one kas transaction through SIMPANTRANSAKSIKAS, copying fourteen fields of Obj
        /// into parameters of the same names.
        /// </summary>
        public string SimpanKasMasukOrKeluar(KasMasukOrKeluarDT Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANTRANSAKSIKAS";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.KodeCabang;
                    cmd.Parameters.AddWithValue("kodekas", FbDbType.Char).Value = Obj.KodeKas;
                    cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser;
                    cmd.Parameters.AddWithValue("kodepartner", FbDbType.Char).Value = Obj.KodePartner;
                    cmd.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.NoBukti;
                    cmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal;
                    cmd.Parameters.AddWithValue("idshift", FbDbType.Integer).Value = Obj.IdShift;
                    cmd.Parameters.AddWithValue("subtotal", FbDbType.Numeric).Value =Obj.Subtotal;
                    cmd.Parameters.AddWithValue("posisikas", FbDbType.SmallInt).Value = Obj.PosisiKas;
                    cmd.Parameters.AddWithValue("status", FbDbType.SmallInt).Value = Obj.Status;
                    cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    // Only this field is replaced by an empty string when null; other null fields
                    // are passed through as null.
                    cmd.Parameters.AddWithValue("NomorKerjasamaMitra", FbDbType.VarChar).Value = Obj.NomorKerjasamaMitra ?? "";
                    cmd.Parameters.AddWithValue("StatusTransaksiMitra", FbDbType.SmallInt).Value = Obj.StatusTransaksiMitra;
                    cmd.Parameters.AddWithValue("itemkas", FbDbType.VarChar).Value = Obj.Itemkas;
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        #endregion

        #region GetKasNama
        /// <summary>
        /// Returns the same active-name list as GetKasCB, but the empty catch turns any failure
        /// into an empty or partial list instead of an exception.
        /// </summary>
        public IList<string> GetKasNama()
        {
            var Result = new List<string>();

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.CommandText = "select k.nama from kas k where k.statusaktif = 1 order by k.nama";
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {

                            var Nama = dr["nama"] is DBNull ? string.Empty : dr["nama"].ToString();
                            Result.Add(Nama);

                            
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return Result;
        }

        #endregion

        #region HapusKasMasukOrKeluar
        /// <summary>
        /// Deletes one kas transaction by its Nomor through HAPUSTRANSAKSIKAS and returns
        /// "Berhasil" or the exception message.
        /// </summary>
        public string HapusKasMasukOrKeluar(TransaksiKasDT Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "HAPUSTRANSAKSIKAS";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        #endregion

        #region SimpanMutasiKas
        /// <summary>
        /// Saves a transfer between two kas, each with its own branch code, through
        /// SIMPANMUTASIKAS.
        /// </summary>
        public string SimpanMutasiKas(TMutasiKas Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANMUTASIKAS";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("kodecabang1", FbDbType.Char).Value = Obj.KodeCabang1;
                    cmd.Parameters.AddWithValue("kodecabang2", FbDbType.Char).Value = Obj.KodeCabang2;
                    cmd.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser;
                    cmd.Parameters.AddWithValue("idshift", FbDbType.Integer).Value = Obj.IdShift;
                    // The timestamp is sent as text formatted yyyy/MM/dd HH:mm:ss, so the server
                    // parses it. The "/" and ":" in the format follow the current culture's
                    // separators.
                    cmd.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.NoBukti;
                    cmd.Parameters.AddWithValue("kodekas1", FbDbType.Char).Value = Obj.KodeKas1;
                    cmd.Parameters.AddWithValue("kodekas2", FbDbType.Char).Value = Obj.KodeKas2;
                    cmd.Parameters.AddWithValue("jumlah", FbDbType.Numeric).Value = Obj.Jumlah;
                    cmd.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    cmd.ExecuteNonQuery();

                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        #endregion

        #region GetListMutasiKAs
        /// <summary>
        /// Lists kas mutations in a date range with optional filters and a chosen sort, numbered
        /// from 1. The empty catch returns whatever rows were read before any failure.
        /// </summary>
        public IList<MutasiKasDT> GetListMutasiKAs(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string KasAsal, string KasTujuan, string Operator, string NameSorting, string sort)
        {
            var Result = new List<MutasiKasDT>();

            try

            {
                // QueryHelper builds these fragments for the aliases mk, k1 and k2. They are
                // appended directly after the date range and before the closing "and (...)" text,
                // so each must be empty or a complete condition that begins with its own
                // connector.
                var Ope = QueryHelper.GetOperator(Operator.ToUpper(), "mk");
                var KAsa = QueryHelper.GetJenisKas(KasAsal.ToUpper(), "k1");
                var KTuju = QueryHelper.GetJenisKas(KasTujuan.ToUpper(), "k2");
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    // Both kas joins are inner joins, so a mutation whose source or target kas row
                    // is missing is not listed. Date1 is taken from midnight and Date2 up to
                    // 23:59:59, which covers both whole days. The search text is matched anywhere
                    // in nobukti or keterangan.
                    cmd.CommandText = "select mk.tanggal, mk.nomor, mk.nobukti, k1.nama as KasAsal, k2.nama as KasTujuan, mk.jumlah, mk.keterangan, mk.kodeuser from mutasikas mk " +
                                      "inner join kas k1 on(k1.kode = mk.kodekas1) " +
                                      "inner join kas k2 on(k2.kode = mk.kodekas2) " +
                                      "where mk.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" +
                                      Date2.ToString("yyyy/MM/dd 23:59:59") + "' " + Ope + "" + KAsa + "" + KTuju + "" +
                                      "and (upper(nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(mk.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' ) " +
                                      "order by " + FilterKasMasuk(NameSorting, sort) + " ";

                    using (var dr = cmd.ExecuteReader())
                    {
                        int temp = 1;
                        while (dr.Read())
                        {
                            var mi = new MutasiKasDT();

                            mi.No = temp;
                            // A null tanggal becomes the fixed literal date parsed here instead of
                            // an exception.
                            mi.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("9998/01/01") : DateTime.Parse(dr["Tanggal"].ToString());
                            mi.Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                            mi.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                            mi.KasAsal = dr["KasAsal"] is DBNull ? string.Empty : dr["KasAsal"].ToString();
                            mi.KasTujuan = dr["KasTujuan"] is DBNull ? string.Empty : dr["KasTujuan"].ToString();
                            mi.Jumlah = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                            mi.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                            mi.User = dr["KodeUser"] is DBNull ? string.Empty : dr["KodeUser"].ToString();
                            Result.Add(mi);
                            temp++;
                        }
                    }
                }
            }
            catch(Exception)
            {

            }
            
            return Result;
        }

        /// <summary>
        /// Maps a sort choice to an ORDER BY expression on mutasikas. "KAS ASAL" and "KAS TUJUAN"
        /// sort by the kas codes kodekas1 and kodekas2, not by the joined names. Unknown values
        /// fall back to tanggal. Only "Descending" gives desc.
        /// </summary>
        private static string FilterKasMasuk(string SortBy, string pencarianSort)
        {
            var Sort = pencarianSort == "Descending" ? "desc" : "asc";
            switch (SortBy)
            {
                case "TANGGAL":
                    return " tanggal " + Sort;

                case "KAS ASAL":
                    return " kodekas1 " + Sort;

                case "KAS TUJUAN":
                    return " kodekas2 " + Sort;

                case "JUMLAH":
                    return " jumlah " + Sort;

                default:
                    return " TANGGAL " + Sort;
            }
        }
        #endregion

        #region HapusMutasiKas
        /// <summary>
        /// Deletes a mutation by Nomor through HAPUSMUTASIKAS. HapusTutupTransaksi calls the same
        /// procedure inside its transaction.
        /// </summary>
        public string HapusMutasiKas(TMutasiKas Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "HAPUSMUTASIKAS";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        #endregion

        #region GetBukuKas
        /// <summary>
        /// Builds a kas ledger between two dates. It adds an opening "Saldo Awal" row only when no
        /// operator filter is given, then one row per journal line with a running Saldo. The empty
        /// catch returns whatever rows were built before a failure.
        /// </summary>
        public IList<BukuKasDT> GetBukuKas(DateTime Date1, DateTime Date2, string Operator, string JenisKas, string CariNobuktiOrKet)
        {
            var Result = new List<BukuKasDT>();

            try
            {
                int NO = 1;

                // Gives an empty string for "" or "Semua"; otherwise it gives an IN condition on
                // j.kodeuser, which also decides whether an opening row is added.
                var Operatorqu = GetOperator(Operator);
                // Both fragments are built the same way: a subquery of akun codes of active kas,
                // narrowed by kas names from GetJenisKas unless JenisKas is "Semua".
                // JenisKasVarian feeds the saldoawal sum and JenisKasSemua feeds the journal
                // queries.
                var JenisKasSemua = JenisKas == "Semua" ? " in (select kodeakun from kas where kas.statusaktif = 1 ) " : " in (select kodeakun from kas where kas.statusaktif = 1 " + GetJenisKas(JenisKas) + ") ";
                var JenisKasVarian = JenisKas == "Semua" ? " in (select kodeakun from kas where kas.statusaktif = 1 ) " : " in (select kodeakun from kas where kas.statusaktif = 1 " + GetJenisKas(JenisKas) + ") ";

                // When every kas is shown, lines with transaction code KS0003 are left out; with a
                // named kas they are kept.
                var filter = JenisKas == "Semua" ? " and j.kodetransaksi <> 'KS0003'" : string.Empty;

                double Total = 0;
              
                using (var cmd = new FbCommand())
                {
                    double s1 = 0;
                    // s1 is the total saldoawal of all selected kas accounts. When no account
                    // matches, SUM is null and s1 stays 0.
                    cmd.CommandText = "select SUM(saldoawal) as saldo from akun where  kode " + JenisKasVarian + " ";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            s1 = dr["saldo"] is DBNull ? 0 : double.Parse(dr["saldo"].ToString());
                        }
                    }

                    

                    // With an operator filter the block is skipped, so no opening row is added and
                    // the running Total below starts at 0.
                    if (Operatorqu == string.Empty)
                    {
                        using (var cmd1 = new FbCommand())
                        {
                            // Sums detailjurnalharian lines dated before Date1 for the selected
                            // accounts. Each line is signed by posisi and by the akun's
                            // saldonormal, so lines read as increases add and the others subtract.
                            cmd1.CommandText = "select sum(dj.jumlah*dj.posisi*saldonormal) as Jumlah from detailjurnalharian dj " +
                                               " inner join akun a on (dj.kodeakun=a.kode) " +
                                               " where a.kode " + JenisKasSemua + " " + Operatorqu + " " +
                                               "and tanggal < '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' ";

                            cmd1.CommandType = System.Data.CommandType.Text;
                            cmd1.Connection = Conn;
                            using (var dr = cmd1.ExecuteReader())
                            {
                                if (dr.Read())
                                {
                                    var Lempar = new BukuKasDT();
                                    Lempar.No = NO;
                                    Lempar.Tanggal = "-";
                                    Lempar.Nobukti = "-";
                                    Lempar.Keterangan = "Saldo Awal";
                                    Lempar.Masuk = 0;
                                    Lempar.Keluar = 0;
                                    // With no earlier lines, the sum is null and the opening Saldo
                                    // is s1 alone. Example: s1 1000 and an earlier signed total of
                                    // 300 give 1300, which becomes the starting Total.
                                    Lempar.Saldo = dr["Jumlah"] is DBNull ? s1 : double.Parse(dr["Jumlah"].ToString()) + s1;
                                    Total = Lempar.Saldo;
                                    Lempar.JenisKas = "-";
                                    Lempar.User = "-";
                                    Result.Add(Lempar);

                                    NO++;
                                }
                            }
                        }
                    }

                    using (var cmd2 = new FbCommand())
                    {
                        // Reads lines from jurnal and detailjurnal, not the harian tables, between
                        // midnight of Date1 and 23:59:59 of Date2, ordered by tanggal. The inner
                        // joins to kas and jenistransaksi drop lines whose account has no kas row
                        // or whose code has no jenistransaksi row. The search text is matched
                        // anywhere in nobukti or keterangan.
                        cmd2.CommandText = "select j.*,dj.*,a.saldoawal,a.saldonormal, k.nama as jeniskas, jk.nama as jenistransaksi from jurnal j" +
                                           " inner join detailjurnal dj on (j.refjurnal=dj.refjurnal)" +
                                           " inner join akun a on (dj.kodeakun=a.kode) " +
                                           " inner join kas k on (k.kodeakun=a.kode)" +
                                           " inner join jenistransaksi jk on (jk.kode=j.kodetransaksi)" +
                                           " where (upper(j.nobukti) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%' or upper(j.keterangan) like '%" + CariNobuktiOrKet.ToUpper().Replace("'", "''") + "%')" +
                                           " and dj.kodeakun " + JenisKasSemua + " " + Operatorqu + filter +
                                           "and" +
                                           "  j.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") +
                                           "' order by tanggal ";
                        cmd2.CommandType = System.Data.CommandType.Text;
                        cmd2.Connection = Conn;
                        using (var dr = cmd2.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                var Lempar = new BukuKasDT();
                                Lempar.No = NO;
                                Lempar.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("9998/01/01").ToString("dd/MM/yyyy") : DateTime.Parse(dr["Tanggal"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");
                                Lempar.Nobukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                                Lempar.KodeTransaksi = dr["kodetransaksi"] is DBNull ? string.Empty : dr["kodetransaksi"].ToString();
                                Lempar.Keterangan = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();

                                // posisi 1 puts jumlah in Masuk; every other value, including -1,
                                // puts it in Keluar.
                                if (dr["Posisi"].ToString() == "1")
                                {
                                    Lempar.Masuk = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                                    Lempar.Keluar = 0;
                                }
                                else
                                {
                                    Lempar.Masuk = 0;
                                    Lempar.Keluar = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                                }

                                // The running balance follows the akun's saldonormal. With "1",
                                // Masuk adds and Keluar subtracts: Total 1000, Masuk 200 gives
                                // 1200, then Keluar 50 gives 1150. With any other value the signs
                                // flip, so Masuk 200 on 1000 gives 800.
                                if (dr["SaldoNormal"].ToString() == "1")
                                {
                                    Lempar.Saldo = Total + Lempar.Masuk - Lempar.Keluar;
                                }
                                else
                                {
                                    Lempar.Saldo = Total - Lempar.Masuk + Lempar.Keluar;
                                }

                                // Each row's Saldo becomes the base for the next row, so the order
                                // of rows returned by the query decides every later balance.
                                Total = Lempar.Saldo;

                                Lempar.JenisKas = dr["jeniskas"] is DBNull ? string.Empty : dr["jeniskas"].ToString();
                                Lempar.User = dr["kodeuser"] is DBNull ? string.Empty : dr["kodeuser"].ToString();
                                Lempar.JenisTransaksi = dr["jenistransaksi"] is DBNull ? string.Empty : dr["jenistransaksi"].ToString();
                                Lempar.Nomor = dr["refjurnal"] is DBNull ? string.Empty : dr["refjurnal"].ToString();
                                Result.Add(Lempar);
                                NO++;
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {

            }

            return Result;
        }
        /// <summary>
        /// Turns a comma-separated list of kas names into " and upper(kas.nama) in (...)". Each
        /// name is trimmed, upper-cased and quote-doubled. "Kas A, kas b" gives " and
        /// upper(kas.nama) in ('KAS A', 'KAS B')". "" and "Semua", in any case, give an empty
        /// string.
        /// </summary>
        public static string GetJenisKas(string filter)
        {
            switch (filter.ToUpper())
            {
                case "":
                    return string.Empty;

                case "SEMUA":
                    {
                        return string.Empty;
                    }

                default:
                    // Splitting keeps empty entries, so a trailing comma adds '' to the list.
                    var arrstr = (filter.Split(',')).Select(item => item.Trim()).ToArray();
                    var Value = "(" + String.Join(", ", arrstr.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";

                    return " and upper(kas.nama) in " + Value;
            }
        }
        /// <summary>
        /// Same construction as GetJenisKas, but the IN list filters j.kodeuser, so the fragment
        /// needs a query that aliases jurnal as j.
        /// </summary>
        public static string GetOperator(string filter)
        {
            switch (filter.ToUpper())
            {
                case "":
                    return string.Empty;

                case "SEMUA":
                    {
                        return string.Empty;
                    }

                default:
                    var arrstr = (filter.Split(',')).Select(item => item.Trim()).ToArray();
                    var Value = "(" + String.Join(", ", arrstr.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";

                    return " and upper(j.kodeuser) in " + Value;
            }
        }
        #endregion

        #region GetDataTutupTransaksi
        /// <summary>
        /// Lists closings between two dates, optionally filtered by user list and penyesuaian
        /// label, with source and target kas names taken from the linked mutation. There is no
        /// catch, so database errors reach the caller.
        /// </summary>
        public IList<DTTutupTransaksi> GetDataTutupTransaksi(DateTime Date1, DateTime Date2, string User, string Penyesuaian)
        {
            var Result = new List<DTTutupTransaksi>();

            // The label is turned back into its numeric code by IDPenyesuaianKas. A label that
            // maps to nothing becomes penyesuaian = '' rather than removing the filter.
            var filter = Penyesuaian == "Semua" ? string.Empty : " and phk.penyesuaian = '" + IDPenyesuaianKas(Penyesuaian) + "' ";

            // User is upper-cased here because GetMultiOperator compares with "SEMUA" without
            // changing case.
            var Operatorqu = GetMultiOperator(User.ToUpper());

            using (var cmd = new FbCommand())
            {

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                // Inner joins to perhitungankas and mutasikas leave out closings missing either
                // linked row. Selisih is jumlahsebenarnya minus jumlahtercatat: 480 counted
                // against 500 recorded gives -20.
                cmd.CommandText = "select tutuptransaksi.tanggal, tutuptransaksi.kodeuser,k1.nama as KasAsal,k2.nama as KasTujuan, " +
                                  "tutuptransaksi.jumlahtercatat, tutuptransaksi.jumlahsebenarnya, (tutuptransaksi.jumlahsebenarnya - tutuptransaksi.jumlahtercatat) as Selisih, " +
                                  "tutuptransaksi.jumlahsetor, phk.penyesuaian, tutuptransaksi.keterangan,tutuptransaksi.nomorperhitungankas,tutuptransaksi.nomormutasikas, tutuptransaksi.ID from tutuptransaksi " +
                                  "inner join perhitungankas phk on(phk.nomor = tutuptransaksi.nomorperhitungankas) " +
                                  "inner join mutasikas mk on(mk.nomor = tutuptransaksi.nomormutasikas) " +
                                  "inner join kas k1 on(k1.kode = mk.kodekas1) " +
                                  "inner join kas k2 on(k2.kode = mk.kodekas2) " +
                                  "where tutuptransaksi.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "'" + Operatorqu + "" + filter + "" +
                                  "order by tutuptransaksi.tanggal";
                using (var dr = cmd.ExecuteReader())
                {
                    int tmp = 1;
                    while (dr.Read())
                    {
                        var Lempar = new DTTutupTransaksi();
                        Lempar.No = tmp;
                        // A null tanggal becomes the current time rather than an exception.
                        Lempar.Tanggal = dr["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["tanggal"].ToString());
                        Lempar.Operator = dr["kodeuser"] is DBNull ? string.Empty : dr["kodeuser"].ToString();
                        Lempar.KasAsal = dr["KasAsal"] is DBNull ? string.Empty : dr["KasAsal"].ToString();
                        Lempar.KasTujuan = dr["KasTujuan"] is DBNull ? string.Empty : dr["KasTujuan"].ToString();
                        Lempar.Tercatat = dr["jumlahtercatat"] is DBNull ? 0 : double.Parse(dr["jumlahtercatat"].ToString());
                        Lempar.JmlHitung = dr["jumlahsebenarnya"] is DBNull ? 0 : double.Parse(dr["jumlahsebenarnya"].ToString());
                        Lempar.Selisih = dr["selisih"] is DBNull ? 0 : double.Parse(dr["selisih"].ToString());
                        Lempar.Setor = dr["jumlahsetor"] is DBNull ? 0 : double.Parse(dr["jumlahsetor"].ToString());
                        // A null penyesuaian shows as "Tanpa Penyesuaian". A code outside 1 to 4
                        // shows as an empty string, because PenyesuaianKas has no default case.
                        Lempar.Penyesuaian = dr["penyesuaian"] is DBNull ? "Tanpa Penyesuaian" : PenyesuaianKas(dr["penyesuaian"].ToString());
                        Lempar.Keterangan = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();
                        Lempar.NomorPerhitunganKas = dr["nomorperhitungankas"] is DBNull ? string.Empty : dr["nomorperhitungankas"].ToString();
                        Lempar.NomorMutasiKas = dr["nomormutasikas"] is DBNull ? string.Empty : dr["nomormutasikas"].ToString();
                        Lempar.ID = dr["ID"] is DBNull ? string.Empty : dr["ID"].ToString();
                       
                        Result.Add(Lempar);
                        tmp++;
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Builds the user IN filter on tutuptransaksi.kodeuser. "" and "SEMUA" give no filter. The
        /// caller must pass upper-case text, or "Semua" would become a one-item filter.
        /// </summary>
        private string GetMultiOperator(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;

                case "SEMUA":
                    {
                        return string.Empty;
                    }

                default:
                    var arrstr = (jenis.Split(',')).Select(item => item.Trim()).ToArray();
                    var Value = "(" + String.Join(", ", arrstr.Select(item => "'" + item.ToUpper().Replace("'", "''") + "'")) + ")";

                    return " and upper(tutuptransaksi.kodeuser) in " + Value;
            }
        }

        /// <summary>
        /// Maps a stored penyesuaian code "1" to "4" to its label. Any other value returns an empty
        /// string.
        /// </summary>
        public static string PenyesuaianKas(string Value)
        {
            var Hasil = string.Empty;
            switch (Value)
            {
                case "1":
                    Hasil = "Tanpa Penyesuaian";
                    break;

                case "2":
                    Hasil = "Penggantian Selisih";
                    break;

                case "3":
                    Hasil = "Kerugian Selisih";
                    break;

                case "4":
                    Hasil = "Keuntungan Selisih";
                    break;
            }

            return Hasil;
        }

        /// <summary>
        /// Inverse of PenyesuaianKas: a label returns its code, and an unknown label returns an
        /// empty string.
        /// </summary>
        public static string IDPenyesuaianKas(string Value)
        {
            var Hasil = string.Empty;
            switch (Value)
            {
                case "Tanpa Penyesuaian":
                    Hasil = "1";
                    break;

                case "Penggantian Selisih":
                    Hasil = "2";
                    break;

                case "Kerugian Selisih":
                    Hasil = "3";
                    break;

                case "Keuntungan Selisih":
                    Hasil = "4";
                    break;
            }

            return Hasil;
        }
        #endregion

        #region GetTutupTransaksiTanggal
        /// <summary>
        /// Keterangan is "true" when at least one closing in any kas has a tanggal later than
        /// Tanggal, and "false" otherwise.
        /// </summary>
        public Pesan GetTutupTransaksiTanggal(DateTime Tanggal)
        {
            var msg = new Pesan();
            try
            {
                var result = "false";

                // The timestamp is inlined as text in the culture-dependent yyyy/MM/dd HH:mm:ss
                // format. Only the first matching row is read.
                string query = "SELECT cast(TANGGAL AS timestamp) AS TANGGAL from tutuptransaksi where '" +
                    Tanggal.ToString("yyyy/MM/dd HH:mm:ss") + "' < tanggal";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = query;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = r["Tanggal"] is DBNull ? "false" : "true";
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result;
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region SimpanTutupTransaksi
        /// <summary>
        /// Saves a closing through SIMPANTUTUPTRANSAKSI, adjusting its time first, and returns
        /// "Berhasil" or the exception message.
        /// </summary>
        public string SimpanTutupTransaksi(TUHLTutupTransaksi obj)
        {
            var hasil = string.Empty;
            try
            {                
                // A closing for today, by the server's local clock, keeps its actual time. A
                // closing for any other day is stamped at 23:59:59 of that day, so it covers the
                // whole day.
                DateTime tanggalgabungan = obj.Tanggal;
                if (obj.Tanggal.Date != DateTime.Now.Date)
                    tanggalgabungan = new DateTime(obj.Tanggal.Year, obj.Tanggal.Month, obj.Tanggal.Day, 23, 59, 59);

                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANTUTUPTRANSAKSI";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // Unlike most writers here, this uses Parameters.Add(name, FbDbType), so the
                    // declared type is applied and Value then sets the value.
                    cmd.Parameters.Add("kodecabang1", FbDbType.Char).Value = obj.KodeCabang1;
                    cmd.Parameters.Add("kodecabang2", FbDbType.Char).Value = obj.KodeCabang2;
                    cmd.Parameters.Add("kodekas", FbDbType.Char).Value = obj.KodeKas;
                    cmd.Parameters.Add("kodekas2", FbDbType.Char).Value = obj.KodeKas2;
                    cmd.Parameters.Add("idshift", FbDbType.Integer).Value = obj.IdShift;
                    cmd.Parameters.Add("kodeuser", FbDbType.VarChar).Value = obj.KodeUser;
                    cmd.Parameters.Add("otorisasi", FbDbType.VarChar).Value = obj.Otorisasi;
                    cmd.Parameters.Add("tanggal", FbDbType.TimeStamp).Value = tanggalgabungan;
                    cmd.Parameters.Add("nobukti", FbDbType.VarChar).Value = obj.NoBukti;
                    cmd.Parameters.Add("jumlahtercatat", FbDbType.Numeric).Value = obj.JumlahTercatat;
                    cmd.Parameters.Add("jumlahsebenarnya", FbDbType.Numeric).Value = obj.JumlahSebenarnya;
                    cmd.Parameters.Add("jumlahsetor", FbDbType.Numeric).Value = obj.JumlahSetor;
                    cmd.Parameters.Add("penyesuaian", FbDbType.SmallInt).Value = obj.Penyesuaian;
                    cmd.Parameters.Add("keterangan", FbDbType.VarChar).Value = obj.Keterangan;

                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }
        #endregion

        #region HapusTutupTransaksi
        /// <summary>
        /// Removes a closing together with its mutation, its journal and its perhitungankas record.
        /// All five steps run in one transaction, so either all of them commit or none do.
        /// </summary>
        public string HapusTutupTransaksi(DTTutupTransaksi obj)
        {
            var hasil = string.Empty;
            FbTransaction fbTransaction = null;
            try
            {
                // Each step enlists in this transaction through cmd.Transaction, since a command
                // created from the connection is not enlisted by itself.
                fbTransaction = Conn.BeginTransaction();
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.Transaction = fbTransaction;
                    // The closing row is found by its ID.
                    cmd.CommandText = "DELETE FROM TUTUPTRANSAKSI WHERE ID=@ID;";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", FbDbType.Char).Value = obj.ID;
                    cmd.ExecuteNonQuery();
                }

                using (var cmd1 = Conn.CreateCommand())
                {
                    cmd1.Transaction = fbTransaction;
                    // The mutation is removed through the same procedure HapusMutasiKas uses,
                    // keyed by the mutation number stored on the closing.
                    cmd1.CommandText = "HAPUSMUTASIKAS";
                    cmd1.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd1.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorMutasiKas;
                    cmd1.ExecuteNonQuery();
                }

                using (var cmd2 = Conn.CreateCommand())
                {
                    cmd2.Transaction = fbTransaction;
                    // The journal is keyed by the perhitungankas number. Its detail lines are
                    // deleted before the jurnal header that shares the same REFJURNAL.
                    cmd2.CommandText = "DELETE FROM DETAILJURNAL WHERE REFJURNAL=@NOMOR;";
                    cmd2.CommandType = System.Data.CommandType.Text;
                    cmd2.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorPerhitunganKas;
                    cmd2.ExecuteNonQuery();
                }

                using (var cmd3 = Conn.CreateCommand())
                {
                    cmd3.Transaction = fbTransaction;
                    // The jurnal header is deleted after its detail lines.
                    cmd3.CommandText = "DELETE FROM JURNAL WHERE REFJURNAL=@NOMOR;";
                    cmd3.CommandType = System.Data.CommandType.Text;
                    cmd3.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorPerhitunganKas;
                    cmd3.ExecuteNonQuery();
                }

                using (var cmd4 = Conn.CreateCommand())
                {
                    cmd4.Transaction = fbTransaction;
                    // The perhitungankas record goes last, after the rows that carry its number as
                    // REFJURNAL.
                    cmd4.CommandText = "DELETE FROM PERHITUNGANKAS WHERE NOMOR=@NOMOR;";
                    cmd4.CommandType = System.Data.CommandType.Text;
                    cmd4.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = obj.NomorPerhitunganKas;
                    cmd4.ExecuteNonQuery();
                }

                // Nothing becomes permanent until this commit.
                fbTransaction.Commit();
                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                // The rollback runs only if BeginTransaction succeeded. If it failed,
                // fbTransaction is still null and only the message is returned.
                if (fbTransaction != null) fbTransaction.Rollback();
                hasil = ex.Message;
            }

            return hasil;
        }

        #endregion

        #region GetCekTanggalTutupTransaksi
        /// <summary>
        /// Reads the tanggal of the most recent closing, by highest id, for a kas and compares its
        /// day with the transaction date. The lookup falls back to the transaction date when the
        /// kas has none.
        /// </summary>
        public Pesan GetCekTanggalTutupTransaksi(DateTime TglTrasnsaksi, string KodeKas)
        {
            var msg = new Pesan();
            try
            {
                var result = "false";

                var TanggalAwalAkhir = TglTrasnsaksi;

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    // The subquery picks the highest id for the kas, and the outer query reads
                    // that closing's tanggal. The same @kodekas parameter is used in both places.
                    cmd.CommandText = "select tt.tanggal from tutuptransaksi tt where tt.kodekas = @kodekas and tt.id = (select max(id) from tutuptransaksi where kodekas = @kodekas)";
                    cmd.Parameters.Add("@kodekas", KodeKas);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            TanggalAwalAkhir = dr["tanggal"] is DBNull ? TglTrasnsaksi : DateTime.Parse(dr["tanggal"].ToString());
                        }
                    }
                }

                var TanggalAwaltutup = TanggalAwalAkhir.Date;
                var TanggalInput = TglTrasnsaksi.AddDays(-1).Date;

                // Days are compared through ToShortDateString, so only the calendar day matters,
                // in the current culture's short date format.
                if (TglTrasnsaksi.ToShortDateString() == TanggalAwalAkhir.ToShortDateString())
                    result = "false";
                else
                    if (TanggalAwalAkhir.ToShortDateString() == TglTrasnsaksi.AddDays(-1).ToShortDateString())
                        result = "false";
                else
                    result = "false";

                msg.Status = "Berhasil";
                msg.Keterangan = result;
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetCekOperatorTutup
        /// <summary>
        /// Keterangan is "true" when KodeUser already has a closing on the calendar day of Tanggal,
        /// and "false" otherwise.
        /// </summary>
        public Pesan GetCekOperatorTutup(string KodeUser, DateTime Tanggal)
        {
            var msg = new Pesan();
            try
            {
                var result = "false";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    // CAST to DATE drops the time part, so any closing during that day matches.
                    // The day is inlined as text; the user code is a bound parameter.
                    cmd.CommandText = "select distinct KODEUSER FROM TUTUPTRANSAKSI WHERE CAST(TANGGAL AS DATE)='"+Tanggal.ToString("yyyy/MM/dd")+"' AND KODEUSER = @kodeuser ";
                    cmd.Parameters.Add("@kodeuser", KodeUser);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // DISTINCT returns at most one row for this user; a row with an empty
                            // code is still counted as "false".
                            if (!string.IsNullOrEmpty(dr["KodeUser"].ToString()))
                                result = "true";
                            else
                                result = "false";
                        }
                        else
                            result = "false";
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result;
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region DataTutupTransakasi
        /// <summary>
        /// Returns the total of posisi -1 detailjurnalharian lines for one kas account on the
        /// calendar day of Date1, rounded to a whole number.
        /// </summary>
        public Pesan GetTPengeluaranKas(string KodeKas, DateTime Date1)
        {
            var msg = new Pesan();
            try
            {
                double result = 0;

                using (var cmd = new FbCommand())
                {
                    // GetKasAkun returns a message string rather than throwing when the kas is
                    // unknown. That text then becomes the @kodeakun value, and the result is
                    // whatever sum rows with that code produce.
                    string akunKas = GetKasAkun(KodeKas);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    // coalesce makes the sum 0 when no line matches. The day runs from midnight to
                    // 23:59:59 of Date1.
                    cmd.CommandText = "select coalesce(sum(jumlah), 0) as pengeluaran " +
                                      " from detailjurnalharian where tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and " +
                                      "'" + Date1.ToString("yyyy/MM/dd 23:59:59") + "' and kodeakun = @kodeakun and posisi = -1 ";
                    cmd.Parameters.Add("@kodeakun", akunKas);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Math.Round(x, 0) rounds halves to the nearest even number: 2.5 gives
                            // 2 and 3.5 gives 4.
                            result = dr["pengeluaran"] is DBNull ? 0 : Math.Round(double.Parse(dr["pengeluaran"].ToString()), 0);
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        /// <summary>
        /// Counterpart of GetTPengeluaranKas for posisi 1 lines on the same day, with the same
        /// lookup, rounding and failure paths.
        /// </summary>
        public Pesan GetTPemasukkanKas(string KodeKas, DateTime Date1)
        {
            var msg = new Pesan();
            try
            {
                double result = 0;

                using (var cmd = new FbCommand())
                {
                    string akunKas = GetKasAkun(KodeKas);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    cmd.CommandText = "select coalesce(sum(jumlah), 0) as pemasukan " +
                                      "from detailjurnalharian where tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and " +
                                      "'" + Date1.ToString("yyyy/MM/dd 23:59:59") + "' and kodeakun = @kodeakun and posisi = 1 ";
                    cmd.Parameters.Add("@kodeakun", akunKas);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = dr["pemasukan"] is DBNull ? 0 : Math.Round(double.Parse(dr["pemasukan"].ToString()), 0);
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        /// <summary>
        /// Computes the opening balance of one kas at the start of Date1: the akun saldoawal plus
        /// the signed detailjurnalharian lines before that day, each rounded separately. For
        /// example, saldoawal 1000 and an earlier signed total of 250 give "1250".
        /// </summary>
        public Pesan GetTSaldoAwalKas(string KodeKas, DateTime Date1)
        {
            var msg = new Pesan();
            try
            {
                // The daily-journal repository is called with Date1 before either balance query
                // runs.
                _jurnalHarianRepository.TryProsesJurnalHarianAsync(Date1);
                double result = 0;

                using (var cmd = new FbCommand())
                {
                    string akunKas = GetKasAkun(KodeKas);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    // The saldoawal of the kas account is read first; a missing akun or a null
                    // value adds 0.
                    cmd.CommandText = "select saldoawal from akun where kode=@kodeakun ";
                    cmd.Parameters.Add("@kodeakun", akunKas);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result +=  dr["saldoawal"] is DBNull ? 0 : Math.Round(double.Parse(dr["saldoawal"].ToString()), 0);
                        }
                    }
                }

                using (var cmd = new FbCommand())
                {
                    string akunKas = GetKasAkun(KodeKas);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    // Each earlier line is signed by posisi and by the account's saldonormal, as
                    // in GetBukuKas. Grouping by akun.saldoawal returns no row at all when nothing
                    // precedes Date1, and then nothing is added.
                    cmd.CommandText = $@"select sum(coalesce(jumlah*posisi*saldonormal,0)) as saldoawal from detailjurnalharian
                inner join akun on (detailjurnalharian.kodeakun=akun.kode)
                where tanggal < '{Date1.ToString("yyyy/MM/dd 00:00:00")}' and detailjurnalharian.kodeakun = @kodeakun
                group by akun.saldoawal";
                    cmd.Parameters.Add("@kodeakun", akunKas);
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Rounding is applied after summing, so the two parts are rounded
                            // independently before being added.
                            result += dr["saldoawal"] is DBNull ? 0 : Math.Round(double.Parse(dr["saldoawal"].ToString()), 0);
                        }
                    }
                }
                msg.Status = "Berhasil";
                msg.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        /// <summary>
        /// Returns the KodeAkun of a kas as a plain string. When none is found, or when an error
        /// occurs, it returns a message string instead. Callers cannot tell a code from a message
        /// except by its content.
        /// </summary>
        public string GetKasAkun(string kode)
        {
            var result = string.Empty;

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "Select Kas.KodeAkun From Kas where Kas.Kode = @kode ";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    cmd.Parameters.Add("@kode", kode);
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = r["KodeAkun"] is DBNull ? string.Empty : r["KodeAkun"].ToString();
                        }
                    }
                }

                if (result == string.Empty)
                {
                    // A missing kas and a null KodeAkun both produce this fixed text.
                    result = "Kode kas tidak ditemukan!";
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the kode of the kas whose name matches case-insensitively, or a fixed not-found
        /// text, or the exception message. It uses the same quote-doubled literal as GetKodeKas.
        /// </summary>
        public string GetKasKode(string nama)
        {
            var result = string.Empty;

            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "Select Kas.Kode From Kas where upper(Nama) = '" + nama.ToUpper().Replace("'", "''") + "' ";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Connection = Conn;
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = r["Kode"] is DBNull ? string.Empty : r["Kode"].ToString();
                        }
                    }
                }

                if (result == string.Empty)
                {
                    result = "Kas tidak ditemukan!";
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }

        #endregion

        #region PrintReport
        /// <summary>
        /// Runs the SQL text supplied by the caller unchanged and copies seven named columns into a
        /// DataTable. The query must return every one of those columns, or the reader indexer
        /// throws, and nothing here catches it.
        /// </summary>
        public DataTable PrintTutupTransaksi(string query)
        {
            var queryprint = query;
            var tabelRincian = new DataTable();

            tabelRincian.Columns.Add("NamaKas1");
            tabelRincian.Columns.Add("jumlahtercatat");
            tabelRincian.Columns.Add("JumlahSebenarnya");
            tabelRincian.Columns.Add("Selisihkas");
            tabelRincian.Columns.Add("NamaKas2");
            tabelRincian.Columns.Add("jumlahsetor");
            tabelRincian.Columns.Add("sisasaldo");

            using (var cmd = new FbCommand(queryprint, Conn))
            {
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // The columns were added without a type, so they are string columns. Each
                        // value is stored after conversion to text, and DBNull stays DBNull.
                        tabelRincian.Rows.Add(new object[] {
                                    r["NamaKas1"],
                                    r["jumlahtercatat"],
                                    r["JumlahSebenarnya"],
                                    r["Selisihkas"],
                                    r["NamaKas2"],
                                    r["jumlahsetor"],
                                    r["sisasaldo"],
                        });
                    }
                }
            }

            return tabelRincian;
        }

        /// <summary>
        /// Fills the ARUSKAS table of a typed dataset with per-account totals for journals that
        /// touched a kas whose name contains jenis between two dates. Each total is labeled "KAS
        /// MASUK" when positive and "KAS KELUAR" otherwise.
        /// </summary>
        public DataTable PrintRekapBukuKas(string jenis, string tglAwal, string tglAkhir)
        {

            var dsTemporary = new DsLaporanAkuntansi();
            // Rows are added to the typed table from a new DsLaporanAkuntansi instance, and that
            // table is returned without its dataset.
            var dt = dsTemporary.ARUSKAS;

            using (var cmd = new FbCommand())
            {
                // The correlated subquery returns the journal's own kodetransaksi only when that
                // journal has a line on a matching kas account and a code other than MK01 or MK02.
                // The outer query then sums the journal's lines on non-kas accounts, excluding
                // nourut 100 and 110. Multiplying by -1 reverses the sign: a non-kas line with
                // posisi -1 and jumlah 300 gives +300.
                cmd.CommandText = "select akun.kode,akun.nama,statusaruskas,sum(jumlah*posisi)*-1 as jumlah" +
                                   " from jurnal j inner join detailjurnal on (j.refjurnal=detailjurnal.refjurnal)" +
                                   " inner join akun on (detailjurnal.kodeakun=akun.kode)" +
                                   " where detailjurnal.nourut not in ('100','110') and kodetransaksi=" +
                                   " (select distinct kodetransaksi from jurnal j2 inner join detailjurnal on (j2.refjurnal=detailjurnal.refjurnal) where" +
                                   " kodeakun in(SELECT DISTINCT KODEAKUN FROM KAS " +
                                   " where upper(kas.nama) like @jenis) and kodetransaksi not in ('MK01','MK02')" +
                                   " and detailjurnal.nourut not in ('100','110') and j2.refjurnal=j.refjurnal and tanggal between '" +
                                   tglAwal.Replace("'", "''") + "' and '" + tglAkhir.Replace("'", "''") + "') and" +
                                   " akun.kode not in (SELECT DISTINCT KODEAKUN FROM KAS  " +
                                   " where upper(kas.nama) like @jenis) and tanggal between '" +
                                   tglAwal.Replace("'", "''") + "' and '" + tglAkhir.Replace("'", "''") + "' group by akun.kode, akun.nama, statusaruskas order by jumlah desc";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                // The pattern is %jenis% and is compared with upper(kas.nama). The dates arrive as
                // strings and are inlined with quotes doubled, so they must be in a form the
                // server reads as a date.
                cmd.Parameters.Add("@jenis", "%" + jenis + "%");

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Rows whose total reads as "0" are left out of the report.
                        if (dr["Jumlah"].ToString() != "0")
                        {
                            var drr = dt.NewRow();
                            drr["KODEAKUN"] = dr["KODE"].ToString();
                            drr["NAMAAKUN"] = dr["NAMA"].ToString();
                            drr["KODEAKUN2"] = dr["STATUSARUSKAS"].ToString();
                            // Both JUMLAH branches below store the same signed value. The label
                            // alone records the direction, positive as "KAS MASUK" and anything
                            // else as "KAS KELUAR".
                            drr["NAMAAKUN3"] = Convert.ToDecimal(dr["Jumlah"].ToString()) > 0 ? "KAS MASUK" : "KAS KELUAR";
                            if (Convert.ToDecimal(dr["Jumlah"].ToString()) > 0)
                            {
                                drr["JUMLAH"] = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                            }
                            else
                            {
                                drr["JUMLAH"] = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                            }
                            drr["KASAWAL"] = 0;
                            drr["TANGGALAWAL"] = tglAwal;
                            drr["TANGGALAKHIR"] = tglAkhir;
                            // Adds a new row built from the prepared row's values; the prepared
                            // row itself is not attached to the table.
                            dt.Rows.Add(drr.ItemArray);
                        }
                    }
                }
            }

            return dt;
        }


        #endregion

        #region GetDetailKasMasukKeluar
        /// <summary>
        /// Returns the account lines of one kas transaction, numbered from 1. Header fields such as
        /// NoBukti, JenisKas, Tanggal, Keterangan and KodeUser are filled only on the first entry.
        /// </summary>
        public IList<EViewDetail2> GetDetailKasMasukKeluar(string Nomor, string ModeTransaksi)
        {
            var Result = new List<EViewDetail2>();

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Context.DBConnection.GetInstance().GetConnection();

                // "KasMasuk" reads transaction code KS0001 and "KasKeluar" reads KS0002. Any other
                // mode leaves CommandText unset before the command executes, and there is no
                // catch.
                if (ModeTransaksi == "KasMasuk")
                {
                    cmd.CommandText = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, " +
                                      " tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah " +
                                      " From TransaksiKas tk " +
                                      " inner join Kas k on(k.kode = tk.kodekas) " +
                                      " inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) inner join akun a on(a.kode = dtk.kodeakun) where tk.kodetransaksi = 'KS0001' and tk.nomor = @nomor ";
                }
                else if (ModeTransaksi == "KasKeluar")
                {
                    cmd.CommandText = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, " +
                                      "tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah " +
                                      "From TransaksiKas tk" +
                                      " inner join Kas k on(k.kode = tk.kodekas) " +
                                      "inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) inner join akun a on(a.kode = dtk.kodeakun) where tk.kodetransaksi = 'KS0002' and tk.nomor = @nomor ";
                }

                cmd.Parameters.Add("@nomor", Nomor);

                using (var dr = cmd.ExecuteReader())
                {
                    var i = 1;
                    // The first row is handled separately so that only it receives the header
                    // fields; the loop below reads the remaining rows.
                    if (dr.Read())
                    {
                        var Lempar = new EViewDetail2();

                        Lempar.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        Lempar.JenisKas = dr["jeniskas"] is DBNull ? string.Empty : dr["jeniskas"].ToString();
                        Lempar.Tanggal = dr["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["tanggal"].ToString());
                        Lempar.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                        Lempar.KodeUser = dr["KodeUser"] is DBNull ? string.Empty : dr["KodeUser"].ToString();
                        Lempar.No = i;
                        Lempar.Nama = dr["jenisakun"] is DBNull ? string.Empty : dr["jenisakun"].ToString();
                        // Jumlah is stored as text formatted by NumberHelper.Separator, and a null
                        // amount is stored as "0".
                        Lempar.Jumlah = dr["Jumlah"] is DBNull ? "0" : CymeNo.Helper.NumberHelper.Separator(double.Parse(dr["Jumlah"].ToString()));
                        Lempar.Satuan = string.Empty;
                        Lempar.Catatan = dr["Catatan"] is DBNull ? string.Empty : dr["Catatan"].ToString();
                        Result.Add(Lempar);
                        // The formatted Jumlah is parsed back and added to the SubTotal of the
                        // same entry just added. Each entry is a new object, so SubTotal holds
                        // that line's own amount, not a running total.
                        Lempar.SubTotal += double.Parse(Lempar.Jumlah);
                        i++;

                        // Later rows receive only the line fields; their header fields keep their
                        // default values.
                        while (dr.Read())
                        {
                            Lempar = new EViewDetail2();
                            Lempar.No = i;
                            Lempar.Nama = dr["jenisakun"] is DBNull ? string.Empty : dr["jenisakun"].ToString();
                            Lempar.Jumlah = dr["Jumlah"] is DBNull ? "0" : CymeNo.Helper.NumberHelper.Separator(double.Parse(dr["Jumlah"].ToString()));
                            Lempar.Satuan = string.Empty;
                            Lempar.Catatan = dr["Catatan"] is DBNull ? string.Empty : dr["Catatan"].ToString();
                            Result.Add(Lempar);
                            Lempar.SubTotal += double.Parse(Lempar.Jumlah);
                            i++;
                        }
                    }
                }
            }

            return Result;
        }
        #endregion

        #region PrintKasMasuk
        /// <summary>
        /// Runs caller-supplied SQL unchanged and copies seven named columns into string-typed
        /// DataTable columns, like PrintTutupTransaksi. A missing column makes the reader indexer
        /// throw to the caller.
        /// </summary>
        public DataTable PrintKasMasuk(string query)
        {
            var queryprint = query;
            var tabelRincian = new DataTable();

            tabelRincian.Columns.Add("tanggal");
            tabelRincian.Columns.Add("jeniskas");
            tabelRincian.Columns.Add("JenisAkun");
            tabelRincian.Columns.Add("Jumlah");
            tabelRincian.Columns.Add("Total");
            tabelRincian.Columns.Add("Keterangan");
            tabelRincian.Columns.Add("kodeuser");

            using (var cmd = new FbCommand(queryprint, Conn))
            {
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        tabelRincian.Rows.Add(new object[] {
                                    r["tanggal"],
                                    r["jeniskas"],
                                    r["JenisAkun"],
                                    r["Jumlah"],
                                    r["Total"],
                                    r["Keterangan"],
                                    r["kodeuser"],
                        });
                    }
                }
            }

            return tabelRincian;
        }
        #endregion

        #region GetCekAkunHapusNonaktif
        /// <summary>
        /// Checks whether an akun may be deleted or deactivated. The first failing check throws,
        /// giving Status "error" with that check's message. Passing all three gives Status
        /// "Berhasil" with Keterangan "False", capitalized, because bool.ToString() is used.
        /// </summary>
        public Pesan GetCekAkunHapusNonaktif(string KodeAkun)
        {
            var msg = new Pesan();

            try
            {
                var result = false;

                using (var cmd = new FbCommand())
                {
                    // Check one: an akun listed in settingakun is refused with the default-account
                    // message.
                    cmd.CommandText = "select kodeakun from settingakun where kodeakun=@kodeakun";
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    cmd.Parameters.Add("@kodeakun", KodeAkun);

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = (r["kodeakun"] is DBNull ? 0 : 1) != 0;
                            if (result)
                                throw new Exception("Maaf akun tidak dapat dihapus/dinonaktifkan karena akun ini adalah akun default!");
                        }
                    }
                }

                using (var cmd = new FbCommand())
                {
                    // Check two: any detailjurnal line on the akun is refused with the
                    // journal-transaction message.
                    cmd.CommandText = "select kodeakun from detailjurnal where kodeakun=@kodeakun";
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    cmd.Parameters.Add("@kodeakun", KodeAkun);

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            result = (r["kodeakun"] is DBNull ? 0 : 1) != 0;
                            if (result)
                                throw new Exception("Maaf akun tidak dapat dihapus/dinonaktifkan karena sudah terjadi transaksi jurnal!");
                        }
                    }
                }

                using (var cmd = new FbCommand())
                {
                    // Check three: a non-zero saldoawal is refused. A missing akun or a null
                    // saldoawal counts as 0 and passes.
                    cmd.CommandText = "select saldoawal from akun where kode=@kodeakun";
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    cmd.Parameters.Add("@kodeakun", KodeAkun);

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            var saldo = r["saldoawal"] is DBNull ? 0 : double.Parse(r["saldoawal"].ToString());
                            if (saldo != 0)
                                throw new Exception("Maaf akun tidak dapat dihapus/dinonaktifkan karena saldo awal sudah terisi!");

                            result = false;
                        }
                    }
                }
                

                msg.Status = "Berhasil";
                msg.Keterangan = result.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }

        #endregion

        #region GetNonaktif
        /// <summary>
        /// Sets STATUSAKTIF of one kas to 1 when StatusAktif is true and to 0 when it is false. It
        /// returns "Berhasil" even when no row has that kode, because the affected-row count is not
        /// read.
        /// </summary>
        public string GetNonaktif(string Kode, bool StatusAktif)
        {
            var msg = string.Empty;
            try
            {
                 using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "UPDATE KAS SET STATUSAKTIF = @STATUSAKTIF WHERE (KODE = @KODE)";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                    // As in the other writers, AddWithValue treats the FbDbType as an initial
                    // value that .Value then replaces. The named parameters bind to @KODE and
                    // @STATUSAKTIF by name, so their order does not matter.
                    cmd.Parameters.AddWithValue("@STATUSAKTIF", FbDbType.Char).Value = StatusAktif ? 1 : 0;
                    cmd.ExecuteNonQuery();
                }

                msg = "Berhasil";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }

            return msg;
        }

        #endregion

        /// <summary>
        /// Runs the parameterless stored procedure PERBAIKANJURNALTIDAKIMBANG and returns
        /// "Berhasil" or the exception message.
        /// </summary>
        public string PerbaiakanJurnalTransaksi()
        {
            var hasil = string.Empty;

            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "PERBAIKANJURNALTIDAKIMBANG";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }
        #region GetKasMasukKeluar
        /// <summary>
        /// Loads the lines of one kas transaction into a DataTable, including dtk.kodeakun, which
        /// GetDetailKasMasukKeluar does not return. The mode works the same way: "KasMasuk" reads
        /// KS0001, "KasKeluar" reads KS0002, and any other mode returns an empty table with no
        /// columns.
        /// </summary>
        public DataTable GetKasMasukKeluar(string Nomor, string ModeTransaksi)
        {
            var Result = new DataTable();

            var query = string.Empty;
            if (ModeTransaksi == "KasMasuk")
            {
                query = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, " +
                                  " tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah, dtk.kodeakun " +
                                  " From TransaksiKas tk " +
                                  " inner join Kas k on(k.kode = tk.kodekas) " +
                                  " inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) inner join akun a on(a.kode = dtk.kodeakun) where tk.kodetransaksi = 'KS0001' and tk.nomor = @nomor ";
            }
            else if (ModeTransaksi == "KasKeluar")
            {
                query = "select tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, tk.keterangan, " +
                                  "tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah, dtk.kodeakun " +
                                  "From TransaksiKas tk" +
                                  " inner join Kas k on(k.kode = tk.kodekas) " +
                                  "inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) inner join akun a on(a.kode = dtk.kodeakun) where tk.kodetransaksi = 'KS0002' and tk.nomor = @nomor ";
            }
            else
                return Result;

            // Fill opens and closes the connection itself only if it is closed, and it creates
            // columns from the query's result set.
            using (var da = new FbDataAdapter(query, Conn))
            {
                da.SelectCommand.CommandType = System.Data.CommandType.Text;
                da.SelectCommand.Parameters.Add("@nomor", Nomor);
                da.Fill(Result);
                da.Dispose();
            }

            return Result;
        }

        /// <summary>
        /// Builds a ledger DataTable whose opening row holds the caller's SaldoAwal, dated the day
        /// before Date1. Journal lines follow with a running Saldo computed like GetBukuKas.
        /// </summary>
        public DataTable GetBukuKasTransaksi(DateTime Date1, DateTime Date2,  string JenisKas, double SaldoAwal)
        {
            var Result = new DataTable();
            // With "Semua", every active kas account is included. Otherwise JenisKas is a kas
            // name, whose kode is bound to @kodekas below.
            var JenisKasSemua = JenisKas == "Semua" ? " in (select kodeakun from kas where kas.statusaktif = 1 ) " : " in (select kodeakun from kas where kas.statusaktif = 1 and kode = @kodekas ) ";

            
            // As in GetBukuKas, transaction code KS0003 is left out only when every kas is shown.
            var filter = JenisKas == "Semua" ? " and j.kodetransaksi <> 'KS0003'" : string.Empty;
            

            using (var cmd1 = new FbCommand())
            {
                cmd1.CommandText = "select j.*, dj.*, a.saldoawal, a.saldonormal, k.nama as jeniskas, jk.nama as jenistransaksi " +
                    "from jurnal j " +
                    "inner join detailjurnal dj on (j.refjurnal = dj.refjurnal) " +
                    "inner join akun a on (dj.kodeakun = a.kode) " +
                    "inner join kas k on (k.kodeakun = a.kode) " +
                    "inner join jenistransaksi jk on (jk.kode = j.kodetransaksi) " +
                    "where dj.kodeakun " + JenisKasSemua + " " + filter + " " +
                    "          and j.tanggal between '" + Date1.ToString("yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString("yyyy/MM/dd 23:59:59") + "' " +
                    "order by tanggal";
                cmd1.CommandType = System.Data.CommandType.Text;
                cmd1.Connection = Conn;
                // The name is turned into a kode by GetKodeKas. If that lookup fails, its
                // Keterangan holds the error text, and that text is bound as @kodekas.
                if (JenisKas != "Semua")
                    cmd1.Parameters.Add("@kodekas", GetKodeKas(JenisKas).Keterangan);
                using (var dr = cmd1.ExecuteReader())
                {
                    Result.Columns.Add("Tanggal", typeof(string));
                    Result.Columns.Add("Nobukti", typeof(string));
                    Result.Columns.Add("Keterangan", typeof(string));
                    Result.Columns.Add("Masuk", typeof(double));
                    Result.Columns.Add("Keluar", typeof(double));
                    Result.Columns.Add("Saldo", typeof(double));
                    Result.Columns.Add("JenisKas", typeof(string));
                    Result.Columns.Add("User", typeof(string));
                    Result.Columns.Add("JenisTransaksi", typeof(string));
                    Result.Columns.Add("Nomor", typeof(string));

                    // The opening row is added even when the query returns no lines, so the table
                    // always has at least one row.
                    var Lempar = Result.NewRow();
                    Lempar["Tanggal"] = Date1.AddDays(-1).ToString("dd/MM/yyyy");
                    Lempar["Nobukti"] = "-";
                    Lempar["Keterangan"] = "Saldo Awal";
                    Lempar["Masuk"] = 0;
                    Lempar["Keluar"] = 0;
                    Lempar["Saldo"] = SaldoAwal;
                    Lempar["JenisKas"] = "-";
                    Lempar["User"] = "-";
                    Lempar["JenisTransaksi"] = "-";
                    Lempar["Nomor"] = "-";
                    Result.Rows.Add(Lempar);

                    // Total starts from the caller's SaldoAwal and is carried from line to line in
                    // query order, by tanggal.
                    double Total = SaldoAwal;

                    while (dr.Read())
                    {
                        Lempar = Result.NewRow();
                        Lempar["Tanggal"] = dr["Tanggal"] is DBNull ? "9998/01/01" : DateTime.Parse(dr["Tanggal"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");
                        Lempar["Nobukti"] = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        Lempar["Keterangan"] = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();

                        double Masuk = 0, Keluar = 0;

                        if (dr["Posisi"].ToString() == "1")
                        {
                            Lempar["Masuk"] = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                            Masuk = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                            Lempar["Keluar"] = 0;
                        }
                        else
                        {
                            Lempar["Masuk"] = 0;
                            Lempar["Keluar"] = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                            Keluar = dr["Jumlah"] is DBNull ? 0 : double.Parse(dr["Jumlah"].ToString());
                        }

                        // saldonormal "1" adds Masuk and subtracts Keluar; any other value
                        // reverses both. From 500, Masuk 100 gives 600 in the first case and 400
                        // in the second.
                        if (dr["SaldoNormal"].ToString() == "1")
                        {
                            Lempar["Saldo"] = Total + Masuk - Keluar;
                            Total = Total + Masuk - Keluar;
                        }
                        else
                        {
                            Lempar["Saldo"] = Total - Masuk + Keluar;
                            Total = Total - Masuk + Keluar;
                        }
                        
                        Lempar["JenisKas"] = dr["jeniskas"] is DBNull ? string.Empty : dr["jeniskas"].ToString();
                        Lempar["User"] = dr["kodeuser"] is DBNull ? string.Empty : dr["kodeuser"].ToString();
                        Lempar["JenisTransaksi"] = dr["jenistransaksi"] is DBNull ? string.Empty : dr["jenistransaksi"].ToString();
                        Lempar["Nomor"] = dr["refjurnal"] is DBNull ? string.Empty : dr["refjurnal"].ToString();

                        Result.Rows.Add(Lempar);
                    }
                }
            }

            

            return Result;
        }

        
        #endregion

        #region Deposit
        /// <summary>
        /// Lists customers whose deposit balance is above zero, with their card number, name,
        /// address and balance, ordered by name.
        /// </summary>
        public DataTable GetDataDeposit(string Filter1, string Filter2)
        {
            var Result = new DataTable();

            // The inner query sums signed deposits per customer. Filter1 matches name or card
            // number anywhere, and Filter2 matches address anywhere, both upper-cased with quotes
            // doubled. The outer WHERE drops balances of 0 or below.
            var query = string.Format(@"select * from (select pl.nomorkartu as idpelanggan, pl.nama as namapelanggan, pl.alamat, 
            sum(d.jumlah * d.posisi) as saldo, pl.kode from deposit d
            inner join pelanggan pl on (pl.kode=d.kodepelanggan)
            where (upper(pl.nama) like '%{0}%' or upper(pl.nomorkartu) like '%{0}%') and upper(pl.alamat) like '%{1}%'
            group by pl.nomorkartu, pl.nama, pl.alamat, pl.kode)
            where saldo > 0 order by namapelanggan ",
                Filter1.ToUpper().Replace("'", "''"), Filter2.ToUpper().Replace("'", "''"));

            using (var da = new FbDataAdapter(query, Conn))
            {
                da.SelectCommand.CommandType = System.Data.CommandType.Text;
                da.Fill(Result);
                da.Dispose();
            }

            return Result;
        }
        /// <summary>
        /// Saves one deposit through SIMPANDEPOSIT from the first row of Obj and ignores any
        /// further rows. An empty table or a missing column throws, and the message is returned.
        /// </summary>
        public string SimpanDeposit(DataTable Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "SIMPANDEPOSIT";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Connection = Conn;

                    cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    cmd.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    cmd.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    // The Tanggal value must convert to DateTime; it is then sent as yyyy/MM/dd
                    // HH:mm:ss text.
                    cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    cmd.Parameters.AddWithValue("Posisi", FbDbType.VarChar).Value = Obj.Rows[0]["Posisi"];
                    cmd.Parameters.AddWithValue("Jumlah", FbDbType.Numeric).Value = Obj.Rows[0]["Jumlah"];
                    cmd.Parameters.AddWithValue("Keterangan", FbDbType.Numeric).Value = Obj.Rows[0]["Keterangan"];
                    cmd.Parameters.AddWithValue("RefPenjualan", FbDbType.VarChar).Value = Obj.Rows[0]["RefPenjualan"];
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;

        }
        /// <summary>
        /// Builds a deposit history for customers whose kode contains Filter1. It has an opening
        /// "Saldo Awal" row followed by rows in the date range with a running saldo.
        /// </summary>
        public DataTable GetHistoriDepositPelanggan(DateTime date1, DateTime date2, string Filter1, string Filter2)
        {
            var Lempar = new DataTable();
            Lempar.Clear();
            Lempar.Columns.Add("tanggal");
            Lempar.Columns.Add("nomor");
            Lempar.Columns.Add("nobukti");
            Lempar.Columns.Add("namapelanggan");
            Lempar.Columns.Add("setor", typeof(double));
            Lempar.Columns.Add("tarik", typeof(double));
            Lempar.Columns.Add("saldo", typeof(double));
            Lempar.Columns.Add("keterangan");
            Lempar.Columns.Add("kodeuser");
            Lempar.Columns.Add("kodepelanggan");
            Lempar.Columns.Add("tanggal2", typeof(DateTime));
            Lempar.Columns.Add("kodetransaksi", typeof(string));
            double Total = 0;

            // Sums signed deposits before midnight of date1 for every customer whose kode contains
            // the filter, so a partial code can combine several customers into one opening figure.
            var query = string.Format(@"select coalesce(sum(d.jumlah * d.posisi), 0) as saldo
            from deposit d
            inner join pelanggan pl on (pl.kode=d.kodepelanggan)
            where d.tanggal < '{0}' and pl.kode like @Kode ",
                date1.ToString("yyyy/MM/dd 00:00:00"));

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = query;
                cmd.Connection = Conn;
                // Filter1 is bound here with % on both sides; the second query inlines the same
                // filter in its text instead.
                cmd.Parameters.AddWithValue("@Kode", "%" + Filter1.ToUpper() + "%");
                using (var dr = cmd.ExecuteReader())
                {
                    // An aggregate without GROUP BY always returns one row, so exactly one opening
                    // row is added, and coalesce makes its saldo 0 when nothing precedes date1.
                    while (dr.Read())
                    {
                        var dr2 = Lempar.NewRow();
                        dr2["tanggal"] = "-";
                        dr2["nomor"] = "-";
                        dr2["nobukti"] = "-";
                        dr2["namapelanggan"] = "Saldo Awal";
                        dr2["setor"] = 0;
                        dr2["tarik"] = 0;
                        dr2["saldo"] = dr["saldo"] is DBNull ? 0 : double.Parse(dr["saldo"].ToString());
                        Total += dr["saldo"] is DBNull ? 0 : double.Parse(dr["saldo"].ToString());
                        dr2["keterangan"] = "Saldo Awal";
                        dr2["kodeuser"] = "-";
                        dr2["kodepelanggan"] = string.Empty;
                        dr2["tanggal2"] = DateTime.Now;
                        Lempar.Rows.Add(dr2);
                    }
                }
            }

            
            // setor and tarik come from CASE on posisi, so each row fills exactly one of them when
            // posisi is 1 or -1. Filter2 matches nobukti or keterangan anywhere. The query has no
            // ORDER BY, so the running saldo follows the order in which rows are read.
            query = string.Format(@"select d.tanggal, d.nomor, d.nobukti, pl.nama as namapelanggan,
            case when d.posisi=1 then d.jumlah else 0 end as setor,
            case when d.posisi=-1 then d.jumlah else 0 end as tarik,
            0 as saldo,
            d.keterangan, d.kodeuser, d.posisi, d.kodepelanggan, d.kodetransaksi
            from deposit d
            inner join pelanggan pl on (pl.kode=d.kodepelanggan)
            where d.tanggal between '{0}' and '{1}' and pl.kode like '%{2}%' and 
            (upper(d.nobukti) like '%{3}%' or upper(d.keterangan) like '%{3}%') ",
                    date1.ToString("yyyy/MM/dd 00:00:00"), date2.ToString("yyyy/MM/dd 23:59:59"), Filter1.ToUpper().Replace("'", "''"),
                    Filter2.ToUpper().Replace("'", "''"));

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = query;
                cmd.Connection = Conn;
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // A null posisi becomes 0, which takes the tarik branch below; tarik is
                        // then 0 and the balance stays the same.
                        var Posisi = dr["posisi"] is DBNull ? 0 : double.Parse(dr["posisi"].ToString());

                        var dr2 = Lempar.NewRow();
                        dr2["tanggal"] = dr["tanggal"] is DBNull ? DateTime.Parse("9998/01/01").ToString("dd/MM/yyyy") : DateTime.Parse(dr["tanggal"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");
                        dr2["nomor"] = dr["nomor"] is DBNull ? string.Empty : dr["nomor"].ToString();
                        dr2["nobukti"] = dr["nobukti"] is DBNull ? string.Empty : dr["nobukti"].ToString();
                        dr2["namapelanggan"] = dr["namapelanggan"] is DBNull ? string.Empty : dr["namapelanggan"].ToString();
                        dr2["setor"] = dr["setor"] is DBNull ? 0 : double.Parse(dr["setor"].ToString());
                        dr2["tarik"] = dr["tarik"] is DBNull ? 0 : double.Parse(dr["tarik"].ToString());

                        var setor = dr["setor"] is DBNull ? 0 : double.Parse(dr["setor"].ToString());
                        var tarik = dr["tarik"] is DBNull ? 0 : double.Parse(dr["tarik"].ToString());
                        var lastsaldo = 0.0;
                        // Starting at 100, a setor of 50 gives 150, and a later tarik of 30 gives
                        // 120. Each result becomes Total for the next row.
                        if (Posisi == 1)
                        {
                            lastsaldo = Total + setor;
                            dr2["saldo"] = lastsaldo;
                        }
                        else
                        {
                            lastsaldo = Total - tarik;
                            dr2["saldo"] = lastsaldo;
                        }

                        Total = lastsaldo;

                        dr2["keterangan"] = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();
                        dr2["kodeuser"] = dr["kodeuser"] is DBNull ? string.Empty : dr["kodeuser"].ToString();
                        dr2["kodepelanggan"] = dr["kodepelanggan"] is DBNull ? string.Empty : dr["kodepelanggan"].ToString();
                        dr2["tanggal2"] = dr["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["tanggal"].ToString());
                        dr2["kodetransaksi"] = dr["kodetransaksi"] is DBNull ? string.Empty : dr["kodetransaksi"].ToString();

                        Lempar.Rows.Add(dr2);
                    }
                }
            }

            return Lempar;
        }
        /// <summary>
        /// Supplier counterpart of GetDataDeposit: it lists suppliers with a positive
        /// depositsupplier balance. Filter1 matches name or kode, and Filter2 matches address.
        /// </summary>
        public DataTable GetDataDepositSupplier(string Filter1, string Filter2)
        {
            var Result = new DataTable();

            var query = string.Format(@"select * from (select pl.kode as kodesupplier, pl.nama as namasupplier, pl.alamat, 
            sum(d.jumlah * d.posisi) as saldo, pl.kode from depositsupplier d
            inner join supplier pl on (pl.kode=d.kodesupplier)
            where (upper(pl.nama) like '%{0}%' or upper(pl.kode) like '%{0}%') and upper(pl.alamat) like '%{1}%'
            group by pl.nama, pl.alamat, pl.kode)
            where saldo > 0 order by namasupplier",
                Filter1.ToUpper().Replace("'", "''"), Filter2.ToUpper().Replace("'", "''"));

            using (var da = new FbDataAdapter(query, Conn))
            {
                da.SelectCommand.CommandType = System.Data.CommandType.Text;
                da.Fill(Result);
                da.Dispose();
            }

            return Result;


        }
        /// <summary>
        /// Supplier counterpart of GetHistoriDepositPelanggan. It builds one opening row from
        /// depositsupplier before date1, then rows in range with the same running-balance rules.
        /// </summary>
        public DataTable GetHistoriDepositSupplier(DateTime date1, DateTime date2, string Filter1, string Filter2)
        {
            var Lempar = new DataTable();
            Lempar.Clear();
            Lempar.Columns.Add("tanggal");
            Lempar.Columns.Add("nomor");
            Lempar.Columns.Add("nobukti");
            Lempar.Columns.Add("namasupplier");
            Lempar.Columns.Add("setor", typeof(double));
            Lempar.Columns.Add("tarik", typeof(double));
            Lempar.Columns.Add("saldo", typeof(double));
            Lempar.Columns.Add("keterangan");
            Lempar.Columns.Add("kodeuser");
            Lempar.Columns.Add("kodesupplier");
            Lempar.Columns.Add("tanggal2", typeof(DateTime));
            Lempar.Columns.Add("kodetransaksi", typeof(string));
            double Total = 0;

            // Like the customer version, this aggregate always yields one row, so exactly one
            // opening row is added.
            var query = string.Format(@"select coalesce(sum(d.jumlah * d.posisi), 0) as saldo
            from depositsupplier d
            inner join supplier pl on (pl.kode=d.kodesupplier)
            where d.tanggal < '{0}' and pl.kode like @Kode ",
                date1.ToString("yyyy/MM/dd 00:00:00"));

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = query;
                cmd.Connection = Conn;
                cmd.Parameters.AddWithValue("@Kode", "%" + Filter1.ToUpper() + "%");
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var dr2 = Lempar.NewRow();
                        dr2["tanggal"] = "-";
                        dr2["nomor"] = "-";
                        dr2["nobukti"] = "-";
                        dr2["namasupplier"] = "Saldo Awal";
                        dr2["setor"] = 0;
                        dr2["tarik"] = 0;
                        dr2["saldo"] = dr["saldo"] is DBNull ? 0 : double.Parse(dr["saldo"].ToString());
                        Total += dr["saldo"] is DBNull ? 0 : double.Parse(dr["saldo"].ToString());
                        dr2["keterangan"] = "Saldo Awal";
                        dr2["kodeuser"] = "-";
                        dr2["kodesupplier"] = string.Empty;
                        dr2["tanggal2"] = DateTime.Now;
                        Lempar.Rows.Add(dr2);
                    }
                }
            }


            // Same CASE split into setor and tarik as the customer query, over depositsupplier
            // joined to supplier.
            query = string.Format(@"select d.tanggal, d.nomor, d.nobukti, pl.nama as namasupplier,
            case when d.posisi=1 then d.jumlah else 0 end as setor,
            case when d.posisi=-1 then d.jumlah else 0 end as tarik,
            0 as saldo,
            d.keterangan, d.kodeuser, d.posisi, d.kodesupplier, d.kodetransaksi
            from depositsupplier d
            inner join supplier pl on (pl.kode=d.kodesupplier)
            where d.tanggal between '{0}' and '{1}' and pl.kode like '%{2}%' and 
            (upper(d.nobukti) like '%{3}%' or upper(d.keterangan) like '%{3}%') ",
                    date1.ToString("yyyy/MM/dd 00:00:00"), date2.ToString("yyyy/MM/dd 23:59:59"), Filter1.ToUpper().Replace("'", "''"),
                    Filter2.ToUpper().Replace("'", "''"));

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = query;
                cmd.Connection = Conn;
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var Posisi = dr["posisi"] is DBNull ? 0 : double.Parse(dr["posisi"].ToString());

                        var dr2 = Lempar.NewRow();
                        dr2["tanggal"] = dr["tanggal"] is DBNull ? DateTime.Parse("9998/01/01").ToString("dd/MM/yyyy") : DateTime.Parse(dr["tanggal"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");
                        dr2["nomor"] = dr["nomor"] is DBNull ? string.Empty : dr["nomor"].ToString();
                        dr2["nobukti"] = dr["nobukti"] is DBNull ? string.Empty : dr["nobukti"].ToString();
                        dr2["namasupplier"] = dr["namasupplier"] is DBNull ? string.Empty : dr["namasupplier"].ToString();
                        dr2["setor"] = dr["setor"] is DBNull ? 0 : double.Parse(dr["setor"].ToString());
                        dr2["tarik"] = dr["tarik"] is DBNull ? 0 : double.Parse(dr["tarik"].ToString());

                        var setor = dr["setor"] is DBNull ? 0 : double.Parse(dr["setor"].ToString());
                        var tarik = dr["tarik"] is DBNull ? 0 : double.Parse(dr["tarik"].ToString());
                        var lastsaldo = 0.0;
                        // posisi 1 adds setor to Total; any other posisi subtracts tarik.
                        if (Posisi == 1)
                        {
                            lastsaldo = Total + setor;
                            dr2["saldo"] = lastsaldo;
                        }
                        else
                        {
                            lastsaldo = Total - tarik;
                            dr2["saldo"] = lastsaldo;
                        }

                        Total = lastsaldo;

                        dr2["keterangan"] = dr["keterangan"] is DBNull ? string.Empty : dr["keterangan"].ToString();
                        dr2["kodeuser"] = dr["kodeuser"] is DBNull ? string.Empty : dr["kodeuser"].ToString();
                        dr2["kodesupplier"] = dr["kodesupplier"] is DBNull ? string.Empty : dr["kodesupplier"].ToString();
                        dr2["tanggal2"] = dr["tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(dr["tanggal"].ToString());
                        dr2["kodetransaksi"] = dr["kodetransaksi"] is DBNull ? string.Empty : dr["kodetransaksi"].ToString();

                        Lempar.Rows.Add(dr2);
                    }
                }
            }

            return Lempar;
        }
        /// <summary>
        /// Deletes one customer deposit by the Nomor in the first row of Obj through HAPUSDEPOSIT.
        /// </summary>
        public string HapusDeposit(DataTable Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "HAPUSDEPOSIT";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;

        }
        /// <summary>
        /// Returns the latest deposit time of a customer as yyyy/MM/dd HH:mm:ss text. A customer
        /// with no deposits gets the current time instead.
        /// </summary>
        public Pesan HitungMaxDateDeposit(string KodePelanggan)
        {
            var msg = new Pesan();
            try
            {
                var tgl = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = @"select max(tanggal) as tanggal from deposit d
										where d.kodepelanggan = @kodepelanggan";
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    cmd.Parameters.Add("@kodepelanggan", KodePelanggan);

                    using (var r = cmd.ExecuteReader())
                    {
                        // MAX returns one row even with no deposits, so the DBNull test, not Read,
                        // decides whether the current-time default stays.
                        if (r.Read() && !(r["tanggal"] is DBNull))
                        {
                            tgl = DateTime.Parse(r["tanggal"].ToString()).ToString("yyyy/MM/dd HH:mm:ss");
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = tgl.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }
        /// <summary>
        /// Supplier counterpart of HitungMaxDateDeposit over depositsupplier, with the same
        /// current-time default.
        /// </summary>
        public Pesan HitungMaxDateDepositSupplier(string KodeSupplier)
        {
            var msg = new Pesan();
            try
            {
                var tgl = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = @"select max(tanggal) as tanggal from depositsupplier d
										where d.kodesupplier = @kodesupplier";
                    cmd.Connection = Context.DBConnection.GetInstance().GetConnection();
                    cmd.Parameters.Add("@kodesupplier", KodeSupplier);

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read() && !(r["tanggal"] is DBNull))
                        {
                            tgl = DateTime.Parse(r["tanggal"].ToString()).ToString("yyyy/MM/dd HH:mm:ss");
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = tgl.ToString();
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;
            }

            return msg;
        }
        /// <summary>
        /// Returns in Keterangan the signed amount of the deposit linked to an order number. A
        /// deposit with posisi -1 and jumlah 75 gives "-75", and no linked deposit gives "0".
        /// </summary>
        public Pesan HitungDepositPelangganOrder(string NomorOrder)
        {
            var msg = new Pesan();
            try
            {
                double txtjumlahdeposit = 0;

                var query = @"select d.jumlah * d.posisi as jumlah from deposit d
					where d.refpenjualan = @nomororder";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = query;
                    cmd.Connection = Conn;
                    cmd.Parameters.Add("@nomororder", NomorOrder);

                    using (var r = cmd.ExecuteReader())
                    {
                        // Only the first matching deposit is read; further deposits with the same
                        // refpenjualan are not added.
                        if (r.Read())
                        {
                            txtjumlahdeposit = r["Jumlah"] is DBNull ? 0 : double.Parse(r["Jumlah"].ToString());
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = txtjumlahdeposit.ToString();

                return msg;
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;

                return msg;
            }
        }
        /// <summary>
        /// Saves one supplier deposit through SIMPANDEPOSITSUPPLIER from the first row of Obj. The
        /// code comes from a column named KodePelanggan, and there is no RefPenjualan parameter.
        /// </summary>
        public string SimpanSupplier(DataTable Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "SIMPANDEPOSITSUPPLIER";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Connection = Conn;

                    cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    cmd.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    cmd.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    cmd.Parameters.AddWithValue("Posisi", FbDbType.VarChar).Value = Obj.Rows[0]["Posisi"];
                    cmd.Parameters.AddWithValue("Jumlah", FbDbType.Numeric).Value = Obj.Rows[0]["Jumlah"];
                    cmd.Parameters.AddWithValue("Keterangan", FbDbType.Numeric).Value = Obj.Rows[0]["Keterangan"];
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }
        /// <summary>
        /// Deletes one supplier deposit by the Nomor in the first row of Obj through
        /// HAPUSDEPOSITSUPPLIER.
        /// </summary>
        public string HapusSupplier(DataTable Obj)
        {
            var hasil = string.Empty;
            try
            {
                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = "HAPUSDEPOSITSUPPLIER";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;

        }
        #endregion

        #region Nama
        /// <summary>
        /// Returns the kas name linked to a document number in a named table when that document's
        /// tunai is above zero, and an empty string otherwise. The table must have nomor, kodekas
        /// and tunai columns.
        /// </summary>
        public Pesan GetNama(string nomor, string table)
        {
            var msg = new Pesan();
            try
            {
                var result = "";

                // The table name cannot be bound as a parameter. It is therefore checked against
                // the database's own relation list, and only a name returned by that lookup is
                // placed into the query.
                var namaTabel = GetNamaTabel(table);
                if (namaTabel == string.Empty)
                    throw new Exception("Tabel tidak ditemukan!");

                // The checked name is inserted as the table name. Nomor is unqualified, so it must
                // resolve to a single table in the join.
                string query = $@"
                select kas.nama, {namaTabel}.tunai
                from {namaTabel}
                inner join kas on kas.kode={namaTabel}.kodekas
                where nomor=@nomor;
                ";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandText = query;
                    cmd.Connection = Conn;
                    cmd.Parameters.Add("@nomor", nomor);

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // Column 1 is tunai and column 0 is kas.nama. A null tunai makes
                            // GetDouble throw, which yields an error Pesan.
                            result = r.GetDouble(1) > 0 ? r.GetString(0) : string.Empty;
                        }
                    }
                }

                msg.Status = "Berhasil";
                msg.Keterangan = result.ToString();

                return msg;
            }
            catch (Exception ex)
            {
                msg.Status = "error";
                msg.Keterangan = ex.Message;

                return msg;
            }
        }

        /// <summary>
        /// Returns the trimmed system name of a table or view that equals the trimmed, upper-cased
        /// input, or an empty string when there is none. For example, "  abc " is looked up as
        /// "ABC".
        /// </summary>
        private static string GetNamaTabel(string table)
        {
            using (var cmd = new FbCommand("select trim(rdb$relation_name) from rdb$relations where rdb$relation_name = @nama", Conn))
            {
                // A null table is treated as an empty string, which matches no relation.
                cmd.Parameters.Add("@nama", (table ?? string.Empty).Trim().ToUpper());
                var hasil = cmd.ExecuteScalar();
                // ExecuteScalar returns null when no row matches, and both null and DBNull become
                // an empty string.
                return hasil == null || hasil is DBNull ? string.Empty : hasil.ToString();
            }
        }
        #endregion
    }
}

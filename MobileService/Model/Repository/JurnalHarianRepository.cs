/*
 * Rebuilds a one-day summary of journal amounts in a Firebird database and reports each outcome as
 * a Pesan whose Status is "Berhasil" or "error", not as a thrown exception. ProsesJurnalHarian
 * runs under a static lock. It first calls EnsureProcedureExists on a short-lived connection,
 * which reads the stored procedure's source and recreates it with CREATE OR ALTER when the
 * procedure is absent or lacks the marker text. It then opens a second connection and transaction,
 * runs the procedure through TryProsesJurnalHarian, and commits or rolls back. The async overloads
 * run the same path on the thread pool and can pass the resulting Pesan to an optional callback.
 */
using System;
using System.Data;
using CymeNo.Helper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public class JurnalHarianRepository : IJurnalHarianRepository
    {
        private readonly IDbContextFbird _context;

        /// <summary>
        /// A static lock shared by every instance, so calls to ProsesJurnalHarian in this process
        /// run one at a time and the check-and-recreate of the procedure cannot interleave with
        /// another rebuild.
        /// </summary>
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Used for the existence check and for creation, but the EXECUTE text in
        /// TryProsesJurnalHarian repeats the name as a literal, so both must be changed together.
        /// </summary>
        private const string ProcName = "SP_PROSES_JURNAL_HARIAN_V2";
        /// <summary>
        /// This text also appears in the comment block of the procedure body that CreateProcedure
        /// writes. A stored procedure whose source lacks it is treated as outdated and replaced, so
        /// a change to the body should come with a new marker in both places.
        /// </summary>
        private const string ProcVersionMarker = "ELLEVEL_JURNAL_HARIAN_REBUILD_DAY_V2";

        /// <summary>
        /// IsBerhasil compares Status with this value ignoring case; any other value counts as
        /// failure.
        /// </summary>
        private const string StatusBerhasil = "Berhasil";
        private const string StatusError = "error";

        public JurnalHarianRepository(IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Inside the lock, exceptions are caught and returned as an error Pesan. Only the date
        /// part of tanggal is used, so 15:30 on a given day processes that whole day.
        /// </summary>
        public Pesan ProsesJurnalHarian(DateTime tanggal)
        {
            lock (SyncRoot)
            {
                FbConnection connection = null;
                FbTransaction transaction = null;

                try
                {
                    DateTime tanggalProses = tanggal.Date;
                    string connectionString = DBConnection.ConnectionString();

                    // Preparation runs on its own connection and commits its own transaction
                    // before the rebuild starts, so a failed rebuild does not undo the procedure
                    // creation.
                    Pesan persiapan = EnsureProcedureExists(connectionString);
                    if (!IsBerhasil(persiapan))
                    {
                        return persiapan;
                    }

                    connection = new FbConnection(connectionString);
                    connection.Open();

                    transaction = connection.BeginTransaction();

                    // TryProsesJurnalHarian catches its own exceptions and reports failure only
                    // through the returned Pesan. The rollback here undoes any delete or insert
                    // the procedure already made.
                    Pesan hasilProses = TryProsesJurnalHarian(connection, transaction, tanggalProses);
                    if (!IsBerhasil(hasilProses))
                    {
                        TryRollback(transaction);
                        return hasilProses;
                    }

                    // A commit failure gets its own message prefix so it can be told apart from a
                    // failure while executing.
                    try
                    {
                        transaction.Commit();
                    }
                    catch (Exception commitError)
                    {
                        TryRollback(transaction);
                        return Error("Gagal menyimpan proses jurnal harian. " + GetExceptionMessage(commitError));
                    }

                    // The date is shown as day-month-year separated by dashes. This replaces the
                    // generic text returned by TryProsesJurnalHarian.
                    return Berhasil("Proses jurnal harian tanggal " + tanggalProses.ToString("dd-MM-yyyy") + " berhasil.");
                }
                catch (Exception ex)
                {
                    // transaction is still null if the failure happened before BeginTransaction;
                    // TryRollback returns early on null.
                    TryRollback(transaction);
                    return Error(GetExceptionMessage(ex));
                }
                finally
                {
                    // The transaction is disposed before its connection. Both helpers swallow
                    // their own errors, so the finally block cannot replace the Pesan being
                    // returned.
                    DisposeTransaction(transaction);
                    DisposeConnection(connection);
                }
            }
        }
        /// <summary>
        /// Runs inside the caller's connection and transaction and neither commits nor rolls back;
        /// the caller owns both. It takes no lock and does not call EnsureProcedureExists, so a
        /// direct call relies on the procedure already existing. The null and state checks return
        /// an error before anything is sent to the database.
        /// </summary>
        public Pesan TryProsesJurnalHarian(
            FbConnection connection,
            FbTransaction transaction,
            DateTime tanggal)
        {
            if (connection == null)
            {
                return Error("Koneksi database tidak tersedia.");
            }

            if (transaction == null)
            {
                return Error("Transaksi database tidak tersedia.");
            }

            if (connection.State != ConnectionState.Open)
            {
                return Error("Koneksi database belum terbuka.");
            }

            try
            {
                using (FbCommand cmd = connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "EXECUTE PROCEDURE SP_PROSES_JURNAL_HARIAN_V2 (@PTANGGAL)";

                    // Sent as a Date with the time dropped, so the procedure's window from
                    // PTANGGAL up to one day later starts at midnight.
                    cmd.Parameters
                        .Add("@PTANGGAL", FbDbType.Date)
                        .Value = tanggal.Date;

                    cmd.ExecuteNonQuery();
                }

                return Berhasil("Proses jurnal harian berhasil.");
            }
            catch (Exception ex)
            {
                return Error(GetExceptionMessage(ex));
            }
        }

        /// <summary>
        /// Fire-and-forget: with no callback, the resulting Pesan is discarded.
        /// </summary>
        public void TryProsesJurnalHarianAsync(DateTime tanggal)
        {
            TryProsesJurnalHarianAsync(tanggal, null);
        }

        /// <summary>
        /// Memproses jurnal harian pada background thread.
        /// Parameter onCompleted bersifat opsional.
        /// </summary>
        public void TryProsesJurnalHarianAsync(
            DateTime tanggal,
            Action<Pesan> onCompleted)
        {
            // The default scheduler is named explicitly so the work runs on the thread pool
            // whatever scheduler the caller is on. The method returns at once and gives back no
            // Task, so callers cannot await it.
            System.Threading.Tasks.Task
                .Factory
                .StartNew(
                    delegate
                    {
                        try
                        {
                            // ProsesJurnalHarian already catches its own exceptions; this catch
                            // also covers anything escaping it, such as a failure while taking the
                            // lock.
                            return ProsesJurnalHarian(tanggal.Date);
                        }
                        catch (Exception ex)
                        {
                            return Error(GetExceptionMessage(ex));
                        }
                    },
                    System.Threading.CancellationToken.None,
                    System.Threading.Tasks.TaskCreationOptions.None,
                    System.Threading.Tasks.TaskScheduler.Default)
                .ContinueWith(
                    delegate(System.Threading.Tasks.Task<Pesan> task)
                    {
                        // The continuation has no options, so it runs on every outcome. It turns
                        // cancellation, faults and a null result into an error Pesan, so the
                        // callback always receives a non-null Pesan.
                        Pesan pesan;

                        try
                        {
                            if (task.IsCanceled)
                            {
                                pesan = Error("Proses jurnal harian dibatalkan.");
                            }
                            else if (task.IsFaulted)
                            {
                                // task.Exception is an AggregateException; GetExceptionMessage
                                // flattens it and reports the first inner error.
                                pesan = Error(GetExceptionMessage(task.Exception));
                            }
                            else
                            {
                                pesan = task.Result;

                                if (pesan == null)
                                {
                                    pesan = Error("Proses jurnal harian tidak menghasilkan status.");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            pesan = Error(GetExceptionMessage(ex));
                        }

                        // The callback runs on a thread-pool thread, and anything it throws is
                        // swallowed.
                        if (onCompleted != null)
                        {
                            try
                            {
                                onCompleted(pesan);
                            }
                            catch
                            {
                                // Tidak mengganggu proses karena callback bersifat opsional.
                            }
                        }
                    },
                    System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>
        /// Returns Berhasil only when the procedure is found and its source contains the marker. In
        /// every other case, including a failed check, it goes on to CreateProcedure. Its
        /// connection is opened here and closed in the finally block, so it is never the one used
        /// for the rebuild.
        /// </summary>
        private static Pesan EnsureProcedureExists(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return Error("Connection string database tidak tersedia.");
            }

            FbConnection connection = null;

            try
            {
                connection = new FbConnection(connectionString);
                connection.Open();

                bool sudahAda;
                bool cekBerhasil = ProcedureExists(connection, ProcName, out sudahAda);

                if (cekBerhasil && sudahAda)
                {
                    return Berhasil("Stored procedure jurnal harian tersedia.");
                }

                return CreateProcedure(connection, ProcName);
            }
            catch (Exception ex)
            {
                return Error("Gagal mempersiapkan stored procedure jurnal harian. " + GetExceptionMessage(ex));
            }
            finally
            {
                DisposeConnection(connection);
            }
        }

        /// <summary>
        /// The return value says whether a source row was found. The out value says whether that
        /// source contains ProcVersionMarker. A null or unopened connection gives false for both.
        /// </summary>
        private static bool ProcedureExists(
            FbConnection connection,
            string procedureName,
            out bool isCurrentVersion)
        {
            isCurrentVersion = false;

            if (connection == null)
                return false;

            if (connection.State != ConnectionState.Open)
            {
                return false;
            }
            using (FbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // RDB$PROCEDURE_NAME is a fixed-width padded column, hence the TRIM. ExecuteScalar
                // takes the source column of the first matching row.
                cmd.CommandText = @"
SELECT RDB$PROCEDURE_SOURCE
FROM RDB$PROCEDURES
WHERE TRIM(RDB$PROCEDURE_NAME) = @PN";

                // Unquoted Firebird identifiers are stored in upper case, so the name is
                // upper-cased to match.
                cmd.Parameters
                    .Add("@PN", FbDbType.VarChar)
                    .Value = procedureName.ToUpperInvariant();

                object hasil = cmd.ExecuteScalar();

                // null means no such procedure. DBNull means the procedure exists but has no
                // stored source. Both return false, which leads EnsureProcedureExists to recreate
                // it.
                if (hasil == null || hasil == DBNull.Value)
                {
                    return false;
                }

                string sumberProcedure = Convert.ToString(hasil);

                // The marker is matched ignoring case anywhere in the source text.
                isCurrentVersion =
                    !string.IsNullOrEmpty(sumberProcedure) &&
                    sumberProcedure.IndexOf(
                        ProcVersionMarker,
                        StringComparison.OrdinalIgnoreCase
                    ) >= 0;

                return true;
            }
        }

        /// <summary>
        /// CREATE OR ALTER replaces an existing body or creates a new one, inside a transaction of
        /// its own that is committed right away. The connection stays open for
        /// EnsureProcedureExists to dispose.
        /// </summary>
        private static Pesan CreateProcedure(
            FbConnection connection,
            string procedureName)
        {
            if (connection == null)
            {
                return Error("Koneksi database tidak tersedia.");
            }

            if (connection.State != ConnectionState.Open)
            {
                return Error("Koneksi database belum terbuka.");
            }

            FbTransaction transaction = null;

            try
            {
                transaction = connection.BeginTransaction();

                using (FbCommand cmd = connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    cmd.CommandType = CommandType.Text;

                    // The body first deletes the day's rows whose KODECABANG is empty. It then
                    // inserts one row per KODEAKUN and POSISI, summed over DETAILJURNAL lines
                    // whose JURNAL date falls on that day, with IDs from the generator. Because
                    // every insert writes an empty branch code, rows with other branch codes are
                    // left alone, and rerunning a day over unchanged journals gives the same
                    // totals. For example, amounts of 100, 50 and null for one account and
                    // position give a single row of 150.
                    cmd.CommandText = @"
CREATE OR ALTER PROCEDURE " + procedureName + @" (
    PTANGGAL DATE
)
AS
DECLARE VARIABLE VKODEAKUN CHAR(6);
DECLARE VARIABLE VPOSISI SMALLINT;
DECLARE VARIABLE VJUMLAH NUMERIC(15,2);
DECLARE VARIABLE VID INTEGER;
BEGIN

  /*
     ELLEVEL_JURNAL_HARIAN_REBUILD_DAY_V2

     DETAILJURNALHARIAN = tabel rekap.

     Rule:
       TANGGAL
       + KODEAKUN
       + KODECABANG
       + POSISI
       = satu record.
  */


  /* ================================================
     1. HAPUS REKAP SATU HARI PENUH
     ================================================ */

  DELETE FROM DETAILJURNALHARIAN H
  WHERE
      H.KODECABANG = ''
      AND H.TANGGAL >= :PTANGGAL
      AND H.TANGGAL < DATEADD(1 DAY TO :PTANGGAL);


  /* ================================================
     2. HITUNG ULANG REKAP DARI JURNAL ASLI
     ================================================ */

  FOR
      SELECT
          D.KODEAKUN,
          D.POSISI,
          SUM(COALESCE(D.JUMLAH, 0))
      FROM DETAILJURNAL D
      INNER JOIN JURNAL J
          ON D.REFJURNAL = J.REFJURNAL
      WHERE
          J.TANGGAL >= :PTANGGAL
          AND J.TANGGAL < DATEADD(1 DAY TO :PTANGGAL)
      GROUP BY
          D.KODEAKUN,
          D.POSISI
      INTO
          :VKODEAKUN,
          :VPOSISI,
          :VJUMLAH
  DO
  BEGIN

      VID =
          GEN_ID(
              GEN_DETAILJURNALHARIAN_ID,
              1);

      INSERT INTO DETAILJURNALHARIAN
      (
          ID,
          KODEAKUN,
          KODECABANG,
          TANGGAL,
          POSISI,
          JUMLAH
      )
      VALUES
      (
          :VID,
          :VKODEAKUN,
          '',
          :PTANGGAL,
          :VPOSISI,
          :VJUMLAH
      );

  END

END";

                    cmd.ExecuteNonQuery();
                }

                transaction.Commit();

                return Berhasil("Stored procedure jurnal harian berhasil dibuat atau diperbarui.");
            }
            catch (Exception ex)
            {
                // The rollback is tried only for a failure after BeginTransaction; with a null
                // transaction TryRollback does nothing.
                TryRollback(transaction);
                return Error("Gagal membuat atau memperbarui stored procedure jurnal harian. " + GetExceptionMessage(ex));
            }
            finally
            {
                DisposeTransaction(transaction);
            }
        }

        /// <summary>
        /// Rollback errors, for example on an already finished transaction or a broken connection,
        /// are ignored, so the caller still reports the original error.
        /// </summary>
        private static void TryRollback(FbTransaction transaction)
        {
            if (transaction == null)
                return;

            try
            {
                transaction.Rollback();
            }
            catch
            {
                // Tidak perlu mengganggu alur utama.
            }
        }

        private static void DisposeTransaction(FbTransaction transaction)
        {
            if (transaction == null)
                return;

            try
            {
                transaction.Dispose();
            }
            catch
            {
                // Tidak perlu mengganggu alur utama.
            }
        }

        private static void DisposeConnection(FbConnection connection)
        {
            if (connection == null)
                return;

            try
            {
                // Close is called only when the connection is not already closed; Dispose follows
                // in a separate try, so a failed Close still lets Dispose run.
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            catch
            {
                // Tidak perlu mengganggu alur utama.
            }

            try
            {
                connection.Dispose();
            }
            catch
            {
                // Tidak perlu mengganggu alur utama.
            }
        }

        /// <summary>
        /// A null Pesan counts as failure.
        /// </summary>
        private static bool IsBerhasil(Pesan pesan)
        {
            if (pesan == null)
                return false;

            return string.Equals(
                pesan.Status,
                StatusBerhasil,
                StringComparison.OrdinalIgnoreCase
            );
        }

        private static Pesan Berhasil(string keterangan)
        {
            return new Pesan
            {
                Status = StatusBerhasil,
                Keterangan = keterangan
            };
        }

        /// <summary>
        /// An empty or null text is replaced with a generic message, so Keterangan is never empty
        /// on an error.
        /// </summary>
        private static Pesan Error(string keterangan)
        {
            return new Pesan
            {
                Status = StatusError,
                Keterangan = string.IsNullOrEmpty(keterangan)
                    ? "Terjadi kesalahan."
                    : keterangan
            };
        }

        /// <summary>
        /// An AggregateException is flattened and its first inner exception is examined instead.
        /// The chain is then followed down to the innermost exception, and its message is used
        /// unless it is empty, in which case the outer message is used. For example, an
        /// AggregateException wrapping a database exception that has no inner exception yields that
        /// database exception's message.
        /// </summary>
        private static string GetExceptionMessage(Exception exception)
        {
            if (exception == null)
            {
                return "Detail kesalahan tidak tersedia.";
            }

            AggregateException aggregate = exception as AggregateException;
            if (aggregate != null)
            {
                aggregate = aggregate.Flatten();

                if (aggregate.InnerExceptions.Count > 0)
                {
                    return GetExceptionMessage(aggregate.InnerExceptions[0]);
                }
            }

            Exception current = exception;

            while (current.InnerException != null)
            {
                current = current.InnerException;
            }

            return string.IsNullOrEmpty(current.Message)
                ? exception.Message
                : current.Message;
        }
    }
}

/*
 * Keeps one Firebird connection for the whole process behind a singleton that is created on first
 * use. GetInstance builds the instance the first time, and its private constructor opens the
 * shared connection using ConnectionString. GetConnection reopens that connection whenever it is
 * not open before returning it. ReConnection discards both the connection and the instance and
 * builds them again, and CheckConnection probes the database with a one-row query. Both static
 * fields are shared by every caller, so a caller must not dispose the returned connection.
 */
namespace CymeNo.Helper.Koneksi
{
    using FirebirdSql.Data.FirebirdClient;
    using System;
    using System.Windows.Forms;

    public class DBConnection
    {
        /// <summary>
        /// Shared by all callers; null until the constructor creates it, and cleared again by
        /// ReConnection.
        /// </summary>
        static FbConnection conn;
        static DBConnection dbConn;
        private NLog.ILogger _logger;

        private DBConnection()
        {
            _logger = NLog.LogManager.GetCurrentClassLogger();

            if (conn == null)
            {
                try
                {
                    // If Open fails below, conn stays assigned but closed and the failure is only
                    // logged; GetConnection tries to open it again on its next call.
                    conn = new FbConnection(ConnectionString());
                    conn.Open();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }

        public static DBConnection GetInstance()
        {
            if (dbConn == null)
            {
                dbConn = new DBConnection();
            }
            return dbConn;
        }

        public FbConnection GetConnection()
        {
            // Any exception from Open here propagates to the caller.
            if (conn.State != System.Data.ConnectionState.Open)
            {
                conn.Open();
            }

            return conn;
        }

        public static DBConnection ReConnection()
        {
            // Clearing both fields forces the constructor to create and open a fresh connection.
            conn?.Dispose();
            conn = null;
            dbConn = null;
            if (dbConn == null)
            {
                dbConn = new DBConnection();
            }
            return dbConn;
        }

        public static bool CheckConnection()
        {
            bool isConntected = false;
            try
            {
                var localCon = DBConnection.GetInstance().GetConnection();

                using (FbCommand localCmd = new FbCommand())
                {
                    localCmd.Connection = localCon;
                    // Returns true once the query runs, whether or not barang has a row; any
                    // exception, including a failed open, yields false.
                    localCmd.CommandText = "Select First 1 nama from barang ";
                    localCmd.CommandType = System.Data.CommandType.Text;

                    using (FbDataReader localReader = localCmd.ExecuteReader())
                    {
                        if (localReader.Read())
                        {
                            return true;
                        }
                        return true;
                    }
                }
            }
            catch
            {
                isConntected = false;
            }
            return isConntected;
        }

        public static string ConnectionString()
        {
            try
            {
                var sConnectionString = string.Empty;

                var sFile = "Ellevel.axt";
                var sServer = "";

                if (sServer == string.Empty)
                {
                    if (sFile.ToUpper() == "Ellevel.axt".ToUpper())
                    {
                        // With the values set above, the database is the Ellevel.axt file in the
                        // application's startup folder, reached through a server on localhost with
                        // SQL dialect 3.
                        sConnectionString = " Database=" + Application.StartupPath + "\\Ellevel.axt;user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                    }
                    else
                    {
                        sConnectionString = " Database=" + sFile + ";user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                    }
                }
                else
                {
                    sConnectionString = " Database=" + sServer + ":" + sFile + ";user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                }

                if (!sConnectionString.Equals(string.Empty))
                    return sConnectionString;

                throw new Exception("Koneksi Gagal");

            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }
    }
}

/*
 * Keeps one Firebird connection for the whole process in static fields; a private constructor
 * builds and opens it, and only GetInstance or ReConnection call that constructor. The connection
 * string comes from App.AlamatDatabase and App.IPAddress and takes one of three forms.
 * GetConnectionString rebuilds the same string without opening anything. CheckConnection tests the
 * shared connection with a one-row query, and ReConnection throws the old connection away before
 * building a new one.
 */
using CymeNo.Settings;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Windows.Forms;

namespace KasirCafe.Helper.Koneksi
{
    public class DBConnection
    {
        /// <summary>
        /// Shared by every caller: GetConnection returns this same object each time, and it stays
        /// null until a constructor run creates it.
        /// </summary>
        private static FbConnection conn;
        /// <summary>
        /// The single instance returned by GetInstance; only ReConnection clears it.
        /// </summary>
        private static DBConnection dbConn;

        private DBConnection()
        {
            // Does nothing when a connection already exists, so a second construction keeps the
            // current one.
            if (conn == null)
            {
                try
                {
                    string AlamatDatabase = App.AlamatDatabase;
                    string ipAddress = App.IPAddress;

                    // Cek option local atau zero client
                    if (ipAddress == string.Empty)
                    {
                        // Case-insensitive match, so "ELLEVEL.AXT" also maps to the file beside
                        // the executable.
                        if (AlamatDatabase.ToUpper() == "Ellevel.axt".ToUpper())
                        {
                            string strConn = " Database=" + Application.StartupPath + "\\Ellevel.axt" +
                                             ";user=SYSDBA" +
                                             ";Password=masterkey" +
                                             ";Connection lifetime=0" +
                                             ";Dialect=3" +
                                             ";Server=localhost";
                            conn = new FbConnection(strConn);
                        }
                        else
                        {
                            // Any other local name is passed unchanged as the database path on the
                            // localhost server.
                            string strConn = " Database=" + AlamatDatabase +
                                            ";user=SYSDBA" +
                                            ";Password=masterkey" +
                                            ";Connection lifetime=0" +
                                            ";Dialect=3" +
                                            ";Server=localhost";
                            conn = new FbConnection(strConn);
                        }
                    }
                    else
                    {
                        // With an IP address set, the database becomes "ip:path". For example,
                        // IPAddress "server1" and AlamatDatabase "data.fdb" give
                        // Database=server1:data.fdb, while Server stays localhost.
                        string strConn = " Database=" + ipAddress + ":" + AlamatDatabase +
                                         ";user=SYSDBA" +
                                         ";Password=masterkey" +
                                         ";Connection lifetime=0" +
                                         ";Dialect=3" +
                                         ";Server=localhost";
                        conn = new FbConnection(strConn);
                    }
                    // The connection is opened only here. On failure the catch shows a message and
                    // does not rethrow, so the instance is still created and GetConnection may
                    // return a closed connection, or null if FbConnection itself threw.
                    conn.Open();
                }
                catch (Exception ex)
                {
                    MsgHelper.MsgError("Periksa Koneksi Database Anda!" + Environment.NewLine + "Error : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Creates the instance on the first call. Later calls return it without checking whether
        /// the connection is still open.
        /// </summary>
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
            return conn;
        }

        /// <summary>
        /// Disposes the old connection and clears both statics, so the constructor takes its null
        /// branch and builds a new connection.
        /// </summary>
        public static DBConnection ReConnection()
        {
            conn?.Dispose();
            conn = null;
            dbConn = null;

            if (dbConn == null)
            {
                dbConn = new DBConnection();
            }

            return dbConn;
        }

        /// <summary>
        /// Returns true whenever the query runs, whether or not barang has a row. It returns false
        /// only when building or running the query throws, for example when the shared connection
        /// is null or closed.
        /// </summary>
        public static bool CheckConnection()
        {
            bool terkoneksi = false;
            try
            {
                FbConnection koneksi = DBConnection.GetInstance().GetConnection();
                using (FbCommand Comm = new FbCommand())
                {
                    Comm.Connection = koneksi;
                    Comm.CommandText = "Select First 1 nama from barang ";
                    Comm.CommandType = CommandType.Text;

                    using (FbDataReader dr = Comm.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return true;
                        }
                        else
                            return true;
                    }

                }
            }
            catch
            {
                terkoneksi = false;
            }

            return terkoneksi;
        }

        /// <summary>
        /// Builds the same three connection strings as the constructor but creates and opens
        /// nothing. A change to the string in one place has to be repeated in the other to keep
        /// them in step.
        /// </summary>
        public static string GetConnectionString()
        {
            string AlamatDatabase = App.AlamatDatabase;
            string ipAddress = App.IPAddress;
            // Cek option local atau zero client
            if (ipAddress == string.Empty)
            {
                if (AlamatDatabase.ToUpper() == "Ellevel.axt".ToUpper())
                {
                    string strConn = " Database=" + Application.StartupPath + "\\Ellevel.axt" +
                                     ";user=SYSDBA" +
                                     ";Password=masterkey" +
                                     ";Connection lifetime=0" +
                                     ";Dialect=3" +
                                     ";Server=localhost";
                    return strConn;

                }
                else
                {
                    string strConn = " Database=" + AlamatDatabase +
                                     ";user=SYSDBA" +
                                     ";Password=masterkey" +
                                     ";Connection lifetime=0" +
                                     ";Dialect=3" +
                                     ";Server=localhost";
                    return strConn;

                }
            }
            else
            {
                string strConn = " Database=" + ipAddress + ":" + AlamatDatabase +
                                 ";user=SYSDBA" +
                                 ";Password=masterkey" +
                                 ";Connection lifetime=0" +
                                 ";Dialect=3" +
                                 ";Server=localhost";
                return strConn;
            }
        }
    }
}

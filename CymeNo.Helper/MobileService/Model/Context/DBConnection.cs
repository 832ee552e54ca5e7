/*
 * Builds a Firebird connection string from App.AlamatDatabase and App.IPAddress, and keeps one
 * opened FbConnection behind a lazily created static DBConnection. GetInstance creates and caches
 * that instance. GetConnection hands out the shared connection, and ReConnection swaps in a
 * freshly opened instance. ConnectionString rebuilds the same string without opening anything, so
 * its branches must match the constructor's.
 */
using System;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using CymeNo.Settings;
using Newtonsoft.Json.Linq;
using MySql.Data.MySqlClient;

namespace MobileService.Model.Context
{
    public class DBConnection
    {
        private static DBConnection dbConn;
        private FbConnection conn = null;

        /// <summary>
        /// Private, and the connection is opened here, so instances come only through GetInstance
        /// and ReConnection.
        /// </summary>
        private DBConnection()
        {
            if (conn == null)
            {
                try
                {
                    string alamatDatabase = App.AlamatDatabase;
                    string ipAddress = App.IPAddress;
                    // Only an exactly empty IPAddress picks a local database; any other value,
                    // including null, takes the host:path branch.
                    if (ipAddress == string.Empty)
                    {
                        // Matched case-insensitively, so "ELLEVEL.AXT" also matches; the file is
                        // then taken from Application.StartupPath, not from the given value.
                        if (alamatDatabase.ToUpper() == "Ellevel.axt".ToUpper())
                        {
                            string connString = " Database=" + Application.StartupPath +
                                                          "\\Ellevel.axt;user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                            conn = new FbConnection(connString);
                        }
                        else
                        {
                            string connString = " Database=" + alamatDatabase +
                                                          ";user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                            conn = new FbConnection(connString);
                        }
                    }
                    else
                    {
                        // For example, IPAddress "srv" and AlamatDatabase "C:\db\a.fdb" give
                        // Database=srv:C:\db\a.fdb.
                        string connString = " Database=" + ipAddress + ":" + alamatDatabase +
                                                      ";user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                        conn = new FbConnection(connString);
                    }
                    conn.Open();
                }
                catch (Exception)
                {
                    // Any failure lands here, including a null AlamatDatabase reaching ToUpper.
                    // Environment.Exit(1) ends the process, so a DBConnection with an unopened
                    // connection is not returned.
                    MessageBox.Show("Database tidak ditemukan!");
                    Application.Exit();
                    Environment.Exit(1);
                }
            }
        }
        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards, so all
        /// callers share one FbConnection.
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
        /// Builds a new, newly opened instance; callers that kept the earlier FbConnection from
        /// GetConnection still hold that older object.
        /// </summary>
        public static DBConnection ReConnection()
        {
            dbConn = null;
            if (dbConn == null)
            {
                dbConn = new DBConnection();
            }

            return dbConn;
        }
        /// <summary>
        /// Gives the constructor's string without opening a connection; failures are rethrown as a
        /// plain Exception carrying only the original message.
        /// </summary>
        public static string ConnectionString()
        {
            try
            {
                string CONNSTRING = string.Empty;
                
                string alamatDatabase = App.AlamatDatabase;
                string ipAddress = App.IPAddress;
                if (ipAddress == string.Empty)
                {
                    if (alamatDatabase.ToUpper() == "Ellevel.axt".ToUpper())
                    {
                        CONNSTRING = " Database=" + Application.StartupPath +
                                                      "\\Ellevel.axt;user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                    }
                    else
                    {
                        CONNSTRING = " Database=" + alamatDatabase +
                                                      ";user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                    }
                }
                else
                {
                    CONNSTRING = " Database=" + ipAddress + ":" + alamatDatabase +
                                                  ";user=SYSDBA;Password=masterkey;Connection lifetime=0;Dialect=3;Server=localhost";
                }

                if (CONNSTRING != string.Empty)
                    return CONNSTRING;
                else
                    throw new Exception("Koneksi Gagal");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
    public class DbMySqlConnection
    {
        private static DbMySqlConnection dbConn;
        private MySqlConnection conn = null;

        private DbMySqlConnection(bool statusKoneksi)
        {
        }
        /// <summary>
        /// Replaces the cached static with a new instance on every call.
        /// </summary>
        public static DbMySqlConnection GetInstance(bool koneksi)
        {
            dbConn = new DbMySqlConnection(koneksi);
            return dbConn;
        }
        public MySqlConnection GetConnection()
        {
            return conn;
        }

    }
}

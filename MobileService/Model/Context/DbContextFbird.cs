using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Dapper;
using Dapper.Contrib.Extensions;
using CymeNo.Settings;

namespace MobileService.Model.Context
{
    public class DbContextFbird : IDisposable, IDbContextFbird
    {
        private IDbConnection _conn;
        private IDbTransaction _transaction;

        private readonly string _providerName;
        private readonly string _connectionString;
        private readonly string _databaseFile;

        public DbContextFbird()
        {
            string currentDirectory = Application.StartupPath;

            // Memeriksa apakah file DB .axt ada
            if (File.Exists(Path.Combine(currentDirectory, "Ellevel.axt")))
            {
                _providerName = "FirebirdSql.Data.FirebirdClient;";
                _databaseFile = Path.Combine(currentDirectory, "Ellevel.axt");

                // Mendeklarasikan connection string yang akan digunakan
                _connectionString = " Database=" + _databaseFile + ";user=SYSDBA;Password=masterkey;Dialect=3;Server=localhost";

                // Membuka koneksi ke database jika belum ada koneksi
                if (_conn == null)
                {
                    _conn = GetOpenConnection(_providerName, _connectionString);
                }
            }
            else
            {
                MessageBox.Show("Database tidak ditemukan!");
                Application.Exit();
            }
        }

        /// <summary>
        /// Mendapatkan dan membuka koneksi database berdasarkan provider dan connection string
        /// </summary>
        /// <param name="providerName">Nama provider</param>
        /// <param name="connectionString">Connection String</param>
        /// <returns>IDbConnection</returns>
        private IDbConnection GetOpenConnection(string providerName, string connectionString)
        {
            DbConnection connection = null;

            try
            {
                connection = new FbConnection(_connectionString);
                connection.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

                if (connection != null)
                    connection.Dispose();
                connection = null;
            }

            return connection;
        }

        /// <summary>
        /// Cek apakah koneksi terbuka
        /// </summary>
        /// <returns></returns>
        public bool IsOpenConnection()
        {
            bool _result = false;

            try
            {
                using (IDbConnection _conn = GetOpenConnection(_providerName, _connectionString))
                {
                    _result = _conn.State == ConnectionState.Open;
                }
            }
            catch {}

            return _result;
        }

        /// <summary>
        /// Mendapatkan koneksi ke database yang telah terbuka
        /// </summary>
        public IDbConnection Conn
        {
            get
            {
                var _existingConn = _conn ?? (_conn = GetOpenConnection(_providerName, _connectionString));

                return _existingConn;
            }
        }

        public IDbTransaction Transaction
        {
            get
            {
                return _transaction;
            }
        }

        // Memulai proses transaksi  dengan mendeklarasikan IsolationLevel pada parameter
        // Pilihan IsolationLevel:
        // ReadCommitted: Data yang di tampilkan adalah data yang sudah di lakukan update/save saja
        // ReadUncommitted : Data yang di tampilkan meskipun belum dilakukan update/save
        // Serializable : Metode / fungsi untuk proses transaksi lainnya akan di tunda
        // ReadCommitted adalah default method yang di gunakan
        public void BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            if (_transaction == null)
                _transaction = _conn.BeginTransaction(isolationLevel);
        }

        public void Commit()
        {
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction = null;
            }
        }

        public void Rollback()
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction = null;
            }
        }

        /// <summary>
        /// Mendapatkan jumlah halaman dari query yang diberikan
        /// </summary>
        /// <param name="sql">Query untuk mendapatkan jumlah total item</param>
        /// <param name="pageSize">Ukuran halaman</param>
        /// <param name="param">Parameter untuk query</param>
        /// <returns>Jumlah halaman</returns>
        public int GetPagesCount(string sql, int pageSize, object param = null)
        {
            int pageCount = 0;

            try
            {
                int totalCount = _conn.QuerySingleOrDefault<int>(sql, param);
                pageCount = (int)Math.Ceiling((decimal)totalCount / (decimal)pageSize);
            }
            catch (Exception) { throw; }

            return pageCount;
        }

        /// <summary>
        /// Disposes the connection and transaction objects gracefully.
        /// </summary>
        public void Dispose()
        {
            if (_conn != null)
            {
                try
                {
                    if (_conn.State != ConnectionState.Closed)
                    {
                        if (_transaction != null)
                            _transaction.Rollback();

                        _conn.Close();
                    }
                }
                finally
                {
                    _conn.Dispose();
                }
            }

            // Supress finalization because all the cleanup has been performed.
            GC.SuppressFinalize(this);
        }
    }
}

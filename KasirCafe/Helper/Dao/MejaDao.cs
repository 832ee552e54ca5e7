/*
 * Reads and edits dining tables and their links to sales orders in a Firebird database. List
 * queries fill DataTables through adapters, while the single-value lookups read only the first row
 * a reader returns. Simpan picks an insert, update or delete from the BaseTUHL value it is given,
 * and SimpanGantiMeja moves an order's link from one table to another. Name and ID matches are
 * made case-insensitive by upper-casing both the column and the argument.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// Static data access for the MEJA and ORDERMEJA tables, all through the shared connection in
    /// MainProgram.Conn, which must already be open for the command methods.
    /// </summary>
    public class MejaDao
    {
        /// <summary>
        /// Returns tables whose STATUS equals status (true as 1, false as 0) and whose name
        /// contains Nama anywhere, sorted by name. For example, Nama "a1" becomes the pattern
        /// "%A1%", which matches "MEJA A1". A null Nama throws at ToUpper before any query runs.
        /// </summary>
        public static DataTable GetDataMeja(string Nama, bool status)
        {
            var dt = new DataTable();
            int stmeja = status ? 1 : 0;
            string sql = null;
            try
            {
                sql = @"SELECT MEJA.ID, MEJA.NAMA, MEJA.STATUS FROM MEJA
                WHERE MEJA.STATUS = @STATUS 
                AND UPPER(MEJA.NAMA) LIKE @NAMA 
                ORDER BY NAMA ";

                using (var MyAdapter = new FbDataAdapter(sql, MainProgram.Conn))
                {
                    MyAdapter.SelectCommand.CommandType = CommandType.Text;
                    MyAdapter.SelectCommand.Parameters.AddWithValue("@STATUS", stmeja);
                    MyAdapter.SelectCommand.Parameters.AddWithValue("@NAMA", "%" + Nama.ToUpper() + "%");
                    MyAdapter.Fill(dt);
                }
                return dt;
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Lists one table's orders with statusorder 1 on the calendar day of date, joined with the
        /// table name and the order's holder, total, number and ketorang.
        /// </summary>
        public static DataTable GetDataOrderMeja(DateTime date, string IDMeja)
        {
            var dt = new DataTable();
            string sql = null;
            try
            {
                sql = @"select om.idmeja, m.nama as namameja, op.atasnama, op.totalharga, op.tanggal, op.nomor, op.ketorang from ordermeja om
                inner join meja m on (m.id=om.idmeja)
                inner join orderpenjualan op on (op.nomor=om.nomororder)
                where op.tanggal between @AWAL and @AKHIR and op.statusorder=1 and om.idmeja=@IDMEJA ";

                using (var MyAdapter = new FbDataAdapter(sql, MainProgram.Conn))
                {
                    MyAdapter.SelectCommand.CommandType = CommandType.Text;
                    MyAdapter.SelectCommand.Parameters.AddWithValue("@AWAL", date.Date);
                    // The upper bound is the last whole second of the same day, so an input time
                    // of 14:20 gives bounds of 00:00:00 and 23:59:59. A timestamp with fractional
                    // seconds after 23:59:59 falls outside the range.
                    MyAdapter.SelectCommand.Parameters.AddWithValue("@AKHIR", date.Date.AddDays(1).AddSeconds(-1));
                    MyAdapter.SelectCommand.Parameters.AddWithValue("@IDMEJA", IDMeja);
                    MyAdapter.Fill(dt);
                }
                return dt;
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Any perintah other than Tambah, Ubah or Hapus does nothing. Tambah ignores ID and Status
        /// and always stores STATUS 1.
        /// </summary>
        public static void Simpan(string ID, string Nama, string Status, BaseTUHL perintah)
        {
            if (perintah == BaseTUHL.Tambah)
            {
                using (FbCommand myCommand = MainProgram.Conn.CreateCommand())
                {
                    myCommand.CommandText = @"INSERT INTO MEJA (NAMA, STATUS) VALUES (@NAMA, @STATUS); ";
                    myCommand.CommandType = CommandType.Text;
                    // FbDbType.Char is passed as the parameter's initial value and is then
                    // overwritten by the Value assignment on the same line.
                    myCommand.Parameters.AddWithValue("@NAMA", FbDbType.Char).Value = Nama;
                    myCommand.Parameters.AddWithValue("@STATUS", FbDbType.Char).Value = 1;
                    myCommand.ExecuteNonQuery();
                }
            }
            else if (perintah == BaseTUHL.Ubah)
            {
                using (FbCommand MyCommand = MainProgram.Conn.CreateCommand())
                {
                    MyCommand.CommandText = @"UPDATE MEJA
                                        SET NAMA = @NAMA,
                                            STATUS = @STATUS
                                        WHERE(ID = @ID);
                    ";
                    MyCommand.CommandType = CommandType.Text;
                    MyCommand.Parameters.AddWithValue("@NAMA", FbDbType.Char).Value = Nama;
                    MyCommand.Parameters.AddWithValue("@STATUS", FbDbType.Char).Value = Status;
                    MyCommand.Parameters.AddWithValue("@ID", FbDbType.Char).Value = ID;
                    MyCommand.ExecuteNonQuery();
                }
            }
            else if (perintah == BaseTUHL.Hapus)
            {
                using (FbCommand MyCommand = MainProgram.Conn.CreateCommand())
                {
                    // The row is deleted whether or not ORDERMEJA still refers to it.
                    // GetCekMejaDipakai reports whether such a reference exists.
                    MyCommand.CommandText = @" DELETE FROM MEJA WHERE (ID = @ID);";
                    MyCommand.CommandType = CommandType.Text;
                    MyCommand.Parameters.AddWithValue("@ID", FbDbType.Char).Value = ID;
                    MyCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Only the link that matches both the order number and the old table ID is changed, so
        /// other tables linked to the same order stay as they are. If no row matches, nothing
        /// changes and no error is raised.
        /// </summary>
        public static void SimpanGantiMeja(string ID, string Nomor, int IDGanti)
        {
            using (FbCommand MyCommand = MainProgram.Conn.CreateCommand())
            {
                MyCommand.CommandText = @"
                UPDATE ORDERMEJA
                SET IDMEJA = @IDGANTI
                WHERE (NOMORORDER = @NOMOR) AND (IDMEJA = @ID);
                ";
                MyCommand.CommandType = CommandType.Text;
                MyCommand.Parameters.AddWithValue("@IDGANTI", IDGanti);
                MyCommand.Parameters.AddWithValue("@NOMOR", Nomor);
                MyCommand.Parameters.AddWithValue("@ID", ID);
                MyCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns 0 when no table matches or STATUS is null. int.Parse throws if the stored value
        /// is not an integer. Only the first matching row is read.
        /// </summary>
        public static int GetStatusMeja(string ID)
        {
            int result = 0;
            string sql = "select STATUS from meja where upper(ID)=@ID ";
            using (FbCommand MyCommand = new FbCommand(sql, MainProgram.Conn))
            {
                MyCommand.Parameters.AddWithValue("@ID", ID.ToUpper());
                using (FbDataReader dr = MyCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        result = dr["STATUS"] is DBNull ? 0 : int.Parse(dr["STATUS"].ToString());
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True when the first ORDERMEJA row for this table has a non-null order number. Orders are
        /// not filtered by date or status, so an order of any state counts as using the table.
        /// </summary>
        public static bool GetCekMejaDipakai(string ID)
        {
            bool result = false;
            string sql = "select NOMORORDER from ORDERMEJA where upper(IDMEJA)=@IDMEJA ";
            using (FbCommand MyCommand = new FbCommand(sql, MainProgram.Conn))
            {
                MyCommand.Parameters.AddWithValue("@IDMEJA", ID.ToUpper());
                using (FbDataReader dr = MyCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        result = dr["NOMORORDER"] is DBNull ? false : true;
                    }
                    else
                    { result = false; }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 when no name matches or ID is null. With no ORDER BY, which row comes first
        /// when several tables share a name is not fixed.
        /// </summary>
        public static int GetIDMeja(string NAMA)
        {
            int result = 0;
            string sql = "select ID from meja where upper(NAMA)=@NAMA ";
            using (FbCommand MyCommand = new FbCommand(sql, MainProgram.Conn))
            {
                MyCommand.Parameters.AddWithValue("@NAMA", NAMA.ToUpper());
                using (FbDataReader dr = MyCommand.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        result = dr["ID"] is DBNull ? 0 : int.Parse(dr["ID"].ToString());
                    }
                }
            }
            return result;
        }
    }
}

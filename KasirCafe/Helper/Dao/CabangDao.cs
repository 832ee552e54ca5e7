/*
 * Translates between a branch's name and its code in the Cabang table. Each lookup trims and
 * upper-cases its argument, doubles single quotes for the SQL literal, and compares against
 * upper() of the column, so letter case does not matter; neither method accepts a null argument,
 * since Trim is called on it.
 */
using FirebirdSql.Data.FirebirdClient;
using System;

namespace KasirCafe.Helper.Dao{
    public class CabangDao{
        /// <summary>
        /// Returns the Kode whose Nama matches. Example: " pusat " is sent as 'PUSAT', and a name
        /// such as Kota'Baru is sent as 'KOTA''BARU'.
        /// </summary>
        public static string GetKodeCabang(string NamaCabang){
            string _Result = string.Empty;
            using (var cmd = new FbCommand()){
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "Select Kode From Cabang Where upper(Nama) = '" + NamaCabang.Trim().ToUpper().Replace("'", "''") + "'";
                using (FbDataReader reader = cmd.ExecuteReader()){
                    if (reader.Read()){
                        _Result = reader["Kode"] is DBNull ? string.Empty : reader["Kode"].ToString();
                    }
                }
            }
            // A missing row and a null or empty Kode both end here as an exception, so callers
            // never receive an empty code.
            if (_Result == string.Empty)
                throw new Exception("Kode Cabang tidak ditemukan!");
            return _Result;
        }

        /// <summary>
        /// Does the reverse lookup, code to name, and likewise throws instead of returning an empty
        /// name.
        /// </summary>
        public static string GetNamaCabang(string KodeCabang){
            string _Result = string.Empty;
            using (var cmd = new FbCommand()){
                cmd.Connection = MainProgram.Conn;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "Select Nama From Cabang Where upper(kode) = '" + KodeCabang.Trim().ToUpper().Replace("'", "''") + "'";
                using (FbDataReader reader = cmd.ExecuteReader()){
                    if (reader.Read()){
                        _Result = reader["Nama"] is DBNull ? string.Empty : reader["Nama"].ToString();
                    }
                }
            }
            if (_Result == string.Empty)
                throw new Exception("Nama Cabang tidak ditemukan!");
            return _Result;
        }
    }
}

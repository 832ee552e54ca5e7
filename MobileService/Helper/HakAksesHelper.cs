/*
 * Checks a dashboard login against the Muser table. The trimmed password is encrypted by an
 * external helper and compared with the stored Pass, and the user must also have status 1 and
 * aksesdashboard set to "1".
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using System;

namespace MobileService.Helper
{
    public class HakAksesHelper
    {
        private static FbConnection Conn
        {
            get
            {
                return DBConnection.GetInstance().GetConnection();
            }
        }

        public static bool Login(string Username, string Password)
        {
            bool IsSuccess = false;

            // Trim password and encrypt it
            var trimmPassword = Password.Trim();
            var passwordEncrypted = CymeNo.Helper.EncryptorHelper.Encrypt(trimmPassword, true);

            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = Conn;
                cmd.CommandText = "select aksesdashboard from Muser where muser.KodeUser=@KodeUser and Pass = @Pass and muser.status=1 ";
                // A null Username is bound as an empty string, but a null Password has already
                // thrown at Trim.
                cmd.Parameters.AddWithValue("@KodeUser", Username ?? string.Empty);
                cmd.Parameters.AddWithValue("@Pass", passwordEncrypted ?? string.Empty);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // Only the first matching row is read; no row, or any value other than
                        // "1", leaves the result false.
                        IsSuccess = dr["aksesdashboard"].ToString() == "1" ? true : false;
                    }
                }
            }

            return IsSuccess;
        }
    }
}

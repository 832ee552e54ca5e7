using FirebirdSql.Data.FirebirdClient;

namespace KasirCafe.Helper
{
    public class CekNamaHelper
    {
        /// <summary>
        /// True when another row of the table already has this name (users: this KODEUSER);
        /// namaUbah is the row's own name while it is edited. Items, services and packages are
        /// compared within their STATUS only.
        /// </summary>
        public static bool CekNama(string namaTabel, string nama, string namaUbah, BaseStatusJBarang status)
        {
            string kolom = status == BaseStatusJBarang.Muser ? "KODEUSER" : "NAMA";
            string sql = "SELECT FIRST 1 " + kolom + " FROM " + namaTabel.ToUpper() + " WHERE UPPER(" + kolom + ") = @NAMA AND UPPER(" + kolom + ") <> @NAMAUBAH";
            if (status == BaseStatusJBarang.Barang || status == BaseStatusJBarang.Jasa || status == BaseStatusJBarang.Paket)
                sql += " AND STATUS = " + (int)status;
            using (FbCommand cmd = new FbCommand(sql, MainProgram.Conn))
            {
                cmd.Parameters.AddWithValue("@NAMA", (nama ?? string.Empty).ToUpper());
                cmd.Parameters.AddWithValue("@NAMAUBAH", (namaUbah ?? string.Empty).ToUpper());
                using (FbDataReader dr = cmd.ExecuteReader()) return dr.Read();
            }
        }
    }
}

using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper.Model;

namespace KasirCafe.Helper
{
    /// <summary>
    /// The menu lists and item prices of the café screen. Menu categories are the MERKBARANG rows
    /// with STATUS 3 (the printer groups); STATUSBARANG 1 is an item, 2 a service.
    /// </summary>
    public class BarangHelper
    {
        private const string SQLMenu = "SELECT KODE, NAMA, NAMAJENIS, HARGAJUAL1, PAJAKPERSEN, STATUSPAJAK, STATUSFAVORIT, FOTO FROM BARANG WHERE STATUSAKTIF = 1 AND STATUSJUAL = 1 AND UPPER(NAMA) LIKE @CARI";

        /// <summary>
        /// Each query opens its own (pooled) connection: the menu lists are read by MainForm's
        /// background worker while the form goes on using the shared MainProgram.Conn.
        /// </summary>
        private static DataTable Query(string sql, params FbParameter[] parameters)
        {
            using (FbConnection conn = new FbConnection(MainProgram.Conn.ConnectionString))
            using (FbCommand cmd = new FbCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                using (FbDataAdapter da = new FbDataAdapter(cmd)) da.Fill(dt);
                return dt;
            }
        }

        private static FbParameter Cari(string text)
        {
            return new FbParameter("@CARI", "%" + (text ?? string.Empty).ToUpper() + "%");
        }

        public static DataTable GetKategoriMenuAll()
        {
            return Query("SELECT ID, NAMA FROM MERKBARANG WHERE STATUS = 3 ORDER BY NAMA");
        }

        public static DataTable GetMenuAll(string cari)
        {
            return Query(SQLMenu + " ORDER BY NAMA", Cari(cari));
        }

        public static DataTable GetFavorit(string cari)
        {
            return Query(SQLMenu + " AND STATUSFAVORIT = 1 ORDER BY NAMA", Cari(cari));
        }

        public static DataTable GetBarangJasa(string cari, string statusBarang)
        {
            return Query(SQLMenu + " AND STATUSBARANG = @STATUS ORDER BY NAMA", Cari(cari), new FbParameter("@STATUS", int.Parse(statusBarang)));
        }

        public static DataTable GetKategori(string cari, string idKategori)
        {
            return Query(SQLMenu + " AND IDMERK = @ID ORDER BY NAMA", Cari(cari), new FbParameter("@ID", int.Parse(idKategori)));
        }

        /// <summary>
        /// The item's price for this customer type and quantity: a customer-type price, else a
        /// quantity price, else HARGAJUAL1. Null when no active item has this code.
        /// </summary>
        public static BarangCafe GetBarangCafe(string kodeBarang, int idJenisPelanggan, double qty)
        {
            DataTable dt = Query("SELECT KODE, NAMA, HARGAJUAL1, DISKONPERSEN, PAJAKPERSEN, STATUSPAJAK, IDSATUAN FROM BARANG WHERE KODE = @KODE AND STATUSAKTIF = 1",
                new FbParameter("@KODE", kodeBarang));
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];

            double hargaJual = Convert.ToDouble(r["HARGAJUAL1"]);
            DataTable harga = Query("SELECT FIRST 1 HARGAJUAL FROM DETAILHARGAPELANGGAN WHERE KODEBARANG = @KODE AND IDJENISPELANGGAN = @ID",
                new FbParameter("@KODE", kodeBarang), new FbParameter("@ID", idJenisPelanggan));
            if (harga.Rows.Count == 0)
                harga = Query("SELECT FIRST 1 HARGAJUAL FROM DETAILHGJUMLAHJUAL WHERE KODEBARANG = @KODE AND @QTY BETWEEN NILAIAWAL AND NILAIAKHIR + 0.999",
                    new FbParameter("@KODE", kodeBarang), new FbParameter("@QTY", qty));
            if (harga.Rows.Count > 0) hargaJual = Convert.ToDouble(harga.Rows[0]["HARGAJUAL"]);

            double diskonPersen = r["DISKONPERSEN"] is DBNull ? 0 : Convert.ToDouble(r["DISKONPERSEN"]);
            double pajakPersen = r["STATUSPAJAK"].ToString() == "1" && !(r["PAJAKPERSEN"] is DBNull) ? Convert.ToDouble(r["PAJAKPERSEN"]) : 0;
            return new BarangCafe
            {
                KodeBarang = r["KODE"].ToString(),
                Nama = r["NAMA"].ToString(),
                HargaJual = hargaJual,
                DiskonPersen = diskonPersen,
                DiskonRp = Math.Round(hargaJual * diskonPersen / 100),
                PajakPersen = pajakPersen,
                PajakRP = Math.Round(hargaJual * pajakPersen / 100),
                IDSatuan = r["IDSATUAN"] is DBNull ? 0 : Convert.ToInt32(r["IDSATUAN"])
            };
        }

        /// <summary>
        /// The unit of a barcode (or item code); 0 when nothing matches.
        /// </summary>
        public static int GetIDSatuan(string barcode)
        {
            DataTable dt = Query("SELECT FIRST 1 IDSATUAN FROM DETAILBARCODE WHERE UPPER(BARCODE) = @B", new FbParameter("@B", (barcode ?? string.Empty).ToUpper()));
            if (dt.Rows.Count == 0)
                dt = Query("SELECT FIRST 1 IDSATUAN FROM BARANG WHERE KODE = @B OR UPPER(BARCODE) = @B", new FbParameter("@B", (barcode ?? string.Empty).ToUpper()));
            return dt.Rows.Count == 0 || dt.Rows[0][0] is DBNull ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// True when the item is active, so a transaction with it may be changed.
        /// </summary>
        public static bool GetCekBarangNonAktifTransaksi(string kodeBarang)
        {
            DataTable dt = Query("SELECT STATUSAKTIF FROM BARANG WHERE KODE = @KODE", new FbParameter("@KODE", kodeBarang));
            return dt.Rows.Count > 0 && dt.Rows[0][0].ToString() == "1";
        }
    }
}

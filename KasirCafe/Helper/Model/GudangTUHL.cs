/*
 * Warehouse row with a numeric sequence number followed by code, name, address and note; unlike
 * GudangObj it has no active status.
 */
namespace KasirCafe.Helper.Model
{
    public class GudangTUHL
    {
        /// <summary>
        /// No is an int and reads 0 until it is set.
        /// </summary>
        private int b_No;
        private string b_Kode;
        private string b_Nama;
        private string b_Alamat;
        private string b_Keterangan;

        public GudangTUHL()
        { }
        public int No { get { return b_No; } set { b_No = value; } }
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string Alamat { get { return b_Alamat; } set { b_Alamat = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
    }
}

/*
 * Warehouse record with code, name, address, note and active status, all strings. The accessors
 * store and return them without checks.
 */
namespace KasirCafe.Helper.Model
{
    public class GudangObj
    {
        private string b_Kode;
        private string b_Nama;
        private string b_Alamat;
        private string b_Keterangan;
        /// <summary>
        /// The active status is a string here, while BarangDT keeps its StatusAktif as an int.
        /// </summary>
        private string b_StatusAktif;

        public GudangObj()
        { }
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string Alamat { get { return b_Alamat; } set { b_Alamat = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string StatusAktif { get { return b_StatusAktif; } set { b_StatusAktif = value; } }
    }
}

/*
 * Mutable holder that declares all private fields first, with each property below reading and
 * writing its own field; a new object has null strings and SaldoPiutang 0.
 */
namespace MobileService.Model.Entity
{
    public class PelangganDT
    {
        /// <summary>
        /// Kode through Keterangan follow the same names and order as NumberCellPelanggan entries 1
        /// to 10; KodeSales has no entry there, and no No property exists for index 0.
        /// </summary>
        private string b_Kode;
        private string b_NomorKartu;
        private string b_Nama;
        private string b_Alamat;
        private string b_NamaKota;
        private string b_KodePos;
        private string b_Telp;
        private double b_SaldoPiutang;
        private string b_JenisPelanggan;
        private string b_Keterangan;
        private string b_KodeSales;


        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }
        public string NomorKartu
        {
            get { return b_NomorKartu; }
            set { b_NomorKartu = value; }
        }
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        public string Alamat
        {
            get { return b_Alamat; }
            set { b_Alamat = value; }
        }
        public string NamaKota
        {
            get { return b_NamaKota; }
            set { b_NamaKota = value; }
        }
        public string KodePos
        {
            get { return b_KodePos; }
            set { b_KodePos = value; }
        }
        public string Telp
        {
            get { return b_Telp; }
            set { b_Telp = value; }
        }
        /// <summary>
        /// SaldoPiutang is the only non-string value; as a double it is not rounded here, so a sum
        /// such as 0.1 + 0.2 stored here reads 0.30000000000000004.
        /// </summary>
        public double SaldoPiutang
        {
            get { return b_SaldoPiutang; }
            set { b_SaldoPiutang = value; }
        }
        public string JenisPelanggan
        {
            get { return b_JenisPelanggan; }
            set { b_JenisPelanggan = value; }
        }
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }
        public string KodeSales
        {
            get { return b_KodeSales; }
            set { b_KodeSales = value; }
        }
    }
}

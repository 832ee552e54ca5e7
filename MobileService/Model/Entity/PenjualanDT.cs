/*
 * Declares PenjualanDT, an item record of private b_ fields behind get/set properties with an
 * empty constructor. Jumlah, HargaJual, DiskonPersen, DiskonRp, JumlahHarga, PajakRp, PajakPersen
 * and Berat are strings, and the five flags are bools that start false. Its one auto-property,
 * StatusHargaJualPelanggan, is declared among the fields and starts at 1 rather than 0.
 */
namespace MobileService.Model.Entity
{
    public class PenjualanDT
    {
        #region Declare

        private string b_Kode;
        private string b_NamaBarang;
        private string b_Satuan;
        private string b_Jumlah;
        private string b_HargaJual;
        private string b_DiskonPersen;
        private string b_DiskonRp;
        /// <summary>
        /// Stored text, not computed from Jumlah, HargaJual or the discount fields.
        /// </summary>
        private string b_JumlahHarga;
        private string b_Berat;
        private string b_IDSatuan;
        private string b_IDJenisPelanggan;
        private string b_KodePegawai;
        /// <summary>
        /// The class enforces none of its five flags. StatusPajak can be true while PajakRp is
        /// still null, for example, and StatusStokMinus changes nothing here on its own.
        /// </summary>
        private bool b_StsUbahDiskon;
        private bool b_StatusStokMinus;
        private bool b_StatusOpenPrice;
        private string b_PajakRp;
        private string b_PajakPersen;
        private bool b_StatusPajak;
        private bool b_StatusPromo ;
        private string b_KodeDokter;
        /// <summary>
        /// The only member with an initializer, so a new PenjualanDT reads 1 here while every other
        /// member starts at its type default. Code that creates the object and never assigns this
        /// property keeps the 1.
        /// </summary>
        public int StatusHargaJualPelanggan { get; set; } = 1;
        private string b_Serial;
        #endregion

        #region Constructor

        /// <summary>
        /// Sets nothing beyond the initializer above, so every b_ field keeps its default.
        /// </summary>
        public PenjualanDT()
        {
            
        }
        #endregion

        #region Property

        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }

        public string NamaBarang
        {
            get { return b_NamaBarang; }
            set { b_NamaBarang = value; }
        }

        public string Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }

        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }

        public string HargaJual
        {
            get { return b_HargaJual; }
            set { b_HargaJual = value; }
        }

        public string DiskonPersen
        {
            get { return b_DiskonPersen; }
            set { b_DiskonPersen = value; }
        }

        public string DiskonRp
        {
            get { return b_DiskonRp; }
            set { b_DiskonRp = value; }
        }

        public string JumlahHarga
        {
            get { return b_JumlahHarga; }
            set { b_JumlahHarga = value; }
        }

        public string Berat
        {
            get { return b_Berat; }
            set { b_Berat = value; }
        }

        public string IDSatuan
        {
            get { return b_IDSatuan; }
            set { b_IDSatuan = value; }
        }

        public string IDJenisPelanggan
        {
            get { return b_IDJenisPelanggan; }
            set { b_IDJenisPelanggan = value; }
        }

        public string KodePegawai
        {
            get { return b_KodePegawai; }
            set { b_KodePegawai = value; }
        }
        public bool StsUbahDiskon
        {
            get { return b_StsUbahDiskon; }
            set { b_StsUbahDiskon = value; }
        }
        public bool StatusStokMinus
        {
            get { return b_StatusStokMinus; }
            set { b_StatusStokMinus = value; }
        }

        public bool StatusOpenPrice
        {
            get { return b_StatusOpenPrice; }
            set { b_StatusOpenPrice = value; }
        }
        public string PajakRp
        {
            get { return b_PajakRp; }
            set { b_PajakRp = value; }
        }
        public string PajakPersen
        {
            get { return b_PajakPersen; }
            set { b_PajakPersen = value; }
        }
        public bool StatusPajak
        {
            get { return b_StatusPajak; }
            set { b_StatusPajak = value; }
        }
        public bool StatusPromo
        {
            get { return b_StatusPromo; }
            set { b_StatusPromo = value; }
        }
        
        public string KodeDokter
        {
            get { return b_KodeDokter; }
            set { b_KodeDokter = value; }
        }

        public string Serial
        {
            get { return b_Serial; }
            set { b_Serial = value; }
        }
        #endregion
    }
}

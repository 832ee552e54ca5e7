/*
 * A mutable row with the same shape as EViewDetailEmas, except that HargaBeli takes the place of
 * Ongkos; the two types form the two lists of EViewDetailTukarEmas. Each of its nine properties is
 * a plain get/set over a private field. JmlHarga is stored rather than derived from the other
 * figures.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetailPembelianPelanggan
    {
        private int b_No;
        private string b_Nama;
        private double b_BeratAwal;
        private double b_Berat;
        private string b_Satuan;
        private double b_Kadar;
        /// <summary>
        /// HargaJual and HargaBeli sit side by side with no rule between them; a row may carry
        /// both, either or neither, and any that are unset read as 0.
        /// </summary>
        private double b_HargaJual;
        private double b_HargaBeli;
        private double b_JmlHarga;

        public EViewDetailPembelianPelanggan()
        {

        }

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        public double BeratAwal
        {
            get { return b_BeratAwal; }
            set { b_BeratAwal = value; }
        }
        public double Berat
        {
            get { return b_Berat; }
            set { b_Berat = value; }
        }
        public double Kadar
        {
            get { return b_Kadar; }
            set { b_Kadar = value; }
        }
        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }
        public double HargaJual
        {
            get { return b_HargaJual; }
            set { b_HargaJual = value; }
        }
        public double HargaBeli
        {
            get { return b_HargaBeli; }
            set { b_HargaBeli = value; }
        }
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }

    }
}

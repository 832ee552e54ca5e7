/*
 * A mutable row of nine plain get/set properties. No is an int, Nama and Satuan are strings, and
 * the other six are doubles that start at 0. JmlHarga is stored rather than computed from Berat,
 * Kadar, HargaJual or Ongkos, so whatever fills it must make it agree with them.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetailEmas
    {
        private int b_No;
        private string b_Nama;
        private string b_Satuan;
        /// <summary>
        /// BeratAwal and Berat are separate doubles, and nothing ties one to the other, so a row
        /// can hold any pair of values.
        /// </summary>
        private double b_BeratAwal;
        private double b_Berat;
        private double b_Kadar;
        private double b_HargaJual;
        private double b_Ongkos;
        private double b_JmlHarga;

        public EViewDetailEmas()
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
        public double Kadar
        {
            get { return b_Kadar; }
            set { b_Kadar = value; }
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
        public double Ongkos
        {
            get { return b_Ongkos; }
            set { b_Ongkos = value; }
        }
        /// <summary>
        /// JmlHarga keeps whatever was last assigned; changing HargaJual or Ongkos afterwards
        /// leaves it unchanged.
        /// </summary>
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }

    }
}

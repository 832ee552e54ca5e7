/*
 * A mutable row of eight plain get/set properties, with Retur backed by b_JmlRetur and Harga by
 * b_HargaBeli. Nama, Jumlah, Retur and Satuan are strings that stay null until set. Kadar, Harga
 * and JmlHarga are doubles that start at 0 and are not derived from each other.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetailReturPembelian
    {
        private int b_No;
        private string b_Nama;
        private double b_Kadar;
        private string b_Jumlah;
        private string b_JmlRetur;
        private string b_Satuan;
        private double b_HargaBeli;
        private double b_JmlHarga;

        public EViewDetailReturPembelian()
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
        public string Retur
        {
            get { return b_JmlRetur; }
            set { b_JmlRetur = value; }
        }
        /// <summary>
        /// The public name is Harga even though the field is b_HargaBeli, which matches the Harga
        /// name used by EViewDetailRetur.
        /// </summary>
        public double Harga
        {
            get { return b_HargaBeli; }
            set { b_HargaBeli = value; }
        }
        public double Kadar
        {
            get { return b_Kadar; }
            set { b_Kadar = value; }
        }
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }

    }

}

/*
 * A mutable row of seven plain get/set properties. No is an int; Nama, Jumlah and Satuan are
 * strings; Kadar, Harga and JmlHarga are doubles that start at 0. JmlHarga is stored as assigned,
 * not computed from the others.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetailPembelianSupplier
    {
        private int b_No;
        private string b_Nama;
        /// <summary>
        /// Jumlah is a string, so totals over it need parsing, and an unset value is null rather
        /// than "0".
        /// </summary>
        private string b_Jumlah;
        private string b_Satuan;
        private double b_Kadar;
        private double b_Harga;
        private double b_JmlHarga;


        public EViewDetailPembelianSupplier()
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
        public double Harga
        {
            get { return b_Harga; }
            set { b_Harga = value; }
        }
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }

    }
}

/*
 * A mutable row of nine plain get/set properties in which three property names differ from their
 * backing fields: Retur reads b_JmlRetur, Harga reads b_HargaBeli and Persen reads b_DiskonPersen.
 * Nothing is computed, so JmlHarga does not follow Jumlah, Retur or the discount values.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetailRetur
    {
        private int b_No;
        private string b_Nama;
        private string b_Jumlah;
        private string b_JmlRetur;
        private string b_Satuan;
        private double b_HargaBeli;
        private double b_DiskonPersen;
        private double b_DiskonRp;
        private double b_JmlHarga;

        public EViewDetailRetur()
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
        /// <summary>
        /// Retur and Jumlah are both strings, so comparing them as numbers needs parsing; compared
        /// as text, "10" orders before "9".
        /// </summary>
        public string Retur
        {
            get { return b_JmlRetur; }
            set { b_JmlRetur = value; }
        }
        public double Harga
        {
            get { return b_HargaBeli; }
            set { b_HargaBeli = value; }
        }
        public double DiskonRp
        {
            get { return b_DiskonRp; }
            set { b_DiskonRp = value; }
        }
        /// <summary>
        /// Persen and DiskonRp are stored independently, and neither is recalculated from the other
        /// or from Harga.
        /// </summary>
        public double Persen
        {
            get { return b_DiskonPersen; }
            set { b_DiskonPersen = value; }
        }
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }

    }
}

/*
 * A mutable row of nine plain get/set properties with no computation. JmlHarga, DiskonPersen and
 * DiskonRp are each stored as assigned, so setting one does not update another. Nama, Jumlah,
 * Satuan and Keterangan are strings that stay null until set, and the numeric members start at 0.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetailPenjualanMitra
    {
        private int b_No;
        private string b_Nama;
        private string b_Jumlah;
        private string b_Satuan;
        private double b_Harga;
        /// <summary>
        /// DiskonPersen and DiskonRp are independent fields. For example, setting DiskonPersen to
        /// 10 on a Harga of 50000 leaves DiskonRp at 0 unless the caller also sets it to 5000.
        /// </summary>
        private double b_DiskonPersen;
        private double b_DiskonRp;
        private double b_JmlHarga;
        private string b_Keterangan;


        public EViewDetailPenjualanMitra()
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
        public double Harga
        {
            get { return b_Harga; }
            set { b_Harga = value; }
        }
        public double DiskonPersen
        {
            get { return b_DiskonPersen; }
            set { b_DiskonPersen = value; }
        }
        public double DiskonRp
        {
            get { return b_DiskonRp; }
            set { b_DiskonRp = value; }
        }
        public double JmlHarga
        {
            get { return b_JmlHarga; }
            set { b_JmlHarga = value; }
        }
        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

    }
}

/*
 * Mutable holder whose properties each read and write one private field with no logic between
 * them; the doubles start at 0, StatusTransaksi starts false and the strings start null.
 */
namespace MobileService.Model.Entity
{
    public class DTPLSaldoAwal
    {
        private int b_No;
        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }
        private string b_IDPelanggan;
        public string IDPelanggan
        {
            get { return b_IDPelanggan; }
            set { b_IDPelanggan = value; }
        }
        private string b_Nama;
        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        private string b_Alamat;
        public string Alamat
        {
            get { return b_Alamat; }
            set { b_Alamat = value; }
        }
       
        /// <summary>
        /// SaldoAwal and SaldoAwalLama are separate: setting SaldoAwal to 200 leaves SaldoAwalLama
        /// at its earlier value (0 on a new object), so nothing here preserves the prior SaldoAwal
        /// and a caller that needs it in SaldoAwalLama must assign it there.
        /// </summary>
        private double b_SaldoAwal;
        public double SaldoAwal
        {
            get { return b_SaldoAwal; }
            set { b_SaldoAwal = value; }
        }

        private string b_Kode;
        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }
        private bool b_StatusTransaksi;
        public bool StatusTransaksi
        {
            get { return b_StatusTransaksi; }
            set { b_StatusTransaksi = value; }
        }
       

        private double b_SaldoAwalLama;
        public double SaldoAwalLama
        {
            get { return b_SaldoAwalLama; }
            set { b_SaldoAwalLama = value; }
        }
    }
}

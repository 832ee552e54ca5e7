/*
 * Mutable holder for No, KodeUser, KodeCabang, Kode and SaldoAwal; each property maps straight to
 * its own private field, so a new object has null strings and zero numbers.
 */
namespace MobileService.Model.Entity
{
    public class DTSaldoAwalPelanggan
    {
        private int b_No;
        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }
       
        private string b_KodeUser;
        public string KodeUser
        {
            get { return b_KodeUser; }
            set { b_KodeUser = value; }
        }
        private string b_KodeCabang;
        public string KodeCabang
        {
            get { return b_KodeCabang; }
            set { b_KodeCabang = value; }
        }
        private string b_Kode;
        public string Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }

        /// <summary>
        /// SaldoAwal is a double, so a decimal fraction such as 0.1 is stored only approximately.
        /// </summary>
        private double b_SaldoAwal;
        public double SaldoAwal
        {
            get { return b_SaldoAwal; }
            set { b_SaldoAwal = value; }
        }
    }
}

/*
 * A mutable row whose five properties are plain get/set wrappers over private fields. No is an int
 * that starts at 0, and the rest are strings that start as null. Their order matches the indices 0
 * to 4 in NumberCellAkun.
 */
namespace MobileService.Model.Entity
{
    public class AkunDT
    {
        private int b_No;
        private string b_KodeAkun;
        private string b_NamaAkun;
        private string b_SaldoDebet;
        private string b_SaldoKredit;
        public AkunDT()
        {

        }
        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }
        public string KodeAkun
        {
            get { return b_KodeAkun; }
            set { b_KodeAkun = value; }
        }
        public string NamaAkun
        {
            get { return b_NamaAkun; }
            set { b_NamaAkun = value; }
        }
        /// <summary>
        /// SaldoDebet and SaldoKredit are strings, so any sum over them needs each value parsed
        /// first.
        /// </summary>
        public string SaldoDebet
        {
            get { return b_SaldoDebet; }
            set { b_SaldoDebet = value; }
        }
        public string SaldoKredit
        {
            get { return b_SaldoKredit; }
            set { b_SaldoKredit = value; }
        }
    }
}

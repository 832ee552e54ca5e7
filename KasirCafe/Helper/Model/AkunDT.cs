/*
 * Account row with a sequence number, code, name, and debit and credit balances, plus static
 * column positions 0 to 4 that follow the same order as the properties.
 */
namespace KasirCafe.Helper.Model
{
    public class AkunDT
    {
        private int b_No;
        private string b_KodeAkun;
        private string b_NamaAkun;
        /// <summary>
        /// Both balances are held as strings, so any arithmetic on them needs parsing first.
        /// </summary>
        private string b_SaldoDebet;
        private string b_SaldoKredit;

        public AkunDT()
        { }
        public int No { get { return b_No; } set { b_No = value; } }
        public string KodeAkun { get { return b_KodeAkun; } set { b_KodeAkun = value; } }
        public string NamaAkun { get { return b_NamaAkun; } set { b_NamaAkun = value; } }
        public string SaldoDebet { get { return b_SaldoDebet; } set { b_SaldoDebet = value; } }
        public string SaldoKredit { get { return b_SaldoKredit; } set { b_SaldoKredit = value; } }
    }

    public class NumberCellAkun
    {
        public NumberCellAkun()
        { }
        public static int No = 0;
        public static int KodeAkun = 1;
        public static int NamaAkun = 2;
        public static int SaldoDebet = 3;
        public static int SaldoKredit = 4;
    }
}

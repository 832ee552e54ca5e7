/*
 * Plain holders for an account search: a row whose four values, balance included, are all strings;
 * a class of static column positions 0 to 3 for those values; and a pair of an integer ID and an
 * account name.
 */
namespace KasirCafe.Helper.Model
{
    public class AkunCariDT
    {
        private string b_KodeAkun;
        private string b_NamaAkun;
        private string b_JenisAkun;
        private string b_Saldo;

        public AkunCariDT()
        { }
        public string KodeAkun { get { return b_KodeAkun; } set { b_KodeAkun = value; } }
        public string NamaAkun { get { return b_NamaAkun; } set { b_NamaAkun = value; } }
        public string JenisAkun { get { return b_JenisAkun; } set { b_JenisAkun = value; } }
        public string Saldo { get { return b_Saldo; } set { b_Saldo = value; } }
    }

    public class NumberCellAkunCDT
    {
        public NumberCellAkunCDT()
        { }
        /// <summary>
        /// These positions follow the order in which AkunCariDT declares its four properties, so
        /// the two must change together.
        /// </summary>
        public static int KodeAkun = 0;
        public static int NamaAkun = 1;
        public static int JenisAkun = 2;
        public static int Saldo = 3;
    }


    public class JenisAkunInOrOutDT
    {
        private int b_ID;
        private string b_NamaAkun;
        public JenisAkunInOrOutDT()
        { }
        public int ID { get { return b_ID; } set { b_ID = value; } }
        public string NamaAkun { get { return b_NamaAkun; } set { b_NamaAkun = value; } }

    }
}

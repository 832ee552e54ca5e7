/*
 * A mutable row with four string properties. Each is a plain get/set over its own private field
 * with no checks, so any value not yet set reads as null. Its property order matches the indices 0
 * to 3 in NumberCellAkunCDT.
 */
namespace MobileService.Model.Entity
{
    public class AkunCariDT
    {
        private string b_KodeAkun;
        private string b_NamaAkun;
        private string b_JenisAkun;
        private string b_Saldo;
        public AkunCariDT()
        {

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
        public string JenisAkun
        {
            get { return b_JenisAkun; }
            set { b_JenisAkun = value; }
        }
        /// <summary>
        /// Saldo is held as text, so any parsing or number formatting falls to the code that fills
        /// or reads it.
        /// </summary>
        public string Saldo
        {
            get { return b_Saldo; }
            set { b_Saldo = value; }
        }
    }
}

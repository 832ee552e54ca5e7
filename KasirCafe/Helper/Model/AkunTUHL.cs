/*
 * Holds one account's values as read/write properties, each a direct pass-through to a private
 * backing field, with no checks or conversions, so any text, including null, is accepted and
 * returned unchanged.
 */
namespace KasirCafe.Helper.Model
{
    /// <summary>
    /// Account record used by the add, edit and delete forms. Every field except SaldoAwal is held
    /// as a string.
    /// </summary>
    public class AkunTUHL
    {
        /// <summary>
        /// Each backing field is read and written only by its own property below.
        /// </summary>
        private string b_Kode;
        private string b_Nama;
        private string b_LevelAkun;
        private string b_KodeAkunInduk;
        private string b_SaldoNormal;
        private string b_Klasifikasi;
        private double b_SaldoAwal;
        private string b_StatusKas;
        private string b_AkunKas;
        private string b_KodeKas;
        private string b_StatusAkif;
        private string b_StatusUbah;
        private string b_JenisAkun;

        /// <summary>
        /// Sets nothing: every string property reads null and SaldoAwal reads 0 until a caller
        /// assigns it.
        /// </summary>
        public AkunTUHL()
        { }

        public string Kode { get { return b_Kode; } set { b_Kode = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string LevelAkun { get { return b_LevelAkun; } set { b_LevelAkun = value; } }
        public string KodeAkunInduk { get { return b_KodeAkunInduk; } set { b_KodeAkunInduk = value; } }
        public string SaldoNormal { get { return b_SaldoNormal; } set { b_SaldoNormal = value; } }
        public string Klasifikasi { get { return b_Klasifikasi; } set { b_Klasifikasi = value; } }
        /// <summary>
        /// Being a double, a value such as 0.1 is stored as the nearest binary fraction, so sums of
        /// opening balances can drift slightly.
        /// </summary>
        public double SaldoAwal { get { return b_SaldoAwal; } set { b_SaldoAwal = value; } }
        public string StatusKas { get { return b_StatusKas; } set { b_StatusKas = value; } }
        public string StatusUbah { get { return b_StatusUbah; } set { b_StatusUbah = value; } }
        public string AkunKas { get { return b_AkunKas; } set { b_AkunKas = value; } }
        public string KodeKas { get { return b_KodeKas; } set { b_KodeKas = value; } }
        public string StatusAkif { get { return b_StatusAkif; } set { b_StatusAkif = value; } }

        public string JenisAkun { get { return b_JenisAkun; } set { b_JenisAkun = value; } }
    }
}

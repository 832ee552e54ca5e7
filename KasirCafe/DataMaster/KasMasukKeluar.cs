/*
 * Fixed zero-based position numbers for the seven summary columns and eight detail columns of cash
 * in and out records.
 */
namespace KasirCafe.DataMaster
{
    public class NumberCellDataKasMasukKeluar
    {
        public static int Tanggal = 0;
        public static int Nomor = 1;
        public static int NoBukti = 2;
        public static int JenisKas = 3;
        public static int Total = 4;
        public static int Keterangan = 5;
        public static int User = 6;
    }

    public class NumberCellDetailKasMasukKeluar
    {
        public static int Tanggal = 0;
        public static int Nomor = 1;
        public static int NoBukti = 2;
        public static int JenisKas = 3;
        /// <summary>
        /// Inserted after JenisKas, so later detail positions sit one higher than in the summary,
        /// e.g. User is 7 here, not 6.
        /// </summary>
        public static int JenisPemasukkan = 4;
        public static int Jumlah = 5;
        public static int Catatan = 6;
        public static int User = 7;
    }
}

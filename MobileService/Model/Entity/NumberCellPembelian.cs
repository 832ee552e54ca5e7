/*
 * Static ints 0 through 15 without gaps, named after PembelianDT's sixteen properties (Expired for
 * Expired1), though here Nama takes 0 ahead of Kode at 1.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellPembelian
    {
        public static int Nama = 0;
        public static int Kode = 1;
        public static int Jumlah = 2;
        public static int Satuan = 3;
        public static int HargaBeli = 4;
        public static int DiskonPersen = 5;
        public static int DiskonRp = 6;
        public static int JumlahHarga = 7;
       
        /// <summary>
        /// Numbering runs on from 7 to 8 across the blank line, so an entry inserted here would
        /// collide with Berat unless the later values shift.
        /// </summary>
        public static int Berat = 8;
        public static int IDSatuan = 9;
        public static int KodePegawai = 10;
        public static int PajakRp = 11;
        public static int PajakPersen = 12;
        public static int StatusPajak = 13;
        public static int Expired = 14;
        public static int Serial = 15;
       
    }
}

/*
 * Fixes the numbered positions of a return line's fields in two layouts, each counting up from 0
 * with no gaps or repeats, as static ints read at run time.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellRerturPenjualan
    {
        public static int No = 0;
        public static int KodeBarang = 1;
        public static int Nama = 2;
        public static int KodePegawai = 3;
        public static int JumlahJual = 4;
        public static int CBRetur = 5;
        public static int JumlahRetur = 6;
        public static int Jumlah = 7;
        public static int Satuan = 8;
        public static int HargaJual = 9;
        public static int DiskonPersen = 10;
        public static int DiskonRp = 11;
        public static int DiskonItem = 12;
        public static int PajakRp = 13;
        public static int PajakPersen = 14;
        public static int JumlahHarga = 15;
        public static int IDSatuan = 16;
        public static int NomorPenjualan = 17;
        public static int Serial = 18;
    }

    /// <summary>
    /// Inserts Nomor, NoBukti and Tanggal at positions 1 to 3, so matching fields sit three places
    /// later than in NumberCellRerturPenjualan (KodePegawai goes from 3 to 6, JumlahHarga from 15
    /// to 18). Serial moves only from 18 to 20 because NomorPenjualan has no counterpart here.
    /// </summary>
    public class NumberCellCBRetur
    {
        public static int No = 0;
        public static int Nomor = 1;
        public static int NoBukti = 2;
        public static int Tanggal = 3;
        public static int Kode = 4;
        public static int NamaBarang = 5;
        public static int KodePegawai = 6;
        public static int JumlahBeliJual = 7;
        public static int CBRetur = 8;
        public static int JumlahRetur = 9;
        public static int Jumlah = 10;
        public static int Satuan = 11;
        public static int HargaJual = 12;
        public static int DiskonPersen = 13;
        public static int DiskonTotal = 14;
        public static int DiskonItem = 15;
        public static int PajakRp = 16;
        public static int PajakPersen = 17;
        public static int JumlahHarga = 18;
        public static int IdSatuan = 19;
        public static int Serial = 20;
    }
}

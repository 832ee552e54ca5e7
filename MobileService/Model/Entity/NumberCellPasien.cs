/*
 * Static ints 0 through 10 without gaps, identical to NumberCellPelanggan except that index 2 is
 * named Nomor rather than NomorKartu.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellPasien
    {
        public static int No = 0;
        public static int Kode = 1;
        public static int Nomor = 2;
        public static int Nama = 3;
        public static int Alamat = 4;
        public static int NamaKota = 5;
        public static int KodePos = 6;
        public static int Telp = 7;
        public static int SaldoPiutang = 8;
        public static int JenisPelanggan = 9;
        public static int Keterangan = 10;
    }
}

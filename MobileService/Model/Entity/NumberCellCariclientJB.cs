/*
 * Maps seven column names to the consecutive indices 0 through 6 with static int fields; since
 * these are neither const nor readonly, any assignment changes the index for every reader in the
 * process.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellCariClientJB
    {
        public NumberCellCariClientJB()
        {
        }

        public static int Kode = 0;
        public static int ID = 1;
        public static int Nama = 2;
        public static int Alamat = 3;
        public static int Telp = 4;
        public static int JenisPelanggan = 5;
        public static int IDJenisPelanggan = 6;

    }
}

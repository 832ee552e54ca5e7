/*
 * Gives ten column names the indices 0 through 9, in the same order in which SalesDT declares its
 * properties. The fields are static and writable, so instances carry nothing and a reassignment
 * affects all readers.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellSales
    {
        public NumberCellSales()
        {
        }

        public static int No = 0;
        public static int Kode = 1;
        public static int Nama =2;
        public static int TglLahir = 3;
        public static int Alamat = 4;
        public static int NamaKota = 5;
        public static int Telp = 6; 
        public static int Jabatan = 7; 
        public static int GajiPokok = 8;
        public static int Keterangan = 9;

    }
}

/*
 * Nama is 0 and ID is 1, matching TBJenisPelanggan's declaration order.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellJPelanggan
    {
        public static int Nama = 0;
        public static int ID = 1;
 
    }
}

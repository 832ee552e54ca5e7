/*
 * Static, non-const ints 0, 1 and 2, shared and reassignable program-wide.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellAJPelanggan
    {
        public static int No = 0;
        public static int ID = 1;
        public static int Nama = 2;
    }
}

/*
 * Static ints 0, 1 and 2, following AtributPelanggan's No, Id, Nama order.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellAtributPelanggan
    {
        public static int No = 0;
        public static int Id = 1;
        public static int Nama = 2;
    }
}

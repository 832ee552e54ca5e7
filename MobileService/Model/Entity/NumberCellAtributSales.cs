/*
 * Names the indices 0, 1 and 2 for No, Id and Nama through static int fields that are read without
 * creating an instance.
 */
namespace MobileService.Model.Entity
{
    public class NumberCellAtributSales
    {
        public NumberCellAtributSales()
        {
        }

        public static int No = 0;
        public static int Id = 1;
        public static int Nama = 2;

    }
}

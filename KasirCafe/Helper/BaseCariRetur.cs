/*
 * Declares BaseCariRetur, nine explicitly numbered values from 0 to 8, with NONE last at 8.
 */
namespace KasirCafe.Helper
{
    public enum BaseCariRetur
    {
        PERPELANGGAN = 0,
        PERSUPPLIER = 1,
        PERNOTAPENJUALAN = 2,
        PERNOTAPEMBELIAN = 3,
        PERSUPPLIERKONSINYASI = 4,
        PERNOTAKONSINYASI = 5,
        RETURPERNOTA = 6,
        RETURTANPANOTA = 7,
        NONE = 8
    }
}

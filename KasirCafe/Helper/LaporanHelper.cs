/*
 * Declares BaseStatusPenjualan, nine values 0 to 8 with no None member, and EnumPencarianSort,
 * where Ascending is 0 and therefore the default.
 */
namespace KasirCafe.Helper
{
    public enum BaseStatusPenjualan
    {
        PenjualanTunai = 0,
        PenjualanKredit = 1,
        OrderPenjualan = 2,
        OrderPenjualanBertahap = 3,
        TundaPenjualan = 4,
        SimpanPenjualan = 5,
        SimpanTundaPenjualan = 6,
        SimpanPenjualanMitra = 7,
        SimpanTundaPenjualanMitra = 8,
    }


    public enum EnumPencarianSort
    {
        Ascending = 0,
        Descending = 1
    }
}

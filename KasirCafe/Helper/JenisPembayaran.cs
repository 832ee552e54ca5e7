/*
 * Semua is 0, so an unset JenisPembayaran reads as Semua.
 */
namespace KasirCafe.Helper
{
    public enum JenisPembayaran
    {
        Semua = 0,
        Lunas = 1,
        BayarNanti = 2,
    }
}

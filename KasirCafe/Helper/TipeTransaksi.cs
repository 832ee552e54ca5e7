/*
 * Declares EnumMutasi, seven values 0 to 6 ending with None, and EnumEmasMutasiGudang, with
 * GudangAsal at 0 and GudangTujuan at 1.
 */
namespace KasirCafe.Helper
{
    public enum EnumMutasi
    {
        MutasiBarang = 0,
        MutasiItem = 1,
        MutasiItemTambah = 2,
        MutasiNonItem = 3,
        MutasiItemRusak = 4,
        MutasiItemSelisih = 5,
        None = 6
    }

    public enum EnumEmasMutasiGudang
    {
        GudangAsal = 0,
        GudangTujuan = 1,
    }
}

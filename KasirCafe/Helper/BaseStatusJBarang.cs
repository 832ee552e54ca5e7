/*
 * None is 0, so an unset BaseStatusJBarang reads as None; Muser is -1.
 */
namespace KasirCafe.Helper
{
    public enum BaseStatusJBarang
    {
        Barang = 1,
        Jasa = 2,
        Menu = 3,
        Rakitan = 4,
        Paket = 5,
        None = 0,
        Muser = -1,
    }
    
}

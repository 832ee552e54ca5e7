/*
 * EnumMenuInduk numbers its nine menu members 1 to 9 and puts None at 0, so an unset value reads
 * as None.
 */
namespace KasirCafe.Helper
{
    public enum EnumMenuInduk
    {
        None = 0,
        MenuData = 1,
        MenuPenjualan = 2,
        MenuPembelian = 3,
        MenuKonsinyiasi = 4,
        MenuPersediaan = 5,
        MenuKasBank = 6,
        MenuPenggajian = 7,
        MenuAkuntansi = 8,
        MenuPengaturan = 9,
    }
}

/*
 * Declares BaseStatusSettingBarang, seven settings numbered 0 to 6 with None at 7, so its default
 * is SettingMultiSatuan.
 */
namespace KasirCafe.Helper
{
    public enum BaseStatusSettingBarang
    {
        SettingMultiSatuan = 0,
        SettingHargaBeli = 1,
        HJMultiSatuan = 2,
        HJJenisPelanggan = 3,
        HJJumlahJual = 4,
        DiskonPelanggan = 5,
        DiskonJumlahJual = 6,
        None = 7
    }
}

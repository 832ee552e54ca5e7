/*
 * Declares BaseDisplayBarang, with None at 4, so default(BaseDisplayBarang) is
 * ModeSettingMultiSatuan, not None.
 */
namespace KasirCafe.Helper
{
    public enum BaseDisplayBarang
    {
        ModeSettingMultiSatuan = 0,
        ModeSettingHargaBeli = 1,
        ModeSettingHargaJual = 2,
        ModeSettingDiskon = 3,
        None = 4,
    }   
}

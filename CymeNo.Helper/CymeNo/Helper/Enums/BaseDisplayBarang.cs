/*
 * Members count from 0, so None is 4 and an unset value reads as ModeSettingMultiSatuan, not None.
 */
namespace CymeNo.Helper.Enums
{
	public enum BaseDisplayBarang
	{
		ModeSettingMultiSatuan,
		ModeSettingHargaBeli,
		ModeSettingHargaJual,
		ModeSettingDiskon,
		None
	}
}

/*
 * Members count from 0, so None is 7 and an unset value reads as SettingMultiSatuan, not None.
 */
namespace CymeNo.Helper.Enums
{
	public enum BaseStatusSettingBarang
	{
		SettingMultiSatuan,
		SettingHargaBeli,
		HJMultiSatuan,
		HJJenisPelanggan,
		HJJumlahJual,
		DiskonPelanggan,
		DiskonJumlahJual,
		None
	}
}

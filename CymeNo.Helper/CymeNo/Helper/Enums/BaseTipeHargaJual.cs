/*
 * Members are numbered 0 to 7 with None last at 7, so an unset value reads as
 * HargaJualBerdasarkanJenisSatuan, not None.
 */
namespace CymeNo.Helper.Enums
{
	public enum BaseTipeHargaJual
	{
		HargaJualBerdasarkanJenisSatuan,
		HargaJualBerdasarkanPelanggan,
		HargaJualBerdasarkanPelangganMultiSatuan,
		HargaJualBerdasarkanJumlah,
		HargaJualBerdasarkanJumlahMultiSatuan,
		DiskonPelanggan,
		DiskonJumlah,
		None
	}
}

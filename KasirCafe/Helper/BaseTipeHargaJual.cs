/*
 * Declares BaseTipeHargaJual, seven members numbered 0 to 6 with None at 7, so an unset value is
 * HargaJualBerdasarkanJenisSatuan rather than None.
 */
namespace KasirCafe.Helper
{
    #region Harga Jual Berdasarkan Jenis Satuan
    public enum BaseTipeHargaJual
    {
        HargaJualBerdasarkanJenisSatuan = 0,
        HargaJualBerdasarkanPelanggan = 1,
        HargaJualBerdasarkanPelangganMultiSatuan = 2,
        HargaJualBerdasarkanJumlah = 3,
        HargaJualBerdasarkanJumlahMultiSatuan = 4,
        DiskonPelanggan = 5,
        DiskonJumlah = 6,
        None = 7
    }
    #endregion
}

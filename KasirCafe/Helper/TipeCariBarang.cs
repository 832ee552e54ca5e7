/*
 * Declares four enums with the same eight members, KODE to KOTA, numbered identically 0 to 7, so a
 * value cast through int maps to the same-named member in any of them; each sits in its own
 * region.
 */
namespace KasirCafe.Helper
{
    #region Pelanggan
    public enum BaseCariPelanggan
    {
        KODE = 0,
        NAMA = 1,
        ALAMAT = 2,
        KODEPOS = 3,
        TELEPON = 4,
        JENISPELANGGAN = 5,
        KETERANGAN = 6,
        KOTA = 7,
    }
    #endregion

    #region Sales
    /// <summary>
    /// BaseCariSales repeats the list exactly, with JENISPELANGGAN at 5 included.
    /// </summary>
    public enum BaseCariSales
    {

        KODE = 0,
        NAMA = 1,
        ALAMAT = 2,
        KODEPOS = 3,
        TELEPON = 4,
        JENISPELANGGAN = 5,
        KETERANGAN = 6,
        KOTA = 7,

    }
    #endregion


    #region Supplier
    public enum BaseCariSupplier
    {
        KODE = 0,
        NAMA = 1,
        ALAMAT = 2,
        KODEPOS = 3,
        TELEPON = 4,
        JENISPELANGGAN = 5,
        KETERANGAN = 6,
        KOTA = 7,
    }

    #endregion

    #region Produsen
    public enum BaseCariProdusen
    {
        KODE = 0,
        NAMA = 1,
        ALAMAT = 2,
        KODEPOS = 3,
        TELEPON = 4,
        JENISPELANGGAN = 5,
        KETERANGAN = 6,
        KOTA = 7,
    }

    #endregion
}

/*
 * BaseTUHL runs 0 to 6 with None at 6, so default(BaseTUHL) is Tambah.
 */
namespace KasirCafe.Helper
{
    public enum BaseTUHL
    {
        Tambah = 0,
        Ubah = 1,
        Hapus = 2,
        Lihat = 3,
        TambahPembelian = 4,
        UpdateKadar = 5,
        None = 6,
    }
}

/*
 * Numeric codes for settings, customer search fields, invoice status, item kinds, on/off state and
 * edit commands, meant to be stored and compared as small integers.
 */
namespace MobileService.Helper
{
    // The stored codes the helpers map to (same numbers as KasirCafe's enums for the same settings).
    public enum EnumPengaturan
    {
        /// <summary>
        /// Groups inside one enum share values, so a stored EnumPengaturan 0 is HARGABELIRATARATA,
        /// MODESTANDAR, TUNAI and others at once; compare as numbers, since ToString on a shared
        /// value may return any of its names.
        /// </summary>
        HARGABELIRATARATA = 0, HARGABELITERAKHIR = 1, HARGABELIFIFO = 2,
        MODESTANDAR = 0, MODEGROSIR = 1,
        MODERINCIAN = 0, MODETOTAL = 1,
        TUNAI = 0, KREDIT = 1, PIUTANGKONTAN = 2,
        TIDAK = 0, YA = 1,
        SATUANKECIL = 0, SATUANBESAR = 1,
        HITUNGDISKONPERSATUAN = 0, HITUNGDISKONTOTAL = 1,
        ENTERLANGSUNGKENAMABARANGBARISDIBAWAHNYA = 0, ENTERLANGSUNGKEJUMLAHBARANGKOLOMDISAMPINGNYA = 1,
        BIAYAKIRIMDITANGGUNGPELANGGAN = 0, BIAYAKIRIMDITANGGUNGPERUSAHAAN = 1,
        NONPAJAK = 0, PAJAKINKLUSIF = 1, PAJAKEKSKLUSIF = 2,
        TIDAKMEMAKAIPOIN = 0, POINTUKARHADIAH = 1,
        /// <summary>
        /// These two groups start at 1, so a stored 0 matches none of their names.
        /// </summary>
        PENJUALAN = 1, PENJUALANTUNAI = 2, PENJUALANKREDIT = 3,
        PEMBELIANRATARATA = 1, PEMBELIANTERAKHIR = 2,
    }

    public enum StatusCariPelanggan { KODE = 0, NAMA = 1, ALAMAT = 2, KODEPOS = 3, TELEPON = 4, JENISPELANGGAN = 5, KETERANGAN = 6, KOTA = 7 }

    public enum StatusNota { SELESAI = 0, PROSES = 1, BERTAHAP = 2, SELESAI_BERTAHAP = 3 }

    public enum StatusSJBarang { Barang = 1, Jasa = 2, Menu = 3, Rakitan = 4, Paket = 5 }

    public enum Status { NONAKTIF = 0, NORMAL = 1, OFF = 0, ON = 1 }

    public enum CommandStatus { TAMBAH = 0, UBAH = 1, HAPUS = 2, UPDATEKADAR = 3 }
}

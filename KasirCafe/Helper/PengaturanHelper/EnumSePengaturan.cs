/*
 * Declares thirteen option enums whose every member carries a DescriptionAttribute, from the
 * System.ComponentModel import, holding display text. Most start at 0, but EnumPembelianHargaBeli
 * and EnumHitungPoinBerdasarkan start at 1. Several texts differ from their member names, so
 * ToString() alone doesn't give the shown text.
 */
using System.ComponentModel;

namespace KasirCafe.Helper.PengaturanHelper
{
    /// <summary>
    /// Texts such as "Harga Beli Rata-Rata" keep spaces and hyphens that a member name can't hold;
    /// ToString() on a member returns only the name, HargaBeliRataRata.
    /// </summary>
    public enum EnumPengaturanBarang
    {
        [Description("Harga Beli Rata-Rata")]
        HargaBeliRataRata = 0,
        [Description("Harga Beli Terakhir")]
        HargaBeliTerakhir = 1,
        [Description("Harga Beli Fifo")]
        HargaBeliFifo = 2,
    }

    public enum EnumFocusEnter
    {
        [Description("Enter Langsung Ke Nama Barang Baris Dibawahnya")]
        EnterLangsungKeNamaBarangBarisDibawahnya = 0,
        [Description("Enter Langsung Ke Jumlah Barang Kolom Disampingnya")]
        EnterLangsungKeJumlahBarangKolomDisampingnya = 1,
    }

    /// <summary>
    /// Tidak is 0 and Ya is 1, so default(EnumStatusYaTidak) is Tidak and casting the integer 1
    /// gives Ya.
    /// </summary>
    public enum EnumStatusYaTidak
    {
        [Description("Tidak")]
        Tidak = 0,
        [Description("Ya")]
        Ya = 1,
    }

    public enum EnumModeHutangPiutang
    {
        [Description("Rincian")]
        Rincian = 0,
        [Description("Total")]
        Total = 1,
    }

    public enum EnumOpsiDiskon
    {
        [Description("Hitung Diskon Per Satuan Jumlah")]
        HitungDiskonPerSatuanJumlah = 0,
        [Description("Hitung Diskon Total")]
        HitungDiskonTotal = 1,
    }

    public enum EnumModeBarang
    {
        [Description("Standar")]
        Standar = 0,
        [Description("Grosir")]
        Grosir = 1,
    }

    public enum EnumJenisPajak
    {
        [Description("Non Pajak")]
        NonPajak = 0,
        [Description("Pajak Inklusif")]
        PajakInklusif = 1,
        [Description("Pajak Ekslusif")]
        PajakEkslusif = 2,
    }

    /// <summary>
    /// Kosong (2) displays as "-", the only description here that shares no word with its member
    /// name.
    /// </summary>
    public enum EnumJenisBayar
    {
        [Description("Tunai")]
        Tunai = 0,
        [Description("Kredit")]
        Kredit = 1,
        [Description("-")]
        Kosong = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so default(EnumPembelianHargaBeli) is 0, which matches no member; an
    /// unset field of this type holds that undefined value.
    /// </summary>
    public enum EnumPembelianHargaBeli
    {
        [Description("Rata - Rata")]
        RataRata = 1,
        [Description("Terakhir")]
        Terakhir = 2,
    }

    #region Biaya Pengiriman

    public enum EnumBiayaKirim
    {
        [Description("Biaya Kirim Ditanggung Pelanggan")]
        BiayaKirimDitanggungPelanggan = 0,
        [Description("Biaya Kirim Ditanggung Perusahaan")]
        BiayaKirimDitanggungPerusahaan = 1,
    }
    #endregion

    #region SatuanBeli
    /// <summary>
    /// SatuanKecil and SatuanBesar display as "Satuan Terkecil" and "Satuan Terbesar", so name and
    /// text differ in wording, not just spacing.
    /// </summary>
    public enum EnumSatuanBeli
    {
        [Description("Satuan Terkecil")]
        SatuanKecil = 0,
        [Description("Satuan Terbesar")]
        SatuanBesar = 1,
    }

    #endregion

    #region Setting Poin
    public enum EnumSettingPoin
    {
        [Description("Tidak Memakai Poin")]
        TidakMemakaiPoin = 0,
        [Description("Poin Tukar Hadiah")]
        PoinTukarHadiah = 1,
    }

    /// <summary>
    /// Like EnumPembelianHargaBeli, this starts at 1 and leaves 0 undefined.
    /// </summary>
    public enum EnumHitungPoinBerdasarkan
    {
        [Description("Penjualan")]
        Penjualan = 1,
        [Description("Penjualan Tunai")]
        PenjualanTunai = 2,
        [Description("Penjualan Kredit")]
        PenjualanKredit = 3,
    }
    
    #endregion
}

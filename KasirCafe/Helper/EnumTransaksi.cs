/*
 * Declares EnumTransaksi as one flat list of 74 values numbered 0 to 73 with no gaps or repeats;
 * blank lines only group related names, and because each number is written out, moving a line
 * leaves its value unchanged.
 */
namespace KasirCafe.Helper
{
    public enum EnumTransaksi
    {

        DataPenjualan = 0,
        DataReturPenjualan = 1,
        OrderPenjualan = 2,
        OrderPenjualanBertahap = 3,
        UbahOrderPenjualan = 4,
        ReturPenjualan = 5,
        ReturPenjualanEmas = 6,
        TundaPenjualan = 7,
        TundaPenjualanEmas = 8,
        DataPenjualanEmas = 9,

        DataPembelian = 10,
        DataPembelianSupplier = 11,
        DataReturPembelian = 12,
        OrderPembelian = 13,
        OrderPembelianPencarianBarang = 14,
        OrderPembelianBertahap = 15,
        UbahOrderPembelian = 16,
        ReturPembelian = 17,
        ReturPembelianEmas = 18,
        TundaPembelian = 19,
        DataPembelianEmas = 20,

        Hutang = 21,
        Piutang = 22,

        /// <summary>
        /// None sits at 23 in mid-list rather than at 0, so default(EnumTransaksi) is
        /// DataPenjualan, and the members after None keep counting from 24.
        /// </summary>
        None = 23,
        ReturPerNota = 24,
        ReturPerPelanggan = 25,
        ReturPerSupplier = 26,
        KasMasuk = 27,
        KasKeluar = 28,
        MutasiKas = 29,
        /// <summary>
        /// MutasiKas, MutasiKas1 and MutasiKas2 are three distinct values, 29, 30 and 31.
        /// </summary>
        MutasiKas1 = 30,
        MutasiKas2 = 31,
        PenyesuaianStok = 32,
        StokOpname = 33,

        TambahHutang = 34,
        TambahPiutang = 35,

        MutasiStok = 36,
        MutasiEmas = 37,

        Absensi = 38,

        Kasbon = 39,
        Deposit = 40,
        DepositSupplier = 41,
        TambahKasbon = 42,
        BayarKasbon = 43,

        Jabatan = 44,
        JenisUser = 45,
        HitungGaji = 46,

        Barang = 47,
        Produsen = 48,

        BarangMasuk = 49,
        BarangKeluar = 50,
        TukarTambahBeli = 51,
        TukarTambahJual = 52,
        DataTukarTambah = 53,

        MutasiEmasRusak = 54,
        MutasiItemRusak = 55,
        MutasiItemEmas = 56,
        MutasiItemSelisih = 57,
        /// <summary>
        /// MutasiNonItem here is 58 while EnumMutasi.MutasiNonItem is 3, so an integer cast between
        /// the two enums lands on a different or undefined member.
        /// </summary>
        MutasiNonItem = 58,

        DataKerjasamaMitra = 59,
        PenjualanMitra = 60,
        PembayaranMitra = 61,
        PenjualanUmum = 62,
        DataPenjualanMitra = 63,
        DataPembelianMitra = 64,
        DataPembayaranMitra = 65,

        DataHewan = 66,
        DataPemilik = 67,
        DataDokter = 68,
        DataJasaKomisi = 69,

        KonversiStok1 = 70,
        KonversiStok2 = 71,

        DepositSetor = 72,
        DepositTarik = 73,
    }
}

/*
 * Declares EnumJenisSettingNota, EnumJenisAplikasi, EnumVersiAplikasi and KodeSettings.
 * EnumJenisAplikasi numbers its members in runs of three, Standar, Profesional then Ultimate, that
 * line up with EnumVersiAplikasi's order, and KodeSettings is one contiguous key list from 0 to
 * 134 grouped by name prefix and blank lines.
 */
namespace KasirCafe.Helper
{
    /// <summary>
    /// None is 2 rather than 0, so default(EnumJenisSettingNota) is ModePejualan.
    /// </summary>
    public enum EnumJenisSettingNota
    {
        ModePejualan = 0,
        ModeSettingUmumNota = 1,
        None = 2,
    }

    /// <summary>
    /// Because members come in runs of three, value % 3 gives the tier (Standar 0, Profesional 1,
    /// Ultimate 2) for every member, the three Trial ones at 0 to 2 included. For values 3 and up,
    /// value / 3 - 1 is the EnumVersiAplikasi number of the same prefix: CafeProfesional is 7, 7 %
    /// 3 = 1 (Profesional) and 7 / 3 - 1 = 1 (Cafe).
    /// </summary>
    public enum EnumJenisAplikasi
    {
        TrialStandar = 0,
        TrialProfesional = 1,
        TrialUltimate = 2,
        TokoStandar = 3,
        TokoProfesional = 4,
        TokoUltimate = 5,
        CafeStandar = 6,
        CafeProfesional = 7,
        CafeUltimate = 8,
        ApotekStandar = 9,
        ApotekProfesional = 10,
        ApotekUltimate = 11,
        TokoEmasStandar = 12,
        TokoEmasProfesional = 13,
        TokoEmasUltimate = 14,
        PoultryStandar = 15,
        PoultryProfesional = 16,
        PoultryUltimate = 17,
        PetShopStandar = 18,
        PetShopProfesional = 19,
        PetShopUltimate = 20,
    }

    /// <summary>
    /// Adding a member here without a matching run of three in EnumJenisAplikasi would break the
    /// value / 3 - 1 correspondence with that enum.
    /// </summary>
    public enum EnumVersiAplikasi
    {
        Toko = 0,
        Cafe = 1,
        Apotek = 2,
        TokoEmas = 3,
        Poultry = 4,
        PetShop = 5,
    }

    /// <summary>
    /// Values are contiguous from 0 to 134 with no repeats and each is written out; a new key
    /// placed at 135 leaves every existing number unchanged, while renumbering would change which
    /// member any stored integer maps to.
    /// </summary>
    public enum KodeSettings
    {
        NamaPerusahaan = 0,
        AlamatPerusahaan = 1,
        TelpPerusahaan = 2,
        Fax = 3,
        WebSite = 4,
        Email = 5,
        NPWP = 6,
        NoPKP = 7,
        DefaultKodeGudang = 8,
        LogoPerusahaan = 9,
        JenisAplikasi = 10,
        VersiAplikasi = 11,
        TAT = 12,
        SerialNumber = 13,
        IzinkanTransaksi = 14,
        KasMinus = 15,
        GajiPermenit = 16,
        TanggalAwalProgram = 17,
        SettingCabang = 18,
        AktifFiturCabang = 19,

        PeriodeAwal = 20,
        PeriodeAkhir = 21,
        DBVersi = 22,
        AppVersi = 23,
        IDCloud = 24,

        /// <summary>
        /// Header1 to Header5 are 25 to 29 and Footer1 to Footer5 are 30 to 34, so HeaderN is 24 +
        /// N and FooterN is 29 + N; Footer2, for example, is 31.
        /// </summary>
        Header1 = 25,
        Header2 = 26,
        Header3 = 27,
        Header4 = 28,
        Header5 = 29,
        Footer1 = 30,
        Footer2 = 31,
        Footer3 = 32,
        Footer4 = 33,
        Footer5 = 34,
        DefaultHeaderNamaPerusahaan = 35,
        DefaultHeaderAlamatPerusahaan = 36,
        TampilkanLogo = 37,
        TampilkanUserPadaNota = 38,
        TampilkanTanggalCetak = 39,
        TampilkanSales = 40,
        TampilkanPelanggan = 41,
        TampilkanAlamatPelanggan = 42,
        TampilkanTeleponPelanggan = 43,
        TampilkanJenisBayar = 44,
        TampilkanKeteranganNota = 45,
        TampilkanKeteranganHemat = 46,
        TampilkanSaldoHutangPiutangNota = 47,
        TampilkanPersenDiskonPadaNota = 48,
        TampilkanHargaPadaNotaOrderPenjualan = 49,
        TampilkanSopir = 50,
        TampilkanTanggalTransaksi = 51,
        PrintMode = 52,

        /// <summary>
        /// None sits at 53, between PrintMode and the Barang-prefixed keys, so
        /// default(KodeSettings) is NamaPerusahaan, not None.
        /// </summary>
        None = 53,

        BarangTampilHargaPokok = 54,
        BarangTampilModeBarang = 55,
        BarangPeringatanStokMinimal = 56,
        BarangTampilkanMultiSatuanPadaPencarian = 57,
        BarangPeringatanExpiredDate = 58,
        BarangExpiredDateHari = 59,
        BarangTampilkanKeteranganMultiSatuan = 60,
        BarangAktifkanKunciStok = 61,
        BarangTampilkanRakPadaPencarian = 62,
        BarangTampilkanSupplierPadaPencarian = 63,
        BarangTampilkanSatuanTerbesarPadaPencarian = 64,

        PenjualanFocusEnter = 65,
        PenjualanOpsiDiskon = 66,
        PenjualanJenisPelanggan = 67,
        PenjualanJenisBayar = 68,
        PenjualanBiayaKirim = 69,
        PenjualanPesanSimpan = 70,
        PenjualanPesanBarangYgSama = 71,
        PenjualanPesanCetakNota = 72,
        PenjualanPesanStokMinimal = 73,
        PenjualanIzinkanMenambahBarangYgSama = 74,
        PenjualanIzinkanHargaJualLebihKecilHargaBeli = 75,
        PenjualanTampilGambarBarang = 76,
        PenjualanDefaultJumlahJual = 77,
        PenjualanDecimalPlace = 78,
        PenjualanTampilkanPesanOrderPenjualanPelangganUmum = 79,
        PenjualanModePembayaran = 80,
        PenjualanIzinkanJumlahNol = 81,
        PenjualanIzinkanUmumBisaKredit = 82,
        PenjualanTampilkanPembayaranTunaiSDTotalBayar = 83,
        PenjualanIzinkanMengubahJumlahHarga = 84,
        PenjualanAktifkanDeposit = 85,
        PenjualanBatasiOrderPelanggan = 86,
        PenjualanReturTotalNol = 87,
        PenjualanTampilkanBarcodeDanNamaBarang = 88,

        /// <summary>
        /// Despite the blank lines, these three keys continue the Penjualan run at 89, 90 and 91.
        /// </summary>
        PenjualanGantiPotongan = 89,

        PenjualanDefaultService = 90,

        PenjualanIzinkanTanpaMeja = 91,

        PembelianOpsiDiskon = 92,
        PembelianJenisBayar = 93,
        PembelianSatuanBeli = 94,
        PembelianIzinkanHargaBeliLebihBesarHargaJual = 95,
        PembelianTampilExpired = 96,
        PembelianModePembayaran = 97,
        PembelianTampilkanPesanHargaBeliBerubah = 98,
        PembelianAktifkanDeposit = 99,
        PembelianTampilanHargaBeli = 100,
        PembelianReturTotalNol = 101,

        LainLainJenisPajak = 102,
        LainLainHutangJatuhTempoHari = 103,
        LainLainPiutangJatuhTempoHari = 104,
        LainLainAktifPeringatanHutang = 105,
        LainLainAktifPeringatanPiutang = 106,
        LainLainDefaultPpn = 107,
        LainLainIzinkanInputSaldo = 108,
        LainLainIzinkanKasMinus = 109,
        LainLainTampilkanSaldoAwalMaster = 110,
        LainLainTanggalLebihBesar = 111,
        LainLainRekamMedisTglKembaliTempoHari = 112,
        LainLainRekamMedisAktifPeringatanTglKembali = 113,
        LainLainDefaultGudangTukarTambah = 114,
        LainLainIzinKanTransaksiSaatTutupTransaksi = 115,
        LainLainNotifikasiExpiredDateTerbaru = 116,
        LainLainModeTutupTransaksi = 117,
        LainLainGantiPajak = 118,
        LainLainLogKeteranganHapus = 119,
        LainLainKunciMenuDenganPassword = 120,

        /// <summary>
        /// EmasHarga24K, EmasSelisih, RangeKadarAtas and RangeKadarBawah fill 121 to 124, though
        /// the last two lack the Emas prefix.
        /// </summary>
        EmasHarga24K = 121,
        EmasSelisih = 122,
        RangeKadarAtas = 123,
        RangeKadarBawah = 124,

        /// <summary>
        /// The ten SP-prefixed keys run 125 to 134, the highest values in the enum.
        /// </summary>
        SPSettingPoin = 125,
        SPHitungPoinBerdasarkan = 126,
        SPHitungSetiapKelipatanFaktur = 127,
        SPNilaiPoin = 128,
        SPBerlakuUntukSemuaItem = 129,
        SPBerlakuUntukSemuaJenisPelanggan = 130,
        SPPeriodePoinAwal = 131,
        SPPeriodePoinAkhir = 132,
        SPPeriodeTukarAwal = 133,
        SPPeriodeTukarAkhir = 134,

    }
}

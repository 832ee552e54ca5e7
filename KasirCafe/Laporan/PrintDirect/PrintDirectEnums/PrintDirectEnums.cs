/*
 * Declares three print enums: EnumPrintMode, EnumPrintNota and EnumPrintTipeNota, where
 * EnumPrintNota gives three extra names to the value 0.
 */
namespace KasirCafe.Laporan.PrintDirect.PrintDirectEnums
{
    public enum EnumPrintMode
    {
        Default = 0,
        SatuBaris = 1,
        None = 2,
    }


    public enum EnumPrintNota
    {
        NotaPenjualan = 0,
        NotaPenjualanEmas = 1,
        NotaOrderPenjualan = 2,
        NotaReturPenjualan = 3,
        NotaPembelian = 4,
        NotaOrderPembelian = 5,
        NotaReturPembelian = 6,
        SlipGaji = 7,
        RekapPenjualan = 8,
        NotaKasKeluar = 9,
        NotaKasMasuk = 10,
        NotaStokKeluar = 11,
        NotaStokMasuk = 12,
        NotaSuratJalan = 13,
        NotaSuratJalanOrder = 14,
        NotaTotalPembelian = 15,
        BayarPiutang = 16,
        BayarHutang = 17,
        TutupTransaksiKas = 18,
        NotaDepositPelangganTarik = 19,
        NotaDepositPelangganSetor = 20,
        None = 21,
        /// <summary>
        /// PrintNota, NotaAwal and DaftarPenjualan are aliases equal to NotaPenjualan (0). A switch
        /// can hold only one of these four as a case label, and ToString() on 0 may return any of
        /// the names.
        /// </summary>
        PrintNota = NotaPenjualan,
        NotaAwal = NotaPenjualan,
        DaftarPenjualan = NotaPenjualan,
    }

    public enum EnumPrintTipeNota
    {
        Nota6cm = 0,
        Nota8cm = 1,
        Nota9cm = 2,
        Nota21cm = 3,
        NotaA4 = 4,
        NotaBesar = 5,
        SlipGaji6cm = 6,
        Rekap6cm = 7,
        Nota6cmEmas = 8,
        Nota8cmEmas = 9,
        KasMasuk6cm = 10,
        SuratJalan8cm = 11,
        SuratJalan21cm = 12,
        NotaTotalPembelian = 13,
        BayarHutang = 14,
        BayarPiutang = 15,
        /// <summary>
        /// None is 16 but isn't last, since Nota6cmOrderDapur follows at 17.
        /// </summary>
        None = 16,
        Nota6cmOrderDapur = 17,
    }
}

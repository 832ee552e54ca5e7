/*
 * Names each stored setting by an enum member grouped by area, and gives seven Penjualan print
 * settings a second name with the same value.
 */
namespace CymeNo.Settings
{
    public enum EnumSave
    {
        // App
        IPAddress, AlamatDatabase, StatusAppServer, BackupDatabaseOtomatis, JamBackupDatabase, AlamatBackupDatabaseOtomatis, Logo,
        // Barcodes
        DefaultPrinterName, TipePrinterBarcode, JmlKolom, UkuranX, UkuranY, MarginAtas, MarginKiri, TampilkanHarga,
        // CetakLabel
        LebarLabel, TinggiLabel,
        // Penjualan
        CustomerDisplay, CDPort, CDBaris1, CDBaris2, CDTampilRupiah, CDPosisiText, CDJumlahColumn,
        /// <summary>
        /// Members take implicit values in declaration order, so inserting or moving one renumbers
        /// every later member along with its aliases.
        /// </summary>
        PrinterNameCetakNota, TipeNota, JmlKarakter, JmlBarisKosong, AutoCutter, Cashdrawer, JmlCetakNota, JenisPrinter,
        // Umum
        StartUPAbsenMasuk, StartUPAbsenKeluar, StartUPDataAbsen, StartUPKomisiPegawai, BackgroundApp, JumlahDataBarangPerPage,
        StartDateBackupOtomatis, FolderSimpan, AktikkanOtomatisBackupDB,
        // ViewPencarian
        DataPasien, DataBarang, DataPelanggan, TampilDataPasien, DataPembelian, DataPenjualan,

        // the same Penjualan settings under the names the settings form saves them with
        PRINT_NAMA_PRINTER_PENJUALAN = PrinterNameCetakNota,
        /// <summary>
        /// Aliases share a value, so ToString on either member can return either name.
        /// </summary>
        PRINT_TIPE_NOTA_PENJUALAN = TipeNota,
        PRINT_JML_KARAKTER_PENJUALAN = JmlKarakter,
        PRINT_JML_BARIS_KOSONG_PENJUALAN = JmlBarisKosong,
        PRINT_AUTO_CUTTER = AutoCutter,
        PRINT_CASHDRAWER = Cashdrawer,
        PRINT_JML_CETAK_PENJUALAN = JmlCetakNota
    }
}

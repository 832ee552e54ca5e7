/*
 * Gives fixed column positions to named fields for two layouts, and holds item filter settings.
 * NumberCellSaldoAwalBarang and NumberCellBarang map each name to a zero-based index. FilterBarang
 * groups seven filter values that are passed in together through its constructor.
 */
namespace CymeNo.Data
{
    /// <summary>
    /// Positions run from 0 to 12 in declaration order. The fields are static and not readonly, so
    /// a change made anywhere is seen by every user.
    /// </summary>
    public class NumberCellSaldoAwalBarang
    {
        public static int No = 0;
        public static int Kode = 1;
        public static int Nama = 2;
        public static int Gudang = 3;
        public static int Jumlah = 4;
        public static int Satuan = 5;
        public static int HargaBeli = 6;
        public static int Total = 7;
        /// <summary>
        /// Positions 8 to 12 come after Total. Inserting a field earlier in the list means
        /// renumbering each later one so that no two names share an index.
        /// </summary>
        public static int Idsatuan = 8;
        public static int JumlahLama = 9;
        public static int KodeGudang = 10;
        public static int HargaBeliLama = 11;
        public static int StatusEnable = 12;
    }
    /// <summary>
    /// Positions run from 0 to 27 in declaration order, one per name.
    /// </summary>
    public class NumberCellBarang
    {
        public static int Kode = 0;
        public static int Nama = 1;
        public static int JmlOrder = 2;
        public static int Jumlah = 3;
        public static int Satuan = 4;
        public static int HargaBeli1 = 5;
        public static int PercentHPP = 6;
        public static int HargaBeli2 = 7;
        public static int PercentHargaBeli = 8;
        public static int HargaJual1 = 9;
        public static int HargaJual2 = 10;
        public static int HargaJual3 = 11;
        public static int Jenis = 12;
        public static int Barcode = 13;
        public static int Merk = 14;
        public static int KetSatuan = 15;
        public static int JumlahAwal = 16;
        public static int JumlahMinimal = 17;
        public static int Rak = 18;
        public static int Supplier = 19;
        public static int Keterangan = 20;
        public static int OpenPrice = 21;
        public static int StokMinus = 22;
        public static int StsUbahDiskon = 23;
        public static int StatusAktif = 24;
        public static int IDSatuan = 25;
        public static int Expired = 26;
        public static int NamaProdusen = 27;
    }
    class FilterBarang
    {
        internal string KategoriCaritext { get; set; } = string.Empty;
        internal string KategoriText { get; set; } = string.Empty;
        internal string SubKategoriText { get; set; } = string.Empty;
        internal string GudangText { get; set; } = string.Empty;
        internal string Kategori2Text { get; set; } = string.Empty;
        internal string PencarianBarangText { get; set; } = string.Empty;
        internal bool DataNonAKtif { get; set; } = false;
        /// <summary>
        /// The value is read from the setting each time an instance is built. The constructor does
        /// not assign it, so it keeps that value unless set later.
        /// </summary>
        internal int JumlahBarangPerPage { get; set; } = CymeNo.Settings.Umum.JumlahDataBarangPerPage;

        // Konstruktor dengan parameter
        public FilterBarang(
            string kategoriCaritext,
            string kategoriText,
            string subKategoriText,
            string gudangText,
            string kategori2Text,
            string pencarianBarangText,
            bool dataNonAKtif
        )
        {
            // Property initializers run before this body, so each argument replaces its
            // string.Empty or false default. A null argument leaves the property null.
            KategoriCaritext = kategoriCaritext;
            KategoriText = kategoriText;
            SubKategoriText = subKategoriText;
            GudangText = gudangText;
            Kategori2Text = kategori2Text;
            PencarianBarangText = pencarianBarangText;
            DataNonAKtif = dataNonAKtif;
        }
    }

}

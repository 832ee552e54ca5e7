/*
 * Holds data in mutable objects that have no behaviour of their own. Every type exposes public
 * get/set members over private fields or auto-properties, plus a parameterless constructor that
 * assigns nothing, and none of them validates, converts or derives a value. Data goes in only
 * through setters and comes out unchanged through getters, so nulls, negatives and contradictory
 * combinations are kept exactly as assigned. Instances share no state and need no call order.
 * Unset members keep language defaults: null for strings, tables, streams and object, 0 for
 * numbers, false for bool and DateTime.MinValue for dates.
 */
using System;
using System.Data;
using System.IO;

namespace MobileService.Model.Entity
{
    /// <summary>
    /// BarangTokoTUHL is the widest holder here. It mixes numeric ids with separately stored
    /// display names, double price slots, int status flags, string-typed quantities and settings, a
    /// stream and several DataTable references. Nothing ties an id to its name, so setting IdJenis
    /// to 3 leaves NamaJenis as whatever was last assigned, which may be null.
    /// </summary>
    public class BarangTokoTUHL
    {

        /// <summary>
        /// The empty body leaves every reference member null, every number 0 and both DateTime
        /// members at DateTime.MinValue. A caller reading Nama before setting it therefore gets
        /// null rather than an empty string.
        /// </summary>
        public BarangTokoTUHL() { }
        private string b_KodeUser;
        public string KodeUser { get { return b_KodeUser; } set { b_KodeUser = value; } }
        
        /// <summary>
        /// TglTransaksi is a non-nullable DateTime, so "not set" cannot be told apart from
        /// DateTime.MinValue by type alone.
        /// </summary>
        private DateTime b_TglTransaksi;
        public DateTime TglTransaksi { get { return b_TglTransaksi; } set { b_TglTransaksi = value; } }
        
        private int b_No;
        /// <summary>
        /// No is a plain int separate from Kode, and nothing keeps it unique across instances.
        /// </summary>
        public int No { get { return b_No; } set { b_No = value; } }

        private string b_Kode;
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        /// <summary>
        /// Each Id/Nama pair (Jenis, Merk, Motif, Ukuran, Satuan, Rak) is stored as two independent
        /// fields, and neither is looked up from the other.
        /// </summary>
        private int b_IdJenis;
        public int IdJenis { get { return b_IdJenis; } set { b_IdJenis = value; } }

        private string b_NamaJenis;
        public string NamaJenis { get { return b_NamaJenis; } set { b_NamaJenis = value; } }

        private int b_IdMerk;
        public int IdMerk { get { return b_IdMerk; } set { b_IdMerk = value; } }

        private string b_NamaMerk;
        public string NamaMerk { get { return b_NamaMerk; } set { b_NamaMerk = value; } }

        private int b_IdMotif;
        public int IdMotif { get { return b_IdMotif; } set { b_IdMotif = value; } }

        private string b_NamaMotif;
        public string NamaMotif { get { return b_NamaMotif; } set { b_NamaMotif = value; } }

        private int b_IdUkuran;
        public int IdUkuran { get { return b_IdUkuran; } set { b_IdUkuran = value; } }

        private string b_NamaUkuran;
        public string NamaUkuran { get { return b_NamaUkuran; } set { b_NamaUkuran = value; } }

        private int b_IdSatuan;
        public int IdSatuan { get { return b_IdSatuan; } set { b_IdSatuan = value; } }

        private string b_NamaSatuan;
        public string NamaSatuan { get { return b_NamaSatuan; } set { b_NamaSatuan = value; } }

        private int b_IdRak;
        public int IdRak { get { return b_IdRak; } set { b_IdRak = value; } }

        private string b_NamaRak;
        public string NamaRak { get { return b_NamaRak; } set { b_NamaRak = value; } }

        /// <summary>
        /// Produsen and Supplier are carried as string code/name pairs, unlike the int ids above,
        /// so a maintainer copying them must not treat them as numbers.
        /// </summary>
        private string b_KodeProdusen;
        public string KodeProdusen { get { return b_KodeProdusen; } set { b_KodeProdusen = value; } }

        private string b_NamaProdusen;
        public string NamaProdusen { get { return b_NamaProdusen; } set { b_NamaProdusen = value; } }

        private string b_KodeSupplier;
        public string KodeSupplier { get { return b_KodeSupplier; } set { b_KodeSupplier = value; } }

        private string b_NamaSupplier;
        public string NamaSupplier { get { return b_NamaSupplier; } set { b_NamaSupplier = value; } }

        /// <summary>
        /// Two purchase and three sale price slots are independent doubles. None is computed from
        /// another and any value, negative included, is stored as given.
        /// </summary>
        private double b_HargaBeli1;
        public double HargaBeli1 { get { return b_HargaBeli1; } set { b_HargaBeli1 = value; } }

        private double b_HargaBeli2;
        public double HargaBeli2 { get { return b_HargaBeli2; } set { b_HargaBeli2 = value; } }

        private double b_HargaJual1;
        public double HargaJual1 { get { return b_HargaJual1; } set { b_HargaJual1 = value; } }

        private double b_HargaJual2;
        public double HargaJual2 { get { return b_HargaJual2; } set { b_HargaJual2 = value; } }

        private double b_HargaJual3;
        public double HargaJual3 { get { return b_HargaJual3; } set { b_HargaJual3 = value; } }

        private string b_Barcode;
        public string Barcode { get { return b_Barcode; } set { b_Barcode = value; } }

        /// <summary>
        /// The Status* members are plain ints with no enforced range, so a consumer decides how to
        /// treat values other than those it expects. BarangDT holds StatusOpenPrice and
        /// StatusStokMinus as strings, so copying between the two needs conversion.
        /// </summary>
        private int b_StatusOpenPrice;
        public int StatusOpenPrice { get { return b_StatusOpenPrice; } set { b_StatusOpenPrice = value; } }

        private int b_StatusStokMinus;
        public int StatusStokMinus { get { return b_StatusStokMinus; } set { b_StatusStokMinus = value; } }

        private int b_StatusUbahDiskon;
        public int StatusUbahDiskon { get { return b_StatusUbahDiskon; } set { b_StatusUbahDiskon = value; } }

        private int b_StatusHargaJual;
        public int StatusHargaJual { get { return b_StatusHargaJual; } set { b_StatusHargaJual = value; } }

        private int b_StatusFavorit;
        public int StatusFavorit { get { return b_StatusFavorit; } set { b_StatusFavorit = value; } }

        private int b_StatusJual;
        public int StatusJual { get { return b_StatusJual; } set { b_StatusJual = value; } }

        private int b_StatusDiskonJual;
        public int StatusDiskonJual { get { return b_StatusDiskonJual; } set { b_StatusDiskonJual = value; } }

        private int b_StatusBarang;
        public int StatusBarang { get { return b_StatusBarang; } set { b_StatusBarang = value; } }

        private int b_StatusPajak;
        public int StatusPajak { get { return b_StatusPajak; } set { b_StatusPajak = value; } }

        private int b_StatusKonsinyasi;
        public int StatusKonsinyasi { get { return b_StatusKonsinyasi; } set { b_StatusKonsinyasi = value; } }

        private int b_StatusAktif;
        public int StatusAktif { get { return b_StatusAktif; } set { b_StatusAktif = value; } }

        private int b_StatusJumlahMinimal;
        public int StatusJumlahMinimal { get { return b_StatusJumlahMinimal; } set { b_StatusJumlahMinimal = value; } }

        private int b_StatusKomisiSales;
        public int StatusKomisiSales { get { return b_StatusKomisiSales; } set { b_StatusKomisiSales = value; } }

        private int b_StatusKomisiPegawai;
        public int StatusKomisiPegawai { get { return b_StatusKomisiPegawai; } set { b_StatusKomisiPegawai = value; } }

        private int b_StatusBarangSerial;
        public int StatusBarangSerial { get { return b_StatusBarangSerial; } set { b_StatusBarangSerial = value; } }

        /// <summary>
        /// Expired cannot be null. An item with no expiry still reads DateTime.MinValue unless a
        /// caller assigns some other value.
        /// </summary>
        private DateTime b_Expired;
        public DateTime Expired { get { return b_Expired; } set { b_Expired = value; } }

        /// <summary>
        /// Berat is held as a string while LeadTime is a double, so only LeadTime can be used in
        /// arithmetic without parsing.
        /// </summary>
        private string b_Berat;
        public string Berat { get { return b_Berat; } set { b_Berat = value; } }

        private double b_LeadTime;
        public double LeadTime { get { return b_LeadTime; } set { b_LeadTime = value; } }

        /// <summary>
        /// Discount and each commission kind have both an Rp and a Persen member. Both may be
        /// non-zero at once, and the class does not choose between them or combine them.
        /// </summary>
        private double b_DiskonRp;
        public double DiskonRp { get { return b_DiskonRp; } set { b_DiskonRp = value; } }

        private double b_DiskonPersen;
        public double DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }

        private double b_KomisiSalesRp;
        public double KomisiSalesRp { get { return b_KomisiSalesRp; } set { b_KomisiSalesRp = value; } }

        private double b_KomisiSalesPersen;
        public double KomisiSalesPersen { get { return b_KomisiSalesPersen; } set { b_KomisiSalesPersen = value; } }

        private double b_KomisiPegawaiRp;
        public double KomisiPegawaiRp { get { return b_KomisiPegawaiRp; } set { b_KomisiPegawaiRp = value; } }

        private double b_KomisiPegawaiPersen;
        public double KomisiPegawaiPersen { get { return b_KomisiPegawaiPersen; } set { b_KomisiPegawaiPersen = value; } }

        /// <summary>
        /// Jumlah and JumlahAwal are strings here, while StandarIkat and JumlahMinimal are doubles.
        /// Any comparison such as Jumlah against JumlahMinimal needs the caller to parse first. In
        /// BarangDT the same names are doubles.
        /// </summary>
        private string b_Jumlah;
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }

        private double b_StandarIkat;
        public double StandarIkat { get { return b_StandarIkat; } set { b_StandarIkat = value; } }

        private string b_JumlahAwal;
        public string JumlahAwal { get { return b_JumlahAwal; } set { b_JumlahAwal = value; } }

        private double b_JumlahMinimal;
        public double JumlahMinimal { get { return b_JumlahMinimal; } set { b_JumlahMinimal = value; } }

        /// <summary>
        /// The setter keeps the reference it is given, so the caller and this object share one
        /// MemoryStream. Its Position, contents and disposal affect both, and a reader may need to
        /// rewind before reading.
        /// </summary>
        private MemoryStream b_Foto;
        public MemoryStream Foto { get { return b_Foto; } set { b_Foto = value; } }

        private string b_Keterangan;
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }

        /// <summary>
        /// The Akun* values are free-form strings with no format check.
        /// </summary>
        private string b_AkunPersediaan;
        public string AkunPersediaan { get { return b_AkunPersediaan; } set { b_AkunPersediaan = value; } }

        private string b_AkunHpp;
        public string AkunHpp { get { return b_AkunHpp; } set { b_AkunHpp = value; } }

        private string b_AkunPendapatan;
        public string AkunPendapatan { get { return b_AkunPendapatan; } set { b_AkunPendapatan = value; } }

        private string b_AkunReturBeli;
        public string AkunReturBeli { get { return b_AkunReturBeli; } set { b_AkunReturBeli = value; } }

        private string b_AkunReturJual;
        public string AkunReturJual { get { return b_AkunReturJual; } set { b_AkunReturJual = value; } }

        /// <summary>
        /// PajakPersen is a string even though DiskonPersen and the commission percentages are
        /// doubles.
        /// </summary>
        private string b_PajakPersen;
        public string PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }

        /// <summary>
        /// The Item* members are strings whose content this class never inspects. Any structure
        /// inside them is defined entirely by the code that writes and reads them.
        /// </summary>
        private string b_ItemHarga;
        public string ItemHarga { get { return b_ItemHarga; } set { b_ItemHarga = value; } }

        private string b_ItemDiskon;
        public string ItemDiskon { get { return b_ItemDiskon; } set { b_ItemDiskon = value; } }

        private string b_ItemSatuan;
        public string ItemSatuan
        {
            get { return b_ItemSatuan; }
            set { b_ItemSatuan = value; }
        }
        private string b_ItemGudang;
        public string ItemGudang
        {
            get { return b_ItemGudang; }
            set { b_ItemGudang = value; }
        }

        private string b_ItemBahan;
        public string ItemBahan { get { return b_ItemBahan; } set { b_ItemBahan = value; } }

        private string b_ItemMultiBarcode;
        public string ItemMultiBarcode { get { return b_ItemMultiBarcode; } set { b_ItemMultiBarcode = value; } }

        private string b_ItemLevelHarga;
        public string ItemLevelHarga { get { return b_ItemLevelHarga; } set { b_ItemLevelHarga = value; } }

        private string b_ItemSerial;
        public string ItemSerial { get { return b_ItemSerial; } set { b_ItemSerial = value; } }

        private int b_StatusUbah;
        public int StatusUbah { get { return b_StatusUbah; } set { b_StatusUbah = value; } }

        /// <summary>
        /// Each DT* member holds a DataTable reference and none is created here, so its getter
        /// returns null until assigned. Rows added through a getter change the same table any other
        /// holder of that reference sees.
        /// </summary>
        private DataTable b_DTHargaJual;
        public DataTable DTHargaJual { get { return b_DTHargaJual; } set { b_DTHargaJual = value; } }

        private DataTable b_DTHargaSatuan;
        public DataTable DTHargaSatuan { get { return b_DTHargaSatuan; } set { b_DTHargaSatuan = value; } }

        private DataTable b_DTHargaPelanggan;
        public DataTable DTHargaPelanggan { get { return b_DTHargaPelanggan; } set { b_DTHargaPelanggan = value; } }

        private DataTable b_DTHargaPelangganMultiSatuan;
        public DataTable DTHargaPelangganMultiSatuan { get { return b_DTHargaPelangganMultiSatuan; } set { b_DTHargaPelangganMultiSatuan = value; } }

        private DataTable b_DTHargaJumlah;
        public DataTable DTHargaJumlah { get { return b_DTHargaJumlah; } set { b_DTHargaJumlah = value; } }

        private DataTable b_DTHargaJumlahMultiSatuan;
        public DataTable DTHargaJumlahMultiSatuan { get { return b_DTHargaJumlahMultiSatuan; } set { b_DTHargaJumlahMultiSatuan = value; } }

        private DataTable b_DTDiskonHarga;
        public DataTable DTDiskonHarga { get { return b_DTDiskonHarga; } set { b_DTDiskonHarga = value; } }

        private DataTable b_DTHargaMultiSatuan;
        public DataTable DTHargaMultiSatuan { get { return b_DTHargaMultiSatuan; } set { b_DTHargaMultiSatuan = value; } }

        private DataTable b_DTMultiBarcode;
        public DataTable DTMultiBarcode { get { return b_DTMultiBarcode; } set { b_DTMultiBarcode = value; } }

        private DataTable b_DTStokGudang;
        public DataTable DTStokGudang { get { return b_DTStokGudang; } set { b_DTStokGudang = value; } }

        /// <summary>
        /// DetailPakets is typed Object and accepts any value. A reader must cast it, and a cast to
        /// the wrong type throws InvalidCastException at the reader.
        /// </summary>
        private Object b_detailPakets;
        public Object DetailPakets { get { return b_detailPakets; } set { b_detailPakets = value; } }

        /// <summary>
        /// StatusPoin is a string, unlike the int Status* members, while NilaiPoin is a double.
        /// </summary>
        private string b_StatusPoin;
        public string StatusPoin { get { return b_StatusPoin; } set { b_StatusPoin = value; } }


        private double b_NilaiPoin;
        public double NilaiPoin { get { return b_NilaiPoin; } set { b_NilaiPoin = value; } }

        /// <summary>
        /// The percentage-change settings are stored independently and applied to nothing in this
        /// class. For example, setting PersenUbahHarga to 10 leaves HargaJual1 at its previous
        /// value.
        /// </summary>
        private int b_StatusUbahHargaJualBerdasarkanPresantase;
        public int StatusUbahHargaJualBerdasarkanPresantase { get { return b_StatusUbahHargaJualBerdasarkanPresantase; } set { b_StatusUbahHargaJualBerdasarkanPresantase = value; } }

        private double b_PersenUbahHarga;
        public double PersenUbahHarga { get { return b_PersenUbahHarga; } set { b_PersenUbahHarga = value; } }

        private int b_StatusTipeUbahHargaJualPresentase;
        public int StatusTipeUbahHargaJualPresentase { get { return b_StatusTipeUbahHargaJualPresentase; } set { b_StatusTipeUbahHargaJualPresentase = value; } }


        private int b_PembulatanPersentase;
        public int PembulatanPersentase { get { return b_PembulatanPersentase; } set { b_PembulatanPersentase = value; } }

        /// <summary>
        /// StatusAktifkanLevelHarga does not gate ItemLevelHarga or any DT* table here. All of them
        /// remain readable whatever its value.
        /// </summary>
        private int b_StatusAktifkanLevelHarga;
        public int StatusAktifkanLevelHarga { get { return b_StatusAktifkanLevelHarga; } set { b_StatusAktifkanLevelHarga = value; } }

    }

    /// <summary>
    /// BarangDT is a narrower item shape. Rak and Supplier are single strings rather than id/name
    /// pairs, StatusOpenPrice and StatusStokMinus are strings while StatusAktif is an int, and
    /// Jumlah, JumlahAwal and JumlahMinimal are doubles.
    /// </summary>
    public class BarangDT
    {

        public BarangDT() { }

        private string b_Kode;
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        private string b_NamaJenis;
        public string NamaJenis { get { return b_NamaJenis; } set { b_NamaJenis = value; } }

        private string b_NamaMerk;
        public string NamaMerk { get { return b_NamaMerk; } set { b_NamaMerk = value; } }

        private string b_NamaSatuan;
        public string NamaSatuan { get { return b_NamaSatuan; } set { b_NamaSatuan = value; } }

        private double b_HargaBeli1;
        public double HargaBeli1 { get { return b_HargaBeli1; } set { b_HargaBeli1 = value; } }

        private double b_HargaBeli2;
        public double HargaBeli2 { get { return b_HargaBeli2; } set { b_HargaBeli2 = value; } }

        private double b_HargaJual1;
        public double HargaJual1 { get { return b_HargaJual1; } set { b_HargaJual1 = value; } }

        private double b_HargaJual2;
        public double HargaJual2 { get { return b_HargaJual2; } set { b_HargaJual2 = value; } }

        private double b_HargaJual3;
        public double HargaJual3 { get { return b_HargaJual3; } set { b_HargaJual3 = value; } }

        private string b_Rak;
        public string Rak { get { return b_Rak; } set { b_Rak = value; } }

        private string b_Supplier;
        public string Supplier { get { return b_Supplier; } set { b_Supplier = value; } }

        private string b_StatusOpenPrice;
        public string StatusOpenPrice { get { return b_StatusOpenPrice; } set { b_StatusOpenPrice = value; } }

        private string b_StatusStokMinus;
        public string StatusStokMinus { get { return b_StatusStokMinus; } set { b_StatusStokMinus = value; } }

        private int b_StatusAktif;
        public int StatusAktif { get { return b_StatusAktif; } set { b_StatusAktif = value; } }

        /// <summary>
        /// JmlOrder and Jumlah are separate doubles, and neither is derived from the other.
        /// </summary>
        private double b_JmlOrder;
        public double JmlOrder { get { return b_JmlOrder; } set { b_JmlOrder = value; } }

        private double b_Jumlah;
        public double Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }

        /// <summary>
        /// KetSatuan and IDSatuan are both strings, independent of NamaSatuan.
        /// </summary>
        private string b_KetSatuan;
        public string KetSatuan
        {
            get { return b_KetSatuan; }
            set { b_KetSatuan = value; }
        }

        private double b_JumlahAwal;
        public double JumlahAwal { get { return b_JumlahAwal; } set { b_JumlahAwal = value; } }

        private double b_JumlahMinimal;
        public double JumlahMinimal { get { return b_JumlahMinimal; } set { b_JumlahMinimal = value; } }

        private string b_Keterangan;
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }

        private string b_Barcode;
        public string Barcode { get { return b_Barcode; } set { b_Barcode = value; } }

        /// <summary>
        /// IDSatuan is a string here but an int (IdSatuan) in BarangTokoTUHL. Moving a value from
        /// this type into that one needs a parse, which fails for non-numeric text.
        /// </summary>
        private string b_IDSatuan;
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }

        /// <summary>
        /// Like BarangTokoTUHL.Expired, this reads DateTime.MinValue when never assigned.
        /// </summary>
        private DateTime b_Expired;
        public DateTime Expired { get { return b_Expired; } set { b_Expired = value; } }

        private string b_NamaProdusen;
        public string NamaProdusen { get { return b_NamaProdusen; } set { b_NamaProdusen = value; } }
    }

    /// <summary>
    /// Gudang keys by an int Kode, while GudangDT, GudangTUHL and GudangObj use string codes. A
    /// letter-containing code from those types cannot be placed here without first mapping it to a
    /// number.
    /// </summary>
    public class Gudang
    {
        private int b_Kode;
        public int Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        public Gudang() { }
    }

    /// <summary>
    /// GudangDT has the same two member names as Gudang, but Kode is a string. Code that copies
    /// Kode across needs explicit conversion in the string-to-int direction.
    /// </summary>
    public class GudangDT
    {
        private string b_Kode;
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        public GudangDT() { }
    }

    /// <summary>
    /// GudangTUHL adds a row number, an address and a note to the string code and name, and the No
    /// value is not checked for uniqueness.
    /// </summary>
    public class GudangTUHL
    {
        public GudangTUHL() { }

        private int b_No;
        public int No { get { return b_No; } set { b_No = value; } }

        private string b_Kode;
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        private string b_Alamat;
        public string Alamat { get { return b_Alamat; } set { b_Alamat = value; } }

        private string b_Keterangan;
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }

    }

    /// <summary>
    /// GudangObj keeps StatusAktif as a string, whereas BarangTokoTUHL and BarangDT keep it as an
    /// int.
    /// </summary>
    public class GudangObj
    {
        public GudangObj() { }

        private string b_Kode;
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        private string b_Alamat;
        public string Alamat { get { return b_Alamat; } set { b_Alamat = value; } }

        private string b_Keterangan;
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }

        private string b_StatusAktif;
        public string StatusAktif { get { return b_StatusAktif; } set { b_StatusAktif = value; } }

    }
    /// <summary>
    /// AtributBarang keeps No and Id as separate ints. Status and Jumlah are strings while Harga is
    /// a double, so only Harga can be summed without parsing.
    /// </summary>
    public class AtributBarang
    {
        private int b_No;
        public int No { get { return b_No; } set { b_No = value; } }

        private int b_Id;
        public int Id { get { return b_Id; } set { b_Id = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        private string b_Status;
        public string Status { get { return b_Status; } set { b_Status = value; } }

        private string b_Jumlah;
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }

        private double b_Harga;
        public double Harga { get { return b_Harga; } set { b_Harga = value; } }

        public AtributBarang() { }
    }

    /// <summary>
    /// The HargaJual* group uses auto-properties, and every member is a string, including HPP,
    /// Hargabeli, Hargajual and DiskonPersen. Numbers travel as text, so an ordinal string
    /// comparison puts "9000" after "12500", and callers must parse before comparing or adding.
    /// </summary>
    public class HargaJualMS
    {
        public string KodeBarang { get; set; }
        public string IdSatuan { get; set; }
        public string NamaSatuan { get; set; }
        public string HPP { get; set; }
        public string Hargabeli { get; set; }
        public string Hargajual { get; set; }
        public HargaJualMS() { }
    }

    /// <summary>
    /// HargaJualJP extends the HargaJualMS price trio with Id, IdJenisPelanggan, NamaPelanggan,
    /// StsBarcode and DiskonPersen, and drops the unit members.
    /// </summary>
    public class HargaJualJP
    {
        public string Id { get; set; }
        public string KodeBarang { get; set; }
        public string IdJenisPelanggan { get; set; }
        public string NamaPelanggan { get; set; }
        public string HPP { get; set; }
        public string Hargabeli { get; set; }
        public string Hargajual { get; set; }
        public string StsBarcode { get; set; }
        public string DiskonPersen { get; set; }

        public HargaJualJP() { }
    }

    /// <summary>
    /// HargaJualMSJP holds exactly the union of the HargaJualMS and HargaJualJP members, so one row
    /// carries both a unit and an IdJenisPelanggan.
    /// </summary>
    public class HargaJualMSJP
    {
        public string Id { get; set; }
        public string KodeBarang { get; set; }
        public string IdJenisPelanggan { get; set; }
        public string IdSatuan { get; set; }
        public string NamaPelanggan { get; set; }
        public string NamaSatuan { get; set; }
        public string HPP { get; set; }
        public string Hargabeli { get; set; }
        public string Hargajual { get; set; }
        public string StsBarcode { get; set; }
        public string DiskonPersen { get; set; }
        public HargaJualMSJP() { }
    }

    /// <summary>
    /// NilaiAwal and NilaiAkhir are strings, and nothing keeps NilaiAwal at or below NilaiAkhir. As
    /// text, "10" sorts before "9", so range checks need numeric parsing.
    /// </summary>
    public class HargaJualHJJ 
    {
        public string Id { get; set; }
        public string KodeBarang { get; set; }
        /// <summary>
        /// Namabarang is cased differently from the Nama members of other types, and name-based
        /// mapping that is case-sensitive treats it as a distinct name.
        /// </summary>
        public string Namabarang { get; set; }
        public string NilaiAwal { get; set; }
        public string NilaiAkhir { get; set; }
        public string HPP { get; set; }
        public string Hargabeli { get; set; }
        public string Hargajual { get; set; }
        public string StsBarcode { get; set; }
        public string DiskonPersen { get; set; }
        public HargaJualHJJ() { }
    }

    /// <summary>
    /// HargaJualMSHJJ has the HargaJualHJJ members minus Namabarang, plus IdSatuan and NamaSatuan.
    /// </summary>
    public class HargaJualMSHJJ
    {
        public string Id { get; set; }
        public string KodeBarang { get; set; }
        public string IdSatuan { get; set; }
        public string NamaSatuan { get; set; }
        public string NilaiAwal { get; set; }
        public string NilaiAkhir { get; set; }
        public string HPP { get; set; }
        public string Hargabeli { get; set; }
        public string Hargajual { get; set; }
        public string StsBarcode { get; set; }
        public string DiskonPersen { get; set; }
        public HargaJualMSHJJ() { }
    }

    /// <summary>
    /// BarangSaldoAwal is an opening-stock row. Jumlah is a string while HargaBeli and Total are
    /// doubles, and Total is not computed. With Jumlah "3" and HargaBeli 5000, Total stays 0 until
    /// a caller sets 15000.
    /// </summary>
    public class BarangSaldoAwal
    {
        public BarangSaldoAwal() { }

        private int b_No;
        public int No { get { return b_No; } set { b_No = value; } }

        private string b_Kode;
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        /// <summary>
        /// Gudang and KodeGudang are two independent strings, and neither is filled from the other.
        /// </summary>
        private string b_Gudang;
        public string Gudang { get { return b_Gudang; } set { b_Gudang = value; } }

        private string b_Jumlah;
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }

        private string b_Satuan;
        public string Satuan { get { return b_Satuan; } set { b_Satuan = value; } }

        private double b_HargaBeli;
        public double HargaBeli { get { return b_HargaBeli; } set { b_HargaBeli = value; } }

        private double b_Total;
        public double Total
        {
            get { return b_Total; }
            set { b_Total = value; }
        }

        private int b_IDSatuan;
        public int IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }

        /// <summary>
        /// JumlahLama and HargaBeliLama sit beside the current Jumlah and HargaBeli as a second
        /// pair. The class never compares or copies between the two pairs, and HargaBeliLama is a
        /// string while HargaBeli is a double.
        /// </summary>
        private string b_JumlahLama;
        public string JumlahLama { get { return b_JumlahLama; } set { b_JumlahLama = value; } }

        private string b_KodeGudang;
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }

        private string b_HargaBeliLama;
        public string HargaBeliLama { get { return b_HargaBeliLama; } set { b_HargaBeliLama = value; } }

        /// <summary>
        /// StatusEnable defaults to false, so a freshly constructed row reads as not enabled until
        /// a caller sets it.
        /// </summary>
        private bool b_StatusEnable;
        public bool StatusEnable { get { return b_StatusEnable; } set { b_StatusEnable = value; } }

    }

    /// <summary>
    /// DTSaldoAwalBarang carries user, branch and warehouse codes with an int IdSatuan, string
    /// quantities and a double HargaBeli. It has no Total member, so any total must be computed by
    /// whoever reads it.
    /// </summary>
    public class DTSaldoAwalBarang
    {
        public DTSaldoAwalBarang() { }

        private string b_KodeUser;
        public string KodeUser { get { return b_KodeUser; } set { b_KodeUser = value; } }

        private string b_Kode;
        public string Kode { get { return b_Kode; } set { b_Kode = value; } }

        private string b_KodeCabang;
        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }

        private string b_KodeGudang;
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }

        private int b_IdSatuan;
        public int IdSatuan { get { return b_IdSatuan; } set { b_IdSatuan = value; } }

        private string b_Jumlah;
        public string Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }

        private string b_JumlahLama;
        public string JumlahLama { get { return b_JumlahLama; } set { b_JumlahLama = value; } }

        private double b_HargaBeli;
        public double HargaBeli { get { return b_HargaBeli; } set { b_HargaBeli = value; } }

    }

    /// <summary>
    /// KartuStokDT is a stock-movement row whose SaldoBarang is stored, not derived. With a prior
    /// balance of 10, BarangMasuk 5 and BarangKeluar 2, it reads 13 only if a caller computes and
    /// assigns that.
    /// </summary>
    public class KartuStokDT
    {
        private int b_No;
        public int No { get { return b_No; } set { b_No = value; } }

        private DateTime b_Tanggal;
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }

        private string b_NoBukti;
        public string NoBukti { get { return b_NoBukti; } set { b_NoBukti = value; } }

        private double b_BarangMasuk;
        public double BarangMasuk { get { return b_BarangMasuk; } set { b_BarangMasuk = value; } }

        private double b_BarangKeluar;
        public double BarangKeluar { get { return b_BarangKeluar; } set { b_BarangKeluar = value; } }

        private double b_SaldoBarang;
        public double SaldoBarang { get { return b_SaldoBarang; } set { b_SaldoBarang = value; } }

        private string b_Keterangan;
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }

        private string b_KodeUser;
        /// <summary>
        /// The public name Kodeuser differs in case from its field and from KodeUser on other
        /// types. Case-sensitive name matching, such as reflection lookups by name, will not pair
        /// them.
        /// </summary>
        public string Kodeuser { get { return b_KodeUser; } set { b_KodeUser = value; } }

        /// <summary>
        /// TglUrut is a second DateTime independent of Tanggal, and both read DateTime.MinValue
        /// when unset.
        /// </summary>
        private DateTime b_TglUrut;
        public DateTime TglUrut { get { return b_TglUrut; } set { b_TglUrut = value; } }

        public KartuStokDT() { }
    }

    /// <summary>
    /// BatasHargaDT holds three independent doubles with no ordering check. A minimum of 12000 with
    /// a maximum of 10000 is accepted, as is a HargaJual outside that range.
    /// </summary>
    public class BatasHargaDT
    {
        public BatasHargaDT() { }

        private double b_HargaJual;
        public double HargaJual { get { return b_HargaJual; } set { b_HargaJual = value; } }

        private double b_HargaJualMinimal;
        public double HargaJualMinimal { get { return b_HargaJualMinimal; } set { b_HargaJualMinimal = value; } }

        private double b_HargaJualMaksimal;
        public double HargaJualMaksimal { get { return b_HargaJualMaksimal; } set { b_HargaJualMaksimal = value; } }
    }
    /// <summary>
    /// BarcodeCetak carries a barcode string, a name and one sale price, and none of them is looked
    /// up from item data here.
    /// </summary>
    public class BarcodeCetak
    {
        public BarcodeCetak() { }

        private string b_Barcode;
        public string Barcode { get { return b_Barcode; } set { b_Barcode = value; } }

        private string b_Nama;
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }

        private double b_HargaJual;
        public double HargaJual { get { return b_HargaJual; } set { b_HargaJual = value; } }
    }
}

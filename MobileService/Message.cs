/*
 * Holds the shapes of the gateway traffic: MessageResult is one incoming request with a flat set
 * of optional fields, and Message is the outgoing reply. Every request field is wrapped in a
 * MessageValue, so each one, whatever it stands for, arrives as a string. A request fills only the
 * fields its header needs and leaves the rest unset. Reading a field therefore takes two steps:
 * check the wrapper for null, then parse value into the type the handler wants.
 */
namespace MobileService
{
    // A request from the gateway: every field is an object {"value": "..."}; _ws_OnMessage switches on headerX.
    public class MessageResult
    {
        /// <summary>
        /// The properties start out as null, so code that reads any field a request may omit must
        /// check the wrapper before touching value.
        /// </summary>
        public MessageValue Alamat { get; set; }
        public MessageValue Barcode { get; set; }
        public MessageValue baseStatusJBarang { get; set; }
        public MessageValue Bulan { get; set; }
        public MessageValue Cari { get; set; }
        public MessageValue CariNamaOrKode { get; set; }
        public MessageValue ComboKriteria { get; set; }
        public MessageValue ComboTextKriteria { get; set; }
        /// <summary>
        /// data and date differ by one letter but are separate keys; a request that fills one
        /// leaves the other null.
        /// </summary>
        public MessageValue data { get; set; }
        public MessageValue date { get; set; }
        public MessageValue DebetOrKredit { get; set; }
        public MessageValue defaultBarangTampilHargaPokok { get; set; }
        public MessageValue defaultBarangTampilkanDataBarangMultiSatuan { get; set; }
        public MessageValue defaultBarangTampilkanKeteranganMultiSatuan { get; set; }
        public MessageValue defaultBarangTampilkanMultiSatuanPadaPencarian { get; set; }
        public MessageValue defaultBarangTampilkanSatuanTerbesarPadaPencarian { get; set; }
        public MessageValue defaultCabang { get; set; }
        public MessageValue defaultdisplay { get; set; }
        public MessageValue defaultEnumVersiAplikasi { get; set; }
        public MessageValue defaultGudang { get; set; }
        public MessageValue DefaultKodeGudang { get; set; }
        public MessageValue DefaultNamaJenisPelanggan { get; set; }
        public MessageValue defaultPembelianOpsiDiskon { get; set; }
        public MessageValue defaultPembelianSatuanBeli { get; set; }
        public MessageValue defaultPembelianTampilanHargaBeli { get; set; }
        public MessageValue defaultPenjualanDefaultJumlahJual { get; set; }
        /// <summary>
        /// defaultUser, User and username are three independent fields, and filling one sets
        /// nothing in the others.
        /// </summary>
        public MessageValue defaultUser { get; set; }
        public MessageValue enumPencarian { get; set; }
        public MessageValue enumPrint { get; set; }
        public MessageValue filter { get; set; }
        public MessageValue Gudang { get; set; }
        public MessageValue Harga { get; set; }
        public MessageValue headerX { get; set; }
        public MessageValue ID { get; set; }
        public MessageValue IDJenisPelanggan { get; set; }
        public MessageValue IDSatuan { get; set; }
        public MessageValue IDStandarKonversiStok { get; set; }
        public MessageValue jenis { get; set; }
        public MessageValue JenisAkun { get; set; }
        public MessageValue jenisBarang { get; set; }
        public MessageValue JenisKas { get; set; }
        public MessageValue JenisSelisih { get; set; }
        public MessageValue JenisTransaksi { get; set; }
        public MessageValue Jumlah { get; set; }
        public MessageValue KasAsal { get; set; }
        public MessageValue KasTujuan { get; set; }
        public MessageValue Kategori { get; set; }
        public MessageValue Kategori2 { get; set; }
        public MessageValue Kelompok { get; set; }
        public MessageValue Keterangan { get; set; }
        public MessageValue KeteranganMultiSatuan { get; set; }
        public MessageValue kode { get; set; }
        public MessageValue KodeBarang { get; set; }
        public MessageValue KodeCabang { get; set; }
        public MessageValue KodeGudang { get; set; }
        public MessageValue KodePegawai { get; set; }
        public MessageValue Kota { get; set; }
        public MessageValue LevelAkun { get; set; }
        /// <summary>
        /// limit is text like every other field, so a handler must parse it before using it as a
        /// count.
        /// </summary>
        public MessageValue limit { get; set; }
        public MessageValue ModeForm { get; set; }
        public MessageValue ModeTransaksi { get; set; }
        public MessageValue Nama { get; set; }
        public MessageValue NamaJabatan { get; set; }
        public MessageValue namakas { get; set; }
        public MessageValue NamaKomponenGaji { get; set; }
        public MessageValue NamaPegawai { get; set; }
        public MessageValue NamaSales { get; set; }
        public MessageValue NamaTabel { get; set; }
        public MessageValue NamaUbah { get; set; }
        public MessageValue NameSorting { get; set; }
        public MessageValue NoBukti { get; set; }
        public MessageValue Nomor { get; set; }
        public MessageValue NomorKerjasamamitra { get; set; }
        public MessageValue NomorTransaksi { get; set; }
        public MessageValue Operator { get; set; }
        /// <summary>
        /// The typed-looking parameters still hold text: paramInt1.value "25" becomes 25 only after
        /// int.Parse, which throws on empty or non-numeric text, and paramBool, paramDate and
        /// paramDb need the same treatment.
        /// </summary>
        public MessageValue paramBool1 { get; set; }
        public MessageValue paramBool2 { get; set; }
        public MessageValue paramDate1 { get; set; }
        public MessageValue paramDate2 { get; set; }
        public MessageValue paramDb1 { get; set; }
        public MessageValue paramDb2 { get; set; }
        public MessageValue paramInt1 { get; set; }
        public MessageValue paramInt2 { get; set; }
        public MessageValue paramStr1 { get; set; }
        /// <summary>
        /// paramStr10 sits after paramStr1 only because of alphabetical ordering; it is an ordinary
        /// tenth string slot.
        /// </summary>
        public MessageValue paramStr10 { get; set; }
        public MessageValue paramStr2 { get; set; }
        public MessageValue paramStr3 { get; set; }
        public MessageValue paramStr4 { get; set; }
        public MessageValue paramStr5 { get; set; }
        public MessageValue paramStr6 { get; set; }
        public MessageValue paramStr7 { get; set; }
        public MessageValue paramStr8 { get; set; }
        public MessageValue paramStr9 { get; set; }
        /// <summary>
        /// The password arrives as a plain string in value, in the same way as every other field.
        /// </summary>
        public MessageValue password { get; set; }
        public MessageValue Pelanggan { get; set; }
        public MessageValue pencarianSort { get; set; }
        public MessageValue penjualanDecimal { get; set; }
        /// <summary>
        /// Penyesuaian and Penyesuian are two distinct properties; a request that uses one spelling
        /// leaves the other null.
        /// </summary>
        public MessageValue Penyesuaian { get; set; }
        public MessageValue Penyesuian { get; set; }
        public MessageValue perintah { get; set; }
        public MessageValue Posisi { get; set; }
        public MessageValue Rak { get; set; }
        public MessageValue SatuanKecil { get; set; }
        public MessageValue sort { get; set; }
        public MessageValue status { get; set; }
        public MessageValue StatusNonAktif { get; set; }
        public MessageValue SubKategori { get; set; }
        public MessageValue Supplier { get; set; }
        public MessageValue Tahun { get; set; }
        public MessageValue TampilkanSemua { get; set; }
        public MessageValue TextUrut { get; set; }
        /// <summary>
        /// Dates come as text in whatever format the sender wrote, so tglAwal and tglAkhir need
        /// parsing before any range comparison.
        /// </summary>
        public MessageValue tglAkhir { get; set; }
        public MessageValue tglAwal { get; set; }
        public MessageValue Tipe { get; set; }
        public MessageValue Tipetransaksi { get; set; }
        public MessageValue UrutBerdasarkan { get; set; }
        public MessageValue User { get; set; }
        public MessageValue username { get; set; }
        public MessageValue ViewData { get; set; }
        public MessageValue ViewMenu { get; set; }
    }

    /// <summary>
    /// The only member is a string; numbers, dates and flags are written inside it as text.
    /// </summary>
    public class MessageValue
    {
        public string value { get; set; }
    }

    // A reply to the gateway: the request's header and the data as JSON text.
    public class Message
    {
        /// <summary>
        /// HeaderX differs in case from the request's headerX; the two are separate properties on
        /// separate types, so the reply's header has to be copied across explicitly.
        /// </summary>
        public string HeaderX { get; set; }
        /// <summary>
        /// Data already holds serialized JSON, so serializing the Message again turns it into one
        /// escaped string field rather than a nested object.
        /// </summary>
        public string Data { get; set; }
    }
}

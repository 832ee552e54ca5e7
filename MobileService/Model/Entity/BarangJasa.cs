/*
 * Plain data shapes for goods and services: package lines, barcode and search rows, per-unit sale
 * prices, a stock adjustment header and a wide export row. They carry values and do no work of
 * their own. Money and quantities are doubles in some classes and strings in others, so moving a
 * value between shapes may need parsing or formatting. The export row keeps every column as text.
 */
using System;

namespace MobileService.Model.Entity
{
    // Goods and services: package contents, barcodes, item search, prices, stock adjustment and the data export.
    public class DetailPaket
    {
        public double HargaBeli { get; set; }
        public int IDSatuan { get; set; }
        /// <summary>
        /// Jumlah is the only field TBDetailPaket lacks, and it is text, so a quantity such as
        /// "2.5" must be parsed before any arithmetic with HargaBeli; double.Parse uses the current
        /// culture's decimal separator by default.
        /// </summary>
        public string Jumlah { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Satuan { get; set; }
    }

    /// <summary>
    /// This has the same fields as DetailPaket apart from Jumlah, so copying from it to DetailPaket
    /// leaves Jumlah null until it is set.
    /// </summary>
    public class TBDetailPaket
    {
        public double HargaBeli { get; set; }
        public int IDSatuan { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Satuan { get; set; }
    }

    public class TBDetailBarangBarcode
    {
        /// <summary>
        /// HargaJual is a double here but a string in LbCariBarang, so passing a price between the
        /// two needs a conversion.
        /// </summary>
        public double HargaJual { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
    }

    /// <summary>
    /// Every value in this search row is text, prices and unit ids included, except No, which is an
    /// int position.
    /// </summary>
    public class LbCariBarang
    {
        public string Barcode { get; set; }
        public string HargaJual { get; set; }
        public string IDSatuan { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public int No { get; set; }
        public string Satuan { get; set; }
    }

    /// <summary>
    /// As a struct, it is copied on assignment and when read from a list, so changing a copy's
    /// price leaves the original unchanged; a default instance has prices of 0, IdSatuan 0 and a
    /// null KodeBarang.
    /// </summary>
    public struct HargaBarangPenjualan
    {
        public double HargaRataRata { get; set; }
        public double HargaTerakhir { get; set; }
        public int IdSatuan { get; set; }
        public string KodeBarang { get; set; }
    }

    public class PenyesuaianStok
    {
        public string AkunPenyesuaian { get; set; }
        public string ItemMinimal { get; set; }
        public string ItemStok { get; set; }
        public string Keterangan { get; set; }
        public string KodeCabang { get; set; }
        public string KodeGudang { get; set; }
        public string KodeUser { get; set; }
        public string NoBukti { get; set; }
        /// <summary>
        /// PosisiStok is the only integer here; every other field is text apart from Tanggal.
        /// </summary>
        public int PosisiStok { get; set; }
        public string StsTransaksi { get; set; }
        /// <summary>
        /// An unset Tanggal stays DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Tanggal { get; set; }
    }

    /// <summary>
    /// Every column is a string, prices, flags and dates alike, such as HargaJual1, StatusAktif and
    /// TglTambah, so any arithmetic or comparison needs parsing first.
    /// </summary>
    public class EksporDataDB
    {
        public string AkunHpp { get; set; }
        public string AkunOngkos { get; set; }
        public string AkunPendapatan { get; set; }
        public string AkunPersediaan { get; set; }
        public string AkunReturBeli { get; set; }
        public string AkunReturJual { get; set; }
        public string Barcode { get; set; }
        public string Berat { get; set; }
        public string BeratAwal { get; set; }
        public string DiskonPersen { get; set; }
        public string DiskonRp { get; set; }
        public string Expired { get; set; }
        public string Foto { get; set; }
        /// <summary>
        /// Buy and sell prices come in three numbered levels, each a separate text field.
        /// </summary>
        public string HargaBeli1 { get; set; }
        public string HargaBeli2 { get; set; }
        public string HargaBeli3 { get; set; }
        public string HargaJual1 { get; set; }
        public string HargaJual2 { get; set; }
        public string HargaJual3 { get; set; }
        public string IDJenis { get; set; }
        public string IDKadar { get; set; }
        public string IDMerk { get; set; }
        public string IDMotif { get; set; }
        public string IDRak { get; set; }
        public string IDSatuan { get; set; }
        public string IDUkuran { get; set; }
        public string ItemBahan { get; set; }
        public string ItemDiskon { get; set; }
        public string ItemGudang { get; set; }
        public string ItemMultiBarcode { get; set; }
        public string ItemSatuan { get; set; }
        public string Jumlah { get; set; }
        public string JumlahAwal { get; set; }
        public string JumlahMinimal { get; set; }
        public string Kadar { get; set; }
        public string Keterangan { get; set; }
        public string Kode { get; set; }
        public string KodeProdusen { get; set; }
        public string KodeSupplier { get; set; }
        public string KomisiPegawaiPersen { get; set; }
        public string KomisiPegawaiRp { get; set; }
        public string KomisiSalesPersen { get; set; }
        public string KomisiSalesRp { get; set; }
        public string LeadTime { get; set; }
        public string Nama { get; set; }
        public string NamaJenis { get; set; }
        public string NamaMerk { get; set; }
        public string NamaMotif { get; set; }
        public string NamaProdusen { get; set; }
        public string NamaRak { get; set; }
        public string NamaSatuan { get; set; }
        public string NamaSupplier { get; set; }
        public string NamaUkuran { get; set; }
        public string NilaiPoin { get; set; }
        public string Ongkos { get; set; }
        public string PajakPersen { get; set; }
        public string StandarIkat { get; set; }
        public string StatusAktif { get; set; }
        public string StatusBarang { get; set; }
        public string StatusDiskonJual { get; set; }
        public string StatusFavorit { get; set; }
        public string StatusHargaBeli { get; set; }
        public string StatusHargaJual { get; set; }
        public string StatusJual { get; set; }
        public string StatusJumlahMinimal { get; set; }
        public string StatusKomisiPegawai { get; set; }
        public string StatusKomisiSales { get; set; }
        public string StatusKonsinyasi { get; set; }
        public string StatusOpenPrice { get; set; }
        public string StatusPajak { get; set; }
        public string StatusPoin { get; set; }
        public string StatusStokMinus { get; set; }
        public string TglTambah { get; set; }
        public string TglUbah { get; set; }
        /// <summary>
        /// The x-prefixed fields sit beside plain ones with overlapping names, such as xHargaJual1
        /// and HargaJual1, or xIDSatuan and IDSatuan; they are separate properties and are never
        /// filled from each other.
        /// </summary>
        public string xHargaJual { get; set; }
        public string xHargaJual1 { get; set; }
        public string xHargaJual2 { get; set; }
        public string xHargaJual3 { get; set; }
        public string xIDSatuan { get; set; }
        public string xJenisPelanggan { get; set; }
        public string xKode { get; set; }
        public string xNamaJenisPelanggan { get; set; }
        public string xNamaSatuan { get; set; }
        public string xNilaiAkhir { get; set; }
        public string xNilaiAwal { get; set; }
        public string xStatusHargaJual { get; set; }
    }
}

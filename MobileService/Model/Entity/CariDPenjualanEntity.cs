/*
 * Declares two flat records made only of auto-implemented string properties. Every value,
 * including Tanggal, JatuhTempo and all amounts, is therefore text and starts as null.
 */
namespace MobileService.Model.Entity
{
    public class Penjualan
    {
        public string Tanggal { get; set; }
        public string Nobukti { get; set; }
        public string Kode { get; set; }
        public string Kodetransaksi { get; set; }
        public string Nama { get; set; }
        public string Tunai { get; set; }
        public string Kredit { get; set; }
        public string Total { get; set; }
        public string Namakas { get; set; }
        public string Keterangan { get; set; }
    }

    /// <summary>
    /// Has no nested list: totals such as SubTotal and TotalHarga sit beside Nama, Jumlah, Harga
    /// and JumlahHarga in the same object.
    /// </summary>
    public class DetailPenjualan
    {
        public string Nobukti { get; set; }
        public string NamaPelanggan { get; set; }
        public string Alamat { get; set; }
        public string StatusPenjualan { get; set; }
        public string Tanggal { get; set; }
        public string JatuhTempo { get; set; }
        public string PotonganRp { get; set; }
        public string PPNRp { get; set; }
        public string BiayaLain { get; set; }
        public string SubTotal { get; set; }
        public string TotalHarga { get; set; }
        public string Nama { get; set; }
        public string Jumlah { get; set; }
        public string Satuan { get; set; }
        public string Harga { get; set; }
        public string JumlahHarga { get; set; }
        public string DiskonTotal { get; set; }
        public string KodeUser { get; set; }
        public string Tunai { get; set; }
        public string Kembali { get; set; }
        public string Uangmukaorder { get; set; }
        public string Kredit { get; set; }
    }
}

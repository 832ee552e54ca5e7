/*
 * Carries nineteen string auto-properties and does no parsing, arithmetic or formatting, so a
 * value such as Tanggal or TotalHarga is whatever text a caller set.
 */
namespace MobileService.Model.Entity
{
    public class DetailPembelian
    {
        public string Nobukti { get; set; }
        public string NamaSupplier { get; set; }
        public string Alamat { get; set; }
        public string StatusPembelian { get; set; }
        public string Tanggal { get; set; }
        public string JatuhTempo { get; set; }
        public string PotonganRp { get; set; }
        public string PPNRp { get; set; }
        public string BiayaLain { get; set; }
        public string SubTotal { get; set; }
        /// <summary>
        /// TotalHarga is not derived from SubTotal, PotonganRp, PPNRp or BiayaLain, and JumlahHarga
        /// is not derived from Jumlah and Harga; each holds only what was assigned.
        /// </summary>
        public string TotalHarga { get; set; }
        public string Nama { get; set; }
        public string Jumlah { get; set; }
        public string Satuan { get; set; }
        public string Harga { get; set; }
        public string JumlahHarga { get; set; }
        public string Tunai { get; set; }
        public string DiskonTotal { get; set; }
        public string KodeUser { get; set; }
    }
}

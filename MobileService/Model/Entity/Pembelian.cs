/*
 * Eleven string auto-properties with no logic; Tunai, Kredit and Total are text, so Total is never
 * computed from the other two, and uangmukaorder is in lower case.
 */
namespace MobileService.Model.Entity
{
    public class Pembelian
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
        public string uangmukaorder { get; set; }


    }
}

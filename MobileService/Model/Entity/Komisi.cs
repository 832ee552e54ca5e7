/*
 * Seven string auto-properties; KomisiPegawaiRp is not computed from TotalJual and
 * KomisiPegawaiPersen, and nama sits in lower case beside NamaPegawai.
 */
namespace MobileService.Model.Entity
{
    public class Komisi
    {
        public string NomorPenjualan { get; set; }
        public string Tanggal { get; set; }
        public string NamaPegawai { get; set; }
        public string nama { get; set; }
        public string TotalJual { get; set; }
        public string KomisiPegawaiPersen { get; set; }
        public string KomisiPegawaiRp { get; set; }
    }
}

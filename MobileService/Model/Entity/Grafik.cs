namespace MobileService.Model.Entity
{
    // A point of a sales chart (the columns of the chart queries).
    public class Grafik
    {
        public string Bulan { get; set; }
        public string Hargajual { get; set; }
        public string Jumlahjual { get; set; }
        public string Nama { get; set; }
        public string Namajenis { get; set; }
        public string Namamerk { get; set; }
        public string Tahun { get; set; }
        public string Tanggal { get; set; }
        public string Total { get; set; }
        public string Totaljual { get; set; }
    }
}

/*
 * Declares five flat holders with lower-case auto-properties and no logic; in LaporanNeraca,
 * LaporanLabaRugi and LaporanArusKas only jumlah is numeric (double), and the rest are strings.
 */
namespace MobileService.Model.Entity
{
    public class LaporanNeraca
    {
        public string kodeakun { get; set; }
        public string nama { get; set; }
        public string namainduk1 { get; set; }
        public string namainduk2 { get; set; }
        public string kodeakuninduk1 { get; set; }
        public string kodeakuninduk2 { get; set; }
        public double jumlah { get; set; }
    }
    public class Tes
    {
        public string nilai { get; set; }

    }
    public class SaldoAwal
    {
        public string saldoawal { get; set; }
    }
    /// <summary>
    /// Repeats LaporanNeraca's seven properties in the same order and adds kode, kelompok and
    /// posisi; the two classes share no base type, so a change to one is not reflected in the
    /// other.
    /// </summary>
    public class LaporanLabaRugi
    {
        public string kodeakun { get; set; }
        public string nama { get; set; }
        public string namainduk1 { get; set; }
        public string namainduk2 { get; set; }
        public string kodeakuninduk1 { get; set; }
        public string kodeakuninduk2 { get; set; }
        public double jumlah { get; set; }
        public string kode { get; set; }
        public string kelompok { get; set; }
        public string posisi { get; set; }
    }
    public class LaporanArusKas
    {
        public string kode { get; set; }
        public string nama { get; set; }
        public string statusaruskas { get; set; }
        public double jumlah { get; set; }
    }
}

/*
 * Carries one receivable payment as plain auto-properties, every one a string, including Tanggal
 * and the money totals, so any parsing into dates or numbers happens outside this class; each
 * stays null until set.
 */
namespace MobileService.Model.Entity
{
    public class BayarPiutang
    {
        public string KodeCabang { get; set; }
        public string KodeTransaksi { get; set; }
        public string KodeUser { get; set; }
        public string KodePelanggan { get; set; }
        public string KodeKas { get; set; }
        public string Tanggal { get; set; }
        public string TotalBayar { get; set; }
        public string SaldoDeposit { get; set; }
        public string TotalPotongan { get; set; }
        public string ReturTanpaNota { get; set; }
        public string Keterangan { get; set; }
        public string ItemPiutang { get; set; }
        public BayarPiutang()
        {

        }
    }
}

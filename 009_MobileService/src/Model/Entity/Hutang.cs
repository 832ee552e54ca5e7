namespace MobileService.Model.Entity
{
    // Supplier debts: balances per supplier, open notes and a payment.
    public class Hutang
    {
        public string Alamat { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Saldo { get; set; }
    }

    public class DetailHutang
    {
        public string Catatan { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public string SaldoHutang { get; set; }
        public string Tanggal { get; set; }
    }

    public class BayarHutang
    {
        public string ItemHutang { get; set; }
        public string Keterangan { get; set; }
        public string KodeCabang { get; set; }
        public string KodeKas { get; set; }
        public string KodeSupplier { get; set; }
        public string KodeTransaksi { get; set; }
        public string KodeUser { get; set; }
        public string ReturTanpaNota { get; set; }
        public string SaldoDeposit { get; set; }
        public string Tanggal { get; set; }
        public string TotalBayar { get; set; }
        public string TotalPotongan { get; set; }
    }
}

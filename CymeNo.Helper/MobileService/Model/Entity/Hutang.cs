/*
 * Property bags for supplier payables with no behaviour. Hutang and DetailHutang hold a supplier's
 * balance and its notes as text, and BayarHutang holds a payment as text. HutangDT, ByrHutangDT,
 * HistoriByrHutangDT and ByrHutangTUHT hold typed rows with double amounts and DateTime dates.
 * System is imported only for DateTime.
 */
using System;

namespace MobileService.Model.Entity
{
    // Supplier debts: balances per supplier, open notes, a payment and its history.
    public class Hutang
    {
        public string Alamat { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Saldo { get; set; }
    }

    /// <summary>
    /// One open note of a supplier, with its balance SaldoHutang kept as a string.
    /// </summary>
    public class DetailHutang
    {
        public string Catatan { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public string SaldoHutang { get; set; }
        public string Tanggal { get; set; }
    }

    /// <summary>
    /// Text counterpart of ByrHutangTUHT: each member here also exists there, but as a string, and
    /// Nomor, NoBukti, IdShift, NoGiro, Jumlah, Status and the two mitra members are absent.
    /// </summary>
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

    /// <summary>
    /// Typed version of Hutang with an int No and SaldoHutang as double.
    /// </summary>
    public class HutangDT
    {
        public int No { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Alamat { get; set; }
        public double SaldoHutang { get; set; }
    }

    /// <summary>
    /// A note row for paying: CbBayar is a bool flag and JumlahBayar is an amount separate from
    /// Saldo, so one row holds both what is owed and what is being paid; the owed amount is named
    /// Piutang here.
    /// </summary>
    public class ByrHutangDT
    {
        public int No { get; set; }
        public DateTime Tanggal { get; set; }
        public string Nomor { get; set; }
        public string NoBukti { get; set; }
        public string Catatan { get; set; }
        public double Piutang { get; set; }
        public double Potongan { get; set; }
        public double Saldo { get; set; }
        public bool CbBayar { get; set; }
        public double JumlahBayar { get; set; }
    }

    /// <summary>
    /// History row where the owed amount is JumlahHutang, unlike Piutang in ByrHutangDT.
    /// </summary>
    public class HistoriByrHutangDT
    {
        public int No { get; set; }
        public DateTime Tanggal { get; set; }
        public string Nomor { get; set; }
        public string NoBukti { get; set; }
        public string Nama { get; set; }
        public double JumlahHutang { get; set; }
        public double JumlahBayar { get; set; }
        public double Potongan { get; set; }
        public double Saldo { get; set; }
        public string JenisKas { get; set; }
        public string Keterangan { get; set; }
        public string User { get; set; }
        public string Ref { get; set; }
    }

    /// <summary>
    /// IdShift is an int and NoGiro, Jumlah and the totals are double, while ItemHutang stays a
    /// single string.
    /// </summary>
    public class ByrHutangTUHT
    {
        public string Nomor { get; set; }
        public string NoBukti { get; set; }
        public DateTime Tanggal { get; set; }
        public string KodeCabang { get; set; }
        public string KodeTransaksi { get; set; }
        public string KodeUser { get; set; }
        public string KodeSupplier { get; set; }
        public string KodeKas { get; set; }
        public int IdShift { get; set; }
        public double NoGiro { get; set; }
        public double Jumlah { get; set; }
        public double TotalBayar { get; set; }
        public double TotalPotongan { get; set; }
        public double SaldoDeposit { get; set; }
        public double ReturTanpaNota { get; set; }
        public string Keterangan { get; set; }
        public string Status { get; set; }
        public string ItemHutang { get; set; }
        public string NomorKerjasamaMitra { get; set; }
        public string RefPembayaranMitra { get; set; }
    }
}

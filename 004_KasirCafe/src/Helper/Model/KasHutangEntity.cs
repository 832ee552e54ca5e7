using System;

// Cash and payable rows of the Dao layer. 009 (MobileService) names the same classes, so they are
// in its namespace, to move into the shared library CymeNo.Helper.
namespace MobileService.Model.Entity
{
    public class HutangDT
    {
        public int No { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Alamat { get; set; }
        public double SaldoHutang { get; set; }
    }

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

    public class KasDT
    {
        public int No { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string NoRekening { get; set; }
        public string Pemilik { get; set; }
        public double SaldoKas { get; set; }
        public string Keterangan { get; set; }
    }

    public class KasTUHL
    {
        public string Kode { get; set; }
        public string KodeAkun { get; set; }
        public string AkunKartuKredit { get; set; }
        public string NamaKartuKredit { get; set; }
        public string Nama { get; set; }
        public string NoRekening { get; set; }
        public string Pemilik { get; set; }
        public double SaldoKas { get; set; }
        public string Keterangan { get; set; }
        public string StatusAktif { get; set; }
        public string StatusUbah { get; set; }
    }

    public class KasSaldoAwal
    {
        public int No { get; set; }
        public string IDKas { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public double SaldoAwal { get; set; }
        public double SaldoAwalLama { get; set; }
        public bool StatusTransaksi { get; set; }
    }

    public class DTSaldoAwalKas
    {
        public string KodeAkun { get; set; }
        public double SaldoAwal { get; set; }
    }

    public class KasMasukOrKeluarDT
    {
        public string NoBukti { get; set; }
        public DateTime Tanggal { get; set; }
        public string KodeCabang { get; set; }
        public string KodeKas { get; set; }
        public string KodeUser { get; set; }
        public string KodePartner { get; set; }
        public int IdShift { get; set; }
        public double Subtotal { get; set; }
        public int PosisiKas { get; set; }
        public int Status { get; set; }
        public string Keterangan { get; set; }
        public string Itemkas { get; set; }
    }

    public class MutasiKasDT
    {
        public int No { get; set; }
        public DateTime Tanggal { get; set; }
        public string Nomor { get; set; }
        public string NoBukti { get; set; }
        public string KasAsal { get; set; }
        public string KasTujuan { get; set; }
        public double Jumlah { get; set; }
        public string Keterangan { get; set; }
        public string User { get; set; }
    }

    public class BukuKasDT
    {
        public int No { get; set; }
        public string Tanggal { get; set; }
        public string Nomor { get; set; }
        public string Nobukti { get; set; }
        public string JenisTransaksi { get; set; }
        public string JenisKas { get; set; }
        public string Keterangan { get; set; }
        public double Masuk { get; set; }
        public double Keluar { get; set; }
        public double Saldo { get; set; }
        public string User { get; set; }
    }

    public class DTTutupTransaksi
    {
        public int No { get; set; }
        public string ID { get; set; }
        public string NomorPerhitunganKas { get; set; }
        public string NomorMutasiKas { get; set; }
        public DateTime Tanggal { get; set; }
        public string Operator { get; set; }
        public string KasAsal { get; set; }
        public string KasTujuan { get; set; }
        public double Tercatat { get; set; }
        public double JmlHitung { get; set; }
        public double Selisih { get; set; }
        public double Setor { get; set; }
        public string Penyesuaian { get; set; }
        public string Keterangan { get; set; }
    }

    public class TUHLTutupTransaksi
    {
        public string NoBukti { get; set; }
        public DateTime Tanggal { get; set; }
        public string KodeCabang1 { get; set; }
        public string KodeCabang2 { get; set; }
        public string KodeKas { get; set; }
        public string KodeKas2 { get; set; }
        public int IdShift { get; set; }
        public string KodeUser { get; set; }
        public string Otorisasi { get; set; }
        public double JumlahTercatat { get; set; }
        public double JumlahSebenarnya { get; set; }
        public double JumlahSetor { get; set; }
        public int Penyesuaian { get; set; }
        public string Keterangan { get; set; }
    }
}

/*
 * Property bags for cash accounts with no behaviour. Kas is the only one mapped to a table,
 * through Dapper.Contrib. The others carry list rows, account input, opening balances, a cash
 * in/out entry, a transfer and two shift-closing rows. Amounts are double except in
 * DTSaldoAwalKas, which holds its balance as text.
 */
using System;
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Entity
{
    // Cash accounts: lists, input, opening balances, cash in/out, transfers and the closing of a shift.
    [Table("KAS")]
    public class Kas
    {
        /// <summary>
        /// The Table attribute maps Kas to KAS; without it Dapper.Contrib would pluralise the type
        /// name and look for a table named Kass.
        /// </summary>
        public string Kode { get; set; }
        public string Nama { get; set; }
    }

    public class KasDT
    {
        public string Keterangan { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public int No { get; set; }
        public string NoRekening { get; set; }
        public string Pemilik { get; set; }
        public double SaldoKas { get; set; }
    }

    /// <summary>
    /// Input shape holding every KasDT member except No, plus KodeAkun, the two credit-card
    /// members, and StatusAktif and StatusUbah as strings.
    /// </summary>
    public class KasTUHL
    {
        public string AkunKartuKredit { get; set; }
        public string Keterangan { get; set; }
        public string Kode { get; set; }
        public string KodeAkun { get; set; }
        public string Nama { get; set; }
        public string NamaKartuKredit { get; set; }
        public string NoRekening { get; set; }
        public string Pemilik { get; set; }
        public double SaldoKas { get; set; }
        public string StatusAktif { get; set; }
        public string StatusUbah { get; set; }
    }

    /// <summary>
    /// Carries SaldoAwal and SaldoAwalLama side by side, so a row holds both the new and the
    /// previous opening balance.
    /// </summary>
    public class KasSaldoAwal
    {
        public string IDKas { get; set; }
        public string Kode { get; set; }
        public string Nama { get; set; }
        public int No { get; set; }
        public double SaldoAwal { get; set; }
        public double SaldoAwalLama { get; set; }
        public bool StatusTransaksi { get; set; }
    }

    /// <summary>
    /// PosisiKas, Status and StatusTransaksiMitra are ints; Subtotal is the amount and Itemkas
    /// holds the items as one string.
    /// </summary>
    public class KasMasukOrKeluarDT
    {
        public int IdShift { get; set; }
        public string Itemkas { get; set; }
        public string Keterangan { get; set; }
        public string KodeCabang { get; set; }
        public string KodeKas { get; set; }
        public string KodePartner { get; set; }
        public string KodeUser { get; set; }
        public string NoBukti { get; set; }
        public string NomorKerjasamaMitra { get; set; }
        public int PosisiKas { get; set; }
        public int Status { get; set; }
        public int StatusTransaksiMitra { get; set; }
        public double Subtotal { get; set; }
        public DateTime Tanggal { get; set; }
    }

    /// <summary>
    /// Names the source and target accounts in KasAsal and KasTujuan as strings, with a single
    /// Jumlah moved.
    /// </summary>
    public class MutasiKasDT
    {
        public double Jumlah { get; set; }
        public string KasAsal { get; set; }
        public string KasTujuan { get; set; }
        public string Keterangan { get; set; }
        public int No { get; set; }
        public string NoBukti { get; set; }
        public string Nomor { get; set; }
        public DateTime Tanggal { get; set; }
        public string User { get; set; }
    }

    /// <summary>
    /// SaldoAwal here is a string keyed by KodeAkun, unlike the double in KasSaldoAwal, so it must
    /// be parsed before any arithmetic.
    /// </summary>
    public class DTSaldoAwalKas
    {
        public string KodeAkun { get; set; }
        public string SaldoAwal { get; set; }
    }

    public class DTTutupTransaksi
    {
        public string ID { get; set; }
        public double JmlHitung { get; set; }
        public string KasAsal { get; set; }
        public string KasTujuan { get; set; }
        public string Keterangan { get; set; }
        public int No { get; set; }
        public string NomorMutasiKas { get; set; }
        public string NomorPerhitunganKas { get; set; }
        public string Operator { get; set; }
        public string Penyesuaian { get; set; }
        /// <summary>
        /// Selisih is stored, not derived from Tercatat and JmlHitung, so whoever fills the row has
        /// to keep it consistent with them.
        /// </summary>
        public double Selisih { get; set; }
        public double Setor { get; set; }
        public DateTime Tanggal { get; set; }
        public double Tercatat { get; set; }
    }

    /// <summary>
    /// Shift-close input naming two accounts, KodeKas and KodeKas2, and two branches, KodeCabang1
    /// and KodeCabang2.
    /// </summary>
    public class TUHLTutupTransaksi
    {
        public int IdShift { get; set; }
        public double JumlahSebenarnya { get; set; }
        public double JumlahSetor { get; set; }
        public double JumlahTercatat { get; set; }
        public string Keterangan { get; set; }
        public string KodeCabang1 { get; set; }
        public string KodeCabang2 { get; set; }
        public string KodeKas { get; set; }
        public string KodeKas2 { get; set; }
        public string KodeUser { get; set; }
        public string NoBukti { get; set; }
        public string Otorisasi { get; set; }
        /// <summary>
        /// Penyesuaian is an int here but a string in DTTutupTransaksi, so moving it between the
        /// two needs a conversion.
        /// </summary>
        public int Penyesuaian { get; set; }
        public DateTime Tanggal { get; set; }
    }
}

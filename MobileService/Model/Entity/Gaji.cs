/*
 * Plain data shapes for payroll: computing and paying salaries, salary slips, attendance and
 * commission detail rows, and kasbon balances and entries. Most classes ending in DT carry an int
 * No, while the TUHL classes each carry NoBukti, KodeCabang, KodeUser and a Tanggal together. The
 * same idea is often typed differently from class to class, as text in one, a number or date in
 * another. Code that copies values between these shapes must convert them explicitly.
 */
using System;

namespace MobileService.Model.Entity
{
    // Payroll: salaries, their computation and payment, attendance and commission details, advances (kasbon).
    public class Gaji
    {
        /// <summary>
        /// Every field is text, amounts and dates too, so Totalgaji or Potongan must be parsed
        /// before they can be summed.
        /// </summary>
        public string Bulangaji { get; set; }
        public string Gajikotor { get; set; }
        public string Keterangan { get; set; }
        public string Kodeuser { get; set; }
        public string Namapegawai { get; set; }
        public string Nomorpegawai { get; set; }
        public string Penghasilan { get; set; }
        public string Potongan { get; set; }
        public string Status { get; set; }
        public string Tglbayar { get; set; }
        public string Totalgaji { get; set; }
    }

    public class HitungGajiDT
    {
        /// <summary>
        /// BulanGaji is text here but a DateTime in HitungGajiTUHL, so moving a month between the
        /// two needs parsing one way and formatting the other.
        /// </summary>
        public string BulanGaji { get; set; }
        public double GajiAbsen { get; set; }
        public double GajiPenghasilan { get; set; }
        public double GajiPotongan { get; set; }
        public string Jabatan { get; set; }
        public string Keterangan { get; set; }
        public string KodePegawai { get; set; }
        public string NamaPegawai { get; set; }
        public string Nomor { get; set; }
        /// <summary>
        /// Payment state is a string here, StatusBayar, but an int in HitungGajiTUHL, Status, so
        /// the two cannot be assigned directly.
        /// </summary>
        public string StatusBayar { get; set; }
        public DateTime Tanggal { get; set; }
        public string TglBayar { get; set; }
        public double TotalGaji { get; set; }
        public string User { get; set; }
    }

    public class HitungGajiTUHL
    {
        public DateTime BulanGaji { get; set; }
        public double GajiKotor { get; set; }
        public string ItemGaji { get; set; }
        /// <summary>
        /// JumlahKasbon is a double, like the other amounts in this class.
        /// </summary>
        public double JumlahKasbon { get; set; }
        public string Keterangan { get; set; }
        public string KodeCabang { get; set; }
        public string KodePegawai { get; set; }
        public string KodeUser { get; set; }
        public string NoBukti { get; set; }
        public double Penghasilan { get; set; }
        public double Potongan { get; set; }
        public int Status { get; set; }
        public DateTime Tanggal { get; set; }
    }

    public class BayarGajiDT
    {
        public string BulanGaji { get; set; }
        public string Catatan { get; set; }
        /// <summary>
        /// CBBayar is the row's only bool; the amounts around it, Penghasilan, Potongan,
        /// JumlahBayar and Saldo, are doubles.
        /// </summary>
        public bool CBBayar { get; set; }
        public double JumlahBayar { get; set; }
        public int No { get; set; }
        public string NoBukti { get; set; }
        public string Nomor { get; set; }
        public string Pegawai { get; set; }
        public double Penghasilan { get; set; }
        public double Potongan { get; set; }
        public double Saldo { get; set; }
    }

    public class BayarGajiTUHL
    {
        public string ItemGaji { get; set; }
        public string Keterangan { get; set; }
        public string KodeCabang { get; set; }
        public string KodeKas { get; set; }
        public string KodeUser { get; set; }
        public string NoBukti { get; set; }
        public DateTime Tanggal { get; set; }
        public double TotalBayar { get; set; }
    }

    public class HistoriBayarGajiDT
    {
        public string Kas { get; set; }
        public string Keterangan { get; set; }
        public int No { get; set; }
        public string NoBukti { get; set; }
        public string Nomor { get; set; }
        public DateTime Tanggal { get; set; }
        public double TotalBayar { get; set; }
        public double TotalGaji { get; set; }
        public double TotalPenghasilan { get; set; }
        public double TotalPotongan { get; set; }
    }

    public class SlipGaji
    {
        /// <summary>
        /// These properties use upper-case names, unlike the other classes here, and hold the month
        /// and week as text.
        /// </summary>
        public string BULANGAJI { get; set; }
        public string MINGGUGAJI { get; set; }
        public string NAMAJABATAN { get; set; }
        public string NAMAPEGAWAI { get; set; }
    }

    public class DetailSlipGaji
    {
        public double JUMLAH { get; set; }
        public string NAMAKOMPONENGAJI { get; set; }
    }

    public class DetailPenggajianDT
    {
        public string BtnDetail { get; set; }
        public string Deskripsi { get; set; }
        public string IDKomponenGaji { get; set; }
        public double Jumlah { get; set; }
        public int No { get; set; }
        public string StatusKomponen { get; set; }
    }

    public class DetailAbsenPermenitDT
    {
        /// <summary>
        /// The name GajIAbsen is used as spelled; JmlMenit is a long, which C# converts to double
        /// implicitly when it is multiplied by Tarif.
        /// </summary>
        public double GajIAbsen { get; set; }
        public string IDAbsen { get; set; }
        public long JmlMenit { get; set; }
        public DateTime Keluar { get; set; }
        public string Keterangan { get; set; }
        public DateTime Masuk { get; set; }
        public int No { get; set; }
        public double Tarif { get; set; }
    }

    public class DetailJumlahAbsenDT
    {
        /// <summary>
        /// The id is spelled IDAbensi here and IDAbsen in DetailAbsenPermenitDT, so code that moves
        /// an id between the two rows must name each spelling as it stands.
        /// </summary>
        public string IDAbensi { get; set; }
        public string Keterangan { get; set; }
        public int No { get; set; }
        public double Tarif { get; set; }
        public DateTime TglAbsen { get; set; }
    }

    public class DetailKomisiDT
    {
        public string JasaBarang { get; set; }
        public string Kode { get; set; }
        public double Komisi { get; set; }
        public double KomisiPersen { get; set; }
        public int No { get; set; }
        public string NomorPenjualan { get; set; }
        public double TotalJual { get; set; }
    }

    public class KomisiPegawaiDT
    {
        public string JasaBarang { get; set; }
        public double Komisi { get; set; }
        public double KomisiPersen { get; set; }
        public string NamaPegawai { get; set; }
        public int No { get; set; }
        public string NomorPenjualan { get; set; }
        public DateTime Tanggal { get; set; }
        public double TotalJual { get; set; }
    }

    public class DetailKomisiKasirDT
    {
        public string HitungDari { get; set; }
        public string JenisKomisi { get; set; }
        /// <summary>
        /// DetailKomisiKasirDT alone uses decimal for money; adding its Komisi to a double such as
        /// DetailKomisiDT.Komisi needs an explicit cast, because C# has no implicit conversion
        /// between decimal and double.
        /// </summary>
        public decimal Komisi { get; set; }
        public int No { get; set; }
        public string Nomor { get; set; }
        public string NomorPenjualan { get; set; }
        public decimal Persen { get; set; }
        public decimal SubTotalPenjualan { get; set; }
        public DateTime Tanggal { get; set; }
    }

    public class KasbonDT
    {
        public string Jabatan { get; set; }
        public string Kode { get; set; }
        public int No { get; set; }
        public string Pegawai { get; set; }
        /// <summary>
        /// SaldoKasbon is a double balance, with no separate sign field.
        /// </summary>
        public double SaldoKasbon { get; set; }
    }

    public class KasbonTUHL
    {
        public double Jumlah { get; set; }
        public string Keterangan { get; set; }
        public string KodeCabang { get; set; }
        public string KodeKas { get; set; }
        public string KodePegawai { get; set; }
        public string KodeUser { get; set; }
        public string NoBukti { get; set; }
        public string Nomor { get; set; }
        /// <summary>
        /// Posisi is an int and is the only integer field in KasbonTUHL apart from none else;
        /// Jumlah is a double and Tanggal a DateTime.
        /// </summary>
        public int Posisi { get; set; }
        public DateTime Tanggal { get; set; }
    }
}

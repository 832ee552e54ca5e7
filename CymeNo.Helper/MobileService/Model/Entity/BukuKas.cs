/*
 * Property bags for a cash book with no behaviour of their own. BukuKas carries a line with every
 * value as text, and BukuKasDT carries a line with numeric amounts and an int No. Five detail
 * types describe the transaction a line can point to. None of them refers to another; they only
 * share key members such as Kodetransaksi, Nobukti and Nomor, so any join between them happens
 * wherever they are filled.
 */
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Entity
{
    // The cash book and the details of the transaction behind each of its lines.
    public class BukuKas
    {
        /// <summary>
        /// Masuk, Keluar and Saldo are strings here, so any sum or comparison of amounts needs
        /// parsing first; for example "1000" sorts before "900" as text.
        /// </summary>
        public string Jeniskas { get; set; }
        public string Keluar { get; set; }
        public string Keterangan { get; set; }
        public string Kodetransaksi { get; set; }
        public string Masuk { get; set; }
        public string Nobukti { get; set; }
        public string Refjurnal { get; set; }
        public string Saldo { get; set; }
        public string Tanggal { get; set; }
    }

    /// <summary>
    /// Typed form of a cash-book line: amounts are double and No is an int, and it adds
    /// JenisTransaksi, Nomor and User while lacking Refjurnal.
    /// </summary>
    public class BukuKasDT
    {
        public string JenisKas { get; set; }
        public string JenisTransaksi { get; set; }
        public double Keluar { get; set; }
        public string Keterangan { get; set; }
        public string KodeTransaksi { get; set; }
        public double Masuk { get; set; }
        public int No { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public double Saldo { get; set; }
        /// <summary>
        /// Tanggal stays a string even here, so ordering by date is textual unless the caller
        /// parses it.
        /// </summary>
        public string Tanggal { get; set; }
        public string User { get; set; }
    }

    /// <summary>
    /// Cash-transaction detail holding one Subtotal and a Catatan, all as strings.
    /// </summary>
    public class DetailBukuKasDetailKas
    {
        public string Catatan { get; set; }
        public string Keterangan { get; set; }
        public string Kodetransaksi { get; set; }
        public string Kodeuser { get; set; }
        public string Nama { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public string Subtotal { get; set; }
        public string Tanggal { get; set; }
    }

    /// <summary>
    /// Same nine string members as DetailBukuKasDetailHutang; only the type name tells a receivable
    /// detail from a payable one.
    /// </summary>
    public class DetailBukuKasDetailPiutang
    {
        public string Jumlah { get; set; }
        public string Keterangan { get; set; }
        public string Kodetransaksi { get; set; }
        public string Kodeuser { get; set; }
        public string Nama { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public string Posisi { get; set; }
        public string Tanggal { get; set; }
    }

    public class DetailBukuKasDetailHutang
    {
        public string Jumlah { get; set; }
        public string Keterangan { get; set; }
        public string Kodetransaksi { get; set; }
        public string Kodeuser { get; set; }
        public string Nama { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public string Posisi { get; set; }
        public string Tanggal { get; set; }
    }

    /// <summary>
    /// One flat row that mixes item members (Namabarang, Satuan, Harga, Jumlah, Jumlahharga) with
    /// note totals (Subtotal, Potonganrp, Ppnrp, Biayalain, Totalharga), so one object carries both
    /// an item and its note's totals.
    /// </summary>
    public class DetailBukuKasDetailReturPenjualan
    {
        public string Alamat { get; set; }
        public string Biayalain { get; set; }
        public string Harga { get; set; }
        public string Jumlah { get; set; }
        public string Jumlahharga { get; set; }
        public string Keterangan { get; set; }
        public string Kodetransaksi { get; set; }
        public string Kodeuser { get; set; }
        public string Nama { get; set; }
        public string Namabarang { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public string Potonganrp { get; set; }
        public string Ppnrp { get; set; }
        public string Satuan { get; set; }
        public string Statusretur { get; set; }
        public string Subtotal { get; set; }
        public string Tanggal { get; set; }
        public string Totalharga { get; set; }
    }

    /// <summary>
    /// Member for member the same as DetailBukuKasDetailReturPenjualan, all strings.
    /// </summary>
    public class DetailBukuKasDetailReturPembelian
    {
        public string Alamat { get; set; }
        public string Biayalain { get; set; }
        public string Harga { get; set; }
        public string Jumlah { get; set; }
        public string Jumlahharga { get; set; }
        public string Keterangan { get; set; }
        public string Kodetransaksi { get; set; }
        public string Kodeuser { get; set; }
        public string Nama { get; set; }
        public string Namabarang { get; set; }
        public string Nobukti { get; set; }
        public string Nomor { get; set; }
        public string Potonganrp { get; set; }
        public string Ppnrp { get; set; }
        public string Satuan { get; set; }
        public string Statusretur { get; set; }
        public string Subtotal { get; set; }
        public string Tanggal { get; set; }
        public string Totalharga { get; set; }
    }
}

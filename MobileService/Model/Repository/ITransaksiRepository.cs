/*
 * Declares cross-cutting transaction queries: period-closing checks, list views for stok opname,
 * kas, penyesuaian stok, orders and retur, buku besar data, and poin totals. It also declares
 * checks on whether a nomor has related retur, payment or order records. ITutupBukuRepository
 * declares CekTutupBulan and CekTutupTahun with the same DateTime signature. Each interface must
 * still be implemented on its own.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface ITransaksiRepository
    {
        Pesan CekTutupTahun(DateTime periode);
        Pesan CekTutupBulan(DateTime periode);
        IList<StoKOpnameDT> GetListStokOpname(string CariNobuktiOrKet, DateTime Date1, DateTime Date2, string Namabarang, string Operator, 
            string JenisSelisih, string Penyesuian, String Gudang, string Kategori, string SubKategori, string NameSorting, string sort, int defaultBarangTampilHargaPokok);
        IList<DetailTransaksiKasDT> GetListDetailTransaksiKas(string ModeTransaksi, string CariNobuktiOrKet, string CariJenisPemasukkan, DateTime Date1,
                    DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort);
        Pesan GetKodeKasTransaksi(string JenisTransaksi, string NomorTransaksi);
        IList<TransaksiKasDT> GetListTransaksiKas(string ModeTransaksi, string CariNobuktiOrKet, DateTime Date1,
                   DateTime Date2, string JenisKas, string Operator, string NameSorting, string sort);
        Pesan GetTransaksiJurnal();
        Pesan GetSaldoAwalAkunInduk(string KodeAkun, string LevelAkun);
        /// <summary>
        /// TabelName lets one method check for duplicate nomor bukti across different tables, with
        /// NomorBuktiUbah as the value being edited.
        /// </summary>
        Pesan GetNoBuktiSama(string NomorBukti, string NomorBuktiUbah, string TabelName);
        Pesan GetCekReturPenjualan(string NomorPenjualan);
        Pesan GetBayarPiutang(string NomorPenjualan);
        IList<PenyesuaianStokDT> GetDataListPenyesuaianStok(int Tipe, string CariNobuktiOrKet, DateTime Date1, DateTime Date2,
            string Gudang, string Penyesuaian, string NameSorting, string sort);
        IList<PenyesuaianStokDetailDT> GetDataListPenyesuaianStokDetail(int Tipe, string CariNobuktiOrKet, string CariNamaBarang, DateTime Date1, DateTime Date2,
            string Gudang, string Penyesuaian, string NameSorting, string sort);
        /// <summary>
        /// This nine-argument version returns DataTable. IPembelianRepository declares a
        /// six-argument GetListOrderPembelian that returns IList of TransaksiDT instead.
        /// </summary>
        DataTable GetListOrderPembelian(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string Operator, string Supplier, string NameSorting, string sort, string CariNobuktiOrKet, string Status);
        /// <summary>
        /// GetListOrderPenjualan is overloaded in this interface. This six-argument form returns
        /// IList of TransaksiDT, and the ten-argument form below returns DataTable with separate
        /// StatusSelesai and StatusAmbil filters.
        /// </summary>
        IList<TransaksiDT> GetListOrderPenjualan(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string TextCari, string Operator, string DefaultNamaJenisPelanggan);
        Pesan CekOrderTransaksi(string NomorOrder, string NamaTabel);
        DataTable Getlistreturpenjualan(string Gudang, string CariNobuktiOrKet, DateTime TglAwal, DateTime TglAkhir, string Pelanggan, string Operator, string Jenistransaksi, string NameSorting, string sort, string DefaultNamaJenisPelanggan);
        DataTable GetListOrderPenjualan(string ModeForm, DateTime TglAwal, DateTime TglAkhir, string Operator, string Pelanggan, string NameSorting, string sort, string CariNobuktiOrKet, string StatusSelesai, string StatusAmbil);
        /// <summary>
        /// TanggalSelesai is passed as a string, while StatusSelesai is a Boolean.
        /// </summary>
        string GetSimpanStatusOrder(string NomorOrder, Boolean StatusSelesai, string TanggalSelesai);
        DataTable GetDataBukuBesar(DateTime Date1, DateTime Date2, string KodeAkun);
        Pesan GetPoinTransaksi(string Nomor);
        Pesan GetTotalPoinPelanggan(string KodePelanggan, DateTime date1, DateTime date2);
        Pesan GetBayarHutang(string NomorPembelian);
        Pesan GetCekReturPembelian(string NomorPembelian);
        /// <summary>
        /// Callers that omit Jenis get "SO". A C# default value comes from the static type at the
        /// call site, so a call made through the implementing class uses that class's default
        /// instead.
        /// </summary>
        Pesan IsBarangMasuk(string Nomor, string Jenis = "SO");
    }
}

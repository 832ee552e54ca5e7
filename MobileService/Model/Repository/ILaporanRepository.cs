/*
 * Declares the report queries: Neraca, LabaRugi and ArusKas as typed lists, then DataTable reports
 * grouped under Penjualan, Sediaan Barang, Laba Rugi and Penjualan Barang. Filters mostly arrive
 * as separate strings and DateTimes, with a DTO used for the per-barang sales pair.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface ILaporanRepository
    {
        #region Neraca

        /// <summary>
        /// The three typed reports take date strings, unlike the DataTable reports below, which
        /// take DateTime.
        /// </summary>
        IList<LaporanNeraca> GetLaporanNeraca(string tglAwal, string tglAkhir);

        string GetPeriodeAwal();

        /// <summary>
        /// Returns the value as a string, not a numeric type.
        /// </summary>
        string GetSaldoAwalArusKas(string tglAwal, string namaKas);

        #endregion

        #region Laba Rugi

        IList<LaporanLabaRugi> GetLaporanLabaRugi(string tglAwal, string tglAkhir, string jenis);

        #endregion

        #region AruasKas

        IList<LaporanArusKas> GetLaporanArusKas(string tglAwal, string tglAkhir, string namaKas);

        #endregion

        #region Laporan Penjualan
        DataTable GetBukuBesar(DateTime Awal, DateTime Akhir, string NamaCari, string Kategori);

        DataTable PenjualanHarian(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2);

        DataTable PenjualanNota(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string TipeTransaksi, bool TampilDetail);

        /// <summary>
        /// C# names are case-sensitive, so PenjualanPerBarang and PenjualanPerbarang further down
        /// are separate members; this one takes loose filters, the other a
        /// DtoStringSQLPenjualanPerBarang.
        /// </summary>
        DataTable PenjualanPerBarang(string Operator, String JenisBarang, String MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2);

        DataTable PenjualanNotaSales(String JenisLaporan, String Pelanggan, String Sales, DateTime Date1, DateTime Date2);

        DataTable OrderPerNota(String StatusBarang, String Pelanggan, DateTime Date1, DateTime Date2, Boolean Tampildetail);

        /// <summary>
        /// Same filters as PenjualanPerBarang plus an Int32 JenisNilai, returning one Pesan instead
        /// of a table.
        /// </summary>
        Pesan TotalPenjualanPerBarang(string Operator, String JenisBarang, String MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2, Int32 JenisNilai);

        DataTable OrderPerBarang(String StatusSelesai, String StatusAmbil, DateTime Date1, DateTime Date2);

        /// <summary>
        /// StatusBarang is an int here but a string in PenjualanPerBarang and
        /// TotalPenjualanPerBarang.
        /// </summary>
        DataTable BarangTerlaris(String JenisBarang, String MerkBarang, DateTime Date1, DateTime Date2, int StatusBarang, String JenisLaporan, String Jumlah);

        DataTable DaftarPiutangPenjualan(String namapelanggan,String jenis);

        /// <summary>
        /// LabaRugiBarangRekap and LabaRugiBarang take identical parameters, including
        /// BarangTampilHargaPokok as a string, while the stock reports below take
        /// defaultBarangTampilHargaPokok as an int.
        /// </summary>
        DataTable LabaRugiBarangRekap(string Pelanggan, string Operator, String JenisBarang, String MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok);

        DataTable LabaRugiBarang(string Pelanggan, string Operator, String JenisBarang, String MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2, string BarangTampilHargaPokok);

        DataTable LabaRugiTransaksiDetail(string Pelaggan, string Operator, String JenisBarang, String MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2);

        DataTable LabaRugiTransaksi(string Pelanggan, string Operator, String JenisBarang, String MerkBarang, string NamaSupplier, DateTime Date1, DateTime Date2);

        DataTable DataPelanggan(String namapelanggan, String jenislaporan, DateTime date1, DateTime date2);

        /// <summary>
        /// Shares the seven-parameter shape of LabaRugiTransaksi, with no BarangTampilHargaPokok
        /// argument.
        /// </summary>
        DataTable ParamLabaRugiBarang(String Pelanggan, String Operator, String JenisBarang, String MerkBarang, String NamaSupplier, DateTime Date1, DateTime Date2);

        /// <summary>
        /// The Harian, Bulanan and Tahunan tables take only a date range, with no further filter.
        /// </summary>
        DataTable TabelPenjualanHarian(DateTime Date1, DateTime Date2);

        DataTable TabelPenjualanBulanan(DateTime Date1, DateTime Date2);

        DataTable TabelPenjualanTahunan(DateTime Date1, DateTime Date2);

        DataTable ReturPerbarang(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2);

        DataTable PiutangPenjualanPelanggan(string KodePelanggan,String jenis);

        DataTable PembayaranPiutang(String namapelanggan, String jenis, DateTime Date1, DateTime Date2);

        DataTable RekapDataSales(String namaSales, DateTime date1, DateTime date2);

        DataTable DataSales(String namasales);

        /// <summary>
        /// Adds DefaultNamaJenisPelanggan to the filter set that PenjualanHarian uses.
        /// </summary>
        DataTable ReturPenjualan(string JenisLaporan, string Operator, string Pelanggan, DateTime Date1, DateTime Date2, string DefaultNamaJenisPelanggan);
        #endregion

        #region Laporan Sediaan Barang

        DataTable DataStokMinimal(string KodeGudang, String JenisBarang, String NamaSupplier, String MerkBarang, String Urut);

        /// <summary>
        /// The int defaultBarangTampilHargaPokok here, and in DataBarang, the StokOpname reports
        /// and the LabaRugiStok reports, is passed in on every call.
        /// </summary>
        DataTable DataHargaBeli(string KodeGudang, String JenisBarang, String NamaSupplier, String MerkBarang, String Urut, int defaultBarangTampilHargaPokok);

        DataTable DataHargaBeliTerakhir(string KodeGudang, String JenisBarang, String NamaSupplier, String MerkBarang, String Urut);

        DataTable DataHargaJual(string KodeGudang, String JenisBarang, String NamaSupplier, String MerkBarang, String Urut);

        DataTable PerputarangBarang(string Operator, string JenisBarang, string MerkBarang, string NamaSupplier,
            DateTime Date1, DateTime Date2);

        DataTable DataBarang(string Gudang, string JenisBarang, string Merk, string NamaSupplier, string Urut, int defaultBarangTampilHargaPokok);

        DataTable DataJasa(string JenisBarang, string Urut);

        DataTable DataPaket(string JenisBarang, string Urut);

        /// <summary>
        /// LaporanStokOpname and its Rekap counterpart take identical parameters.
        /// </summary>
        DataTable LaporanStokOpname(string KodeGudang, String JenisBarang, String MerkBarang, String NamaSupplier, String Urut, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok);

        DataTable LaporanStokOpnameRekap(string KodeGudang, String JenisBarang, String MerkBarang, String NamaSupplier, String Urut, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok);

        DataTable LaporanBarangMasuk(string KodeGudang, String JenisBarang, String MerkBarang, String NamaSupplier, String Urut, DateTime Date1, DateTime Date2);

        DataTable LaporanBarangKeluar(string KodeGudang, String JenisBarang, String MerkBarang, String NamaSupplier, String Urut, DateTime Date1, DateTime Date2);

        #endregion

        #region Laporan Laba Rugi

        DataTable LabaRugiStokRekap(string JenisBarang, String MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok);

        DataTable LabaRugiStok(string JenisBarang, String MerkBarang, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok);

        /// <summary>
        /// Adds JenisKategori, JenisLaporan, Penyesuaian, Kategori and SubKategori to the filters
        /// of LabaRugiStokRekap and drops JenisBarang and MerkBarang.
        /// </summary>
        DataTable LabaRugiStokRekapKategori(String JenisKategori, string JenisLaporan, string Penyesuaian, String Kategori, String SubKategori, DateTime Date1, DateTime Date2, int defaultBarangTampilHargaPokok);

        #endregion

        #region Laporan Penjualan Barang

        /// <summary>
        /// Both per-barang reports share one DtoStringSQLPenjualanPerBarang filter, so new criteria
        /// go into that type rather than these signatures.
        /// </summary>
        DataTable PenjualanPerbarang(DtoStringSQLPenjualanPerBarang filter);

        DataTable PenjualanPerbarangRekap(DtoStringSQLPenjualanPerBarang filter);

        /// <summary>
        /// Keeps the loose-parameter shape of PenjualanPerBarang instead of the DTO.
        /// </summary>
        DataTable PenjualanPerMenuRekap(string Operator, String JenisBarang, String MerkBarang, string StatusBarang, DateTime Date1, DateTime Date2);

        #endregion
    }
}

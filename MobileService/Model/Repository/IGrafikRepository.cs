/*
 * Declares chart queries returning IList of Grafik and table queries returning DataTable, whose
 * columns this contract does not type. Some members take loose dates while others take filter
 * objects or an IntervalDate.
 */
using CymeNo.Helper.Dto;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IGrafikRepository
    {
        /// <summary>
        /// The Harian, Bulanan and Tahunan queries share one shape, a pair of date strings with no
        /// fixed format.
        /// </summary>
        IList<Grafik> GetGrafikPenjualanHarian(string tglAwal, string tglAkhir);
        IList<Grafik> GetGrafikPenjualanBulanan(string tglAwal, string tglAkhir);
        IList<Grafik> GetGrafikPenjualanTahunan(string tglAwal, string tglAkhir);
        /// <summary>
        /// Limit and status arrive as strings here, while TabelPenjualanTerlaris below takes its
        /// status as an int.
        /// </summary>
        IList<Grafik> GetGrafikPenjualanTerlaris(string filter, string limit, string status, string tglAwal, string tglAkhir);
        IList<Grafik> GetGrafikHargaJualPerBarang(string kode, string tglAwal, string tglAkhir);

        DataTable TabelPenjualanTerlaris(string Filter, string Nilai, int Status, DateTime Date1, DateTime Date2);
        DataTable TabelJasaTerlaris(string Filter, string Nilai, int Status, DateTime Date1, DateTime Date2);
        DataTable TabelHargaPenjualanPerbarang(string Filter, DateTime Date1, DateTime Date2);
        DataTable TablePenjualanPelanggan(String kodePelanggan, DateTime start, DateTime end, String periodeLaporan);
        DataTable TablePenjualanSales(String kodeSales, DateTime start, DateTime end, String periodeLaporan);
        /// <summary>
        /// Filter objects bundle the parameters here, so a new criterion changes the filter type
        /// rather than this signature.
        /// </summary>
        DataTable TableGrafikPenjualan(FilterGrafikPenjualan filter);
        DataTable TableGrafikPenjualanMultiPeriode(FilterGrafikPenjualanMultiPeriode filter);
        DataTable GetGrafikAktivitasPenjualanPerJam(String tglAwal, string tglAkhir, string hari);
        DataTable GetGrafikAktivitasPenjualanPerHari(String tglAwal, string tglAkhir);

        /// <summary>
        /// These take an IntervalDate instead of separate dates, unlike the GetGrafikAktivitas pair
        /// above, which take date strings.
        /// </summary>
        DataTable DataLaporanAktivitasPerJam(IntervalDate intervalDate, string periodeLaporan);
        DataTable DataLaporanAktivitasPerHari(IntervalDate intervalDate, string periodeLaporan);

    }
}

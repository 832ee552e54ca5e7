/*
 * Declares the period-closing contract. It has checks for monthly and yearly closing, lookups for
 * the first and last period, and penyusutan and kelompok aset reads for a given year and month. It
 * also has DataTable-based save, delete and yearly save calls.
 */
using MobileService.Model.Entity;
using System;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface ITutupBukuRepository
    {
        Pesan CekTutupBulan(DateTime Periode);
        /// <summary>
        /// CekTutupBulan2 has the same DateTime signature as CekTutupBulan, so the two can only be
        /// told apart by name.
        /// </summary>
        Pesan CekTutupBulan2(DateTime Periode);
        Pesan CekTutupTahun(DateTime Periode);
        Pesan GetPeriodeAwal();
        Pesan GetPeriodeAkhir();
        Pesan GetJumlahPenyusutan(string AkunPenyusutan, int Tahun, string Bulan);
        DataTable GetKelompokAset(int Tahun, string Bulan);
        string SimpanTutupBuku(DataTable Obj);
        string HapusTutupBuku(DataTable Obj);
        string SimpanTutupBukuTahunan(DataTable Obj);
    }
}

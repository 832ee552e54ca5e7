/*
 * Declares accounting report queries that return a DataTable. Single-period forms take one or two
 * DateTime values. Multi-period forms take an IDateMultiPeriode, which supplies the start and end
 * of each period.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IAkuntansiRepository
    {
        /// <summary>
        /// GetDataNeraca takes one date, while GetDataArusKas and GetDataLabaRugi take a two-date
        /// range.
        /// </summary>
        System.Data.DataTable GetDataNeraca(DateTime Date1);
        System.Data.DataTable NeracaMultiPeriode(IDateMultiPeriode dateMultiPeriode);
        /// <summary>
        /// JenisLaporan and JenisKas pick the variant as strings, whereas the multi-period forms
        /// split Langsung and Standar variants into separate methods.
        /// </summary>
        System.Data.DataTable GetDataArusKas(DateTime Date1, DateTime Date2, string JenisLaporan, string JenisKas);
        System.Data.DataTable ArusKasLangsungMultiPeriode(string JenisKas, IDateMultiPeriode dateMultiPeriode);
        System.Data.DataTable ArusKasStandarMultiPeriode(string JenisKas, IDateMultiPeriode dateMultiPeriode);
        System.Data.DataTable GetDataLabaRugi(DateTime Date1, DateTime Date2, string JenisLaporan);
        System.Data.DataTable LabaRugiMultiPeriodeLangsung(IDateMultiPeriode dateMultiPeriode);
        System.Data.DataTable LabaRugiMultiPeriodeStandart(IDateMultiPeriode dateMultiPeriode);
        System.Data.DataTable GetDataJurnal(DateTime Date1, DateTime Date2);

        Pesan GetSaldoAwalKas(string Jeniskas, DateTime Date1);
        IList<AkunDT> GetAkunAll(string Kategori, string NamaCari, bool StatusNonAktif, string sort);
        Pesan GetNilaiLevelAkun(string KodeAkun);
        Pesan CekAkunDigunakan(String KodeAkun);
      
    }
}

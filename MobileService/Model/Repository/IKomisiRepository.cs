/*
 * Declares Komisi lists over string date ranges and report lists over DateTime ranges.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IKomisiRepository
    {
        #region Komisi

        IList<Komisi> GetAllKomisi(string tglAwal, string tglAkhir);
        IList<Komisi> GetByNameKomisi(string name, string tglAwal, string tglAkhir);

        #endregion

        #region Laporan

        IList<KomisiPegawaiDT> GetListKomisiPegawaiAdvance(string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, String Status, string UrutBerdasarkan, string enumPencarian);
        /// <summary>
        /// Returns the concrete List type rather than IList, unlike the other results here.
        /// </summary>
        List<DetailKomisiKasirDT> GetListKomisiKasir(string KodePegawai, DateTime date);

        #endregion
    }
}

/*
 * Declares Kasbon access: listing, save, history by date range, delete, and two per-Pegawai Pesan
 * queries.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IKasbonRepository
    {
        #region Kasbon
        IList<KasbonDT> GetAllKasbon(string NamaPegawai, String NamaJabatan, string UrutBerdasarkan, string enumPencarian);
        string SimpanKasbon(KasbonTUHL Obj);
        IList<KasbonHistoriDT> GetHistoriKasbon(DateTime TglAwal, DateTime TglAkhir, string NamaPegawai);
        Pesan HitungMaxDateKasbos(string KodePegawai);
        Pesan HitungKasbonPegawai(String KodePegawai);
        /// <summary>
        /// Delete takes the whole KasbonTUHL, the same type that save takes.
        /// </summary>
        string HapusKasbon(KasbonTUHL Obj);

        #endregion
    }
}

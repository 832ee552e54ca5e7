/*
 * Declares Aset queries and saves, mostly as DataTable. GetKelompokAset is overloaded: with no
 * argument it returns names, and with one name it returns a DataTable.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IAsetRepository
    {
        Pesan GetCekTransaksiAset(string AkunPenyusutan);
        Pesan GetCekNoAset(string noaset, string noasetUbah);
        IList<string> GetKelompokAset();
        System.Data.DataTable GetKelompokAset(string NamaKelompokAset);
        System.Data.DataTable GetDataAsetAll(string KelompokAset, string Cari, DateTime TglAwal, bool xStatusAktif, string NameSorting, string sort);
        System.Data.DataTable GetDataUbah(string IDAset);
        /// <summary>
        /// Writes a whole DataTable, with the command passed as the Perintah string.
        /// </summary>
        string Simpan(System.Data.DataTable Obj, string Perintah);
    }
}

/*
 * Declares JurnalUmum access: the GetCekJurnaTidakImbang check, listing by date range and search
 * name, detail by Nomor, and save and delete that take a DataTable.
 */
using System;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IJurnalUmumRepository
    {
        #region Jurnal Umum

        DataTable GetCekJurnaTidakImbang();
        DataTable GetJurnalUmum(DateTime Date1, DateTime Date2, String NamaCari);

        String SimpanJurnal(DataTable Obj);

        /// <summary>
        /// Unlike SimpanJurnal, delete also takes a defaultKodeUser.
        /// </summary>
        string HapusJurnal(DataTable Obj, string defaultKodeUser);

        DataTable GetDetailJurnalUmum(string Nomor);

        #endregion
    }
}

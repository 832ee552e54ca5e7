/*
 * Declares HakAkses and JenisUser data access plus nine menu getters that all take the same
 * IDMenuInduk and IDJenisUser and return a DataTable. Saving access rights takes a DataTable
 * rather than typed objects.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IHakAksesRepository
    {
        #region Hak Akses

        IList<HakAkses> GetHakAkses(string menuanak, String idjenisuser);

        IList<JenisUserDT> GetJenisUser();

        DataTable GetMenuData(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuPenjualan(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuPembelian(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuKonsinyasi(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuPersediaan(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuKasBank(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuPenggajian(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuAkuntansi(String IDMenuInduk, String IDJenisUser);

        DataTable GetMenuPengaturan(String IDMenuInduk, String IDJenisUser);
        String SimpanHakAkses(DataTable Obj);

        /// <summary>
        /// The JenisUser writes below, SimpanJenisUser, UbahJenisUser and HapusJenisUser, return
        /// String, while the Cek members return Pesan, so checks and writes report back in
        /// different shapes.
        /// </summary>
        Pesan CekNamaJenisUser(string Nama, string NamaUbah);

        Pesan CekJenisUser(String ID);

        String SimpanJenisUser(String NamaJenisUser);

        String UbahJenisUser(String NamaJenisUser, String ID);

        String HapusJenisUser(String ID);

        /// <summary>
        /// Takes a single cloud ID string and answers with a Pesan.
        /// </summary>
        Pesan SyncDataUser(String idCLoud);
        #endregion
    }
}

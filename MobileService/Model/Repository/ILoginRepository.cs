/*
 * Declares login and startup queries: two lookups returning Login lists, a DataTable login, a
 * separate absensi login, field checks, menu rights and dashboard data.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface ILoginRepository
    {
        IList<Login> GetLogin(Login login);
        IList<Login> GetLoginx(String username, String password);

        DataTable Login(String Username, String Password);

        Pesan CekFields(String NamaTable, String NamaField);

        DataTable LoadHakAksesMenuToko(String HakAkses);

        /// <summary>
        /// Returns a single DashboardDT for a date range, a cloud ID and a kas name.
        /// </summary>
        DashboardDT GetDataDashboard(DateTime Date1, DateTime Date2, String idcloud, String namaKas);

        Pesan GetMenuAnak(String Username);

        DataTable LoginAbsensi(string Username, string Password);

    }
}

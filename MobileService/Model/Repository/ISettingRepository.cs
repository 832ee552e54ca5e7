/*
 * Declares three read methods that each return IList of SettingModels, and one int-returning
 * update for the cloud id setting.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface ISettingRepository
    {
        IList<SettingModels> GetSettingIDCloud();
        IList<SettingModels> GetSettingNamaToko();
        IList<SettingModels> GetSettingAlamatToko();
        int UpdateIDCloud(SettingModels obj);
       
    }
}

/*
 * Holds one setting as a Kodesetting and Nilai string pair, both null until assigned.
 */
namespace MobileService.Model.Entity
{
    public class SettingModels
    {
        public string Kodesetting { get; set; }
        public string Nilai { get; set; }

    }
    
}

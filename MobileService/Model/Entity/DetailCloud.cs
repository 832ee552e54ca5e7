/*
 * Plain holder of six string auto-properties with no table mapping; expired_at is kept as text and
 * is not parsed here.
 */
namespace MobileService.Model.Entity
{
    public class DetailCloud
    {
        public string serialdevice { get; set; }
        public string namadevice { get; set; }
        public string expired_at { get; set; }
        public string id { get; set; }
        public string Kota_ { get; set; }
        public string Hasil { get; set; }
    }
}

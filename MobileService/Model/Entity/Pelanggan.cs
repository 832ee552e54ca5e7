/*
 * Seven string auto-properties with no logic; Hasil, Username and Password reuse the names found
 * on Login.
 */
namespace MobileService.Model.Entity
{
    public class Pelanggan
    {
        public string Kode { get; set; }
        public string Nama { get; set; }
        public string Alamat { get; set; }
        public string Kota_ { get; set; }
        public string Hasil { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

    }
}

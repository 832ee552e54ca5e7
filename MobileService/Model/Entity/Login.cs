/*
 * Six string auto-properties, with idjenisuser and aksesdashboard in lower case; setting any of
 * them triggers nothing.
 */
namespace MobileService.Model.Entity
{
    public class Login
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Hasil { get; set; }
        public string MenuAkses { get; set; }
        public string idjenisuser { get; set; }
        public string aksesdashboard { get; set; }

    }
}

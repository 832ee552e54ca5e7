/*
 * Maps to table Supplier via Dapper.Contrib; all seven members are plain auto-properties, and none
 * is named Id or marked [Key], so no key is inferred.
 */
using Dapper.Contrib.Extensions;


namespace MobileService.Model.Entity
{
    [Table("Supplier")]
    public class Supplier
    {
        public string Kode { set; get; }
        public string Nama { set; get; }
        public string Alamat { set; get; }
        public string Kota_ { set; get; }
        public string Hasil { set; get; }
        public string Username { set; get; }
        public string Password { set; get; }
    }
}

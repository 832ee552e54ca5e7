/*
 * Maps to table HakAksesDT through Dapper.Contrib; the lowercase id matches the Id key convention
 * case-insensitively, so Dapper.Contrib treats id as the key.
 */
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Entity
{
    [Table("HakAksesDT")]
    public class HakAkses
    {
        public string id { get; set; }
        public string idjenisuser { get; set; }
        public string idmenuanak { get; set; }
        public string statuslihat { get; set; }
        public string statustambah { get; set; }
        public string statusubah { get; set; }
        public string statushapus { get; set; }
    }
}

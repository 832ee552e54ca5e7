/*
 * Pairs a Status string with a Keterangan string; both are null until set.
 */
namespace MobileService.Model.Entity
{
    public class Pesan
    {
        public string Status { get; set; }
        public string Keterangan { get; set; }
    }
}

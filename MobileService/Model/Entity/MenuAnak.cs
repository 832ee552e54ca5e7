/*
 * Holds a single string id and nothing else.
 */
namespace MobileService.Model.Entity
{
    public class MenuAnak
    {
        public string id { get; set; }
    }
}

/*
 * Wraps a single string, jumlah, which is null until set and is not parsed here.
 */
namespace MobileService.Model.Entity
{
    public class Deposit
    {
        public string jumlah { get; set; }
        public Deposit()
        {

        }
    }
}

/*
 * An auto-property record; StatusAKtif starts at the enum's default value, whereas DetailShift
 * sets it to Aktif.
 */
namespace MobileService.Model.Entity
{
    public class Shift
    {
        public int Id { get; set; }
        public string Nama { get; set; }
        public EStatusAKtif StatusAKtif { get; set; }
    }
}

/*
 * Holds a card number, name, address and balance as string auto-properties, all null until set;
 * Saldo is not parsed here.
 */
namespace MobileService.Model.Entity
{
    public class Piutang
    {
        public string Nomorkartu { get; set; }
        public string Nama { get; set; }
        public string Alamat { get; set; }
        public string Saldo { get; set; }
        public Piutang()
        {

        }
    }
}

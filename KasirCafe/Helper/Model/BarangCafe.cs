/*
 * Item as sold in the cafe: code, name, selling price, discount and tax each as both an amount and
 * a percentage, and an integer unit ID.
 */
namespace KasirCafe.Helper.Model
{
    public class BarangCafe
    {
        public string KodeBarang { get; set; }
        public string Nama { get; set; }
        public double HargaJual { get; set; }

        public double DiskonRp { get; set; }
        public double DiskonPersen { get; set; }

        public double PajakRP { get; set; }
        public double PajakPersen { get; set; }
        public int IDSatuan { get; set; }
    }
}

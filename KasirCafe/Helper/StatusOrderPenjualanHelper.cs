namespace KasirCafe.Helper
{
    public class StatusOrderPenjualanHelper
    {
        /// <summary>
        /// The order kind stored in STATUSKATEGORIORDER, as MainForm sets it.
        /// </summary>
        public enum StatusOrderPenjualan
        {
            DiTempat = 1,
            Reservasi = 2,
            Delivery = 3,
        }
    }
}

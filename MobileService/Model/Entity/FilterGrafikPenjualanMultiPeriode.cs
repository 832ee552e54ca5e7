/*
 * Groups three independent FilterGrafikPenjualan values; each stays null until assigned, since no
 * constructor creates them.
 */
namespace MobileService.Model.Entity
{
    public class FilterGrafikPenjualanMultiPeriode
    {
        public FilterGrafikPenjualan Periode1 { set; get; }
        public FilterGrafikPenjualan Periode2 { set; get; }
        public FilterGrafikPenjualan Periode3 { set; get; }
    }
}

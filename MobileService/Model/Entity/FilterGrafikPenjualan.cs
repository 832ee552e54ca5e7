/*
 * Plain filter holder with two codes, a Start/End DateTime range, a period value and OnlyHasSales,
 * which stays false unless set.
 */
using System;

namespace MobileService.Model.Entity
{
    public class FilterGrafikPenjualan
    {
        public string KodeSales { set; get; }
        public string KodePelanggan { set; get; }
        public DateTime Start { set; get; }
        public DateTime End { set; get; }
        public bool OnlyHasSales { set; get; } = false;
        public EPeriodeLaporan PeriodeLaporan { set; get; }
    }
}

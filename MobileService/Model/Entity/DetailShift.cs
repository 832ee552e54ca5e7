/*
 * An auto-property row; each new instance sets JamMasuk and JamKeluar to the current local time of
 * day and StatusAKtif to Aktif.
 */
using System;

namespace MobileService.Model.Entity
{
    public class DetailShift
    {
        public int Id { get; set; }
        public int IdShift { get; set; }
        public string NamaShift { get; set; }
        public string Hari { get; set; }
        public TimeSpan JamMasuk { get; set; } = DateTime.Now.TimeOfDay;
        /// <summary>
        /// Each initializer reads the clock separately, so the two times can differ by a few ticks.
        /// </summary>
        public TimeSpan JamKeluar { get; set; } = DateTime.Now.TimeOfDay;
        public EStatusAKtif StatusAKtif { get; set; } = EStatusAKtif.Aktif;
    }
}

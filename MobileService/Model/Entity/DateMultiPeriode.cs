/*
 * Holds up to five start and end date pairs, numbered 1 to 5, and a separate Count. Callers read
 * them through GetDateStart and GetDateEnd by number instead of naming a property.
 */
using MobileService.Model.Entity;
using System;

namespace MobileService.Model.Entity
{
    public class DateMultiPeriode : IDateMultiPeriode
    {
        /// <summary>
        /// Count is set on its own; nothing ties it to how many of the five pairs are filled or
        /// keeps it at or below five.
        /// </summary>
        public int Count { get; set; }
        public DateTime? Periode1Start { get; set; }
        public DateTime? Periode2Start { get; set; }
        public DateTime? Periode3Start { get; set; }
        public DateTime? Periode4Start { get; set; }
        public DateTime? Periode5Start { get; set; }
        public DateTime? Periode1End { get; set; }
        public DateTime? Periode2End { get; set; }
        public DateTime? Periode3End { get; set; }
        public DateTime? Periode4End { get; set; }
        public DateTime? Periode5End { get; set; }

        public int GetCount => Count;
        /// <summary>
        /// Numbers 1 to 5 pick a slot; 0, 6 or a negative gives null, the same result as an unset
        /// slot.
        /// </summary>
        public DateTime? GetDateStart(int periode)
        {
            switch (periode)
            {
                case 1: return Periode1Start;
                case 2: return Periode2Start;
                case 3: return Periode3Start;
                case 4: return Periode4Start;
                case 5: return Periode5Start;
                default: return null;
            }
        }
        /// <summary>
        /// Works like GetDateStart, so for any number the start and end come from the same slot.
        /// </summary>
        public DateTime? GetDateEnd(int periode)
        {
            switch (periode)
            {
                case 1: return Periode1End;
                case 2: return Periode2End;
                case 3: return Periode3End;
                case 4: return Periode4End;
                case 5: return Periode5End;
                default: return null;
            }
        }
    }
}

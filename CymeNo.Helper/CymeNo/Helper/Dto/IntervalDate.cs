/*
 * Holds a pair of DateTime bounds, set together by the constructor or one at a time.
 */
using System;

namespace CymeNo.Helper.Dto
{
    public class IntervalDate
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        /// <summary>
        /// Both bounds stay at default(DateTime) until assigned.
        /// </summary>
        public IntervalDate()
        {
        }

        public IntervalDate(DateTime start, DateTime end)
        {
            this.Start = start;
            this.End = end;
        }
    }
}

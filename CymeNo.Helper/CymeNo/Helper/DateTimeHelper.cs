/*
 * Static, stateless date and time helpers: they render dates and month or day names in Indonesian,
 * snap a report interval to day, month or year boundaries, step an interval back to the preceding
 * period, and parse time and date text against fixed formats. EvaluateDateByPeriode builds on
 * GetFirstDayOfMonth and GetLastDayOfMonth, GetCurrentDayInIndonesia passes the local clock to
 * GetDayInIndonesia, and ParseTimeSpan turns a failed TryParseTimeSpan into an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MobileService.Model.Entity;
using System.Globalization;

namespace CymeNo.Helper
{
    public class DateTimeHelper
    {

        /// <summary>
        /// Builds "day, date month year" from fixed name arrays rather than from a culture; e.g. 5
        /// March 2024 gives "Selasa, 5 Maret 2024", with the day not zero-padded.
        /// </summary>
        public static String TglIndonesia(DateTime Tanggal)
        {
            // Ordered to match DayOfWeek, where Sunday is 0, so the cast below indexes it
            // directly.
            String[] HariArr = new String[] { "Minggu", "Senin", "Selasa", "Rabu", "Kamis", "Jum'at", "Sabtu" };
            String[] BulanArr = new String[] { "Januari", "Februari", "Maret", "April", "Mei", "Juni", "Juli", "Agustus", "September", "Oktober", "Nopember", "Desember" };
            String Hari = HariArr[(int)Tanggal.DayOfWeek];
            // Month is 1-based while the array is 0-based, hence the -1.
            String Bulan = BulanArr[Tanggal.Month - 1];
            String result = String.Format("{0}, {1} {2} {3}", Hari, Tanggal.Day, Bulan, Tanggal.Year);
            return result;
        }

        /// <summary>
        /// Drops the time of day as well as the day, so 15 Feb 2024 10:30 becomes 1 Feb 2024 00:00.
        /// </summary>
        public static DateTime GetFirstDayOfMonth(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        /// <summary>
        /// DaysInMonth accounts for leap years: February 2024 gives the 29th at midnight, February
        /// 2023 the 28th.
        /// </summary>
        public static DateTime GetLastDayOfMonth(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, DateTime.DaysInMonth(dateTime.Year, dateTime.Month));
        }

        /// <summary>
        /// Maps a month name to a two-digit string; matching is exact and case-sensitive, and any
        /// other input, null included, falls to the default "01".
        /// </summary>
        public static String GetNilaiBulanIndonesia(String Value)
        {

            switch (Value)
            {
                case "Januari": return "01";
                case "Februari": return "02";
                case "Maret": return "03";
                case "April": return "04";

                case "Mei": return "05";
                case "Juni": return "06";
                case "Juli": return "07";
                case "Agustus": return "08";

                case "September": return "09";
                case "Oktober": return "10";
                case "November": return "11";
                case "Desember": return "12";

                default: return "01";

            }

        }

        /// <summary>
        /// Expects 1 to 12; any other value makes the array index throw IndexOutOfRangeException.
        /// </summary>
        public static String GetBulanIndonesia(int bulan)
        {

            String[] BulanArr = new String[] { "Januari", "Februari", "Maret", "April", "Mei", "Juni", "Juli", "Agustus", "September", "Oktober", "November", "Desember" };

            return BulanArr[bulan - 1];

        }

        /// <summary>
        /// Returns an interval of the same length placed just before current, in units set by
        /// periodeLaporan; an unmatched period returns current's dates unchanged in a new object.
        /// </summary>
        public static Dto.IntervalDate GetPreviousIntervalDate(Dto.IntervalDate current, EPeriodeLaporan periodeLaporan)
        {
            DateTime start = current.Start;
            DateTime end = current.End;
            double jarak = 0.0f;

            switch (periodeLaporan)
            {
                case EPeriodeLaporan.Harian:

                    // Harian: the new end is the day before current.Start and the span keeps its
                    // length in days, time of day included; e.g. 10 to 14 Jan gives end 9 Jan,
                    // jarak 4, start 5 Jan.
                    end = current.Start.AddDays(-1);
                    jarak = (current.End - current.Start).TotalDays;
                    start = end.AddDays(-jarak);

                    break;

                case EPeriodeLaporan.Bulanan:

                    // Bulanan: end is the first day of the month before current.Start's month, and
                    // start steps back by the whole-month difference; e.g. 15 Mar to 20 May 2024
                    // gives end 1 Feb 2024, jarak 2, start 1 Dec 2023.
                    end = (new DateTime(current.Start.Year, current.Start.Month, 1)).AddMonths(-1);
                    jarak = ((current.End.Month - current.Start.Month) + (current.End.Year - current.Start.Year) * 12);
                    start = end.AddMonths((int)-jarak);

                    break;

                case EPeriodeLaporan.Tahunan:

                    // Tahunan: end is 1 January of the year before current.Start and start steps
                    // back by the year difference; e.g. 2023 to 2024 gives end 1 Jan 2022 and
                    // start 1 Jan 2021.
                    end = new DateTime((current.Start.Year - 1), 1, 1);
                    jarak = (current.End.Year - current.Start.Year);
                    start = end.AddYears((int)-jarak);

                    break;
            }

            return new Dto.IntervalDate() { Start = start, End = end };
        }

        /// <summary>
        /// Widens input to whole periods by matching the exact period string; times are cut to
        /// midnight in every branch, including on the last day.
        /// </summary>
        public static Dto.IntervalDate EvaluateDateByPeriode(Dto.IntervalDate input, string periodeLaporan)
        {

            DateTime start = input.Start;
            DateTime end = input.End;

            //Do evaluation
            switch (periodeLaporan)
            {
                // e.g. 15 Feb to 10 Apr 2024 becomes 1 Feb to 30 Apr 2024.
                case "Bulanan":
                    //Set start date to 01
                    start = DateTimeHelper.GetFirstDayOfMonth(start);

                    //Set end date to 30-31/28/29
                    end = DateTimeHelper.GetLastDayOfMonth(end);

                    return new Dto.IntervalDate() { End = end, Start = start };

                case "Tahunan":

                    start = new DateTime(start.Year, 1, 1);
                    end = new DateTime(end.Year, 12, 31);

                    return new Dto.IntervalDate() { End = end, Start = start };

                // Any unrecognised string, null included, is treated as Harian and only strips the
                // times.
                default:
                case "Harian":

                    start = start.Date;
                    end = end.Date;

                    return new Dto.IntervalDate() { End = end, Start = start };
            }

        }

        #region Date Day
        public static string GetCurrentDayInIndonesia()
        {

            return GetDayInIndonesia(DateTime.Now);

        }

        /// <summary>
        /// Uses the id-ID culture's full weekday name ("dddd"), so the text comes from that
        /// culture's data, not from the array in TglIndonesia.
        /// </summary>
        public static string GetDayInIndonesia(DateTime date)
        {

            CultureInfo cul = new System.Globalization.CultureInfo("id-ID");
            string dateInIndonesian = date.ToString("dddd", cul);

            return dateInIndonesian;

        }
        #endregion


        // HELPER FOR JAMKERJA IN GUDANG
        #region Time Help
        public static bool TryParseTimeSpan(string str, out TimeSpan value)
        {
            // Trims, then demands two-digit hours, minutes and seconds separated by colons, e.g.
            // "08:30:00"; "8:30" fails, and a null str throws from Trim.
            return TimeSpan.TryParseExact(str.Trim(), @"hh\:mm\:ss", CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Same rule as TryParseTimeSpan, but a failure raises InvalidCastException.
        /// </summary>
        public static TimeSpan ParseTimeSpan(string str)
        {
            var containsTimeSpan = TryParseTimeSpan(str, out var value);
            if (containsTimeSpan)
            {
                return value;
            }
            else
                throw new System.InvalidCastException("Given string has an invalid format of JamKerja.");
        }

        /* Convert to DateTime */
        public static DateTime ConvertStringToDateTime(string dateString)
        {
            // Tries each format in list order with the invariant culture and returns the first
            // match; a time-only string such as "14:05:00" gets today's date, and a string
            // matching none, null included, throws.
            List<string> formatDate = new List<string>()
            {
                "yyyy-MM-ddTHH.mm.ss",
                "yyyy-MM-dd HH:mm:ss",
                "dd/MM/yyyy HH:mm:ss",
                "yyyy-MM-ddTHH:mm:ss",
                "yyyy-MM-dd",
                "HH:mm:ss",
                "dd/MM/yyyy",
                "MM/dd/yyyy h:mm:ss tt",
                "dd-MM-yyyy HH:mm:ss"
            };
            foreach (var format in formatDate)
            {
                if (DateTime.TryParseExact(dateString, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime resultDateTime))
                {
                    return resultDateTime;
                }
            }

            throw new Exception("Invalid date format");
        }
        #endregion
    }
}

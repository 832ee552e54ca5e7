/*
 * Static date helpers that write dates with Indonesian day and month names, map month names to
 * two-digit numbers and back, widen or shift reporting intervals by day, month or year, and parse
 * time and date strings against fixed format lists. The methods share no state.
 * EvaluateDateByPeriode builds on GetFirstDayOfMonth and GetLastDayOfMonth, and ParseTimeSpan
 * wraps TryParseTimeSpan and throws where that method returns false.
 */
using CymeNo.Helper.Dto;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CymeNo.Helper
{
    public class DateTimeHelper
    {
        public static string TglIndonesia(DateTime Tanggal)
        {
            // Hari is indexed by DayOfWeek, which counts from Sunday as 0, so the array order must
            // begin with the Sunday name.
            string[] Hari = { "Minggu", "Senin", "Selasa", "Rabu", "Kamis", "Jum'at", "Sabtu" };
            // This list spells the eleventh month Nopember, while GetBulanIndonesia and
            // GetNilaiBulanIndonesia use November, so that month's name from this method does not
            // map back through GetNilaiBulanIndonesia.
            string[] Bulan = { "Januari", "Februari", "Maret", "April", "Mei", "Juni", "Juli", "Agustus", "September", "Oktober", "Nopember", "Desember" };
            var h = Hari[(int)Tanggal.DayOfWeek];
            var b = Bulan[Tanggal.Month - 1];
            // The day number is not zero-padded, so the 5th renders as 5 between the comma after
            // the day name and the month name, followed by the four-digit year.
            var result = string.Format("{0}, {1} {2} {3}", h, Tanggal.Day, b, Tanggal.Year);
            return result;
        }

        public static DateTime GetFirstDayOfMonth(DateTime dateTime)
        {
            // Time of day is dropped, giving midnight on the 1st.
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        public static DateTime GetLastDayOfMonth(DateTime dateTime)
        {
            // DaysInMonth accounts for leap years, so February gives 29 or 28. The result is
            // midnight at the start of that last day, so later times on that day fall after it.
            return new DateTime(dateTime.Year, dateTime.Month, DateTime.DaysInMonth(dateTime.Year, dateTime.Month));
        }

        public static string GetNilaiBulanIndonesia(string Value)
        {
            // Matching is exact and case-sensitive. Any other text, including null or a different
            // spelling, falls to the default and reads as January.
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

        public static string GetBulanIndonesia(int bulan)
        {
            string[] Bulan = { "Januari", "Februari", "Maret", "April", "Mei", "Juni", "Juli", "Agustus", "September", "Oktober", "November", "Desember" };
            // bulan must be 1 to 12. A value of 0 or 13 throws IndexOutOfRangeException.
            return Bulan[bulan - 1];
        }

        /// <summary>
        /// Returns an interval of the same length that ends just before current starts, measured in
        /// days, whole months or whole years by periodeLaporan. Any other enum value returns
        /// current's bounds unchanged.
        /// </summary>
        public static IntervalDate GetPreviousIntervalDate(IntervalDate current, EPeriodeLaporan periodeLaporan)
        {
            var start = current.Start;
            var end = current.End;
            switch (periodeLaporan)
            {
                case EPeriodeLaporan.Harian:
                    end = current.Start.AddDays(-1);
                    // The span is in days and may be fractional. For example, Start on the 10th
                    // and End on the 16th give 6, so the result runs from the 3rd to the 9th and
                    // keeps Start's time of day.
                    var sh = (current.End - current.Start).TotalDays;
                    start = end.AddDays(-sh);
                    break;
                case EPeriodeLaporan.Bulanan:
                    // End becomes the 1st of the month before Start's month, not that month's last
                    // day.
                    end = new DateTime(current.Start.Year, current.Start.Month, 1).AddMonths(-1);
                    // Month distance counts across years. With Start in April and End in June, sb
                    // is 2, end is 1 March and start is 1 January.
                    var sb = (current.End.Month - current.Start.Month) + ((current.End.Year - current.Start.Year) * 12);
                    start = end.AddMonths(-sb);
                    break;
                case EPeriodeLaporan.Tahunan:
                    // With Start in year Y and End in Y+2, sy is 2, so the result runs from 1
                    // January of Y-3 to 1 January of Y-1.
                    end = new DateTime(current.Start.Year - 1, 1, 1);
                    var sy = current.End.Year - current.Start.Year;
                    start = end.AddYears(-sy);
                    break;
            }
            return new IntervalDate { Start = start, End = end };
        }

        /// <summary>
        /// periodeLaporan is compared as case-sensitive text. Bulanan widens to whole months,
        /// Tahunan widens to whole years, and anything else only strips the time of day.
        /// </summary>
        public static IntervalDate EvaluateDateByPeriode(IntervalDate input, string periodeLaporan)
        {
            var start = input.Start;
            var end = input.End;
            switch (periodeLaporan)
            {
                case "Bulanan":
                    start = GetFirstDayOfMonth(start);
                    end = GetLastDayOfMonth(end);
                    return new IntervalDate { End = end, Start = start };
                case "Tahunan":
                    start = new DateTime(start.Year, 1, 1);
                    end = new DateTime(end.Year, 12, 31);
                    return new IntervalDate { End = end, Start = start };
                default:
                    start = start.Date;
                    end = end.Date;
                    return new IntervalDate { End = end, Start = start };
            }
        }

        public static string GetCurrentDayInIndonesia()
        {
            return GetDayInIndonesia(DateTime.Now);
        }

        public static string GetDayInIndonesia(DateTime date)
        {
            // The id-ID culture supplies the full local weekday name. A new CultureInfo is built
            // on every call.
            var indonesiaCultureInfo = new CultureInfo("id-ID");
            var day = date.ToString("dddd", indonesiaCultureInfo);
            return day;
        }


        public static bool TryParseTimeSpan(string str, out TimeSpan value)
        {
            // The string is trimmed, then must match hh:mm:ss exactly under the invariant culture.
            // For example, ' 08:30:00 ' parses to 8 hours 30 minutes. A null str throws
            // NullReferenceException from Trim instead of returning false.
            return TimeSpan.TryParseExact(str.Trim(), "hh\\:mm\\:ss", CultureInfo.InvariantCulture, out value);
        }

        public static TimeSpan ParseTimeSpan(string str)
        {
            // Bad text raises InvalidCastException, so callers that catch only FormatException
            // will not see it.
            var isValidTimeSpan = TryParseTimeSpan(str, out var result);
            if (isValidTimeSpan)
            {
                return result;
            }
            else throw new InvalidCastException("Given string has an invalid format of JamKerja.");
        }

        public static DateTime ConvertStringToDateTime(string dateString)
        {
            // Formats are tried in list order and the first match wins. A time-only string matches
            // HH:mm:ss and takes today's date, and a date-only string gets midnight.
            var formatedDate = new List<string>() { "yyyy-MM-ddTHH.mm.ss", "yyyy-MM-dd HH:mm:ss", "dd/MM/yyyy HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd", "HH:mm:ss", "dd/MM/yyyy", "MM/dd/yyyy h:mm:ss tt", "dd-MM-yyyy HH:mm:ss" };
            foreach (var dateFormat in formatedDate)
            {
                var isParsable = DateTime.TryParseExact(dateString, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var resultDateTime);
                if (isParsable)
                {
                    return resultDateTime;
                }
            }
            // Reached only when no format matches, and the base Exception type is thrown.
            throw new Exception("Invalid date format");
        }
    }
}

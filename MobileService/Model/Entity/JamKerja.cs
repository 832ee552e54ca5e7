/*
 * A value type holding a pair of TimeSpans that converts to and from text like "08:00-17:00":
 * ToString writes that form and FromString reads it back.
 */
using System;
using CymeNo.Helper;

namespace MobileService.Model.Entity
{
    public struct JamKerja
    {
        private readonly TimeSpan _jamMasuk;
        private readonly TimeSpan _jamKeluar;

        public JamKerja(TimeSpan jamMasuk, TimeSpan jamKeluar)
        {
            _jamMasuk = jamMasuk;
            _jamKeluar = jamKeluar;
        }

        public TimeSpan JamMasuk => _jamMasuk;

        public TimeSpan JamKeluar => _jamKeluar;

        public override string ToString()
        {
            // hh prints only the hours component, so days and seconds are dropped: 1.02:30:45
            // prints as "02:30".
            var jamMasuk = _jamMasuk.ToString("hh\\:mm");
            var jamKeluar = _jamKeluar.ToString("hh\\:mm");

            return $"{jamMasuk}-{jamKeluar}";
        }

        public static JamKerja FromString(string str)
        {
            var components = str.Split('-');

            // Exactly one '-' is allowed, so "08:00" or "08-12-17" throw; a null str throws
            // NullReferenceException at Split.
            if (components.Length != 2)
                throw new InvalidCastException("Given string has an invalid format of JamKerja.");

            var jamMasuk = DateTimeHelper.ParseTimeSpan(EvaluateStringJamKerja(components[0]));
            var jamKeluar = DateTimeHelper.ParseTimeSpan(EvaluateStringJamKerja(components[1]));

            return new JamKerja(jamMasuk, jamKeluar);
        }

        private static string EvaluateStringJamKerja(string str)
        {
            var components = str.Split(':');

            // Adds seconds when they are missing: "08:00" becomes "08:00:00"; one part, or more
            // than three, throws.
            if (components.Length == 3)
                return str;

            if (components.Length == 2)
                return str += ":00";

            throw new InvalidCastException();
        }
    }
}

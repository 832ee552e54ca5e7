/*
 * Defines the removal units and the display texts that tie the settings form's combo box to
 * DeleteInterval. The settings file stores the enum numbers, so changing them changes what saved
 * files mean.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CymeNo.SettingAbsensi.Helper
{
    public enum DeleteInterval
    {
        SimpanSemuaFoto = -1,
        Hari = 1,
        Bulan = 10
    }

    public class DeletePhotosInterval
    {
        private static readonly Dictionary<DeleteInterval, string> Intervals = new Dictionary<DeleteInterval, string>
        {
            {DeleteInterval.SimpanSemuaFoto, "Simpan Semua Foto"},
            {DeleteInterval.Hari, "Hari"},
            {DeleteInterval.Bulan, "Bulan"},
        };

        public static Dictionary<DeleteInterval, string> GetPairs() => Intervals;

        public static DeleteInterval GetIntervalFromValue(string value)
        {
            foreach (var interval in Intervals)
            {
                if (interval.Value.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    return interval.Key;
                }
            }

            // Matching ignores case, so "bulan" gives Bulan; any text with no match, including an
            // empty one, falls back to SimpanSemuaFoto.
            return DeleteInterval.SimpanSemuaFoto;
        }

        public static IEnumerable<string> GetValues()
        {
            return Intervals.Values.ToList();
        }
    }
}

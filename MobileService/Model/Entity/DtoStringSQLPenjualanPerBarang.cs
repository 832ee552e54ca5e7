/*
 * Carries two DateTime values and six strings that default to empty, except StatusBarang, which
 * starts as "1".
 */
using System;

namespace MobileService.Model.Entity
{
    public class DtoStringSQLPenjualanPerBarang
    {
        public DateTime Date1 { get; set; }
        public DateTime Date2 { get; set; }
        public string Operator { get; set; } = string.Empty;
        public string JenisBarang { get; set; } = string.Empty;
        public string MerkBarang { get; set; } = string.Empty;
        public string StatusBarang { get; set; } = "1";
        public string Sales { get; set; } = string.Empty;
        public string Pelanggan { get; set; } = string.Empty;

        /// <summary>
        /// Turns null back into empty for five properties, for example after a caller assigns null;
        /// StatusBarang and the dates are left as they are.
        /// </summary>
        public void ReplaceNullWithEmptyString()
        {
            Operator = Operator ?? string.Empty;
            JenisBarang = JenisBarang ?? string.Empty;
            MerkBarang = MerkBarang ?? string.Empty;
            Sales = Sales ?? string.Empty;
            Pelanggan = Pelanggan ?? string.Empty;
        }
    }
}

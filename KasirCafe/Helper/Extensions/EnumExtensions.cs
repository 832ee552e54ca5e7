/*
 * Converts between the JenisPembayaran enum and its upper-case display text in both directions.
 * Any value other than Lunas or BayarNanti becomes "SEMUA", and any text that isn't recognised
 * parses back to Semua.
 */
namespace KasirCafe.Helper.Extensions
{
    public static class EnumExtensions
    {
        public static string ToFormattedString(this JenisPembayaran jenisPembayaran)
        {
            switch (jenisPembayaran)
            {
                case JenisPembayaran.Lunas:
                    return "LUNAS";
                case JenisPembayaran.BayarNanti:
                    return "BAYAR NANTI";
                default:
                    return "SEMUA";

            }
        }

        /// <summary>
        /// The input is upper-cased before matching, so "bayar nanti" still parses to BayarNanti. A
        /// null argument throws on ToUpper.
        /// </summary>
        public static JenisPembayaran GetJenisPembayaran(string jenisPembayaran)
        {
            switch (jenisPembayaran.ToUpper())
            {
                case "LUNAS":
                    return JenisPembayaran.Lunas;
                case "BAYAR NANTI":
                    return JenisPembayaran.BayarNanti;
                default:
                    return JenisPembayaran.Semua;

            }
        }
    }


}

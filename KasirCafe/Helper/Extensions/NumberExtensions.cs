namespace KasirCafe.Helper
{
    public static class NumberExtensions
    {
        /// <summary>
        /// The value with thousand separators, as NumberHelper.Separator gives it.
        /// </summary>
        public static string Separator(this double value)
        {
            return NumberHelper.Separator(value);
        }
    }
}

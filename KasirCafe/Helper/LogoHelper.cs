/*
 * Loads a logo record from logocafe.json in the application folder on first use and caches it in
 * the public static LogoCafe field.
 */
using System;
using Newtonsoft.Json;

namespace KasirCafe.Helper
{
    public class LogoHelper
    {
        public static LogoCafe LogoCafe = null;
        private static string classLogoCafePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logocafe.json");

        public static bool IsLogoExists()
        {
            // Only a usable logo is cached. A blank or "-" StringLogo returns false without
            // caching, so the file is read again on the next call.
            if (LogoCafe != null) return true;

            else if (System.IO.File.Exists(classLogoCafePath))
            {
                LogoCafe logo = JsonConvert.DeserializeObject<LogoCafe>(System.IO.File.ReadAllText(classLogoCafePath));
                if (!string.IsNullOrWhiteSpace(logo.StringLogo) && logo.StringLogo != "-")
                {
                    LogoCafe = logo;
                    return true;
                }
                else
                    return false;
            }
            else return false;
        }
    }

    public class LogoCafe
    {
        public string StringLogo { get; set; }
    }
}

/*
 * Reads version numbers from assembly files and compares two versions. Versions come from the file
 * version resource, not the assembly version, and Version.Parse throws on text it cannot read.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace MobileService.Helper.UpdateOnline
{
    class VersionHelper
    {
        /// <summary>
        /// Uses the entry assembly's location, so the result is the file version of the launched
        /// executable.
        /// </summary>
        public static Version VersionOld()
        {            
            //Mendapatkan versi produk saat ini ( 1.0.0.0)
            Assembly assembly = Assembly.GetEntryAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            var v = fileVersionInfo.FileVersion;
            var vparse = Version.Parse(v);
            return vparse;
        }

        /// <summary>
        /// Loads the assembly at the path into the current domain only to read its file version.
        /// </summary>
        public static Version VersionNew(string LocationPath)
        {
            Assembly assembly = Assembly.LoadFile(LocationPath);
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            var v = fileVersionInfo.FileVersion;
            var vparse = Version.Parse(v);
            return vparse;
        }

        public static int BandingkanVersi(Version v1, Version v2)
        {
            // Perbandingan versi
            var vcompare = v1.CompareTo(v2);
            switch (vcompare)
            {
                case 0:
                {
                    return 0;
                }

                case 1:
                {
                    return 1;
                }

                case -1:
                {
                    return -1;
                }
                default :
                {
                    return 0;
                }
            }
        }
    }
}

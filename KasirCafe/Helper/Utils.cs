/*
 * Static helpers about the running process: debugger attachment, working directory and product
 * version.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


namespace KasirCafe.Helper {
    public static class Utils {
        public static bool IsRunningUnderIDE() {
            return Debugger.IsAttached;
        }

        public static string GetAppPath () {
            // This is the process working directory, which can differ from the executable's
            // folder.
            return Directory.GetCurrentDirectory();
        }

        public static string GetCurrentVersion()
        {            
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            string Versi = fileVersionInfo.ProductMajorPart.ToString() 
                + "." + fileVersionInfo.ProductMinorPart.ToString() 
                + "." + fileVersionInfo.ProductBuildPart.ToString();

            return Versi;
        }
    }
}

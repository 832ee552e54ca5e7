/*
 * Wraps one-shot HTTP calls made through RestSharp and provides static helpers for byte-size
 * conversion, stopping other copies of this process, and per-user auto-start. Each request helper
 * builds a fresh RestClient for the base URL and sends one request to the api path. GET returns
 * the raw typed response, while both POST overloads parse the body text into T with Json.NET. The
 * auto-start helper edits the current user's Run registry key and then saves the choice in
 * application settings.
 */
using MobileService.Helper;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Diagnostics;

namespace MobileService.Helper
{
    public class RestSharpHelper<T> where T : new()
    {
        #region GET Request
        /// <summary>
        /// Returns the whole IRestResponse, so callers must inspect its status and error fields
        /// themselves; RestSharp fills Data with a T deserialized from the body.
        /// </summary>
        public static IRestResponse<T> GetRequest(string baseUrl, string api)
        {
            var oClient = new RestClient(baseUrl);
            var oRequest = new RestRequest(api, Method.GET);
            var oResponse = oClient.Execute<T>(oRequest);
            return oResponse;
        }
        #endregion

        #region POST Request

        /// <summary>
        /// RestSharp serializes obj as JSON into the body, and the response Content is then parsed
        /// with Json.NET rather than RestSharp's own deserializer.
        /// </summary>
        public static T PostRequest(string baseUrl, string api, object obj)
        {
            var oClient = new RestClient(baseUrl);
            var oRequest = new RestRequest(api, Method.POST);
            oRequest.RequestFormat = DataFormat.Json;
            oRequest.AddBody(obj);
            var response = oClient.Execute(oRequest);
            var jResponse = JsonConvert.DeserializeObject<T>(response.Content);
            return jResponse;
        }

        /// <summary>
        /// The caller supplies ready-made JSON, which is sent as the raw body with content type
        /// application/json, so nothing is serialized here.
        /// </summary>
        public static T PostRequest(string baseUrl, string api, string json)
        {
            var oClient = new RestClient(baseUrl);
            var oRequest = new RestRequest(api, Method.POST);
            oRequest.AddParameter("application/json", json, ParameterType.RequestBody);
            var response = oClient.Execute(oRequest);
            var jResponse = JsonConvert.DeserializeObject<T>(response.Content);
            return jResponse;
        }
        #endregion
    }

    public static class Utils
    {
        /// <summary>
        /// Binary units: 1 KB = 1024 bytes and 1 MB = 1024 × 1024 = 1,048,576 bytes; e.g.
        /// ToMegaBytes(5242880) returns 5.0.
        /// </summary>
        public const double SIZE_IN_KB = 1024f;
        public const double SIZE_IN_MB = 1024f * 1024f;

        public static double ToKiloBytes(long size)
        {
            return size / SIZE_IN_KB;
        }

        public static double ToMegaBytes(long size)
        {
            return size / SIZE_IN_MB;
        }

        /// <summary>
        /// Finds other processes with this process's name and skips the current one by comparing
        /// Ids. For each other process it asks the main window to close, waits up to 1000 ms, and
        /// kills the process if it is still running.
        /// </summary>
        internal static void CheckAndTerminateExistingInstance()
        {
            var processName = Process.GetCurrentProcess().ProcessName;
            var processes = Process.GetProcessesByName(processName);

            foreach (var process in processes)
            {
                if (process.Id != Process.GetCurrentProcess().Id)
                {
                    process.CloseMainWindow();
                    process.WaitForExit(1000);
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
        }

        /// <summary>
        /// Evaluated once during type initialization and exposed as public static strings.
        /// </summary>
        public static string LOCAL_APP_DATA = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        public static string BASE_PATH = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Adds or removes the current user's Run entry, which starts the executable with /onboot.
        /// The path is quoted so that paths containing spaces still work. Afterwards the choice is
        /// saved to AutorunStatus; if the registry step throws, the exception is rethrown unchanged
        /// and the setting is not saved.
        /// </summary>
        internal static void ActivateAutoStartUp(bool isAutoStart)
        {
            try
            {
                using (var regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    if (isAutoStart)
                    {
                        regKey.SetValue("Northwind Companion", "\"" + System.Windows.Forms.Application.ExecutablePath + "\" /onboot");
                    }
                    else
                    {
                        // Deleting only when the value exists, with throwOnMissingValue false,
                        // means disabling twice has no further effect.
                        if (regKey.GetValue("Northwind Companion") != null)
                        {
                            regKey.DeleteValue("Northwind Companion", false);
                        }
                    }
                }

                Properties.Settings.Default.AutorunStatus = isAutoStart;
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {
                throw;
            }
        }

    }

}

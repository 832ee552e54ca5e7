/*
 * Queries a settings endpoint on the configured server for the latest version and opens the update
 * dialog. The private _updateAvailable stores the running version, the download URL and the parsed
 * server version in static fields. The public methods call it and then read those fields, so the
 * fields are shared across calls. Update opens the dialog with whatever the fields hold. The
 * UpdateAvailable overloads compare versions, and one of them asks the user to confirm first.
 */
using NLog;
using System;
using System.Net.Http;

namespace MobileService.Helper.UpdateOnline
{
    class UpdateOnline
    {
        #region Fields
        /// <summary>
        /// Fixed at type initialization from QueryHelper's address and port as they are at that
        /// moment.
        /// </summary>
        private static readonly string _urlMobileService = $"http://{QueryHelper.AlamatServer}:{QueryHelper.Port}/api/setting?id=11&limit=1";
        private static string _urlDownload;
        private static Version _oldVer, _newVer;
        private static string _keterangan;
        private static readonly NLog.ILogger _logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region Methods

        /// <summary>
        /// Without a network, the fields keep earlier values or stay null. A null makes the dialog
        /// constructor throw, and that exception is logged and shown as an error.
        /// </summary>
        public static void Update()
        {
            try
            {
                _updateAvailable();
                using (FrmUpdateOnline form = new FrmUpdateOnline(_oldVer, _newVer, _keterangan, _urlDownload))
                {
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                MsgHelper.MsgError(ex.Message);
            }
        }



        private static void _updateAvailable()
        {
            try
            {
                if (NetworkHelper.IsNetworkAvailable())
                {
                    _oldVer = VersionHelper.VersionOld();
                    using (HttpClient client = new HttpClient())
                    {
                        // Blocks on the async calls through Result; a non-success status makes
                        // EnsureSuccessStatusCode throw, and the exception propagates to the
                        // caller.
                        var call = client.GetAsync(_urlMobileService);
                        var response = call.Result;
                        response.EnsureSuccessStatusCode();
                        string responseString = response.Content.ReadAsStringAsync().Result;
                        AppVersion.DataCloud DataCloud = AppVersion.DataCloud.FromJson(responseString);
                        _urlDownload = DataCloud.Data.Keterangan;
                        _newVer = Version.Parse(DataCloud.Data.Nilai);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool UpdateAvailable()
        {
            try
            {
                if (NetworkHelper.IsNetworkAvailable())
                {
                    _updateAvailable();

                    // BandingkanVersi returns -1 only when the installed version is older; only
                    // then is the user asked, and only a confirmed answer returns true.
                    var versiCheck = VersionHelper.BandingkanVersi(_oldVer, _newVer);
                    if (versiCheck == -1)
                    {
                        if (MsgHelper.MsgKonfirmasi(string.Format("Update Versi {0} sudah tersedia.\nUpdate Sekarang?", _newVer)))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                return false;
            }
        }

        public static bool UpdateAvailable(out string oldVer, out string newVer)
        {
            _oldVer = VersionHelper.VersionOld();
            oldVer = newVer = _oldVer.ToString();
            try
            {
                if (NetworkHelper.IsNetworkAvailable())
                {
                    _updateAvailable();

                    newVer = _newVer.ToString();
                    var versiCheck = VersionHelper.BandingkanVersi(_oldVer, _newVer);
                    if (versiCheck == -1)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                Logger.log("error at check update online", ex.Message);
                return false;
            }
        }

        #endregion

    }
}

/*
 * Dialog that shows the installed version, the newest version and release notes, then downloads
 * the installer and, if the user confirms, launches it. The parameterized constructor sets the
 * version and URL fields before Load copies them into labels and enables the download button. A
 * download click first probes the URL with a 10-second request, then starts an asynchronous
 * WebClient download into a local app data folder. Progress events update the labels and bar, and
 * the completion handler either re-enables the buttons or exits the application and starts the
 * file. Internet status is rechecked on every activation.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace MobileService.Helper.UpdateOnline
{
    public partial class FrmUpdateOnline : AxataModernUI.Controls.AxataForm
    {
        #region Declaration
        private Version _oldVer = null, _newVer = null;
        private string _keterangan = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds only the controls; used alone it leaves the version fields null, so Load's
        /// ToString calls throw and Load reports the message.
        /// </summary>
        public FrmUpdateOnline()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null version or URL throws ArgumentNullException at once; a null keterangan is allowed
        /// and Load replaces it with a default note.
        /// </summary>
        public FrmUpdateOnline(Version oldVer, Version newVer, string keterangan, string downloadUrl) : this()
        {
            _oldVer = oldVer ?? throw new ArgumentNullException("Argument `oldVer` not supplied.");
            _newVer = newVer ?? throw new ArgumentNullException("Argument `newVer` not supplied.");
            _keterangan = keterangan;
            _urlDownload = downloadUrl ?? throw new ArgumentNullException("Argument `downloadUrl` not supplied.");
        }

        #endregion


        #region Methods
        /// <summary>
        /// _pathSave is set on each download click and later read by Completed to check for the
        /// file and start it.
        /// </summary>
        string _urlDownload = string.Empty;
        bool _internetAccess = false;
        string _pathSave = string.Empty;


        /// <summary>
        /// Runs every time the dialog gains focus, so the status label follows the current
        /// connection.
        /// </summary>
        private void FrmUpdateOnline_Activated(object sender, EventArgs e)
        {
            CheckedInternetAccess();
        }

        private void CheckedInternetAccess()
        {
            _internetAccess = NetworkHelper.IsNetworkAvailable();
            if (_internetAccess)
                lblStatusInternet.Text = "Internet access";
            else lblStatusInternet.Text = "No Internet access";
        }

        private void FrmUpdateOnline_Load(object sender, EventArgs e)
        {
            try
            {
                CheckedInternetAccess();
                if (string.IsNullOrEmpty(_keterangan))
                    _keterangan = "- Perbaikan Bug";
                lblInformasi.Text = "- Ada update online tersedia.";
                lblVersiSekarang.Text = _oldVer.ToString();
                lblVersiTerbaru.Text = _newVer.ToString();

                lblInfoUpdate.Text = _keterangan.ToString();
                // The button starts disabled in the designer and is enabled only after every label
                // has been filled without an exception.
                btnDownload.Enabled = true;
            }
            catch (Exception xe)
            {
                MsgHelper.MsgError(xe.Message);
            }
        }

        /// <summary>
        /// E.g. 3,145,728 bytes / 1024 / 1024 = 3.0 MB.
        /// </summary>
        private static double ConvertBytesToMegabytes(long bytes)
        {
            return (bytes / 1024f) / 1024f;
        }


        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty URL is reported as a missing file without any network access.
                if (_urlDownload != string.Empty)
                {
                    if (NetworkHelper.IsNetworkAvailable())
                    {
                        // The file name is the URL's last path segment; e.g. a URL ending in
                        // /setup.exe is saved as setup.exe in this folder, which is created if
                        // absent.
                        string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Northwind_Software", "MobileService");
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        _pathSave = System.IO.Path.Combine(path, System.IO.Path.GetFileName(_urlDownload));

                        HttpWebRequest request = null;
                        HttpWebResponse response = null;
                        // Probe: a GET with a 10,000 ms timeout whose response is closed
                        // immediately, only to confirm that the URL answers. Any failure, such as
                        // an HTTP error surfacing as an exception, stores its message in pesan and
                        // sets putus to -1.
                        request = (HttpWebRequest)WebRequest.Create(_urlDownload);
                        request.Timeout = 10000;
                        int putus = 0;
                        string pesan = "File Not Found!!!";
                        try
                        {
                            label1.Text = "Please wait ... ";
                            response = (HttpWebResponse)request.GetResponse();
                            response.Close();
                            putus = 1;
                        }
                        catch (Exception exProbe)
                        {
                            pesan = exProbe.Message;
                            putus = -1;
                        }

                        if (putus == 1)
                        {
                            // Both buttons stay disabled until Completed re-enables them, so
                            // neither a second download nor closing through the button is possible
                            // mid-transfer.
                            btnDownload.Enabled = false;
                            BtnTutup.Enabled = false;
                            using (WebClient wc = new WebClient())
                            {
                                wc.DownloadFileCompleted += Completed;
                                wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                                // DownloadFileAsync returns immediately; progress and completion
                                // arrive later through the two handlers attached above.
                                wc.DownloadFileAsync(new Uri(_urlDownload), _pathSave);
                                wc.Dispose();
                            }
                        }
                        else
                        {
                            MsgHelper.MsgError(pesan);
                            label1.Text = "Gagal Download : " + pesan;
                        }

                    }
                    else
                    {
                        MsgHelper.MsgError("Internet Connection Not Available.");
                    }
                }
                else
                {
                    MsgHelper.MsgError("File not found!");
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// E.g. 1,572,864 of 3,145,728 bytes at 50% shows "1.5 MB / 3 MB" and sets the bar to 50.
        /// </summary>
        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            label1.Text = string.Format("Downloading new files ... {0}", e.ProgressPercentage.ToString() + "%");
            lblSize.Text = Math.Round(ConvertBytesToMegabytes(e.BytesReceived), 2).ToString() + " MB / " + Math.Round(ConvertBytesToMegabytes(e.TotalBytesToReceive), 2).ToString() + " MB";
            axataProgressBar1.Value = e.ProgressPercentage;
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // A failed or cancelled download, or a No answer, re-enables both buttons so the user
            // can retry or close.
            if (e.Error == null && !e.Cancelled)
            {
                if (MessageBox.Show("Download completed!, Install new file?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    btnDownload.Enabled = true;
                    BtnTutup.Enabled = true;
                    return;
                }
                if (File.Exists(_pathSave))
                {
                    // On Yes, and only if the saved file exists, the application is asked to exit
                    // and the downloaded file is started.
                    Application.Exit();
                    System.Diagnostics.Process.Start(_pathSave);
                }
                else MsgHelper.MsgError("File '" + _pathSave + "' does not exist in the directory!");
            }
            else
            {
                MessageBox.Show("Download not completed!!" + (e.Error != null ? " " + e.Error.Message : string.Empty));
                btnDownload.Enabled = true;
                BtnTutup.Enabled = true;
            }
        }

        private void BtnTutup_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}

/*
 * Runs a small tray window that connects this machine to a WebSocket gateway, keeps that
 * connection up and restarts the whole application when a link is lost. The constructor shows the
 * version and starts a MySQL monitor whose lost-connection callback restarts the app. It then
 * copies the server address and port from settings into QueryHelper. The Start/Stop button goes
 * through HubungkanKeGateWay to Connect or Disconnect, and the button caption doubles as the
 * connection state. Connect opens the socket, starts the watchdog timers, and wires the message
 * and close handlers only after the connect call returned without an exception. Both message
 * handlers pass the socket that raised the message on to the shared _ws_OnMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxataModernUI.Controls;
using ConceptCave.WaitCursor;
using MobileService.Helper;
using MobileService.Helpers;
using MobileService.Model;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using NLog;
using RestSharp;
using WebSocketSharp;
using ILogger = NLog.ILogger;
using Logger = MobileService.Helper.Logger;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        private IHelperRepository _repositoryHelper;
        private IAkuntansiRepository _repositoryAkuntansi;
        private IPenyesuaianHargaRepository _repositoryPenyesuaianHarga;
        private ISupplierRepository _repositorySupplier;
        private IBarangJasaRepository _repositoryBarangJasa;
        private IBarcodeRepository _repositoryBarcode;
        private IPelangganRepository _repositoryPelanggan;
        private IPegawaiRepository _repositoryPegawai;
        private IKasRepository _repositoryKas;
        private IPenjualanRepository _repositoryPenjualan;
        private IHakAksesRepository _repositoryHakAkses;
        private IPiutangRepository _repositoryPiutang;
        private IPembelianRepository _repositoryPembelian;
        private IReturRepository _repositoryRetur;
        private IHutangRepository _repositoryHutang;
        private IStokOpnameRepository _repositoryStokOpname;
        private IBukuKasRepository _repositoryBukuKas;
        private IAbsensiRepository _repositoryAbsensi;
        private IKasbonRepository _repositoryKasbon;
        private IKomisiRepository _repositoryKomisi;
        private IGajiRepository _repositoryGaji;
        private IKomponenGajiRepository _repositoryKomponenGaji;
        private ISalesRepository _repositorySales;
        private ISettingRepository _repositorySettingIDCloud;
        private ILoginRepository _repositoryLogin;
        private IGrafikRepository _repositoryGrafik;
        private ILaporanRepository _repositoryLaporan;
        private IProdusenRepository _repositoryProdusen;
        private IJurnalUmumRepository _repositoryJurnalUmum;
        private IKerjaSamaMitraRepository _repositoryKerjaSamaMitra;
        private IAkunRepository _repositoryAkun;
        private IGudangRepository _repositoryGudang;
        private ITransaksiRepository _repositoryTransaksi;
        private IExportRepository _repositoryExport;
        private IKonversiStokRepository _repositoryKonversiStok;
        private IAsetRepository _repositoryAset;
        private ITutupBukuRepository _repositoryTutupBuku;
        private ICafeuRepository _repositoryCafe;

        /// <summary>
        /// Used with ReleaseCapture by move_window so the borderless form can be dragged from any
        /// point of its client area.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int LPAR);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a click in the client area
        /// as a press on the title bar, which starts a normal window drag.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HT_CAPTION = 0x2;

        /// <summary>
        /// _ws is the online gateway socket and is replaced by a new instance on every Connect;
        /// _wsLocal is the socket that _ws_OnLocalMessage forwards with.
        /// </summary>
        private WebSocket _ws;
        private WebSocket _wsLocal;

        public IListener Listener { private get; set; }
        /// <summary>
        /// A computed property, so it reads QueryHelper when Connect runs and picks up the address
        /// and port that the constructor copies from settings.
        /// </summary>
        private string SERVER_URL => $"ws://{QueryHelper.AlamatServer}:{QueryHelper.Port}";
        /// <summary>
        /// A field initializer, so it is evaluated once, before the constructor body runs, with
        /// whatever QueryHelper holds at that moment.
        /// </summary>
        private string SERVER_URL_LOCAL = $"ws://{QueryHelper.AlamatServerLocal}:{QueryHelper.PortLocal}";
        private string _socketId;
        private bool _socketIdLocal = false;

        private bool InternetAccess = false;
        private System.Timers.Timer _timerMonitor;
        private System.Timers.Timer _timerMonitorGratisHabis;
        /// <summary>
        /// Counts watchdog ticks only for the console trace in TimerElapsed.
        /// </summary>
        private int _elapsedCount = 0;
        ILogger _logger;
        private MobileService.Helpers.MySqlMonitor _mySqlMonitor;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox btnClose;
        private System.Windows.Forms.PictureBox btnMinimize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblMsgVersi;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbAuto;
        private System.Windows.Forms.Label lbstatus;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnPengaturan;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblIdCloud;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbAktivasi;
        private System.Windows.Forms.Label lblInfoBaru;

        public FrmMain()
        {
            InitializeComponent();
            this.MouseDown += new MouseEventHandler(move_window);
            CheckedInternetAccess();
            label2.Text = "Axata Setting Mobile Lokal v." + GetCurrentVersion();
            lblMsgVersi.Text = GetCurrentVersion();
            _logger = LogManager.GetCurrentClassLogger();
            // The monitor calls OnMySqlConnectionLost when it loses the database, so a lost MySQL
            // connection ends in an application restart.
            _mySqlMonitor = new MobileService.Helpers.MySqlMonitor(
                   300000,                               // 5 minutes
                   OnMySqlConnectionLost,               // Disconnect action
                   _logger, GetIDCloud()
               );
            _mySqlMonitor.Start();

            // These assignments come after the monitor has started, but they come before any
            // Connect, which is where SERVER_URL is read.
            QueryHelper.AlamatServer = MobileService.Properties.Settings.Default.AlamatServer;
            QueryHelper.Port = MobileService.Properties.Settings.Default.Port;
        }

        private void OnMySqlConnectionLost()
        {
            _logger?.Error("MySQL connection lost. Restarting application.");
            Restart();
        }

        private void move_window(object sender, MouseEventArgs e)
        {
            // The drag is started only for the left button; other buttons fall through and do
            // nothing.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close button only minimizes the form, and FrmMain_Resize then hides it to the
            // tray, so the service keeps running.
            this.WindowState = FormWindowState.Minimized;
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_ws != null)
                {
                    // The socket close has its own try so that a failure there is reported and
                    // _mySqlMonitor.Stop still runs.
                    try
                    {
                        _ws.Close();
                    }
                    catch (Exception ex)
                    {
                        _logger?.Error(ex);
                        MessageBox.Show(ex.Message);
                    }
                }
                _mySqlMonitor.Stop();
            }
            catch (Exception ex)
            {
                _logger?.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void StartMonitoring()
        {
            // Each timer is created only once, so later calls reuse it; because of that, Connect
            // has to call _timerMonitor.Start itself after a Stop.
            if (_timerMonitor == null)
            {
                _timerMonitor = new System.Timers.Timer();
                _timerMonitor.Interval = 15000;
                _timerMonitor.Elapsed += TimerElapsed;
                _timerMonitor.Start();
            }

            if (_timerMonitorGratisHabis == null)
            {
                // The five-minute timer exists only if the activation label reads "Gratis, Habis"
                // (case ignored) on a call made while it is still null.
                if (lbAktivasi.Text.Equals("Gratis, Habis", StringComparison.OrdinalIgnoreCase))
                {
                    _timerMonitorGratisHabis = new System.Timers.Timer();
                    _timerMonitorGratisHabis.Interval = 300000;
                    _timerMonitorGratisHabis.Elapsed += _timerMonitorGratisHabis_Elapsed;
                    _timerMonitorGratisHabis.Start();
                }
            }
        }

        private void _timerMonitorGratisHabis_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers events run on a pool thread, so the label text is fetched through
            // Invoke on the UI thread. The socket state is sampled once, before that check.
            var isConnected = _ws.ReadyState == WebSocketState.Open;
            Logger.log("Info", $"Web Socket state: {_ws.ReadyState}");
            var aktivasi = (string)lbAktivasi.Invoke(new Func<string>(() => lbAktivasi.Text));
            if (aktivasi.Equals("Gratis, Habis", StringComparison.OrdinalIgnoreCase))
            {

                // A restart happens only when the socket is not open and a network is present;
                // without a network the timer just keeps waiting.
                if (!isConnected && NetworkHelper.IsNetworkAvailable())
                {
                    _logger?.Info("Restart from Info gratis habis.");
                    Restart();
                }
            }
        }

        private void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // This restarts when there is no socket, when it is closed, or when IsAlive fails its
            // ping to the server. As with the five-minute timer, a restart happens only while a
            // network is available, so the app does not loop restarts while offline.
            System.Console.WriteLine(string.Format("elapsed {0}", ++_elapsedCount));
            if (_ws == null || _ws.ReadyState == WebSocketState.Closed || !_ws.IsAlive)
            {
                if (NetworkHelper.IsNetworkAvailable())
                {
                    _logger?.Info("Auto Restart internet terputus");
                    Restart();
                }
            }

            // The status label is updated through Invoke because this handler runs on a timer
            // thread, not on the UI thread.
            if (NetworkHelper.IsNetworkAvailable())
                lbstatus.Invoke(new Action(() => lbstatus.Text = "Terhubung"));
            else
                lbstatus.Invoke(new Action(() => lbstatus.Text = "Terputus"));
        }
        private void Restart()
        {
            Logger.log("Restart Mobile Service", string.Empty);
            // Application.Restart closes the forms, which raises FrmMain_FormClosing and so closes
            // the socket and stops the monitor, and then starts a new instance.
            Application.Restart();
        }
        private void StopMonitoring()
        {
            if (_timerMonitor != null)
            {
                // Only the 15-second watchdog is stopped; the timer object is kept, and the
                // five-minute timer keeps running.
                _timerMonitor.Stop();
            }
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            notifyIcon1.BalloonTipTitle = "Aplikasi diubah ke mode Tray Icon";
            notifyIcon1.BalloonTipText = "Double klik untuk me-restore aplikasi ini";

            // Minimizing hides the window and shows the tray icon; going back to Normal hides the
            // icon again. Maximized leaves both as they are.
            if (FormWindowState.Minimized == this.WindowState)
            {
                this.Hide();
                notifyIcon1.Visible = true;

            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                notifyIcon1.Visible = false;
            }
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // Show alone leaves the window minimized, so the state is set back to Normal, which
            // also clears the tray icon through FrmMain_Resize.
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }



        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_ws != null)
            {
                try
                {

                    _ws.Close();
                }
                catch (Exception ex)
                {
                    _logger?.Error(ex);
                    MessageBox.Show(ex.Message);
                }
            }

            // Close raises FrmMain_FormClosing, which also stops the MySQL monitor and closes the
            // socket again.
            Close();
        }

        private void FrmMain_Activated(object sender, EventArgs e)
        {
            // The status label is refreshed each time the window gains focus, in addition to the
            // watchdog ticks.
            CheckedInternetAccess();
        }
        private void CheckedInternetAccess()
        {
            // The result is kept in InternetAccess as well as being shown on the label.
            InternetAccess = NetworkHelper.IsNetworkAvailable();
            if (InternetAccess)
                lbstatus.Text = "Terhubung";
            else
                lbstatus.Text = "Terputus";
        }

        private void HubungkanKeGateWay()
        {
            // The wait cursor is held for the whole connect or disconnect and released when the
            // using block disposes it.
            using (new StCursor(Cursors.WaitCursor, new TimeSpan(0, 0, 0, 0)))
            {
                // The caption "Start" means there is no connection yet; any other caption is taken
                // as connected.
                if (btnStart.Text == "Start")
                {
                    Connect();
                }
                else
                {
                    Disconnect();
                }
            }
        }

        private void Connect()
        {
            var success = false;

            string service = "productService";

            // A fresh socket replaces the previous one; handlers on the old instance stay attached
            // only until Disconnect removes them.
            _ws = new WebSocket($"{SERVER_URL}/{service}");
            try
            {
                _ws.Connect();
                StartMonitoring();
                // This Start is needed because StartMonitoring skips an existing timer, which
                // StopMonitoring may have left stopped.
                _timerMonitor.Start();
                success = true;
            }
            catch (Exception ex)
            {
                // On failure the handlers are not attached and the caption stays "Start", so
                // pressing the button again retries.
                _logger.Error(ex);
                MessageBox.Show(ex.Message);
            }

            if (success)
            {
                _ws.OnMessage += _ws_OnOnlineMessage;
                _ws.OnClose += _ws_OnClose;

                btnStart.Text = "Stop";
            }
        }

        private void Disconnect()
        {
            try
            {
                if (_ws != null)
                {
                    try
                    {
                        _ws.Close();
                    }
                    catch (Exception ex)
                    {
                        _logger?.Error(ex);
                        MessageBox.Show(ex.Message);
                    }
                }

                // The handlers are detached so that a socket replaced by the next Connect no
                // longer sends messages or close events to this form.
                if (_ws != null)
                {
                    _ws.OnMessage -= _ws_OnOnlineMessage;
                    _ws.OnClose -= _ws_OnClose;
                }

                btnStart.Text = "Start";
                lbstatus.Text = "Terputus";
            }
            catch (Exception)
            {
                btnStart.Text = "Start";
                lbstatus.Invoke(new Action(() => lbstatus.Text = @"Koneksi internet tidak ada"));
            }
        }

        /// <summary>
        /// Both handlers pass the socket they belong to, so the shared handler knows whether a
        /// message came from the online or the local gateway.
        /// </summary>
        private void _ws_OnOnlineMessage(object sender, MessageEventArgs e)
        {
            _ws_OnMessage(sender, e, _ws);
        }

        private void _ws_OnLocalMessage(object sender, MessageEventArgs e)
        {
            _ws_OnMessage(sender, e, _wsLocal);
        }
    }
}

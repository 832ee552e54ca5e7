using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using WebSocketSharp;
using Newtonsoft.Json.Linq;
using MobileService;
using Xunit;

namespace MobileServiceUi.Tests
{
    // The gateway stand-in alone, on the ports MobileService's settings name: 8181 (WebSocket and REST) and 80
    // (the REST calls the code builds without a port: api/dashboard, DELETE api/detailcloud/new/{id}).
    public class GatewayOnly : IDisposable
    {
        private readonly Process gateway;
        public readonly BlockingCollection<string> Log = new BlockingCollection<string>();

        public GatewayOnly()
        {
            var info = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudGateway.exe")}\"")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            gateway = Process.Start(info);
            gateway.ErrorDataReceived += (s, e) => { if (e.Data != null) Log.Add(e.Data); };
            gateway.BeginErrorReadLine();
            Assert.NotNull(WaitLog("CloudGateway:"));
        }

        public void Send(string line) => gateway.StandardInput.WriteLine(line);

        public string WaitLog(string text)
        {
            while (Log.TryTake(out var line, TimeSpan.FromSeconds(30)))
                if (line.Contains(text)) return line;
            return null;
        }

        // What the gateway has been told (its "state" command).
        public JObject State()
        {
            while (Log.TryTake(out _)) { }
            Send("state");
            string line, json = "{";
            while (Log.TryTake(out line, TimeSpan.FromSeconds(10)) && line != "{") { }
            Assert.Equal("{", line);
            while (Log.TryTake(out line, TimeSpan.FromSeconds(10)) && line != "}") json += line;
            return JObject.Parse(json + "}");
        }

        public void Dispose()
        {
            if (!gateway.HasExited) gateway.Kill();
            gateway.WaitForExit();
        }
    }

    // Xvfb runs no window manager, so a window asking to be iconified stays as it is. What a window manager answers
    // (the window's _NET_WM_STATE gets or loses _NET_WM_STATE_HIDDEN, which Mono reads as the window state) is done here.
    static class WindowManager
    {
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
        [DllImport("libX11")] static extern int XDeleteProperty(IntPtr display, IntPtr window, IntPtr property);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);

        public static void Hidden(Form form, bool hidden)
        {
            const BindingFlags Any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var handle = (IntPtr)form.Invoke(new Func<IntPtr>(() => form.Handle));
            var hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd").GetMethod("ObjectFromHandle", Any).Invoke(null, new object[] { handle });
            var window = (IntPtr)hwnd.GetType().GetField("whole_window", Any).GetValue(hwnd);
            var display = XOpenDisplay(IntPtr.Zero);
            var state = XInternAtom(display, "_NET_WM_STATE", false);
            var value = XInternAtom(display, "_NET_WM_STATE_HIDDEN", false);
            if (hidden) XChangeProperty(display, window, state, XInternAtom(display, "ATOM", false), 32, 0, ref value, 1);
            else XDeleteProperty(display, window, state);
            XCloseDisplay(display);
        }
    }

    // FrmMain as Program.Main runs it, while a user acts on it from another thread.
    public class FrmMainJobsTests : IClassFixture<GatewayOnly>
    {
        private readonly GatewayOnly gateway;

        public FrmMainJobsTests(GatewayOnly gateway) => this.gateway = gateway;

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        private static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        private static T Ui<T>(Control c, Func<T> f) => (T)c.Invoke(f);

        // What a user does on the form; not waited for, as it may open a dialog.
        private static void Do(Form f, Action action)
        {
            f.BeginInvoke(action);
            Thread.Sleep(500);
        }

        private static bool Until(Func<bool> condition)
        {
            for (int i = 0; i < 50; i++, Thread.Sleep(200))
                if (condition()) return true;
            return false;
        }

        private static void Click(Form f, string button) => f.BeginInvoke(new Action(() => Field<Button>(f, button).PerformClick()));

        // The forms a run showed: the program leaves its dialogs (FrmSetting, FormLogin) undisposed after ShowDialog;
        // they are disposed on their own thread at the end of the run, not by Mono's finalizer thread.
        private static readonly List<Form> Seen = new List<Form>();

        private static Form WaitForm(string type)
        {
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == type && f.Visible) { lock (Seen) Seen.Add(f); return f; }
            throw new TimeoutException(type);
        }

        // Answers the next MessageBox as a user would; returns its text.
        private static string Answer(DialogResult result)
        {
            var box = WaitForm("MessageBoxForm");
            var text = Field<string>(box, "msgbox_text");
            box.Invoke(new Action(() => box.DialogResult = result));
            Thread.Sleep(300);
            return text;
        }

        // Starts FrmMain as the program does and serves its window until it is closed; the user acts once the form has
        // handled the gateway's socket_id (registered, counted its devices and sent its users). Other programs on this
        // machine may be connected to the same gateway: what is waited for is this form's own.
        // The loop is served here rather than by Application.Run: under Mono a modal dialog (FrmSetting, FormLogin, a
        // MessageBox) leaves the thread's application context pointing at itself, so closing the main window afterwards
        // posts its quit message where this loop never reads it, and Application.Run(form) never returns.
        private void Run(Action<FrmMain, string> user)
        {
            Exception error = null;
            bool done = false, ended = false;
            FrmMain form = null;
            var pump = new Control();  // posts to this thread whichever window is open
            pump.CreateControl();
            // A box left open (an unexpected error shown by the form) would hold the test: after 60 s close all.
            var watchdog = new System.Threading.Timer(_ =>
            {
                error = error ?? new TimeoutException("FrmMain still open");
                try
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        Console.Error.WriteLine("left open: " + Field<string>(box, "msgbox_text"));
                    pump.BeginInvoke(new Action(() => CloseAll(pump, form)));
                }
                catch (InvalidOperationException) { }
                Thread.Sleep(20000);
                if (ended) return;
                Console.Error.WriteLine("FrmMain test hung: " + error.Message);
                gateway.Dispose();  // it would outlive the runner
                Environment.Exit(1);
            }, null, 60000, Timeout.Infinite);
            form = new FrmMain();  // connects to the gateway
            // The form's 15-second monitor restarts the whole process (Application.Restart) while the socket is
            // closed; here the process is the test runner, so it is stopped with the form's own StopMonitoring.
            Call(form, "StopMonitoring");
            form.Handle.ToString();  // the socket's handlers Invoke on the form
            var id = Field<Label>(form, "lblIdCloud").Text.Replace(" ", "");
            // socket_id comes a second after the connect; the form's handler does its work on the socket's thread, and a
            // handler added after it runs once that is done.
            var started = new ManualResetEventSlim();
            Field<WebSocket>(form, "_ws").OnMessage += (s, e) => { if (e.Data.Contains("\"socket_id\"")) started.Set(); };
            var thread = new Thread(() =>
            {
                try
                {
                    Assert.True(started.Wait(30000), "socket_id not handled");
                    user(form, id);
                    done = true;
                }
                catch (Exception e) { error = e; }
                finally
                {
                    try { pump.BeginInvoke(new Action(() => CloseAll(pump, form))); }
                    catch (InvalidOperationException) { }  // the run has ended (the update closes the program itself)
                }
            }) { IsBackground = true };
            form.Show();
            thread.Start();
            while (!form.IsDisposed)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            ended = true;
            watchdog.Dispose();
            thread.Join(30000);
            lock (Seen)
            {
                foreach (var f in Seen.Where(f => !f.IsDisposed)) f.Dispose();
                Seen.Clear();
            }
            pump.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(done, "FrmMain closed before the user was done");
        }

        // Closes the dialogs still open, then (once their own loops have ended) the program's window, which ends the run.
        private static void CloseAll(Control pump, Form main)
        {
            var dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.IsDisposed).ToList();
            if (dialogs.Count > 0)
            {
                foreach (var f in dialogs)
                {
                    lock (Seen) Seen.Add(f);
                    try { f.BeginInvoke(new Action(() => { if (!f.IsDisposed) f.Close(); })); }
                    catch (InvalidOperationException) { }
                }
                Thread.Sleep(50);
                pump.BeginInvoke(new Action(() => CloseAll(pump, main)));
            }
            else if (!main.IsDisposed) main.Close();
        }

        private static System.Configuration.ApplicationSettingsBase Settings =>
            (System.Configuration.ApplicationSettingsBase)typeof(FrmMain).Assembly.GetType("MobileService.Properties.Settings").GetProperty("Default").GetValue(null);

        private static void SaveSetting(string name, object value)
        {
            Settings[name] = value;
            Settings.Save();
        }

        [Fact]
        public void Start_connects_at_program_start_and_Stop_disconnects()
        {
            Run((form, id) =>
            {
                var btnStart = Field<Button>(form, "btnStart");
                Assert.Equal("Stop", Ui(form, () => btnStart.Text));

                Assert.NotNull((string)gateway.State()["Shops"][id]["Session"]);
                Click(form, "btnStart");
                Assert.True(Until(() => gateway.State()["Shops"][id]["Session"].Type == JTokenType.Null));
                Assert.Equal("Start", Ui(form, () => btnStart.Text));
                Assert.Equal("Terputus", Ui(form, () => Field<Label>(form, "lbstatus").Text));
            });
        }

        [Fact]
        public void Stop_holds_until_Start_while_a_dropped_connection_stays_watched()
        {
            Run((form, id) =>
            {
                var btnStart = Field<Button>(form, "btnStart");
                var monitor = Field<System.Timers.Timer>(form, "_timerMonitor");
                monitor.Interval = 600000;  // on as in a run of the program (Run stops it), and not due during the test
                monitor.Start();
                try
                {
                    Field<WebSocket>(form, "_ws").Close();  // the connection drops: the monitor restarts the program to reconnect
                    Assert.True(Until(() => Ui(form, () => btnStart.Text) == "Start"));
                    Assert.True(monitor.Enabled);

                    Click(form, "btnStart");
                    Assert.True(Until(() => Ui(form, () => btnStart.Text) == "Stop"));
                    Click(form, "btnStart");  // the user stops the service and goes to another window
                    Assert.True(Until(() => Ui(form, () => btnStart.Text) == "Start"));
                    form.Invoke(new Action(() => Call(form, "OnDeactivate", EventArgs.Empty)));
                    Assert.False(monitor.Enabled);

                    Click(form, "btnStart");
                    Assert.True(Until(() => Ui(form, () => btnStart.Text) == "Stop"));
                    Assert.True(monitor.Enabled);
                }
                finally { monitor.Stop(); }
            });
        }

        [Fact]
        public void Minimizing_goes_to_the_tray_icon_and_its_double_click_restores_the_window()
        {
            Run((form, id) =>
            {
                var tray = Field<NotifyIcon>(form, "notifyIcon1");
                Ui(form, () => form.WindowState = FormWindowState.Minimized);
                WindowManager.Hidden(form, true);
                Assert.True(Until(() => !Ui(form, () => form.Visible)));
                Assert.True(tray.Visible);

                var changed = new ManualResetEventSlim();
                form.Invoke(new Action(() => form.Resize += (s, e) => changed.Set()));
                WindowManager.Hidden(form, false);  // as the window manager does when the window is shown again
                Assert.True(changed.Wait(10000));  // Mono has read it
                form.Invoke(new Action(() => Call(tray, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0))));
                Assert.True(Until(() => Ui(form, () => form.Visible && form.WindowState == FormWindowState.Normal)));
            });
        }

        [Fact]
        public void Autostart_writes_the_Run_key_and_is_shown_again_at_the_next_start()
        {
            const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
            Registry.CurrentUser.CreateSubKey(RunKey).Close();  // Windows always has it; Mono's registry starts empty
            Run((form, id) => Do(form, () => Field<CheckBox>(form, "cbAuto").Checked = true));
            using (var key = Registry.CurrentUser.OpenSubKey(RunKey))
                Assert.Contains("\" /onboot", (string)key.GetValue("Northwind Companion"));

            Settings.Reload();  // the next start reads what was saved
            Run((form, id) =>
            {
                var cbAuto = Field<CheckBox>(form, "cbAuto");
                Assert.True(Ui(form, () => cbAuto.Checked));
                Do(form, () => cbAuto.Checked = false);
            });
            using (var key = Registry.CurrentUser.OpenSubKey(RunKey))
                Assert.Null(key.GetValue("Northwind Companion"));
        }

        private static string[] Listed(Form setting) =>
            Ui(setting, () => Field<ListView>(setting, "LvDataPonsel").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray());

        // Opens the settings window from FrmMain with two devices of this ID cloud on the gateway and asks to delete the first.
        private Form DeleteFirstOfTwoDevices(FrmMain form, string id, string first, string second)
        {
            gateway.Send($"device {id} {first} HP-{first} 2030-01-01");
            gateway.Send($"device {id} {second} HP-{second} 2030-01-01");
            Thread.Sleep(300);
            Click(form, "btnPengaturan");
            var setting = WaitForm("FrmSetting");
            Assert.True(Until(() => Listed(setting).Contains(first) && Listed(setting).Contains(second)));
            Ui(setting, () => Field<ListView>(setting, "LvDataPonsel").Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == first).Selected = true);
            Click(setting, "btHapus");
            Assert.Equal("Anda yakin ingin menghapus data ini!!", Answer(DialogResult.Yes));
            return setting;
        }

        private static void LogIn(string user, string password)
        {
            var login = WaitForm("FormLogin");
            login.Invoke(new Action(() =>
            {
                Field<TextBox>(login, "txtUser").Text = user;
                Field<TextBox>(login, "txtPassword").Text = password;
            }));
            Click(login, "btnLogin");
        }

        private string[] Devices(string id) => gateway.State()["Shops"][id]["Devices"].Select(d => (string)d["serialdevice"]).ToArray();

        [Fact]
        public void Settings_lists_the_devices_from_the_gateway_and_deletes_one_behind_the_login()
        {
            Run((form, id) =>
            {
                var setting = DeleteFirstOfTwoDevices(form, id, "SN-DEL1", "SN-DEL2");
                LogIn("admin", "admin");
                Assert.Equal("Data berhasil dihapus", Answer(DialogResult.OK));

                Assert.True(Until(() => !Listed(setting).Contains("SN-DEL1")));
                Assert.Contains("SN-DEL2", Listed(setting));
                Assert.DoesNotContain("SN-DEL1", Devices(id));
                Assert.Contains("SN-DEL2", Devices(id));
            });
        }

        [Fact]
        public void A_wrong_password_deletes_no_device()
        {
            Run((form, id) =>
            {
                DeleteFirstOfTwoDevices(form, id, "SN-KEEP1", "SN-KEEP2");
                LogIn("admin", "salah");
                Assert.Equal("User atau password salah", Answer(DialogResult.OK));
                var login = WaitForm("FormLogin");
                login.Invoke(new Action(login.Close));

                Assert.Contains("SN-KEEP1", Devices(id));
            });
        }

        [Fact]
        public void The_interval_set_in_the_settings_window_is_the_dashboard_timer_at_the_next_start()
        {
            try
            {
                Run((form, id) =>
                {
                    Click(form, "btnPengaturan");
                    var setting = WaitForm("FrmSetting");
                    Ui(setting, () => Field<NumericUpDown>(setting, "numericUpDown1").Value = 25);
                    setting.Invoke(new Action(setting.Close));
                });
                Settings.Reload();
                Run((form, id) => Assert.Equal(25 * 60000, Ui(form, () => Field<System.Windows.Forms.Timer>(form, "timer1").Interval)));
            }
            finally { SaveSetting("IntervalTimer", 5); }
        }

        [Fact]
        public void Dashboard_tick_pushes_the_totals_of_the_day_to_the_gateway()
        {
            Run((form, id) =>
            {
                Do(form, () => Call(form, "timer1_Tick", form, EventArgs.Empty));
                Assert.True(Until(() => gateway.State()["Shops"][id]["Dashboard"].HasValues));
                var dashboard = gateway.State()["Shops"][id]["Dashboard"];
                Assert.Equal(id, (string)dashboard["idcloud"]);
                Assert.NotNull(dashboard["totalpenjualan"]);
                Assert.NotNull(dashboard["saldoakhirkas"]);
            });
        }

        [Fact]
        public void Connecting_sends_the_users_to_the_gateway_and_counts_only_devices_still_active()
        {
            string shopId = null;
            Run((form, id) => shopId = id);
            gateway.Send($"device {shopId} SN-OLD HP-OLD 2020-01-01");
            gateway.Send($"device {shopId} SN-NEW HP-NEW 2030-01-01");

            Run((form, id) =>
            {
                var shop = gateway.State()["Shops"][id];
                Assert.Equal("admin", (string)shop["Users"]["ADMIN"]["password"]);
                var active = shop["Devices"].Count(d => DateTime.Parse((string)d["expired_at"]) > DateTime.Now);
                Assert.Equal($"Gratis, {active} Device", Ui(form, () => Field<Label>(form, "lbAktivasi").Text));
            });
        }

        [Fact]
        public void A_newer_version_on_the_gateway_shows_Update_which_downloads_and_starts_it()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mobileui-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string setup = Path.Combine(dir, "MobileServiceSetup.exe"), started = setup + ".started";
            File.WriteAllText(setup + ".cs", "class C { static void Main() { System.IO.File.WriteAllText(@\"" + started + "\", \"ok\"); } }");
            Process.Start("mcs", $"-out:{setup} {setup}.cs").WaitForExit();
            // The download server the setting names (the program asks for it with HttpWebRequest, so an http address).
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
            free.Stop();
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                new Thread(() =>
                {
                    try
                    {
                        for (var bytes = File.ReadAllBytes(setup); ;)
                            using (var response = server.GetContext().Response)
                            {
                                response.ContentLength64 = bytes.Length;
                                response.OutputStream.Write(bytes, 0, bytes.Length);
                            }
                    }
                    catch (Exception) { }  // stopped
                }) { IsBackground = true }.Start();
                gateway.Send($"setting 11 99.0.0.0 {url}MobileServiceSetup.exe");

                Run((form, id) =>
                {
                    Assert.True(Ui(form, () => Field<Button>(form, "btnUpdate").Visible));
                    Click(form, "btnUpdate");
                    var update = WaitForm("FrmUpdateOnline");
                    Assert.Equal("99.0.0.0", Ui(update, () => Field<Label>(update, "lblVersiTerbaru").Text));
                    Click(update, "btnDownload");
                    Assert.Equal("Download completed!, Install new file?", Answer(DialogResult.Yes));
                });
            }
            for (int i = 0; i < 100 && !File.Exists(started); i++) Thread.Sleep(100);
            Assert.True(File.Exists(started));
        }

        [Fact]
        public void No_newer_version_on_the_gateway_hides_Update()
        {
            gateway.Send("setting 11 0.0.0.0 http://127.0.0.1/none.exe");
            Run((form, id) => Assert.False(Ui(form, () => Field<Button>(form, "btnUpdate").Visible)));
        }
    }
}

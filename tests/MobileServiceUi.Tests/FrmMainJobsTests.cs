using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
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
            Assert.NotNull(WaitLog("{"));
            var json = "{";
            string line;
            while (Log.TryTake(out line, TimeSpan.FromSeconds(10)) && line != "}") json += line;
            return JObject.Parse(json + "}");
        }

        public void Dispose()
        {
            if (!gateway.HasExited) gateway.Kill();
        }
    }

    // FrmMain as Program.Main runs it (Application.Run), while a user acts on it from another thread.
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

        private static void Click(Form f, string button) => f.BeginInvoke(new Action(() => Field<Button>(f, button).PerformClick()));

        private static Form WaitForm(string type)
        {
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == type && f.Visible) return f;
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

        // Starts FrmMain as the program does; the user acts once it has registered at the gateway and sent its users.
        private void Run(Action<FrmMain, string> user)
        {
            while (gateway.Log.TryTake(out _)) { }
            var form = new FrmMain();
            // The form's 15-second monitor restarts the whole process (Application.Restart) while the socket is
            // closed; here the process is the test runner, so it is stopped with the form's own StopMonitoring.
            Call(form, "StopMonitoring");
            // The gateway's socket_id comes a second after the connect; its handler Invokes on the form, which needs a handle.
            form.Handle.ToString();
            Exception error = null;
            var pump = new Control();  // posts to this thread even after the form is gone (the update closes it itself)
            pump.CreateControl();
            // A box left open (an unexpected error shown by the form) would hold the test: after 60 s close all.
            var watchdog = new System.Threading.Timer(_ =>
            {
                error = error ?? new TimeoutException("FrmMain still open");
                try
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.BeginInvoke(new Action(() => box.DialogResult = DialogResult.Cancel));
                    pump.BeginInvoke(new Action(CloseAll));
                }
                catch (InvalidOperationException) { }
                // Mono's X11 driver can stop serving the loop after the form touched controls from the socket's thread:
                // end the run rather than hold every later test.
                Thread.Sleep(20000);
                Console.Error.WriteLine("FrmMain test hung: " + error.Message);
                Environment.Exit(1);
            }, null, 60000, Timeout.Infinite);
            var thread = new Thread(() =>
            {
                try
                {
                    Assert.NotNull(gateway.WaitLog("registered ID cloud"));
                    Assert.NotNull(gateway.WaitLog("POST /api/userdatacloud"));
                    user(form, Ui(form, () => Field<Label>(form, "lblIdCloud").Text.Replace(" ", "")));
                }
                catch (Exception e) { error = e; }
                finally { pump.BeginInvoke(new Action(CloseAll)); }
            }) { IsBackground = true };
            form.Shown += (s, e) => thread.Start();
            Application.Run(form);
            watchdog.Dispose();
            pump.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        // Closes the dialogs still open (Mono's Application.Exit ends only the innermost modal loop), then the program.
        private static void CloseAll()
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList()) f.Close();
            foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.BeginInvoke(new Action(Application.Exit));
            Application.Exit();
        }

        private static void SaveSetting(string name, object value)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(MobileService.FrmMain).Assembly.GetType("MobileService.Properties.Settings").GetProperty("Default").GetValue(null);
            settings[name] = value;
            settings.Save();
        }

        [Fact]
        public void Start_connects_at_program_start_and_Stop_disconnects()
        {
            Run((form, id) =>
            {
                var btnStart = Field<Button>(form, "btnStart");
                Assert.Equal("Stop", Ui(form, () => btnStart.Text));

                Click(form, "btnStart");
                Assert.NotNull(gateway.WaitLog("MobileService disconnected"));
                Thread.Sleep(500);
                Assert.Equal("Start", Ui(form, () => btnStart.Text));
                Assert.Equal("Terputus", Ui(form, () => Field<Label>(form, "lbstatus").Text));
            });
        }

        [Fact]
        public void Minimizing_goes_to_the_tray_icon_and_its_double_click_restores_the_window()
        {
            Run((form, id) =>
            {
                var tray = Field<NotifyIcon>(form, "notifyIcon1");
                Ui(form, () => form.WindowState = FormWindowState.Minimized);
                Assert.False(Ui(form, () => form.Visible));
                Assert.True(tray.Visible);

                form.Invoke(new Action(() => Call(tray, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0))));
                Assert.True(Ui(form, () => form.Visible && form.WindowState == FormWindowState.Normal));
                Assert.False(tray.Visible);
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
            Assert.Equal(new[] { first, second }, Listed(setting));
            Ui(setting, () => Field<ListView>(setting, "LvDataPonsel").Items[0].Selected = true);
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

                Assert.Equal(new[] { "SN-DEL2" }, Listed(setting));
                Assert.Equal(new[] { "SN-DEL2" }, Devices(id));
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

                Assert.Equal(new[] { "SN-KEEP1", "SN-KEEP2" }, Devices(id));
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
                Assert.NotNull(gateway.WaitLog("POST /api/dashboard"));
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
            gateway.Send("setting 11 99.0.0.0 " + new Uri(setup).AbsoluteUri);

            Run((form, id) =>
            {
                Assert.True(Ui(form, () => Field<Button>(form, "btnUpdate").Visible));
                Click(form, "btnUpdate");
                var update = WaitForm("FrmUpdateOnline");
                Assert.Equal("99.0.0.0", Ui(update, () => Field<Label>(update, "lblVersiTerbaru").Text));
                Click(update, "btnDownload");
                Assert.Equal("Download completed!, Install new file?", Answer(DialogResult.OK));
            });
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

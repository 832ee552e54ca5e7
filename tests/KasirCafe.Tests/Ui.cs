using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace KasirCafe.Tests
{
    /// <summary>
    /// Answers the modal dialogs a job opens, as a user would: message boxes get Yes/OK (their texts are kept),
    /// any other modal form goes to the test's handler.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public Func<Form, bool> OnForm = f => false;
        public Func<string, DialogResult?> OnMessage = m => null;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly List<Form> forms = new List<Form>();

        public Ui()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    if (f.GetType().Name != "MessageBoxForm") forms.Add(f);
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        string text = string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                            .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f) as string).Where(x => !string.IsNullOrEmpty(x)));
                        Messages.Add(text);
                        bool yesNo = f.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes");
                        f.DialogResult = OnMessage(text) ?? (yesNo ? DialogResult.Yes : DialogResult.OK);
                    }
                    // run after the tick: a timer does not tick again while its handler runs (Mono), and the
                    // handler may open further dialogs
                    else f.BeginInvoke((MethodInvoker)(() => { if (!OnForm(f)) f.Close(); }));
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The code leaves its dialogs undisposed; disposed here so no finalizer touches them after X is gone.
        /// </summary>
        public void Dispose() { timer.Dispose(); forms.ForEach(f => f.Dispose()); }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Answers a password prompt (frmPassword) with ADMIN's, as the user would; false for any other form.
        /// </summary>
        public static bool Password(Form f)
        {
            if (!(f is KasirCafe.FormHelper.frmPassword p)) return false;
            p.txtUsername.Text = "ADMIN";
            p.txtPassword.Text = "admin";
            p.btnLogin.PerformClick();
            return true;
        }

        public static void Pump(int ms = 300)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var cmd = new FbCommand(sql, KasirCafe.Helper.Koneksi.DBConnection.GetInstance().GetConnection()))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Logs in as frmLogin does at the start, loads the general settings as Program.Login then does, and opens
        /// MainForm with its menu loaded.
        /// </summary>
        public static MainForm Start()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            // the receipt printer (the CUPS stand-in) and type, as frmPengaturan saves them
            CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.PrinterNameCetakNota, "POS58");
            CymeNo.Settings.Penjualan.Save(CymeNo.Settings.EnumSave.TipeNota, "NOTA 8CM");
            var main = new MainForm();
            var login = new frmLogin();
            login.Show();
            login.txtUsername.Text = "ADMIN";
            login.txtPassword.Text = "admin";
            login.btnLogin.PerformClick();
            typeof(MainForm).Assembly.GetType("KasirCafe.MainProgram").GetMethod("SetDefaultSettingUmum").Invoke(null, null); // as Program.Login after the login
            main.Show();
            Pump(1500);
            // the menu tiles come from backgroundWorker1, started by the constructor: a slow machine needs longer
            var tiles = Field<System.ComponentModel.BackgroundWorker>(main, "backgroundWorker1");
            for (int i = 0; i < 300 && tiles.IsBusy; i++) Pump(100);
            return main;
        }

        /// <summary>
        /// A menu item of the test's own (the seed has none; KasirCafe has no item form).
        /// </summary>
        public static string Item(string name, double price, double stock = 10)
        {
            string kode = "T" + DateTime.Now.Ticks.ToString().Substring(8) + name.Length;
            Scalar("INSERT INTO BARANG (KODE, NAMA, IDJENIS, IDSATUAN, HARGABELI1, HARGAJUAL1, STATUSBARANG, STATUSFAVORIT, STATUSSTOKMINUS) VALUES (@p0, @p1, 1, 1, 1000, @p2, 1, 1, 1)", kode, name, price);
            Scalar("EXECUTE PROCEDURE TULISKARTUSTOK(@p0, '-', 'BR0001', CURRENT_TIMESTAMP, 'ADMIN', 'PST', 'G00001', @p1, 1, @p2, 1, 1000, NULL, 'SALDO AWAL')", "SA" + kode, kode, stock);
            return kode;
        }
    }
}

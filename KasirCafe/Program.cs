/*
 * Starts the app and loops through login sessions. Login sets the application type and version,
 * builds a MainForm, and shows the login dialog with that form as its owner. On OK it loads the
 * general settings and runs the form. When the form closes, the FormClosed handler copies its
 * IsLogout flag, and that flag decides whether Login runs again or the app exits.
 */
using KasirCafe.Helper;
using KasirCafe.Helper.Koneksi;
using System;
using System.Windows.Forms;
using EncryptorHelper = CymeNo.Helper.EncryptorHelper;

namespace KasirCafe
{
    static class Program
    {
        private static bool _isLogout = false;
        public static bool _isSplash = false;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            _isSplash = true;

            Login();
        }

        static void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The cast holds because Login attaches this handler only to MainForm instances.
            _isLogout = ((MainForm)sender).IsLogout;
        }

        public static void Login()
        {
            try
            {
                MainProgram.enumJenisAplikasi = JenisAplikasiHelper.GetJenisAplikasi(SettingAppHelper.GetIDVersiApp());
                MainProgram.enumVersiAplikasi = JenisAplikasiHelper.GetVersiAplikasi(EncryptorHelper.Decrypt(SettingAppHelper.VersiAplikasi, true));

                MainForm frmMain = new MainForm();

                frmMain.FormClosed += new FormClosedEventHandler(frmMain_FormClosed);

                frmLogin frmlogin = new frmLogin();
                DialogResult loginResult = frmlogin.ShowDialog(frmMain);
                frmlogin.Dispose();
                if (loginResult == DialogResult.OK)
                {
                    MainProgram.SetDefaultSettingUmum();
                    Application.Run(frmMain);

                    // Each logout calls Login recursively, which creates a new MainForm and runs a
                    // new message loop on the same thread.
                    if (_isLogout) Login();
                    else Application.Exit();
                }
                else Application.Exit();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }
    }
}

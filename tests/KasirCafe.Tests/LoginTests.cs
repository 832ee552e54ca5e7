/*
 * Exercises the start-up login: frmLogin is shown, filled and submitted as a user would, and the
 * result is read from its DialogResult, message label and visibility; MainForm is then shown to
 * check its user label, and the warehouse login helper is called directly.
 */
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Xunit;

namespace KasirCafe.Tests
{
    /// <summary>
    /// The start as Program.Login runs it: MainForm is built, frmLogin checks the user, then MainForm runs.
    /// </summary>
    public class LoginTests
    {
        public LoginTests()
        {
            // MainForm's regional setting needs a specific culture (Mono gives the invariant one under LANG=C).
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        /// <summary>
        /// DoEvents lets the click's handling finish before the caller reads DialogResult; the form
        /// stays shown, so callers close it.
        /// </summary>
        private static frmLogin Masuk(string user, string password)
        {
            var login = new frmLogin();
            login.Show();
            login.txtUsername.Text = user;
            login.txtPassword.Text = password;
            login.btnLogin.PerformClick();
            Application.DoEvents();
            return login;
        }

        [Fact]
        public void SeededAdmin_LogsIn_AndMainFormShowsTheUser()
        {
            using (var main = new MainForm())
            {
                var login = Masuk("ADMIN", "admin");
                // The login message becomes the failure text if the login is refused.
                Assert.True(login.DialogResult == DialogResult.OK, login.lblPesan.Text);

                main.Show();
                Application.DoEvents();
                // lblUser is a private field, read by reflection.
                var lblUser = (Label)typeof(MainForm).GetField("lblUser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                Assert.Equal("ADMIN (ADMINISTRATOR)", lblUser.Text);
                // MainForm is registered in OpenForms under its name.
                Assert.Same(main, Application.OpenForms["MainForm"]);
                main.Close();
            }
        }

        [Fact]
        public void WarehouseLogin_WithTheRightPassword_Succeeds()
        {
            Assert.True(KasirCafe.Helper.HakAksesHelper.LoginAksesGudang("ADMIN", "admin", KasirCafe.Helper.EnumEmasMutasiGudang.GudangAsal, null));
        }

        [Fact]
        public void WrongPassword_IsRefused()
        {
            var login = Masuk("ADMIN", "salah");
            Assert.NotEqual(DialogResult.OK, login.DialogResult);
            // A refused login keeps the form visible for another try.
            Assert.True(login.Visible);
            Assert.Equal("Username atau password salah!", login.lblPesan.Text);
            login.Close();
        }
    }
}

/*
 * Shows a small fixed dialog with a user box and a masked password box; pressing Login, or Enter
 * through AcceptButton, checks them against the database through LoginRepository.GetLogin, inside
 * a context that lasts only for that click. A match sets DialogResult to OK, which ends the dialog
 * when it was opened modally. A mismatch shows a warning and leaves the dialog open for another
 * try.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;

namespace MobileService
{
    // Asks a user of the store to log in before a device is removed (FrmSetting); OK when the user and
    // password are those of a MUSER row (LoginRepository.GetLogin).
    public class FormLogin : Form
    {
        private readonly TextBox txtUser = new TextBox { Left = 100, Top = 15, Width = 160 };
        private readonly TextBox txtPassword = new TextBox { Left = 100, Top = 45, Width = 160, UseSystemPasswordChar = true };
        private readonly Button btnLogin = new Button { Text = "Login", Left = 185, Top = 80 };

        public FormLogin()
        {
            Text = "Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(280, 115);
            Controls.Add(new Label { Text = "User", Left = 15, Top = 18, Width = 80 });
            Controls.Add(new Label { Text = "Password", Left = 15, Top = 48, Width = 80 });
            Controls.AddRange(new Control[] { txtUser, txtPassword, btnLogin });
            AcceptButton = btnLogin;
            btnLogin.Click += btnLogin_Click;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            using (var context = new DbContextFbird())
            {
                // The user name is lowercased before the lookup, so "Admin" and "admin" find the
                // same row, while the password is passed exactly as typed.
                var login = new LoginRepository(context).GetLogin(new Login { Username = txtUser.Text.ToLower(), Password = txtPassword.Text }).FirstOrDefault();
                // Only the first returned row counts; no row at all, or a Hasil of "0", is a
                // failed login.
                if (login != null && login.Hasil != "0")
                    DialogResult = DialogResult.OK;
                else
                    MessageBox.Show("User atau password salah", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}

/*
 * A login check placed in front of a menu. OK, or Enter, passes the trimmed user name and the
 * password to HakAksesHelper.LoginAksesMenu, adding the menu name when cekMenu is set. The dialog
 * closes with OK only on success. A failed check or an exception is shown in the red label and the
 * dialog stays open for another try, while BATAL or Escape close it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;

namespace KasirCafe.FormHelper
{
    /// <summary>
    /// Asks a user and password before a locked menu opens. With cekMenu the user needs the view
    /// right on that menu; without it the pair only has to match. OK when it does.
    /// </summary>
    public class frmPassword : Form
    {
        /// <summary>
        /// _Menu and _CekMenu are fixed at construction and decide which LoginAksesMenu overload
        /// btnLogin_Click calls.
        /// </summary>
        private readonly string _Menu;
        private readonly bool _CekMenu;
        public TextBox txtUsername;
        public TextBox txtPassword;
        public Button btnLogin;
        public Label lblPesan;

        public frmPassword(string judul, string menu, bool cekMenu, Form formInduk)
        {
            _Menu = menu;
            _CekMenu = cekMenu;
            Text = judul;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 190);
            Controls.Add(new Label { Text = judul, Location = new Point(20, 4), AutoSize = true });
            Controls.Add(new Label { Text = "Username", Location = new Point(20, 34), AutoSize = true });
            txtUsername = new TextBox { Location = new Point(110, 30), Width = 190 };
            Controls.Add(new Label { Text = "Password", Location = new Point(20, 70), AutoSize = true });
            // The password is masked with the system password character.
            txtPassword = new TextBox { Location = new Point(110, 66), Width = 190, UseSystemPasswordChar = true };
            lblPesan = new Label { Location = new Point(20, 100), Size = new Size(280, 34), ForeColor = Color.Firebrick };
            btnLogin = new Button { Text = "OK", Location = new Point(110, 144), Size = new Size(90, 30) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(210, 144), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtUsername, txtPassword, lblPesan, btnLogin, btnBatal });
            // AcceptButton makes Enter in either box run btnLogin_Click.
            AcceptButton = btnLogin;
            CancelButton = btnBatal;
            btnLogin.Click += btnLogin_Click;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the user name is trimmed. The password is passed exactly as typed, so
                // leading or trailing spaces count.
                bool ok = _CekMenu
                    ? HakAksesHelper.LoginAksesMenu(txtUsername.Text.Trim(), txtPassword.Text, _Menu)
                    : HakAksesHelper.LoginAksesMenu(txtUsername.Text.Trim(), txtPassword.Text);
                if (ok)
                    DialogResult = DialogResult.OK;
                else
                    lblPesan.Text = "Username atau password salah, atau tidak punya akses!";
            }
            catch (Exception ex)
            {
                // An exception is shown in the same label instead of a message box, so the user
                // can simply try again.
                lblPesan.Text = ex.Message;
            }
        }
    }
}

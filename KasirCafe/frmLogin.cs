/*
 * Builds a fixed-size login dialog entirely in code. It passes the trimmed user name and the
 * password, unchanged, to HakAksesHelper.Login. Enter and Esc are wired to the two buttons, and
 * any exception from the check is shown on the form instead of closing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;

namespace KasirCafe
{
    /// <summary>
    /// The start: user and password are checked by HakAksesHelper.Login against MUSER and
    /// HAKAKSES. A match closes the form with OK; a wrong pair stays here with a message.
    /// </summary>
    public class frmLogin : Form
    {
        public TextBox txtUsername;
        public TextBox txtPassword;
        public Button btnLogin;
        public Button btnBatal;
        public Label lblPesan;

        public frmLogin()
        {
            Text = "LOGIN";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 190);
            // The font is set before any control is added, so every child control without its own
            // font picks this one up.
            Font = new Font("Trebuchet MS", 9.75F);

            Controls.Add(new Label { Text = "Username", Location = new Point(20, 24), AutoSize = true });
            txtUsername = new TextBox { Name = "txtUsername", Location = new Point(110, 20), Width = 190 };
            Controls.Add(new Label { Text = "Password", Location = new Point(20, 60), AutoSize = true });
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(110, 56), Width = 190, UseSystemPasswordChar = true };
            lblPesan = new Label { Name = "lblPesan", Location = new Point(20, 92), Size = new Size(280, 36), ForeColor = Color.Firebrick };
            btnLogin = new Button { Name = "btnLogin", Text = "LOGIN", Location = new Point(110, 140), Size = new Size(90, 30) };
            // Because BATAL carries DialogResult.Cancel, clicking it closes the dialog with Cancel
            // without needing a click handler.
            btnBatal = new Button { Name = "btnBatal", Text = "BATAL", Location = new Point(210, 140), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtUsername, txtPassword, lblPesan, btnLogin, btnBatal });
            // AcceptButton makes Enter in either text box click LOGIN, and CancelButton makes Esc
            // click BATAL.
            AcceptButton = btnLogin;
            CancelButton = btnBatal;
            btnLogin.Click += btnLogin_Click;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the user name is trimmed, so leading or trailing spaces in the password are
                // part of what is checked.
                if (HakAksesHelper.Login(txtUsername.Text.Trim(), txtPassword.Text))
                {
                    // Setting DialogResult makes ShowDialog return OK to the caller; the following
                    // Close then ends the dialog.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    lblPesan.Text = "Username atau password salah!";
                    // The wrong password is selected before focusing, so typing again replaces it,
                    // while the user name stays as entered.
                    txtPassword.SelectAll();
                    txtPassword.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any failure inside Login, such as a database error, leaves the form open with
                // the exception's message in the label.
                lblPesan.Text = ex.Message;
            }
        }
    }
}

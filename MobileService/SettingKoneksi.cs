/*
 * Shows a small fixed dialog whose address and port boxes are filled from the saved user settings
 * when it opens. Saving trims both values, writes each one to the settings and to QueryHelper's
 * static fields, then saves the settings and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using MobileService.Helper;
using MobileService.Properties;

namespace MobileService
{
    // Connection settings of the gateway (address and port), saved in the user settings.
    public class SettingKoneksi : Form
    {
        private readonly TextBox txtAlamat = new TextBox { Left = 100, Top = 15, Width = 160 };
        private readonly TextBox txtPort = new TextBox { Left = 100, Top = 45, Width = 160 };
        private readonly Button btnSimpan = new Button { Text = "Simpan", Left = 185, Top = 80 };

        public SettingKoneksi()
        {
            Text = "Setting Koneksi";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(280, 115);
            Controls.Add(new Label { Text = "Alamat", Left = 15, Top = 18, Width = 80 });
            Controls.Add(new Label { Text = "Port", Left = 15, Top = 48, Width = 80 });
            Controls.AddRange(new Control[] { txtAlamat, txtPort, btnSimpan });
            txtAlamat.Text = Settings.Default.AlamatServer;
            txtPort.Text = Settings.Default.Port;
            btnSimpan.Click += btnSimpan_Click;
        }

        private void btnSimpan_Click(object sender, EventArgs e)
        {
            // The chained assignment gives the same trimmed text to all three targets, so the
            // settings and both QueryHelper fields always match; an empty box is stored as an
            // empty address.
            Settings.Default.AlamatServer = QueryHelper.AlamatServer = QueryHelper.AlamatServerLocal = txtAlamat.Text.Trim();
            Settings.Default.Port = QueryHelper.Port = QueryHelper.PortLocal = txtPort.Text.Trim();
            // Save must come after both assignments, or the new port would not be written with the
            // address.
            Settings.Default.Save();
            // Setting DialogResult closes a dialog shown with ShowDialog and hands OK back to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}

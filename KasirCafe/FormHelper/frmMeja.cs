/*
 * A one-field dialog for a table name that serves both adding and renaming. The perintah value
 * passed to MejaDao.Simpan chooses between them, while idMeja and status are passed through
 * unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;

namespace KasirCafe.FormHelper
{
    /// <summary>
    /// Adds or renames a table, then reloads the open frmDataMeja.
    /// </summary>
    public class frmMeja : Form
    {
        public TextBox txtNamaMeja;

        public frmMeja(string judul, string idMeja, string namaMeja, string status, object formInduk, BaseTUHL perintah)
        {
            Text = judul;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label { Text = "Nama Meja", Location = new Point(12, 16), AutoSize = true });
            // The box starts with the current name, which is empty when adding.
            txtNamaMeja = new TextBox { Location = new Point(100, 12), Width = 205, Text = namaMeja };
            var btnSimpan = new Button { Text = "SIMPAN", Location = new Point(124, 64), Size = new Size(85, 30) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(220, 64), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtNamaMeja, btnSimpan, btnBatal });
            CancelButton = btnBatal;
            btnSimpan.Click += (s, e) =>
            {
                try
                {
                    // A name of only spaces is refused, and the trimmed name is what gets saved.
                    if (txtNamaMeja.Text.Trim() == string.Empty) { MsgHelper.MsgRequire("Nama Meja"); return; }
                    MejaDao.Simpan(idMeja, txtNamaMeja.Text.Trim(), status, perintah);
                    // After the save and its confirmation, any open frmDataMeja, found by its
                    // Name, reloads its tiles. If none is open, nothing more happens.
                    MsgHelper.MsgSave();
                    (Application.OpenForms["frmDataMeja"] as frmDataMeja)?.LoadData();
                    // OK is set only once the save and the reload succeeded. Any exception keeps
                    // the dialog open.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex) { MsgHelper.MsgError(ex.Message); }
            };
        }
    }
}

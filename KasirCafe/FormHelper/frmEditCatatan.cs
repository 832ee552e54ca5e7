/*
 * A small modal editor that writes its text straight into the note cell of the given order row
 * when SIMPAN is clicked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace KasirCafe.FormHelper
{
    /// <summary>
    /// Edits the note of one order line on MainForm.
    /// </summary>
    public class frmEditCatatan : Form
    {
        public TextBox txtCatatan;

        public frmEditCatatan(string judul, string catatan, DataGridViewRow row, MainForm mainForm)
        {
            Text = judul;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            // The box starts with the current note, so SIMPAN without typing leaves the note
            // unchanged.
            txtCatatan = new TextBox { Location = new Point(12, 12), Size = new Size(336, 80), Multiline = true, Text = catatan };
            var btnSimpan = new Button { Text = "SIMPAN", Location = new Point(172, 108), Size = new Size(85, 30) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(263, 108), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtCatatan, btnSimpan, btnBatal });
            CancelButton = btnBatal;
            btnSimpan.Click += (s, e) =>
            {
                // The row is changed in place before the dialog closes, at the column
                // NumberCellsDataOrder.Catatan. BATAL or Escape leave the cell untouched.
                row.Cells[NumberCellsDataOrder.Catatan].Value = txtCatatan.Text;
                DialogResult = DialogResult.OK;
            };
        }
    }
}

/*
 * A modal dialog that asks for a non-empty reason and hands it back, trimmed, through ReturnValue1
 * once ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;

namespace CymeNo.FrmHelper
{
    /// <summary>
    /// Asks the reason for deleting a transaction; ReturnValue1 holds it after OK.
    /// </summary>
    public class FrmKeteranganHapus : Form
    {
        /// <summary>
        /// This stays the empty string unless OK passed the check. A cancelled dialog therefore
        /// always leaves it empty.
        /// </summary>
        public string ReturnValue1 { get; private set; } = string.Empty;
        public TextBox txtKeterangan;

        public FrmKeteranganHapus(EnumTransaksi transaksi, Form formInduk)
        {
            // The transaction kind is shown upper-cased in the title. For example, a value named
            // KasMasuk gives "KETERANGAN HAPUS KASMASUK".
            Text = "KETERANGAN HAPUS " + transaksi.ToString().ToUpper();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            Controls.Add(new Label { Text = "Keterangan", Location = new Point(12, 12), AutoSize = true });
            txtKeterangan = new TextBox { Location = new Point(12, 34), Size = new Size(336, 60), Multiline = true };
            var btnOK = new Button { Text = "OK", Location = new Point(172, 108), Size = new Size(85, 30) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(263, 108), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtKeterangan, btnOK, btnBatal });
            // BATAL carries DialogResult.Cancel and is also the CancelButton, so Escape closes the
            // dialog the same way without touching ReturnValue1.
            CancelButton = btnBatal;
            btnOK.Click += (s, e) =>
            {
                // A reason made only of spaces counts as empty: the warning shows and the dialog
                // stays open.
                if (txtKeterangan.Text.Trim() == string.Empty) { MsgHelper.MsgRequire("Keterangan"); return; }
                ReturnValue1 = txtKeterangan.Text.Trim();
                // ReturnValue1 is filled before DialogResult is set, because setting DialogResult
                // is what closes the modal dialog.
                DialogResult = DialogResult.OK;
            };
        }
    }
}

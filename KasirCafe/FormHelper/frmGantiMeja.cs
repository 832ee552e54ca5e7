/*
 * Lists the tables from MejaDao.GetDataMeja in a drop-down bound by ID and name. On SIMPAN it asks
 * MejaDao.SimpanGantiMeja to move the given order from its current table to the chosen one. The
 * table list is read in the constructor, so a database error there reaches the code creating the
 * dialog instead of being shown here.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;

namespace KasirCafe.FormHelper
{
    /// <summary>
    /// Moves an order from its table to another one.
    /// </summary>
    public class frmGantiMeja : Form
    {
        public ComboBox cboMeja;

        public frmGantiMeja(DateTime tanggal, int idMeja, string nomorOrder)
        {
            Text = "GANTI MEJA";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label { Text = "Meja Baru", Location = new Point(12, 16), AutoSize = true });
            cboMeja = new ComboBox { Location = new Point(100, 12), Width = 205, DropDownStyle = ComboBoxStyle.DropDownList };
            DataTable dt = MejaDao.GetDataMeja(string.Empty, true);
            // DisplayMember and ValueMember are set before DataSource, so the binding shows NAMA
            // while SelectedValue yields the ID.
            cboMeja.DisplayMember = "NAMA";
            cboMeja.ValueMember = "ID";
            cboMeja.DataSource = dt;
            var btnSimpan = new Button { Text = "SIMPAN", Location = new Point(124, 64), Size = new Size(85, 30) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(220, 64), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { cboMeja, btnSimpan, btnBatal });
            CancelButton = btnBatal;
            btnSimpan.Click += (s, e) =>
            {
                try
                {
                    // With nothing selected, for example when no tables came back, the click does
                    // nothing and the dialog stays open.
                    if (cboMeja.SelectedValue == null) return;
                    // The current table goes as text and the new one as an int converted from
                    // SelectedValue. A failure is shown below and the dialog stays open.
                    MejaDao.SimpanGantiMeja(idMeja.ToString(), nomorOrder, Convert.ToInt32(cboMeja.SelectedValue));
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex) { MsgHelper.MsgError(ex.Message); }
            };
        }
    }
}

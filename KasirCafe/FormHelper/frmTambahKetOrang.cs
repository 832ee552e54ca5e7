/*
 * A dialog that edits the guest count of one order and saves it at once through
 * OrderPenjualanDao.SimpanOrderPenjualanKetOrang.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;

namespace KasirCafe.FormHelper
{
    /// <summary>
    /// Sets the number of guests of an order.
    /// </summary>
    public class frmTambahKetOrang : Form
    {
        public NumericUpDown nmOrang;

        public frmTambahKetOrang(int ketOrang, string nomorOrder)
        {
            Text = "JUMLAH ORANG";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label { Text = "Jumlah Orang", Location = new Point(12, 16), AutoSize = true });
            // Maximum is set before Value, so starting values from 0 to 1000 are accepted.
            // Math.Max turns a negative count, such as -2, into 0.
            nmOrang = new NumericUpDown { Location = new Point(110, 12), Width = 195, Maximum = 1000, Value = Math.Max(0, ketOrang) };
            var btnSimpan = new Button { Text = "SIMPAN", Location = new Point(124, 64), Size = new Size(85, 30) };
            var btnBatal = new Button { Text = "BATAL", Location = new Point(220, 64), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { nmOrang, btnSimpan, btnBatal });
            CancelButton = btnBatal;
            btnSimpan.Click += (s, e) =>
            {
                try
                {
                    // The decimal Value is cast to int, and with the default of no decimal places
                    // it is already whole. A failed save is shown below and keeps the dialog open.
                    OrderPenjualanDao.SimpanOrderPenjualanKetOrang(nomorOrder, (int)nmOrang.Value);
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex) { MsgHelper.MsgError(ex.Message); }
            };
        }
    }
}

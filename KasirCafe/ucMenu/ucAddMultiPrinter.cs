/*
 * A single printer-group row, showing the group's name, a printer picker and edit and delete
 * icons. Changing the selected printer saves it for the group through BarangDao, using the ID
 * given to the constructor. Editing opens a dialog and deleting asks for confirmation. Both then
 * reload the open settings form through Refresh.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DezLib.Controls;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.FormHelper;

namespace KasirCafe.ucMenu
{
  public partial class ucAddMultiPrinter : UserControl
  {
    /// <summary>
    /// Group ID and name kept from the constructor. The ID keys every save and delete, and the name
    /// seeds the edit dialog.
    /// </summary>
    string _ID = string.Empty, _NamaGrup = string.Empty;
    private bool _loading;

    public ucAddMultiPrinter(string ID, string NamaGrup, string NamaPrinter, object DataListPrinter)
    {
      InitializeComponent();
      this._ID = ID;
      this._NamaGrup = NamaGrup;
      this.lblKategoriPrinter.Text = string.Format("PRINTER '{0}'", NamaGrup);
      // DataSource must be set before Text, because Text picks the matching entry from that list.
      // The selection change this causes is not saved while the control is being set up.
      this._loading = true;
      this.cboPrinter.DataSource = DataListPrinter;
      this.cboPrinter.Text = NamaPrinter;
      this._loading = false;
      //setting dropshadow panel
      this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.dropShadow);
      this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      this.BackColor = System.Drawing.Color.Transparent;
    }
    /// <summary>
    /// For each child Panel, draws three one-pixel lines just below its bottom edge, each as wide
    /// as the child and lighter than the one above, giving a shadow.
    /// </summary>
    private void dropShadow(object sender, PaintEventArgs e)
    {
      DezLib.Controls.Panel panel = (DezLib.Controls.Panel)sender;
      Color[] colors = new Color[] { Color.FromArgb(181, 181, 181), Color.FromArgb(195, 195, 195), Color.FromArgb(211, 211, 211) };
      using (Pen pen = new Pen(colors[0]))
      {
        foreach (DezLib.Controls.Panel childPanel in panel.Controls.OfType<DezLib.Controls.Panel>())
        {
          Point bottom = childPanel.Location;
          bottom.Y += childPanel.Height;
          for (int i = 0; i < 3; i++)
          {
            pen.Color = colors[i];
            e.Graphics.DrawLine(pen, bottom.X, bottom.Y, bottom.X + childPanel.Width - 1, bottom.Y);
            bottom.Y++;
          }
        }
      }
    }
    private void cboPrinter_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this._loading)
        return;
      // Saves the combo's displayed text as the group's printer on every user change.
      BarangDao.GetUpdateListGrupPrinter(this._ID, this.cboPrinter.Text);
    }

    private void btnUbah_Click(object sender, EventArgs e)
    {
      try
      {
        // Passes this row to the dialog, and waits until it closes before refreshing.
        using (frmEditGroupPrinter frmEditGroupPrinter = new frmEditGroupPrinter("UBAH NAMA GRUP PRINTER", this._NamaGrup, this._ID, BaseTUHL.Ubah, this))
          frmEditGroupPrinter.ShowDialog();
        this.Refresh();
      }
      catch (Exception ex)
      {
        MsgHelper.MsgError(ex.Message);
      }
    }

    private void btnHapus_Click(object sender, EventArgs e)
    {
      if (MsgHelper.MsgKonfirmasi("Apakah anda yakin ingin menghapus data ini?"))
        BarangDao.GetHapusGrupPrinter(this._ID);
      // Runs whether or not the deletion was confirmed.
      this.Refresh();
    }
    private void Refresh()
    {
      try
      {
        // If no form named frmPengaturan is open, the lookup yields null and the call below
        // throws, which is caught and shown as an error.
        frmPengaturan frmPengaturan = (frmPengaturan)System.Windows.Forms.Application.OpenForms["frmPengaturan"];
        frmPengaturan.Refresh();
      }
      catch (Exception ex)
      {
        MsgHelper.MsgError(ex.Message);
      }
    }
  }
}

/*
 * Builds one card for a table on the table screen. The constructor reads the table's status
 * through MejaDao and fills the card in one of two layouts: booked (guest, date, headcount, down
 * payment and an order-options label) or free (placeholders and a selection checkbox). The
 * checkbox, Bayar_Click and the order label update comma-joined ID and name lists and the order
 * number held on the open frmDataMeja form. The settings menu opens dialogs to move the order,
 * change the headcount or delete the table. Several handlers find frmDataMeja through
 * Application.OpenForms and reload it with LoadData afterward. The card's table ID, booking flag,
 * order number, filter date and owner form are stored by the constructor and read by the handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DezLib.Controls;
using KasirCafe.DataMaster;
using KasirCafe.FormHelper;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Properties;
using Panel = DezLib.Controls.Panel;
using CheckBox = DezLib.Controls.CheckBox;
using DateTimeHelper = CymeNo.Helper.DateTimeHelper;

namespace KasirCafe.ucMenu
{
    /// <summary>
    /// A fixed 244 × 237 card whose whole surface is panel1, with the detail rows nested in
    /// btnGroupBox inside it.
    /// </summary>
    public class ucAddMeja : UserControl
    {
        /// <summary>
        /// Only passed on to frmGantiMeja when the order is moved; nothing else on the card reads
        /// it.
        /// </summary>
        private DateTime _TanggalFilter;
        /// <summary>
        /// Kept as a string for database calls and list matching; only the transfer handler parses
        /// it as an int.
        /// </summary>
        private string _IDMeja = "";
        /// <summary>
        /// Chooses between the booked and free layouts, and in the selection handlers decides
        /// whether the owner's ID and name lists are edited at all.
        /// </summary>
        private bool _StatusBooking = false;
        /// <summary>
        /// Handed to frmDataMeja, frmGantiMeja and frmTambahKetOrang so they act on this card's
        /// order.
        /// </summary>
        private string _NomorOrder = string.Empty;
        /// <summary>
        /// The owning form, held as object; handlers cast it to Form and compare its Name with
        /// "frmDataMeja" before reaching that form.
        /// </summary>
        private object _FormIndux = false;
        private System.ComponentModel.IContainer components = null;
        private HopePictureBox btnUbah;
        /// <summary>
        /// Shows the card's status text; the double-click handler also parses this text as a unit
        /// price.
        /// </summary>
        private DungeonLabel lblKeterangan;
        /// <summary>
        /// Its text is the table name saved by MejaDao.Simpan and added to the owner's name list,
        /// so it must hold the name set by the constructor.
        /// </summary>
        private DungeonLabel txtNamaMeja;
        private Panel panel1;
        private DungeonLabel lblAtasNama;
        private HopePictureBox hopePictureBox2;
        private DungeonLabel lblTanggal;
        private HopePictureBox hopePictureBox1;
        private HopePictureBox hopePictureBox3;
        private DungeonLabel lblOrang;
        private DungeonLabel dungeonLabel7;
        private DungeonLabel dungeonLabel6;
        private DungeonLabel dungeonLabel5;
        private HopeGroupBox btnGroupBox;
        private DungeonLabel dungeonLabel1;
        private HopePictureBox hopePictureBox4;
        private DungeonLabel lblUangMuka;
        private HopePictureBox btnPengaturan;
        /// <summary>
        /// Hidden by the designer and shown only for status 0, where it takes btnPengaturan's place
        /// and saves the status on each toggle.
        /// </summary>
        private HopeSwitch switch1;
        /// <summary>
        /// Visible only on free cards; its state decides whether this table is added to or removed
        /// from the owner's lists.
        /// </summary>
        private CheckBox cbPilihMeja;
        /// <summary>
        /// Visible only on booked cards; a click opens the order dialog.
        /// </summary>
        private DungeonLabel lblTambahMenu;
        /// <summary>
        /// Opened from btnPengaturan; its designer height of 116 drives the choice between opening
        /// up or down.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mnTransferMeja;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnHapusRows;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnKeteranganOrang;

        /// <summary>
        /// The status lookup and the booking flag act independently, so a booked card whose table
        /// has status 0 still shows the switch instead of the settings button.
        /// </summary>
        public ucAddMeja(DateTime TanggalFilter,
                            string NomorOrder,
                            string IDMeja,
                            string NamaMeja,
                            DateTime Tanggal,
                            string AtasNama,
                            double UangMuka,
                            bool StatusBooking,
                            int KetOrang,
                            bool cbChecked,
                            object FormIndux)
        {
            // Must run first, because every line below sets properties on controls it creates.
            InitializeComponent();
            _TanggalFilter = TanggalFilter;
            _StatusBooking = StatusBooking;
            _FormIndux = FormIndux;

            _NomorOrder = NomorOrder;

            // A table with status 0 gets the on/off switch in place of the settings button, so its
            // menu (transfer, headcount, delete) cannot be opened from this card.
            int StatusMeja = MejaDao.GetStatusMeja(IDMeja);

            if (StatusMeja == 0)
            {
                btnPengaturan.Visible = false;
                switch1.Visible = true;
            }

            // A booked card shows guest, date, headcount and down payment, and replaces the
            // checkbox with "OPSI PESANAN". A free card shows placeholders and the checkbox, and
            // disables the transfer and headcount menu items because both need an existing order
            // number.
            if (_StatusBooking)
            {
                txtNamaMeja.Text = NamaMeja;
                lblAtasNama.Text = AtasNama;
                // The date is printed as the day name from DateTimeHelper.GetDayInIndonesia, then
                // day/month/year and 24-hour time separated by " | ".
                lblTanggal.Text = string.Format("{0}, {1}", DateTimeHelper.GetDayInIndonesia(Tanggal), Tanggal.ToString("dd/MM/yyyy | HH:mm"));
                lblOrang.Text = string.Format("{0} Orang", KetOrang);
                // The down payment is formatted by NumberHelper.Separator and prefixed with "Rp ".
                lblUangMuka.Text = "Rp " + NumberHelper.Separator(UangMuka);
                lblKeterangan.Text = "Sudah Di Pesan";
                btnGroupBox.BorderColor = Color.Silver;
                // The status text takes the border color, so a booked card shows silver text while
                // a free card keeps the designer's lime.
                lblKeterangan.ForeColor = this.btnGroupBox.BorderColor;
                _IDMeja = IDMeja;
                cbPilihMeja.Visible = false;
                lblTambahMenu.Visible = true;
                mnTransferMeja.Enabled = true;
                mnKeteranganOrang.Enabled = true;
            }
            else
            {
                txtNamaMeja.Text = NamaMeja;
                lblAtasNama.Text = "-";
                lblTanggal.Text = "-";
                lblOrang.Text = "0 Orang";
                lblUangMuka.Text = "Rp 0";
                lblKeterangan.Text = "Kosong";
                _IDMeja = IDMeja;
                // Checked fires cbPilihMeja_CheckedChanged, which reads the ID and name set above.
                cbPilihMeja.Checked = cbChecked;
                // Free cards keep the lime border and lime status text.
                btnGroupBox.BorderColor = Color.Lime;
                cbPilihMeja.Visible = true;
                lblTambahMenu.Visible = false;
                mnTransferMeja.Enabled = false;
                mnKeteranganOrang.Enabled = false;
            }

            // The shadow is drawn by panel1's Paint handler, so it only appears under child
            // controls of panel1 that are themselves DezLib Panels.
            panel1.Paint += new PaintEventHandler(dropShadow);
            // SupportsTransparentBackColor must be set before Color.Transparent is assigned, since
            // a WinForms control rejects a transparent back color without that style.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// sender is cast to the DezLib Panel, so this handler fits only such panels, as with
        /// panel1 in the constructor.
        /// </summary>
        private void dropShadow(object sender, PaintEventArgs e)
        {
            Panel control = (Panel)sender;
            Color[] shadowColor = new Color[3]{
                                               Color.FromArgb(181, 181, 181),
                                               Color.FromArgb(195, 195, 195),
                                               Color.FromArgb(211, 211, 211)};
            // One pen is recolored for each line, and the using block disposes it after all
            // children are drawn.
            Pen p = new Pen(shadowColor[0]);
            using (p)
            {
                // Three 1-pixel lines are drawn just below each child panel, from dark to light.
                // For example, a child at Y=20 with height 30 gets lines at Y=50, 51 and 52.
                foreach (var shadowControl in control.Controls.OfType<Panel>())
                {
                    //create point from control bottom left
                    Point p1 = shadowControl.Location;
                    // Child locations are relative to panel1, which is also the origin of
                    // e.Graphics here, so no coordinate conversion is needed.
                    p1.Y += shadowControl.Height;

                    for (int i = 0; i < 3; i++)
                    {
                        p.Color = shadowColor[i];
                        // Width - 1 keeps the line inside the child's own columns: a child at X=10
                        // with width 50 gets a line from X=10 to X=59.
                        e.Graphics.DrawLine(p, p1.X, p1.Y, p1.X + shadowControl.Width - 1, p1.Y);
                        p1.Y++;
                    }
                }
            }
        }

        /// <summary>
        /// This is wired to btnUbah.DoubleClick. If the order grid already has a row whose column 4
        /// holds this table's ID, the quantity in column 1 goes up by one and column 2 is
        /// recomputed as quantity × the number parsed from lblKeterangan. Otherwise a new row with
        /// quantity "1" is added.
        /// </summary>
        private void hopePictureBox1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // If MainForm is not open, the lookup gives null and the next grid access throws
                // into the catch, which shows the message.
                MainForm pmainForm = (MainForm)System.Windows.Forms.Application.OpenForms["MainForm"];

                // Holds the index of the updated row, or -1 when no row matched and a new row must
                // be added.
                int go = -1;
                // The grid is only searched when it holds more than one row.
                if (pmainForm.dgvData.RowCount > 1)
                {
                    foreach (DataGridViewRow row in pmainForm.dgvData.Rows)
                    {
                        // Rows whose ID cell is null are skipped.
                        if (row.Cells[4].Value != null)
                        {
                            if (row.Cells[4].Value.ToString().Equals(_IDMeja))
                            {
                                // For example, a quantity of 2 becomes 3, and the total below
                                // becomes 3 × the unit price.
                                row.Cells[1].Value = double.Parse(row.Cells[1].Value.ToString()) + 1;
                                // The unit price comes from label text with "Rp " removed. Text
                                // that does not parse as a double throws, and the catch below
                                // shows the message.
                                row.Cells[2].Value = NumberHelper.Separator(double.Parse(row.Cells[1].Value.ToString()) * double.Parse(lblKeterangan.Text.Replace("Rp ", "")));
                                go = row.Index;
                                // Only the first matching row is updated.
                                break;
                            }
                        }
                    }
                }

                if (go == -1)
                {
                    // CreateCells builds the cells from the grid's own columns, so indexes 0 to 4
                    // follow the grid's column order.
                    DataGridViewRow A = new DataGridViewRow();
                    A.CreateCells(pmainForm.dgvData);
                    A.Cells[0].Value = txtNamaMeja.Text;
                    A.Cells[1].Value = "1";
                    // The total starts as the unit price alone, because the quantity is 1.
                    A.Cells[2].Value = NumberHelper.Separator(lblKeterangan.Text.Replace("Rp ", ""));
                    A.Cells[3].Value = "";
                    A.Cells[4].Value = _IDMeja;
                    pmainForm.dgvData.Rows.Add(A);
                }
                // Column alignment and read-only flags are reapplied after every add, so only
                // quantity (1) and column 3 stay editable.
                InitGridList(pmainForm.dgvData);
            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message);
            }
        }

        /// <summary>
        /// This relies on the grid having at least five columns in the fixed order used above:
        /// name, quantity, total, column 3, table ID.
        /// </summary>
        private void InitGridList(PoisonDataGridView dgvData)
        {
            dgvData.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[0].ReadOnly = true;

            dgvData.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvData.Columns[1].ReadOnly = false;

            dgvData.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvData.Columns[2].ReadOnly = true;

            dgvData.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[3].ReadOnly = false;

            // Column 4 gets only alignment here; its ReadOnly flag is left as it is.
            dgvData.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvData.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// The edit dialog gets a fresh status from MejaDao, not the value the constructor saw,
        /// plus the owner form. The card itself is not refreshed when the dialog closes.
        /// </summary>
        private void btnUbah_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmMeja f = new frmMeja("UBAH MEJA", _IDMeja,
                                   txtNamaMeja.Text,
                                   MejaDao.GetStatusMeja(_IDMeja).ToString(), _FormIndux, BaseTUHL.Ubah))
                {
                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        private void btnPengaturan_Click(object sender, EventArgs e)
        {
            // The menu opens upward when opening it below the button would run past the bottom of
            // the primary screen's working area. For example, with the button's bottom at screen
            // Y=1000, a menu 116 high and a working area 1040 high, 1116 > 1040, so it is shown at
            // offset -116.
            if (btnPengaturan.Parent.PointToScreen(new Point(btnPengaturan.Left, btnPengaturan.Bottom)).Y + contextMenuStrip1.Size.Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                contextMenuStrip1.Show(btnPengaturan, new Point(0, -contextMenuStrip1.Size.Height));
            }
            else
            {
                // Otherwise the menu opens directly below the button, offset by the button's
                // height.
                contextMenuStrip1.Show(btnPengaturan, new Point(0, btnPengaturan.Height));
            }
        }

        /// <summary>
        /// A table that is in use is never deleted. The user is told so and may instead save it
        /// with status "0" through an update. Only an unused table is removed with Hapus.
        /// </summary>
        private void btnHapus_Click(object sender, EventArgs e)
        {
            if (MejaDao.GetCekMejaDipakai(_IDMeja))
            {
                // The delete error is shown first, then a second prompt offers the status change
                // instead.
                MsgHelper.MsgDeleteError();
                if (MsgHelper.MsgKonfirmasi("Apakah anda ingin 'nonaktifkan' data ini?"))
                {
                    // The same Simpan call serves both update and delete; BaseTUHL.Ubah or
                    // BaseTUHL.Hapus picks the action, and the name is saved unchanged.
                    MejaDao.Simpan(_IDMeja,
                                   txtNamaMeja.Text,
                                   "0",
                                   BaseTUHL.Ubah);

                    // _FormIndux is cast to Form here, so it must be a Form. The owner is only
                    // reloaded when it is the frmDataMeja screen.
                    if (((Form)_FormIndux).Name == "frmDataMeja")
                    {
                        frmDataMeja FormIndux = (frmDataMeja)System.Windows.Forms.Application.OpenForms["frmDataMeja"];
                        FormIndux.LoadData();
                    }
                }
            }
            else
            {
                if (MsgHelper.MsgKonfirmasi("Anda yakin ingin menghapus data ini?"))
                {
                    MejaDao.Simpan(_IDMeja,
                                   txtNamaMeja.Text,
                                   "0",
                                   BaseTUHL.Hapus);
                    // Only the delete path shows MsgDelete; the deactivate path ends without a
                    // confirmation message.
                    MsgHelper.MsgDelete();

                    if (((Form)_FormIndux).Name == "frmDataMeja")
                    {
                        frmDataMeja FormIndux = (frmDataMeja)System.Windows.Forms.Application.OpenForms["frmDataMeja"];
                        FormIndux.LoadData();
                    }
                }
            }
        }

        /// <summary>
        /// Every toggle writes status "1" (on) or "0" (off) to the database at once.
        /// </summary>
        private void switch1_CheckedChanged(object sender, EventArgs e)
        {
            // The table name is saved unchanged along with the new status, so the record keeps its
            // name.
            MejaDao.Simpan(_IDMeja,
                           txtNamaMeja.Text,
                           switch1.Checked ? "1" : "0",
                           BaseTUHL.Ubah);

            if (((Form)_FormIndux).Name == "frmDataMeja")
            {
                frmDataMeja FormIndux = (frmDataMeja)System.Windows.Forms.Application.OpenForms["frmDataMeja"];
                FormIndux.LoadData();
            }
        }

        /// <summary>
        /// The owner keeps the selected tables as comma-joined strings in _ID and _Nama. Every add
        /// or remove rebuilds them lowercased and without duplicates. For example, "3,5" plus "5"
        /// becomes "3,5,5" and then "3,5".
        /// </summary>
        private void cbPilihMeja_CheckedChanged(object sender)
        {
            try
            {
                if (((Form)_FormIndux).Name == "frmDataMeja")
                {
                    frmDataMeja FormIndux = (frmDataMeja)System.Windows.Forms.Application.OpenForms["frmDataMeja"];

                    if (!_StatusBooking)
                    {
                        if (this.cbPilihMeja.Checked)
                        {
                            // The comma is only added when the list is not empty, so the first
                            // entry has no leading separator.
                            if (FormIndux._ID == string.Empty)
                                FormIndux._ID += _IDMeja;
                            else
                                FormIndux._ID += "," + _IDMeja;

                            string MyVAR = FormIndux._ID;
                            // ToLower runs before Distinct, so entries that differ only in case
                            // collapse into one, and the stored list comes back lowercased as a
                            // whole.
                            List<string> Mylist = MyVAR.ToLower().Split(',').Distinct().ToList();
                            string myNewStr = string.Join(",", Mylist);
                            FormIndux._ID = myNewStr;

                            if (FormIndux._Nama == string.Empty)
                                FormIndux._Nama += txtNamaMeja.Text;
                            else
                                FormIndux._Nama += "," + txtNamaMeja.Text;

                            // Names are lowercased as well, so "Meja 1" is stored as "meja 1".
                            MyVAR = FormIndux._Nama;
                            Mylist = MyVAR.ToLower().Split(',').Distinct().ToList();
                            myNewStr = string.Join(",", Mylist);
                            FormIndux._Nama = myNewStr;
                        }
                        else
                        {
                            // For example, removing table "5" from "3,5,7" leaves "3,7", and
                            // removing the only entry leaves an empty string.
                            string str = FormIndux._ID;
                            List<string> Mylist = str.ToLower().Split(',').Distinct().ToList();
                            // Removal also drops empty entries left over from an empty list or
                            // stray commas. Matching is by lowercased value, so names that differ
                            // only in case count as one.
                            Mylist.RemoveAll(s => String.IsNullOrEmpty(s) || s == _IDMeja.ToLower());
                            string myNewStr = string.Join(",", Mylist);
                            FormIndux._ID = myNewStr;

                            str = FormIndux._Nama;
                            Mylist = str.ToLower().Split(',').Distinct().ToList();
                            // Names are compared by their lowercased text, so two tables with the
                            // same name are removed together.
                            Mylist.RemoveAll(s => String.IsNullOrEmpty(s) || s == txtNamaMeja.Text.ToLower());
                            myNewStr = string.Join(",", Mylist);
                            FormIndux._Nama = myNewStr;
                        }
                    }
                    // The order number is always handed to the owner. A booked table skips the
                    // selection lists and goes straight to the owner's pick action.
                    FormIndux._NomorOrder = _NomorOrder;
                    if (_StatusBooking)
                        FormIndux.btnPilih_Click(FormIndux.btnPilih, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// On a free table a click on the card flips the checkbox, then the handler is called
        /// directly so the selection lists follow the new state.
        /// </summary>
        private void Bayar_Click(object sender, EventArgs e)
        {
            if (_StatusBooking)
            {
                // A booked card skips the toggle, so the call only hands over the order number and
                // triggers the owner's pick action.
                cbPilihMeja_CheckedChanged(cbPilihMeja);
            }
            else
            {
                if (!cbPilihMeja.Checked)
                    cbPilihMeja.Checked = true;
                else
                    cbPilihMeja.Checked = false;
                // The handler is called after the toggle so it reads the checkbox's new state.
                cbPilihMeja_CheckedChanged(cbPilihMeja);
            }
        }

        /// <summary>
        /// The selection lists are brought up to date before the order dialog opens. The dialog's
        /// result is then passed to the owner along with this card's order number.
        /// </summary>
        private void lblTambahMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // frmPesan is disposed when the block ends, after the owner has received the
                // dialog's result.
                using (frmPesan fPesan = new frmPesan())
                {
                    // This always looks up frmDataMeja among the open forms, whatever form owns
                    // the card.
                    frmDataMeja FormIndux = (frmDataMeja)System.Windows.Forms.Application.OpenForms["frmDataMeja"];
                    // The same add-or-remove rules as in cbPilihMeja_CheckedChanged run here, so
                    // the owner's lists match the checkbox before the dialog opens.
                    if (!_StatusBooking)
                    {
                        if (this.cbPilihMeja.Checked)
                        {
                            if (FormIndux._ID == string.Empty)
                                FormIndux._ID += _IDMeja;
                            else
                                FormIndux._ID += "," + _IDMeja;

                            string MyVAR = FormIndux._ID;
                            List<string> Mylist = MyVAR.ToLower().Split(',').Distinct().ToList();
                            string myNewStr = string.Join(",", Mylist);
                            FormIndux._ID = myNewStr;

                            if (FormIndux._Nama == string.Empty)
                                FormIndux._Nama += txtNamaMeja.Text;
                            else
                                FormIndux._Nama += "," + txtNamaMeja.Text;

                            MyVAR = FormIndux._Nama;
                            Mylist = MyVAR.ToLower().Split(',').Distinct().ToList();
                            myNewStr = string.Join(",", Mylist);
                            FormIndux._Nama = myNewStr;
                        }
                        else
                        {
                            string str = FormIndux._ID;
                            List<string> Mylist = str.ToLower().Split(',').Distinct().ToList();
                            Mylist.RemoveAll(s => String.IsNullOrEmpty(s) || s == _IDMeja.ToLower());
                            string myNewStr = string.Join(",", Mylist);
                            FormIndux._ID = myNewStr;

                            str = FormIndux._Nama;
                            Mylist = str.ToLower().Split(',').Distinct().ToList();
                            Mylist.RemoveAll(s => String.IsNullOrEmpty(s) || s == txtNamaMeja.Text.ToLower());
                            myNewStr = string.Join(",", Mylist);
                            FormIndux._Nama = myNewStr;
                        }
                    }

                    FormIndux._NomorOrder = _NomorOrder;
                    // The dialog's result is passed unchanged to TambahOrBayarOrder together with
                    // this card's order number.
                    DialogResult Load = fPesan.ShowDialog();
                    FormIndux.TambahOrBayarOrder(_NomorOrder, Load);
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// The table ID is parsed with int.Parse, so a non-numeric ID throws and the catch shows
        /// the message before any dialog opens.
        /// </summary>
        private void btnTransferMeja_Click(object sender, EventArgs e)
        {
            try
            {
                // A declined confirmation leaves everything untouched, with no dialog and no
                // reload.
                if (MsgHelper.MsgKonfirmasi("Apakah anda yakin ingin mengganti meja?"))
                {
                    // The dialog receives the card's filter date, the numeric table ID and the
                    // order number.
                    using (FormHelper.frmGantiMeja FormGantiMeja = new FormHelper.frmGantiMeja(_TanggalFilter,
                                                                      int.Parse(_IDMeja), _NomorOrder))
                    {
                        FormGantiMeja.ShowDialog();
                    }

                    // The table screen is reloaded after the dialog closes, whether or not the
                    // move went through.
                    frmDataMeja FormIndux = (frmDataMeja)System.Windows.Forms.Application.OpenForms["frmDataMeja"];
                    FormIndux.LoadData();
                }
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// The dialog starts from the headcount shown on the card and this card's order number. The
        /// table screen is reloaded after the dialog closes, whether or not anything was saved.
        /// </summary>
        private void mnKeteranganOrang_Click(object sender, EventArgs e)
        {
            try
            {
                // The current headcount is read back from the label by removing " Orang". The
                // constructor always writes it as "{n} Orang", so both places must keep the same
                // format.
                using (FormHelper.frmTambahKetOrang FormTambahOKetOrang = new FormHelper.frmTambahKetOrang(int.Parse(lblOrang.Text.Replace(" Orang", string.Empty)), _NomorOrder))
                {
                    FormTambahOKetOrang.ShowDialog();
                }

                frmDataMeja FormIndux = (frmDataMeja)System.Windows.Forms.Application.OpenForms["frmDataMeja"];
                FormIndux.LoadData();
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Disposing components also disposes the context menu, which was created with this
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose and not during finalization,
            // following the standard dispose pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every child control and nests the detail rows inside btnGroupBox,
        /// which sits inside panel1. It also wires the checkbox, settings button, edit button click
        /// and double-click, switch, order label and the three clickable menu items to the handlers
        /// above. The switch starts hidden and the checkbox unchecked until the constructor changes
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblKeterangan = new DungeonLabel();
            this.txtNamaMeja = new DungeonLabel();
            this.panel1 = new Panel();
            this.cbPilihMeja = new CheckBox();
            this.btnPengaturan = new HopePictureBox();
            this.btnGroupBox = new HopeGroupBox();
            this.lblTambahMenu = new DungeonLabel();
            this.dungeonLabel1 = new DungeonLabel();
            this.hopePictureBox4 = new HopePictureBox();
            this.lblUangMuka = new DungeonLabel();
            this.hopePictureBox1 = new HopePictureBox();
            this.dungeonLabel7 = new DungeonLabel();
            this.lblAtasNama = new DungeonLabel();
            this.dungeonLabel6 = new DungeonLabel();
            this.lblTanggal = new DungeonLabel();
            this.dungeonLabel5 = new DungeonLabel();
            this.hopePictureBox2 = new HopePictureBox();
            this.hopePictureBox3 = new HopePictureBox();
            this.lblOrang = new DungeonLabel();
            this.btnUbah = new HopePictureBox();
            this.switch1 = new HopeSwitch();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.mnTransferMeja = new ToolStripMenuItem();
            this.mnKeteranganOrang = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnHapusRows = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPengaturan)).BeginInit();
            this.btnGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUbah)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblKeterangan
            // 
            this.lblKeterangan.BackColor = Color.Transparent;
            this.lblKeterangan.Cursor = Cursors.Hand;
            this.lblKeterangan.Dock = DockStyle.Bottom;
            this.lblKeterangan.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblKeterangan.ForeColor = Color.Lime;
            this.lblKeterangan.Location = new Point(5, 206);
            this.lblKeterangan.Name = "lblKeterangan";
            this.lblKeterangan.Size = new Size(234, 26);
            this.lblKeterangan.TabIndex = 29;
            this.lblKeterangan.Text = "Kosong";
            this.lblKeterangan.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtNamaMeja
            // 
            this.txtNamaMeja.BackColor = Color.Transparent;
            this.txtNamaMeja.Cursor = Cursors.Hand;
            this.txtNamaMeja.Dock = DockStyle.Top;
            this.txtNamaMeja.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtNamaMeja.ForeColor = Color.Lime;
            this.txtNamaMeja.Location = new Point(5, 5);
            this.txtNamaMeja.Name = "txtNamaMeja";
            this.txtNamaMeja.Size = new Size(234, 26);
            this.txtNamaMeja.TabIndex = 28;
            this.txtNamaMeja.Text = "Meja No. 99";
            this.txtNamaMeja.TextAlign = ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(35, 51, 63);
            this.panel1.Controls.Add(this.cbPilihMeja);
            this.panel1.Controls.Add(this.btnPengaturan);
            this.panel1.Controls.Add(this.btnGroupBox);
            this.panel1.Controls.Add(this.btnUbah);
            this.panel1.Controls.Add(this.lblKeterangan);
            this.panel1.Controls.Add(this.txtNamaMeja);
            this.panel1.Controls.Add(this.switch1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.EdgeColor = Color.FromArgb(32, 41, 50);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(5);
            this.panel1.Size = new Size(244, 237);
            this.panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.panel1.TabIndex = 32;
            this.panel1.Text = "panel1";
            // 
            // cbPilihMeja
            // 
            this.cbPilihMeja.Checked = false;
            this.cbPilihMeja.CheckedBackColor = Color.FromArgb(66, 76, 85);
            this.cbPilihMeja.CheckedBorderColor = Color.Lime;
            this.cbPilihMeja.CheckedDisabledColor = Color.Gray;
            this.cbPilihMeja.CheckedEnabledColor = Color.Lime;
            this.cbPilihMeja.Cursor = Cursors.Hand;
            this.cbPilihMeja.Enable = true;
            this.cbPilihMeja.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbPilihMeja.ForeColor = Color.FromArgb(116, 125, 132);
            this.cbPilihMeja.Location = new Point(9, 10);
            this.cbPilihMeja.Name = "cbPilihMeja";
            this.cbPilihMeja.Size = new Size(18, 16);
            this.cbPilihMeja.TabIndex = 138;
            this.cbPilihMeja.CheckedChanged += new CheckBox.CheckedChangedEventHandler(this.cbPilihMeja_CheckedChanged);
            // 
            // btnPengaturan
            // 
            this.btnPengaturan.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnPengaturan.BackColor = Color.Transparent;
            this.btnPengaturan.Cursor = Cursors.Hand;
            this.btnPengaturan.Image = global::KasirCafe.Properties.Resources.adjustment_20;
            this.btnPengaturan.Location = new Point(216, 208);
            this.btnPengaturan.Margin = new Padding(3, 4, 3, 4);
            this.btnPengaturan.Name = "btnPengaturan";
            this.btnPengaturan.Size = new Size(20, 20);
            this.btnPengaturan.SizeMode = PictureBoxSizeMode.StretchImage;
            this.btnPengaturan.TabIndex = 42;
            this.btnPengaturan.TabStop = false;
            this.btnPengaturan.Click += new EventHandler(this.btnPengaturan_Click);
            // 
            // btnGroupBox
            // 
            this.btnGroupBox.BorderColor = Color.Lime;
            this.btnGroupBox.Controls.Add(this.lblTambahMenu);
            this.btnGroupBox.Controls.Add(this.dungeonLabel1);
            this.btnGroupBox.Controls.Add(this.hopePictureBox4);
            this.btnGroupBox.Controls.Add(this.lblUangMuka);
            this.btnGroupBox.Controls.Add(this.hopePictureBox1);
            this.btnGroupBox.Controls.Add(this.dungeonLabel7);
            this.btnGroupBox.Controls.Add(this.lblAtasNama);
            this.btnGroupBox.Controls.Add(this.dungeonLabel6);
            this.btnGroupBox.Controls.Add(this.lblTanggal);
            this.btnGroupBox.Controls.Add(this.dungeonLabel5);
            this.btnGroupBox.Controls.Add(this.hopePictureBox2);
            this.btnGroupBox.Controls.Add(this.hopePictureBox3);
            this.btnGroupBox.Controls.Add(this.lblOrang);
            this.btnGroupBox.Cursor = Cursors.Default;
            this.btnGroupBox.Font = new System.Drawing.Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnGroupBox.ForeColor = Color.White;
            this.btnGroupBox.LineColor = Color.Lime;
            this.btnGroupBox.Location = new Point(5, 34);
            this.btnGroupBox.Name = "btnGroupBox";
            this.btnGroupBox.ShowText = false;
            this.btnGroupBox.Size = new Size(231, 168);
            this.btnGroupBox.TabIndex = 41;
            this.btnGroupBox.TabStop = false;
            this.btnGroupBox.Text = "DAFTAR MENU";
            this.btnGroupBox.ThemeColor = Color.FromArgb(39, 51, 63);
            // 
            // lblTambahMenu
            // 
            this.lblTambahMenu.BackColor = Color.Transparent;
            this.lblTambahMenu.BorderStyle = BorderStyle.FixedSingle;
            this.lblTambahMenu.Cursor = Cursors.Hand;
            this.lblTambahMenu.Dock = DockStyle.Bottom;
            this.lblTambahMenu.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTambahMenu.ForeColor = Color.Lime;
            this.lblTambahMenu.Location = new Point(3, 139);
            this.lblTambahMenu.Name = "lblTambahMenu";
            this.lblTambahMenu.Size = new Size(225, 26);
            this.lblTambahMenu.TabIndex = 44;
            this.lblTambahMenu.Text = "OPSI PESANAN";
            this.lblTambahMenu.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTambahMenu.Click += new EventHandler(this.lblTambahMenu_Click);
            // 
            // dungeonLabel1
            // 
            this.dungeonLabel1.AutoSize = true;
            this.dungeonLabel1.BackColor = Color.Transparent;
            this.dungeonLabel1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel1.ForeColor = Color.Silver;
            this.dungeonLabel1.Location = new Point(38, 106);
            this.dungeonLabel1.Name = "dungeonLabel1";
            this.dungeonLabel1.Size = new Size(13, 18);
            this.dungeonLabel1.TabIndex = 43;
            this.dungeonLabel1.Text = ":";
            this.dungeonLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // hopePictureBox4
            // 
            this.hopePictureBox4.BackColor = Color.Transparent;
            this.hopePictureBox4.Cursor = Cursors.Hand;
            this.hopePictureBox4.Image = global::KasirCafe.Properties.Resources.banknotes_201;
            this.hopePictureBox4.Location = new Point(13, 105);
            this.hopePictureBox4.Margin = new Padding(3, 4, 3, 4);
            this.hopePictureBox4.Name = "hopePictureBox4";
            this.hopePictureBox4.Size = new Size(20, 20);
            this.hopePictureBox4.SizeMode = PictureBoxSizeMode.StretchImage;
            this.hopePictureBox4.TabIndex = 42;
            this.hopePictureBox4.TabStop = false;
            // 
            // lblUangMuka
            // 
            this.lblUangMuka.BackColor = Color.Transparent;
            this.lblUangMuka.Cursor = Cursors.Hand;
            this.lblUangMuka.Font = new System.Drawing.Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblUangMuka.ForeColor = Color.Silver;
            this.lblUangMuka.Location = new Point(51, 106);
            this.lblUangMuka.Name = "lblUangMuka";
            this.lblUangMuka.Size = new Size(174, 18);
            this.lblUangMuka.TabIndex = 41;
            this.lblUangMuka.Text = "Rp 300.000";
            this.lblUangMuka.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // hopePictureBox1
            // 
            this.hopePictureBox1.BackColor = Color.Transparent;
            this.hopePictureBox1.Cursor = Cursors.Hand;
            this.hopePictureBox1.Image = global::KasirCafe.Properties.Resources.identification_documents_20_white;
            this.hopePictureBox1.Location = new Point(13, 9);
            this.hopePictureBox1.Margin = new Padding(3, 4, 3, 4);
            this.hopePictureBox1.Name = "hopePictureBox1";
            this.hopePictureBox1.Size = new Size(20, 20);
            this.hopePictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.hopePictureBox1.TabIndex = 33;
            this.hopePictureBox1.TabStop = false;
            // 
            // dungeonLabel7
            // 
            this.dungeonLabel7.AutoSize = true;
            this.dungeonLabel7.BackColor = Color.Transparent;
            this.dungeonLabel7.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel7.ForeColor = Color.Silver;
            this.dungeonLabel7.Location = new Point(38, 10);
            this.dungeonLabel7.Name = "dungeonLabel7";
            this.dungeonLabel7.Size = new Size(13, 18);
            this.dungeonLabel7.TabIndex = 40;
            this.dungeonLabel7.Text = ":";
            this.dungeonLabel7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblAtasNama
            // 
            this.lblAtasNama.BackColor = Color.Transparent;
            this.lblAtasNama.Cursor = Cursors.Hand;
            this.lblAtasNama.Font = new System.Drawing.Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblAtasNama.ForeColor = Color.Silver;
            this.lblAtasNama.Location = new Point(51, 10);
            this.lblAtasNama.Name = "lblAtasNama";
            this.lblAtasNama.Size = new Size(174, 18);
            this.lblAtasNama.TabIndex = 32;
            this.lblAtasNama.Text = "13 September 2022";
            this.lblAtasNama.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dungeonLabel6
            // 
            this.dungeonLabel6.AutoSize = true;
            this.dungeonLabel6.BackColor = Color.Transparent;
            this.dungeonLabel6.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel6.ForeColor = Color.Silver;
            this.dungeonLabel6.Location = new Point(38, 74);
            this.dungeonLabel6.Name = "dungeonLabel6";
            this.dungeonLabel6.Size = new Size(13, 18);
            this.dungeonLabel6.TabIndex = 39;
            this.dungeonLabel6.Text = ":";
            this.dungeonLabel6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTanggal
            // 
            this.lblTanggal.BackColor = Color.Transparent;
            this.lblTanggal.Cursor = Cursors.Hand;
            this.lblTanggal.Font = new System.Drawing.Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTanggal.ForeColor = Color.Silver;
            this.lblTanggal.Location = new Point(51, 42);
            this.lblTanggal.Name = "lblTanggal";
            this.lblTanggal.Size = new Size(174, 18);
            this.lblTanggal.TabIndex = 34;
            this.lblTanggal.Text = "12.45";
            this.lblTanggal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dungeonLabel5
            // 
            this.dungeonLabel5.AutoSize = true;
            this.dungeonLabel5.BackColor = Color.Transparent;
            this.dungeonLabel5.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel5.ForeColor = Color.Silver;
            this.dungeonLabel5.Location = new Point(38, 42);
            this.dungeonLabel5.Name = "dungeonLabel5";
            this.dungeonLabel5.Size = new Size(13, 18);
            this.dungeonLabel5.TabIndex = 38;
            this.dungeonLabel5.Text = ":";
            this.dungeonLabel5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // hopePictureBox2
            // 
            this.hopePictureBox2.BackColor = Color.Transparent;
            this.hopePictureBox2.Cursor = Cursors.Hand;
            this.hopePictureBox2.Image = global::KasirCafe.Properties.Resources.schedule_20;
            this.hopePictureBox2.Location = new Point(13, 41);
            this.hopePictureBox2.Margin = new Padding(3, 4, 3, 4);
            this.hopePictureBox2.Name = "hopePictureBox2";
            this.hopePictureBox2.Size = new Size(20, 20);
            this.hopePictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.hopePictureBox2.TabIndex = 35;
            this.hopePictureBox2.TabStop = false;
            // 
            // hopePictureBox3
            // 
            this.hopePictureBox3.BackColor = Color.Transparent;
            this.hopePictureBox3.Cursor = Cursors.Hand;
            this.hopePictureBox3.Image = global::KasirCafe.Properties.Resources.account_20;
            this.hopePictureBox3.Location = new Point(13, 73);
            this.hopePictureBox3.Margin = new Padding(3, 4, 3, 4);
            this.hopePictureBox3.Name = "hopePictureBox3";
            this.hopePictureBox3.Size = new Size(20, 20);
            this.hopePictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.hopePictureBox3.TabIndex = 37;
            this.hopePictureBox3.TabStop = false;
            // 
            // lblOrang
            // 
            this.lblOrang.BackColor = Color.Transparent;
            this.lblOrang.Cursor = Cursors.Hand;
            this.lblOrang.Font = new System.Drawing.Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblOrang.ForeColor = Color.Silver;
            this.lblOrang.Location = new Point(51, 74);
            this.lblOrang.Name = "lblOrang";
            this.lblOrang.Size = new Size(174, 18);
            this.lblOrang.TabIndex = 36;
            this.lblOrang.Text = "Jonh Cena";
            this.lblOrang.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnUbah
            // 
            this.btnUbah.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnUbah.BackColor = Color.Transparent;
            this.btnUbah.Cursor = Cursors.Hand;
            this.btnUbah.Image = global::KasirCafe.Properties.Resources.edit_20_silver;
            this.btnUbah.Location = new Point(216, 5);
            this.btnUbah.Margin = new Padding(3, 4, 3, 4);
            this.btnUbah.Name = "btnUbah";
            this.btnUbah.Size = new Size(20, 20);
            this.btnUbah.SizeMode = PictureBoxSizeMode.StretchImage;
            this.btnUbah.TabIndex = 0;
            this.btnUbah.TabStop = false;
            this.btnUbah.Click += new EventHandler(this.btnUbah_Click);
            this.btnUbah.DoubleClick += new EventHandler(this.hopePictureBox1_DoubleClick);
            // 
            // switch1
            // 
            this.switch1.AutoSize = true;
            this.switch1.BaseColor = Color.FromArgb(39, 51, 63);
            this.switch1.BaseOffColor = Color.FromArgb(220, 223, 230);
            this.switch1.BaseOnColor = Color.FromArgb(231, 108, 57);
            this.switch1.Cursor = Cursors.Hand;
            this.switch1.Location = new Point(173, 209);
            this.switch1.Name = "switch1";
            this.switch1.Size = new Size(40, 20);
            this.switch1.TabIndex = 43;
            this.switch1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.switch1.UseVisualStyleBackColor = true;
            this.switch1.Visible = false;
            this.switch1.CheckedChanged += new EventHandler(this.switch1_CheckedChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mnTransferMeja,
            this.mnKeteranganOrang,
            this.toolStripSeparator1,
            this.mnHapusRows,
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.contextMenuStrip1.Size = new Size(205, 116);
            // 
            // mnTransferMeja
            // 
            this.mnTransferMeja.Image = global::KasirCafe.Properties.Resources.transfer_20_black;
            this.mnTransferMeja.Name = "mnTransferMeja";
            this.mnTransferMeja.Size = new Size(204, 26);
            this.mnTransferMeja.Text = "Transfer Meja";
            this.mnTransferMeja.Click += new EventHandler(this.btnTransferMeja_Click);
            // 
            // mnKeteranganOrang
            // 
            this.mnKeteranganOrang.Image = global::KasirCafe.Properties.Resources.account_201;
            this.mnKeteranganOrang.Name = "mnKeteranganOrang";
            this.mnKeteranganOrang.Size = new Size(204, 26);
            this.mnKeteranganOrang.Text = "Keterangan Orang";
            this.mnKeteranganOrang.Click += new EventHandler(this.mnKeteranganOrang_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(201, 6);
            // 
            // mnHapusRows
            // 
            this.mnHapusRows.Image = global::KasirCafe.Properties.Resources.trash_20;
            this.mnHapusRows.Name = "mnHapusRows";
            this.mnHapusRows.Size = new Size(204, 26);
            this.mnHapusRows.Text = "Hapus";
            this.mnHapusRows.Click += new EventHandler(this.btnHapus_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(201, 6);
            // 
            // ucAddMeja
            // 
            this.AutoScaleDimensions = new SizeF(7F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ucAddMeja";
            this.Size = new Size(244, 237);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPengaturan)).EndInit();
            this.btnGroupBox.ResumeLayout(false);
            this.btnGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUbah)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

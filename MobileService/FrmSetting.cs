/*
 * Shows the devices linked to one cloud ID, lets the user delete one of them, and edits the
 * dashboard refresh interval. When the form loads, LoadDataLv fetches the device rows with a GET
 * request and fills the list. A delete asks for confirmation, then for a login, then sends a
 * DELETE for the row's hidden id and reloads the list. IdCloud is read on every load and reload,
 * so the caller sets it before showing the form. The interval spinner starts from the saved
 * setting and writes each change back to it.
 */
using AxataModernUI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MobileService.Model.Context;
using MobileService.Helper;
using RestSharp;
using System.Net;
using MobileService.Model.Entity;
using MobileService.Properties;

namespace MobileService
{
    public class FrmSetting : AxataForm
    {
        public ListView LvDataPonsel;
        private ColumnHeader NO;
        private ColumnHeader NamaPonsel;
        private ColumnHeader ImeiPonsel;
        private DbMySqlConnection conn = null;
        public string IdCloud = "";
        private Button btHapus;
        private ImageList imageList1;
        private PictureBox btnClose;
        private Label label2;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private Label label4;
        private ColumnHeader ExpiredDate;
        private IContainer components = null;

        public FrmSetting()
        {
            InitializeComponent();
            // Setting the value here raises ValueChanged, which saves the setting again. A stored
            // value outside the designer range of 5 to 1000 makes NumericUpDown throw.
            numericUpDown1.Value = Settings.Default.IntervalTimer;
        }
        private void LoadDataLv()
        {
            LvDataPonsel.Items.Clear();
            List<DetailCloud> listDetailCloud = new List<DetailCloud>();
            // Port 7000 is left out of the URL and any other port is appended, so "8080" gives
            // ":8080". Only the "dev" type uses the local address with that port; every other type
            // uses the server address alone.
            string pLocal = QueryHelper.PortLocal == "7000" ? string.Empty : ":" + QueryHelper.PortLocal;
            string aLokal = QueryHelper.Type == "dev" ? QueryHelper.AlamatServerLocal + pLocal : QueryHelper.AlamatServer;
            var clientHttp = new RestClient(string.Format("http://{0}", aLokal));
            var request = new RestRequest("/api/detailcloud/new");
            // Dashes are removed from IdCloud before sending, and at most 100 rows are requested.
            request.AddParameter("idcloud", IdCloud.Replace("-", "")).AddParameter("limit", 100);
            var response = clientHttp.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var content = response.Content;
                dynamic result = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(response.Content);
                // The reply holds meta.status and meta.message, with the rows under data.data. A
                // non-200 status or a non-success status throws, and the list stays empty because
                // it was cleared first.
                if (result.meta.status == "success")
                {
                    listDetailCloud = result.data.data.ToObject<List<DetailCloud>>();
                }
                else
                {
                    throw new Exception(result.meta.message);
                }
            }
            else
            {
                throw new Exception("Gagal menghubungi server");
            }
            foreach (DetailCloud dt in listDetailCloud)
            {
                // Rows are numbered 1, 2, 3 in the order the server returns them.
                int i = LvDataPonsel.Items.Count + 1;
                ListViewItem item = new ListViewItem(i.ToString());
                item.SubItems.Add(dt.namadevice);
                item.SubItems.Add(dt.serialdevice);
                item.SubItems.Add(dt.expired_at);
                // The id is a fifth subitem with no column, so it is not displayed, but
                // btHapus_Click reads it back from SubItems[4].
                item.SubItems.Add(dt.id);
                LvDataPonsel.Items.Add(item);
            }
            LvDataPonsel.ListViewItemSorter = new ListViewSorter(0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the host the same way as LoadDataLv and sends a DELETE with the id in the path. A
        /// success shows a message, and any failure throws to btHapus_Click.
        /// </summary>
        private void hapusDataDetilCloud(string id)
        {
            string pLocal = QueryHelper.PortLocal == "7000" ? string.Empty : ":" + QueryHelper.PortLocal;
            string aLokal = QueryHelper.Type == "dev" ? QueryHelper.AlamatServerLocal + pLocal : QueryHelper.AlamatServer;
            var clientHttp = new RestClient("http://" + aLokal);
            var request = new RestRequest("/api/detailcloud/new/" + id, Method.DELETE);
            var response = clientHttp.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var content = response.Content;
                dynamic result = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(response.Content);
                if (result.meta.status == "success")
                {
                    MessageBox.Show("Data berhasil dihapus");
                }
                else
                {
                    throw new Exception(result.meta.message);
                }
            }
            else
            {
                throw new Exception("Gagal menghubungi server");
            }
        }

        private void btHapus_Click(object sender, EventArgs e)
        {
            try
            {
                if (LvDataPonsel.SelectedItems.Count > 0)
                {
                    ListViewItem item = LvDataPonsel.SelectedItems[0];
                    DialogResult approve = MessageBox.Show("Anda yakin ingin menghapus data ini!!", "Pertanyaan", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (approve == DialogResult.Yes)
                    {
                        FormLogin form2 = new FormLogin();
                        // Nothing is deleted unless the login dialog returns OK.
                        if(form2.ShowDialog() == DialogResult.OK)
                        {
                            string id = item.SubItems[4].Text;
                            hapusDataDetilCloud(id);
                            // Reloading renumbers the remaining rows from 1.
                            LoadDataLv();
                        }

                    }
                }

            }
            catch (Exception)
            {
                // Network, server and login failures all end here with the same generic warning,
                // and the server's message is not shown.
                MessageBox.Show("Ada Kesalahan", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void FrmSetting_Load(object sender, EventArgs e)
        {
            LoadDataLv();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value becomes an int. The designer steps it by 10 within 5 to 1000, and
            // every change is saved at once.
            Settings.Default.IntervalTimer = (int)numericUpDown1.Value;
            Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The components container owns imageList1, so disposing it also releases the
                // images.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSetting));
            this.LvDataPonsel = new ListView();
            this.NO = new ColumnHeader();
            this.NamaPonsel = new ColumnHeader();
            this.ImeiPonsel = new ColumnHeader();
            this.ExpiredDate = new ColumnHeader();
            this.btHapus = new Button();
            this.imageList1 = new ImageList(this.components);
            this.btnClose = new PictureBox();
            this.label2 = new Label();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.label4 = new Label();
            ((ISupportInitialize)(this.btnClose)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // LvDataPonsel
            // 
            this.LvDataPonsel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LvDataPonsel.Columns.AddRange(new ColumnHeader[] { this.NO, this.NamaPonsel, this.ImeiPonsel, this.ExpiredDate });
            this.LvDataPonsel.FullRowSelect = true;
            this.LvDataPonsel.GridLines = true;
            this.LvDataPonsel.HideSelection = false;
            this.LvDataPonsel.Location = new Point(12, 136);
            this.LvDataPonsel.Name = "LvDataPonsel";
            this.LvDataPonsel.Size = new Size(463, 234);
            this.LvDataPonsel.Sorting = SortOrder.Ascending;
            this.LvDataPonsel.TabIndex = 38;
            this.LvDataPonsel.UseCompatibleStateImageBehavior = false;
            this.LvDataPonsel.View = View.Details;
            // 
            // NO
            // 
            this.NO.Text = "NO";
            this.NO.Width = 40;
            // 
            // NamaPonsel
            // 
            this.NamaPonsel.Text = "NAMA DEVICE";
            this.NamaPonsel.Width = 108;
            // 
            // ImeiPonsel
            // 
            this.ImeiPonsel.Text = "SERIAL DEVICE";
            this.ImeiPonsel.Width = 145;
            // 
            // ExpiredDate
            // 
            this.ExpiredDate.Text = "MASA AKTIF";
            this.ExpiredDate.Width = 145;
            // 
            // btHapus
            // 
            this.btHapus.FlatAppearance.BorderColor = Color.DeepSkyBlue;
            this.btHapus.FlatAppearance.MouseOverBackColor = Color.LightSkyBlue;
            this.btHapus.FlatStyle = FlatStyle.Flat;
            this.btHapus.Font = new Font("Segoe UI", 9.75F);
            this.btHapus.ImageKey = "Delete_32px.png";
            this.btHapus.ImageList = this.imageList1;
            this.btHapus.Location = new Point(12, 376);
            this.btHapus.Name = "btHapus";
            this.btHapus.Size = new Size(95, 35);
            this.btHapus.TabIndex = 39;
            this.btHapus.Text = "Hapus";
            this.btHapus.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btHapus.UseVisualStyleBackColor = true;
            this.btHapus.Click += new EventHandler(this.btHapus_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "circled_right_2_32px.png");
            this.imageList1.Images.SetKeyName(1, "gears_32px.png");
            this.imageList1.Images.SetKeyName(2, "Refresh_32px.png");
            this.imageList1.Images.SetKeyName(3, "Next_page_32px.png");
            this.imageList1.Images.SetKeyName(4, "Delete_32px.png");
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Image = Resources.close_window_48;
            this.btnClose.Location = new Point(457, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(24, 25);
            this.btnClose.SizeMode = PictureBoxSizeMode.StretchImage;
            this.btnClose.TabIndex = 40;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(38, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(171, 18);
            this.label2.TabIndex = 42;
            this.label2.Text = "PENGATURAN USER DEVICE";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Automatic_48px;
            this.pictureBox1.Location = new Point(12, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(24, 25);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 110);
            this.label1.Name = "label1";
            this.label1.Size = new Size(171, 18);
            this.label1.TabIndex = 43;
            this.label1.Text = "Data device yang terhubung";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 45);
            this.label3.Name = "label3";
            this.label3.Size = new Size(200, 18);
            this.label3.TabIndex = 44;
            this.label3.Text = "Interval Pembaharuan Dashboard";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown1.Location = new Point(16, 76);
            this.numericUpDown1.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(47, 23);
            this.numericUpDown1.TabIndex = 45;
            this.numericUpDown1.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(67, 78);
            this.label4.Name = "label4";
            this.label4.Size = new Size(55, 18);
            this.label4.TabIndex = 46;
            this.label4.Text = "minutes";
            // 
            // FrmSetting
            // 
            this.AutoScaleDimensions = new SizeF(7F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(487, 423);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btHapus);
            this.Controls.Add(this.LvDataPonsel);
            this.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FrmSetting";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmSetting";
            this.Load += new EventHandler(this.FrmSetting_Load);
            ((ISupportInitialize)(this.btnClose)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

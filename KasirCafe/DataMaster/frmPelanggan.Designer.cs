namespace KasirCafe.DataMaster
{
    partial class frmPelanggan
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel2 = new DezLib.Controls.Panel();
            this.btnCariJenisPelanggan = new DezLib.Controls.DungeonButtonLeft();
            this.btnBatal = new DezLib.Controls.DungeonButtonLeft();
            this.btnSimpan = new DezLib.Controls.DungeonButtonLeft();
            this.dungeonLabel9 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel10 = new DezLib.Controls.DungeonLabel();
            this.txtKeterangan = new DezLib.Controls.DungeonTextBox();
            this.dungeonLabel7 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel8 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel5 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel6 = new DezLib.Controls.DungeonLabel();
            this.txtTelp = new DezLib.Controls.DungeonTextBox();
            this.dungeonLabel3 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel4 = new DezLib.Controls.DungeonLabel();
            this.txtKota = new DezLib.Controls.DungeonTextBox();
            this.txtNama = new DezLib.Controls.DungeonTextBox();
            this.dungeonLabel1 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel2 = new DezLib.Controls.DungeonLabel();
            this.txtAlamat = new DezLib.Controls.DungeonTextBox();
            this.cboJenisPelanggan = new DezLib.Controls.DungeonComboBox();
            this.dungeonLabel13 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel14 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel17 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel18 = new DezLib.Controls.DungeonLabel();
            this.txtKode = new DezLib.Controls.DungeonTextBox();
            this.lblJudul = new DezLib.Controls.DungeonLabel();
            this.hopePictureBox1 = new DezLib.Controls.HopePictureBox();
            this.btnClose = new DezLib.Controls.HopePictureBox();
            this.dungeonLabel11 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel12 = new DezLib.Controls.DungeonLabel();
            this.txtNomorMember = new DezLib.Controls.DungeonTextBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.panel2.Controls.Add(this.txtNomorMember);
            this.panel2.Controls.Add(this.dungeonLabel11);
            this.panel2.Controls.Add(this.dungeonLabel12);
            this.panel2.Controls.Add(this.btnCariJenisPelanggan);
            this.panel2.Controls.Add(this.btnBatal);
            this.panel2.Controls.Add(this.btnSimpan);
            this.panel2.Controls.Add(this.dungeonLabel9);
            this.panel2.Controls.Add(this.dungeonLabel10);
            this.panel2.Controls.Add(this.txtKeterangan);
            this.panel2.Controls.Add(this.dungeonLabel7);
            this.panel2.Controls.Add(this.dungeonLabel8);
            this.panel2.Controls.Add(this.dungeonLabel5);
            this.panel2.Controls.Add(this.dungeonLabel6);
            this.panel2.Controls.Add(this.txtTelp);
            this.panel2.Controls.Add(this.dungeonLabel3);
            this.panel2.Controls.Add(this.dungeonLabel4);
            this.panel2.Controls.Add(this.txtKota);
            this.panel2.Controls.Add(this.txtNama);
            this.panel2.Controls.Add(this.dungeonLabel1);
            this.panel2.Controls.Add(this.dungeonLabel2);
            this.panel2.Controls.Add(this.txtAlamat);
            this.panel2.Controls.Add(this.cboJenisPelanggan);
            this.panel2.Controls.Add(this.dungeonLabel13);
            this.panel2.Controls.Add(this.dungeonLabel14);
            this.panel2.Controls.Add(this.dungeonLabel17);
            this.panel2.Controls.Add(this.dungeonLabel18);
            this.panel2.Controls.Add(this.txtKode);
            this.panel2.EdgeColor = System.Drawing.Color.FromArgb(32, 41, 50);
            this.panel2.Location = new System.Drawing.Point(0, 29);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(528, 377);
            this.panel2.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.panel2.TabIndex = 44;
            this.panel2.Text = "panel2";
            // 
            // btnCariJenisPelanggan
            // 
            this.btnCariJenisPelanggan.BackColor = System.Drawing.Color.Transparent;
            this.btnCariJenisPelanggan.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.btnCariJenisPelanggan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCariJenisPelanggan.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCariJenisPelanggan.Image = global::KasirCafe.Properties.Resources.search_property_20;
            this.btnCariJenisPelanggan.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCariJenisPelanggan.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
            this.btnCariJenisPelanggan.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
            this.btnCariJenisPelanggan.Location = new System.Drawing.Point(287, 189);
            this.btnCariJenisPelanggan.Name = "btnCariJenisPelanggan";
            this.btnCariJenisPelanggan.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnCariJenisPelanggan.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnCariJenisPelanggan.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            this.btnCariJenisPelanggan.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
            this.btnCariJenisPelanggan.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
            this.btnCariJenisPelanggan.Size = new System.Drawing.Size(30, 26);
            this.btnCariJenisPelanggan.TabIndex = 9;
            this.btnCariJenisPelanggan.Text = "  ";
            this.btnCariJenisPelanggan.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnBatal
            // 
            this.btnBatal.BackColor = System.Drawing.Color.Transparent;
            this.btnBatal.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.btnBatal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBatal.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBatal.Image = global::KasirCafe.Properties.Resources.open_door_20;
            this.btnBatal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBatal.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
            this.btnBatal.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
            this.btnBatal.Location = new System.Drawing.Point(285, 327);
            this.btnBatal.Name = "btnBatal";
            this.btnBatal.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnBatal.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnBatal.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            this.btnBatal.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
            this.btnBatal.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
            this.btnBatal.Size = new System.Drawing.Size(123, 30);
            this.btnBatal.TabIndex = 8;
            this.btnBatal.Text = "  Batal (Esc)";
            this.btnBatal.TextAlignment = System.Drawing.StringAlignment.Center;
            this.btnBatal.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSimpan
            // 
            this.btnSimpan.BackColor = System.Drawing.Color.Transparent;
            this.btnSimpan.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.btnSimpan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSimpan.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSimpan.Image = global::KasirCafe.Properties.Resources.save_20;
            this.btnSimpan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSimpan.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
            this.btnSimpan.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
            this.btnSimpan.Location = new System.Drawing.Point(156, 327);
            this.btnSimpan.Name = "btnSimpan";
            this.btnSimpan.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSimpan.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            this.btnSimpan.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            this.btnSimpan.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
            this.btnSimpan.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
            this.btnSimpan.Size = new System.Drawing.Size(123, 30);
            this.btnSimpan.TabIndex = 7;
            this.btnSimpan.Text = "  Simpan (F5)";
            this.btnSimpan.TextAlignment = System.Drawing.StringAlignment.Center;
            this.btnSimpan.Click += new System.EventHandler(this.btnSimpan_Click);
            // 
            // dungeonLabel9
            // 
            this.dungeonLabel9.AutoSize = true;
            this.dungeonLabel9.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel9.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel9.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel9.Location = new System.Drawing.Point(138, 253);
            this.dungeonLabel9.Name = "dungeonLabel9";
            this.dungeonLabel9.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel9.TabIndex = 49;
            this.dungeonLabel9.Text = ":";
            // 
            // dungeonLabel10
            // 
            this.dungeonLabel10.AutoSize = true;
            this.dungeonLabel10.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel10.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel10.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel10.Location = new System.Drawing.Point(9, 253);
            this.dungeonLabel10.Name = "dungeonLabel10";
            this.dungeonLabel10.Size = new System.Drawing.Size(89, 18);
            this.dungeonLabel10.TabIndex = 48;
            this.dungeonLabel10.Text = "KETERANGAN";
            // 
            // txtKeterangan
            // 
            this.txtKeterangan.BackColor = System.Drawing.Color.Transparent;
            this.txtKeterangan.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.txtKeterangan.EdgeColor = System.Drawing.Color.White;
            this.txtKeterangan.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKeterangan.ForeColor = System.Drawing.Color.DimGray;
            this.txtKeterangan.Location = new System.Drawing.Point(156, 253);
            this.txtKeterangan.MaxLength = 32767;
            this.txtKeterangan.Multiline = true;
            this.txtKeterangan.Name = "txtKeterangan";
            this.txtKeterangan.NumericOnly = false;
            this.txtKeterangan.ReadOnly = false;
            this.txtKeterangan.Size = new System.Drawing.Size(360, 59);
            this.txtKeterangan.TabIndex = 6;
            this.txtKeterangan.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtKeterangan.UseSystemPasswordChar = false;
            this.txtKeterangan.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnKeyDown);
            // 
            // dungeonLabel7
            // 
            this.dungeonLabel7.AutoSize = true;
            this.dungeonLabel7.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel7.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel7.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel7.Location = new System.Drawing.Point(137, 194);
            this.dungeonLabel7.Name = "dungeonLabel7";
            this.dungeonLabel7.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel7.TabIndex = 46;
            this.dungeonLabel7.Text = ":";
            // 
            // dungeonLabel8
            // 
            this.dungeonLabel8.AutoSize = true;
            this.dungeonLabel8.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel8.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel8.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel8.Location = new System.Drawing.Point(8, 193);
            this.dungeonLabel8.Name = "dungeonLabel8";
            this.dungeonLabel8.Size = new System.Drawing.Size(120, 18);
            this.dungeonLabel8.TabIndex = 45;
            this.dungeonLabel8.Text = "JENIS PELANGGAN";
            // 
            // dungeonLabel5
            // 
            this.dungeonLabel5.AutoSize = true;
            this.dungeonLabel5.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel5.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel5.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel5.Location = new System.Drawing.Point(137, 162);
            this.dungeonLabel5.Name = "dungeonLabel5";
            this.dungeonLabel5.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel5.TabIndex = 44;
            this.dungeonLabel5.Text = ":";
            // 
            // dungeonLabel6
            // 
            this.dungeonLabel6.AutoSize = true;
            this.dungeonLabel6.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel6.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel6.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel6.Location = new System.Drawing.Point(8, 161);
            this.dungeonLabel6.Name = "dungeonLabel6";
            this.dungeonLabel6.Size = new System.Drawing.Size(38, 18);
            this.dungeonLabel6.TabIndex = 43;
            this.dungeonLabel6.Text = "TELP";
            // 
            // txtTelp
            // 
            this.txtTelp.BackColor = System.Drawing.Color.Transparent;
            this.txtTelp.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.txtTelp.EdgeColor = System.Drawing.Color.White;
            this.txtTelp.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTelp.ForeColor = System.Drawing.Color.DimGray;
            this.txtTelp.Location = new System.Drawing.Point(155, 157);
            this.txtTelp.MaxLength = 32767;
            this.txtTelp.Multiline = false;
            this.txtTelp.Name = "txtTelp";
            this.txtTelp.NumericOnly = false;
            this.txtTelp.ReadOnly = false;
            this.txtTelp.Size = new System.Drawing.Size(126, 26);
            this.txtTelp.TabIndex = 4;
            this.txtTelp.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtTelp.UseSystemPasswordChar = false;
            this.txtTelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnKeyDown);
            // 
            // dungeonLabel3
            // 
            this.dungeonLabel3.AutoSize = true;
            this.dungeonLabel3.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel3.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel3.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel3.Location = new System.Drawing.Point(137, 130);
            this.dungeonLabel3.Name = "dungeonLabel3";
            this.dungeonLabel3.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel3.TabIndex = 41;
            this.dungeonLabel3.Text = ":";
            // 
            // dungeonLabel4
            // 
            this.dungeonLabel4.AutoSize = true;
            this.dungeonLabel4.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel4.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel4.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel4.Location = new System.Drawing.Point(8, 129);
            this.dungeonLabel4.Name = "dungeonLabel4";
            this.dungeonLabel4.Size = new System.Drawing.Size(40, 18);
            this.dungeonLabel4.TabIndex = 40;
            this.dungeonLabel4.Text = "KOTA";
            // 
            // txtKota
            // 
            this.txtKota.BackColor = System.Drawing.Color.Transparent;
            this.txtKota.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.txtKota.EdgeColor = System.Drawing.Color.White;
            this.txtKota.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKota.ForeColor = System.Drawing.Color.DimGray;
            this.txtKota.Location = new System.Drawing.Point(155, 125);
            this.txtKota.MaxLength = 32767;
            this.txtKota.Multiline = false;
            this.txtKota.Name = "txtKota";
            this.txtKota.NumericOnly = false;
            this.txtKota.ReadOnly = false;
            this.txtKota.Size = new System.Drawing.Size(126, 26);
            this.txtKota.TabIndex = 3;
            this.txtKota.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtKota.UseSystemPasswordChar = false;
            this.txtKota.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnKeyDown);
            // 
            // txtNama
            // 
            this.txtNama.BackColor = System.Drawing.Color.Transparent;
            this.txtNama.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.txtNama.EdgeColor = System.Drawing.Color.White;
            this.txtNama.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNama.ForeColor = System.Drawing.Color.DimGray;
            this.txtNama.Location = new System.Drawing.Point(155, 61);
            this.txtNama.MaxLength = 32767;
            this.txtNama.Multiline = false;
            this.txtNama.Name = "txtNama";
            this.txtNama.NumericOnly = false;
            this.txtNama.ReadOnly = false;
            this.txtNama.Size = new System.Drawing.Size(360, 26);
            this.txtNama.TabIndex = 1;
            this.txtNama.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNama.UseSystemPasswordChar = false;
            this.txtNama.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnKeyDown);
            // 
            // dungeonLabel1
            // 
            this.dungeonLabel1.AutoSize = true;
            this.dungeonLabel1.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel1.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel1.Location = new System.Drawing.Point(137, 98);
            this.dungeonLabel1.Name = "dungeonLabel1";
            this.dungeonLabel1.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel1.TabIndex = 37;
            this.dungeonLabel1.Text = ":";
            // 
            // dungeonLabel2
            // 
            this.dungeonLabel2.AutoSize = true;
            this.dungeonLabel2.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel2.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel2.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel2.Location = new System.Drawing.Point(8, 97);
            this.dungeonLabel2.Name = "dungeonLabel2";
            this.dungeonLabel2.Size = new System.Drawing.Size(56, 18);
            this.dungeonLabel2.TabIndex = 36;
            this.dungeonLabel2.Text = "ALAMAT";
            // 
            // txtAlamat
            // 
            this.txtAlamat.BackColor = System.Drawing.Color.Transparent;
            this.txtAlamat.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.txtAlamat.EdgeColor = System.Drawing.Color.White;
            this.txtAlamat.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAlamat.ForeColor = System.Drawing.Color.DimGray;
            this.txtAlamat.Location = new System.Drawing.Point(155, 93);
            this.txtAlamat.MaxLength = 32767;
            this.txtAlamat.Multiline = false;
            this.txtAlamat.Name = "txtAlamat";
            this.txtAlamat.NumericOnly = false;
            this.txtAlamat.ReadOnly = false;
            this.txtAlamat.Size = new System.Drawing.Size(360, 26);
            this.txtAlamat.TabIndex = 2;
            this.txtAlamat.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtAlamat.UseSystemPasswordChar = false;
            this.txtAlamat.KeyDown += new System.Windows.Forms.KeyEventHandler(this._OnKeyDown);
            // 
            // cboJenisPelanggan
            // 
            this.cboJenisPelanggan.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.cboJenisPelanggan.ColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            this.cboJenisPelanggan.ColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            this.cboJenisPelanggan.ColorC = System.Drawing.Color.FromArgb(242, 241, 240);
            this.cboJenisPelanggan.ColorD = System.Drawing.Color.FromArgb(253, 252, 252);
            this.cboJenisPelanggan.ColorE = System.Drawing.Color.FromArgb(239, 237, 236);
            this.cboJenisPelanggan.ColorF = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cboJenisPelanggan.ColorG = System.Drawing.Color.FromArgb(119, 119, 118);
            this.cboJenisPelanggan.ColorH = System.Drawing.Color.FromArgb(224, 222, 220);
            this.cboJenisPelanggan.ColorI = System.Drawing.Color.FromArgb(250, 249, 249);
            this.cboJenisPelanggan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cboJenisPelanggan.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboJenisPelanggan.DropDownHeight = 100;
            this.cboJenisPelanggan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJenisPelanggan.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboJenisPelanggan.ForeColor = System.Drawing.Color.FromArgb(76, 76, 97);
            this.cboJenisPelanggan.FormattingEnabled = true;
            this.cboJenisPelanggan.HoverSelectionColor = System.Drawing.Color.Empty;
            this.cboJenisPelanggan.IntegralHeight = false;
            this.cboJenisPelanggan.ItemHeight = 20;
            this.cboJenisPelanggan.Location = new System.Drawing.Point(155, 189);
            this.cboJenisPelanggan.Name = "cboJenisPelanggan";
            this.cboJenisPelanggan.Size = new System.Drawing.Size(126, 26);
            this.cboJenisPelanggan.StartIndex = 0;
            this.cboJenisPelanggan.TabIndex = 5;
            // 
            // dungeonLabel13
            // 
            this.dungeonLabel13.AutoSize = true;
            this.dungeonLabel13.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel13.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel13.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel13.Location = new System.Drawing.Point(137, 67);
            this.dungeonLabel13.Name = "dungeonLabel13";
            this.dungeonLabel13.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel13.TabIndex = 34;
            this.dungeonLabel13.Text = ":";
            // 
            // dungeonLabel14
            // 
            this.dungeonLabel14.AutoSize = true;
            this.dungeonLabel14.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel14.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel14.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel14.Location = new System.Drawing.Point(8, 67);
            this.dungeonLabel14.Name = "dungeonLabel14";
            this.dungeonLabel14.Size = new System.Drawing.Size(48, 17);
            this.dungeonLabel14.TabIndex = 33;
            this.dungeonLabel14.Text = "NAMA";
            // 
            // dungeonLabel17
            // 
            this.dungeonLabel17.AutoSize = true;
            this.dungeonLabel17.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel17.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel17.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel17.Location = new System.Drawing.Point(137, 34);
            this.dungeonLabel17.Name = "dungeonLabel17";
            this.dungeonLabel17.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel17.TabIndex = 31;
            this.dungeonLabel17.Text = ":";
            // 
            // dungeonLabel18
            // 
            this.dungeonLabel18.AutoSize = true;
            this.dungeonLabel18.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel18.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel18.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel18.Location = new System.Drawing.Point(8, 33);
            this.dungeonLabel18.Name = "dungeonLabel18";
            this.dungeonLabel18.Size = new System.Drawing.Size(98, 18);
            this.dungeonLabel18.TabIndex = 30;
            this.dungeonLabel18.Text = "ID PELANGGAN";
            // 
            // txtKode
            // 
            this.txtKode.BackColor = System.Drawing.Color.Transparent;
            this.txtKode.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.txtKode.EdgeColor = System.Drawing.Color.White;
            this.txtKode.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtKode.ForeColor = System.Drawing.Color.DimGray;
            this.txtKode.Location = new System.Drawing.Point(155, 29);
            this.txtKode.MaxLength = 32767;
            this.txtKode.Multiline = false;
            this.txtKode.Name = "txtKode";
            this.txtKode.NumericOnly = false;
            this.txtKode.ReadOnly = false;
            this.txtKode.Size = new System.Drawing.Size(126, 26);
            this.txtKode.TabIndex = 0;
            this.txtKode.Text = "OTOMATIS";
            this.txtKode.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtKode.UseSystemPasswordChar = false;
            // 
            // lblJudul
            // 
            this.lblJudul.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJudul.AutoEllipsis = true;
            this.lblJudul.BackColor = System.Drawing.Color.Transparent;
            this.lblJudul.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJudul.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.lblJudul.Location = new System.Drawing.Point(35, 6);
            this.lblJudul.Name = "lblJudul";
            this.lblJudul.Size = new System.Drawing.Size(459, 18);
            this.lblJudul.TabIndex = 47;
            this.lblJudul.Text = "CARI NAMA PELANGGAN";
            this.lblJudul.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hopePictureBox1
            // 
            this.hopePictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            this.hopePictureBox1.Image = global::KasirCafe.Properties.Resources.user_20;
            this.hopePictureBox1.Location = new System.Drawing.Point(9, 5);
            this.hopePictureBox1.Name = "hopePictureBox1";
            this.hopePictureBox1.Size = new System.Drawing.Size(20, 20);
            this.hopePictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.hopePictureBox1.TabIndex = 46;
            this.hopePictureBox1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::KasirCafe.Properties.Resources.close_window_20;
            this.btnClose.Location = new System.Drawing.Point(500, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnClose.TabIndex = 45;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dungeonLabel11
            // 
            this.dungeonLabel11.AutoSize = true;
            this.dungeonLabel11.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel11.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel11.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel11.Location = new System.Drawing.Point(137, 226);
            this.dungeonLabel11.Name = "dungeonLabel11";
            this.dungeonLabel11.Size = new System.Drawing.Size(12, 17);
            this.dungeonLabel11.TabIndex = 53;
            this.dungeonLabel11.Text = ":";
            // 
            // dungeonLabel12
            // 
            this.dungeonLabel12.AutoSize = true;
            this.dungeonLabel12.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel12.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel12.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel12.Location = new System.Drawing.Point(8, 225);
            this.dungeonLabel12.Name = "dungeonLabel12";
            this.dungeonLabel12.Size = new System.Drawing.Size(107, 18);
            this.dungeonLabel12.TabIndex = 52;
            this.dungeonLabel12.Text = "NOMOR MEMBER";
            // 
            // txtNomorMember
            // 
            this.txtNomorMember.BackColor = System.Drawing.Color.Transparent;
            this.txtNomorMember.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.txtNomorMember.EdgeColor = System.Drawing.Color.White;
            this.txtNomorMember.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomorMember.ForeColor = System.Drawing.Color.DimGray;
            this.txtNomorMember.Location = new System.Drawing.Point(155, 221);
            this.txtNomorMember.MaxLength = 32767;
            this.txtNomorMember.Multiline = false;
            this.txtNomorMember.Name = "txtNomorMember";
            this.txtNomorMember.NumericOnly = false;
            this.txtNomorMember.ReadOnly = false;
            this.txtNomorMember.Size = new System.Drawing.Size(360, 26);
            this.txtNomorMember.TabIndex = 54;
            this.txtNomorMember.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNomorMember.UseSystemPasswordChar = false;
            // 
            // frmPelanggan
            // 
            this.ClientSize = new System.Drawing.Size(528, 406);
            this.Controls.Add(this.lblJudul);
            this.Controls.Add(this.hopePictureBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "frmPelanggan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmPelanggan";
            this.Load += new System.EventHandler(this.frmPelanggan_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPelanggan_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DezLib.Controls.Panel panel2;
        private DezLib.Controls.DungeonLabel dungeonLabel17;
        private DezLib.Controls.DungeonLabel dungeonLabel18;
        private DezLib.Controls.DungeonTextBox txtKode;
        private DezLib.Controls.DungeonLabel dungeonLabel9;
        private DezLib.Controls.DungeonLabel dungeonLabel10;
        private DezLib.Controls.DungeonTextBox txtKeterangan;
        private DezLib.Controls.DungeonLabel dungeonLabel7;
        private DezLib.Controls.DungeonLabel dungeonLabel8;
        private DezLib.Controls.DungeonLabel dungeonLabel5;
        private DezLib.Controls.DungeonLabel dungeonLabel6;
        private DezLib.Controls.DungeonTextBox txtTelp;
        private DezLib.Controls.DungeonLabel dungeonLabel3;
        private DezLib.Controls.DungeonLabel dungeonLabel4;
        private DezLib.Controls.DungeonTextBox txtKota;
        private DezLib.Controls.DungeonTextBox txtNama;
        private DezLib.Controls.DungeonLabel dungeonLabel1;
        private DezLib.Controls.DungeonLabel dungeonLabel2;
        private DezLib.Controls.DungeonTextBox txtAlamat;
        private DezLib.Controls.DungeonComboBox cboJenisPelanggan;
        private DezLib.Controls.DungeonLabel dungeonLabel13;
        private DezLib.Controls.DungeonLabel dungeonLabel14;
        private DezLib.Controls.DungeonButtonLeft btnBatal;
        private DezLib.Controls.DungeonButtonLeft btnSimpan;
        private DezLib.Controls.DungeonLabel lblJudul;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.HopePictureBox btnClose;
        private DezLib.Controls.DungeonButtonLeft btnCariJenisPelanggan;
        private DezLib.Controls.DungeonTextBox txtNomorMember;
        private DezLib.Controls.DungeonLabel dungeonLabel11;
        private DezLib.Controls.DungeonLabel dungeonLabel12;
    }
}

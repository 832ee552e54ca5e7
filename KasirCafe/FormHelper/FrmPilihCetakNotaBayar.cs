using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Properties;

namespace KasirCafe.FormHelper
{
    public class FrmPilihCetakNotaBayar : Form
    {
        private IniFile iniFile;
        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.HopePictureBox btnClose;
        private DezLib.Controls.DungeonLabel dungeonLabel2;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.DungeonLabel dungeonLabel16;
        private DezLib.Controls.HopePictureBox hopePictureBox2;
        private CheckBox cbNotaDapurKategori;
        private CheckBox cbNotaDapurAll;
        private CheckBox cbNotaKasir;
        private CheckBox cbJanganTampil;
        private NumericUpDown nuNotaDapurKategori;
        private NumericUpDown nuNotaDapurAll;
        private DezLib.Controls.DungeonLabel dungeonLabel4;
        private DezLib.Controls.DungeonLabel dungeonLabel3;
        private DezLib.Controls.DungeonLabel dungeonLabel1;
        private NumericUpDown nuNotaKasir;
        private Button btnCetak;

        public bool IsCetakNotaKasir => cbNotaKasir.Checked;
        public bool IsCetakNotaDapurAll => cbNotaDapurAll.Checked;
        public bool IsCetakNotaDapurKategori => cbNotaDapurKategori.Checked;

        public int NumCetakNotaKasir => (int)nuNotaKasir.Value;
        public int NumCetakNotaDapurAll => (int)nuNotaDapurAll.Value;
        public int NumCetakNotaDapurKategori => (int)nuNotaDapurKategori.Value;

        /// <summary>
        /// Only the exact lowercase "ya" counts as true; "tidak", "Ya" or any other text reads as
        /// false.
        /// </summary>
        private bool isCetak(string key) => key == "ya";
        /// <summary>
        /// Key names inside the mainkey section; renaming one means saved values under the old name
        /// are no longer found, and the defaults in GetDefaultSettings apply.
        /// </summary>
        private string KeyNotaKasir = "CetakNotaKasir";
        private string KeyNotaDapurAll = "CetakNotaDapurAll";
        private string KeyNotaDapurKategori = "CetakNotaDapurKategori";

        private string KeyNumNotaKasir = "NumNotaKasir";
        private string KeyNumNotaDapurAll = "NumNotaDapurAll";
        private string KeyNumNotaDapurKategori = "NumNotaDapurKategori";

        private string KeySimpanJanganTampil = "SimpanJanganTampil";

        private string mainkey = "SetCetakNotaCafe";

        private System.ComponentModel.IContainer components = null;

        public FrmPilihCetakNotaBayar()
        {
            InitializeComponent();
            PlayNotificationSound();
            // Opened after InitializeComponent because GetDefaultSettings writes into the controls
            // it creates.
            iniFile = new IniFile("PengaturanPilihanCetakNota.ini", FileAccess.ReadWrite);
            GetDefaultSettings();
        }

        /// <summary>
        /// Runs from the constructor, so it plays even when Load then closes the form straight
        /// away.
        /// </summary>
        private static void PlayNotificationSound()
        {
            //Use the resources to play a sound
            using (SoundPlayer simpleSound = new SoundPlayer(Resources.windows_11_notify))
                simpleSound.Play();
        }

        private void GetDefaultSettings()
        {
            // A missing key unchecks the box, overriding the designer default; on a fresh file
            // cbNotaKasir goes from checked to unchecked.
            cbNotaKasir.Checked = iniFile.KeyExists(KeyNotaKasir, mainkey) == true && isCetak(iniFile.Read(KeyNotaKasir, mainkey));
            cbNotaDapurAll.Checked = iniFile.KeyExists(KeyNotaDapurAll, mainkey) == true && isCetak(iniFile.Read(KeyNotaDapurAll, mainkey));
            cbNotaDapurKategori.Checked = iniFile.KeyExists(KeyNotaDapurKategori, mainkey) == true && isCetak(iniFile.Read(KeyNotaDapurKategori, mainkey));
            cbJanganTampil.Checked = iniFile.KeyExists(KeySimpanJanganTampil, mainkey) == true && isCetak(iniFile.Read(KeySimpanJanganTampil, mainkey));

            // A missing key gives 1, replacing the designer's 2 for nuNotaKasir. A stored value
            // must parse as a number and fit the control's Minimum..Maximum range, otherwise the
            // assignment throws.
            nuNotaKasir.Value = iniFile.KeyExists(KeyNumNotaKasir, mainkey) == true ? Convert.ToDecimal(iniFile.Read(KeyNumNotaKasir, mainkey)) : 1;
            nuNotaDapurAll.Value = iniFile.KeyExists(KeyNumNotaDapurAll, mainkey) == true ? Convert.ToDecimal(iniFile.Read(KeyNumNotaDapurAll, mainkey)) : 1;
            nuNotaDapurKategori.Value = iniFile.KeyExists(KeyNumNotaDapurKategori, mainkey) == true ? Convert.ToDecimal(iniFile.Read(KeyNumNotaDapurKategori, mainkey)) : 1;
        }

        private void SaveSettingDefault()
        {
            // Writes the same "ya"/"tidak" text that isCetak reads back.
            iniFile.Write(KeySimpanJanganTampil, cbJanganTampil.Checked ? "ya" : "tidak", mainkey);
            iniFile.Write(KeyNotaKasir, cbNotaKasir.Checked ? "ya" : "tidak", mainkey);
            iniFile.Write(KeyNotaDapurAll, cbNotaDapurAll.Checked ? "ya" : "tidak", mainkey);
            iniFile.Write(KeyNotaDapurKategori, cbNotaDapurKategori.Checked ? "ya" : "tidak", mainkey);

            // decimal.ToString and Convert.ToDecimal both use the current culture, so a value
            // round-trips as long as that culture is unchanged.
            iniFile.Write(KeyNumNotaKasir, nuNotaKasir.Value.ToString(), mainkey);
            iniFile.Write(KeyNumNotaDapurAll, nuNotaDapurAll.Value.ToString(), mainkey);
            iniFile.Write(KeyNumNotaDapurKategori, nuNotaDapurKategori.Value.ToString(), mainkey);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel returns without saving, so the next run loads the previous settings.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void btnCetak_Click(object sender, EventArgs e)
        {
            // Settings are written only on this path, so only a confirmed choice is persisted.
            DialogResult = DialogResult.OK;
            SaveSettingDefault();
            Close();
        }

        /// <summary>
        /// Load runs before the form is first displayed; closing here with OK ends the dialog
        /// without it ever showing.
        /// </summary>
        private void FrmPilihCetakNotaBayar_Load(object sender, EventArgs e)
        {
            if (cbJanganTampil.Checked)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Values set here are only initial ones; GetDefaultSettings overwrites every check state
        /// and counter except the skip box's default.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new DezLib.Controls.Panel();
            this.hopePictureBox2 = new DezLib.Controls.HopePictureBox();
            this.dungeonLabel2 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel16 = new DezLib.Controls.DungeonLabel();
            this.hopePictureBox1 = new DezLib.Controls.HopePictureBox();
            this.btnClose = new DezLib.Controls.HopePictureBox();
            this.cbNotaKasir = new System.Windows.Forms.CheckBox();
            this.cbNotaDapurAll = new System.Windows.Forms.CheckBox();
            this.cbNotaDapurKategori = new System.Windows.Forms.CheckBox();
            this.btnCetak = new System.Windows.Forms.Button();
            this.nuNotaKasir = new System.Windows.Forms.NumericUpDown();
            this.dungeonLabel1 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel3 = new DezLib.Controls.DungeonLabel();
            this.dungeonLabel4 = new DezLib.Controls.DungeonLabel();
            this.nuNotaDapurAll = new System.Windows.Forms.NumericUpDown();
            this.nuNotaDapurKategori = new System.Windows.Forms.NumericUpDown();
            this.cbJanganTampil = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuNotaKasir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuNotaDapurAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuNotaDapurKategori)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.panel1.Controls.Add(this.cbJanganTampil);
            this.panel1.Controls.Add(this.nuNotaDapurKategori);
            this.panel1.Controls.Add(this.nuNotaDapurAll);
            this.panel1.Controls.Add(this.dungeonLabel4);
            this.panel1.Controls.Add(this.dungeonLabel3);
            this.panel1.Controls.Add(this.dungeonLabel1);
            this.panel1.Controls.Add(this.nuNotaKasir);
            this.panel1.Controls.Add(this.btnCetak);
            this.panel1.Controls.Add(this.cbNotaDapurKategori);
            this.panel1.Controls.Add(this.cbNotaDapurAll);
            this.panel1.Controls.Add(this.cbNotaKasir);
            this.panel1.Controls.Add(this.hopePictureBox2);
            this.panel1.Controls.Add(this.dungeonLabel2);
            this.panel1.EdgeColor = System.Drawing.Color.FromArgb(32, 41, 50);
            this.panel1.Location = new System.Drawing.Point(-1, 31);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(472, 248);
            this.panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panel1";
            // 
            // hopePictureBox2
            // 
            this.hopePictureBox2.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            this.hopePictureBox2.Image = Resources.ask_question_96;
            this.hopePictureBox2.Location = new System.Drawing.Point(18, 20);
            this.hopePictureBox2.Name = "hopePictureBox2";
            this.hopePictureBox2.Size = new System.Drawing.Size(48, 48);
            this.hopePictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.hopePictureBox2.TabIndex = 50;
            this.hopePictureBox2.TabStop = false;
            // 
            // dungeonLabel2
            // 
            this.dungeonLabel2.AutoSize = true;
            this.dungeonLabel2.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel2.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel2.Location = new System.Drawing.Point(88, 21);
            this.dungeonLabel2.Name = "dungeonLabel2";
            this.dungeonLabel2.Size = new System.Drawing.Size(302, 36);
            this.dungeonLabel2.TabIndex = 103;
            this.dungeonLabel2.Text = "SILAHKAN PILIH OPSI CETAK NOTA DI BAWAH INI \r\nUNTUK MELANJUTKAN!";
            // 
            // dungeonLabel16
            // 
            this.dungeonLabel16.AutoEllipsis = true;
            this.dungeonLabel16.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel16.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel16.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            this.dungeonLabel16.Location = new System.Drawing.Point(10, 7);
            this.dungeonLabel16.Name = "dungeonLabel16";
            this.dungeonLabel16.Size = new System.Drawing.Size(366, 18);
            this.dungeonLabel16.TabIndex = 49;
            this.dungeonLabel16.Text = "OPSI CETAK NOTA";
            this.dungeonLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hopePictureBox1
            // 
            this.hopePictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            this.hopePictureBox1.Image = Resources.high_priority_20;
            this.hopePictureBox1.Location = new System.Drawing.Point(8, 6);
            this.hopePictureBox1.Name = "hopePictureBox1";
            this.hopePictureBox1.Size = new System.Drawing.Size(20, 20);
            this.hopePictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.hopePictureBox1.TabIndex = 48;
            this.hopePictureBox1.TabStop = false;
            this.hopePictureBox1.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = Resources.close_window_20;
            this.btnClose.Location = new System.Drawing.Point(442, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnClose.TabIndex = 47;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbNotaKasir
            // 
            this.cbNotaKasir.AutoSize = true;
            this.cbNotaKasir.Checked = true;
            this.cbNotaKasir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNotaKasir.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNotaKasir.ForeColor = System.Drawing.Color.Silver;
            this.cbNotaKasir.Location = new System.Drawing.Point(29, 87);
            this.cbNotaKasir.Name = "cbNotaKasir";
            this.cbNotaKasir.Size = new System.Drawing.Size(101, 26);
            this.cbNotaKasir.TabIndex = 104;
            this.cbNotaKasir.Text = "Nota Kasir";
            this.cbNotaKasir.UseVisualStyleBackColor = true;
            // 
            // cbNotaDapurAll
            // 
            this.cbNotaDapurAll.AutoSize = true;
            this.cbNotaDapurAll.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNotaDapurAll.ForeColor = System.Drawing.Color.Silver;
            this.cbNotaDapurAll.Location = new System.Drawing.Point(29, 119);
            this.cbNotaDapurAll.Name = "cbNotaDapurAll";
            this.cbNotaDapurAll.Size = new System.Drawing.Size(129, 26);
            this.cbNotaDapurAll.TabIndex = 105;
            this.cbNotaDapurAll.Text = "Nota Dapur All";
            this.cbNotaDapurAll.UseVisualStyleBackColor = true;
            // 
            // cbNotaDapurKategori
            // 
            this.cbNotaDapurKategori.AutoSize = true;
            this.cbNotaDapurKategori.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNotaDapurKategori.ForeColor = System.Drawing.Color.Silver;
            this.cbNotaDapurKategori.Location = new System.Drawing.Point(29, 151);
            this.cbNotaDapurKategori.Name = "cbNotaDapurKategori";
            this.cbNotaDapurKategori.Size = new System.Drawing.Size(185, 26);
            this.cbNotaDapurKategori.TabIndex = 106;
            this.cbNotaDapurKategori.Text = "Nota Dapur @Kategori";
            this.cbNotaDapurKategori.UseVisualStyleBackColor = true;
            // 
            // btnCetak
            // 
            this.btnCetak.Location = new System.Drawing.Point(365, 204);
            this.btnCetak.Name = "btnCetak";
            this.btnCetak.Size = new System.Drawing.Size(87, 32);
            this.btnCetak.TabIndex = 107;
            this.btnCetak.Text = "Cetak";
            this.btnCetak.UseVisualStyleBackColor = true;
            this.btnCetak.Click += new System.EventHandler(this.btnCetak_Click);
            // 
            // nuNotaKasir
            // 
            this.nuNotaKasir.Location = new System.Drawing.Point(405, 89);
            this.nuNotaKasir.Name = "nuNotaKasir";
            this.nuNotaKasir.Size = new System.Drawing.Size(47, 23);
            this.nuNotaKasir.TabIndex = 108;
            this.nuNotaKasir.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // dungeonLabel1
            // 
            this.dungeonLabel1.AutoSize = true;
            this.dungeonLabel1.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel1.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel1.Location = new System.Drawing.Point(296, 91);
            this.dungeonLabel1.Name = "dungeonLabel1";
            this.dungeonLabel1.Size = new System.Drawing.Size(91, 18);
            this.dungeonLabel1.TabIndex = 109;
            this.dungeonLabel1.Text = "Jumlah Cetak";
            // 
            // dungeonLabel3
            // 
            this.dungeonLabel3.AutoSize = true;
            this.dungeonLabel3.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel3.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel3.Location = new System.Drawing.Point(296, 123);
            this.dungeonLabel3.Name = "dungeonLabel3";
            this.dungeonLabel3.Size = new System.Drawing.Size(91, 18);
            this.dungeonLabel3.TabIndex = 110;
            this.dungeonLabel3.Text = "Jumlah Cetak";
            // 
            // dungeonLabel4
            // 
            this.dungeonLabel4.AutoSize = true;
            this.dungeonLabel4.BackColor = System.Drawing.Color.Transparent;
            this.dungeonLabel4.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dungeonLabel4.ForeColor = System.Drawing.Color.Silver;
            this.dungeonLabel4.Location = new System.Drawing.Point(296, 155);
            this.dungeonLabel4.Name = "dungeonLabel4";
            this.dungeonLabel4.Size = new System.Drawing.Size(91, 18);
            this.dungeonLabel4.TabIndex = 111;
            this.dungeonLabel4.Text = "Jumlah Cetak";
            // 
            // nuNotaDapurAll
            // 
            this.nuNotaDapurAll.Location = new System.Drawing.Point(405, 123);
            this.nuNotaDapurAll.Name = "nuNotaDapurAll";
            this.nuNotaDapurAll.Size = new System.Drawing.Size(47, 23);
            this.nuNotaDapurAll.TabIndex = 112;
            this.nuNotaDapurAll.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nuNotaDapurKategori
            // 
            this.nuNotaDapurKategori.Location = new System.Drawing.Point(405, 155);
            this.nuNotaDapurKategori.Name = "nuNotaDapurKategori";
            this.nuNotaDapurKategori.Size = new System.Drawing.Size(47, 23);
            this.nuNotaDapurKategori.TabIndex = 113;
            this.nuNotaDapurKategori.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbJanganTampil
            // 
            this.cbJanganTampil.AutoSize = true;
            this.cbJanganTampil.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbJanganTampil.ForeColor = System.Drawing.Color.Silver;
            this.cbJanganTampil.Location = new System.Drawing.Point(29, 216);
            this.cbJanganTampil.Name = "cbJanganTampil";
            this.cbJanganTampil.Size = new System.Drawing.Size(264, 20);
            this.cbJanganTampil.TabIndex = 114;
            this.cbJanganTampil.Text = "Simpan Pengaturan ini dan jangan tampilkan lagi";
            this.cbJanganTampil.UseVisualStyleBackColor = true;
            // 
            // FrmPilihCetakNotaBayar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 279);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dungeonLabel16);
            this.Controls.Add(this.hopePictureBox1);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmPilihCetakNotaBayar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmPesan";
            this.Load += new System.EventHandler(this.FrmPilihCetakNotaBayar_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hopePictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuNotaKasir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuNotaDapurAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuNotaDapurKategori)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

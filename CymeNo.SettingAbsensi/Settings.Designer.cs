namespace CymeNo.SettingAbsensi
{
    partial class Settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInterval = new System.Windows.Forms.Label();
            this.CbAktifkanHapusFotoOtomatis = new System.Windows.Forms.CheckBox();
            this.cboIntervalHapus = new System.Windows.Forms.ComboBox();
            this.BtnSimpan = new System.Windows.Forms.Button();
            this.NumTgl = new System.Windows.Forms.NumericUpDown();
            this.LblTimeCek = new System.Windows.Forms.Label();
            this.DtpCek = new System.Windows.Forms.DateTimePicker();
            this.LblKeterangan = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.NumTgl)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Enabled = false;
            this.lblInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterval.Location = new System.Drawing.Point(12, 77);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(139, 18);
            this.lblInterval.TabIndex = 0;
            this.lblInterval.Text = "Hapus Foto Setelah";
            // 
            // CbAktifkanHapusFotoOtomatis
            // 
            this.CbAktifkanHapusFotoOtomatis.AutoSize = true;
            this.CbAktifkanHapusFotoOtomatis.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CbAktifkanHapusFotoOtomatis.Location = new System.Drawing.Point(15, 19);
            this.CbAktifkanHapusFotoOtomatis.Name = "CbAktifkanHapusFotoOtomatis";
            this.CbAktifkanHapusFotoOtomatis.Size = new System.Drawing.Size(271, 22);
            this.CbAktifkanHapusFotoOtomatis.TabIndex = 1;
            this.CbAktifkanHapusFotoOtomatis.Text = "Aktifkan Hapus Foto Absen Otomatis";
            this.CbAktifkanHapusFotoOtomatis.UseVisualStyleBackColor = true;
            this.CbAktifkanHapusFotoOtomatis.CheckedChanged += new System.EventHandler(this.CbAktifkanHapusFotoOtomatis_CheckedChanged);
            // 
            // cboIntervalHapus
            // 
            this.cboIntervalHapus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboIntervalHapus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIntervalHapus.Enabled = false;
            this.cboIntervalHapus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboIntervalHapus.FormattingEnabled = true;
            this.cboIntervalHapus.Items.AddRange(new object[] {
            "Simpan Semua Foto",
            "Setelah 1 Bulan",
            "Setelah 3 Bulan",
            "Setelah 6 Bulan",
            "Setelah 12 Bulan"});
            this.cboIntervalHapus.Location = new System.Drawing.Point(283, 75);
            this.cboIntervalHapus.Name = "cboIntervalHapus";
            this.cboIntervalHapus.Size = new System.Drawing.Size(196, 26);
            this.cboIntervalHapus.TabIndex = 2;
            // 
            // BtnSimpan
            // 
            this.BtnSimpan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSimpan.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSimpan.Location = new System.Drawing.Point(384, 149);
            this.BtnSimpan.Name = "BtnSimpan";
            this.BtnSimpan.Size = new System.Drawing.Size(95, 31);
            this.BtnSimpan.TabIndex = 4;
            this.BtnSimpan.Text = "Simpan";
            this.BtnSimpan.UseVisualStyleBackColor = true;
            this.BtnSimpan.Click += new System.EventHandler(this.BtnSimpan_Click);
            // 
            // NumTgl
            // 
            this.NumTgl.Enabled = false;
            this.NumTgl.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NumTgl.Location = new System.Drawing.Point(178, 77);
            this.NumTgl.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NumTgl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumTgl.Name = "NumTgl";
            this.NumTgl.Size = new System.Drawing.Size(99, 24);
            this.NumTgl.TabIndex = 5;
            this.NumTgl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // LblTimeCek
            // 
            this.LblTimeCek.AutoSize = true;
            this.LblTimeCek.Enabled = false;
            this.LblTimeCek.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblTimeCek.Location = new System.Drawing.Point(12, 121);
            this.LblTimeCek.Name = "LblTimeCek";
            this.LblTimeCek.Size = new System.Drawing.Size(183, 18);
            this.LblTimeCek.TabIndex = 0;
            this.LblTimeCek.Text = "Hapus otomatis pada jam*";
            // 
            // DtpCek
            // 
            this.DtpCek.CustomFormat = "HH:mm";
            this.DtpCek.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DtpCek.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DtpCek.Location = new System.Drawing.Point(209, 116);
            this.DtpCek.Name = "DtpCek";
            this.DtpCek.ShowUpDown = true;
            this.DtpCek.Size = new System.Drawing.Size(68, 24);
            this.DtpCek.TabIndex = 6;
            // 
            // LblKeterangan
            // 
            this.LblKeterangan.AutoSize = true;
            this.LblKeterangan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblKeterangan.Location = new System.Drawing.Point(12, 157);
            this.LblKeterangan.Name = "LblKeterangan";
            this.LblKeterangan.Size = new System.Drawing.Size(336, 16);
            this.LblKeterangan.TabIndex = 0;
            this.LblKeterangan.Text = "*Pilih jam hapus pada waktu komputer biasa digunakan";
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 192);
            this.Controls.Add(this.DtpCek);
            this.Controls.Add(this.NumTgl);
            this.Controls.Add(this.BtnSimpan);
            this.Controls.Add(this.cboIntervalHapus);
            this.Controls.Add(this.CbAktifkanHapusFotoOtomatis);
            this.Controls.Add(this.LblKeterangan);
            this.Controls.Add(this.LblTimeCek);
            this.Controls.Add(this.lblInterval);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pengaturan Otomatis Hapus Foto";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.NumTgl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.CheckBox CbAktifkanHapusFotoOtomatis;
        private System.Windows.Forms.ComboBox cboIntervalHapus;
        private System.Windows.Forms.Button BtnSimpan;
        private System.Windows.Forms.NumericUpDown NumTgl;
        private System.Windows.Forms.Label LblTimeCek;
        private System.Windows.Forms.DateTimePicker DtpCek;
        private System.Windows.Forms.Label LblKeterangan;
    }
}

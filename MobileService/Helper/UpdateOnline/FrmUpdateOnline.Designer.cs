namespace MobileService.Helper.UpdateOnline
{
    partial class FrmUpdateOnline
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdateOnline));
            this.label1 = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.axataProgressBar1 = new AxataModernUI.Controls.AxataProgressBar();
            this.btnDownload = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.BtnTutup = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblVersiSekarang = new System.Windows.Forms.Label();
            this.lblVersiTerbaru = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblInformasi = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblStatusInternet = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblInfoUpdate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 407);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(451, 20);
            this.label1.TabIndex = 14;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(469, 407);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(137, 20);
            this.lblSize.TabIndex = 13;
            this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // axataProgressBar1
            // 
            this.axataProgressBar1.FontSize = AxataModernUI.Style.AxataProgressBarSize.Regular;
            this.axataProgressBar1.FontWeight = AxataModernUI.Style.AxataProgressBarWeight.Normal;
            this.axataProgressBar1.HideProgressText = true;
            this.axataProgressBar1.Location = new System.Drawing.Point(12, 236);
            this.axataProgressBar1.Name = "axataProgressBar1";
            this.axataProgressBar1.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.axataProgressBar1.Size = new System.Drawing.Size(594, 14);
            this.axataProgressBar1.Style = AxataModernUI.Style.AxataColorStyle.Teal;
            this.axataProgressBar1.StyleManager = null;
            this.axataProgressBar1.TabIndex = 12;
            this.axataProgressBar1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.axataProgressBar1.Theme = AxataModernUI.Style.AxataThemeStyle.Light;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Enabled = false;
            this.btnDownload.FlatAppearance.BorderColor = System.Drawing.Color.DeepSkyBlue;
            this.btnDownload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.ImageIndex = 1;
            this.btnDownload.ImageList = this.imageList1;
            this.btnDownload.Location = new System.Drawing.Point(356, 256);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(168, 29);
            this.btnDownload.TabIndex = 11;
            this.btnDownload.Text = "Download and Install";
            this.btnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownload.UseCompatibleTextRendering = true;
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Cancel_32px.png");
            this.imageList1.Images.SetKeyName(1, "software_installer_32.png");
            this.imageList1.Images.SetKeyName(2, "data_backup_32.png");
            // 
            // BtnTutup
            // 
            this.BtnTutup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnTutup.FlatAppearance.BorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnTutup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.BtnTutup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnTutup.ImageIndex = 0;
            this.BtnTutup.ImageList = this.imageList1;
            this.BtnTutup.Location = new System.Drawing.Point(530, 256);
            this.BtnTutup.Name = "BtnTutup";
            this.BtnTutup.Size = new System.Drawing.Size(76, 29);
            this.BtnTutup.TabIndex = 10;
            this.BtnTutup.Text = "Tutup";
            this.BtnTutup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnTutup.UseCompatibleTextRendering = true;
            this.BtnTutup.UseVisualStyleBackColor = true;
            this.BtnTutup.Click += new System.EventHandler(this.BtnTutup_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 20);
            this.label4.TabIndex = 18;
            this.label4.Text = "Versi Aplikasi";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(121, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 20);
            this.label5.TabIndex = 19;
            this.label5.Text = ":";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersiSekarang
            // 
            this.lblVersiSekarang.Location = new System.Drawing.Point(142, 9);
            this.lblVersiSekarang.Name = "lblVersiSekarang";
            this.lblVersiSekarang.Size = new System.Drawing.Size(464, 20);
            this.lblVersiSekarang.TabIndex = 20;
            this.lblVersiSekarang.Text = "-";
            this.lblVersiSekarang.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersiTerbaru
            // 
            this.lblVersiTerbaru.Location = new System.Drawing.Point(142, 35);
            this.lblVersiTerbaru.Name = "lblVersiTerbaru";
            this.lblVersiTerbaru.Size = new System.Drawing.Size(464, 20);
            this.lblVersiTerbaru.TabIndex = 23;
            this.lblVersiTerbaru.Text = "-";
            this.lblVersiTerbaru.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(121, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 20);
            this.label8.TabIndex = 22;
            this.label8.Text = ":";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(9, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 20);
            this.label9.TabIndex = 21;
            this.label9.Text = "Versi Terbaru";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInformasi
            // 
            this.lblInformasi.Location = new System.Drawing.Point(142, 61);
            this.lblInformasi.Name = "lblInformasi";
            this.lblInformasi.Size = new System.Drawing.Size(464, 20);
            this.lblInformasi.TabIndex = 26;
            this.lblInformasi.Text = "-";
            this.lblInformasi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(121, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 20);
            this.label11.TabIndex = 25;
            this.label11.Text = ":";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(9, 61);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(106, 20);
            this.label12.TabIndex = 24;
            this.label12.Text = "Informasi";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(9, 87);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(106, 20);
            this.label13.TabIndex = 27;
            this.label13.Text = "Internet";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusInternet
            // 
            this.lblStatusInternet.Location = new System.Drawing.Point(142, 87);
            this.lblStatusInternet.Name = "lblStatusInternet";
            this.lblStatusInternet.Size = new System.Drawing.Size(464, 20);
            this.lblStatusInternet.TabIndex = 29;
            this.lblStatusInternet.Text = "-";
            this.lblStatusInternet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(121, 87);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 20);
            this.label15.TabIndex = 28;
            this.label15.Text = ":";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(9, 112);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(127, 20);
            this.label10.TabIndex = 30;
            this.label10.Text = "Informasi Update";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfoUpdate
            // 
            this.lblInfoUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            this.lblInfoUpdate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInfoUpdate.Location = new System.Drawing.Point(12, 132);
            this.lblInfoUpdate.Name = "lblInfoUpdate";
            this.lblInfoUpdate.Size = new System.Drawing.Size(594, 88);
            this.lblInfoUpdate.TabIndex = 32;
            // 
            // FrmUpdateOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 294);
            this.Controls.Add(this.lblInfoUpdate);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblStatusInternet);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lblInformasi);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lblVersiTerbaru);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblVersiSekarang);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.axataProgressBar1);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.BtnTutup);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdateOnline";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Online";
            this.Activated += new System.EventHandler(this.FrmUpdateOnline_Activated);
            this.Load += new System.EventHandler(this.FrmUpdateOnline_Load);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSize;
        private AxataModernUI.Controls.AxataProgressBar axataProgressBar1;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button BtnTutup;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblVersiSekarang;
        private System.Windows.Forms.Label lblVersiTerbaru;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblInformasi;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblStatusInternet;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblInfoUpdate;
    }
}

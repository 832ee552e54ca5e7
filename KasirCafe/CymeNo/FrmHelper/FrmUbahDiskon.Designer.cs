namespace CymeNo.FrmHelper
{
    partial class FrmUbahDiskon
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUbahDiskon));
            this.LblTitle = new System.Windows.Forms.Label();
            this.TxtDiskonPersen = new AxataModernUI.Controls.AxataTextBoxSeparator();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnSimpan = new System.Windows.Forms.Button();
            this.BtnTutup = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtDiskonRp = new AxataModernUI.Controls.AxataTextBoxSeparator();
            this.label3 = new System.Windows.Forms.Label();
            this.TxtTotal = new AxataModernUI.Controls.AxataTextBoxSeparator();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtHargaJual = new AxataModernUI.Controls.AxataTextBoxSeparator();
            this.label5 = new System.Windows.Forms.Label();
            this.LblNama = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.Font = new System.Drawing.Font("Calibri", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.LblTitle.ForeColor = System.Drawing.Color.White;
            this.LblTitle.Location = new System.Drawing.Point(12, 9);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(103, 19);
            this.LblTitle.TabIndex = 52;
            this.LblTitle.Text = "Ubah Diskon :";
            // 
            // TxtDiskonPersen
            // 
            this.TxtDiskonPersen.AutoEnter = false;
            this.TxtDiskonPersen.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.TxtDiskonPersen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtDiskonPersen.Conversion = AxataModernUI.Controls.EConversion.Normal;
            this.TxtDiskonPersen.EnterFocusColor = System.Drawing.Color.White;
            this.TxtDiskonPersen.FocusSelectAllText = true;
            this.TxtDiskonPersen.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtDiskonPersen.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.TxtDiskonPersen.LeaveFocusColor = System.Drawing.Color.White;
            this.TxtDiskonPersen.LetterOnly = false;
            this.TxtDiskonPersen.Location = new System.Drawing.Point(156, 74);
            this.TxtDiskonPersen.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TxtDiskonPersen.MaxLength = 40;
            this.TxtDiskonPersen.Name = "TxtDiskonPersen";
            this.TxtDiskonPersen.NumericOnly = true;
            this.TxtDiskonPersen.SelectionText = true;
            this.TxtDiskonPersen.Size = new System.Drawing.Size(33, 25);
            this.TxtDiskonPersen.Style = AxataModernUI.Style.AxataColorStyle.Green;
            this.TxtDiskonPersen.StyleManager = null;
            this.TxtDiskonPersen.TabIndex = 53;
            this.TxtDiskonPersen.Text = "0";
            this.TxtDiskonPersen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtDiskonPersen.Theme = AxataModernUI.Style.AxataThemeStyle.Dark;
            this.TxtDiskonPersen.ThousandSeparator = true;
            this.TxtDiskonPersen.UseCostumStyle = true;
            this.TxtDiskonPersen.TextChanged += new System.EventHandler(this.TxtDiskonPersen_TextChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Cancel_32px.png");
            this.imageList1.Images.SetKeyName(1, "Save_32px.png");
            this.imageList1.Images.SetKeyName(2, "Settings_32px.png");
            // 
            // btnSimpan
            // 
            this.btnSimpan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSimpan.FlatAppearance.BorderColor = System.Drawing.Color.DeepSkyBlue;
            this.btnSimpan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSimpan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSimpan.ForeColor = System.Drawing.Color.White;
            this.btnSimpan.ImageList = this.imageList1;
            this.btnSimpan.Location = new System.Drawing.Point(262, 133);
            this.btnSimpan.Name = "btnSimpan";
            this.btnSimpan.Size = new System.Drawing.Size(106, 30);
            this.btnSimpan.TabIndex = 55;
            this.btnSimpan.Text = "OK (F8)";
            this.btnSimpan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSimpan.UseCompatibleTextRendering = true;
            this.btnSimpan.UseVisualStyleBackColor = true;
            this.btnSimpan.Click += new System.EventHandler(this.BtnSimpan_Click);
            // 
            // BtnTutup
            // 
            this.BtnTutup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnTutup.FlatAppearance.BorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnTutup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSkyBlue;
            this.BtnTutup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnTutup.ForeColor = System.Drawing.Color.White;
            this.BtnTutup.ImageList = this.imageList1;
            this.BtnTutup.Location = new System.Drawing.Point(374, 133);
            this.BtnTutup.Name = "BtnTutup";
            this.BtnTutup.Size = new System.Drawing.Size(106, 30);
            this.BtnTutup.TabIndex = 54;
            this.BtnTutup.Text = "Batal (Esc)";
            this.BtnTutup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnTutup.UseCompatibleTextRendering = true;
            this.BtnTutup.UseVisualStyleBackColor = true;
            this.BtnTutup.Click += new System.EventHandler(this.BtnTutup_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(190, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 18);
            this.label2.TabIndex = 52;
            this.label2.Text = "%";
            // 
            // TxtDiskonRp
            // 
            this.TxtDiskonRp.AutoEnter = false;
            this.TxtDiskonRp.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.TxtDiskonRp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtDiskonRp.Conversion = AxataModernUI.Controls.EConversion.Normal;
            this.TxtDiskonRp.EnterFocusColor = System.Drawing.Color.White;
            this.TxtDiskonRp.FocusSelectAllText = true;
            this.TxtDiskonRp.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtDiskonRp.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.TxtDiskonRp.LeaveFocusColor = System.Drawing.Color.White;
            this.TxtDiskonRp.LetterOnly = false;
            this.TxtDiskonRp.Location = new System.Drawing.Point(217, 74);
            this.TxtDiskonRp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TxtDiskonRp.MaxLength = 40;
            this.TxtDiskonRp.Name = "TxtDiskonRp";
            this.TxtDiskonRp.NumericOnly = true;
            this.TxtDiskonRp.SelectionText = true;
            this.TxtDiskonRp.Size = new System.Drawing.Size(119, 25);
            this.TxtDiskonRp.Style = AxataModernUI.Style.AxataColorStyle.Green;
            this.TxtDiskonRp.StyleManager = null;
            this.TxtDiskonRp.TabIndex = 53;
            this.TxtDiskonRp.Text = "0";
            this.TxtDiskonRp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtDiskonRp.Theme = AxataModernUI.Style.AxataThemeStyle.Dark;
            this.TxtDiskonRp.ThousandSeparator = true;
            this.TxtDiskonRp.UseCostumStyle = true;
            this.TxtDiskonRp.TextChanged += new System.EventHandler(this.TxtDiskonRp_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(153, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 18);
            this.label3.TabIndex = 52;
            this.label3.Text = "Diskon";
            // 
            // TxtTotal
            // 
            this.TxtTotal.AutoEnter = false;
            this.TxtTotal.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.TxtTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtTotal.Conversion = AxataModernUI.Controls.EConversion.Normal;
            this.TxtTotal.EnterFocusColor = System.Drawing.Color.White;
            this.TxtTotal.FocusSelectAllText = true;
            this.TxtTotal.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtTotal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.TxtTotal.LeaveFocusColor = System.Drawing.Color.White;
            this.TxtTotal.LetterOnly = false;
            this.TxtTotal.Location = new System.Drawing.Point(359, 74);
            this.TxtTotal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TxtTotal.MaxLength = 40;
            this.TxtTotal.Name = "TxtTotal";
            this.TxtTotal.NumericOnly = true;
            this.TxtTotal.ReadOnly = true;
            this.TxtTotal.SelectionText = true;
            this.TxtTotal.Size = new System.Drawing.Size(119, 25);
            this.TxtTotal.Style = AxataModernUI.Style.AxataColorStyle.Green;
            this.TxtTotal.StyleManager = null;
            this.TxtTotal.TabIndex = 53;
            this.TxtTotal.Text = "0";
            this.TxtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtTotal.Theme = AxataModernUI.Style.AxataThemeStyle.Dark;
            this.TxtTotal.ThousandSeparator = true;
            this.TxtTotal.UseCostumStyle = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(356, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 18);
            this.label4.TabIndex = 52;
            this.label4.Text = "Total";
            // 
            // TxtHargaJual
            // 
            this.TxtHargaJual.AutoEnter = false;
            this.TxtHargaJual.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.TxtHargaJual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtHargaJual.Conversion = AxataModernUI.Controls.EConversion.Normal;
            this.TxtHargaJual.EnterFocusColor = System.Drawing.Color.White;
            this.TxtHargaJual.FocusSelectAllText = true;
            this.TxtHargaJual.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtHargaJual.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.TxtHargaJual.LeaveFocusColor = System.Drawing.Color.White;
            this.TxtHargaJual.LetterOnly = false;
            this.TxtHargaJual.Location = new System.Drawing.Point(12, 74);
            this.TxtHargaJual.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TxtHargaJual.MaxLength = 40;
            this.TxtHargaJual.Name = "TxtHargaJual";
            this.TxtHargaJual.NumericOnly = true;
            this.TxtHargaJual.ReadOnly = true;
            this.TxtHargaJual.SelectionText = true;
            this.TxtHargaJual.Size = new System.Drawing.Size(119, 25);
            this.TxtHargaJual.Style = AxataModernUI.Style.AxataColorStyle.Green;
            this.TxtHargaJual.StyleManager = null;
            this.TxtHargaJual.TabIndex = 53;
            this.TxtHargaJual.Text = "0";
            this.TxtHargaJual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtHargaJual.Theme = AxataModernUI.Style.AxataThemeStyle.Dark;
            this.TxtHargaJual.ThousandSeparator = true;
            this.TxtHargaJual.UseCostumStyle = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(12, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 18);
            this.label5.TabIndex = 52;
            this.label5.Text = "Harga Jual";
            // 
            // LblNama
            // 
            this.LblNama.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.LblNama.ForeColor = System.Drawing.Color.White;
            this.LblNama.Location = new System.Drawing.Point(121, 9);
            this.LblNama.Name = "LblNama";
            this.LblNama.Size = new System.Drawing.Size(357, 19);
            this.LblNama.TabIndex = 52;
            this.LblNama.Text = "Menu A";
            // 
            // FrmUbahDiskon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            this.ClientSize = new System.Drawing.Size(492, 175);
            this.Controls.Add(this.btnSimpan);
            this.Controls.Add(this.BtnTutup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LblNama);
            this.Controls.Add(this.LblTitle);
            this.Controls.Add(this.TxtHargaJual);
            this.Controls.Add(this.TxtTotal);
            this.Controls.Add(this.TxtDiskonRp);
            this.Controls.Add(this.TxtDiskonPersen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(376, 162);
            this.Name = "FrmUbahDiskon";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "KETERANGAN HAPUS DATA";
            this.Load += new System.EventHandler(this.FrmUbahDiskon_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmKeteranganHapus_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblTitle;
        private AxataModernUI.Controls.AxataTextBoxSeparator TxtDiskonPersen;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnSimpan;
        private System.Windows.Forms.Button BtnTutup;
        private System.Windows.Forms.Label label2;
        private AxataModernUI.Controls.AxataTextBoxSeparator TxtDiskonRp;
        private System.Windows.Forms.Label label3;
        private AxataModernUI.Controls.AxataTextBoxSeparator TxtTotal;
        private System.Windows.Forms.Label label4;
        private AxataModernUI.Controls.AxataTextBoxSeparator TxtHargaJual;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label LblNama;
    }
}

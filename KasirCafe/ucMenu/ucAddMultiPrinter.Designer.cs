namespace KasirCafe.ucMenu
{
  partial class ucAddMultiPrinter
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.panel1 = new DezLib.Controls.Panel();
      this.btnHapus = new DezLib.Controls.HopePictureBox();
      this.btnUbah = new DezLib.Controls.HopePictureBox();
      this.cboPrinter = new DezLib.Controls.DungeonComboBox();
      this.imgProduk = new DezLib.Controls.HopePictureBox();
      this.lblKategoriPrinter = new DezLib.Controls.DungeonLabel();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnHapus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnUbah)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imgProduk)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(60, 70, 73);
      this.panel1.Controls.Add(this.btnHapus);
      this.panel1.Controls.Add(this.btnUbah);
      this.panel1.Controls.Add(this.cboPrinter);
      this.panel1.Controls.Add(this.imgProduk);
      this.panel1.Controls.Add(this.lblKategoriPrinter);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.EdgeColor = System.Drawing.Color.FromArgb(60, 70, 73);
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
      this.panel1.Size = new System.Drawing.Size(539, 53);
      this.panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
      this.panel1.TabIndex = 0;
      this.panel1.Text = "panel1";
      // 
      // btnHapus
      // 
      this.btnHapus.BackColor = System.Drawing.Color.Transparent;
      this.btnHapus.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnHapus.Image = global::KasirCafe.Properties.Resources.trash_20_silver;
      this.btnHapus.Location = new System.Drawing.Point(509, 16);
      this.btnHapus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnHapus.Name = "btnHapus";
      this.btnHapus.Size = new System.Drawing.Size(20, 20);
      this.btnHapus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.btnHapus.TabIndex = 105;
      this.btnHapus.TabStop = false;
      this.btnHapus.Click += new System.EventHandler(this.btnHapus_Click);
      // 
      // btnUbah
      // 
      this.btnUbah.BackColor = System.Drawing.Color.Transparent;
      this.btnUbah.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnUbah.Image = global::KasirCafe.Properties.Resources.edit_20_silver;
      this.btnUbah.Location = new System.Drawing.Point(483, 16);
      this.btnUbah.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.btnUbah.Name = "btnUbah";
      this.btnUbah.Size = new System.Drawing.Size(20, 20);
      this.btnUbah.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.btnUbah.TabIndex = 104;
      this.btnUbah.TabStop = false;
      this.btnUbah.Click += new System.EventHandler(this.btnUbah_Click);
      // 
      // cboPrinter
      // 
      this.cboPrinter.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
      this.cboPrinter.ColorA = System.Drawing.Color.FromArgb(246, 132, 85);
      this.cboPrinter.ColorB = System.Drawing.Color.FromArgb(231, 108, 57);
      this.cboPrinter.ColorC = System.Drawing.Color.FromArgb(242, 241, 240);
      this.cboPrinter.ColorD = System.Drawing.Color.FromArgb(253, 252, 252);
      this.cboPrinter.ColorE = System.Drawing.Color.FromArgb(239, 237, 236);
      this.cboPrinter.ColorF = System.Drawing.Color.FromArgb(180, 180, 180);
      this.cboPrinter.ColorG = System.Drawing.Color.FromArgb(119, 119, 118);
      this.cboPrinter.ColorH = System.Drawing.Color.FromArgb(224, 222, 220);
      this.cboPrinter.ColorI = System.Drawing.Color.FromArgb(250, 249, 249);
      this.cboPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
      this.cboPrinter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cboPrinter.DropDownHeight = 100;
      this.cboPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboPrinter.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cboPrinter.ForeColor = System.Drawing.Color.FromArgb(76, 76, 97);
      this.cboPrinter.FormattingEnabled = true;
      this.cboPrinter.HoverSelectionColor = System.Drawing.Color.Empty;
      this.cboPrinter.IntegralHeight = false;
      this.cboPrinter.ItemHeight = 20;
      this.cboPrinter.Location = new System.Drawing.Point(237, 13);
      this.cboPrinter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.cboPrinter.Name = "cboPrinter";
      this.cboPrinter.Size = new System.Drawing.Size(234, 26);
      this.cboPrinter.StartIndex = 0;
      this.cboPrinter.TabIndex = 97;
      this.cboPrinter.SelectedIndexChanged += new System.EventHandler(this.cboPrinter_SelectedIndexChanged);
      // 
      // imgProduk
      // 
      this.imgProduk.BackColor = System.Drawing.Color.Transparent;
      this.imgProduk.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imgProduk.Image = global::KasirCafe.Properties.Resources.print_96;
      this.imgProduk.Location = new System.Drawing.Point(9, 9);
      this.imgProduk.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
      this.imgProduk.Name = "imgProduk";
      this.imgProduk.Size = new System.Drawing.Size(29, 35);
      this.imgProduk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.imgProduk.TabIndex = 103;
      this.imgProduk.TabStop = false;
      // 
      // lblKategoriPrinter
      // 
      this.lblKategoriPrinter.BackColor = System.Drawing.Color.Transparent;
      this.lblKategoriPrinter.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblKategoriPrinter.ForeColor = System.Drawing.Color.White;
      this.lblKategoriPrinter.Location = new System.Drawing.Point(48, 5);
      this.lblKategoriPrinter.Name = "lblKategoriPrinter";
      this.lblKategoriPrinter.Size = new System.Drawing.Size(245, 43);
      this.lblKategoriPrinter.TabIndex = 98;
      this.lblKategoriPrinter.Text = "SETTING PRINTER DAPUR";
      this.lblKategoriPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ucAddMultiPrinter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Name = "ucAddMultiPrinter";
      this.Size = new System.Drawing.Size(539, 53);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnHapus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnUbah)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imgProduk)).EndInit();
      this.ResumeLayout(false);
    }

    private DezLib.Controls.Panel panel1;
    private DezLib.Controls.HopePictureBox imgProduk;
    private DezLib.Controls.DungeonComboBox cboPrinter;
    private DezLib.Controls.DungeonLabel lblKategoriPrinter;
    private DezLib.Controls.HopePictureBox btnHapus;
    private DezLib.Controls.HopePictureBox btnUbah;
  }
}

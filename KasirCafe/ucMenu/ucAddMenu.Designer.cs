namespace KasirCafe.ucMenu
{
    partial class ucAddMenu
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHarga = new DezLib.Controls.DungeonLabel();
            this.lblNama = new DezLib.Controls.DungeonLabel();
            this.imgProduk = new DezLib.Controls.HopePictureBox();
            this.panel1 = new DezLib.Controls.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.imgProduk)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHarga
            // 
            this.lblHarga.BackColor = System.Drawing.Color.Transparent;
            this.lblHarga.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHarga.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblHarga.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHarga.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblHarga.Location = new System.Drawing.Point(5, 132);
            this.lblHarga.Name = "lblHarga";
            this.lblHarga.Size = new System.Drawing.Size(126, 26);
            this.lblHarga.TabIndex = 29;
            this.lblHarga.Text = "Rp 15.000";
            this.lblHarga.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHarga.Click += new System.EventHandler(this.hopePictureBox1_DoubleClick);
            // 
            // lblNama
            // 
            this.lblNama.BackColor = System.Drawing.Color.Transparent;
            this.lblNama.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNama.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNama.ForeColor = System.Drawing.Color.Silver;
            this.lblNama.Location = new System.Drawing.Point(-2, 93);
            this.lblNama.Name = "lblNama";
            this.lblNama.Size = new System.Drawing.Size(136, 42);
            this.lblNama.TabIndex = 28;
            this.lblNama.Text = "Ayam Goreng Crispy Lezat";
            this.lblNama.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNama.Click += new System.EventHandler(this.hopePictureBox1_DoubleClick);
            // 
            // imgProduk
            // 
            this.imgProduk.BackColor = System.Drawing.Color.Transparent;
            this.imgProduk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgProduk.Dock = System.Windows.Forms.DockStyle.Top;
            this.imgProduk.Image = global::KasirCafe.Properties.Resources.GETUK;
            this.imgProduk.Location = new System.Drawing.Point(5, 5);
            this.imgProduk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.imgProduk.Name = "imgProduk";
            this.imgProduk.Size = new System.Drawing.Size(126, 84);
            this.imgProduk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgProduk.TabIndex = 0;
            this.imgProduk.TabStop = false;
            this.imgProduk.Click += new System.EventHandler(this.hopePictureBox1_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(51)))), ((int)(((byte)(63)))));
            this.panel1.Controls.Add(this.imgProduk);
            this.panel1.Controls.Add(this.lblHarga);
            this.panel1.Controls.Add(this.lblNama);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.EdgeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(41)))), ((int)(((byte)(50)))));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(136, 163);
            this.panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.panel1.TabIndex = 32;
            this.panel1.Text = "panel1";
            // 
            // ucAddMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ucAddMenu";
            this.Size = new System.Drawing.Size(136, 163);
            ((System.ComponentModel.ISupportInitialize)(this.imgProduk)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        DezLib.Controls.HopePictureBox imgProduk;
        DezLib.Controls.DungeonLabel lblHarga;
        DezLib.Controls.DungeonLabel lblNama;
        DezLib.Controls.Panel panel1;
    }
}

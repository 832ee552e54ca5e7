namespace KasirCafe.FormHelper
{
    partial class frmEntry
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
            panel1 = new DezLib.Controls.Panel();
            dungeonButtonLeft1 = new DezLib.Controls.DungeonButtonLeft();
            btnTambah = new DezLib.Controls.DungeonButtonLeft();
            dungeonLabel16 = new DezLib.Controls.DungeonLabel();
            hopePictureBox1 = new DezLib.Controls.HopePictureBox();
            btnClose = new DezLib.Controls.HopePictureBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)hopePictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnClose).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            panel1.Controls.Add(dungeonButtonLeft1);
            panel1.Controls.Add(btnTambah);
            panel1.EdgeColor = System.Drawing.Color.FromArgb(32, 41, 50);
            panel1.Location = new System.Drawing.Point(1, 176);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(5);
            panel1.Size = new System.Drawing.Size(278, 49);
            panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // dungeonButtonLeft1
            // 
            dungeonButtonLeft1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            dungeonButtonLeft1.BackColor = System.Drawing.Color.Transparent;
            dungeonButtonLeft1.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            dungeonButtonLeft1.Cursor = System.Windows.Forms.Cursors.Hand;
            dungeonButtonLeft1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dungeonButtonLeft1.Image = Properties.Resources.add_20;
            dungeonButtonLeft1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            dungeonButtonLeft1.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
            dungeonButtonLeft1.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
            dungeonButtonLeft1.Location = new System.Drawing.Point(144, 8);
            dungeonButtonLeft1.Name = "dungeonButtonLeft1";
            dungeonButtonLeft1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            dungeonButtonLeft1.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            dungeonButtonLeft1.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            dungeonButtonLeft1.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
            dungeonButtonLeft1.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
            dungeonButtonLeft1.Size = new System.Drawing.Size(123, 30);
            dungeonButtonLeft1.TabIndex = 48;
            dungeonButtonLeft1.Text = "  Tambah (F5)";
            dungeonButtonLeft1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnTambah
            // 
            btnTambah.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnTambah.BackColor = System.Drawing.Color.Transparent;
            btnTambah.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            btnTambah.Cursor = System.Windows.Forms.Cursors.Hand;
            btnTambah.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnTambah.Image = Properties.Resources.add_20;
            btnTambah.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnTambah.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
            btnTambah.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
            btnTambah.Location = new System.Drawing.Point(15, 8);
            btnTambah.Name = "btnTambah";
            btnTambah.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            btnTambah.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            btnTambah.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            btnTambah.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
            btnTambah.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
            btnTambah.Size = new System.Drawing.Size(123, 30);
            btnTambah.TabIndex = 47;
            btnTambah.Text = "  Tambah (F5)";
            btnTambah.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // dungeonLabel16
            // 
            dungeonLabel16.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dungeonLabel16.AutoEllipsis = true;
            dungeonLabel16.BackColor = System.Drawing.Color.Transparent;
            dungeonLabel16.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dungeonLabel16.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            dungeonLabel16.Location = new System.Drawing.Point(32, 6);
            dungeonLabel16.Name = "dungeonLabel16";
            dungeonLabel16.Size = new System.Drawing.Size(216, 18);
            dungeonLabel16.TabIndex = 43;
            dungeonLabel16.Text = "CARI NAMA PELANGGAN";
            dungeonLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hopePictureBox1
            // 
            hopePictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            hopePictureBox1.Image = Properties.Resources.engineering_20;
            hopePictureBox1.Location = new System.Drawing.Point(6, 4);
            hopePictureBox1.Name = "hopePictureBox1";
            hopePictureBox1.Size = new System.Drawing.Size(20, 20);
            hopePictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            hopePictureBox1.TabIndex = 42;
            hopePictureBox1.TabStop = false;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnClose.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            btnClose.Image = Properties.Resources.close_window_20;
            btnClose.Location = new System.Drawing.Point(254, 4);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(20, 20);
            btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            btnClose.TabIndex = 41;
            btnClose.TabStop = false;
            // 
            // frmEntry
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(280, 226);
            Controls.Add(dungeonLabel16);
            Controls.Add(hopePictureBox1);
            Controls.Add(btnClose);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "frmEntry";
            Text = "frmEntry";
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)hopePictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnClose).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.HopePictureBox btnClose;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft1;
        private DezLib.Controls.DungeonButtonLeft btnTambah;
        private DezLib.Controls.DungeonLabel dungeonLabel16;
    }
}

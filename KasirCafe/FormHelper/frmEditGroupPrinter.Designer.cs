namespace KasirCafe.FormHelper
{
    partial class frmEditGroupPrinter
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
            dungeonLabel17 = new DezLib.Controls.DungeonLabel();
            dungeonLabel18 = new DezLib.Controls.DungeonLabel();
            txtNama = new DezLib.Controls.DungeonTextBox();
            btnSimpan = new DezLib.Controls.DungeonButtonLeft();
            btnBatal = new DezLib.Controls.DungeonButtonLeft();
            hopePictureBox1 = new DezLib.Controls.HopePictureBox();
            btnClose = new DezLib.Controls.HopePictureBox();
            lblJudul = new DezLib.Controls.DungeonLabel();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)hopePictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnClose).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
            panel1.Controls.Add(dungeonLabel17);
            panel1.Controls.Add(dungeonLabel18);
            panel1.Controls.Add(txtNama);
            panel1.Controls.Add(btnSimpan);
            panel1.Controls.Add(btnBatal);
            panel1.EdgeColor = System.Drawing.Color.FromArgb(32, 41, 50);
            panel1.Location = new System.Drawing.Point(-1, 32);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(5);
            panel1.Size = new System.Drawing.Size(540, 148);
            panel1.SmoothingType = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // dungeonLabel17
            // 
            dungeonLabel17.AutoSize = true;
            dungeonLabel17.BackColor = System.Drawing.Color.Transparent;
            dungeonLabel17.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dungeonLabel17.ForeColor = System.Drawing.Color.Silver;
            dungeonLabel17.Location = new System.Drawing.Point(108, 41);
            dungeonLabel17.Name = "dungeonLabel17";
            dungeonLabel17.Size = new System.Drawing.Size(12, 17);
            dungeonLabel17.TabIndex = 38;
            dungeonLabel17.Text = ":";
            // 
            // dungeonLabel18
            // 
            dungeonLabel18.AutoSize = true;
            dungeonLabel18.BackColor = System.Drawing.Color.Transparent;
            dungeonLabel18.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dungeonLabel18.ForeColor = System.Drawing.Color.Silver;
            dungeonLabel18.Location = new System.Drawing.Point(14, 42);
            dungeonLabel18.Name = "dungeonLabel18";
            dungeonLabel18.Size = new System.Drawing.Size(89, 18);
            dungeonLabel18.TabIndex = 37;
            dungeonLabel18.Text = "NAMA GROUP";
            // 
            // txtNama
            // 
            txtNama.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtNama.BackColor = System.Drawing.Color.Transparent;
            txtNama.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            txtNama.EdgeColor = System.Drawing.Color.White;
            txtNama.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtNama.ForeColor = System.Drawing.Color.DimGray;
            txtNama.Location = new System.Drawing.Point(126, 37);
            txtNama.MaxLength = 32767;
            txtNama.Multiline = false;
            txtNama.Name = "txtNama";
            txtNama.NumericOnly = false;
            txtNama.ReadOnly = false;
            txtNama.Size = new System.Drawing.Size(401, 30);
            txtNama.TabIndex = 36;
            txtNama.TextAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            txtNama.UseSystemPasswordChar = false;
            txtNama.KeyDown += txtNama_KeyDown;
            // 
            // btnSimpan
            // 
            btnSimpan.BackColor = System.Drawing.Color.Transparent;
            btnSimpan.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            btnSimpan.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSimpan.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSimpan.Image = Properties.Resources.save_20;
            btnSimpan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSimpan.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
            btnSimpan.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
            btnSimpan.Location = new System.Drawing.Point(126, 87);
            btnSimpan.Name = "btnSimpan";
            btnSimpan.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            btnSimpan.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            btnSimpan.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            btnSimpan.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
            btnSimpan.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
            btnSimpan.Size = new System.Drawing.Size(123, 30);
            btnSimpan.TabIndex = 12;
            btnSimpan.Text = "  Simpan (F5)";
            btnSimpan.TextAlignment = System.Drawing.StringAlignment.Center;
            btnSimpan.Click += btnSimpan_Click;
            // 
            // btnBatal
            // 
            btnBatal.BackColor = System.Drawing.Color.Transparent;
            btnBatal.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
            btnBatal.Cursor = System.Windows.Forms.Cursors.Hand;
            btnBatal.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnBatal.Image = Properties.Resources.open_door_20;
            btnBatal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnBatal.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
            btnBatal.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
            btnBatal.Location = new System.Drawing.Point(255, 87);
            btnBatal.Name = "btnBatal";
            btnBatal.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            btnBatal.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
            btnBatal.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
            btnBatal.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
            btnBatal.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
            btnBatal.Size = new System.Drawing.Size(123, 30);
            btnBatal.TabIndex = 11;
            btnBatal.Text = "  Batal (Esc)";
            btnBatal.TextAlignment = System.Drawing.StringAlignment.Center;
            btnBatal.Click += btnClose_Click;
            // 
            // hopePictureBox1
            // 
            hopePictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            hopePictureBox1.Image = Properties.Resources.sun_lounger_20;
            hopePictureBox1.Location = new System.Drawing.Point(9, 6);
            hopePictureBox1.Name = "hopePictureBox1";
            hopePictureBox1.Size = new System.Drawing.Size(20, 20);
            hopePictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            hopePictureBox1.TabIndex = 39;
            hopePictureBox1.TabStop = false;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnClose.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
            btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            btnClose.Image = Properties.Resources.close_window_20;
            btnClose.Location = new System.Drawing.Point(509, 6);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(20, 20);
            btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            btnClose.TabIndex = 47;
            btnClose.TabStop = false;
            btnClose.Click += btnClose_Click;
            // 
            // lblJudul
            // 
            lblJudul.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblJudul.AutoEllipsis = true;
            lblJudul.BackColor = System.Drawing.Color.Transparent;
            lblJudul.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblJudul.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
            lblJudul.Location = new System.Drawing.Point(35, 8);
            lblJudul.Name = "lblJudul";
            lblJudul.Size = new System.Drawing.Size(468, 18);
            lblJudul.TabIndex = 49;
            lblJudul.Text = "GROUP PRINTER";
            lblJudul.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmEditGroupPrinter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(538, 180);
            Controls.Add(lblJudul);
            Controls.Add(btnClose);
            Controls.Add(hopePictureBox1);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;
            Name = "frmEditGroupPrinter";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "frmEditGroupPrinter";
            KeyDown += frmEditGroupPrinter_KeyDown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)hopePictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnClose).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.DungeonLabel dungeonLabel17;
        private DezLib.Controls.DungeonLabel dungeonLabel18;
        private DezLib.Controls.DungeonTextBox txtNama;
        private DezLib.Controls.DungeonButtonLeft btnSimpan;
        private DezLib.Controls.DungeonButtonLeft btnBatal;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.HopePictureBox btnClose;
        private DezLib.Controls.DungeonLabel lblJudul;
    }
}

/*
 * Borderless dialog that plays a notification sound when it is created and offers three order
 * actions plus a close icon. Each handler returns a different DialogResult (Yes, OK, Abort,
 * Cancel) for the caller to branch on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Media;
using System.Windows.Forms;
using KasirCafe.Properties;

namespace KasirCafe.FormHelper;

public class frmPesan : Form
{
	private DezLib.Controls.Panel panel1;

	private DezLib.Controls.HopePictureBox btnClose;

	private DezLib.Controls.DungeonLabel dungeonLabel2;

	private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft5;

	private DezLib.Controls.HopePictureBox hopePictureBox1;

	private DezLib.Controls.DungeonLabel dungeonLabel16;

	private DezLib.Controls.HopePictureBox hopePictureBox2;

	private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft1;

	private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft2;

	private IContainer components = null;

	public frmPesan()
	{
		InitializeComponent();
		// The sound plays during construction, before the form is shown.
		PlayNotificationSound();
	}

	private static void PlayNotificationSound()
	{
		using SoundPlayer soundPlayer = new SoundPlayer(Resources.windows_11_notify);
		// Play starts the sound and returns without waiting for it to finish.
		soundPlayer.Play();
	}

	private void btnClose_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	private void dungeonButtonLeft1_Click(object sender, EventArgs e)
	{
		// There is no Close call here. Assigning DialogResult on a form shown with ShowDialog is
		// enough to end the dialog.
		DialogResult = DialogResult.Yes;
	}

	private void dungeonButtonLeft5_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
	}

	private void dungeonButtonLeft2_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Abort;
	}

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
		this.dungeonButtonLeft2 = new DezLib.Controls.DungeonButtonLeft();
		this.hopePictureBox2 = new DezLib.Controls.HopePictureBox();
		this.dungeonButtonLeft1 = new DezLib.Controls.DungeonButtonLeft();
		this.dungeonButtonLeft5 = new DezLib.Controls.DungeonButtonLeft();
		this.dungeonLabel2 = new DezLib.Controls.DungeonLabel();
		this.dungeonLabel16 = new DezLib.Controls.DungeonLabel();
		this.hopePictureBox1 = new DezLib.Controls.HopePictureBox();
		this.btnClose = new DezLib.Controls.HopePictureBox();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.hopePictureBox2).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.hopePictureBox1).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.btnClose).BeginInit();
		base.SuspendLayout();
		this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.panel1.BackColor = System.Drawing.Color.FromArgb(39, 51, 63);
		this.panel1.Controls.Add(this.dungeonButtonLeft2);
		this.panel1.Controls.Add(this.hopePictureBox2);
		this.panel1.Controls.Add(this.dungeonButtonLeft1);
		this.panel1.Controls.Add(this.dungeonButtonLeft5);
		this.panel1.Controls.Add(this.dungeonLabel2);
		this.panel1.EdgeColor = System.Drawing.Color.FromArgb(32, 41, 50);
		this.panel1.Location = new System.Drawing.Point(-1, 31);
		this.panel1.Name = "panel1";
		this.panel1.Padding = new System.Windows.Forms.Padding(5);
		this.panel1.Size = new System.Drawing.Size(472, 181);
		this.panel1.SmoothingType = SmoothingMode.HighQuality;
		this.panel1.TabIndex = 0;
		this.panel1.Text = "panel1";
		this.dungeonButtonLeft2.BackColor = System.Drawing.Color.Transparent;
		this.dungeonButtonLeft2.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
		this.dungeonButtonLeft2.Cursor = Cursors.Hand;
		this.dungeonButtonLeft2.Font = new System.Drawing.Font("Trebuchet MS", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.dungeonButtonLeft2.Image = Resources.yandex_money_20;
		this.dungeonButtonLeft2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.dungeonButtonLeft2.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
		this.dungeonButtonLeft2.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
		this.dungeonButtonLeft2.Location = new System.Drawing.Point(305, 95);
		this.dungeonButtonLeft2.Name = "dungeonButtonLeft2";
		this.dungeonButtonLeft2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this.dungeonButtonLeft2.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
		this.dungeonButtonLeft2.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
		this.dungeonButtonLeft2.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
		this.dungeonButtonLeft2.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
		this.dungeonButtonLeft2.Size = new System.Drawing.Size(125, 62);
		this.dungeonButtonLeft2.TabIndex = 105;
		this.dungeonButtonLeft2.Text = "Bayar Pesanan";
		this.dungeonButtonLeft2.TextAlignment = System.Drawing.StringAlignment.Center;
		this.dungeonButtonLeft2.Click += new System.EventHandler(dungeonButtonLeft2_Click);
		this.hopePictureBox2.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
		this.hopePictureBox2.Image = Resources.ask_question_96;
		this.hopePictureBox2.Location = new System.Drawing.Point(18, 20);
		this.hopePictureBox2.Name = "hopePictureBox2";
		this.hopePictureBox2.Size = new System.Drawing.Size(48, 48);
		this.hopePictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
		this.hopePictureBox2.TabIndex = 50;
		this.hopePictureBox2.TabStop = false;
		this.dungeonButtonLeft1.BackColor = System.Drawing.Color.Transparent;
		this.dungeonButtonLeft1.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
		this.dungeonButtonLeft1.Cursor = Cursors.Hand;
		this.dungeonButtonLeft1.Font = new System.Drawing.Font("Trebuchet MS", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.dungeonButtonLeft1.Image = Resources.new_copy_20;
		this.dungeonButtonLeft1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.dungeonButtonLeft1.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
		this.dungeonButtonLeft1.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
		this.dungeonButtonLeft1.Location = new System.Drawing.Point(43, 95);
		this.dungeonButtonLeft1.Name = "dungeonButtonLeft1";
		this.dungeonButtonLeft1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this.dungeonButtonLeft1.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
		this.dungeonButtonLeft1.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
		this.dungeonButtonLeft1.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
		this.dungeonButtonLeft1.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
		this.dungeonButtonLeft1.Size = new System.Drawing.Size(125, 62);
		this.dungeonButtonLeft1.TabIndex = 104;
		this.dungeonButtonLeft1.Text = "Pesanan Baru";
		this.dungeonButtonLeft1.TextAlignment = System.Drawing.StringAlignment.Center;
		this.dungeonButtonLeft1.Click += new System.EventHandler(dungeonButtonLeft1_Click);
		this.dungeonButtonLeft5.BackColor = System.Drawing.Color.Transparent;
		this.dungeonButtonLeft5.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
		this.dungeonButtonLeft5.Cursor = Cursors.Hand;
		this.dungeonButtonLeft5.Font = new System.Drawing.Font("Trebuchet MS", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.dungeonButtonLeft5.Image = Resources.edit_20;
		this.dungeonButtonLeft5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.dungeonButtonLeft5.InactiveColorA = System.Drawing.Color.FromArgb(253, 252, 252);
		this.dungeonButtonLeft5.InactiveColorB = System.Drawing.Color.FromArgb(239, 237, 236);
		this.dungeonButtonLeft5.Location = new System.Drawing.Point(174, 95);
		this.dungeonButtonLeft5.Name = "dungeonButtonLeft5";
		this.dungeonButtonLeft5.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
		this.dungeonButtonLeft5.PressedColorA = System.Drawing.Color.FromArgb(246, 132, 85);
		this.dungeonButtonLeft5.PressedColorB = System.Drawing.Color.FromArgb(231, 108, 57);
		this.dungeonButtonLeft5.PressedContourColorA = System.Drawing.Color.FromArgb(167, 167, 167);
		this.dungeonButtonLeft5.PressedContourColorB = System.Drawing.Color.FromArgb(167, 167, 167);
		this.dungeonButtonLeft5.Size = new System.Drawing.Size(125, 62);
		this.dungeonButtonLeft5.TabIndex = 58;
		this.dungeonButtonLeft5.Text = "Ubah Pesanan";
		this.dungeonButtonLeft5.TextAlignment = System.Drawing.StringAlignment.Center;
		this.dungeonButtonLeft5.Click += new System.EventHandler(dungeonButtonLeft5_Click);
		this.dungeonLabel2.AutoSize = true;
		this.dungeonLabel2.BackColor = System.Drawing.Color.Transparent;
		this.dungeonLabel2.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.dungeonLabel2.ForeColor = System.Drawing.Color.Silver;
		this.dungeonLabel2.Location = new System.Drawing.Point(88, 21);
		this.dungeonLabel2.Name = "dungeonLabel2";
		this.dungeonLabel2.Size = new System.Drawing.Size(331, 36);
		this.dungeonLabel2.TabIndex = 103;
		this.dungeonLabel2.Text = "SILAHKAN PILIH OPSI PESANAN DI BAWAH INI UNTUK \r\nMELANJUTKAN !";
		this.dungeonLabel16.AutoEllipsis = true;
		this.dungeonLabel16.BackColor = System.Drawing.Color.Transparent;
		this.dungeonLabel16.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.dungeonLabel16.ForeColor = System.Drawing.Color.FromArgb(76, 76, 76);
		this.dungeonLabel16.Location = new System.Drawing.Point(10, 7);
		this.dungeonLabel16.Name = "dungeonLabel16";
		this.dungeonLabel16.Size = new System.Drawing.Size(366, 18);
		this.dungeonLabel16.TabIndex = 49;
		this.dungeonLabel16.Text = "OPSI PESANAN";
		this.dungeonLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.hopePictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
		this.hopePictureBox1.Image = Resources.high_priority_20;
		this.hopePictureBox1.Location = new System.Drawing.Point(8, 6);
		this.hopePictureBox1.Name = "hopePictureBox1";
		this.hopePictureBox1.Size = new System.Drawing.Size(20, 20);
		this.hopePictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
		this.hopePictureBox1.TabIndex = 48;
		this.hopePictureBox1.TabStop = false;
		this.hopePictureBox1.Visible = false;
		this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.btnClose.BackColor = System.Drawing.Color.FromArgb(192, 196, 204);
		this.btnClose.Cursor = Cursors.Hand;
		this.btnClose.Image = Resources.close_window_20;
		this.btnClose.Location = new System.Drawing.Point(442, 6);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new System.Drawing.Size(20, 20);
		this.btnClose.SizeMode = PictureBoxSizeMode.AutoSize;
		this.btnClose.TabIndex = 47;
		this.btnClose.TabStop = false;
		this.btnClose.Click += new System.EventHandler(btnClose_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 18f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(470, 212);
		base.Controls.Add(this.dungeonLabel16);
		base.Controls.Add(this.hopePictureBox1);
		base.Controls.Add(this.btnClose);
		base.Controls.Add(this.panel1);
		this.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		base.Name = "frmPesan";
		base.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "frmPesan";
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.hopePictureBox2).EndInit();
		((System.ComponentModel.ISupportInitialize)this.hopePictureBox1).EndInit();
		((System.ComponentModel.ISupportInitialize)this.btnClose).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}

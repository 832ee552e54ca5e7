/*
 * Lays out a borderless payment dialog: a date picker, an HH:mm time picker, a numeric-only cash
 * box, nine preset-amount buttons, and save and cancel buttons on one dark panel. An icon, a title
 * label and a close icon sit above the panel. The constructor builds every control through
 * InitializeComponent, and the form keeps no other state. Only the close icon gets a click handler
 * here.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace KasirCafe.FormHelper
{
    public class frmPesanan : Form
    {
        #region VAR
        /// <summary>
        /// Anchored to all four edges, so it resizes with the form; the title-strip controls are
        /// added to the form itself, not to this panel.
        /// </summary>
        private DezLib.Controls.Panel panel1;
        private DezLib.Controls.HopePictureBox btnClose;
        /// <summary>
        /// The nine preset buttons sit in a three-column grid at x 13, 121 and 229 and y 196, 232
        /// and 268; reading left to right, top to bottom, their labels rise from Rp 5.000 to Rp
        /// 100.000.
        /// </summary>
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft8;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft9;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft10;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft4;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft6;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft7;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft3;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft2;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft1;
        private DezLib.Controls.DungeonLabel dungeonLabel11;
        private DezLib.Controls.DungeonLabel dungeonLabel4;
        /// <summary>
        /// Set to NumericOnly with a starting text of "0", so it opens showing 0 rather than empty.
        /// </summary>
        private DezLib.Controls.DungeonTextBox dungeonTextBox5;
        private DezLib.Controls.DungeonLabel dungeonLabel1;
        private DezLib.Controls.DungeonLabel dungeonLabel2;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private DezLib.Controls.DungeonButtonLeft btnBatal;
        private DezLib.Controls.DungeonButtonLeft dungeonButtonLeft5;
        private DezLib.Controls.HopePictureBox hopePictureBox1;
        private DezLib.Controls.DungeonLabel dungeonLabel16;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region INIT
        public frmPesanan()
        {
            // Every control field stays null until this call creates it.
            InitializeComponent();
        }
        #endregion

        #region EVENT CONTROL
        /// <summary>
        /// FormBorderStyle is None, so there is no system close box. This handler, wired to the
        /// title strip icon, is the only close path set up in this form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is never assigned beyond its null initialiser, so the null check is what
            // keeps Dispose from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always call the base so the child controls and the window handle are released,
            // whether or not components exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel starts at y 31, leaving a 31 px strip above it for the icon, the title label
        /// and the close icon.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPesanan));
            panel1 = new DezLib.Controls.Panel();
            dungeonLabel1 = new DezLib.Controls.DungeonLabel();
            dungeonLabel2 = new DezLib.Controls.DungeonLabel();
            dateTimePicker2 = new DateTimePicker();
            dateTimePicker1 = new DateTimePicker();
            dungeonLabel11 = new DezLib.Controls.DungeonLabel();
            dungeonLabel4 = new DezLib.Controls.DungeonLabel();
            dungeonTextBox5 = new DezLib.Controls.DungeonTextBox();
            dungeonButtonLeft8 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft9 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft10 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft4 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft6 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft7 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft3 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft2 = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft1 = new DezLib.Controls.DungeonButtonLeft();
            btnClose = new DezLib.Controls.HopePictureBox();
            btnBatal = new DezLib.Controls.DungeonButtonLeft();
            dungeonButtonLeft5 = new DezLib.Controls.DungeonButtonLeft();
            hopePictureBox1 = new DezLib.Controls.HopePictureBox();
            dungeonLabel16 = new DezLib.Controls.DungeonLabel();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnClose).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hopePictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BackColor = Color.FromArgb(39, 51, 63);
            panel1.Controls.Add(btnBatal);
            panel1.Controls.Add(dungeonButtonLeft5);
            panel1.Controls.Add(dungeonLabel1);
            panel1.Controls.Add(dungeonLabel2);
            panel1.Controls.Add(dateTimePicker2);
            panel1.Controls.Add(dateTimePicker1);
            panel1.Controls.Add(dungeonLabel11);
            panel1.Controls.Add(dungeonLabel4);
            panel1.Controls.Add(dungeonTextBox5);
            panel1.Controls.Add(dungeonButtonLeft8);
            panel1.Controls.Add(dungeonButtonLeft9);
            panel1.Controls.Add(dungeonButtonLeft10);
            panel1.Controls.Add(dungeonButtonLeft4);
            panel1.Controls.Add(dungeonButtonLeft6);
            panel1.Controls.Add(dungeonButtonLeft7);
            panel1.Controls.Add(dungeonButtonLeft3);
            panel1.Controls.Add(dungeonButtonLeft2);
            panel1.Controls.Add(dungeonButtonLeft1);
            panel1.EdgeColor = Color.FromArgb(32, 41, 50);
            panel1.Location = new Point(-1, 31);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(5);
            panel1.Size = new Size(346, 391);
            panel1.SmoothingType = SmoothingMode.HighQuality;
            panel1.TabIndex = 0;
            panel1.Text = "panel1";
            // 
            // dungeonLabel1
            // 
            dungeonLabel1.AutoSize = true;
            dungeonLabel1.BackColor = Color.Transparent;
            dungeonLabel1.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonLabel1.ForeColor = Color.Silver;
            dungeonLabel1.Location = new Point(121, 34);
            dungeonLabel1.Name = "dungeonLabel1";
            dungeonLabel1.Size = new Size(13, 18);
            dungeonLabel1.TabIndex = 104;
            dungeonLabel1.Text = ":";
            // 
            // dungeonLabel2
            // 
            dungeonLabel2.AutoSize = true;
            dungeonLabel2.BackColor = Color.Transparent;
            dungeonLabel2.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonLabel2.ForeColor = Color.Silver;
            dungeonLabel2.Location = new Point(24, 34);
            dungeonLabel2.Name = "dungeonLabel2";
            dungeonLabel2.Size = new Size(65, 18);
            dungeonLabel2.TabIndex = 103;
            dungeonLabel2.Text = "TANGGAL";
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.CustomFormat = "HH:mm";
            dateTimePicker2.Format = DateTimePickerFormat.Custom;
            dateTimePicker2.Location = new Point(255, 32);
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.ShowUpDown = true;
            dateTimePicker2.Size = new Size(60, 23);
            dateTimePicker2.TabIndex = 102;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CalendarTitleBackColor = Color.FromArgb(231, 108, 57);
            dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new Point(139, 32);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(110, 23);
            dateTimePicker1.TabIndex = 101;
            // 
            // dungeonLabel11
            // 
            dungeonLabel11.AutoSize = true;
            dungeonLabel11.BackColor = Color.Transparent;
            dungeonLabel11.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonLabel11.ForeColor = Color.Silver;
            dungeonLabel11.Location = new Point(121, 66);
            dungeonLabel11.Name = "dungeonLabel11";
            dungeonLabel11.Size = new Size(13, 18);
            dungeonLabel11.TabIndex = 100;
            dungeonLabel11.Text = ":";
            // 
            // dungeonLabel4
            // 
            dungeonLabel4.AutoSize = true;
            dungeonLabel4.BackColor = Color.Transparent;
            dungeonLabel4.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonLabel4.ForeColor = Color.Silver;
            dungeonLabel4.Location = new Point(24, 66);
            dungeonLabel4.Name = "dungeonLabel4";
            dungeonLabel4.Size = new Size(46, 18);
            dungeonLabel4.TabIndex = 99;
            dungeonLabel4.Text = "TUNAI";
            // 
            // dungeonTextBox5
            // 
            dungeonTextBox5.BackColor = Color.Transparent;
            dungeonTextBox5.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonTextBox5.EdgeColor = Color.White;
            dungeonTextBox5.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonTextBox5.ForeColor = Color.DimGray;
            dungeonTextBox5.Location = new Point(139, 61);
            dungeonTextBox5.MaxLength = 32767;
            dungeonTextBox5.Multiline = false;
            dungeonTextBox5.Name = "dungeonTextBox5";
            dungeonTextBox5.NumericOnly = true;
            dungeonTextBox5.ReadOnly = false;
            dungeonTextBox5.Size = new Size(176, 29);
            dungeonTextBox5.TabIndex = 98;
            dungeonTextBox5.Text = "0";
            dungeonTextBox5.TextAlignment = HorizontalAlignment.Right;
            dungeonTextBox5.UseSystemPasswordChar = false;
            // 
            // dungeonButtonLeft8
            // 
            dungeonButtonLeft8.BackColor = Color.Transparent;
            dungeonButtonLeft8.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft8.Cursor = Cursors.Hand;
            dungeonButtonLeft8.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft8.Image = (Image)resources.GetObject("dungeonButtonLeft8.Image");
            dungeonButtonLeft8.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft8.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft8.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft8.Location = new Point(229, 268);
            dungeonButtonLeft8.Name = "dungeonButtonLeft8";
            dungeonButtonLeft8.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft8.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft8.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft8.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft8.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft8.Size = new Size(102, 30);
            dungeonButtonLeft8.TabIndex = 97;
            dungeonButtonLeft8.Text = "      Rp 100.000";
            dungeonButtonLeft8.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft9
            // 
            dungeonButtonLeft9.BackColor = Color.Transparent;
            dungeonButtonLeft9.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft9.Cursor = Cursors.Hand;
            dungeonButtonLeft9.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft9.Image = (Image)resources.GetObject("dungeonButtonLeft9.Image");
            dungeonButtonLeft9.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft9.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft9.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft9.Location = new Point(121, 268);
            dungeonButtonLeft9.Name = "dungeonButtonLeft9";
            dungeonButtonLeft9.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft9.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft9.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft9.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft9.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft9.Size = new Size(102, 30);
            dungeonButtonLeft9.TabIndex = 96;
            dungeonButtonLeft9.Text = "      Rp 75.000";
            dungeonButtonLeft9.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft10
            // 
            dungeonButtonLeft10.BackColor = Color.Transparent;
            dungeonButtonLeft10.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft10.Cursor = Cursors.Hand;
            dungeonButtonLeft10.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft10.Image = (Image)resources.GetObject("dungeonButtonLeft10.Image");
            dungeonButtonLeft10.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft10.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft10.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft10.Location = new Point(13, 268);
            dungeonButtonLeft10.Name = "dungeonButtonLeft10";
            dungeonButtonLeft10.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft10.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft10.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft10.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft10.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft10.Size = new Size(102, 30);
            dungeonButtonLeft10.TabIndex = 95;
            dungeonButtonLeft10.Text = "      Rp 50.000";
            dungeonButtonLeft10.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft4
            // 
            dungeonButtonLeft4.BackColor = Color.Transparent;
            dungeonButtonLeft4.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft4.Cursor = Cursors.Hand;
            dungeonButtonLeft4.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft4.Image = (Image)resources.GetObject("dungeonButtonLeft4.Image");
            dungeonButtonLeft4.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft4.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft4.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft4.Location = new Point(229, 232);
            dungeonButtonLeft4.Name = "dungeonButtonLeft4";
            dungeonButtonLeft4.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft4.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft4.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft4.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft4.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft4.Size = new Size(102, 30);
            dungeonButtonLeft4.TabIndex = 94;
            dungeonButtonLeft4.Text = "      Rp 30.000";
            dungeonButtonLeft4.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft6
            // 
            dungeonButtonLeft6.BackColor = Color.Transparent;
            dungeonButtonLeft6.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft6.Cursor = Cursors.Hand;
            dungeonButtonLeft6.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft6.Image = (Image)resources.GetObject("dungeonButtonLeft6.Image");
            dungeonButtonLeft6.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft6.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft6.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft6.Location = new Point(121, 232);
            dungeonButtonLeft6.Name = "dungeonButtonLeft6";
            dungeonButtonLeft6.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft6.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft6.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft6.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft6.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft6.Size = new Size(102, 30);
            dungeonButtonLeft6.TabIndex = 93;
            dungeonButtonLeft6.Text = "      Rp 25.000";
            dungeonButtonLeft6.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft7
            // 
            dungeonButtonLeft7.BackColor = Color.Transparent;
            dungeonButtonLeft7.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft7.Cursor = Cursors.Hand;
            dungeonButtonLeft7.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft7.Image = (Image)resources.GetObject("dungeonButtonLeft7.Image");
            dungeonButtonLeft7.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft7.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft7.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft7.Location = new Point(13, 232);
            dungeonButtonLeft7.Name = "dungeonButtonLeft7";
            dungeonButtonLeft7.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft7.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft7.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft7.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft7.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft7.Size = new Size(102, 30);
            dungeonButtonLeft7.TabIndex = 92;
            dungeonButtonLeft7.Text = "      Rp 20.000";
            dungeonButtonLeft7.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft3
            // 
            dungeonButtonLeft3.BackColor = Color.Transparent;
            dungeonButtonLeft3.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft3.Cursor = Cursors.Hand;
            dungeonButtonLeft3.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft3.Image = (Image)resources.GetObject("dungeonButtonLeft3.Image");
            dungeonButtonLeft3.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft3.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft3.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft3.Location = new Point(229, 196);
            dungeonButtonLeft3.Name = "dungeonButtonLeft3";
            dungeonButtonLeft3.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft3.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft3.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft3.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft3.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft3.Size = new Size(102, 30);
            dungeonButtonLeft3.TabIndex = 91;
            dungeonButtonLeft3.Text = "      Rp 15.000";
            dungeonButtonLeft3.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft2
            // 
            dungeonButtonLeft2.BackColor = Color.Transparent;
            dungeonButtonLeft2.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft2.Cursor = Cursors.Hand;
            dungeonButtonLeft2.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft2.Image = (Image)resources.GetObject("dungeonButtonLeft2.Image");
            dungeonButtonLeft2.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft2.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft2.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft2.Location = new Point(121, 196);
            dungeonButtonLeft2.Name = "dungeonButtonLeft2";
            dungeonButtonLeft2.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft2.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft2.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft2.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft2.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft2.Size = new Size(102, 30);
            dungeonButtonLeft2.TabIndex = 90;
            dungeonButtonLeft2.Text = "      Rp 10.000";
            dungeonButtonLeft2.TextAlignment = StringAlignment.Near;
            // 
            // dungeonButtonLeft1
            // 
            dungeonButtonLeft1.BackColor = Color.Transparent;
            dungeonButtonLeft1.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft1.Cursor = Cursors.Hand;
            dungeonButtonLeft1.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft1.Image = (Image)resources.GetObject("dungeonButtonLeft1.Image");
            dungeonButtonLeft1.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft1.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft1.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft1.Location = new Point(13, 196);
            dungeonButtonLeft1.Name = "dungeonButtonLeft1";
            dungeonButtonLeft1.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft1.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft1.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft1.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft1.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft1.Size = new Size(102, 30);
            dungeonButtonLeft1.TabIndex = 89;
            dungeonButtonLeft1.Text = "      Rp 5.000";
            dungeonButtonLeft1.TextAlignment = StringAlignment.Near;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.BackColor = Color.FromArgb(192, 196, 204);
            btnClose.Cursor = Cursors.Hand;
            btnClose.Image = Properties.Resources.close_window_20;
            btnClose.Location = new Point(316, 6);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(20, 20);
            btnClose.SizeMode = PictureBoxSizeMode.AutoSize;
            btnClose.TabIndex = 47;
            btnClose.TabStop = false;
            btnClose.Click += btnClose_Click;
            // 
            // btnBatal
            // 
            btnBatal.BackColor = Color.Transparent;
            btnBatal.BorderColor = Color.FromArgb(180, 180, 180);
            btnBatal.Cursor = Cursors.Hand;
            btnBatal.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBatal.Image = Properties.Resources.open_door_20;
            btnBatal.ImageAlign = ContentAlignment.MiddleLeft;
            btnBatal.InactiveColorA = Color.FromArgb(253, 252, 252);
            btnBatal.InactiveColorB = Color.FromArgb(239, 237, 236);
            btnBatal.Location = new Point(166, 331);
            btnBatal.Name = "btnBatal";
            btnBatal.Padding = new Padding(3, 0, 0, 0);
            btnBatal.PressedColorA = Color.FromArgb(246, 132, 85);
            btnBatal.PressedColorB = Color.FromArgb(231, 108, 57);
            btnBatal.PressedContourColorA = Color.FromArgb(167, 167, 167);
            btnBatal.PressedContourColorB = Color.FromArgb(167, 167, 167);
            btnBatal.Size = new Size(115, 37);
            btnBatal.TabIndex = 59;
            btnBatal.Text = "  Batal (Esc)";
            btnBatal.TextAlignment = StringAlignment.Center;
            // 
            // dungeonButtonLeft5
            // 
            dungeonButtonLeft5.BackColor = Color.Transparent;
            dungeonButtonLeft5.BorderColor = Color.FromArgb(180, 180, 180);
            dungeonButtonLeft5.Cursor = Cursors.Hand;
            dungeonButtonLeft5.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonButtonLeft5.Image = Properties.Resources.save_20;
            dungeonButtonLeft5.ImageAlign = ContentAlignment.MiddleLeft;
            dungeonButtonLeft5.InactiveColorA = Color.FromArgb(253, 252, 252);
            dungeonButtonLeft5.InactiveColorB = Color.FromArgb(239, 237, 236);
            dungeonButtonLeft5.Location = new Point(63, 331);
            dungeonButtonLeft5.Name = "dungeonButtonLeft5";
            dungeonButtonLeft5.Padding = new Padding(3, 0, 0, 0);
            dungeonButtonLeft5.PressedColorA = Color.FromArgb(246, 132, 85);
            dungeonButtonLeft5.PressedColorB = Color.FromArgb(231, 108, 57);
            dungeonButtonLeft5.PressedContourColorA = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft5.PressedContourColorB = Color.FromArgb(167, 167, 167);
            dungeonButtonLeft5.Size = new Size(97, 37);
            dungeonButtonLeft5.TabIndex = 58;
            dungeonButtonLeft5.Text = "      SIMPAN";
            dungeonButtonLeft5.TextAlignment = StringAlignment.Near;
            // 
            // hopePictureBox1
            // 
            hopePictureBox1.BackColor = Color.FromArgb(192, 196, 204);
            hopePictureBox1.Image = Properties.Resources.folder_bills_20;
            hopePictureBox1.Location = new Point(8, 6);
            hopePictureBox1.Name = "hopePictureBox1";
            hopePictureBox1.Size = new Size(20, 20);
            hopePictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            hopePictureBox1.TabIndex = 48;
            hopePictureBox1.TabStop = false;
            // 
            // dungeonLabel16
            // 
            dungeonLabel16.AutoEllipsis = true;
            dungeonLabel16.BackColor = Color.Transparent;
            dungeonLabel16.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dungeonLabel16.ForeColor = Color.FromArgb(76, 76, 76);
            dungeonLabel16.Location = new Point(34, 7);
            dungeonLabel16.Name = "dungeonLabel16";
            dungeonLabel16.Size = new Size(280, 18);
            dungeonLabel16.TabIndex = 49;
            dungeonLabel16.Text = "PEMBAYARAN";
            dungeonLabel16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmPesanan
            // 
            AutoScaleDimensions = new SizeF(7F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(344, 422);
            Controls.Add(dungeonLabel16);
            Controls.Add(hopePictureBox1);
            Controls.Add(btnClose);
            Controls.Add(panel1);
            Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 4, 3, 4);
            Name = "frmPesanan";
            Text = "frmPesanan";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btnClose).EndInit();
            ((System.ComponentModel.ISupportInitialize)hopePictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}

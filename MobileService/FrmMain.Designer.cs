namespace MobileService
{
    partial class FrmMain
    {
        // The form's layout (the designer file was not in the code): the controls FrmMain.cs declares and
        // the events the pieces handle.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnMinimize = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblMsgVersi = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbAuto = new System.Windows.Forms.CheckBox();
            this.lbstatus = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnPengaturan = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblIdCloud = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnUpdate = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbAktivasi = new System.Windows.Forms.Label();
            this.lblInfoBaru = new System.Windows.Forms.Label();

            this.label1.Text = "Mobile Service";
            this.label1.Location = new System.Drawing.Point(60, 10);
            this.label1.AutoSize = true;
            this.pictureBox1.Location = new System.Drawing.Point(10, 8);
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.label2.Location = new System.Drawing.Point(60, 30);
            this.label2.AutoSize = true;
            this.btnClose.Location = new System.Drawing.Point(390, 5);
            this.btnClose.Size = new System.Drawing.Size(24, 24);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnMinimize.Location = new System.Drawing.Point(362, 5);
            this.btnMinimize.Size = new System.Drawing.Size(24, 24);
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            this.label3.Text = "ID Cloud";
            this.label3.Location = new System.Drawing.Point(20, 70);
            this.label3.AutoSize = true;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            this.lblIdCloud.Text = "000 000 000";
            this.lblIdCloud.Location = new System.Drawing.Point(130, 70);
            this.lblIdCloud.AutoSize = true;
            this.label4.Text = "Status";
            this.label4.Location = new System.Drawing.Point(20, 95);
            this.label4.AutoSize = true;
            this.lbstatus.Text = "Terputus";
            this.lbstatus.Location = new System.Drawing.Point(130, 95);
            this.lbstatus.AutoSize = true;
            this.lbstatus.TextChanged += new System.EventHandler(this.lbstatus_TextChanged);
            this.label5.Text = "Aktivasi";
            this.label5.Location = new System.Drawing.Point(20, 120);
            this.label5.AutoSize = true;
            this.lbAktivasi.Text = "-";
            this.lbAktivasi.Location = new System.Drawing.Point(130, 120);
            this.lbAktivasi.AutoSize = true;
            this.label9.Text = "Versi";
            this.label9.Location = new System.Drawing.Point(20, 145);
            this.label9.AutoSize = true;
            this.lblMsgVersi.Location = new System.Drawing.Point(130, 145);
            this.lblMsgVersi.AutoSize = true;
            this.lblInfoBaru.Text = "(terbaru)";
            this.lblInfoBaru.Location = new System.Drawing.Point(200, 145);
            this.lblInfoBaru.AutoSize = true;
            this.label7.Text = "Jalankan otomatis";
            this.label7.Location = new System.Drawing.Point(20, 170);
            this.label7.AutoSize = true;
            this.cbAuto.Location = new System.Drawing.Point(130, 168);
            this.cbAuto.AutoSize = true;
            this.cbAuto.CheckedChanged += new System.EventHandler(this.cbAuto_CheckedChanged);
            this.label6.Location = new System.Drawing.Point(20, 195);
            this.label6.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 300);
            this.label12.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(220, 300);
            this.label13.AutoSize = true;
            this.listBox1.Location = new System.Drawing.Point(20, 215);
            this.listBox1.Size = new System.Drawing.Size(380, 80);
            this.btnStart.Text = "Start";
            this.btnStart.Location = new System.Drawing.Point(300, 65);
            this.btnStart.Size = new System.Drawing.Size(100, 30);
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnPengaturan.Text = "Pengaturan";
            this.btnPengaturan.Location = new System.Drawing.Point(300, 100);
            this.btnPengaturan.Size = new System.Drawing.Size(100, 30);
            this.btnPengaturan.Click += new System.EventHandler(this.btnPengaturan_Click);
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Location = new System.Drawing.Point(300, 135);
            this.btnUpdate.Size = new System.Drawing.Size(100, 30);
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.button1.Text = "Restart";
            this.button1.Location = new System.Drawing.Point(300, 170);
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.openToolStripMenuItem, this.toolStripMenuItem1, this.quitToolStripMenuItem });
            this.notifyIcon1.Text = "Mobile Service";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            this.ClientSize = new System.Drawing.Size(420, 325);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mobile Service";
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1, this.pictureBox1, this.label2, this.btnClose, this.btnMinimize, this.label3, this.lblIdCloud,
                this.label4, this.lbstatus, this.label5, this.lbAktivasi, this.label9, this.lblMsgVersi, this.lblInfoBaru,
                this.label7, this.cbAuto, this.label6, this.label12, this.label13, this.listBox1, this.btnStart,
                this.btnPengaturan, this.btnUpdate, this.button1 });
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.Activated += new System.EventHandler(this.FrmMain_Activated);
            this.Deactivate += new System.EventHandler(this.FrmMain_Deactivate);
        }
    }
}

/*
 * Rebuilds the Firebird database file Ellevel.axt in the program folder by backing it up with gbak
 * and then restoring that backup into a new file. The form's Load event starts the backup worker.
 * Its completion handler starts the restore worker, and the restore's completion handler swaps the
 * rebuilt file in, removes the intermediate .fbk and relaunches CymeNo.exe. Any failure along the
 * chain shows a message and ends the application. Closing the form is refused while either worker
 * is running.
 */
using BackupRestoreDB;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace BackupRestoreDB
{
    /// <summary>
    /// Progress dialog with a marquee bar; all of its work runs in the two chained background
    /// workers declared below.
    /// </summary>
    public class SelesaiHapus : Form
    {
        /// <summary>
        /// Runs first; only its successful completion starts wRestore, so the two gbak runs never
        /// overlap.
        /// </summary>
        private System.ComponentModel.BackgroundWorker wBackup;
        private System.ComponentModel.BackgroundWorker wRestore;
        /// <summary>
        /// Set once in Load before any worker starts; the restore writes to this name and its
        /// completion handler renames it to Ellevel.axt.
        /// </summary>
        private string backupname;
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ProgressBar progressBar1;
        /// <summary>
        /// Folder of the entry executable; every database, backup and temporary path in this form
        /// is combined with it.
        /// </summary>
        private readonly string database = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        public SelesaiHapus()
        {
            // Controls are created before the workers are wired; the workers start only from the
            // Load event, after construction finishes.
            this.InitializeComponent();
            this.wBackup = new System.ComponentModel.BackgroundWorker();
            this.wRestore = new System.ComponentModel.BackgroundWorker();
            wBackup.DoWork += new System.ComponentModel.DoWorkEventHandler(WBackup_DoWork);
            wBackup.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(WBackup_RunWorkerCompleted);
            wRestore.DoWork += new System.ComponentModel.DoWorkEventHandler(WRestore_DoWork);
            wRestore.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(WRestore_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the UI thread once the restore worker ends; a worker exception arrives here in
        /// e.Error rather than being thrown.
        /// </summary>
        private void WRestore_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("Error" + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            // The .fbk file comes from the backup step; if it is missing, the handler exits before
            // Ellevel.axt is touched.
            if (!File.Exists(Path.Combine(database, "Ellevel.fbk")))
            {
                MessageBox.Show("Maaf, terjadi kesalahan saat hapus database, Namun database anda berhasil terhapus dan dapat digunakan dengan semestinya.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            try
            {
                string newFile = Path.Combine(database, "Ellevel.axt");
                if (!File.Exists(Path.Combine(database, this.backupname)))
                    throw new FileNotFoundException("File restore tidak ditemukan", Path.Combine(database, this.backupname));
                // File.Move does not overwrite an existing target, so the old database is deleted
                // first to make room for the restored copy.
                if (File.Exists(newFile))
                    File.Delete(newFile);

                File.Move(Path.Combine(database, this.backupname), newFile);
                // The intermediate backup is removed only after the rename succeeded; if any
                // earlier step throws, it stays on disk.
                File.Delete(Path.Combine(database, "Ellevel.fbk"));
                if (MessageBox.Show("Hapus database selesai. Aplikasi akan di Restart.\nSilakan buka kembali aplikasi jika tidak terbuka secara otomatis.", "Selesai", MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    try
                    {
                        Process process = new Process();
                        // Bare file name, so resolution depends on the working directory and
                        // search path; if it fails to start, the application still exits.
                        process.StartInfo.FileName = "CymeNo.exe";
                        process.Start();
                        Application.Exit();
                    }
                    catch (Exception)
                    {
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the rename, delete or relaunch ends the application after this
                // message.
                MessageBox.Show("Backup error.\nSilakan copy file backup tadi ke folder Ellevel!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Restores Ellevel.fbk into the dated file named by backupname, trying the fixed install
        /// path first and then a bare gbak.exe.
        /// </summary>
        private void WRestore_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (!File.Exists(@"C:\Program Files (x86)\Firebird\Firebird_2_1\bin\gbak.exe"))
                    throw new Exception("File [C:\\Program Files (x86)\\Firebird\\Firebird_2_1\\bin\\gbak.exe] tidak ditemukan");

                Process process1 = new Process();
                process1.StartInfo.FileName = @"C:\Program Files (x86)\Firebird\Firebird_2_1\bin\gbak.exe";
                // -c creates a new database from the backup; both paths are quoted so folders with
                // spaces stay single arguments.
                process1.StartInfo.Arguments = "-c -user SYSDBA -password masterkey \"" + Path.Combine(database, "Ellevel.fbk") + "\" \"" + Path.Combine(database, backupname) + "\"";
                process1.StartInfo.CreateNoWindow = true;
                process1.StartInfo.UseShellExecute = false;
                process1.Start();
                process1.WaitForExit();
                // A nonzero gbak exit code is treated as failure, which sends control to the
                // fallback attempt below.
                if (process1.ExitCode != 0)
                    throw new Exception("gbak exit code " + process1.ExitCode);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error" + ex.Message);
                //coba cara lain
                //karena menggunakan pada komputer lain , atau pada pos install di c drive bukan pada program file
                try
                {
                    Process process2 = new Process();
                    // Fallback by bare name, resolved through the search path instead of the fixed
                    // install folder.
                    process2.StartInfo.FileName = "gbak.exe";
                    process2.StartInfo.Arguments = "-c -user SYSDBA -password masterkey \"" + Path.Combine(database, "Ellevel.fbk") + "\" \"" + Path.Combine(database, backupname) + "\"";
                    process2.StartInfo.CreateNoWindow = true;
                    process2.StartInfo.UseShellExecute = false;
                    process2.Start();
                    process2.WaitForExit();
                    if (process2.ExitCode != 0)
                        throw new Exception("gbak exit code " + process2.ExitCode);
                }
                catch (Exception)
                {
                    // Replaces the inner error with a fixed message; the completion handler
                    // receives it in e.Error, shows it and exits.
                    throw new Exception("Error terjadi saat hapus database pt2");
                }
            }
        }

        /// <summary>
        /// Chaining from here means the restore only starts after the backup worker finished
        /// without throwing.
        /// </summary>
        private void WBackup_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("Error" + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            wRestore.RunWorkerAsync();
        }

        /// <summary>
        /// Writes a gbak backup (-b) of Ellevel.axt to Ellevel.fbk, with the same
        /// fixed-path-then-bare-name fallback as the restore.
        /// </summary>
        private void WBackup_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (!File.Exists(@"C:\Program Files (x86)\Firebird\Firebird_2_1\bin\gbak.exe"))
                    throw new Exception("File [C:\\Program Files (x86)\\Firebird\\Firebird_2_1\\bin\\gbak.exe] tidak ditemukan");

                Process process1 = new Process();
                process1.StartInfo.FileName = @"C:\Program Files (x86)\Firebird\Firebird_2_1\bin\gbak.exe";
                process1.StartInfo.Arguments = "-b -user SYSDBA -password masterkey \"" + Path.Combine(database, "Ellevel.axt") + "\" \"" + Path.Combine(database, "Ellevel.fbk") + "\"";
                process1.StartInfo.CreateNoWindow = true;
                process1.StartInfo.UseShellExecute = false;
                process1.Start();
                process1.WaitForExit();
                if (process1.ExitCode != 0)
                    throw new Exception("gbak exit code " + process1.ExitCode);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error" + ex.Message);
                //coba cara lain
                //karena menggunakan pada komputer lain , atau pada pos install di c drive bukan pada program file
                try
                {
                    Process process2 = new Process();
                    process2.StartInfo.FileName = "gbak.exe";
                    process2.StartInfo.Arguments = "-b -user SYSDBA -password masterkey \"" + Path.Combine(database, "Ellevel.axt") + "\" \"" + Path.Combine(database, "Ellevel.fbk") + "\"";
                    process2.StartInfo.CreateNoWindow = true;
                    process2.StartInfo.UseShellExecute = false;
                    process2.Start();
                    process2.WaitForExit();
                    if (process2.ExitCode != 0)
                        throw new Exception("gbak exit code " + process2.ExitCode);
                }
                catch (Exception e1)
                {
                    // Both attempts failed; the completion handler shows this message and exits
                    // without starting the restore.
                    throw new Exception("Error terjadi saat hapus database pt1");
                }
            }
        }

        /// <summary>
        /// Starts the whole chain once the form loads; the workers' own errors surface in their
        /// completion handlers, not in this catch.
        /// </summary>
        private void SelesaiHapus_Load(object sender, EventArgs e)
        {
            try
            {
                progressBar1.Visible = true;
                // Zero-padded year_month_day, so every run on the same day produces the same file
                // name.
                backupname = string.Format("Ellevel_{0:yyyy_MM_dd}.axt", DateTime.Now);
                wBackup.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Backup error.\nSilakan copy file backup tadi ke folder Ellevel!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        private void SelesaiHapus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form open until both workers are idle.
            if (wBackup.IsBusy || wRestore.IsBusy)
            {
                e.Cancel = true;
                MessageBox.Show("Tunggu sampai proses penyelesaian hapus database selesai.", "Wait!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components that need it; the workers
            // are not added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The marquee style animates on its own, so the workers never report progress.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(364, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Menyelesaikan Hapus Database";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 61);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 23);
            this.progressBar1.Step = 30;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // SelesaiHapus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 111);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelesaiHapus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Menyelesaikan Hapus Database";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelesaiHapus_FormClosing);
            this.Load += new System.EventHandler(this.SelesaiHapus_Load);
            this.ResumeLayout(false);

        }
    }
}

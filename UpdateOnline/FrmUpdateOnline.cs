/*
 * Replaces an installed program with the contents of a downloaded zip archive, then restarts it.
 * When the form loads, it starts a background worker. The worker ends any running process with the
 * target name, deletes that program's executable, and extracts every archive entry into the
 * application folder, overwriting existing files. Extraction events for each entry are scaled and
 * passed through the worker to the UI thread, which combines them with the finished entries to
 * drive a single progress bar. On success the extracted executable is launched and the application
 * exits.
 */
namespace UpdateOnline
{
    using AxataModernUI.Components;
    using AxataModernUI.Controls;
    using AxataModernUI.Style;
    using Ionic.Zip;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Diagnostics;
    using System.Windows.Forms;

    public class FrmUpdateOnline : AxataForm
    {
        /// <summary>
        /// Its Maximum is set to int.MaxValue, so every progress value here is a fraction of that
        /// range rather than a percentage.
        /// </summary>
        private AxataProgressBar axataProgressBar1;
        private IContainer components = null;
        private BackgroundWorker extractFile;
        /// <summary>
        /// Length of the archive on disk in bytes; it is the denominator that maps compressed bytes
        /// onto the bar.
        /// </summary>
        private long fileSize;
        /// <summary>
        /// Sum of the compressed sizes of entries already extracted; it is reset to zero before the
        /// entry loop.
        /// </summary>
        private long extractedSizeTotal;
        private long compressedSize;
        /// <summary>
        /// Label for the current entry in the form "(2/5): name".
        /// </summary>
        private string compressedFileName;
        private Label label1;
        private Label lblPersen;
        private string _sourceFile = (Application.StartupPath + @"\Donwload\CymeNo.zip");

        public FrmUpdateOnline()
        {
            this.InitializeComponent();
            // Matches the scale used by both progress handlers, which work in fractions of
            // int.MaxValue.
            this.axataProgressBar1.Maximum = int.MaxValue;
            this.extractFile = new BackgroundWorker();
            this.extractFile.DoWork += new DoWorkEventHandler(this.ExtractFile_DoWork);
            this.extractFile.ProgressChanged += new ProgressChangedEventHandler(this.ExtractFile_ProgressChanged);
            this.extractFile.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ExtractFile_RunWorkerCompleted);
            // Without this flag, the ReportProgress call in Zip_ExtractProgress would throw
            // InvalidOperationException.
            this.extractFile.WorkerReportsProgress = true;
        }

        private void ExtractFile_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
             
                string sourceFileToDelete = Application.StartupPath + @"\CymeNo.exe";
                Process[] processes;
                processes = Process.GetProcesses();

                // Each matching process is killed and awaited before the delete, so its executable
                // is no longer locked. A failed delete is ignored, and extraction still overwrites
                // the file.
                for (int i = 0; i < processes.Length; i++)
                {
                    if (processes[i].ProcessName == "CymeNo")
                    {
                        processes[i].Kill();
                        processes[i].WaitForExit();
                        try
                        {
                            if (System.IO.File.Exists(sourceFileToDelete))
                            {
                                System.IO.File.Delete(sourceFileToDelete);
                            }
                        }
                        catch (Exception) { }
                    }
                }
                
                string uncompressedFilePath = Application.StartupPath;
                
                FileInfo info = new FileInfo(this._sourceFile);
                this.fileSize = info.Length;
                using (ZipFile file = ZipFile.Read(this._sourceFile))
                {
                    this.extractedSizeTotal = 0L;
                    int totalFileCount = file.Count;
                    int currentFile = 0;
                    // Attached before the loop, so each entry's Extract call raises progress
                    // events on this worker thread.
                    file.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(this.Zip_ExtractProgress);
                    foreach (ZipEntry entry in file)
                    {
                        currentFile++;
                        this.compressedFileName = "(" + currentFile.ToString() + "/" + totalFileCount.ToString() + "): " + entry.FileName;
                        this.compressedSize = entry.CompressedSize;
                        entry.Extract(uncompressedFilePath, ExtractExistingFileAction.OverwriteSilently);
                        // Added only after the entry finishes, so ProgressChanged adds the current
                        // entry's partial share on top of this total.
                        this.extractedSizeTotal += this.compressedSize;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                // Rethrowing makes the worker report the exception as Error in RunWorkerCompleted.
                throw;
            }
        }

        private void ExtractFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // e.ProgressPercentage holds the current entry's fraction of int.MaxValue. Example: a
            // 1000-byte archive with 400 compressed bytes finished and a 300-byte entry half done
            // gives (150 + 400) * int.MaxValue / 1000, about 55% of the bar.
            long convertCompressedToBytesExtracted = (e.ProgressPercentage * this.compressedSize + this.extractedSizeTotal * int.MaxValue) / this.fileSize;
            // Capped so the cast to int cannot wrap and the value never exceeds the bar's Maximum.
            if (convertCompressedToBytesExtracted > int.MaxValue)
            {
                convertCompressedToBytesExtracted = int.MaxValue;
            }
            this.axataProgressBar1.Value = (int) convertCompressedToBytesExtracted;
        }

        private void ExtractFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is set when DoWork rethrows; the form then stays open showing the failure.
            if (e.Error != null)
            {
                this.label1.Text = "Install Error";
                return;
            }
            this.axataProgressBar1.Value = int.MaxValue;
            this.label1.Text = "Done!";
           
            // Starts the newly extracted executable from the application folder before this
            // program exits.
            Process.Start(Application.StartupPath + @"\CymeNo.exe");
            Application.Exit();
        }
        #region
        private void Zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            // Entries with nothing to transfer are skipped, which also avoids dividing by zero.
            if (e.TotalBytesToTransfer > 0L)
            {
                // Example: 250 of 1000 bytes gives about int.MaxValue / 4.
                long convertTransferredToCompressed = (e.BytesTransferred * int.MaxValue) / e.TotalBytesToTransfer;
                this.extractFile.ReportProgress((int) convertTransferredToCompressed);
            }
        }
        #endregion

        private void FrmUpdateOnline_Load(object sender, EventArgs e)
        {
            if (_sourceFile != string.Empty)
            {
                // Extraction runs off the UI thread, so the form keeps repainting while files are
                // replaced.
                this.extractFile.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Install Error");
            }
        }
        
        
        #region Designer Code
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whether or not a components container exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdateOnline));
            this.axataProgressBar1 = new AxataModernUI.Controls.AxataProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPersen = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // axataProgressBar1
            // 
            this.axataProgressBar1.FontSize = AxataModernUI.Style.AxataProgressBarSize.Medium;
            this.axataProgressBar1.FontWeight = AxataModernUI.Style.AxataProgressBarWeight.Regular;
            this.axataProgressBar1.HideProgressText = true;
            this.axataProgressBar1.Location = new System.Drawing.Point(15, 52);
            this.axataProgressBar1.Name = "axataProgressBar1";
            this.axataProgressBar1.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.axataProgressBar1.Size = new System.Drawing.Size(457, 11);
            this.axataProgressBar1.Style = AxataModernUI.Style.AxataColorStyle.Azure;
            this.axataProgressBar1.StyleManager = null;
            this.axataProgressBar1.TabIndex = 0;
            this.axataProgressBar1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.axataProgressBar1.Theme = AxataModernUI.Style.AxataThemeStyle.Light;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(460, 37);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please Wait ...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPersen
            // 
            this.lblPersen.Location = new System.Drawing.Point(377, 28);
            this.lblPersen.Name = "lblPersen";
            this.lblPersen.Size = new System.Drawing.Size(95, 18);
            this.lblPersen.TabIndex = 2;
            this.lblPersen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmUpdateOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 83);
            this.Controls.Add(this.lblPersen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.axataProgressBar1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdateOnline";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Installing new file ...";
            this.Load += new System.EventHandler(this.FrmUpdateOnline_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

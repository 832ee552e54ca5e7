/*
 * Runs once when the form loads. It reads a source path from the first line of TempUpdate.txt in
 * the startup folder, copies that file over CymeNo.exe in the same folder, starts the copy,
 * deletes the text file and exits. Any exception is shown in a message box before exiting.
 * VersionHelper parses file versions of the running assembly or of one at a given path.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using AxataModernUI.Controls;

namespace UpdateLocal
{
    public partial class FrmMain : AxataForm
    {
        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                string urlExeFile = string.Empty;
                string tempFile = Application.StartupPath + @"\TempUpdate.txt";
                StreamReader reader = new StreamReader(tempFile);
                // ReadLine returns null for an empty file, which the check below treats like an
                // empty line.
                urlExeFile = reader.ReadLine();
                lblJudulProgresbar.Text = "PLEASE WAIT ... ";
                lblproses.Text = "Proses Update Apllikasi ...";
                reader.Close();
               

                if (string.IsNullOrEmpty(urlExeFile))
                {
                    MessageBox.Show("File Not Found!");
                }
                else
                {
                    
                    var path = Path.Combine(Application.StartupPath, "CymeNo.exe");
                    try
                    {
                        if (File.Exists(path))
                        {
                            // Errors here are ignored; File.Copy with overwrite set replaces the
                            // file anyway, and a failing copy goes to the outer catch.
                            File.Delete(path);
                        }
                    }
                    catch (Exception) { }

                     File.Copy(urlExeFile, path, true);
                     System.Diagnostics.Process.Start(path);
                }
                // Reached on both branches, so a blank path still removes the text file; a failed
                // copy skips this and leaves it for the next run.
                File.Delete(tempFile);
                Application.Exit();
            }
            catch (Exception ex)
            {


                MessageBox.Show("Exception: " + ex.Message);
                 Application.Exit() ;

            }
        }

        public void ReplaceFile(string FileToMoveAndDelete, string FileToReplace, string BackupOfFileToReplace)
        {
            File.Replace(FileToMoveAndDelete, FileToReplace, BackupOfFileToReplace, true);
        }
        public void CopyFile(string FileToMoveAndDelete, string FileToReplace,string fName)
        {

            File.Copy(FileToMoveAndDelete, FileToReplace, true);
          
        }
    }


    public class VersionHelper
    {
        public static Version VersionOld()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            string fileVersion = versionInfo.FileVersion;
            return Version.Parse(fileVersion);
        }
        public static Version VersionNew(string LocationPath)
        {
            // LoadFile needs an absolute path and loads the assembly into this process.
            Assembly assembly = Assembly.LoadFile(LocationPath);
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            string fileVersion = versionInfo.FileVersion;
            return Version.Parse(fileVersion);
        }

    }


}

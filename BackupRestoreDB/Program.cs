/*
 * Runs the Windows Forms message loop with SelesaiHapus as the main form.
 */
using System;
using System.Windows.Forms;

namespace BackupRestoreDB
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new SelesaiHapus());
        }
    }
}

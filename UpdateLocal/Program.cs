/*
 * Runs FrmMain as the main window, without enabling visual styles.
 */
using System;
using System.Windows.Forms;

namespace UpdateLocal
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmMain());
        }
    }
}

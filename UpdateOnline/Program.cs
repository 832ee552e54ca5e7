/*
 * Runs FrmUpdateOnline as the main window, without enabling visual styles.
 */
using System;
using System.Windows.Forms;

namespace UpdateOnline
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmUpdateOnline());
        }
    }
}

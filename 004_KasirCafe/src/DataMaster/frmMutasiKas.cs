using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;

namespace KasirCafe.DataMaster
{
    /// <summary>
    /// The transfer between cash accounts of frmDataTransaksiKas (mode MutasiKas).
    /// </summary>
    public class frmMutasiKas : Form
    {
        public readonly EnumTransaksi ModeTransaksi;

        public frmMutasiKas(string judul, EnumTransaksi modeTransaksi)
        {
            ModeTransaksi = modeTransaksi;
            Text = judul;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 320);
        }
    }
}

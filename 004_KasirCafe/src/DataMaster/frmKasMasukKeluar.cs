using System.Drawing;
using System.Windows.Forms;
using KasirCafe.Helper;

namespace KasirCafe.DataMaster
{
    /// <summary>
    /// The cash-in or cash-out entry of frmDataTransaksiKas (mode KasMasuk or KasKeluar).
    /// </summary>
    public class frmKasMasukKeluar : Form
    {
        public readonly EnumTransaksi ModeTransaksi;

        public frmKasMasukKeluar(string judul, EnumTransaksi modeTransaksi)
        {
            ModeTransaksi = modeTransaksi;
            Text = judul;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 320);
        }
    }
}

/*
 * Names twelve columns by index as static integer fields of NumberCellDataPenjualan, numbered 0
 * through 11 with no gaps; the frmDataOrder part here adds no members.
 */
using System.Windows.Forms;

namespace KasirCafe.Transaksi
{
    public partial class frmDataOrder : Form
    {
    }

    public class NumberCellDataPenjualan
    {
        public static int Tanggal = 00;

        public static int NoPesanan = 01;

        public static int AtasNama = 02;

        public static int KategoriOrder = 03;

        public static int JenisBayar = 04;

        public static int Total = 05;

        public static int Bayar = 06;

        public static int StatusSelesai = 07;

        public static int Keterangan = 08;

        public static int User = 09;

        public static int Nomor = 10;

        /// <summary>
        /// Highest index, so a row read with these indices needs at least 12 cells.
        /// </summary>
        public static int CheckGabungNota = 11;
    }
}

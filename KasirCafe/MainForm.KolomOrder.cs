/*
 * Gives each order-row field a fixed cell position, from Nama at 0 through NoTambahMenu at 14, as
 * public static ints that any code may reassign; the MainForm part adds nothing.
 */
using KasirCafe.Helper;
using KasirCafe.Helper.Koneksi;
using AxataModernUI;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace KasirCafe
{
    public class NumberCellsDataOrder
    {
        public static int Nama = 0, QTY = 1, Total = 2
            , Catatan = 3, HargaJual = 4, DiskonTotal = 5
            , DiskonItem = 6, DiskonPersen = 7, PajakRP = 8
            , PajakPersen = 9, Kode = 10, IDSatuan = 11, KodePegawai = 12
            , StatusPajak = 13, NoTambahMenu = 14;
    }

    public partial class MainForm : Form
    {
    }
}

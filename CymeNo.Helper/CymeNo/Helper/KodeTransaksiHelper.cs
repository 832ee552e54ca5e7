/*
 * Supplies fixed transaction-type code strings as read-only static properties, grouped by
 * two-letter prefix (PJ, PB, BR, HT, PT) plus a four-digit number.
 */
namespace CymeNo.Helper
{
    public class KodeTransaksiHelper
    {
        /// <summary>
        /// Properties rather than const, so callers read the value at run time and a changed code
        /// here reaches them without recompiling them.
        /// </summary>
        public static string PENJUALANTUNAI { get { return "PJ0001"; } }
        public static string PENJUALANKREDIT { get { return "PJ0002"; } }
        public static string ORDERPENJUALAN { get { return "PJ0003"; } }
        public static string RETURPENJUALAN { get { return "PJ0004"; } }
        /// <summary>
        /// The numbers are not contiguous: PJ0009 and PB0007 sit alongside the 0001 to 0004 runs,
        /// so a new code must not reuse an existing string.
        /// </summary>
        public static string PENJUALANMITRA { get { return "PJ0009"; } }

        public static string PEMBELIANTUNAI { get { return "PB0001"; } }
        public static string PEMBELIANKREDIT { get { return "PB0002"; } }
        public static string PEMBELIANMITRA { get { return "PB0007"; } }
        public static string ORDERPEMBELIAN { get { return "PB0003"; } }
        public static string RETURPEMBELAN { get { return "PB0004"; } }

        public static string SALDOAWALBARANG { get { return "BR0001"; } }
        public static string STOKOPNAME { get { return "BR0002"; } }

        public static string SALDOAWALHUTANG { get { return "HT0001"; } }
        public static string HUTANGPIHAKKETIGA { get { return "HT0002"; } }
        public static string PEMBAYARANHUTANG { get { return "HT0003"; } }
        public static string SALDOAWALPIUTANG { get { return "PT0001"; } }
        public static string PIUTANGPIHAKKETIGA { get { return "PT0002"; } }
        public static string PEMBAYARANPIUTANG { get { return "PT0003"; } }

    }
}

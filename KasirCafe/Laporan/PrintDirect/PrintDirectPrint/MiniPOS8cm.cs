/*
 * Builds a receipt for one transaction as a single string of text and ESC printer commands, sends
 * it raw to a named printer, then opens the cash drawer. Cetak runs one query chosen by the note
 * type and the document number. The first row fills the header, the payment figures and the first
 * item line, and each later row adds one item line and its JumlahHarga to the subtotal. Amounts
 * gathered while reading (item count, discount sum, subtotal, payment figures) feed the totals,
 * payment, balance and footer sections written after the reader closes, where CreateHeader centers
 * short lines. Several fields are static, so their values are shared by all instances and kept
 * between calls.
 */
using System;
using System.Text;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using FirebirdSql.Data.FirebirdClient;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    /// <summary>
    /// An instance is bound to one printer and one document number through the constructor; Cetak
    /// reads that document and prints it.
    /// </summary>
    public class MiniPOS8cm : IMiniPOS8cm
    {
        /// <summary>
        /// Label for the amount-paid row, chosen in Cetak from the note type and status, e.g. "Uang
        /// Muka" for an order or "Tunai" for a cash-back return.
        /// </summary>
        private string TextUangBayar;
        /// <summary>
        /// Label for the row under the paid amount, either "Kembali" (change) or "Piutang"
        /// (outstanding), set in the same branches as TextUangBayar.
        /// </summary>
        private string TextKembali;
        /// <summary>
        /// Down payment from an earlier order. It is read only for NotaPenjualan and printed as "Dp
        /// Order" only for that type; being static, one value serves every instance.
        /// </summary>
        private static double DpOrder = 0;
        /// <summary>
        /// PPN mode from PenjualanDao.GetStatusPPn, read once per receipt. With 2 the PPN row is
        /// printed and PPN is added to the grand total; with 1 PPN is left out of the grand total
        /// and the DPP breakdown is printed; other values add PPN without printing a PPN row.
        /// </summary>
        private static int _StatusPPn;

        /// <summary>
        /// Only stores the printer name and document number; the database is not touched until
        /// Cetak runs.
        /// </summary>
        public MiniPOS8cm(string printerName, string NoBukti)
        {
            _printerName = printerName;
            _NoBukti = NoBukti;
        }

        /// <summary>
        /// jumlahKarakter is the paper width in characters and sets the divider and most column
        /// widths; lineFeed is the number of blank lines fed before the optional cut. The whole
        /// receipt is built in memory and sent only at the end, so an exception while building
        /// sends nothing to the printer.
        /// </summary>
        public void Cetak(EnumPrintNota jenisNota,
            int jumlahKarakter,
            int lineFeed,
            bool isCetakCustomer,
            bool isCetakSales)
        {
            try
            {
                // The item count is summed row by row below, so it starts from zero on every call.
                _JmlItems = 0.0;
                // Divider of '=' as wide as the paper; its Length is used below as the paper
                // width, e.g. 48 for a 48-character printer.
                string GarisPembatas = StringPrinter.PrintChar('=', jumlahKarakter);
                StringBuilder b = new StringBuilder();
                // Condensed font and centered text apply to the shop header lines; empty header
                // settings are skipped so no blank lines appear.
                b.Append(ESCCommand.FontCondensedOn());
                b.Append(ESCCommand.CenterText());
                if (SettingAppHelper.Header1 != string.Empty)
                    b.Append(SettingAppHelper.Header1).Append(ESCCommand.LineFeed(1));
                b.Append(ESCCommand.FontCondensedOn());
                b.Append(ESCCommand.CenterText());
                if (SettingAppHelper.Header2 != string.Empty)
                    b.Append(SettingAppHelper.Header2).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Header3 != string.Empty)
                    b.Append(SettingAppHelper.Header3).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Header4 != string.Empty)
                    b.Append(SettingAppHelper.Header4).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Header5 != string.Empty)
                    b.Append(SettingAppHelper.Header5).Append(ESCCommand.LineFeed(1));

                b.Append(GarisPembatas).Append(ESCCommand.LineFeed(1));

                // Each totals row is a 13-char label, " : " (3 chars) and a right-aligned value.
                // With a 48-char divider LengthValue is 48 - 13 - 3 = 32, so a row fills the width
                // exactly.
                int LengthDescription = 13;
                int LengthValue = GarisPembatas.Length - LengthDescription - 3;

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Uses the program's shared connection; ExecuteReader needs it to be open
                    // already.
                    cmd.Connection = MainProgram.Conn;

                    // Switches to left alignment for the body, which follows the centered header
                    // lines.
                    b.Append(ESCCommand.LeftText());
                    // The query comes from SQLNotaPrint for this note type. The code reads it as
                    // one row per item, with the transaction fields (payment, totals, customer)
                    // taken from the first row only.
                    cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, jenisNota);
                    using (FbDataReader drd1 = cmd.ExecuteReader())
                    {
                        // With no rows the header details, item lines and payment fields are
                        // skipped; the totals section further down still prints from the fields'
                        // current values.
                        if (drd1.Read())
                        {
                            // Read once per receipt; it decides the PPN row, the grand-total
                            // formula and the DPP footer.
                            _StatusPPn = PenjualanDao.GetStatusPPn(_NoBukti, jenisNota);
                            string judulNota = string.Empty;
                            DateTime TglJtTempo;
                            string NamaBarang;
                            string Jumlah;
                            string Satuan;
                            double HargaJual;
                            double Total;
                            double diskonpersen;
                            double diskonpersenbuffer;
                            double diskonitem;

                            // Each note type sets the title, the JenisPenjualan text and the two
                            // payment labels. For an order both status branches use the same
                            // labels; only the delivery text "BELUM" or "SUDAH" differs.
                            if (jenisNota == EnumPrintNota.NotaOrderPenjualan)
                            {
                                judulNota = "NOTA ORDER PENJUALAN";
                                TglJtTempo = DateTime.Now;
                                if (drd1["statuspenjualan"].ToString() == "0")
                                {
                                    JenisPenjualan = "BELUM";
                                    TextUangBayar = "Uang Muka";
                                    TextKembali = "Piutang";
                                }
                                else
                                {
                                    JenisPenjualan = "SUDAH";
                                    TextUangBayar = "Uang Muka";
                                    TextKembali = "Piutang";
                                }
                                // Orders take the sales person from the order record; returns and
                                // purchases leave NamaSales empty so no Sales line is printed.
                                NamaSales = PenjualanDao.GetSalesOrder(_NoBukti);
                            }
                            else if (jenisNota == EnumPrintNota.NotaReturPenjualan)
                            {
                                judulNota = "NOTA RETUR PENJUALAN";
                                TglJtTempo = DateTime.Now;
                                // statusretur "1" means the return is deducted from a note; any
                                // other value means a cash refund.
                                if (drd1["statusretur"].ToString() == "1")
                                {
                                    JenisPenjualan = "POTONG NOTA";
                                    TextUangBayar = "Total Potongan";
                                    TextKembali = "Kembali";
                                }
                                else
                                {
                                    JenisPenjualan = "KEMBALI UANG";
                                    TextUangBayar = "Tunai";
                                    TextKembali = "Kembali";
                                }
                                NamaSales = string.Empty;
                            }
                            else if (jenisNota == EnumPrintNota.NotaPembelian)
                            {
                                judulNota = "NOTA PEMBELIAN";
                                // Convert.ToDateTime throws on text it cannot parse, which ends in
                                // the catch below and nothing is printed.
                                TglJtTempo = Convert.ToDateTime(drd1["JatuhTempo"].ToString());
                                if (drd1["statuspenjualan"].ToString() == "0")
                                {
                                    JenisPenjualan = "TUNAI";
                                    TextUangBayar = "Bayar";
                                    TextKembali = "Kembali";
                                }
                                else
                                {
                                    JenisPenjualan = "KREDIT";
                                    TextUangBayar = "Uang Muka";
                                    TextKembali = "Piutang";
                                }
                                NamaSales = string.Empty;
                            }
                            else
                            {
                                // Every type not matched above, NotaPenjualan included, is titled
                                // "BUKTI PEMBAYARAN"; statuspenjualan "0" means cash and any other
                                // value credit.
                                judulNota = "BUKTI PEMBAYARAN";
                                TglJtTempo = Convert.ToDateTime(drd1["JatuhTempo"].ToString());
                                if (drd1["statuspenjualan"].ToString() == "0")
                                {
                                    JenisPenjualan = "TUNAI";
                                    TextUangBayar = "Bayar";
                                    TextKembali = "Kembali";
                                }
                                else
                                {
                                    JenisPenjualan = "KREDIT";
                                    TextUangBayar = "Uang Muka";
                                    TextKembali = "Piutang";
                                }
                                // Only a sale looks up its sales person; other types in this
                                // branch leave it empty.
                                if (jenisNota == EnumPrintNota.NotaPenjualan)
                                    NamaSales = PenjualanDao.GetSalesPenjualan(_NoBukti);
                                else
                                    NamaSales = string.Empty;
                            }

                            // Customer or supplier code, empty when null; it drives the debt or
                            // receivable lookup near the end.
                            KodeCustomer = drd1["kode"] is DBNull ? string.Empty : drd1["kode"].ToString();
                            if (jenisNota == EnumPrintNota.NotaPenjualan)
                            {
                                // A null down payment counts as zero.
                                DpOrder = drd1["uangmukaorder"] is DBNull ? 0 : double.Parse(drd1["uangmukaorder"].ToString());
                            }

                            // Centers the title in a field 18 chars narrower than the paper. With
                            // 48 chars and "NOTA PEMBELIAN" (14 chars): (30 - 14) / 2 = 8 spaces,
                            // then padded to 30; the 9 spaces written before it push the field
                            // further in.
                            judulNota = StringPrinter.PrintChar(' ', ((GarisPembatas.Length - 18) - judulNota.Length) / 2) + judulNota;
                            judulNota = StringPrinter.FixedLength(judulNota, GarisPembatas.Length - 18);

                            b.Append("         ");
                            b.Append(judulNota);
                            b.Append(" ").Append(ESCCommand.LineFeed(1));

                            b.Append("Nota     : ").Append(_NoBukti).Append(ESCCommand.LineFeed(1));
                            // Display settings are compared with the string "1"; any other value
                            // hides the row.
                            if (SettingAppHelper.TampilkanTanggalTransaksi == "1")
                            {
                                // Transaction date from the row, or the current time when the
                                // column is null.
                                string tanggal = drd1["tanggal"] is DBNull ? DateTime.Now.ToString("dd/MM/yyyy HH:mm") : Convert.ToDateTime(drd1["tanggal"]).ToString("dd/MM/yyyy HH:mm");
                                b.Append("Tanggal  : ").Append(tanggal).Append(ESCCommand.LineFeed(1));
                            }
                            if (SettingAppHelper.TampilkanPelanggan == "1")
                            {
                                // Purchases label the party as supplier, others as customer, or
                                // "Pasien" in the Apotek version. An empty name falls back to
                                // DefaultNamaJenisPelanggan.
                                if (jenisNota == EnumPrintNota.NotaPembelian)
                                {
                                    string supplier = "Supplier : ";
                                    b.Append(supplier).Append(string.IsNullOrEmpty(drd1["NamaPelanggan"].ToString()) ? MainProgram.DefaultNamaJenisPelanggan : drd1["NamaPelanggan"].ToString()).Append(ESCCommand.LineFeed(1));
                                }
                                else
                                {
                                    string pelanggan = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                                    b.Append(pelanggan).Append(string.IsNullOrEmpty(drd1["NamaPelanggan"].ToString()) ? MainProgram.DefaultNamaJenisPelanggan : drd1["NamaPelanggan"].ToString()).Append(ESCCommand.LineFeed(1));
                                }
                            }
                            if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                            {
                                // A null address or phone prints "-" rather than an empty value.
                                string alamat = drd1["alamatpelanggan"] is DBNull ? "-" : drd1["alamatpelanggan"].ToString();
                                b.Append("Alamat   : ").Append(alamat).Append(ESCCommand.LineFeed(1));
                            }
                            if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                            {
                                string telp = drd1["telp"] is DBNull ? "-" : drd1["telp"].ToString();
                                b.Append("Telp     : ").Append(telp).Append(ESCCommand.LineFeed(1));
                            }
                            if (SettingAppHelper.TampilkanJenisBayar == "1")
                            {
                                // Payment type (delivery status for an order) in 24 chars with the
                                // user code right-aligned in 16 on the same line, 40 chars
                                // whatever jumlahKarakter is.
                                if (jenisNota == EnumPrintNota.NotaOrderPenjualan)
                                {
                                    b.Append(StringPrinter.FixedLength("Kirim    : " + JenisPenjualan, 24));
                                }
                                else
                                {
                                    b.Append(StringPrinter.FixedLength("Jenis    : " + JenisPenjualan, 24));
                                }
                                b.Append(StringPrinter.RightAlignment(MainProgram.KodeUser, 16)).Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                // Without the payment type row the user code gets its own line,
                                // padded to the full width.
                                b.Append(StringPrinter.FixedLength("Kasir    : " + MainProgram.KodeUser, jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                            }

                            if (SettingAppHelper.TampilkanSales == "1")
                            {
                                // The Sales line needs both the setting and a non-empty name;
                                // NamaSales is static and set above for each receipt that has a
                                // row.
                                if (NamaSales != string.Empty)
                                {
                                    b.Append(StringPrinter.FixedLength("Sales    : " + NamaSales, jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                                }
                            }
                            b.Append(GarisPembatas).Append(ESCCommand.LineFeed(1));

                            // The first item line comes from the same row that filled the header;
                            // the loop below prints the remaining rows with the same layout.
                            NamaBarang = drd1["namabarang"].ToString();
                            Jumlah = drd1["Jumlah"].ToString();
                            Satuan = drd1["Satuan"].ToString();

                            HargaJual = double.Parse(drd1["HargaJual"].ToString());
                            // Line total is price times quantity rounded to whole rupiah, e.g.
                            // 12500 x 3 = 37500. Both are parsed from their text, so they follow
                            // the current culture's number format.
                            Total = Math.Round(double.Parse(drd1["HargaJual"].ToString()) * double.Parse(drd1["Jumlah"].ToString()), 0);

                            diskonpersen = Math.Round(double.Parse(drd1["diskonpersen"].ToString()), 2);
                            diskonpersenbuffer = Math.Round(diskonpersen, 1);
                            // Per-unit discount times quantity, rounded, e.g. 500 x 3 = 1500; the
                            // same amount is added to TotalDiskonRp for the savings line.
                            diskonitem = Math.Round(double.Parse(drd1["diskonitem"].ToString()) * double.Parse(drd1["Jumlah"].ToString()), 0);
                            TotalDiskonRp += Math.Round(double.Parse(drd1["diskonitem"].ToString()) * double.Parse(drd1["Jumlah"].ToString()), 0);
                            // Customer type name used in the savings line, or the default name
                            // when null.
                            JenisPelanggan = (drd1["namajenispelanggan"] is DBNull) ? MainProgram.DefaultNamaJenisPelanggan : drd1["namajenispelanggan"].ToString();

                            // The count sums quantities rather than rows: quantities 2 and 1.5
                            // give 3.5.
                            _JmlItems += Math.Round(double.Parse(Jumlah), 3);
                            // Payment and totals fields come from the first row only. TotalHarga
                            // starts from this row's JumlahHarga and each later row adds its own,
                            // so the subtotal is the sum over all rows.
                            Dibayar = double.Parse(drd1["Bayar"].ToString());
                            TotalHarga = double.Parse(drd1["JumlahHarga"].ToString());

                            UangKembali = double.Parse(drd1["kembali"].ToString());
                            Potongan = double.Parse(drd1["potonganrp"].ToString());
                            PPN = double.Parse(drd1["ppnrp"].ToString());
                            Biayalain = double.Parse(drd1["biayalain"].ToString());
                            Servis = double.Parse(drd1["servicerp"].ToString());

                            Tunai = double.Parse(drd1["Tunai"].ToString());
                            Kredit = double.Parse(drd1["Kredit"].ToString());

                            // Default mode puts the name on its own full-width line, then quantity
                            // (4), unit (1+8), " x " (1+3), price (10) and the total in the rest:
                            // 4 + 9 + 4 + 10 = 27, hence width - 27.
                            if (SettingAppHelper.PrintMode == EnumPrintMode.Default)
                            {
                                string fixNamaBarang = StringPrinter.FixedLength(NamaBarang, GarisPembatas.Length);
                                b.Append(fixNamaBarang).Append(ESCCommand.LineFeed(1));
                                string fixJumlah = StringPrinter.RightAlignment(Jumlah, 4);
                                b.Append(fixJumlah);
                                string fixSatuan = StringPrinter.FixedLength(Satuan, 8);
                                b.Append(" " + fixSatuan);
                                b.Append(" " + StringPrinter.FixedLength("x", 3));
                                string fixHargaJual = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaJual), 10);
                                b.Append(fixHargaJual);
                                string fixTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(Total), GarisPembatas.Length - 27);
                                b.Append(fixTotal).Append(ESCCommand.LineFeed(1));
                                // Discount line only when the item has one: label in 10 chars,
                                // amount right-aligned in width - 10.
                                if (diskonitem != 0)
                                {
                                    string fixDiskonstat = StringPrinter.FixedLength("    Diskon", 10);
                                    b.Append(fixDiskonstat);
                                    string fixDiskonitem = StringPrinter.RightAlignment(NumberPrinter.NumberToString(diskonitem), GarisPembatas.Length - 10);
                                    b.Append(fixDiskonitem).Append(ESCCommand.LineFeed(1));
                                }
                            }
                            else
                            {
                                // Compact mode uses one line per item: quantity (5), name (width -
                                // 21), price (8), total (8); 5 + 8 + 8 = 21, so the line fills the
                                // width.
                                string fixJumlah = StringPrinter.RightAlignment(Jumlah, 5);
                                b.Append(fixJumlah);
                                string fixNamaBarang = StringPrinter.FixedLength(" " + NamaBarang, jumlahKarakter - 21);
                                b.Append(fixNamaBarang);
                                string fixHargaJual = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaJual), 8);
                                b.Append(fixHargaJual);
                                string fixTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(Total), 8);
                                b.Append(fixTotal).Append(ESCCommand.LineFeed(1));
                                if (diskonitem != 0)
                                {
                                    // The rounded percent, e.g. "(10%)", appears only when the
                                    // setting is Ya; the amount is prefixed with "-".
                                    string statDiskonpersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya ? string.Format("({0}%)", diskonpersen) : string.Empty;
                                    string fixDiskonstat = StringPrinter.FixedLength("   Diskon " + statDiskonpersen, 18);
                                    b.Append(fixDiskonstat);
                                    string fixDiskonitem = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonitem), jumlahKarakter - 18);
                                    b.Append(fixDiskonitem).Append(ESCCommand.LineFeed(1));
                                }
                            }

                            // Points apply only to sales: the points earned in this transaction
                            // and the customer's total over the configured period.
                            if (jenisNota == EnumPrintNota.NotaPenjualan)
                            {
                                string kode = drd1["kode"] is DBNull ? string.Empty : drd1["kode"].ToString();
                                Poin = TransaksiPoinDao.GetPoinTransaksi(_NoBukti);
                                TotalPoin = TransaksiPoinDao.GetTotalPoinPelanggan(kode, MainProgram.SPPeriodePoinAwal, MainProgram.SPPeriodeTukarAkhir);
                            }
                            // Remaining rows, one item each, in the same layout as the first; each
                            // also adds its JumlahHarga to TotalHarga.
                            while (drd1.Read())
                            {
                                NamaBarang = drd1["namabarang"].ToString();
                                Jumlah = drd1["Jumlah"].ToString();
                                Satuan = drd1["Satuan"].ToString();

                                HargaJual = double.Parse(drd1["HargaJual"].ToString());
                                Total = Math.Round(double.Parse(drd1["HargaJual"].ToString()) * double.Parse(drd1["Jumlah"].ToString()), 0);

                                diskonpersen = Math.Round(double.Parse(drd1["diskonpersen"].ToString()), 2);
                                diskonpersenbuffer = Math.Round(diskonpersen, 1);
                                diskonitem = Math.Round(double.Parse(drd1["diskonitem"].ToString()) * double.Parse(drd1["Jumlah"].ToString()), 0);
                                TotalDiskonRp += Math.Round(double.Parse(drd1["diskonitem"].ToString()) * double.Parse(drd1["Jumlah"].ToString()), 0);

                                _JmlItems += Math.Round(double.Parse(Jumlah), 3);
                                if (SettingAppHelper.PrintMode == EnumPrintMode.Default)
                                {
                                    string fixNamaBarang = StringPrinter.FixedLength(NamaBarang, GarisPembatas.Length);
                                    b.Append(fixNamaBarang).Append(ESCCommand.LineFeed(1));
                                    string fixJumlah = StringPrinter.RightAlignment(Jumlah, 4);
                                    b.Append(fixJumlah);
                                    string fixSatuan = StringPrinter.FixedLength(Satuan, 8);
                                    b.Append(" " + fixSatuan);
                                    b.Append(" " + StringPrinter.FixedLength("x", 3));
                                    string fixHargaJual = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaJual), 10);
                                    b.Append(fixHargaJual);
                                    string fixTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(Total), GarisPembatas.Length - 27);
                                    b.Append(fixTotal).Append(ESCCommand.LineFeed(1));
                                    if (diskonitem != 0)
                                    {
                                        string fixDiskonstat = StringPrinter.FixedLength("    Diskon", 10);
                                        b.Append(fixDiskonstat);
                                        string fixDiskonitem = StringPrinter.RightAlignment(NumberPrinter.NumberToString(diskonitem), GarisPembatas.Length - 10);
                                        b.Append(fixDiskonitem).Append(ESCCommand.LineFeed(1));
                                    }
                                }
                                else
                                {
                                    string fixJumlah = StringPrinter.RightAlignment(Jumlah, 5);
                                    b.Append(fixJumlah);
                                    string fixNamaBarang = StringPrinter.FixedLength(" " + NamaBarang, jumlahKarakter - 21);
                                    b.Append(fixNamaBarang);
                                    string fixHargaJual = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaJual), 8);
                                    b.Append(fixHargaJual);
                                    string fixTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(Total), 8);
                                    b.Append(fixTotal).Append(ESCCommand.LineFeed(1));
                                    if (diskonitem != 0)
                                    {
                                        string statDiskonpersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya ? string.Format("({0}%)", diskonpersen) : string.Empty;
                                        string fixDiskonstat = StringPrinter.FixedLength("   Diskon " + statDiskonpersen, 18);
                                        b.Append(fixDiskonstat);
                                        string fixDiskonitem = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonitem), jumlahKarakter - 18);
                                        b.Append(fixDiskonitem).Append(ESCCommand.LineFeed(1));
                                    }
                                }
                                // Builds up the subtotal that the first row started.
                                TotalHarga += double.Parse(drd1["JumlahHarga"].ToString());
                            }
                        }
                    }
                }
                // From here the receipt uses the fields gathered while reading; the reader and
                // command are already disposed.
                b.Append(GarisPembatas).Append(ESCCommand.LineFeed(1));

                string TampilanSubTotal = "Sub Total";
                // The label reads "Total Harga" when there is no discount, tax, shipping cost or
                // service, because no grand-total row is printed further down in that case.
                if (double.Parse(Potongan.ToString()) == 0 && double.Parse(PPN.ToString()) == 0 && Biayalain == 0 && Servis == 0)
                {
                    TampilanSubTotal = "Total Harga";
                }
                b.Append(StringPrinter.FixedLength(TampilanSubTotal, LengthDescription));
                b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(TotalHarga), LengthValue)).Append(ESCCommand.LineFeed(1));

                // Each adjustment row is printed only when its amount is non-zero.
                if (double.Parse(Potongan.ToString()) != 0)
                {
                    b.Append(StringPrinter.FixedLength("Potongan", LengthDescription));
                    b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Potongan), LengthValue)).Append(ESCCommand.LineFeed(1));
                }
                // The PPN row appears only in mode 2, where PPN is added on top of the prices.
                if (_StatusPPn == 2)
                {
                    if (double.Parse(PPN.ToString()) != 0)
                    {
                        b.Append(StringPrinter.FixedLength("PPN", LengthDescription));
                        b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(PPN), LengthValue)).Append(ESCCommand.LineFeed(1));
                    }
                }
                if (Biayalain != 0)
                {
                    b.Append(StringPrinter.FixedLength("Biaya Kirim", LengthDescription));
                    b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Biayalain), LengthValue)).Append(ESCCommand.LineFeed(1));
                }
                if (Servis != 0)
                {
                    b.Append(StringPrinter.FixedLength("Servis", LengthDescription));
                    b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Servis), LengthValue)).Append(ESCCommand.LineFeed(1));
                }
                // The down payment row applies only to sales.
                if (jenisNota == EnumPrintNota.NotaPenjualan)
                {
                    if (DpOrder != 0)
                    {
                        b.Append(StringPrinter.FixedLength("Dp Order", LengthDescription));
                        b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(DpOrder), LengthValue)).Append(ESCCommand.LineFeed(1));
                    }
                }
                b.AppendLine(GarisPembatas);
                // A grand total is printed only when there is a discount, tax, shipping cost or
                // service; otherwise the subtotal row already carries the total. Example with
                // status 1: 100000 - 5000 + 10000 = 105000, with PPN left out because it is already
                // inside the prices.
                if (Potongan != 0 || PPN != 0 || Biayalain != 0 || Servis != 0)
                {
                    // Mode 1 drops PPN from the sum; mode 2 and any other value use the same
                    // formula with PPN included.
                    if (_StatusPPn == 1)
                    {
                        double TotalHarga2 = (TotalHarga - Potongan) + Biayalain + Servis;
                        b.Append(StringPrinter.FixedLength("Total Harga", LengthDescription));
                        b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(TotalHarga2), LengthValue)).Append(ESCCommand.LineFeed(1));
                    }
                    else if (_StatusPPn == 2)
                    {
                        double TotalHarga3 = (TotalHarga - Potongan) + PPN + Biayalain + Servis;
                        b.Append(StringPrinter.FixedLength("Total Harga", LengthDescription));
                        b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(TotalHarga3), LengthValue)).Append(ESCCommand.LineFeed(1));
                    }
                    else
                    {
                        double TotalHarga1 = (TotalHarga - Potongan) + PPN + Biayalain + Servis;
                        b.Append(StringPrinter.FixedLength("Total Harga", LengthDescription));
                        b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(TotalHarga1), LengthValue)).Append(ESCCommand.LineFeed(1));
                    }
                }

                // For a cash note the paid row shows Bayar plus change, e.g. 50000 + 5000 = 55000,
                // and the next row shows the change. Otherwise the rows show the Tunai and Kredit
                // columns. Orders and returns never set "TUNAI", so they always take the second
                // path.
                if (JenisPenjualan == "TUNAI")
                {
                    Dibayar += UangKembali;
                }
                else
                {
                    Dibayar = Tunai;
                    UangKembali = Kredit;
                }
                b.Append(StringPrinter.FixedLength(TextUangBayar, LengthDescription));
                b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Dibayar), LengthValue)).Append(ESCCommand.LineFeed(1));
                b.Append(StringPrinter.FixedLength(TextKembali, LengthDescription));
                b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(UangKembali), LengthValue)).Append(ESCCommand.LineFeed(1));

                // Balance section for the supplier on purchases or the customer otherwise, printed
                // only when the balance is at least 1.
                if (MainProgram.TampilkanSaldoHutangPiutangNota)
                {
                    b.Append(GarisPembatas).Append(ESCCommand.LineFeed(1));
                    if (jenisNota == EnumPrintNota.NotaPembelian)
                    {
                        double totalhutang = SupplierDao.GetTotalHutang(KodeCustomer);
                        if (totalhutang >= 1)
                        {
                            b.Append(CreateHeader("--- HUTANG ---", jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                            // For a non-cash note the opening balance is the current total minus
                            // this note's credit: total 300000 and credit 100000 give 200000
                            // opening and 300000 closing. For cash both rows show the same total.
                            if (JenisPenjualan == "TUNAI")
                            {
                                b.Append(StringPrinter.FixedLength("Saldo Awal", LengthDescription));
                                b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalhutang), LengthValue)).Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                b.Append(StringPrinter.FixedLength("Saldo Awal", LengthDescription));
                                b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalhutang - UangKembali), LengthValue)).Append(ESCCommand.LineFeed(1));
                            }
                            b.Append(StringPrinter.FixedLength("Saldo Akhir", LengthDescription));//Saldo Akhir
                            b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalhutang), LengthValue)).Append(ESCCommand.LineFeed(1));
                        }
                    }
                    else
                    {
                        double totalpiutang = PelangganDao.GetTotalPiutang(KodeCustomer);
                        if (totalpiutang >= 1)
                        {
                            b.Append(CreateHeader("--- PIUTANG ---", jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                            // Same opening and closing logic as the supplier block, applied to the
                            // customer's receivable.
                            if (JenisPenjualan == "TUNAI")
                            {
                                b.Append(StringPrinter.FixedLength("Saldo Awal", LengthDescription));
                                b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalpiutang), LengthValue)).Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                b.Append(StringPrinter.FixedLength("Saldo Awal", LengthDescription));
                                b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalpiutang - UangKembali), LengthValue)).Append(ESCCommand.LineFeed(1));
                            }
                            b.Append(StringPrinter.FixedLength("Saldo Akhir", LengthDescription));
                            b.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalpiutang), LengthValue)).Append(ESCCommand.LineFeed(1));
                        }
                    }
                }


                b.Append(GarisPembatas).Append(ESCCommand.LineFeed(1));

                // Footer line: print date (10), time (10) and item count right-aligned in 20, 40
                // chars; it shows the current time, not the transaction date.
                string fixDate = StringPrinter.FixedLength(DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy"), 10);
                string fixTime = StringPrinter.FixedLength(" " + DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm"), 10);
                string fixJmlItems = StringPrinter.RightAlignment("   Item : " + _JmlItems.ToString() + " ", 20);
                b.Append(fixDate);
                b.Append(fixTime);
                b.Append(fixJmlItems).Append(ESCCommand.LineFeed(2));

                // Centering for the closing lines is sent only when not running under the IDE.
                if (!Utils.IsRunningUnderIDE())
                {
                    b.Append(ESCCommand.CenterText());
                }

                // DPP breakdown for mode 1: taxed and untaxed bases from PenjualanDao.GetDPP, each
                // centered by CreateHeader to the paper width.
                if (PPN != 0)
                {
                    if (_StatusPPn == 1)
                    {
                        string fixPPN = string.Format("PPn : DPP={0} PPn={1}", NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, true, jenisNota)), NumberPrinter.NumberToString(PPN));
                        b.Append(CreateHeader(fixPPN, jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                        fixPPN = string.Format("Non PPn : DPP={0} ", NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, false, jenisNota)));
                        b.Append(CreateHeader(fixPPN, jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                    }
                }

                // Diskon
                if (SettingAppHelper.TampilkanKeteranganHemat == "1")
                {
                    b.Append(ESCCommand.CenterText());
                    // Savings shown are JumlahHemat plus the per-item discounts summed above,
                    // rounded to whole rupiah.
                    b.Append("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDiskonRp, 0))).Append(ESCCommand.LineFeed(1));
                }

                // Point lines need the prize-exchange point setting and a sales note.
                if (MainProgram.SPSettingPoin == PengaturanHelper.EnumSettingPoin.PoinTukarHadiah && jenisNota == EnumPrintNota.NotaPenjualan)
                {
                    b.Append(ESCCommand.CenterText());
                    b.Append("Anda Mendapatkan Poin = " + Poin.ToString()).Append(ESCCommand.LineFeed(1));
                    b.Append(ESCCommand.CenterText());
                    b.Append("Total Poin = " + TotalPoin.ToString()).Append(ESCCommand.LineFeed(1));
                }

                // Footer
                if (SettingAppHelper.Footer1 != string.Empty)
                    b.Append(SettingAppHelper.Footer1).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Footer2 != string.Empty)
                    b.Append(SettingAppHelper.Footer2).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Footer3 != string.Empty)
                    b.Append(SettingAppHelper.Footer3).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Footer4 != string.Empty)
                    b.Append(SettingAppHelper.Footer4).Append(ESCCommand.LineFeed(1));
                // Feeds the requested blank lines, turns condensed mode off, then cuts the paper
                // when the auto cutter is enabled.
                b.Append(ESCCommand.LineFeed(lineFeed));
                b.Append(ESCCommand.FontCondensedOff());
                if (CymeNo.Settings.Penjualan.AutoCutter)
                    b.Append(ESCCommand.CutPaper());

                // The whole text goes out in one call, with or without the logo; the cash drawer
                // command follows for every note type.
                if (SettingAppHelper.TampilkanLogo == "1")
                    RawPrinter.SendStringAndLogoToPrinter(_printerName, b.ToString(), false);
                else
                    RawPrinter.SendStringToPrinter(_printerName, b.ToString());
                RawPrinter.OpenCashDrawer(_printerName, CymeNo.Settings.Penjualan.Cashdrawer);
            }
            catch (Exception x)
            {
                // Errors are shown to the user and not rethrown, so callers never see an exception
                // from this method.
                MsgHelper.MsgError("Cetak Printer MiniPOS8cm ada kesalahan!" + Environment.NewLine + x.Message);
            }
        }

        /// <summary>
        /// Centers s by padding both sides with half the gap, rounded down, then pads the result
        /// to fixedLength. Example: a 14-char text in 48 gives 17 spaces on each side. When s is
        /// longer than fixedLength it is returned unchanged.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            // center print
            string inStr = s;
            string kosong = string.Empty;
            if (inStr.Length > fixedLength)
                inStr.PadRight(fixedLength);

            // Half the gap, rounded down, is built one space at a time: 48 - 15 = 33 gives 16
            // spaces on each side, 47 chars, then padded to 48.
            int subtrahend = fixedLength - inStr.Length;
            for (int index = 1; subtrahend / 2 >= index; ++index)
                kosong += " ";
            string returnStr = kosong + inStr + kosong;
            return returnStr.PadRight(fixedLength);
        }

        /// <summary>
        /// Sum of item quantities, reset at the start of each Cetak.
        /// </summary>
        private double _JmlItems = 0;
        /// <summary>
        /// Payment type text set per note type; the value "TUNAI" changes how the payment and
        /// balance rows are worked out.
        /// </summary>
        private string JenisPenjualan = string.Empty;
        /// <summary>
        /// Subtotal summed from JumlahHarga over every row.
        /// </summary>
        private double TotalHarga = 0;//jumlah rupiah
        private double Tunai = 0;//jumlah rupiah
        private double Kredit = 0;//jumlah rupiah
        /// <summary>
        /// Change from the first row; for non-cash notes it is replaced by Kredit before printing
        /// and used in the balance rows.
        /// </summary>
        private double UangKembali = 0;//jumlah rupiah
        private double Potongan = 0; //potongan rupiah
        private double PPN = 0;//jumlah ppn
        /// <summary>
        /// Bayar from the first row, adjusted before printing as described at the payment rows.
        /// </summary>
        private double Dibayar = 0; //dibayar
        private double Biayalain = 0; //biaya-biaya lain
        private double Servis = 0;
        private double JumlahHemat = 0;//jumlah hemat rupiah
        /// <summary>
        /// Sum of per-item discount amounts over all rows, shown in the savings line.
        /// </summary>
        private double TotalDiskonRp = 0;//jumlah diskon rupiah
        /// <summary>
        /// Static point values, set only when a sales note is read.
        /// </summary>
        private static double Poin = 0;
        private static double TotalPoin = 0;
        private string JenisPelanggan = string.Empty;
        /// <summary>
        /// Code from the row's kode column, used to look up the supplier debt or customer
        /// receivable.
        /// </summary>
        private string KodeCustomer = string.Empty;

        #region field
        private string _printerName = string.Empty;
        private string _NoBukti = string.Empty;
        /// <summary>
        /// Static, so it is shared by all instances and overwritten for each receipt that has a
        /// row.
        /// </summary>
        private static string NamaSales = string.Empty;
        #endregion
    }
}

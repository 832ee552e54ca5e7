/*
 * Builds one printed receipt for a stored transaction as a single string of printer control codes
 * and sends it to a named printer in one call. Cetak runs a query for the document number. The
 * first row supplies the header details, and every row adds one item line. The class fields
 * collect the totals, payment and point values that the summary, balance and footer sections print
 * after the reader closes. CreateHeader centres short lines such as balance titles and tax
 * summaries. Any exception ends the print and is shown as an error message.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Text;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Helper.PengaturanHelper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    /// <summary>
    /// Each instance is bound to one printer and one document number. Cetak can be called on it
    /// more than once.
    /// </summary>
    public class MiniPOS6cm : IMiniPOS6cm
    {
        private string _printerName = string.Empty;
        private string _NoBukti = string.Empty;
        private string _TglTargetSelesai = "-";
        /// <summary>
        /// Quantity total printed in the footer. Cetak resets it at the start of each call.
        /// </summary>
        private double _JmlItems = 0;

        // akumulasi data
        private string JenisPenjualan = string.Empty;
        /// <summary>
        /// Payment captions chosen from the sale status: "Bayar"/"Kembali" for cash, "Uang
        /// Muka"/"Piutang" otherwise.
        /// </summary>
        private string TextUangBayar;
        private string TextKembali;
        private double Tunai = 0;
        private double Kredit = 0;
        private string Catatan = string.Empty;
        private double TotalHarga = 0;
        private double UangKembali = 0;
        private double Potongan = 0;
        private double PPN = 0;
        /// <summary>
        /// Static, so all instances share it. Only sales notes assign it, and it is printed only
        /// for sales notes.
        /// </summary>
        private static double DpOrder = 0;
        private double Dibayar = 0;
        private double Biayalain = 0;
        private double JumlahHemat = 0;
        /// <summary>
        /// Sum of per-row rupiah discounts. Cetak adds to it row by row but does not reset it at
        /// the start, unlike _JmlItems.
        /// </summary>
        private double TotalDIskonRp = 0;
        /// <summary>
        /// Static point values shared by all instances. They are filled only for sales notes, and
        /// read only when point-for-gift mode is on.
        /// </summary>
        private static double Poin = 0;
        private static double TotalPoin = 0;
        private string JenisPelanggan = string.Empty;
        private string KodeCustomer = string.Empty;
        private static string _Sales = string.Empty;
        /// <summary>
        /// Static tax mode read from PenjualanDao once the first row is found. Value 2 shows a
        /// separate tax line and adds tax to the total. Value 1 leaves tax out of the total and
        /// prints DPP lines instead.
        /// </summary>
        private static int _StatusPPn = 0;
        private double Servis = 0;

        /// <summary>
        /// Only stores the printer name and document number. Nothing is queried until Cetak runs.
        /// </summary>
        public MiniPOS6cm(string printerName, string NoBukti) { _printerName = printerName; _NoBukti = NoBukti; }

        /// <summary>
        /// Builds the whole receipt in a StringBuilder and sends it with one RawPrinter call, then
        /// opens the cash drawer. If anything throws before the send, nothing reaches the printer.
        /// jumlahKarakter sets the paper width in characters, and lineFeed sets the blank lines fed
        /// before the cut.
        /// </summary>
        public void Cetak(EnumPrintNota jenisNota, int jumlahKarakter, int lineFeed, bool isCetakCustomer, bool isCetakSales)
        {
            try
            {
                // Restarted on each call so the footer item count covers only this document.
                _JmlItems = 0;
                // Separator rule. Its length drives every column width below; the worked widths
                // assume 32 characters.
                string VuTotalFix = StringPrinter.PrintChar('=', jumlahKarakter);
                StringBuilder sb = new StringBuilder();
                sb.Append(ESCCommand.CenterText());
                // Header lines are centred, and any line left empty in settings is skipped
                // entirely.
                if (SettingAppHelper.Header1 != String.Empty) sb.Append(SettingAppHelper.Header1).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Header2 != String.Empty) sb.Append(SettingAppHelper.Header2).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Header3 != String.Empty) sb.Append(SettingAppHelper.Header3).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Header4 != String.Empty) sb.Append(SettingAppHelper.Header4).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Header5 != String.Empty) sb.Append(SettingAppHelper.Header5).Append(ESCCommand.LineFeed(1));

                sb.Append(ESCCommand.LeftText());
                sb.Append(VuTotalFix).Append(ESCCommand.LineFeed(1));

                int TitleLength = 13;
                // Numbers get what the caption and " : " leave over. With a 32-character rule this
                // is 32 - 13 - 3 = 16, so caption 13 + separator 3 + number 16 fill the line
                // exactly.
                int totalNumberLength = VuTotalFix.Length - TitleLength - 3;
                sb.Append(ESCCommand.LeftText());

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Runs on the application-wide connection, so that connection must already be
                    // open when Cetak is called.
                    cmd.Connection = MainProgram.Conn;
                    cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, jenisNota);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        // Header, customer and payment columns are read from the first row only.
                        // Every later row is used just for its item columns and JumlahHarga. If
                        // the query returns no rows, all of this is skipped and the totals print
                        // from the fields as they stand.
                        if (reader.Read())
                        {
                            _StatusPPn = PenjualanDao.GetStatusPPn(_NoBukti, jenisNota);

                            string title = "BUKTI PEMBAYARAN";
                            string stsPenjualan = reader["statuspenjualan"].ToString();
                            // Only "0" counts as cash. Any other status, including an empty one,
                            // takes the credit captions and the Tunai/Kredit payment lines.
                            if (stsPenjualan == "0")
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
                            if (jenisNota == EnumPrintNota.NotaPenjualan) _Sales = PenjualanDao.GetSalesPenjualan(_NoBukti);
                            else _Sales = string.Empty;

                            // Kept for the debt or receivable balance lookup near the end.
                            KodeCustomer = reader["kode"] is DBNull ? string.Empty : reader["kode"].ToString();
                            if (jenisNota == EnumPrintNota.NotaPenjualan)
                            {
                                DpOrder = reader["uangmukaorder"] is DBNull ? 0 : double.Parse(reader["uangmukaorder"].ToString());
                            }

                            sb.Append(ESCCommand.CenterText());
                            sb.Append(title).Append(ESCCommand.LineFeed(1));
                            sb.Append(ESCCommand.LeftText());

                            sb.Append("Nota     : ").Append(_NoBukti).Append(ESCCommand.LineFeed(1));

                            if (SettingAppHelper.TampilkanTanggalTransaksi == "1")
                            {
                                // A missing transaction date falls back to the current clock time,
                                // in the same day/month/year hour:minute format.
                                string TanggalTransaksi = reader["tanggal"] is DBNull ? DateTime.Now.ToString("dd/MM/yyyy HH:mm") : Convert.ToDateTime(reader["tanggal"]).ToString("dd/MM/yyyy HH:mm");
                                sb.Append("Tanggal  : ").Append(TanggalTransaksi).Append(ESCCommand.LineFeed(1));
                            }
                            if (SettingAppHelper.TampilkanPelanggan == "1")
                            {
                                string listPelanggan = "Pelanggan: ";
                                // DBNull.ToString() yields an empty string, so a null name prints
                                // the default customer type name.
                                sb.Append(listPelanggan).Append(string.IsNullOrEmpty(reader["atasnama"].ToString()) ? MainProgram.DefaultNamaJenisPelanggan : reader["atasnama"].ToString()).Append(ESCCommand.LineFeed(1));
                            }
                            // The table line appears only when the table note is non-blank after
                            // trimming.
                            if (reader["ketmeja"].ToString().Trim() != string.Empty)
                                sb.Append("Meja     : ").Append(reader["ketmeja"].ToString()).Append(ESCCommand.LineFeed(1));
                            if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                            {
                                string AlamatPelanggan = reader["alamatpelanggan"] is DBNull ? "-" : reader["alamatpelanggan"].ToString();
                                sb.Append("Alamat   : ").Append(AlamatPelanggan).Append(ESCCommand.LineFeed(1));
                            }
                            if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                            {
                                string Telp = reader["telp"] is DBNull ? "-" : reader["telp"].ToString();
                                sb.Append("Telp     : ").Append(Telp).Append(ESCCommand.LineFeed(1));
                            }
                            // The cashier line is padded or fitted to the full paper width.
                            sb.Append(StringPrinter.FixedLength("Kasir    : " + MainProgram.KodeUser, jumlahKarakter)).Append(ESCCommand.LineFeed(1));

                            string Keterangan = reader["keterangan"] is DBNull ? "-" : reader["keterangan"].ToString();
                            if (SettingAppHelper.TampilkanKeteranganNota == "1")
                                sb.Append(Keterangan).Append(ESCCommand.LineFeed(1));

                            sb.Append(VuTotalFix).Append(ESCCommand.LineFeed(1));
                            string namaBarang = reader["namabarang"].ToString();
                            string jml = reader["Jumlah"].ToString();
                            string sat = reader["Satuan"].ToString();
                            double harjul = Double.Parse(reader["HargaJual"].ToString());
                            // Line total = unit price × quantity rounded to whole rupiah. Example:
                            // 12500 × 3 = 37500.
                            double totalharjul = Math.Round(Double.Parse(reader["HargaJual"].ToString()) * Double.Parse(reader["Jumlah"].ToString()), 0);
                            double diskonPersen = Math.Round(Double.Parse(reader["diskonpersen"].ToString()), 2);
                            // The per-unit discount is multiplied by quantity and rounded.
                            // Example: 1500 × 2 = 3000. This amount goes into TotalDIskonRp
                            // whether or not a discount line is printed.
                            double diskonitemx = Math.Round(Double.Parse(reader["diskonitem"].ToString()) * Double.Parse(reader["Jumlah"].ToString()), 0);
                            double JumlahHemat = Math.Round(diskonPersen, 1);

                            JenisPelanggan = reader["namajenispelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : reader["namajenispelanggan"].ToString();

                            TotalDIskonRp = TotalDIskonRp + diskonitemx;
                            // Quantities are rounded to three decimals before summing. Example:
                            // 1.5 then 2 gives an item count of 3.5.
                            _JmlItems = _JmlItems + Math.Round(Double.Parse(jml), 3);

                            // Payment, total, discount, tax, shipping and service figures are read
                            // once here from the first row. The parse uses the current culture.
                            Dibayar = Double.Parse(reader["Bayar"].ToString());
                            // TotalHarga starts from the first row's JumlahHarga. The loop below
                            // adds each later row's rounded value, giving the sum over all rows.
                            TotalHarga = Math.Round(Double.Parse(reader["JumlahHarga"].ToString()));
                            UangKembali = Double.Parse(reader["kembali"].ToString());
                            Potongan = Double.Parse(reader["potonganrp"].ToString());
                            PPN = Double.Parse(reader["ppnrp"].ToString());
                            Biayalain = Double.Parse(reader["biayalain"].ToString());
                            Servis = Double.Parse(reader["servicerp"].ToString());

                            Tunai = double.Parse(reader["Tunai"].ToString());
                            Kredit = double.Parse(reader["Kredit"].ToString());
                            Catatan = reader["Catatan"].ToString().Trim();

                            // Default mode prints the item name on its own full-width line, then
                            // the note, then a quantity line. The other mode puts quantity, name,
                            // price and total on one line and prints the note after any discount
                            // line.
                            if (SettingAppHelper.PrintMode == EnumPrintMode.Default)
                            {
                                string ItemName = StringPrinter.FixedLength(namaBarang, VuTotalFix.Length);
                                sb.Append(ItemName).Append(ESCCommand.LineFeed(1));
                                if (Catatan != string.Empty) sb.Append(Catatan).Append(ESCCommand.LineFeed(1));
                                // Default quantity line widths: qty 4 + space + unit 4 + space +
                                // "x" 3 + price 9 = 22. The total takes the remaining L - 22,
                                // which is 10 on a 32-wide rule.
                                string ItemQty = StringPrinter.RightAlignment(jml, 4);
                                sb.Append(ItemQty);
                                string ItemSatuan = StringPrinter.FixedLength(sat, 4);
                                sb.Append(" " + ItemSatuan);
                                sb.Append(" " + StringPrinter.FixedLength("x", 3));
                                string ItemHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(harjul), 9);
                                sb.Append(ItemHarga);
                                string TotalHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalharjul), VuTotalFix.Length - 22);
                                sb.Append(TotalHarga).Append(ESCCommand.LineFeed(1));
                                // A discount line is printed only when the percentage is non-zero.
                                // A rupiah-only discount with 0% prints no line but still counts
                                // toward the savings total.
                                if (diskonPersen == 0) { }
                                else
                                {
                                    string Persendiskon = MainProgram.TampilkanPersenDiskonPadaNota == EnumStatusYaTidak.Ya ? $"({diskonPersen}%)" : string.Empty;
                                    string Caption1kondisi = StringPrinter.FixedLength("   Diskon " + Persendiskon, 18);
                                    sb.Append(Caption1kondisi);
                                    // Caption 18 plus amount (L - 18) fills the line. The amount
                                    // is prefixed with "-".
                                    string Harga1kondisi = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonitemx), VuTotalFix.Length - 18);
                                    sb.Append(Harga1kondisi).Append(ESCCommand.LineFeed(1));
                                }
                            }
                            else
                            {
                                string ItemQty = StringPrinter.RightAlignment(jml, 4);
                                sb.Append(ItemQty);
                                // Compact widths: qty 4 + name (L - 18) + price 7 + total 7 = L.
                                // At 32 characters the name, including its leading space, gets 14.
                                string ItemName = StringPrinter.FixedLength(" " + namaBarang, VuTotalFix.Length - 18);
                                sb.Append(ItemName);
                                string ItemHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(harjul), 7);
                                sb.Append(ItemHarga);
                                string TotalHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalharjul), 7);
                                sb.Append(TotalHarga).Append(ESCCommand.LineFeed(1));
                                if (diskonPersen == 0)
                                { }
                                else
                                {
                                    string Persendiskon = MainProgram.TampilkanPersenDiskonPadaNota == EnumStatusYaTidak.Ya ? $"({diskonPersen}%)" : string.Empty;
                                    string Caption1kondisi = StringPrinter.FixedLength("   Diskon " + Persendiskon, 18);
                                    sb.Append(Caption1kondisi);
                                    string Harga1kondisi = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonitemx), VuTotalFix.Length - 18);
                                    sb.Append(Harga1kondisi).Append(ESCCommand.LineFeed(1));
                                }
                                if (Catatan != string.Empty) sb.Append(Catatan).Append(ESCCommand.LineFeed(1));
                            }
                            // Points are fetched once, using the first row's customer code. This
                            // happens only for sales notes.
                            if (jenisNota == EnumPrintNota.NotaPenjualan)
                            {
                                string KodePelanggan = reader["kode"] is DBNull ? string.Empty : reader["kode"].ToString();
                                Poin = TransaksiPoinDao.GetPoinTransaksi(_NoBukti);
                                TotalPoin = TransaksiPoinDao.GetTotalPoinPelanggan(KodePelanggan, MainProgram.SPPeriodePoinAwal, MainProgram.SPPeriodeTukarAkhir);
                            }
                            // Remaining rows repeat the first-row item layout exactly. Any change
                            // to one branch must be mirrored in the other.
                            while (reader.Read())
                            {
                                namaBarang = reader["namabarang"].ToString();
                                jml = reader["Jumlah"].ToString();
                                sat = reader["Satuan"].ToString();
                                harjul = Double.Parse(reader["HargaJual"].ToString());
                                totalharjul = Math.Round(Double.Parse(reader["HargaJual"].ToString()) * Double.Parse(reader["Jumlah"].ToString()), 0);
                                diskonPersen = Math.Round(Double.Parse(reader["diskonpersen"].ToString()), 2);
                                diskonitemx = Math.Round(Double.Parse(reader["diskonitem"].ToString()) * Double.Parse(reader["Jumlah"].ToString()), 0);
                                // This assigns the field, so after the loop it holds the rounded
                                // discount percent of the last row read. That value is added into
                                // the savings line.
                                JumlahHemat = Math.Round(diskonPersen, 1);

                                Catatan = reader["Catatan"].ToString().Trim();
                                TotalDIskonRp = TotalDIskonRp + diskonitemx;
                                _JmlItems = _JmlItems + Math.Round(Double.Parse(jml), 3);

                                if (SettingAppHelper.PrintMode == EnumPrintMode.Default)
                                {
                                    string ItemName = StringPrinter.FixedLength(namaBarang, VuTotalFix.Length);
                                    sb.Append(ItemName).Append(ESCCommand.LineFeed(1));
                                    if (Catatan != string.Empty) sb.Append(Catatan).Append(ESCCommand.LineFeed(1));
                                    string ItemQty = StringPrinter.RightAlignment(jml, 4);
                                    sb.Append(ItemQty);
                                    string ItemSatuan = StringPrinter.FixedLength(sat, 4);
                                    sb.Append(" " + ItemSatuan);
                                    sb.Append(" " + StringPrinter.FixedLength("x", 3));
                                    string ItemHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(harjul), 9);
                                    sb.Append(ItemHarga);
                                    string TotalHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalharjul), VuTotalFix.Length - 22);
                                    sb.Append(TotalHarga).Append(ESCCommand.LineFeed(1));
                                    if (diskonPersen == 0)
                                    { }
                                    else
                                    {
                                        string Persendiskon = MainProgram.TampilkanPersenDiskonPadaNota == EnumStatusYaTidak.Ya ? $"({diskonPersen}%)" : string.Empty;
                                        string Caption1kondisi = StringPrinter.FixedLength("   Diskon " + Persendiskon, 18);
                                        sb.Append(Caption1kondisi);
                                        string Harga1kondisi = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonitemx), VuTotalFix.Length - 18);
                                        sb.Append(Harga1kondisi).Append(ESCCommand.LineFeed(1));
                                    }
                                }
                                else
                                {
                                    string ItemQty = StringPrinter.RightAlignment(jml, 4);
                                    sb.Append(ItemQty);
                                    string ItemName = StringPrinter.FixedLength(" " + namaBarang, VuTotalFix.Length - 18);
                                    sb.Append(ItemName);
                                    string ItemHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(harjul), 7);
                                    sb.Append(ItemHarga);
                                    string TotalHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalharjul), 7);
                                    sb.Append(TotalHarga).Append(ESCCommand.LineFeed(1));
                                    if (diskonPersen == 0)
                                    { }
                                    else
                                    {
                                        string Persendiskon = MainProgram.TampilkanPersenDiskonPadaNota == EnumStatusYaTidak.Ya ? $"({diskonPersen}%)" : string.Empty;
                                        string Caption1kondisi = StringPrinter.FixedLength("   Diskon " + Persendiskon, 18);
                                        sb.Append(Caption1kondisi);
                                        string Harga1kondisi = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonitemx), VuTotalFix.Length - 18);
                                        sb.Append(Harga1kondisi).Append(ESCCommand.LineFeed(1));
                                    }
                                    if (Catatan != string.Empty) sb.Append(Catatan).Append(ESCCommand.LineFeed(1));
                                }
                                // Adds this row's JumlahHarga, rounded to whole rupiah, to the
                                // running total begun at the first row.
                                TotalHarga += Math.Round(Double.Parse(reader["JumlahHarga"].ToString()), 0);
                            }
                        }
                    }
                }
                sb.Append(VuTotalFix).Append(ESCCommand.LineFeed(1));

                string Total1 = "Sub Total";
                // The first total is captioned "Total Harga" only when there is no discount, tax,
                // shipping or service, since no second total line is printed in that case (see 333).
                if (Potongan == 0 && PPN == 0 && Biayalain == 0 && Servis == 0)
                {
                    Total1 = "Total Harga";
                }
                // Caption padded to 13 characters, then " : " and the number right-aligned in
                // totalNumberLength.
                sb.Append(StringPrinter.FixedLength(Total1, TitleLength));
                sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(TotalHarga), totalNumberLength)).Append(ESCCommand.LineFeed(1));

                // Each adjustment line is printed only when its amount is non-zero.
                if (Potongan != 0)
                {
                    sb.Append(StringPrinter.FixedLength("Potongan", TitleLength));
                    sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Potongan), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                }

                // The tax line is shown only in tax mode 2. In mode 1 the tax appears instead in
                // the DPP summary below the footer rule.
                if (_StatusPPn == 2)
                {
                    if (PPN != 0)
                    {
                        sb.Append(StringPrinter.FixedLength("Pajak", TitleLength));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(PPN), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                    }
                }

                if (Biayalain != 0)
                {
                    sb.Append(StringPrinter.FixedLength("Biaya Kirim", TitleLength));
                    sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Biayalain), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                }

                if (Servis != 0)
                {
                    sb.Append(StringPrinter.FixedLength("Servis", TitleLength));
                    sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Servis), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                }

                if (jenisNota == EnumPrintNota.NotaPenjualan)
                {
                    // The order down payment is shown only for sales notes with a non-zero
                    // DpOrder. It is not subtracted from any printed total.
                    if (DpOrder != 0)
                    {
                        sb.Append(StringPrinter.FixedLength("Dp Order", TitleLength));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(DpOrder), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                    }
                }

                sb.Append(VuTotalFix).Append(ESCCommand.LineFeed(1));

                // The second "Total Harga" appears only when a discount, tax, shipping or service
                // exists.
                if (Potongan != 0 || PPN != 0 || Biayalain != 0 || Servis != 0)
                {
                    if (_StatusPPn == 1)
                    {
                        // Mode 1 leaves PPN out of the total. Example: 100000 - 5000 + 0 + 0 =
                        // 95000.
                        double ttlharga = TotalHarga - Potongan + Biayalain + Servis;
                        sb.Append(StringPrinter.FixedLength("Total Harga", TitleLength));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(ttlharga), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                    }
                    else if (_StatusPPn == 2)
                    {
                        // Mode 2 adds PPN. With the same figures and PPN 10450 the total is
                        // 105450.
                        double DasarPengenaanPajak = TotalHarga - Potongan + PPN + Biayalain + Servis;
                        sb.Append(StringPrinter.FixedLength("Total Harga", TitleLength));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(DasarPengenaanPajak), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                    }
                    else
                    {
                        // Any other tax mode uses the same formula as mode 2.
                        double totalikutpajak = TotalHarga - Potongan + PPN + Biayalain + Servis;
                        sb.Append(StringPrinter.FixedLength("Total Harga", TitleLength));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalikutpajak), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                    }
                }

                if (JenisPenjualan == "TUNAI")
                {
                    // The cash line prints the stored payment plus change. Example: Bayar 45000
                    // and kembali 5000 print as 50000 paid and 5000 change.
                    Dibayar += UangKembali;
                    sb.Append(StringPrinter.FixedLength(TextUangBayar, TitleLength));
                    sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Dibayar), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                    sb.Append(StringPrinter.FixedLength(TextKembali, TitleLength));
                    sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(UangKembali), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                }
                else
                {
                    // For credit sales, the down-payment caption shows Tunai and the receivable
                    // caption shows Kredit.
                    sb.Append(StringPrinter.FixedLength(TextUangBayar, TitleLength));
                    sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Tunai), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                    sb.Append(StringPrinter.FixedLength(TextKembali, TitleLength));
                    sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Kredit), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                }

                // The balance block depends on the note type: purchase notes look up supplier
                // debt, and all other notes look up customer receivables, both by KodeCustomer.
                if (MainProgram.TampilkanSaldoHutangPiutangNota)
                {
                    sb.Append(VuTotalFix).Append(ESCCommand.LineFeed(1));
                    if (jenisNota == EnumPrintNota.NotaPembelian)
                    {
                        double totalHutang = SupplierDao.GetTotalHutang(KodeCustomer);
                        // Balances below 1 are treated as none, and the whole block is skipped.
                        if (totalHutang >= 1)
                        {
                            sb.Append(CreateHeader("--- HUTANG ---", jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                            if (JenisPenjualan == "TUNAI")
                            {
                                sb.Append(StringPrinter.FixedLength("Saldo Awal", TitleLength));
                                sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalHutang), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                // For credit notes, the opening balance is the current balance
                                // minus this note's credit. Example: receivable 300000 and Kredit
                                // 50000 give opening 250000 and closing 300000.
                                sb.Append(StringPrinter.FixedLength("Saldo Awal", TitleLength));
                                sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalHutang - Kredit), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                            }
                            sb.Append(StringPrinter.FixedLength("Saldo Akhir", TitleLength));
                            sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalHutang), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                        }
                    }
                    else
                    {
                        double totalPiutang = PelangganDao.GetTotalPiutang(KodeCustomer);
                        if (totalPiutang >= 1)
                        {
                            sb.Append(CreateHeader("--- PIUTANG ---", jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                            if (JenisPenjualan == "TUNAI")
                            {
                                sb.Append(StringPrinter.FixedLength("Saldo Awal", TitleLength));
                                sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalPiutang), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                sb.Append(StringPrinter.FixedLength("Saldo Awal", TitleLength));
                                sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalPiutang - Kredit), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                            }
                            sb.Append(StringPrinter.FixedLength("Saldo Akhir", TitleLength));
                            sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalPiutang), totalNumberLength)).Append(ESCCommand.LineFeed(1));
                        }
                    }
                }

                sb.Append(VuTotalFix).Append(ESCCommand.LineFeed(1));

                // Footer line: date 10 + time 10 + item count 12 = 32 characters. It shows the
                // print time, not the transaction time.
                string colTanggal = StringPrinter.FixedLength(DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy"), 10);
                string colJam = StringPrinter.FixedLength(" " + DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm"), 10);
                string colItems = StringPrinter.RightAlignment("   Item : " + _JmlItems.ToString() + " ", 12);
                sb.Append(colTanggal);
                sb.Append(colJam);
                sb.Append(colItems).Append(ESCCommand.LineFeed(2));

                #region << Center >>
                // Centring is skipped under the IDE. The savings and points lines below set
                // centring themselves either way.
                if (!Utils.IsRunningUnderIDE())
                {
                    sb.Append(ESCCommand.CenterText());
                }
                if (PPN != 0)
                {
                    // DPP lines appear only in tax mode 1 with non-zero tax. GetDPP is called with
                    // true for the taxed base and false for the untaxed base.
                    if (_StatusPPn == 1)
                    {
                        string ppn = $"Pajak : DPP={NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, true, jenisNota))} Pajak={NumberPrinter.NumberToString(PPN)}";
                        sb.Append(CreateHeader(ppn, jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                        ppn = $"Non Pajak : DPP={NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, false, jenisNota))} ";
                        sb.Append(CreateHeader(ppn, jumlahKarakter)).Append(ESCCommand.LineFeed(1));
                    }
                }
                if (SettingAppHelper.TampilkanKeteranganHemat == "1")
                {
                    sb.Append(ESCCommand.CenterText());
                    // Savings = JumlahHemat + TotalDIskonRp, rounded to whole rupiah.
                    sb.Append("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDIskonRp, 0))).Append(ESCCommand.LineFeed(1));
                }
                // Points are printed only in point-for-gift mode on sales notes, using the static
                // values fetched after the first row.
                if (MainProgram.SPSettingPoin == EnumSettingPoin.PoinTukarHadiah && jenisNota == EnumPrintNota.NotaPenjualan)
                {
                    sb.Append(ESCCommand.CenterText());
                    sb.Append("Anda Mendapatkan Poin = " + Poin.ToString()).Append(ESCCommand.LineFeed(1));
                    sb.Append(ESCCommand.CenterText());
                    sb.Append("Total Poin = " + TotalPoin.ToString()).Append(ESCCommand.LineFeed(1));
                }
                #endregion


                // Footers keep whatever alignment was last set, and empty footer settings are
                // skipped.
                if (SettingAppHelper.Footer1 != String.Empty) sb.Append(SettingAppHelper.Footer1).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Footer2 != String.Empty) sb.Append(SettingAppHelper.Footer2).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Footer3 != String.Empty) sb.Append(SettingAppHelper.Footer3).Append(ESCCommand.LineFeed(1));
                if (SettingAppHelper.Footer4 != String.Empty) sb.Append(SettingAppHelper.Footer4).Append(ESCCommand.LineFeed(1));
                // The feed comes before the cut so that the last printed line clears the cutter.
                sb.Append(ESCCommand.LineFeed(lineFeed));
                sb.Append(ESCCommand.FontCondensedOff());
                if (CymeNo.Settings.Penjualan.AutoCutter)
                    sb.Append(ESCCommand.CutPaper());

                // With the logo option on, the text goes through the logo-aware sender. Otherwise
                // it is sent as a plain raw string.
                if (SettingAppHelper.TampilkanLogo == "1")
                    PrintDirectHelper.RawPrinter.SendStringAndLogoToPrinter(_printerName, sb.ToString(), false);
                else
                    RawPrinter.SendStringToPrinter(_printerName, sb.ToString());

                // Called after every successful send, with the cash drawer setting from the sales
                // settings.
                RawPrinter.OpenCashDrawer(_printerName, CymeNo.Settings.Penjualan.Cashdrawer);
            }
            catch (Exception e)
            {
                // The error is shown to the user and not rethrown, so the caller cannot tell
                // whether printing succeeded.
                MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// Centers s within fixedLength by putting the same padding on both sides, with half the
        /// spare room rounded down, then right-pads. Example: 14 characters in 32 gives 9 spaces each
        /// side, 32 in all. When s is longer than fixedLength, the loop adds nothing and the text
        /// is returned at full length, not cut.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            string ss = s;
            string Spasi = string.Empty;
            if (ss.Length > fixedLength) ss.PadRight(fixedLength);
            // Negative when the text is longer than the width, so no padding is added.
            int sisa = fixedLength - ss.Length;
            // A spare of 5 gives 2 spaces each side and a spare of 3 gives 1, and PadRight fills
            // the rest.
            for (int i = 1; i <= sisa / 2; i++)
                Spasi += " ";
            string header = Spasi + ss + Spasi;
            // The result is at least fixedLength long. With an odd spare, the one leftover space
            // goes on the right.
            return header.PadRight(fixedLength);
        }
    }
}

/*
 * Builds a text receipt for a gold sale, with printer control codes from ESCCommand, and sends it
 * raw to a named printer before opening the cash drawer. Cetak is the only entry point. It writes
 * the shop header from settings and reads the receipt's rows from MainProgram.Conn using the query
 * from SQLNotaPrint.StrSQL. It prints each item with its barcode, Kadar percentage, discount and
 * making fee, then the totals, the payment block, a date and item-count line, and the footer.
 * Every column width comes from the separator, whose length is jumlahKarakter. The summary figures
 * live in instance fields that the row reading fills, so they must be read before the totals block
 * is written.
 */
using System;
using System.Text;
using CymeNo.Settings;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    /// <summary>
    /// One instance is bound to one printer and one receipt number. Its fields carry values from
    /// the row reading to the totals block within a single Cetak call.
    /// </summary>
    public class MiniPOS6cmEmas : IMiniPOS6cm
    {
       
        /// <summary>
        /// Labels for the payment and remainder lines. They are set only when the note type is
        /// NotaPenjualanEmas; for other types they keep whatever the fields already hold.
        /// </summary>
        private string TextUangBayar, TextKembali;
        private string _printerName = string.Empty;
        private string _NoBukti = string.Empty;
        private double _JmlItems = 0;
        private string JenisPenjualan = string.Empty;
        /// <summary>
        /// Receipt-level amounts taken from the first result row. TotalHarga is the exception and
        /// is summed over all rows.
        /// </summary>
        private double Tunai = 0, Kredit = 0, TotalHarga = 0, UangKembali = 0, Potongan = 0, PPN = 0, Dibayar = 0, Biayalain = 0, JumlahHemat = 0;
        private double TotalDIskonRp = 0;
        private string JenisPelanggan = string.Empty;
        /// <summary>
        /// Only stores the printer name and receipt number; nothing is queried or printed until
        /// Cetak runs.
        /// </summary>
        public MiniPOS6cmEmas(string printerName, string NoBukti)
        {
            _printerName = printerName;
            _NoBukti = NoBukti;
        }

        /// <summary>
        /// Of the parameters, only jumlahKarakter (line width and separator length) and lineFeed
        /// (blank lines after the footer) affect the output.
        /// </summary>
        public void Cetak(EnumPrintNota jenisNota, int jumlahKarakter, int lineFeed, bool isCetakCustomer, bool isCetakSales)
        {
           
            // Any failure ends up in the catch below, such as a closed connection, a DBNull
            // numeric column or a printer error. If it happens before the send, no part of the
            // receipt is printed.
            try
            {
                // Reset so the item count printed in the footer reflects only this call's rows.
                _JmlItems = 0;
                // With jumlahKarakter 32 this is 32 '=' characters. Every other width below is
                // computed from its Length.
                string SeperatorGarisAtas = StringPrinter.PrintChar('=', jumlahKarakter);
                StringBuilder StrBuild = new StringBuilder();

                StrBuild.Append(ESCCommand.FontCondensedOn());

                //Cetak Header
                StrBuild.Append(ESCCommand.CenterText());
                if (SettingAppHelper.Header1 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Header1).Append(ESCCommand.LineFeed(1));

                // Header3 to Header5 are not preceded by their own CenterText, so they inherit the
                // centered alignment set here.
                StrBuild.Append(ESCCommand.FontCondensedOn());
                StrBuild.Append(ESCCommand.CenterText());
                if (SettingAppHelper.Header2 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Header2).Append(ESCCommand.LineFeed(1));

                StrBuild.Append(ESCCommand.CenterText());
                if (SettingAppHelper.Header3 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Header3).Append(ESCCommand.LineFeed(1));

                if (SettingAppHelper.Header4 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Header4).Append(ESCCommand.LineFeed(1));

                if (SettingAppHelper.Header5 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Header5).Append(ESCCommand.LineFeed(1));

                StrBuild.Append(SeperatorGarisAtas).Append(ESCCommand.LineFeed(1));

                const int PanjangLebar1 = 12;
                // Label width 12 plus " : " plus this value equals the full width. For 32
                // characters that is 12 + 3 + 17.
                int panjanglebar2 = SeperatorGarisAtas.Length - PanjangLebar1 - 3;

                StrBuild.Append(ESCCommand.LeftText());

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Uses the application's shared connection, which has to be open already for
                    // ExecuteReader to succeed.
                    cmd.Connection = MainProgram.Conn;
                    cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, jenisNota);
                    using (FbDataReader rd = cmd.ExecuteReader())
                    {
                        // With no rows, no item lines are printed. The totals then come from the
                        // fields' current values, which are zero on a fresh instance, and the
                        // receipt is still sent.
                        if (rd.Read())
                        {
                            string notaPenjualanTanggalJatuhTempo = "BUKTI PEMBAYARAN";
                            DateTime tgljatuhtempo = DateTime.Now;

                            // Only the gold-sale note reads the sale status. A "0" status means a
                            // cash sale; any other value is treated as credit, which changes the
                            // payment labels.
                            if (jenisNota == EnumPrintNota.NotaPenjualanEmas)
                            {
                                notaPenjualanTanggalJatuhTempo = "BUKTI PEMBAYARAN";
                                // This conversion throws if JatuhTempo is empty, which sends the
                                // whole call to the catch.
                                tgljatuhtempo = Convert.ToDateTime(rd["JatuhTempo"].ToString());
                                string jenispenjualan = rd["statuspenjualan"].ToString();
                                if (jenispenjualan == "0")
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
                            }

                            StrBuild.Append(ESCCommand.CenterText());
                            StrBuild.Append(notaPenjualanTanggalJatuhTempo).Append(ESCCommand.LineFeed(1));
                            StrBuild.Append(ESCCommand.LeftText());
                            StrBuild.Append("Nota     : ").Append(_NoBukti).Append(ESCCommand.LineFeed(1));
                            // The customer label changes only for the Apotek build; both labels
                            // are padded to the same width so the values align.
                            var strpelanggan = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                            StrBuild.Append(strpelanggan).Append(string.IsNullOrEmpty(rd["NamaPelanggan"].ToString()) ? MainProgram.DefaultNamaJenisPelanggan : rd["NamaPelanggan"].ToString()).Append(ESCCommand.LineFeed(1));

                            // Settings are compared with the string "1", so any other value hides
                            // the line.
                            if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                            {
                                string alamat = rd["alamatpelanggan"] is DBNull ? "-" : rd["alamatpelanggan"].ToString();
                                StrBuild.Append("Alamat   : ").Append(alamat).Append(ESCCommand.LineFeed(1));
                            }

                            if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                            {
                                string telepon = rd["telp"] is DBNull ? "-" : rd["telp"].ToString();
                                StrBuild.Append("Telp     : ").Append(telepon).Append(ESCCommand.LineFeed(1));
                            }

                            // Both branches total 32 characters: 24 + 8 for returns and 20 + 12
                            // otherwise. They assume a 32-character line rather than using the
                            // separator length.
                            if (jenisNota == EnumPrintNota.NotaReturPenjualan)
                            {
                                StrBuild.Append(StringPrinter.FixedLength("Jenis    : " + JenisPenjualan, 24));
                                StrBuild.Append(StringPrinter.RightAlignment(MainProgram.KodeUser, 8)).Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                StrBuild.Append(StringPrinter.FixedLength("Jenis    : " + JenisPenjualan, 20));
                                StrBuild.Append(StringPrinter.RightAlignment(MainProgram.KodeUser, 12)).Append(ESCCommand.LineFeed(1));

                            }

                            StrBuild.Append(SeperatorGarisAtas).Append(ESCCommand.LineFeed(1));

                            // The first row is handled outside the loop because it also supplies
                            // the receipt-level fields below. Its item printing is duplicated in
                            // the while loop.
                            string namabarang = rd["namabarang"].ToString();
                            string jumlah = rd["Jumlah"].ToString();
                            string satuan = rd["Satuan"].ToString();
                            double HargaSatuan = Double.Parse(rd["HargaJual"].ToString());
                            // Line amount is the unit price times the quantity, rounded to a whole
                            // number. For example, 850,000 × 2 = 1,700,000.
                            double Harga = Math.Round(Double.Parse(rd["HargaJual"].ToString()) * Double.Parse(rd["Jumlah"].ToString()), 0);
                            double diskonpersen = Math.Round(Double.Parse(rd["diskonpersen"].ToString()), 2);
                            // The per-unit discount is scaled by the quantity. For example, 25,000
                            // × 2 gives 50,000, which is added to TotalDIskonRp for the savings
                            // line.
                            double diskonrp = Math.Round(Double.Parse(rd["diskonitem"].ToString()) * Double.Parse(rd["Jumlah"].ToString()), 0);
                            double ongkos = Math.Round(Double.Parse(rd["Ongkos"].ToString()), 0);
                            double kadaremas = Math.Round(Double.Parse(rd["kadaremas"].ToString()), 2);
                            string barcodeemas = rd["barcodeemas"].ToString().Trim();
                            double diskon = Math.Round(diskonpersen, 1);
                            JenisPelanggan = rd["namajenispelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : rd["namajenispelanggan"].ToString();
                            TotalDIskonRp += diskonrp;
                            _JmlItems++;
                            // Double.Parse uses the current culture and throws on an empty string,
                            // so a NULL in any of these columns aborts printing.
                            Dibayar = Double.Parse(rd["Bayar"].ToString());
                            // TotalHarga starts from the first row's JumlahHarga, which already
                            // holds its making fee. Each later row adds its JumlahHarga the same way.
                            TotalHarga = Math.Round(Double.Parse(rd["JumlahHarga"].ToString()));
                            UangKembali = Double.Parse(rd["kembali"].ToString());
                            Potongan = Double.Parse(rd["potonganrp"].ToString());
                            PPN = Double.Parse(rd["ppnrp"].ToString());
                            Biayalain = Double.Parse(rd["biayalain"].ToString());
                            Tunai = Double.Parse(rd["Tunai"].ToString());
                            Kredit = Double.Parse(rd["Kredit"].ToString());

                            // The item name gets a full line of its own, cut or padded to the
                            // separator width.
                            string first_colomn = StringPrinter.FixedLength(namabarang, SeperatorGarisAtas.Length);
                            StrBuild.Append(first_colomn).Append(ESCCommand.LineFeed(1));

                            // Produces a line such as "EM01 - Kadar(75%)". kadaremas is already
                            // rounded to two decimals.
                            string first_colomn_kadaremas = StringPrinter.FixedLength(barcodeemas + " - Kadar(" + kadaremas.ToString() + "%)", SeperatorGarisAtas.Length);
                            StrBuild.Append(first_colomn_kadaremas).Append(ESCCommand.LineFeed(1));

                            // The quantity row is 4 + 1 + 4 + 1 + 3 + 9 = 22 characters. The line
                            // total gets the remaining width, which is 10 on a 32-character line.
                            string second_colomn = StringPrinter.RightAlignment(jumlah, 4);
                            StrBuild.Append(second_colomn);
                            string third_colomn = StringPrinter.FixedLength(satuan, 4);
                            StrBuild.Append(" " + third_colomn);
                            StrBuild.Append(" " + StringPrinter.FixedLength("x", 3));
                            string fourth_colomn = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaSatuan), 9);
                            StrBuild.Append(fourth_colomn);
                            string fifth_colomn = StringPrinter.RightAlignment(NumberPrinter.NumberToString(Harga), SeperatorGarisAtas.Length - 22);
                            StrBuild.Append(fifth_colomn).Append(ESCCommand.LineFeed(1));

                            // A discount line appears only for a nonzero percentage. A rupiah
                            // discount with a zero percentage is still added to the total discount
                            // but not printed per item.
                            if (diskonpersen != 0)
                            {
                                string diskonketerangan = StringPrinter.FixedLength("   Diskon (" + diskonpersen.ToString() + "%)", 18);
                                StrBuild.Append(diskonketerangan);
                                // The label takes 18 characters and the negative amount is
                                // right-aligned in the rest of the line.
                                string diskonketerangan2 = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonrp), SeperatorGarisAtas.Length - 18);
                                StrBuild.Append(diskonketerangan2).Append(ESCCommand.LineFeed(1));
                            }

                            // The making fee is printed as its own line only when it is nonzero.
                            if (ongkos != 0)
                            {
                                string ongkosketerangan = StringPrinter.FixedLength("Ongkos    ", 18);
                                StrBuild.Append(ongkosketerangan);
                                string ongkosketerangan2 = StringPrinter.RightAlignment(NumberHelper.Separator(ongkos), SeperatorGarisAtas.Length - 18);
                                StrBuild.Append(ongkosketerangan2).Append(ESCCommand.LineFeed(1));
                            }

                            // Later rows repeat the item printing but do not re-read the
                            // receipt-level fields. Only TotalHarga, the discount total and the
                            // item count keep accumulating.
                            while (rd.Read())
                            {
                                namabarang = rd["namabarang"].ToString();
                                jumlah = rd["Jumlah"].ToString();
                                satuan = rd["Satuan"].ToString();
                                HargaSatuan = Double.Parse(rd["HargaJual"].ToString());
                                Harga = Math.Round(Double.Parse(rd["HargaJual"].ToString()) * Double.Parse(rd["Jumlah"].ToString()), 0);
                                diskonpersen = Math.Round(Double.Parse(rd["diskonpersen"].ToString()), 2);
                                diskonrp = Math.Round(Double.Parse(rd["diskonitem"].ToString()) * Double.Parse(rd["Jumlah"].ToString()), 0);
                                ongkos = Math.Round(Double.Parse(rd["Ongkos"].ToString()), 0);
                                kadaremas = Math.Round(Double.Parse(rd["kadaremas"].ToString()), 2);
                                barcodeemas = rd["barcodeemas"].ToString().Trim();
                                diskon = Math.Round(diskonpersen, 1);
                                TotalDIskonRp += diskonrp;
                                _JmlItems++;


                                first_colomn = StringPrinter.FixedLength(namabarang, SeperatorGarisAtas.Length);
                                StrBuild.Append(first_colomn).Append(ESCCommand.LineFeed(1));

                                first_colomn_kadaremas = StringPrinter.FixedLength(barcodeemas + " - Kadar(" + kadaremas.ToString() + "%)", SeperatorGarisAtas.Length);
                                StrBuild.Append(first_colomn_kadaremas).Append(ESCCommand.LineFeed(1));

                                second_colomn = StringPrinter.RightAlignment(jumlah, 4);
                                StrBuild.Append(second_colomn);
                                third_colomn = StringPrinter.FixedLength(satuan, 4);
                                StrBuild.Append(" " + third_colomn);
                                StrBuild.Append(" " + StringPrinter.FixedLength("x", 3));
                                fourth_colomn = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaSatuan), 9);
                                StrBuild.Append(fourth_colomn);
                                fifth_colomn = StringPrinter.RightAlignment(NumberPrinter.NumberToString(Harga), SeperatorGarisAtas.Length - 22);
                                StrBuild.Append(fifth_colomn).Append(ESCCommand.LineFeed(1));

                                if (diskonpersen == 0) { }
                                else
                                {
                                    string diskonketerangan = StringPrinter.FixedLength("   Diskon (" + diskonpersen.ToString() + "%)", 18);
                                    StrBuild.Append(diskonketerangan);
                                    string diskonketerangan2 = StringPrinter.RightAlignment("-" + NumberHelper.Separator(diskonrp), SeperatorGarisAtas.Length - 18);
                                    StrBuild.Append(diskonketerangan2).Append(ESCCommand.LineFeed(1));
                                }

                                if (ongkos != 0)
                                {
                                    string ongkosketerangan = StringPrinter.FixedLength("Ongkos    ", 18);
                                    StrBuild.Append(ongkosketerangan);
                                    string ongkosketerangan2 = StringPrinter.RightAlignment(NumberHelper.Separator(ongkos), SeperatorGarisAtas.Length - 18);
                                    StrBuild.Append(ongkosketerangan2).Append(ESCCommand.LineFeed(1));
                                }

                                // Each row's JumlahHarga is rounded before it is added. Math.Round
                                // uses banker's rounding, so 2.5 becomes 2.
                                TotalHarga = TotalHarga + Math.Round(Double.Parse(rd["JumlahHarga"].ToString()), 0);
                            }
                        }
                    }
                }
                // From here on, the output uses only the fields filled while reading, so this
                // block must follow the reader.
                StrBuild.Append(SeperatorGarisAtas).Append(ESCCommand.LineFeed(1));

                string totalhargastring = "Sub Total";
                // The heading reads "Total Harga" when there is no deduction, tax or other fee.
                // Otherwise it is a subtotal, and a final total line follows.
                if (Potongan == 0 && PPN == 0 && Biayalain == 0)
                {
                    totalhargastring = "Total Harga";
                }
                StrBuild.Append(StringPrinter.FixedLength(totalhargastring, PanjangLebar1));
                StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(TotalHarga), panjanglebar2)).Append(ESCCommand.LineFeed(1));

                // Each adjustment line is printed only when nonzero, using the same 12 / 3 /
                // remaining-width layout as the total.
                if (Potongan != 0)
                {
                    StrBuild.Append(StringPrinter.FixedLength("Potongan", PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Potongan), panjanglebar2)).Append(ESCCommand.LineFeed(1));
                }
                if (PPN != 0)
                {
                    StrBuild.Append(StringPrinter.FixedLength("PPN", PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(PPN), panjanglebar2)).Append(ESCCommand.LineFeed(1));
                }
                if (Biayalain != 0)
                {
                    StrBuild.Append(StringPrinter.FixedLength("Biayalain", PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Biayalain), panjanglebar2)).Append(ESCCommand.LineFeed(1));
                }
                if (Potongan != 0 || PPN != 0 || Biayalain != 0)
                {
                    // Final total = subtotal - deduction + tax + other fees. For example,
                    // 5,000,000 - 100,000 + 0 + 50,000 = 4,950,000. Other fees alone also make
                    // this line appear.
                    double totalharga = (TotalHarga - Potongan) + PPN + Biayalain;
                    StrBuild.Append(StringPrinter.FixedLength("Total Harga", PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalharga), panjanglebar2)).Append(ESCCommand.LineFeed(1));
                }
                if (JenisPenjualan == "TUNAI")
                {
                    // The printed paid amount is the stored payment plus the change. For example,
                    // 4,950,000 + 50,000 shows as 5,000,000, with 50,000 on the next line.
                    Dibayar = Dibayar + UangKembali;
                    StrBuild.Append(StringPrinter.FixedLength(TextUangBayar, PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Dibayar), panjanglebar2)).Append(ESCCommand.LineFeed(1));

                    StrBuild.Append(StringPrinter.FixedLength(TextKembali, PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(UangKembali), panjanglebar2)).Append(ESCCommand.LineFeed(1));
                }
                else
                {
                    StrBuild.Append(StringPrinter.FixedLength(TextUangBayar, PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Tunai), panjanglebar2)).Append(ESCCommand.LineFeed(1));

                    StrBuild.Append(StringPrinter.FixedLength(TextKembali, PanjangLebar1));
                    StrBuild.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Kredit), panjanglebar2)).Append(ESCCommand.LineFeed(1));
                }

                StrBuild.Append(SeperatorGarisAtas).Append(ESCCommand.LineFeed(1));
                // The date (10), time (10) and item count (12) add up to 32 characters whatever
                // jumlahKarakter is. The time printed is the print time, not the sale time.
                var colTanggal = StringPrinter.FixedLength(DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy"), 10);
                var colJam = StringPrinter.FixedLength(" " + DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm"), 10);
                // The count is of result rows, not of quantities. Three rows print "Item : 3"
                // whatever their Jumlah values are.
                var colItems = StringPrinter.RightAlignment("   Item : " + _JmlItems.ToString() + " ", 12);

                StrBuild.Append(colTanggal);
                StrBuild.Append(colJam);
                StrBuild.Append(colItems).Append(ESCCommand.LineFeed(2));

                // When running outside the IDE, everything after this point is centered, including
                // the footers.
                if (Utils.IsRunningUnderIDE() == false)
                {
                    StrBuild.Append(ESCCommand.CenterText());
                }
                if (SettingAppHelper.TampilkanKeteranganHemat == "1")
                {
                    StrBuild.Append(ESCCommand.CenterText());
                    // The savings figure is JumlahHemat plus the summed rupiah discounts, rounded
                    // to a whole number and formatted with thousand separators.
                    StrBuild.Append("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDIskonRp, 0))).Append(ESCCommand.LineFeed(1));
                }

                if (SettingAppHelper.Footer1 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Footer1).Append(ESCCommand.LineFeed(1));

                if (SettingAppHelper.Footer2 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Footer2).Append(ESCCommand.LineFeed(1));

                if (SettingAppHelper.Footer3 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Footer3).Append(ESCCommand.LineFeed(1));

                if (SettingAppHelper.Footer4 != string.Empty)
                    StrBuild.Append(SettingAppHelper.Footer4).Append(ESCCommand.LineFeed(1));

                // Extra blank lines requested by the caller are fed before condensed mode is
                // switched off and before the optional cut.
                StrBuild.Append(ESCCommand.LineFeed(lineFeed));
                StrBuild.Append(ESCCommand.FontCondensedOff());
                if (Penjualan.AutoCutter)
                    StrBuild.Append(ESCCommand.CutPaper());

                // The whole receipt goes to the printer as one raw string. The drawer is opened
                // afterwards, so a failure in sending skips the drawer.
                RawPrinter.SendStringToPrinter(_printerName, StrBuild.ToString());
                RawPrinter.OpenCashDrawer(_printerName, Penjualan.Cashdrawer);

            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a message and not rethrown, so the caller does
                // not learn that printing failed.
                MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + ex.Message);
            }
        }

    }
}

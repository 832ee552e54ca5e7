/*
 * Builds one sales receipt for a gold sale as a single string of printer control codes and text,
 * then sends it raw to a named printer. The constructor only stores the printer name and receipt
 * number; all work happens in Cetak. Cetak first writes the header lines from app settings. It
 * then reads the receipt's rows from a Firebird query. Each row appends its item lines and adds to
 * totals kept in the class fields, and the summary, payment, date and footer blocks are written
 * afterwards from those fields.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Text;

using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;
using CymeNo.Settings;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPrint
{
    public class MiniPOS8cmEmas : IMiniPOS8cm
    {
        /// <summary>
        /// Labels for the two payment rows at the bottom of the receipt. They are set only when the
        /// note kind is NotaPenjualanEmas: Bayar/Kembali for a cash sale (status "0"), Uang
        /// Muka/Piutang otherwise.
        /// </summary>
        private string TextUangBayar;
        private string TextKembali;
        private string _printerName = string.Empty;
        private string _NoBukti = string.Empty;
        /// <summary>
        /// Number of item rows printed, reset at the start of each Cetak call and shown in the
        /// footer as "Item : n".
        /// </summary>
        private double _JmlItems = 0.0;

        //inisialisasi
        private string JenisPenjualan = string.Empty;
        /// <summary>
        /// Sale figures filled while the query rows are read and used afterwards to print the
        /// summary and payment rows. TotalHarga is the sum of each row's price plus its making fee.
        /// </summary>
        private double TotalHarga = 0.0;
        private double Tunai = 0.0;
        private double Kredit = 0.0;
        private double UangKembali = 0.0;
        private double Potongan = 0.0;
        private double PPN = 0.0;
        private double Dibayar = 0.0;
        private double Biayalain = 0.0;
        private double JumlahHemat = 0.0;
        /// <summary>
        /// Running sum of per-item discount times quantity over all rows, printed in the "Hemat
        /// Harga" footer line.
        /// </summary>
        private double TotalDiskonRp = 0.0;
        private string JenisPelanggan = string.Empty;

        /// <summary>
        /// Only stores the target printer and receipt number; no query runs until Cetak is called.
        /// </summary>
        public MiniPOS8cmEmas(string printerName, string NoBukti)
        {
            this._printerName = printerName;
            this._NoBukti = NoBukti;
        }

        /// <summary>
        /// jumlahKarakter sets the width of the separator line, and every column width below is
        /// derived from it; lineFeed is the number of blank lines fed after the footer.
        /// </summary>
        public void Cetak(PrintDirectEnums.EnumPrintNota jenisNota, int jumlahKarakter, int lineFeed, bool isCetakCustomer, bool isCetakSales)
        {
            #region Print Direct

            try
            {
                // Reset so the item count shown in the footer covers only this call's rows.
                this._JmlItems = 0.0;

                string strGaris = StringPrinter.PrintChar('=', jumlahKarakter);

                StringBuilder itemsToPrint = new StringBuilder();

                //header nota
                itemsToPrint.Append(ESCCommand.FontCondensedOn());
                itemsToPrint.Append(ESCCommand.CenterText());

                // Empty header settings are skipped entirely, so no blank line is printed for
                // them.
                if (SettingAppHelper.Header1 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Header1).Append(ESCCommand.LineFeed());
                itemsToPrint.Append(ESCCommand.FontCondensedOn());
                itemsToPrint.Append(ESCCommand.CenterText());

                if (SettingAppHelper.Header2 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Header2).Append(ESCCommand.LineFeed());
                if (SettingAppHelper.Header3 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Header3).Append(ESCCommand.LineFeed());
                if (SettingAppHelper.Header4 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Header4).Append(ESCCommand.LineFeed());
                if (SettingAppHelper.Header5 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Header5).Append(ESCCommand.LineFeed());

                //--Garis--
                itemsToPrint.Append(strGaris).Append(ESCCommand.LineFeed());

                //--isi nota--

                int jmlNmBrg = 12; //12 karakter
                // Width left for amounts in the "label : amount" rows. For example, with 48
                // characters: 48 - 12 - 3 = 33, so a 12-character label, " : " and a 33-character
                // right-aligned amount fill the line exactly.
                int jmlMaxNmBrg = (strGaris.Length - jmlNmBrg) - 3;

                itemsToPrint.Append(ESCCommand.LeftText());

                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Uses the application's shared open connection; only the command and reader
                    // are disposed here, not the connection.
                    cmd.Connection = MainProgram.Conn;

                    cmd.CommandText = SQLNotaPrint.StrSQL(this._NoBukti, jenisNota);

                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        // The first row is handled separately because it also supplies the
                        // customer header and the sale-level figures. If the query returns no
                        // rows, the header block and items are skipped, but the totals, payment
                        // and footer rows still print from the current field values.
                        if (r.Read())
                        {
                            //--jenis nota
                            string Jenis = "BUKTI PEMBAYARAN";
                            DateTime fromDateValue = DateTime.Now;


                            // For any other note kind, JenisPenjualan and the two payment labels
                            // keep whatever values the fields already hold.
                            if (jenisNota == PrintDirectEnums.EnumPrintNota.NotaPenjualanEmas)
                            {
                                Jenis = "BUKTI PEMBAYARAN";
                                fromDateValue = Convert.ToDateTime(r["JatuhTempo"].ToString());
                            
                            
                            
                                string statuspenjualan = r["statuspenjualan"].ToString();
                                //jenis penjualan
                                if (statuspenjualan == "0") //TUNAI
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


                            //--Buat StringPrinter jenis nota
                            string c = StringPrinter.PrintChar(' ', (strGaris.Length - 18 - Jenis.Length) / 2) + Jenis;
                            // Centres the title within width minus 18. For example, with 48
                            // characters and the 16-character title: (48 - 18 - 16) / 2 = 7
                            // leading spaces, fitted to 30 characters, then printed after 9 spaces
                            // and followed by one space.
                            c = StringPrinter.FixedLength(c, strGaris.Length - 18); //30 = total char strGaris - 18

                            itemsToPrint.Append("         ");
                            itemsToPrint.Append(c);
                            //--
                            itemsToPrint.Append(" ").Append(ESCCommand.LineFeed());


                            //baris nota
                            itemsToPrint.Append("Nota     : ").Append(this._NoBukti).Append(ESCCommand.LineFeed());

                            //baris pelanggan
                            string strPelanggan = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                            // A DBNull name turns into an empty string, so both null and blank
                            // names print the default customer type name instead.
                            itemsToPrint.Append(strPelanggan).Append(string.IsNullOrEmpty(r["NamaPelanggan"].ToString()) ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString()).Append(ESCCommand.LineFeed());

                            //baris alamat
                            if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                            {
                                // Address and phone lines appear only when the matching setting is
                                // "1", and a null value prints as "-".
                                string alamatpelanggan = r["alamatpelanggan"] is DBNull ? "-" : r["alamatpelanggan"].ToString();

                                itemsToPrint.Append("Alamat   : ").Append(alamatpelanggan).Append(ESCCommand.LineFeed());
                            }

                            //baris telp
                            if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                            {
                                string telppelanggan = r["telp"] is DBNull ? "-" : r["telp"].ToString();

                                itemsToPrint.Append("Telp     : ").Append(telppelanggan).Append(ESCCommand.LineFeed());
                            }

                            //baris jenis
                            itemsToPrint.Append(StringPrinter.FixedLength("Jenis    : " + JenisPenjualan, 24));

                            // The sale type fitted to 24 characters plus the user code
                            // right-aligned in 16 gives a 40-character line.
                            itemsToPrint.Append(StringPrinter.RightAlignment(MainProgram.KodeUser, 16)).Append(ESCCommand.LineFeed());

                            //baris garis
                            itemsToPrint.Append(strGaris).Append(ESCCommand.LineFeed());


                            //--Baris pertama
                            string namabarang = r["namabarang"].ToString();
                            string Jumlah = r["Jumlah"].ToString();
                            string Satuan = r["Satuan"].ToString();
                            // Numeric columns are read through ToString and double.Parse using the
                            // current culture. A DBNull value becomes an empty string, which
                            // double.Parse rejects, so control jumps to the catch below and
                            // nothing is printed.
                            double HargaJual = double.Parse(r["HargaJual"].ToString());
                            double Jasamakan = Math.Round(double.Parse(r["Ongkos"].ToString()), 0);

                            // The item amount excludes the making fee, which gets its own "Ongkos"
                            // line. For example, JumlahHarga 1,050,000 with Ongkos 50,000 prints
                            // 1,000,000 on the item row and 50,000 on the Ongkos row, and adds
                            // 1,050,000 to TotalHarga.
                            double JumlahHarga = Math.Round(double.Parse(r["JumlahHarga"].ToString()) - Jasamakan, 0);

                            double DiskonP = Math.Round(double.Parse(r["diskonpersen"].ToString()),2);
                            double KadarEmas = Math.Round(double.Parse(r["kadaremas"].ToString()), 2);
                            string BarcodeEmas = r["barcodeemas"].ToString().Trim();
                            double DiskonPersen = Math.Round(DiskonP, 1);
                            
                            // Discount per unit times quantity, rounded to whole units. For
                            // example, a discount of 2,500 on 2 pieces adds 5,000.
                            TotalDiskonRp += Math.Round(double.Parse(r["diskonitem"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);

                            JenisPelanggan = r["namajenispelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["namajenispelanggan"].ToString();

                            this._JmlItems += 1;
                            // Payment, cut, tax, other-cost, cash, credit and customer-type
                            // figures are taken from the first row only; later rows do not change
                            // them.
                            Dibayar = double.Parse(r["Bayar"].ToString());

                            // Assigned rather than added, so the running total starts from this
                            // first row; each later row adds to it in the loop.
                            TotalHarga = JumlahHarga + Jasamakan;

                            UangKembali = double.Parse(r["kembali"].ToString());

                            Potongan = double.Parse(r["potonganrp"].ToString());

                            PPN = double.Parse(r["ppnrp"].ToString());
                            Biayalain = double.Parse(r["biayalain"].ToString());

                            Tunai = double.Parse(r["Tunai"].ToString());
                            Kredit = double.Parse(r["Kredit"].ToString());

                            string strnamabarang = StringPrinter.FixedLength(namabarang, strGaris.Length);
                            itemsToPrint.Append(strnamabarang).Append(ESCCommand.LineFeed());

                            //tampilkan kadar dan bracode emas
                            string strBarcodeEmas = StringPrinter.FixedLength(BarcodeEmas + " - Kadar(" + KadarEmas.ToString() +"%)", strGaris.Length);
                            itemsToPrint.Append(strBarcodeEmas).Append(ESCCommand.LineFeed());

                            // Item row columns: quantity 4, space and unit 8, space and "x" 3,
                            // price 10, discount 4, and the amount gets width - 31. So 4 + 9 + 4 +
                            // 10 + 4 + (width - 31) fills the separator width exactly.
                            string strjumlah = StringPrinter.RightAlignment(Jumlah, 4);
                            itemsToPrint.Append(strjumlah);

                            string strsatuan = StringPrinter.FixedLength(Satuan, 8);
                            itemsToPrint.Append(" " + strsatuan);

                            itemsToPrint.Append(" " + StringPrinter.FixedLength("x", 3));

                            string strhargajual = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaJual), 10);
                            itemsToPrint.Append(strhargajual);

                            // With no percentage discount the 4-character discount column is left
                            // blank, so the amount column stays aligned with rows that have one.
                            if (DiskonP == 0)
                            {
                                string strpersendiskon = StringPrinter.RightAlignment(" ", 4); //field ini isinya persen diskon;
                                itemsToPrint.Append(strpersendiskon);
                            }
                            else
                            {
                                string strpersendiskon = StringPrinter.RightAlignment(NumberPrinter.NumberToString(DiskonP) + "%", 4); //field ini isinya persen diskon;
                                itemsToPrint.Append(strpersendiskon);
                            }

                            string strjumlahharga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(JumlahHarga), strGaris.Length - 31);//10(namabarang), 4(jumlah), 8(satuan),4(x),10(harga), 4(diskon), 1 =31 +- 8 = 39
                            itemsToPrint.Append(strjumlahharga).Append(ESCCommand.LineFeed());

                            // The making-fee line is printed only for rows with a nonzero fee,
                            // using the same label and amount widths as the summary rows.
                            if (Jasamakan != 0)
                            {
                                itemsToPrint.Append(StringPrinter.FixedLength("Ongkos", jmlNmBrg));
                                itemsToPrint.Append("   " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Jasamakan), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());
                            }


                            //Looping langsung data selanjutnya
                            while (r.Read())
                            {
                                namabarang = r["namabarang"].ToString();
                                Jumlah = r["Jumlah"].ToString();
                                Satuan = r["Satuan"].ToString();
                                HargaJual = double.Parse(r["HargaJual"].ToString());
                                Jasamakan = Math.Round(double.Parse(r["Ongkos"].ToString()), 0);
                                JumlahHarga = Math.Round(double.Parse(r["JumlahHarga"].ToString()) - Jasamakan, 0);
                                DiskonP = Math.Round(double.Parse(r["diskonpersen"].ToString()), 2);
                                KadarEmas = Math.Round(double.Parse(r["kadaremas"].ToString()), 2);
                                BarcodeEmas = r["barcodeemas"].ToString().Trim();
                                DiskonPersen = Math.Round(DiskonP, 1);

                                TotalDiskonRp += Math.Round(double.Parse(r["diskonitem"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);

                                this._JmlItems += 1;

                                strnamabarang = StringPrinter.FixedLength(namabarang, strGaris.Length);
                                itemsToPrint.Append(strnamabarang).Append(ESCCommand.LineFeed());

                                //tampilkan kadar dan bracode emas
                                strBarcodeEmas = StringPrinter.FixedLength(BarcodeEmas + " - Kadar(" + KadarEmas.ToString() + "%)", strGaris.Length);
                                itemsToPrint.Append(strBarcodeEmas).Append(ESCCommand.LineFeed());

                                strjumlah = StringPrinter.RightAlignment(Jumlah, 4);
                                itemsToPrint.Append(strjumlah);

                                strsatuan = StringPrinter.FixedLength(Satuan, 8);
                                itemsToPrint.Append(" " + strsatuan);

                                itemsToPrint.Append(" " + StringPrinter.FixedLength("x", 3));

                                strhargajual = StringPrinter.RightAlignment(NumberPrinter.NumberToString(HargaJual), 10);
                                itemsToPrint.Append(strhargajual);

                                if (DiskonP == 0)
                                {
                                    string strpersendiskon = StringPrinter.RightAlignment(" ", 4); //field ini isinya persen diskon;
                                    itemsToPrint.Append(strpersendiskon);
                                }
                                else
                                {
                                    string strpersendiskon = StringPrinter.RightAlignment(NumberPrinter.NumberToString(DiskonP) + "%", 4); //field ini isinya persen diskon;
                                    itemsToPrint.Append(strpersendiskon);
                                }

                                strjumlahharga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(JumlahHarga), strGaris.Length - 31);//10(namabarang), 4(jumlah), 8(satuan),4(x),10(harga), 4(diskon), 1 =31 +- 8 = 39
                                itemsToPrint.Append(strjumlahharga).Append(ESCCommand.LineFeed());

                                if (Jasamakan != 0)
                                {
                                    itemsToPrint.Append(StringPrinter.FixedLength("Ongkos", jmlNmBrg));
                                    itemsToPrint.Append("   " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Jasamakan), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());
                                }

                                // Adds the fee back so that TotalHarga matches the row's full
                                // JumlahHarga column.
                                TotalHarga = TotalHarga + JumlahHarga + Jasamakan;
                            }
                        }
                    }
                }


                //--baris garis--
                itemsToPrint.Append(strGaris).Append(ESCCommand.LineFeed());

                //--Cetak Total Harga, Jasa, Potongan, PPN dan Diskon--
                string strGrandTot = "Sub Total";
                // With no cut, tax or other costs, the subtotal is already the final figure and is printed as
                // "Total Harga". In that case it is not printed a second time below.
                if (Potongan == 0 && PPN == 0 && Biayalain == 0)
                {
                    strGrandTot = "Total Harga";
                }
                itemsToPrint.Append(StringPrinter.FixedLength(strGrandTot, jmlNmBrg));
                // Printed under "Total Harga" when there is no cut, tax or other cost, otherwise
                // under "Sub Total".
                itemsToPrint.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(TotalHarga), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());


                // Each adjustment row is printed only when its amount is nonzero.
                if (Potongan != 0)
                {
                    itemsToPrint.Append(StringPrinter.FixedLength("Potongan", jmlNmBrg));
                    itemsToPrint.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Potongan), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());
                }

                if (PPN != 0)
                {
                    itemsToPrint.Append(StringPrinter.FixedLength("PPN", jmlNmBrg));
                    itemsToPrint.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(PPN), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());
                }

                if (Biayalain != 0)
                {
                    itemsToPrint.Append(StringPrinter.FixedLength("Biayalain", jmlNmBrg));
                    itemsToPrint.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Biayalain), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());
                }

 
                // The final total is printed whenever there is a cut, tax or other costs.
                if (Potongan != 0 || PPN != 0 || Biayalain != 0)
                {
                    // For example, a subtotal of 1,050,000 with a cut of 50,000, tax of 0 and
                    // other costs of 10,000 gives 1,010,000.
                    double totalakhirpenjualan = TotalHarga - Potongan + PPN + Biayalain;

                    itemsToPrint.Append(StringPrinter.FixedLength("Total Harga", jmlNmBrg));
                    itemsToPrint.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(totalakhirpenjualan), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());
                }

                // For a cash sale, the paid row shows Bayar plus kembali. For example, Bayar
                // 100,000 and kembali 20,000 prints 120,000 paid and 20,000 change. For a credit
                // sale, the cash part is shown as the down payment and the credit part as the
                // amount owed.
                if (JenisPenjualan == "TUNAI")
                {
                    Dibayar = Dibayar + UangKembali;
                }
                else
                {
                    Dibayar = Tunai;
                    UangKembali = Kredit;
                }

                itemsToPrint.Append(StringPrinter.FixedLength(TextUangBayar, jmlNmBrg));
                itemsToPrint.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(Dibayar), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());

                //--Cetak HBayar dan HKembali--
                itemsToPrint.Append(StringPrinter.FixedLength(TextKembali, jmlNmBrg));
                itemsToPrint.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(UangKembali), jmlMaxNmBrg)).Append(ESCCommand.LineFeed());

                //--Baris garis--
                itemsToPrint.Append(strGaris).Append(ESCCommand.LineFeed());


                //--tanggal dan jam cetak--
                string TglCetak = StringPrinter.FixedLength(DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy"), 10);
                string JamCetak = StringPrinter.FixedLength(" " + DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm"), 10);
                string ItemCetak = StringPrinter.RightAlignment("   Item : " + this._JmlItems.ToString() + " ", 20);
                itemsToPrint.Append(TglCetak);
                itemsToPrint.Append(JamCetak);
                itemsToPrint.Append(ItemCetak).Append(ESCCommand.LineFeed(2));

                //--Footer nota

                if (!Utils.IsRunningUnderIDE())
                {
                    itemsToPrint.Append(ESCCommand.CenterText());
                }
                if(SettingAppHelper.TampilkanKeteranganHemat == "1")
                {
                    itemsToPrint.Append(ESCCommand.CenterText());
                    // The savings amount is JumlahHemat plus the summed item discounts, rounded to
                    // whole units and passed through NumberHelper.Separator.
                    itemsToPrint.Append("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDiskonRp, 0))).Append(ESCCommand.LineFeed());
                }
                
                if (SettingAppHelper.Footer1 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Footer1).Append(ESCCommand.LineFeed());
                if (SettingAppHelper.Footer2 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Footer2).Append(ESCCommand.LineFeed());
                if (SettingAppHelper.Footer3 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Footer3).Append(ESCCommand.LineFeed());
                if (SettingAppHelper.Footer4 != string.Empty)
                    itemsToPrint.Append(SettingAppHelper.Footer4).Append(ESCCommand.LineFeed());

                // Feeds the caller's number of blank lines before condensed mode is turned off and
                // the optional paper cut.
                itemsToPrint.Append(ESCCommand.LineFeed(lineFeed));
                itemsToPrint.Append(ESCCommand.FontCondensedOff());

                if (Penjualan.AutoCutter)
                    itemsToPrint.Append(ESCCommand.CutPaper());
                
                // Sending is the last step, so an exception anywhere above means nothing reaches
                // the printer.
                RawPrinter.SendStringToPrinter(_printerName, itemsToPrint.ToString());
            }
            catch (Exception errMsg)
            {
                // Any failure, whether from the query, number parsing or the printer, is shown to
                // the user as an error message with the exception text, and nothing is rethrown.
                MsgHelper.MsgError("Cetak Printer MiniPOS8cm ada kesalahan!" + Environment.NewLine + errMsg.Message);
            }

            #endregion
        }
    }
}

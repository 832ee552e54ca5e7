/*
 * Shows an on-screen preview of a 6 cm gold-sale note that is built as 32-column text from one
 * database query. PrintPreview stores the note number and note kind in static fields. It counts
 * the query's rows to size the paper, then opens a PrintPreviewDialog whose first toolbar button
 * is swapped for one that passes the note to PrintOptionHelper.PrintMiniPOS. PrintPage runs the
 * same query again and lays out the header, one block per row, the totals and the footer, then
 * draws it all in one DrawString call. All state lives in static fields that each call overwrites.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using CymeNo.Settings;
using System.Drawing.Text;
using KasirCafe.Properties;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PreviewMiniPOS6cmEmas
    {
        //=========> Print Preview Model Mini POS untuk Toko Emas <================

        private static string _NoBukti = string.Empty;
        /// <summary>
        /// Added to TotalDiskonRp in the optional savings line. It starts at 0 and this class never
        /// assigns it again, so that line shows the summed row discounts alone.
        /// </summary>
        private static double JumlahHemat = 0;

        private static Font FontHeader = new Font("Courier New", 11, FontStyle.Regular);
        private static Font FontIsi = new Font("Courier New", 11, FontStyle.Regular);
        /// <summary>
        /// The 9-point face that PrintPage draws the whole note with. Because Courier New is
        /// monospaced, the padded 32-character lines stay aligned in columns.
        /// </summary>
        private static Font FontFooter = new Font("Courier New", 9, FontStyle.Regular);
        private static Font FontFooter2 = new Font("Courier New", 9, FontStyle.Regular);

        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        /// <summary>
        /// These money fields are filled from the first result row in PrintPage. They are then
        /// reshaped by sale type before being printed.
        /// </summary>
        private static double UangKembali = 0;
        private static string TextUangBayar;
        private static double Dibayar = 0;
        private static string TextKembali;
        private static double Biayalain, Potongan, PPN;
        private static double TotalHarga = 0;
        private static double TotalDiskonRp;
        private static double Tunai = 0;
        private static double Kredit = 0;
        private static string JenisPelanggan = string.Empty;
        private static string JenisPenjualan;
        private static PrintDocument printDoc = null;
        /// <summary>
        /// Counts the rows printed. PrintPage resets it at the start of every pass so that a
        /// re-render does not double the count.
        /// </summary>
        private static double _JmlItems = 0;
        /// <summary>
        /// _NoBukti and _printNota must be set before panggildatabase or PrintPage run, because
        /// both build their SQL from them.
        /// </summary>
        private static EnumPrintNota _printNota = EnumPrintNota.NotaPenjualanEmas;

        /// <summary>
        /// Opens a modal preview of the note. Any failure reaches the caller as a plain Exception
        /// carrying the original message.
        /// </summary>
        public static void PrintPreview(string NoBukti,EnumPrintNota printNota)
        {
            try
            {
                // These assignments come before panggildatabase, because that query and every
                // later PrintPage pass read these fields.
                _NoBukti = NoBukti;
                _printNota = printNota;
                // Each result row adds 40 to the paper height. For example, 3 rows give 120, so
                // the page is 320 + 120 = 440 tall.
                int Height = panggildatabase() * 40;
                //======


                printDoc = new PrintDocument();
                // The dialog raises PrintPage whenever it renders the page, so the query runs once
                // per render.
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                PrintPreviewDialog PPD = new PrintPreviewDialog();
                PPD.Document = printDoc;

                // PaperSize takes hundredths of an inch, so 260 is 2.6 inches, which roughly fits
                // 6 cm paper. The whole note must fit in this height, because PrintPage draws a
                // single page.
                PaperSize paper = new PaperSize("NotaSize", 260, 320+Height);
                printDoc.DefaultPageSettings.PaperSize = paper;
                printDoc.DefaultPageSettings.Landscape = false;
                //---------Tambah Tombol di toolbar printpreview----------
                ToolStripButton tombol = new ToolStripButton();
                tombol.Image = Properties.Resources.print_20;
                tombol.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // The replacement button prints through printPreview_PrintClick instead of the
                // dialog's own print action.
                tombol.Click += printPreview_PrintClick;
                //PPD.Controls[1] is toolbar container
                ((ToolStrip)(PPD.Controls[1])).Items.RemoveAt(0);//remove print
                ((ToolStrip)(PPD.Controls[1])).Items.Insert(0, tombol);//insert new print
                PPD.WindowState = FormWindowState.Maximized;
                // ShowDialog blocks until the user closes the preview. Only then are the dialog
                // and the document disposed.
                PPD.ShowDialog();
                PPD.Dispose();
                printDoc.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        // Custom print action
        private static void printPreview_PrintClick(object sender, EventArgs e)
        {
            try
            {
                EnumPrintTipeNota tipeNota;
                // The configured note type for sales must be the 6 cm gold type. Any other type
                // raises an error, which the catch below shows to the user, and nothing is
                // printed.
                var _nota = NotaHelper.GetDefaultTipeNota(Penjualan.TipeNota);
                tipeNota = _nota;
                if (tipeNota != EnumPrintTipeNota.Nota6cmEmas)
                {
                   throw new Exception("Setting Nota Tidak Suport Buat Aplikasi Toko Emas");
                }


                // Passes the stored note number and note kind with a fixed note type and a count
                // of 1.
                PrintOptionHelper.PrintMiniPOS(_printNota, EnumPrintTipeNota.Nota6cmEmas, _NoBukti, 1);
            }
            catch (Exception ex)
            {
                MsgHelper.MsgError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the number of rows the note query yields, loading them all into a DataTable only
        /// to count them. PrintPreview uses this count to size the paper.
        /// </summary>
        private static int panggildatabase()
        {

            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQL(_NoBukti, _printNota);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    DataTable sourceTable = new DataTable();
                    sourceTable.Load(dr);

                    return sourceTable.Rows.Count;
                }
            }

        }

        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            // These static totals are reset because PrintPage can run several times for the same
            // preview. Without the reset, the item count and discount sum would grow with each
            // render.
            _JmlItems = 0;
            TotalDiskonRp = 0;
            // The width of every line in characters. Each Create helper is asked to fill exactly
            // this many columns.
            int fixedLength = 32;
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;

            float startx = 4;//Start From X and Y to LineOne
            float startY = 0;
            StringBuilder BuildHeaderValnenix = new StringBuilder();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = PrintDirectHelper.SQLNotaPrint.StrSQL(_NoBukti, _printNota);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                   
                    // When the query returns no row, nothing is drawn and the page stays blank.
                    if (dr.Read())
                    {
                        string title = "BUKTI PEMBAYARAN";
                        DateTime jatuhTempo = DateTime.Now;
                        JenisPenjualan = "TUNAI";
                        TextUangBayar = "Bayar";
                        TextKembali = "Kembali";
                        // JenisPenjualan and the two labels start as cash and are set from the
                        // sale status only for a gold sale.
                        if (_printNota == EnumPrintNota.NotaPenjualanEmas)
                        {
                            title = "BUKTI PEMBAYARAN";
                            jatuhTempo = Convert.ToDateTime(dr["JatuhTempo"].ToString());
                            string statusPenjualan = dr["statuspenjualan"].ToString();
                            // A status of "0" means a cash sale. Any other value, including an
                            // empty one, prints as credit, with the down-payment and receivable
                            // labels.
                            if (statusPenjualan == "0")
                            {
                              JenisPenjualan =("TUNAI");
                              TextUangBayar = "Bayar";
                                TextKembali = "Kembali";
                            }
                            else
                            {
                               JenisPenjualan = ("KREDIT");
                                TextUangBayar = "Uang Muka";
                                TextKembali = "Piutang" ;
                            }
                        }
                        #region HEADER
                        // The leading empty line puts a blank row above the header.
                        BuildHeaderValnenix.AppendLine(string.Empty);
                        // Each of the five header settings gets a centred line only when it is not
                        // empty.
                        if (SettingAppHelper.Header1 != String.Empty) BuildHeaderValnenix.AppendLine(CreateHeader(SettingAppHelper.Header1, fixedLength));
                        if (SettingAppHelper.Header2 != String.Empty) BuildHeaderValnenix.AppendLine(CreateHeader(SettingAppHelper.Header2, fixedLength));
                        if (SettingAppHelper.Header3 != String.Empty) BuildHeaderValnenix.AppendLine(CreateHeader(SettingAppHelper.Header3, fixedLength));
                        if (SettingAppHelper.Header4 != String.Empty) BuildHeaderValnenix.AppendLine(CreateHeader(SettingAppHelper.Header4, fixedLength));
                        if (SettingAppHelper.Header5 != String.Empty) BuildHeaderValnenix.AppendLine(CreateHeader(SettingAppHelper.Header5, fixedLength));
                        BuildHeaderValnenix.AppendLine(CreateGarisPemisah('=', fixedLength));
                        BuildHeaderValnenix.AppendLine(CreateHeader(title, fixedLength));
                        BuildHeaderValnenix.AppendLine(CreateNoBukti(_NoBukti, fixedLength));
                        // A missing customer name falls back to the default customer-type name.
                        BuildHeaderValnenix.AppendLine(CreateNamaPelanggan(dr["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : dr["NamaPelanggan"].ToString(), fixedLength));//NAMA PELANGGAN
                        if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                        {
                            string alamat = dr["alamatpelanggan"] is DBNull ? "-" : dr["alamatpelanggan"].ToString();
                            BuildHeaderValnenix.AppendLine(CreateAlamat(alamat, fixedLength));
                        }


                        if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                        {
                            string telp = dr["telp"] is DBNull ? "-" : dr["telp"].ToString();
                            BuildHeaderValnenix.AppendLine(CreateTelp(telp, fixedLength));
                        }
                        // A return note uses wider type and narrower operator columns (12 + 9)
                        // than a normal note (8 + 13). Both add up to 21 columns after the
                        // 11-column label.
                        if (_printNota == EnumPrintNota.NotaReturPenjualan)
                            BuildHeaderValnenix.AppendLine(CreateJenisRetur(JenisPenjualan, MainProgram.KodeUser, fixedLength));
                        else
                            BuildHeaderValnenix.AppendLine(CreateJenis(JenisPenjualan, MainProgram.KodeUser, fixedLength));//CASH - ADMIN
                        BuildHeaderValnenix.AppendLine(CreateGarisPemisah('=', fixedLength));
                        #endregion
                        #region ISI
                        //ITEM - JUMLAH SATUAN * RP HARGA = TOTALHARGA ITEM
                        //           0.50 GR * Rp1,000,000 = Rp500,000

                        //disini datanya sudah di fetch 1, kemudian di looping ke 2
                        string NamaBarang = dr["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                        string Jml = dr["Jumlah"].ToString();
                        string Satuan = dr["Satuan"].ToString();
                        // The unit price comes from the HargaJual column.
                        double HargaBeli = double.Parse(dr["HargaJual"].ToString());
                        double Ongkos = Math.Round(double.Parse(dr["Ongkos"].ToString()), 0);
                        // The line total is quantity times unit price, rounded to whole units. For
                        // example, 0.50 × 1,000,000 gives 500,000.
                        double JumlahHarga = Math.Round(double.Parse(dr["Jumlah"].ToString()) * HargaBeli, 0);
                        double Diskon = Math.Round(double.Parse(dr["diskonpersen"].ToString()), 0);
                        double kadaremas = Math.Round(double.Parse(dr["kadaremas"].ToString()), 2);
                        string barcodeemas = dr["barcodeemas"].ToString().Trim();
                        // Diskon is already rounded to a whole number, so rounding it again to one
                        // decimal leaves it unchanged. For example, 10 stays 10.
                        double DiskonRp = Math.Round(Diskon, 1);
                        // The value is made negative so that adding it to TotalHarga subtracts it.
                        // For example, a quantity of 2 with 5,000 per item gives -10,000.
                        double DiskonTotalRp = Math.Round(double.Parse(Jml) * double.Parse(dr["diskonitem"].ToString()), 0) * -1;
                        // The savings total sums the Diskontotal column, which is separate from
                        // the per-item discount shown on the note.
                        TotalDiskonRp += double.Parse(dr["Diskontotal"].ToString());
                        _JmlItems++;
                        //ITEM
                        BuildHeaderValnenix.AppendLine(CreateIsi1(NamaBarang, fixedLength));
                        BuildHeaderValnenix.AppendLine(CreateIsi1(barcodeemas + " - Kadar(" + kadaremas.ToString() + "%)", fixedLength));
                        BuildHeaderValnenix.AppendLine(CreateIsi2(Jml, Satuan, NumberHelper.Separator(HargaBeli), NumberHelper.Separator(JumlahHarga), fixedLength));
                        if (Diskon != 0)
                            BuildHeaderValnenix.AppendLine(CreateIsi3(DiskonRp.ToString(), NumberHelper.Separator(DiskonTotalRp), fixedLength));                                     //DISKON ITEM     
                        if (Ongkos != 0)
                            BuildHeaderValnenix.AppendLine(CreateIsi4(NumberHelper.Separator(Ongkos), fixedLength));

                        // Accumulates from the previous TotalHarga, but the line below then
                        // overwrites it with the first item's price, fee and discount, dropping
                        // any earlier value.
                        TotalHarga = TotalHarga + JumlahHarga + Ongkos + DiskonTotalRp;


                        // The payment, reduction, tax, fee, cash and credit amounts are taken from
                        // the first row only. Later rows change only the item values and
                        // TotalHarga.
                        Dibayar = double.Parse(dr["Bayar"].ToString());
                        TotalHarga = JumlahHarga + Ongkos + DiskonTotalRp;
                        UangKembali = double.Parse(dr["kembali"].ToString());
                        Potongan = double.Parse(dr["potonganrp"].ToString());
                        PPN = double.Parse(dr["ppnrp"].ToString());
                        Biayalain = double.Parse(dr["biayalain"].ToString());
                        Tunai = double.Parse(dr["Tunai"].ToString());
                        Kredit = double.Parse(dr["Kredit"].ToString());
                        // The first row was already consumed by the Read above, so this loop
                        // starts at the second row and repeats the same per-item layout.
                        while (dr.Read())
                        {
                            // Padding to 40 and then cutting to 32 always yields exactly 32
                            // characters. A short name like "CINCIN" gets 26 trailing spaces, and
                            // a longer name is cut off without Substring throwing.
                            NamaBarang = dr["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                            Jml = dr["Jumlah"].ToString();
                            Satuan = dr["Satuan"].ToString();
                            HargaBeli = double.Parse(dr["HargaJual"].ToString());
                            Ongkos = Math.Round(double.Parse(dr["Ongkos"].ToString()), 0);
                            JumlahHarga = Math.Round(double.Parse(dr["Jumlah"].ToString()) * HargaBeli, 0);
                            Diskon = Math.Round(double.Parse(dr["diskonpersen"].ToString()), 0);
                            kadaremas = Math.Round(double.Parse(dr["kadaremas"].ToString()), 2);
                            barcodeemas = dr["barcodeemas"].ToString().Trim();
                            DiskonRp = Math.Round(Diskon, 1);
                            DiskonTotalRp = Math.Round(double.Parse(Jml) * double.Parse(dr["diskonitem"].ToString()), 0) * -1;
                            TotalDiskonRp += double.Parse(dr["Diskontotal"].ToString());
                            _JmlItems++;
                            BuildHeaderValnenix.AppendLine(CreateIsi1(NamaBarang, fixedLength));
                            BuildHeaderValnenix.AppendLine(CreateIsi1(barcodeemas + " - Kadar(" + kadaremas.ToString() + "%)", fixedLength));
                            BuildHeaderValnenix.AppendLine(CreateIsi2(Jml, Satuan, NumberHelper.Separator(HargaBeli), NumberHelper.Separator(JumlahHarga), fixedLength));
                            if (Diskon != 0)
                                BuildHeaderValnenix.AppendLine(CreateIsi3(DiskonRp.ToString(), NumberHelper.Separator(DiskonTotalRp), fixedLength));                                     //DISKON ITEM     
                            if (Ongkos != 0)
                                BuildHeaderValnenix.AppendLine(CreateIsi4(NumberHelper.Separator(Ongkos), fixedLength));

                            // Each row adds its line total, its fee and its negative discount to
                            // the running total started from the first row.
                            TotalHarga = TotalHarga + JumlahHarga + Ongkos + DiskonTotalRp;
                        }

                        //TOTAL HARGA
                        BuildHeaderValnenix.AppendLine(CreateGarisPemisah('=', fixedLength));
                        string LebelTotalHarga = "Sub Total";
                        // The first total is labelled "Total Harga" only when there is no
                        // reduction, tax or other fee, since no second total line is printed in
                        // that case.
                        if ((Potongan == 0) && (PPN == 0) && (Biayalain == 0))
                        {
                            LebelTotalHarga = "Total Harga";
                        }
                        // When reductions, tax or fees follow, this first line shows the subtotal
                        // before them.
                        BuildHeaderValnenix.AppendLine(CreateFooter1(LebelTotalHarga, PrintDirectHelper.NumberPrinter.NumberToString(TotalHarga), fixedLength));
                        if (Potongan != 0)
                        {
                            BuildHeaderValnenix.AppendLine(CreateFooter1("Potongan", PrintDirectHelper.NumberPrinter.NumberToString(Potongan), fixedLength));
                        }
                        if (PPN != 0)
                        {
                            BuildHeaderValnenix.AppendLine(CreateFooter1("PPN", PrintDirectHelper.NumberPrinter.NumberToString(PPN), fixedLength));
                        }
                        if (Biayalain != 0)
                        {
                            BuildHeaderValnenix.AppendLine(CreateFooter1("Biayalain", PrintDirectHelper.NumberPrinter.NumberToString(Biayalain), fixedLength));
                        }
                        if ((Potongan != 0) || (PPN != 0) || (Biayalain != 0))
                        {
                            // The final total applies the reduction, tax and fee to the subtotal.
                            // For example, 500,000 - 10,000 + 0 + 5,000 gives 495,000.
                            double jmltotalharga = (TotalHarga - Potongan + PPN + Biayalain);
                            BuildHeaderValnenix.AppendLine(CreateFooter1("Total Harga", PrintDirectHelper.NumberPrinter.NumberToString(jmltotalharga), fixedLength));
                        }

                        //UANG DIBAYAR
                        if (JenisPenjualan == "TUNAI")
                        {
                            // For cash, the amount shown as paid is the Bayar column plus the
                            // change. For example, Bayar 495,000 with kembali 5,000 prints
                            // 500,000.
                            Dibayar = Dibayar + UangKembali;
                        }
                        else
                        {
                            // For credit, the paid line shows the cash down payment and the second
                            // line shows the credit amount in place of change.
                            Dibayar = Tunai;
                            UangKembali = Kredit;
                        }
                        BuildHeaderValnenix.AppendLine(CreateFooter1(TextUangBayar, PrintDirectHelper.NumberPrinter.NumberToString(Dibayar), fixedLength));

                        //UANG KEMBALI
                        BuildHeaderValnenix.AppendLine(CreateFooter1(TextKembali, PrintDirectHelper.NumberPrinter.NumberToString(UangKembali), fixedLength));
                        BuildHeaderValnenix.AppendLine(CreateGarisPemisah('=', fixedLength));
                        #endregion
                        #region FOOTER
                        // The footer's date and time are those of printing, not the sale's.
                        string Tgl = DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy");
                        string Jam = DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm");
                        string Item = "Item : " + _JmlItems.ToString();

                        BuildHeaderValnenix.AppendLine(CreateFooter2(Tgl, Jam, Item, fixedLength));
                        if (SettingAppHelper.TampilkanKeteranganHemat == "1")
                        {
                            // The savings line appears only when the matching setting is "1". It
                            // centres the customer-type name and the rounded discount sum.
                            BuildHeaderValnenix.AppendLine(CreateHeader("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDiskonRp, 0)), fixedLength));
                        }
                        // Each configured footer entry is centred on its own line, in list order.
                        var arrayFooter = PrintDirectHelper.PengaturanPrinterHelper.listOfFooterNota();
                        foreach (var item in arrayFooter)
                        {
                            BuildHeaderValnenix.AppendLine(CreateHeader(item, fixedLength));
                        }

                        #endregion
                        // The whole note is drawn in one call, and HasMorePages is never set, so
                        // it is always one page. Anything taller than the paper set in
                        // PrintPreview is clipped.
                        e.Graphics.DrawString(BuildHeaderValnenix.ToString(), FontFooter, Brushes.Black, startx, startY, new StringFormat());
                    }

                }
            }
        }

        /// <summary>
        /// Returns s centred in a line of fixedLength characters. Text longer than fixedLength is
        /// cut first, so the padding count is never negative.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            string Text = s;
            string textCenter = String.Empty;
            if (Text.Length > fixedLength) Text = Text.Substring(0, fixedLength);    //remove overlength karakter
            int count = (fixedLength - Text.Length);
            // Centres with equal padding on both sides, rounded down; 20 characters leave 12
            // spare, so 6 spaces go on each side. PadRight fills an odd remainder on the right.
            for (double i = 1; i <= count / 2; i++)
            {
                textCenter += " ";
            }
            string _textcenter = textCenter + Text + textCenter;
            return _textcenter.PadRight(fixedLength);
        }

        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return StringPrinter.PrintChar(xChar, jumlahKarakter);
        }

        /// <summary>
        /// An 11-column label is followed by the value padded to 21 columns. PadRight only widens,
        /// so a value longer than 21 characters keeps its full length and runs past 32.
        /// </summary>
        private static string CreateNoBukti(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", PrintDirectHelper.StringPrinter.FixedLength("No Bukti : ", 11), s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        private static string CreateAlamat(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", PrintDirectHelper.StringPrinter.FixedLength("Alamat   : ", 11), s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        private static string CreateTelp(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", PrintDirectHelper.StringPrinter.FixedLength("Telp     : ", 11), s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The label reads "Pasien" in the Apotek application version and "Pelanggan" otherwise.
        /// Both are sized to 11 columns.
        /// </summary>
        private static string CreateNamaPelanggan(string s, int jumlahKarakter)
        {
            string Keterangan = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
            return string.Format("{0}{1}", PrintDirectHelper.StringPrinter.FixedLength(Keterangan, 11), s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        private static string CreateJenis(string s, string Operator, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", PrintDirectHelper.StringPrinter.FixedLength("Jenis    : ", 11),
                PrintDirectHelper.StringPrinter.FixedLength(s, 8), PrintDirectHelper.StringPrinter.RightAlignment(Operator, 13)).PadRight(jumlahKarakter);
        }
        private static string CreateJenisRetur(string s, string Operator, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", PrintDirectHelper.StringPrinter.FixedLength("Jenis    : ", 11),
                PrintDirectHelper.StringPrinter.FixedLength(s, 12), PrintDirectHelper.StringPrinter.RightAlignment(Operator, 9)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// NamaBarang arrives already 32 characters wide, so the first PadRight has no effect. The
        /// barcode line, however, is not cut and can exceed 32.
        /// </summary>
        private static string CreateIsi1(string NamaBarang, int jumlahKarakter)
        {
            return string.Format("{0}", NamaBarang.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// The column widths 4 + 5 + 3 + 10 + 10 add up to 32: quantity, unit, " x ", unit price
        /// and line total.
        /// </summary>
        private static string CreateIsi2(string JmlBarang, string Satuan, string HargaBeli, string JumlahHarga, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}{3}{4}", PrintDirectHelper.StringPrinter.RightAlignment(JmlBarang, 4), PrintDirectHelper.StringPrinter.FixedLength(Satuan, 5), " x ", PrintDirectHelper.StringPrinter.RightAlignment(HargaBeli, 10), PrintDirectHelper.StringPrinter.RightAlignment(JumlahHarga, 10)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// The discount line splits into 11 + 6 + 15 columns: the label, the percentage in brackets
        /// and the negative amount.
        /// </summary>
        private static string CreateIsi3(string Diskon, string JumlahHarga, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", PrintDirectHelper.StringPrinter.FixedLength("    Diskon ", 11), PrintDirectHelper.StringPrinter.FixedLength("(" + Diskon + "%)", 6), PrintDirectHelper.StringPrinter.RightAlignment(JumlahHarga, 15)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// The fee line uses an 11-column label and a right-aligned amount in 21 columns.
        /// </summary>
        private static string CreateIsi4(string JumlahHarga, int jumlahKarakter)
        {
            return string.Format("{0}{1}", PrintDirectHelper.StringPrinter.FixedLength("    Ongkos ", 11), PrintDirectHelper.StringPrinter.RightAlignment(JumlahHarga, 21)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// Totals lines use 12 + 3 + 17 columns: the label, " : " and the right-aligned amount.
        /// </summary>
        private static string CreateFooter1(string LblName, string Nilai, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", PrintDirectHelper.StringPrinter.FixedLength(LblName, 12), " : ", PrintDirectHelper.StringPrinter.RightAlignment(Nilai, 17)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// The footer line uses 10 + 1 + 7 + 14 columns: the date, a space, the time and the
        /// right-aligned item count.
        /// </summary>
        private static string CreateFooter2(string Tanggal, string Jam, string Item, int jumlahKarakter)
        {
            return string.Format("{0} {1}{2}", PrintDirectHelper.StringPrinter.FixedLength(Tanggal, 10), PrintDirectHelper.StringPrinter.FixedLength(Jam, 7), PrintDirectHelper.StringPrinter.RightAlignment(Item, 14)).PadRight(jumlahKarakter);
        }
    }
}

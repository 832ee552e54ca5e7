/*
 * Turns sales, orders, returns, purchases, gold sales, kitchen orders, delivery notes, sales
 * recaps, deposits, debt payments and stock adjustments into fixed-width plain text for a
 * direct-print receipt printer, and returns a StringBuilder that the caller sends on. Most public
 * methods run a Firebird query on the shared MainProgram.Conn, take the header fields and money
 * totals from the first row, print that row's item, print every later row in a while loop, and
 * then write the totals and footer lines. The bill preview instead reads an on-screen grid and
 * takes its summary figures as arguments. Many lines are built by the private helpers at the
 * bottom, which fix each piece to a column count so the pieces add up to the width passed in.
 * Settings in SettingAppHelper and MainProgram turn optional header, customer, tax, balance,
 * savings and point lines on or off.
 */
using KasirCafe.Helper;
using System;
using System.Text;
using System.Windows.Forms;
using DezLib.Controls;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using KasirCafe.Laporan.PrintDirect;
using KasirCafe.Helper.Dao;
using CymeNo.Settings;
using PengaturanHelper = KasirCafe.Helper.PengaturanHelper;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectHelper
{
    /// <summary>
    /// Builds receipt text as StringBuilders sized in character columns, with JumlahKarakter as the
    /// printer's line width. All working totals live in static fields shared by every method, so
    /// each method resets the fields it sums before use, and calls must not overlap.
    /// </summary>
    public class StringBuilderHelper
    {
        /// <summary>
        /// JumlahHemat is never set in this class, so the "Hemat Harga" line always shows
        /// JumlahHemat plus TotalDiskonRp from the current call.
        /// </summary>
        private static double JumlahHemat = 0, UangKembali = 0;
        /// <summary>
        /// JenisPelanggan is reset to the default customer-type name at the start of most methods
        /// and is overwritten from the namajenispelanggan column where a query has one. It reaches
        /// paper only through the "Hemat Harga" line. TextUangBayar is the label of the first
        /// payment line. Every method that assigns it also assigns JenisPenjualan and TextKembali
        /// in the same branch.
        /// </summary>
        private static string JenisPelanggan = string.Empty, TextUangBayar;
        private static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        private static string Alamat = MainProgram.Alamat;
        private static string Telpon = MainProgram.Telp;
        /// <summary>
        /// TotalHarga is the item subtotal. The sales receipt methods seed it from the first row
        /// and add each later row to it. Dibayar is the amount paid as stored. For cash sales the
        /// change is added back before printing, and the wider receipts replace it with Tunai on
        /// credit sales.
        /// </summary>
        private static double TotalHarga = 0, Dibayar = 0;
        /// <summary>
        /// Tunai and Kredit are read once per receipt. They are printed only on credit sales, as
        /// the down payment and the amount still owed. Kredit is also subtracted from a balance to
        /// give the opening figure in the balance block.
        /// </summary>
        private static double Tunai = 0, Kredit = 0;
        /// <summary>
        /// TextKembali labels the second payment line. That line shows the change or the
        /// receivable, depending on which branch set the label.
        /// </summary>
        private static string TextKembali;
        /// <summary>
        /// Biayalain and Potongan, together with PPN, decide the shape of the footer. When all
        /// three are 0, the subtotal is labelled as the total and no second total line is printed.
        /// </summary>
        private static double Biayalain = 0, Potongan = 0;
        /// <summary>
        /// DpOrder is assigned only for NotaPenjualan, so for other receipt types it keeps whatever
        /// the last sales receipt left in it. It is printed only on sales receipts, where it has
        /// just been set from the current row.
        /// </summary>
        private static double DpOrder = 0;
        /// <summary>
        /// PPN is the tax amount from the ppnrp column. Poin and TotalPoin are filled from
        /// TransaksiPoinDao on narrow sales receipts and are printed only on sales receipts under
        /// the PoinTukarHadiah point setting.
        /// </summary>
        private static double PPN = 0, Poin = 0, TotalPoin = 0;
        private static DateTime JatuhTempo;
        /// <summary>
        /// Catatan holds the current row's note and is overwritten for every item row. Each note is
        /// therefore printed with its own item and is never carried over to the next one.
        /// </summary>
        private static string Catatan = string.Empty;
        /// <summary>
        /// _JmlItems sums item quantities for the "Item :" footer; the gold receipt counts rows
        /// instead. TotalDiskonRp sums the discounts for the savings line. The narrow receipt sums
        /// computed per-unit discounts, while the wider and gold receipts sum the stored
        /// Diskontotal column.
        /// </summary>
        private static double _JmlItems = 0, TotalDiskonRp=0;
        /// <summary>
        /// JudulNota is the centred title. A method that does not assign it for every receipt type
        /// prints the title left by the previous call for the types it skips.
        /// </summary>
        private static string JudulNota = string.Empty;
        /// <summary>
        /// JenisPenjualan is compared with "TUNAI" to choose between the cash and credit payment
        /// lines. On the wider receipts it is also printed as the sale type or order status.
        /// </summary>
        private static string JenisPenjualan;
        /// <summary>
        /// KodeCustomer comes from the kode column of the first row and is empty when that column
        /// is null. It is the key for the supplier or customer balance lookup in the balance block.
        /// </summary>
        private static string KodeCustomer;
        /// <summary>
        /// _Sales holds the salesperson name fetched from PenjualanDao, or an empty string. An
        /// empty value leaves the sales line out.
        /// </summary>
        private static string _Sales;
        /// <summary>
        /// 1 means tax is included in the item prices: only a DPP/PPn breakdown is printed and PPN
        /// is not added to the total. 2 means tax is added on top: a PPn line is printed and PPN is
        /// added to the total. CreateNota6cm and CreateNota8cm each set this value from the
        /// receipt's own sale before printing its totals.
        /// </summary>
        private static int _StatusPPn = 0;
        //------------------------------------------------------------------------
        //NOTABANTU6CM
        //NOTABANTU6CM
        //NOTABANTU6CM
        public static StringBuilder CreateNota6cm(string _NoBukti, PrintDirectEnums.EnumPrintNota _printNota, int JumlahKarakter)
        {
            // Sales or order receipt for narrow paper. If the query returns no rows, an empty
            // builder is returned. If anything fails after the first row, an error box is shown
            // and the text built so far is returned.
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            StringBuilder SB = new StringBuilder();
            // Reset before summing, because these static fields still hold totals from the
            // previous receipt.
            _JmlItems = 0;
            TotalDiskonRp = 0;
            // LineTanda is a full-width row of '=' characters. Besides being printed as a rule,
            // its Length stands in for the line width in the column sums below.
            string LineTanda = StringPrinter.PrintChar('=', JumlahKarakter);
            // Neither the command nor the reader opens or closes MainProgram.Conn, so the shared
            // connection must already be open when this runs. ExecuteReader throws on a closed
            // connection.
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // The reader below expects one row per item from SQLNotaPrint.StrSQL, with the
                // header columns such as statuspenjualan, atasnama and the money totals present on
                // each row.
                cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, _printNota);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    // Header fields come from the first row, which is also the first item line.
                    // The while loop further down prints only the remaining rows.
                    if (r.Read())
                    {
                        // Only the work after the first Read sits inside this try. A failure in
                        // ExecuteReader or in that first Read is not caught here and reaches the
                        // caller.
                        try
                        {
                            // Read before any totals are printed, because it decides both the PPn
                            // footer line and how the final total is formed.
                            _StatusPPn = PenjualanDao.GetStatusPPn(_NoBukti, _printNota);
                            // For any receipt type other than the two named here the title is an
                            // empty string. CreateHeader turns that into a full-width line of
                            // spaces, so a blank row stands where the title would be.
                            string q = _printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan
                                    ? "NOTA PENJUALAN"
                                    : _printNota == PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan
                                    ? "NOTA ORDER"
                                    : "";
                            // A null statuspenjualan becomes an empty string through ToString.
                            // That is not "0", so a null status takes the credit branch.
                            string v = r["statuspenjualan"].ToString();
                            // statuspenjualan "0" is a cash sale. Any other value is credit, which
                            // relabels the paid and change lines as down payment and receivable.
                            if (v == "0")
                            {
                                // Cash sale: the two payment lines show the cash handed over and
                                // the change.
                                JenisPenjualan = "TUNAI";
                                TextUangBayar = "Bayar";
                                TextKembali = "Kembali";
                            }
                            else
                            {
                                // Credit sale: the same two lines show the down payment taken from
                                // Tunai and the amount still owed taken from Kredit.
                                JenisPenjualan = "KREDIT";
                                TextUangBayar = "Uang Muka";
                                TextKembali = "Piutang";
                            }
                            //-----------------------------------------------------------
                            // EREADER HEADER
                            //-----------------------------------------------------------
                            if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                            // Each of the five header settings is centred by CreateHeader and
                            // skipped when empty, so unused settings add no blank rows. AppendLine
                            // ends these lines with Environment.NewLine, while most body lines
                            // further down end with ESCCommand.LineFeed instead.
                            if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                            if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                            if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                            if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                            // CreateGarisPemisah with '=' gives the same rule text as LineTanda.
                            // Both forms are used in this method.
                            SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                            //-----------------------------------------------------------
                            SB.AppendLine(CreateHeader(q, JumlahKarakter));
                            // CreateNoBukti fixes the receipt number line to exactly one full
                            // width.
                            SB.AppendLine(CreateNoBukti(_NoBukti, JumlahKarakter));
                            KodeCustomer = r["kode"] == DBNull.Value ? string.Empty : r["kode"].ToString();
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                            {
                                // Only a sales receipt carries an order deposit. For other receipt
                                // types DpOrder keeps its previous static value but is never
                                // printed.
                                DpOrder = r["uangmukaorder"] == DBNull.Value ? 0 : double.Parse(r["uangmukaorder"].ToString());
                            }
                            //-----------------------------------------------------
                            //EREADER
                            //-----------------------------------------------------
                            if (SettingAppHelper.TampilkanTanggalTransaksi == "1")
                            {
                                // A null tanggal falls back to the moment of printing. A non-null
                                // value goes through Convert.ToDateTime, so a value that cannot be
                                // converted throws and ends in the catch block below.
                                string sTanggal = r["tanggal"] == DBNull.Value
                                                  ? DateTime.Now.ToString("dd/MM/yyyy HH:mm")
                                                  : Convert.ToDateTime(r["tanggal"]).ToString("dd/MM/yyyy HH:mm");
                                SB.Append(string.Format("Tanggal  : {0}", sTanggal))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            if (SettingAppHelper.TampilkanPelanggan == "1")
                            {
                                // Both captions are eleven characters wide, so the value starts in
                                // the same column as in the "Tanggal  : " and "Meja     : " rows.
                                string PelangganPasien = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                                // An empty or null atasnama prints the default customer-type name
                                // instead. DBNull.ToString returns an empty string, so
                                // IsNullOrEmpty covers both cases with one test.
                                SB.Append(string.Format(PelangganPasien
                                                        + "{0}", string.IsNullOrEmpty(r["atasnama"].ToString())
                                                                                        ? MainProgram.DefaultNamaJenisPelanggan : r["atasnama"].ToString()))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            // The table line appears only when ketmeja has non-blank text. A null
                            // becomes an empty string and is skipped. The value is not fitted to
                            // the line width.
                            if (!r["ketmeja"].ToString().Trim().Equals(string.Empty))
                                SB.Append(string.Format("Meja     : {0}", r["ketmeja"].ToString()))
                                    .Append(ESCCommand.LineFeed(1));
                            if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                            {
                                // A null address prints "-" rather than a default name, and the
                                // text is appended without being fitted to the width, so a long
                                // address wraps on the printer.
                                string alamat = r["alamatpelanggan"] is DBNull ? "-" : r["alamatpelanggan"].ToString();
                                SB.Append(string.Format("Alamat   : {0}", alamat)).Append(ESCCommand.LineFeed(1));
                            }
                            // Phone follows the same rule as the address: "-" for null, otherwise
                            // the raw column text.
                            if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                            {
                                string Telp = r["telp"] is DBNull ? "-" : r["telp"].ToString();
                                SB.Append(string.Format("Telp     : {0}", Telp)).Append(ESCCommand.LineFeed(1));
                            }

                            // Cut or padded to exactly one line, so a long user code cannot wrap
                            // onto the next line.
                            SB.Append(StringPrinter.FixedLength("Kasir    : " + MainProgram.KodeUser, JumlahKarakter)
                                    ).Append(ESCCommand.LineFeed(1));
                            //-----------------------------------------------------
                            //EREADER
                            //-----------------------------------------------------
                            string sCatatan = r["keterangan"] == DBNull.Value ? "-" : r["keterangan"].ToString();
                            // The note line is printed raw and is not fitted to the width, so a
                            // long keterangan wraps onto further printer lines.
                            if (SettingAppHelper.TampilkanKeteranganNota == "1") SB.Append(sCatatan)
                                                                                        .Append(ESCCommand.LineFeed(1));
                            //-----------------------------------------------------
                            SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));
                            //--------------------------------------------------
                            //BARIS 1
                            //--------------------------------------------------
                            string sNamaBrg = r["namabarang"].ToString();
                            // sJmlBrg keeps the quantity as database text. It is printed from this
                            // text and parsed separately for the item count.
                            string sJmlBrg = r["Jumlah"].ToString();
                            string sSatuan = r["Satuan"].ToString();
                            // double.Parse uses the current culture. A null column becomes an
                            // empty string, which it rejects, so a missing price stops the receipt
                            // in the catch block below after the header lines.
                            double dblHargaJual = double.Parse(r["HargaJual"].ToString());
                            // The line total is recomputed as price × quantity and rounded to
                            // whole units, so it can differ from the stored JumlahHarga. For
                            // example, 3,333.5 × 3 = 10,000.5 prints as 10,000 with half-to-even
                            // rounding.
                            double dblJumlahHarga = Math.Round(double.Parse(r["HargaJual"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                            // The percentage is kept to two decimals. This rounded value decides
                            // whether a discount line appears and is also the number shown in
                            // brackets, for example 7.456 becomes 7.46.
                            double dblDiskonPersen = Math.Round(double.Parse(r["diskonpersen"].ToString()), 2);
                            // diskonitem is a per-unit amount. For example, 500 off × 4 units
                            // gives 2,000 on the discount line.
                            double dblDiskonItem = Math.Round(double.Parse(r["diskonitem"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                            double dblDiskonPersenPrint = Math.Round(dblDiskonPersen, 1);
                            // The loop below does not read namajenispelanggan again, so this first
                            // row's value is the one shown on the "Hemat Harga" line. A null gives
                            // the default name.
                            JenisPelanggan = r["namajenispelanggan"] == DBNull.Value
                                             ? MainProgram.DefaultNamaJenisPelanggan : r["namajenispelanggan"].ToString();
                            // The nominal discount is summed even when the percentage is 0. It can
                            // therefore raise the savings line without any discount line being
                            // printed for that item.
                            TotalDiskonRp += dblDiskonItem;
                            // Quantities are summed, not rows. For example, 2 + 1.5 gives "Item :
                            // 3.5".
                            _JmlItems += Math.Round(double.Parse(sJmlBrg), 3);
                            // These totals are the same on every row of the query, so they are
                            // read once from the first row.
                            Dibayar = double.Parse(r["Bayar"].ToString());
                            // This seeds the running sum with the first row's amount. The loop
                            // below adds each later row.
                            TotalHarga = Math.Round(double.Parse(r["JumlahHarga"].ToString()));
                            UangKembali = double.Parse(r["kembali"].ToString());
                            Potongan = double.Parse(r["potonganrp"].ToString());
                            PPN = double.Parse(r["ppnrp"].ToString());
                            Biayalain = double.Parse(r["biayalain"].ToString());
                            Tunai = double.Parse(r["Tunai"].ToString());
                            Kredit = double.Parse(r["Kredit"].ToString());
                            // Catatan is trimmed, so a note that holds only spaces counts as empty
                            // and prints nothing.
                            Catatan = r["Catatan"].ToString().Trim();
                            // PrintMode chooses between the two-line Default layout and the
                            // one-line compact layout. The loop repeats the same choice for each
                            // later row.
                            if (SettingAppHelper.PrintMode == PrintDirectEnums.EnumPrintMode.Default)
                            {
                                // Default layout takes two lines per item: the name on its own
                                // line, then qty, unit, "x", price and total. The widths are 4 + 5
                                // + 4 + 9 + (width − 22), which equals the full width.
                                string sNama = StringPrinter.FixedLength(sNamaBrg, LineTanda.Length);
                                SB.Append(sNama).Append(ESCCommand.LineFeed(1));
                                // In this layout the note sits between the name line and the
                                // quantity line. The compact layout prints it after the discount
                                // line instead.
                                if (Catatan != string.Empty) SB.Append("*" + Catatan).Append(ESCCommand.LineFeed(1));
                                string sJml = StringPrinter.RightAlignment(sJmlBrg, 4);
                                SB.Append(sJml);
                                string sSta = StringPrinter.FixedLength(sSatuan, 4);
                                SB.Append(" " + sSta);
                                SB.Append(" " + StringPrinter.FixedLength("x", 3));
                                string sPrice = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblHargaJual), 9);
                                SB.Append(sPrice);
                                // The total column takes what is left of the width: 10 columns on
                                // 32-column paper and 20 on 42-column paper.
                                string sTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblJumlahHarga), LineTanda.Length - 22);
                                SB.Append(sTotal).Append(ESCCommand.LineFeed(1));
                                //--------------------------------------------------
                                //BARIS 2
                                //--------------------------------------------------
                                if (dblDiskonPersen == 0) { }
                                else
                                {
                                    // A discount line is printed only when the rounded percentage
                                    // is non-zero. A nominal per-unit discount at 0% is counted in
                                    // TotalDiskonRp but gets no line here. The bracketed
                                    // percentage, for example "(10%)", appears only when
                                    // TampilkanPersenDiskonPadaNota is Ya; otherwise the label is
                                    // just "Diskon".
                                    string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                        ? string.Format("({0}%)", dblDiskonPersen)
                                                        : string.Empty;
                                    // The label takes 18 columns and the amount is right-aligned
                                    // in the remaining width − 18, so the line fills exactly one
                                    // row.
                                    string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                    SB.Append(sDiskonTxt);
                                    // The amount has a minus sign in front and is right-aligned in
                                    // the columns after the label, so it ends in the last column
                                    // under the item total.
                                    string sDiskonRp = StringPrinter.RightAlignment("-" + KasirCafe.Helper.NumberHelper.Separator(dblDiskonItem),
                                                                                        LineTanda.Length - 18);
                                    SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                                }
                            }
                            else
                            {
                                // Compact layout takes one line per item: 4 (qty) + width − 18
                                // (name) + 7 (price) + 7 (total) = width. Prices wider than 7
                                // digits push the line past the width.
                                string sJml = StringPrinter.RightAlignment(sJmlBrg, 4);
                                SB.Append(sJml);
                                // The leading space is part of the field, so the name shows width
                                // − 19 characters: 13 on 32-column paper.
                                string sNama = StringPrinter.FixedLength(" " + sNamaBrg, LineTanda.Length - 18);
                                SB.Append(sNama);
                                // Price and total share the last 14 columns, 7 each, and only the
                                // right alignment separates them.
                                string sPrice = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblHargaJual), 7);
                                SB.Append(sPrice);
                                string sTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblJumlahHarga), 7);
                                SB.Append(sTotal).Append(ESCCommand.LineFeed(1));
                                if (dblDiskonPersen == 0) { }
                                else
                                {
                                    string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                        ? string.Format("({0}%)", dblDiskonPersen)
                                                        : string.Empty;
                                    string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                    SB.Append(sDiskonTxt);
                                    string sDiskonRp = StringPrinter.RightAlignment("-" + KasirCafe.Helper.NumberHelper.Separator(dblDiskonItem),
                                                                                        LineTanda.Length - 18);
                                    SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                                }
                                // In the compact layout the note follows the item and its discount
                                // line, one row below the price.
                                if (Catatan != string.Empty) SB.Append("*" + Catatan).Append(ESCCommand.LineFeed(1)); 
                            }

                            // Points are looked up only for sales receipts. For other types, Poin
                            // and TotalPoin keep their values from an earlier call.
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                            {
                                // KodePelanggan is read from the same kode column as KodeCustomer.
                                // An empty code is passed on when the column is null.
                                string KodePelanggan = r["kode"] == DBNull.Value ? string.Empty : r["kode"].ToString();
                                // Poin is the number of points for this receipt. TotalPoin is the
                                // customer's total between MainProgram.SPPeriodePoinAwal and
                                // SPPeriodeTukarAkhir. Both are printed near the end, and only
                                // under the PoinTukarHadiah setting.
                                Poin = TransaksiPoinDao.GetPoinTransaksi(_NoBukti);
                                TotalPoin = TransaksiPoinDao.GetTotalPoinPelanggan(KodePelanggan, MainProgram.SPPeriodePoinAwal,
                                                                                    MainProgram.SPPeriodeTukarAkhir);
                            }

                            // Item rows after the first. The layout here must be kept identical to
                            // the first-row block above, or the first item will print differently
                            // from the rest.
                            while (r.Read())
                            {
                                // Every item column is read again for each row. The header-level
                                // money fields are not reassigned in the loop, so they keep the
                                // first row's values.
                                sNamaBrg = r["namabarang"].ToString();
                                sJmlBrg = r["Jumlah"].ToString();
                                sSatuan = r["Satuan"].ToString();
                                dblHargaJual = double.Parse(r["HargaJual"].ToString());
                                dblJumlahHarga = Math.Round(double.Parse(r["HargaJual"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                                dblDiskonPersen = Math.Round(double.Parse(r["diskonpersen"].ToString()), 2);
                                dblDiskonItem = Math.Round(double.Parse(r["diskonitem"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                                dblDiskonPersenPrint = Math.Round(dblDiskonPersen, 1);
                                // Catatan is reassigned for each row, so a note from one item is
                                // not printed under the next.
                                Catatan = r["Catatan"].ToString().Trim();
                                TotalDiskonRp += dblDiskonItem;
                                // Each quantity is rounded to three decimals before it is added.
                                // For example, 0.3333 adds 0.333 to the count.
                                _JmlItems += Math.Round(double.Parse(sJmlBrg), 3);
                                if (SettingAppHelper.PrintMode == PrintDirectEnums.EnumPrintMode.Default)
                                {
                                    string sNama = StringPrinter.FixedLength(sNamaBrg, LineTanda.Length);
                                    SB.Append(sNama).Append(ESCCommand.LineFeed(1));
                                    if (Catatan != string.Empty) SB.Append("*" + Catatan).Append(ESCCommand.LineFeed(1));
                                    string sJml = StringPrinter.RightAlignment(sJmlBrg, 4);
                                    SB.Append(sJml);
                                    string sSta = StringPrinter.FixedLength(sSatuan, 4);
                                    SB.Append(" " + sSta);
                                    SB.Append(" " + StringPrinter.FixedLength("x", 3));
                                    string sPrice = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblHargaJual), 9);
                                    SB.Append(sPrice);
                                    string sTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblJumlahHarga), LineTanda.Length - 22);
                                    SB.Append(sTotal).Append(ESCCommand.LineFeed(1));
                                    //--------------------------------------------------
                                    //BARIS 2
                                    //--------------------------------------------------
                                    if (dblDiskonPersen == 0) { }
                                    else
                                    {
                                        string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                            ? string.Format("({0}%)", dblDiskonPersen)
                                                            : string.Empty;
                                        string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                        SB.Append(sDiskonTxt);
                                        string sDiskonRp = StringPrinter.RightAlignment("-" + KasirCafe.Helper.NumberHelper.Separator(dblDiskonItem),
                                                                                            LineTanda.Length - 18);
                                        SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                                    }
                                }
                                else
                                {
                                    string sJml = StringPrinter.RightAlignment(sJmlBrg, 4);
                                    SB.Append(sJml);
                                    string sNama = StringPrinter.FixedLength(" " + sNamaBrg, LineTanda.Length - 18);
                                    SB.Append(sNama);
                                    string sPrice = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblHargaJual), 7);
                                    SB.Append(sPrice);
                                    string sHarga = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblJumlahHarga), 7);
                                    SB.Append(sHarga).Append(ESCCommand.LineFeed(1));
                                    if (dblDiskonPersen == 0) { }
                                    else
                                    {
                                        string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                            ? string.Format("({0}%)", dblDiskonPersen)
                                                            : string.Empty;
                                        string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                        SB.Append(sDiskonTxt);
                                        string sDiskonRp = StringPrinter.RightAlignment("-" + KasirCafe.Helper.NumberHelper.Separator(dblDiskonItem),
                                                                                            LineTanda.Length - 18);
                                        SB          
                                        .Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                                    }
                                    if (Catatan != string.Empty) SB.Append("*" + Catatan).Append(ESCCommand.LineFeed(1));
                                }
                                // Adds this row's stored JumlahHarga, rounded to whole units, to
                                // the subtotal seeded from the first row.
                                TotalHarga += Math.Round(double.Parse(r["JumlahHarga"].ToString()), 0);
                            }
                            // This rule closes the item list before the money footer begins.
                            SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));
                            //--------------------------
                            //TOTAL HARGA
                            //--------------------------
                            string SubTotal = "Sub Total";
                            // With no cut, tax or delivery cost, the first sum is already the
                            // final figure, so it is labelled as the total and the second total
                            // line below is skipped.
                            if (Potongan == 0 && PPN == 0 && Biayalain == 0)
                            {
                                SubTotal = "Total Harga";
                            }
                            // CreateFooter1 puts every label and amount in the same columns, so
                            // the subtotal lines up with the lines below it.
                            SB.Append(CreateFooter1(SubTotal, NumberPrinter.NumberToString(TotalHarga), JumlahKarakter))
                              .Append(ESCCommand.LineFeed(1));
                            if (Potongan == 0) { }
                            else
                            {
                                // The cut is printed as a positive amount. Only the final total
                                // line further down subtracts it.
                                SB.Append(CreateFooter1("Potongan", NumberPrinter.NumberToString(Potongan), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            // A PPn line appears only when tax is added on top. With included tax,
                            // the breakdown goes in the DPP lines at the bottom instead.
                            if (_StatusPPn == 2)
                            {
                                // Under tax mode 2 a zero tax prints no line. Under mode 1 the tax
                                // never appears in this block.
                                if (PPN == 0) { }
                                else
                                {
                                    SB.Append(CreateFooter1("PPn", NumberPrinter.NumberToString(PPN), JumlahKarakter))
                                        .Append(ESCCommand.LineFeed(1));
                                }
                            }
                            if (Biayalain == 0) { }
                            else
                            {
                                // The biayalain column is labelled as a delivery cost on paper,
                                // and it is added in the final total.
                                SB.Append(CreateFooter1("Biaya Kirim", NumberPrinter.NumberToString(Biayalain), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            // The order deposit is shown for information only. Neither total line
                            // below subtracts it.
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                            {
                                if (DpOrder == 0) { }
                                else
                                {
                                    SB.Append(CreateFooter1("Dp Order", NumberPrinter.NumberToString(DpOrder), JumlahKarakter))
                                        .Append(ESCCommand.LineFeed(1));
                                }

                            }
                            //-----------------------------------
                            //GARIS TANDA / PEMISAH
                            //-----------------------------------
                            SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));
                            // A second total line is printed only when a cut, tax or delivery cost
                            // changes the subtotal.
                            if (Potongan == 0 && PPN == 0 && Biayalain == 0) { }
                            else
                            {
                                //------------------
                                //PPN
                                //------------------
                                if (_StatusPPn == 1)
                                {
                                    // Tax is already inside the prices. For example, 110,000 −
                                    // 10,000 cut + 5,000 delivery = 105,000.
                                    double Subtotal = TotalHarga - Potongan + Biayalain;
                                    SB.Append(CreateFooter1("Total Harga", NumberPrinter.NumberToString(Subtotal), JumlahKarakter))
                                        .Append(ESCCommand.LineFeed(1));
                                }
                                else
                                {
                                    // Tax is added on top. For example, 100,000 − 10,000 + 9,000
                                    // PPn + 5,000 = 104,000.
                                    double Subtotal = TotalHarga - Potongan + PPN + Biayalain;
                                    SB.Append(CreateFooter1("Total Harga", NumberPrinter.NumberToString(Subtotal), JumlahKarakter))
                                        .Append(ESCCommand.LineFeed(1));
                                }
                                //------------------
                            }
                            // JenisPenjualan was set from statuspenjualan at the top, so "TUNAI"
                            // here means the status was "0".
                            if (JenisPenjualan == "TUNAI")
                            {
                                // The stored Bayar is net of change, so the change is added back
                                // to show the cash handed over. For example, 45,000 + 5,000 change
                                // prints "Bayar 50,000".
                                Dibayar += UangKembali;
                                // The change is added to the Dibayar value just read from this
                                // receipt's first row, so the printed figure does not build up
                                // across receipts.
                                SB.Append(CreateFooter1(TextUangBayar, NumberPrinter.NumberToString(Dibayar), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                                SB.Append(CreateFooter1(TextKembali, NumberPrinter.NumberToString(UangKembali), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                // On credit, Tunai is the down payment and Kredit is the amount
                                // left as receivable.
                                SB.Append(CreateFooter1(TextUangBayar, NumberPrinter.NumberToString(Tunai), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                                // Kredit appears under the receivable label, so the two lines
                                // together show how the credit sale was split between paid now and
                                // owed.
                                SB.Append(CreateFooter1(TextKembali, NumberPrinter.NumberToString(Kredit), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            //------------------
                            /// SALDO HUTANG & PIUTANG
                            //------------------
                            if (MainProgram.TampilkanSaldoHutangPiutangNota == true)
                            {
                                // The balance block begins with its own rule and is printed only
                                // when TampilkanSaldoHutangPiutangNota is on.
                                SB.Append(LineTanda)
                                    .Append(ESCCommand.LineFeed(1));
                                // A purchase receipt reports the supplier's debt balance. Every
                                // other type reports the customer's receivable.
                                if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPembelian)
                                {
                                    //Hutang
                                    double totalHutang = SupplierDao.GetTotalHutang(KodeCustomer);
                                    // Balances below 1 are treated as none, and the whole block is
                                    // left out.
                                    if (totalHutang >= 1)
                                    {
                                        // A centred heading opens the supplier balance section.
                                        SB.Append(CreateHeader("--- HUTANG ---", JumlahKarakter))
                                          .Append(ESCCommand.LineFeed(1));
                                        // A cash purchase does not change the balance, so the
                                        // opening and closing lines show the same figure.
                                        if (JenisPenjualan == "TUNAI")
                                        {
                                            SB.Append(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalHutang), JumlahKarakter))
                                              .Append(ESCCommand.LineFeed(1));
                                        }
                                        else
                                        {
                                            // The balance already includes this credit, so the
                                            // opening figure takes it out. For example, 300,000 −
                                            // 100,000 credit gives an opening balance of 200,000.
                                            SB.Append(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalHutang - Kredit), JumlahKarakter))
                                              .Append(ESCCommand.LineFeed(1));
                                        }
                                        // The closing balance is the figure fetched from
                                        // SupplierDao, with this receipt already included.
                                        SB.Append(CreateFooter1("Saldo Akhir", NumberPrinter.NumberToString(totalHutang), JumlahKarakter))
                                          .Append(ESCCommand.LineFeed(1));
                                    }

                                }
                                else
                                {
                                    //Piutang
                                    double totalPiutang = PelangganDao.GetTotalPiutang(KodeCustomer);
                                    // Same threshold as the debt block. A receivable under 1, for
                                    // example 0.5, prints no heading and no lines.
                                    if (totalPiutang >= 1)
                                    {
                                        SB.Append(CreateHeader("--- PIUTANG ---", JumlahKarakter))
                                          .Append(ESCCommand.LineFeed(1));
                                        if (JenisPenjualan == "TUNAI")
                                        {
                                            SB.Append(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalPiutang), JumlahKarakter))
                                              .Append(ESCCommand.LineFeed(1));
                                        }
                                        else
                                        {
                                            // On credit, the opening receivable is the current
                                            // total minus this sale's Kredit. For example, 250,000
                                            // − 50,000 = 200,000.
                                            SB.Append(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalPiutang - Kredit), JumlahKarakter))
                                              .Append(ESCCommand.LineFeed(1));
                                        }
                                        SB.Append(CreateFooter1("Saldo Akhir", NumberPrinter.NumberToString(totalPiutang), JumlahKarakter))
                                          .Append(ESCCommand.LineFeed(1));
                                    }
                                }
                            }
                            //------------------
                            SB.Append(LineTanda)
                                .Append(ESCCommand.LineFeed(1));
                            //------------------
                            ///FOOTER
                            //------------------
                            if (SettingAppHelper.TampilkanTanggalCetak != "1")
                            {
                                // The three footer parts take 10 + 10 + 12 = 32 columns. When the
                                // print date is turned off, the first two parts are blanks, so the
                                // item count stays in the same column.
                                string sF1 = StringPrinter.FixedLength( "", 10);
                                // sF2 is a single space fixed to 10 columns, so the two blank
                                // parts together give 20 spaces.
                                string sF2 = StringPrinter.FixedLength(" ", 10);
                                // _JmlItems.ToString uses default formatting, so 4 prints as "4"
                                // and 3.5 as "3.5".
                                string sF3 = StringPrinter.RightAlignment("   Item : " + _JmlItems.ToString() + " ", 12);
                                SB.Append(sF1);
                                SB.Append(sF2);
                                // Two line feeds leave a gap before the tax breakdown and the
                                // footer texts.
                                SB.Append(sF3).Append(ESCCommand.LineFeed(2));
                            }
                            else
                            {
                                // The date and time here are the moment of printing, not the
                                // transaction date shown in the header.
                                string sF1 = StringPrinter.FixedLength(DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy"), 10);
                                string sF2 = StringPrinter.FixedLength(" " + DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm"), 10);
                                string sF3 = StringPrinter.RightAlignment("   Item : " + _JmlItems.ToString() + " ", 12);
                                SB.Append(sF1);
                                SB.Append(sF2);
                                SB.Append(sF3).Append(ESCCommand.LineFeed(2));
                            }
                            //---------------------------------
                            //TAMPILKAN DPP dan PPN
                            //---------------------------------
                            if (_StatusPPn == 1)
                            {
                                // The breakdown appears only for tax-included sales whose tax is
                                // non-zero.
                                if (PPN == 0) { }
                                else
                                {
                                    //--------
                                    //DPP
                                    //--------
                                    string ppn = string.Format("PPn : DPP={0} PPn={1}", NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, true, _printNota)), NumberPrinter.NumberToString(PPN));
                                    // PenjualanDao.GetDPP is called twice: with true for the line
                                    // labelled PPn, and with false for the line labelled Non PPn.
                                    // Both calls use this receipt number and type.
                                    SB.Append(CreateHeader(ppn, JumlahKarakter)).Append(ESCCommand.LineFeed(1));
                                    //--------
                                    //NON-PPN
                                    //--------
                                    ppn = string.Format("Non PPn : DPP={0} ", NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, false, _printNota)));
                                    SB.Append(CreateHeader(ppn, JumlahKarakter)).Append(ESCCommand.LineFeed(1));
                                    //---------------             
                                }
                            }
                            //-----------------------
                            //KETERANGAN PELANGGAN
                            //-----------------------
                            if (SettingAppHelper.TampilkanKeteranganHemat == "1")
                            {
                                // Rounded to whole units, and labelled with the customer type
                                // taken from the last row read.
                                SB.Append(CreateHeader("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDiskonRp, 0)), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
                            }
                            //-----------------------
                            ///POIN
                            //-----------------------
                            if (MainProgram.SPSettingPoin == PengaturanHelper.EnumSettingPoin.PoinTukarHadiah && _printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                            {
                                // Points are printed with default number formatting, so a
                                // fractional point value would show its decimals.
                                SB.Append(CreateHeader("Anda Mendapatkan Poin = " + Poin.ToString(), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
                                SB.Append(CreateHeader("Total Poin = " + TotalPoin.ToString(), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
                            }
                            //-----------------------
                            ///FOOTER DARI DATA BARU
                            //-----------------------
                            foreach (string str in PengaturanPrinterHelper.listOfFooterNota())
                            {
                                // Each footer text from PengaturanPrinterHelper.listOfFooterNota
                                // is centred on its own line, after every other part of the
                                // receipt.
                                SB.AppendLine(CreateHeader(str, JumlahKarakter));
                            }
                        }
                        catch (Exception x)
                        {
                            // The message box blocks until it is dismissed. The partly built text
                            // is still returned below.
                            MsgHelper.MsgError("Cetak Printer MiniPOS6cm ada kesalahan!" + Environment.NewLine + x.Message);
                        }
                    }
                }
            }
            // The builder is returned whether or not an error occurred. After an error it holds
            // only what was appended before the exception.
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTAMENU6CM
        //NOTAMENU6CM
        //NOTAMENU6CM
        public static StringBuilder CreateNota6cmOrderDapur(string _NoBukti, int? NoUrutPesananBaru, int idGroupPrinter, PrintDirectEnums.EnumPrintNota _printNota, int jumlahKarakter)
        {
            // Kitchen ticket for one printer group. It returns null when no rows match, and
            // callers must check for that before printing.
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            // LineTanda is again used as the width in the column sums for the item lines.
            string LineTanda = StringPrinter.PrintChar('=', jumlahKarakter);
            StringBuilder SB = new StringBuilder();
            // Only the item count is reset, because this ticket prints no money totals.
            _JmlItems = 0;
            // Blank lines at the top, fed before the first text line.
            SB.Append(ESCCommand.LineFeed(2));
            int MejaLength = 13;
            int VarLength1 = LineTanda.Length - MejaLength - 3;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // The query text is built from the receipt number, the nullable NoUrutPesananBaru,
                // the printer group and the receipt type.
                cmd.CommandText = SQLNotaPrint.StrSQLMenu(_NoBukti, NoUrutPesananBaru, idGroupPrinter, _printNota);
                DataTable dt = new DataTable();
                using (FbDataAdapter dtAdapter = new FbDataAdapter(cmd))
                {
                    // Filled only to test for rows. The same command then runs a second time
                    // through a reader to build the text.
                    dtAdapter.Fill(dt);
                }
                // Returning here, before any text is built, leaves no partial ticket behind for
                // this printer group.
                if (dt.Rows.Count < 1) return null;
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // The receipt number is the first centred line of the ticket.
                        SB.AppendLine(CreateHeader(_NoBukti, jumlahKarakter));

                        string MejaText = r["ketmeja"] == DBNull.Value ? "-" : r["ketmeja"].ToString();
                        // A null table prints "-" after "MEJA : ".
                        SB.AppendLine(CreateHeader("MEJA : " + MejaText, jumlahKarakter));
                        SB.Append(ESCCommand.LineFeed(1));

                        // A missing date prints the current time, so a reprint of an undated order
                        // shows when it was reprinted.
                        DateTime Tanggal = r["Tanggal"] == DBNull.Value ? DateTime.Now : DateTime.Parse(r["Tanggal"].ToString());
                        // Seconds are included here, unlike the minute-level timestamps on the
                        // sales receipts.
                        SB.Append(Tanggal.ToString("dd/MM/yyyy HH:mm:ss")).Append(ESCCommand.LineFeed(1));

                        // Only a null atasnama falls back to the default name. An empty string
                        // prints as an empty line.
                        string atasNama = (r["atasnama"] == DBNull.Value ? MainProgram.DefaultNamaJenisPelanggan : r["atasnama"].ToString());
                        SB.Append(atasNama).Append(ESCCommand.LineFeed(1));

                        SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));

                        String KategoriPesanan = r["statuskategoriorder"] == DBNull.Value ? "ORDER DAPUR" : r["statuskategoriorder"].ToString();
                        // The order category comes from the first row only, so all rows are
                        // printed under one heading.
                        SB.AppendLine(CreateHeader(GetStatusKategoriOrder(KategoriPesanan), jumlahKarakter));
                        SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));
                        string sNamaBrg = r["namabarang"].ToString();
                        string sJmlBrg = r["Jumlah"].ToString();
                        string sSatuan = r["Satuan"].ToString();
                        JenisPelanggan = r["namajenispelanggan"] == DBNull.Value
                                         ? MainProgram.DefaultNamaJenisPelanggan : r["namajenispelanggan"].ToString();

                        // Quantities are summed with three-decimal rounding for the "Item :"
                        // footer.
                        _JmlItems += Math.Round(double.Parse(sJmlBrg), 3);
                        Catatan = r["Catatan"].ToString().Trim();
                        // Quantity right-aligned in 4 columns followed by " x ". Unit prices are
                        // left out, because the ticket is for preparation only.
                        string sJml = StringPrinter.RightAlignment(sJmlBrg, 4) + " x ";
                        SB.Append(sJml);
                        // The name is fixed to width − 6 columns after the seven-character
                        // quantity prefix of four digits and " x ".
                        string sNama = StringPrinter.FixedLength(sNamaBrg, LineTanda.Length - 6);
                        SB.Append(sNama).Append(ESCCommand.LineFeed(1));
                        // The note is indented six spaces, so it sits under the item name rather
                        // than under the quantity.
                        if (Catatan != string.Empty) SB.Append("      *" + Catatan)
                                                        .Append(ESCCommand.LineFeed(1));

                        
                        // Every later row repeats the same quantity-and-name line and the optional
                        // indented note.
                        while (r.Read())
                        {
                            sNamaBrg = r["namabarang"].ToString();
                            sJmlBrg = r["Jumlah"].ToString();
                            sSatuan = r["Satuan"].ToString();
                            Catatan = r["Catatan"].ToString().Trim();
                            _JmlItems += Math.Round(double.Parse(sJmlBrg), 3);
                            sJml = StringPrinter.RightAlignment(sJmlBrg, 4) + " x ";
                            SB.Append(sJml);
                            sNama = StringPrinter.FixedLength(sNamaBrg, LineTanda.Length - 6);
                            SB.Append(sNama).Append(ESCCommand.LineFeed(1));
                            if (Catatan != string.Empty) SB.Append("      *" + Catatan)
                                                            .Append(ESCCommand.LineFeed(1));
                        }
                    }
                }
            }
            SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));
            // After the closing rule, the item count is right-aligned in 12 columns.
            string sF3 = StringPrinter.RightAlignment("   Item : " + _JmlItems.ToString() + " ", 12);
            SB.Append(sF3).Append(ESCCommand.LineFeed(2));
            // Extra blank lines after the ticket, set in the sales settings, so the paper can be
            // torn off past the printed text.
            int panjangBarisSetelahCetak = (int)CymeNo.Settings.Penjualan.JmlBarisKosong;
            SB.Append(ESCCommand.LineFeed(panjangBarisSetelahCetak));
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTAMENU6CM
        //NOTAMENU6CM
        //NOTAMENU6CM
        public static StringBuilder CreateNota6cmOrderDapurAll(string _NoBukti, int? NoUrutPesananBaru, PrintDirectEnums.EnumPrintNota _printNota, int jumlahKarakter)
        {
            // Same layout as CreateNota6cmOrderDapur, but covers all printer groups and carries a
            // "NOTA ORDER" title. It returns null when there are no rows.
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            string LineTanda = StringPrinter.PrintChar('=', jumlahKarakter);
            StringBuilder SB = new StringBuilder();
            // Same reset as on the single-group ticket. Nothing else is summed here.
            _JmlItems = 0;
            SB.Append(ESCCommand.LineFeed(2));
            int MejaLength = 13;
            int VarLength1 = LineTanda.Length - MejaLength - 3;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // StrSQLMenuAll is called without a printer group, so one ticket lists the rows of
                // every group together.
                cmd.CommandText = SQLNotaPrint.StrSQLMenuAll(_NoBukti, NoUrutPesananBaru, _printNota);
                DataTable dt = new DataTable();
                using (FbDataAdapter dtAdapter = new FbDataAdapter(cmd))
                {
                    dtAdapter.Fill(dt);
                }
                // With no rows the method returns null before any ticket text is built.
                if (dt.Rows.Count < 1) return null;
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // Unlike the single-group ticket, a centred "NOTA ORDER" title and a blank
                        // line come before the receipt number.
                        SB.AppendLine(CreateHeader("NOTA ORDER", jumlahKarakter));
                        SB.Append(ESCCommand.LineFeed(1));
                        SB.AppendLine(CreateHeader(_NoBukti, jumlahKarakter));
                        string MejaText = r["ketmeja"] == DBNull.Value ? "-" : r["ketmeja"].ToString();
                        SB.AppendLine(CreateHeader("MEJA : " + MejaText, jumlahKarakter));
                        SB.Append(ESCCommand.LineFeed(1));
                        DateTime Tanggal = r["Tanggal"] == DBNull.Value ? DateTime.Now : DateTime.Parse(r["Tanggal"].ToString());
                        SB.Append(Tanggal.ToString("dd/MM/yyyy HH:mm:ss")).Append(ESCCommand.LineFeed(1));

                        string atasNama = (r["atasnama"] == DBNull.Value ? MainProgram.DefaultNamaJenisPelanggan : r["atasnama"].ToString());
                        SB.Append(atasNama).Append(ESCCommand.LineFeed(1));

                        SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));

                        // The category heading is taken from the first row and placed between two
                        // rules.
                        String KategoriPesanan = r["statuskategoriorder"] == DBNull.Value ? "ORDER DAPUR" : r["statuskategoriorder"].ToString();
                        SB.AppendLine(CreateHeader(GetStatusKategoriOrder(KategoriPesanan), jumlahKarakter));
                        SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));
                        string sNamaBrg = r["namabarang"].ToString();
                        string sJmlBrg = r["Jumlah"].ToString();
                        string sSatuan = r["Satuan"].ToString();
                        JenisPelanggan = r["namajenispelanggan"] == DBNull.Value
                                         ? MainProgram.DefaultNamaJenisPelanggan : r["namajenispelanggan"].ToString();

                        _JmlItems += Math.Round(double.Parse(sJmlBrg), 3);
                        Catatan = r["Catatan"].ToString().Trim();
                        string sJml = StringPrinter.RightAlignment(sJmlBrg, 4) + " x ";
                        SB.Append(sJml);
                        string sNama = StringPrinter.FixedLength(sNamaBrg, LineTanda.Length - 6);
                        SB.Append(sNama).Append(ESCCommand.LineFeed(1));
                        if (Catatan != string.Empty) SB.Append("      *" + Catatan)
                                                        .Append(ESCCommand.LineFeed(1));
                        // Later rows are printed in the same quantity-and-name format, without any
                        // header.
                        while (r.Read())
                        {
                            sNamaBrg = r["namabarang"].ToString();
                            sJmlBrg = r["Jumlah"].ToString();
                            sSatuan = r["Satuan"].ToString();
                            Catatan = r["Catatan"].ToString().Trim();
                            _JmlItems += Math.Round(double.Parse(sJmlBrg), 3);
                            sJml = StringPrinter.RightAlignment(sJmlBrg, 4) + " x ";
                            SB.Append(sJml);
                            sNama = StringPrinter.FixedLength(sNamaBrg, LineTanda.Length - 6);
                            SB.Append(sNama).Append(ESCCommand.LineFeed(1));
                            if (Catatan != string.Empty) SB.Append("      *" + Catatan)
                                                            .Append(ESCCommand.LineFeed(1));
                        }
                    }
                }
            }
            SB.Append(LineTanda).Append(ESCCommand.LineFeed(1));
            string sF3 = StringPrinter.RightAlignment("   Item : " + _JmlItems.ToString() + " ", 12);
            SB.Append(sF3).Append(ESCCommand.LineFeed(2));
            // The number of tear-off feeds comes from the same sales setting as on the
            // single-group ticket.
            int panjangBarisSetelahCetak = (int)CymeNo.Settings.Penjualan.JmlBarisKosong;
            SB.Append(ESCCommand.LineFeed(panjangBarisSetelahCetak));
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTABANTU7CM
        //NOTABANTU7CM
        //NOTABANTU7CM
        public static StringBuilder CreateNota8cm(string _NoBukti,
                                                int IDGroupPrinter, PrintDirectEnums.EnumPrintNota _printNota,
                                        int JumlahKarakter)
        {
            // Receipt for wider paper, covering order, return, purchase and sale types. If the
            // query returns no rows, an empty builder is returned.
            _JmlItems = 0;
            // Both counters are reset here. TotalHarga needs no reset because the first row
            // assigns it rather than adding to it.
            TotalDiskonRp = 0;
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            StringBuilder SB = new StringBuilder();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // Row number 0 is passed, so the query is not narrowed to newly added order lines.
                cmd.CommandText = SQLNotaPrint.StrSQLMenu(_NoBukti, 0, IDGroupPrinter, _printNota);
                // This method has no catch block, so a closed connection, a failed query or a
                // value that cannot be parsed throws straight to the caller.
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // As in the narrow receipt, this sale's own tax mode decides the PPN line
                        // and how the final total is formed.
                        _StatusPPn = PenjualanDao.GetStatusPPn(_NoBukti, _printNota);
                        //-----------------------------------------------------------
                        //JUDUL NOTA 
                        //-----------------------------------------------------------
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan)
                        {
                            // Each branch sets the title, the status text in JenisPenjualan, both
                            // payment labels and the sales name. Everything printed later reads
                            // these static fields.
                            JudulNota = "NOTA ORDER PENJUALAN";
                            // Orders and returns have no due date, so the print time is used in
                            // its place.
                            JatuhTempo = DateTime.Now;
                            // For orders, "0" prints as not yet sent ("BELUM") and anything else
                            // as sent ("SUDAH"). The labels stay down payment and receivable
                            // either way.
                            string v = r["statuspenjualan"].ToString();
                            if (v == "0")
                            {
                                // A not-yet-sent order. The status word is printed on the "Kirim"
                                // line when the type line is enabled.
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
                            // The sales name for an order comes from PenjualanDao.GetSalesOrder.
                            // Returns and purchases clear it.
                            _Sales = PenjualanDao.GetSalesOrder(_NoBukti);
                        }
                        else if (_printNota == PrintDirectEnums.EnumPrintNota.NotaReturPenjualan)
                        {
                            JudulNota = "NOTA RETUR PENJUALAN";
                            JatuhTempo = DateTime.Now;
                            // Returns read statusretur instead of statuspenjualan.
                            string v = r["statusretur"].ToString();
                            // statusretur "1" deducts the return from an invoice. Any other value
                            // refunds cash.
                            if (v == "1")
                            {
                                // A return deducted from an invoice prints "Total Potongan" on the
                                // first payment line.
                                JenisPenjualan = "POTONG NOTA";
                                TextUangBayar = "Total Potongan";
                                TextKembali = "Kembali";
                            }
                            else
                            {
                                // A cash-refund return labels the first payment line "Tunai".
                                JenisPenjualan = "KEMBALI UANG";
                                TextUangBayar = "Tunai";
                                TextKembali = "Kembali";
                            }
                            _Sales = string.Empty;
                        }
                        else if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPembelian)
                        {
                            JudulNota = "NOTA PEMBELIAN";
                            // Purchases and sales must carry a due date. Convert.ToDateTime throws
                            // on text that cannot be parsed as a date.
                            JatuhTempo = Convert.ToDateTime(r["JatuhTempo"].ToString());
                            string v = r["statuspenjualan"].ToString();
                            if (v == "0")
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
                            _Sales = string.Empty;
                        }
                        else
                        {
                            // Sales and any other type not named above are titled "BUKTI
                            // PEMBAYARAN".
                            JudulNota = "BUKTI PEMBAYARAN";
                            JatuhTempo = Convert.ToDateTime(r["JatuhTempo"].ToString());
                            string v = r["statuspenjualan"].ToString();
                            if (v == "0")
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
                            // Within this branch, only a sales receipt looks up a salesperson.
                            // Other types print no sales line.
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                                _Sales = PenjualanDao.GetSalesPenjualan(_NoBukti);
                            else _Sales = string.Empty;
                        }
                        //-----------------------------------------------------------
                        KodeCustomer = r["kode"] == DBNull.Value ? string.Empty : r["kode"].ToString();
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                        {
                            // A null order deposit counts as 0, which leaves out the Dp Order
                            // line.
                            DpOrder = r["uangmukaorder"] == DBNull.Value ? 0 : double.Parse(r["uangmukaorder"].ToString());
                        }
                        //-----------------------------------------------------------
                        // EREADER HEADER
                        //-----------------------------------------------------------
                        SB.AppendLine(string.Empty);
                        // As on the narrow receipt, empty header settings are skipped. A blank
                        // line is appended before them.
                        if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //-----------------------------------------------------------
                        SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
                        SB.AppendLine(CreateNoBukti(_NoBukti, JumlahKarakter));
                        //-----------------------------------------------------------
                        //EREADER
                        //-----------------------------------------------------------
                        if (SettingAppHelper.TampilkanTanggalTransaksi == "1")
                        {
                            // Same date rule as on the narrow receipt: a null date prints the time
                            // of printing.
                            string sTanggal = r["tanggal"] == DBNull.Value
                                              ? DateTime.Now.ToString("dd/MM/yyyy HH:mm")
                                              : Convert.ToDateTime(r["tanggal"]).ToString("dd/MM/yyyy HH:mm");
                            SB.Append(string.Format("Tanggal  : {0}", sTanggal))
                                .Append(ESCCommand.LineFeed(1));
                        }
                        if (SettingAppHelper.TampilkanPelanggan == "1")
                        {
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPembelian)
                            {
                                string Pelanggan = "Supplier : ";
                                // The supplier name is fixed to width − 11 columns after an
                                // 11-column caption, so a long name is cut to one line rather than
                                // wrapping.
                                SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), Pelanggan, JumlahKarakter));
                            }
                            else
                            {
                                string PelangganPasien = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                                SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), PelangganPasien, JumlahKarakter));
                            }
                        }
                        if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                        {
                            string alamat = r["alamatpelanggan"] is DBNull ? "-" : r["alamatpelanggan"].ToString();
                            // CreateAlamat pads the address but does not cut it.
                            SB.AppendLine(CreateAlamat(alamat, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                        {
                            string Telp = r["telp"] is DBNull ? "-" : r["telp"].ToString();
                            SB.AppendLine(CreateTelp(Telp, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanJenisBayar == "1")
                        {
                            // Returns use the wider type field of CreateJenisRetur. Orders print a
                            // "Kirim" status line. Every other type prints the sale type followed
                            // by the user code.
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaReturPenjualan) SB.AppendLine(CreateJenisRetur(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                            else if (_printNota == PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan) SB.AppendLine(CreateStatusOrder(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                            else SB.AppendLine(CreateJenis(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                        }
                        else
                        {
                            // When the type line is turned off, the user code still appears once,
                            // on a fixed-width cashier line.
                            SB.Append(StringPrinter.FixedLength("Kasir    : " + MainProgram.KodeUser, JumlahKarakter)
                            ).Append(ESCCommand.LineFeed(1));
                        }
                        if (SettingAppHelper.TampilkanSales == "1")
                        {
                            // The sales line needs both the TampilkanSales setting and a non-empty
                            // name.
                            if (_Sales != string.Empty)
                            {
                                SB.AppendLine(CreateNamaSales(_Sales, JumlahKarakter));
                            }
                        }
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        // Padded to 40 and then cut to 32 characters, so every name is exactly 32
                        // characters long: short names are filled with spaces and long ones are
                        // truncated.
                        String sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                        String sJmlBrg = r["Jumlah"].ToString();
                        String sSatuan = r["Satuan"].ToString();
                        double dblHargaJual = double.Parse(r["HargaJual"].ToString());
                        // As on the narrow receipt, the line total is recomputed as price ×
                        // quantity and rounded to whole units.
                        double dblJumlahHarga = Math.Round(double.Parse(r["HargaJual"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                        // The percentage is rounded to a whole number here, unlike the narrow
                        // receipt, which keeps two decimals.
                        double dblDiskonPersen = Math.Round(double.Parse(r["diskonpersen"].ToString()), 0);
                        // The per-unit discount times the quantity gives the amount on the
                        // discount line. For example, 1,000 × 3 = 3,000.
                        double dblDiskonItem = Math.Round(double.Parse(r["diskonitem"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                        double dblDiskonPersenPrint = Math.Round(dblDiskonPersen, 1);
                        // This sums the row's stored total discount, not the quantity × per-unit
                        // discount computed above.
                        TotalDiskonRp += double.Parse(r["Diskontotal"].ToString());
                        // The quantity is added without the three-decimal rounding used on the
                        // narrow receipt.
                        _JmlItems += double.Parse(sJmlBrg);
                        if (SettingAppHelper.PrintMode == PrintDirectEnums.EnumPrintMode.Default)
                        {
                            // CreateIsi1 pads the name, already 32 characters, out to the full
                            // width.
                            SB.AppendLine(CreateIsi1(sNamaBrg, JumlahKarakter));
                            // Two lines per item: the name, then quantity, unit, price and total.
                            // The discount string passed in is not placed on the line.
                            SB.AppendLine(CreateIsi2(sJmlBrg, sSatuan, NumberHelper.Separator(dblHargaJual), dblDiskonPersen.ToString(), NumberHelper.Separator(dblJumlahHarga), JumlahKarakter));
                            // The discount line depends on the nominal amount, so a discount with
                            // 0% but a positive amount is still shown.
                            if (dblDiskonItem == 0) { }
                            else
                            {
                                string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                    ? string.Format("({0}%)", dblDiskonPersen)
                                                    : string.Empty;
                                string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                SB.Append(sDiskonTxt);
                                // JumlahKarakter − 18 gives the amount the rest of the line after
                                // the 18-column label. For example, that is 24 columns on
                                // 42-column paper.
                                string sDiskonRp = StringPrinter.RightAlignment("-" + NumberHelper.Separator(dblDiskonItem), JumlahKarakter - 18);
                                SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                            }
                        }
                        else
                        {
                            // Single-line layout: 5 (qty) + width − 21 (name) + 8 (price) + 8
                            // (total) = width.
                            string sJml = StringPrinter.RightAlignment(sJmlBrg, 5);
                            // The compact quantity column is five wide here, one more than on the
                            // narrow receipt.
                            SB.Append(sJml);
                            // The leading space is part of the name field, so the visible name
                            // takes width − 22 columns: 20 of its 32 characters on 42-column
                            // paper.
                            string sNama = StringPrinter.FixedLength(" " + sNamaBrg, JumlahKarakter - 21);
                            SB.Append(sNama);
                            // Price and total get eight columns each in this layout.
                            string sHrg = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblHargaJual), 8);
                            SB.Append(sHrg);
                            string sTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblJumlahHarga), 8);
                            SB.Append(sTotal).Append(ESCCommand.LineFeed(1));
                            if (dblDiskonItem == 0) { }
                            else
                            {
                                string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                    ? string.Format("({0}%)", dblDiskonPersen)
                                                    : string.Empty;
                                string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                SB.Append(sDiskonTxt);
                                string sDiskonRp = StringPrinter.RightAlignment("-" + NumberHelper.Separator(dblDiskonItem), JumlahKarakter - 18);
                                SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                            }
                        }
                        // Unlike the narrow receipt, the stored JumlahHarga is summed without
                        // rounding.
                        TotalHarga = double.Parse(r["JumlahHarga"].ToString());
                        // Payment figures and charges are read once from the first row, like the
                        // seeded TotalHarga.
                        Dibayar = double.Parse(r["Bayar"].ToString());
                        UangKembali = double.Parse(r["kembali"].ToString());
                        Potongan = double.Parse(r["potonganrp"].ToString());
                        PPN = double.Parse(r["ppnrp"].ToString());
                        Biayalain = double.Parse(r["biayalain"].ToString());
                        Tunai = double.Parse(r["Tunai"].ToString());
                        Kredit = double.Parse(r["Kredit"].ToString());
                        //-----------------------------------------------------------
                        //BARIS 2
                        //-----------------------------------------------------------
                        while (r.Read())
                        {
                            // Each later row rebuilds the 32-character name and the same item
                            // lines as the first row.
                            sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                            sJmlBrg = r["Jumlah"].ToString();
                            sSatuan = r["Satuan"].ToString();
                            dblHargaJual = double.Parse(r["HargaJual"].ToString());
                            dblJumlahHarga = Math.Round(double.Parse(r["HargaJual"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                            dblDiskonPersen = Math.Round(double.Parse(r["diskonpersen"].ToString()), 0);
                            dblDiskonItem = Math.Round(double.Parse(r["diskonitem"].ToString()) * double.Parse(r["Jumlah"].ToString()), 0);
                            dblDiskonPersenPrint = Math.Round(dblDiskonPersen, 1);
                            TotalDiskonRp += double.Parse(r["Diskontotal"].ToString());
                            _JmlItems += double.Parse(sJmlBrg);
                            if (SettingAppHelper.PrintMode == PrintDirectEnums.EnumPrintMode.Default)
                            {
                                SB.AppendLine(CreateIsi1(sNamaBrg, JumlahKarakter));
                                SB.AppendLine(CreateIsi2(sJmlBrg, sSatuan, NumberHelper.Separator(dblHargaJual), dblDiskonPersen.ToString(), NumberHelper.Separator(dblJumlahHarga), JumlahKarakter));
                                if (dblDiskonItem == 0) { }
                                else
                                {
                                    string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                        ? string.Format("({0}%)", dblDiskonPersen)
                                                        : string.Empty;
                                    string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                    SB.Append(sDiskonTxt);
                                    string sDiskonRp = StringPrinter.RightAlignment("-" + NumberHelper.Separator(dblDiskonItem), JumlahKarakter - 18);
                                    SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                                }
                            }
                            else
                            {
                                string sJml = StringPrinter.RightAlignment(sJmlBrg, 5);
                                SB.Append(sJml);
                                string sNama = StringPrinter.FixedLength(" " + sNamaBrg, JumlahKarakter - 21);
                                SB.Append(sNama);
                                string sHrg = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblHargaJual), 8);
                                SB.Append(sHrg);
                                string sTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblJumlahHarga), 8);
                                SB.Append(sTotal).Append(ESCCommand.LineFeed(1));
                                if (dblDiskonItem == 0) { }
                                else
                                {
                                    string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                                        ? string.Format("({0}%)", dblDiskonPersen)
                                                        : string.Empty;
                                    string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                                    SB.Append(sDiskonTxt);
                                    string sDiskonRp = StringPrinter.RightAlignment("-" + NumberHelper.Separator(dblDiskonItem), JumlahKarakter - 18);
                                    SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                                }
                            }
                            // The stored row total is added as it is, so the subtotal can differ
                            // from the sum of the recomputed line totals printed above.
                            TotalHarga += double.Parse(r["JumlahHarga"].ToString());
                        }
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //--------------------------
                        //TOTAL HARGA
                        //--------------------------
                        string SubTotal = "Sub Total";
                        if (Potongan == 0 && PPN == 0 && Biayalain == 0)
                        {
                            SubTotal = "Total Harga";
                        }
                        // The footer lines here end with AppendLine, where the narrow receipt
                        // appends a line feed from ESCCommand instead.
                        SB.AppendLine(CreateFooter1(SubTotal, NumberPrinter.NumberToString(TotalHarga), JumlahKarakter));
                        // Here Dp Order is printed directly under the subtotal, before any cut,
                        // tax or delivery lines.
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                        {
                            if (DpOrder == 0) { }
                            else
                            {
                                SB.AppendLine(CreateFooter1("Dp Order", NumberPrinter.NumberToString(DpOrder), JumlahKarakter));
                            }

                        }
                        if (Potongan == 0) { }
                        else
                        {
                            SB.AppendLine(CreateFooter1("Potongan", NumberPrinter.NumberToString(Potongan), JumlahKarakter));
                        }
                        if (_StatusPPn == 2)
                        {
                            if (PPN == 0) { }
                            else
                            {
                                // On this receipt the tax label is the upper-case "PPN".
                                SB.AppendLine(CreateFooter1("PPN", NumberPrinter.NumberToString(PPN), JumlahKarakter));
                            }
                        }
                        if (Biayalain == 0) { }
                        else
                        {
                            SB.AppendLine(CreateFooter1("Biaya Kirim", NumberPrinter.NumberToString(Biayalain), JumlahKarakter));
                        }
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                        if (Potongan == 0 && PPN == 0 && Biayalain == 0) { }
                        else
                        {
                            //------------------
                            //PPN
                            //------------------
                            if (_StatusPPn == 1)
                            {
                                double Subtotal = TotalHarga - Potongan + Biayalain;
                                SB.Append(CreateFooter1("Total Harga", NumberPrinter.NumberToString(Subtotal), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            else if (_StatusPPn == 2)
                            {
                                double Subtotal = TotalHarga - Potongan + PPN + Biayalain;
                                SB.Append(CreateFooter1("Total Harga", NumberPrinter.NumberToString(Subtotal), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            else
                            {
                                // Any status other than 1 or 2, such as 0, forms the total the
                                // same way as mode 2, with PPN added.
                                double Subtotal = TotalHarga - Potongan + PPN + Biayalain;
                                SB.Append(CreateFooter1("Total Harga", NumberPrinter.NumberToString(Subtotal), JumlahKarakter))
                                    .Append(ESCCommand.LineFeed(1));
                            }
                            //------------------
                        }
                        // Both branches fill Dibayar and UangKembali, so a single pair of lines
                        // below prints either cash paid and change, or down payment and
                        // receivable.
                        if (JenisPenjualan == "TUNAI")
                        {
                            Dibayar += UangKembali;
                        }
                        else
                        {
                            Dibayar = Tunai;
                            UangKembali = Kredit;
                        }

                        // Both payment lines go through CreateFooter1, so they line up with the
                        // totals above.
                        SB.AppendLine(CreateFooter1(TextUangBayar, NumberPrinter.NumberToString(Dibayar), JumlahKarakter));
                        SB.AppendLine(CreateFooter1(TextKembali, NumberPrinter.NumberToString(UangKembali), JumlahKarakter));
                        //------------------
                        /// SALDO HUTANG & PIUTANG
                        //------------------
                        if (MainProgram.TampilkanSaldoHutangPiutangNota == true)
                        {
                            // The balance block opens with its own rule.
                            SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPembelian)
                            {
                                //Hutang
                                double totalHutang = SupplierDao.GetTotalHutang(KodeCustomer);
                                // As on the narrow receipt, a balance below 1 leaves out the whole
                                // block.
                                if (totalHutang >= 1)
                                {
                                    SB.AppendLine(CreateHeader("--- HUTANG ---", JumlahKarakter));
                                    if (JenisPenjualan == "TUNAI")
                                    {
                                        SB.AppendLine(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalHutang), JumlahKarakter));
                                    }
                                    else
                                    {
                                        // Here UangKembali holds the credit amount set above, so
                                        // the opening balance is the balance minus this sale's
                                        // credit.
                                        SB.AppendLine(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalHutang - UangKembali), JumlahKarakter));
                                    }
                                    // The closing line of the supplier block carries the label
                                    // "Saldo Piutang", the same label used in the customer block.
                                    SB.AppendLine(CreateFooter1("Saldo Piutang", NumberPrinter.NumberToString(totalHutang), JumlahKarakter));
                                }

                            }
                            else
                            {
                                //Piutang
                                double totalPiutang = PelangganDao.GetTotalPiutang(KodeCustomer);
                                if (totalPiutang >= 1)
                                {
                                    SB.AppendLine(CreateHeader("--- PIUTANG ---", JumlahKarakter));
                                    if (JenisPenjualan == "TUNAI")
                                    {
                                        SB.AppendLine(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalPiutang), JumlahKarakter));
                                    }
                                    else
                                    {
                                        SB.AppendLine(CreateFooter1("Saldo Awal", NumberPrinter.NumberToString(totalPiutang - UangKembali), JumlahKarakter));
                                    }
                                    SB.AppendLine(CreateFooter1("Saldo Piutang", NumberPrinter.NumberToString(totalPiutang), JumlahKarakter));
                                }
                            }
                        }
                        //------------------
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //------------------
                        ///FOOTER
                        //------------------
                        string Tanggal = DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy");
                        string Jam = DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm");
                        string item = "Item : " + _JmlItems.ToString();
                        // AppendLine ends the footer line, and the extra line feed leaves a blank
                        // row before the tax lines.
                        SB.AppendLine(CreateFooter2(Tanggal, Jam, item, JumlahKarakter)).Append(ESCCommand.LineFeed(1));

                        //---------------------------------
                        //TAMPILKAN DPP dan PPN
                        //---------------------------------
                        if (_StatusPPn == 1)
                        {
                            // As on the narrow receipt, the DPP breakdown appears only for
                            // tax-included sales whose tax is non-zero.
                            if (PPN == 0) { }
                            else
                            {
                                //--------
                                //DPP
                                //--------
                                string ppn = string.Format("PPn : DPP={0} PPn={1}", NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, true, _printNota)), NumberPrinter.NumberToString(PPN));
                                SB.Append(CreateHeader(ppn, JumlahKarakter)).Append(ESCCommand.LineFeed(1));
                                //--------
                                //NON-PPN
                                //--------
                                ppn = string.Format("Non PPn : DPP={0} ", NumberPrinter.NumberToString(PenjualanDao.GetDPP(_NoBukti, false, _printNota)));
                                SB.Append(CreateHeader(ppn, JumlahKarakter)).Append(ESCCommand.LineFeed(1));
                                //---------------             
                            }
                        }

                        if (SettingAppHelper.TampilkanKeteranganHemat == "1")
                        {
                            // Here TotalDiskonRp is the sum of the stored Diskontotal column, so
                            // the savings figure can differ from the sum of the per-item discount
                            // lines above.
                            SB.AppendLine(CreateHeader("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDiskonRp, 0)), JumlahKarakter));
                        }
                        //-----------------------
                        ///FOOTER DARI DATA BARU
                        //-----------------------
                        foreach (string str in PengaturanPrinterHelper.listOfFooterNota())
                        {
                            // The custom footer lines close the receipt, each one centred.
                            SB.AppendLine(CreateHeader(str, JumlahKarakter));
                        }
                    }
                }
            }
            // When the query returns no rows, the returned builder is empty.
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTAREKAPITULASI8CM
        //NOTAREKAPITULASI8CM
        //NOTAREKAPITULASI8CM
        public static StringBuilder CreateNota8cmPreviewBayar(PoisonDataGridView gridView, string TextAtasNama,
                                                                    string TextMeja, double SubTotal, double PotonganPersen,
                                                            double PotonganRp, double PajakPersen, double PajakRp, double Total,
                                        int JumlahKarakter, double ServisPersen, double ServisRp)
        {
            // Bill preview built from the on-screen order grid before payment. The summary figures
            // come in as parameters and are printed without recomputing them.
            _JmlItems = 0;
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            string LineTanda = StringPrinter.PrintChar('=', JumlahKarakter);
            StringBuilder SB = new StringBuilder();
            // Three line feeds come before the first text line of the preview.
            SB.Append(ESCCommand.LineFeed(3));
            //-------------------------------
            //HEADER NOTA
            //-------------------------------
            string KATA1 = "ATAS NAMA : ";
            SB.Append(KATA1).Append(TextAtasNama).Append(ESCCommand.LineFeed(1));
            string KATA2 = "MEJA      : ";
            // The placeholder "Pilih Meja" is removed, so an unselected table prints an empty
            // value.
            SB.Append(KATA2).Append(TextMeja.Replace("Pilih Meja", "")).Append(ESCCommand.LineFeed(1));
            string KATAN = "NAMA".Trim();
            string KATAJ = "JML";
            string KATAH = "HARGA";
            string KATAT = "T.HARGA";
            // Two '=' rules frame the column headings.
            SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                
                // Column headings use the same widths as the item rows below: 4 + width − 22 + 8 +
                // 10 = width.
                string sJml = StringPrinter.RightAlignment(KATAJ, 4);
                // The headings "JML", "NAMA", "HARGA" and "T.HARGA" are placed with the same calls
                // as the item rows. On 32-column paper they take 4, 10, 8 and 10 columns.
                SB.Append(sJml);
                string sNama = StringPrinter.FixedLength(" " + KATAN, LineTanda.Length - 22);
                SB.Append(sNama);
                string sHrg = StringPrinter.RightAlignment(KATAH, 8);
                SB.Append(sHrg);
                string sTotal = StringPrinter.RightAlignment(KATAT, 10);
                SB.Append(sTotal).Append(ESCCommand.LineFeed(1));
                SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            //-------------------------------
            //BELANJAAN
            //-------------------------------
            foreach (DataGridViewRow row in gridView.Rows)
            {
                // Grid rows without a code, such as the empty new-row at the bottom, are skipped.
                if (row.Cells[NumberCellsDataOrder.Kode].Value != null)
                {
                    // The name cell is trimmed before it is fitted, so leading spaces do not push
                    // the name out of its column.
                    string sNamaBrg = row.Cells[NumberCellsDataOrder.Nama].Value.ToString().Trim();
                    // A decimal comma in the quantity is printed as a dot.
                    string sJmlBrg = row.Cells[NumberCellsDataOrder.QTY].Value.ToString().Replace(",",".").Trim();
                    // The price and total cells are parsed with double.Parse in the current
                    // culture, which throws on empty text or text that is not a number.
                    double dblHargaJual = double.Parse(row.Cells[NumberCellsDataOrder.HargaJual].Value.ToString());
                    // The grid's Total cell is printed as the line total. Nothing is recomputed
                    // from price and quantity.
                    double dblJumlahHarga = double.Parse(row.Cells[NumberCellsDataOrder.Total].Value.ToString());
                    // TryParse leaves 0 when the cell cannot be parsed, so a blank discount simply
                    // prints no discount line.
                    double dblDiskonPersen = 0;double.TryParse(row.Cells[NumberCellsDataOrder.DiskonPersen].Value.ToString(),out dblDiskonPersen);
                    // The nominal discount cell is read with TryParse, the same way as the
                    // percentage cell.
                    double dblDiskonItem = 0; double.TryParse(row.Cells[NumberCellsDataOrder.DiskonTotal].Value.ToString(),out dblDiskonItem);
                    double dblDiskonPersenPrint = Math.Round(dblDiskonPersen, 2);
                    // The variables that built the headings are reused for each row.
                    sJml = StringPrinter.RightAlignment(sJmlBrg, 4);
                    SB.Append(sJml);
                    // The name takes width − 22 columns, counting its leading space.
                    sNama = StringPrinter.FixedLength(" " + sNamaBrg, LineTanda.Length - 22);
                    SB.Append(sNama);
                    sHrg = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblHargaJual), 8);
                    SB.Append(sHrg);
                    sTotal = StringPrinter.RightAlignment(NumberPrinter.NumberToString(dblJumlahHarga), 10);
                    SB.Append(sTotal).Append(ESCCommand.LineFeed(1));
                    // The discount line depends on the percentage cell, so a row with a nominal
                    // discount but 0% prints no discount line.
                    if (dblDiskonPersen == 0) { }
                    else
                    {
                        string sDiskPersen = MainProgram.TampilkanPersenDiskonPadaNota == PengaturanHelper.EnumStatusYaTidak.Ya
                                            ? string.Format("({0}%)", dblDiskonPersen)
                                            : string.Empty;
                        string sDiskonTxt = StringPrinter.FixedLength("   Diskon " + sDiskPersen, 18);
                        SB.Append(sDiskonTxt);
                        string sDiskonRp = StringPrinter.RightAlignment("-" + KasirCafe.Helper.NumberHelper.Separator(dblDiskonItem),
                                                                            LineTanda.Length - 18);
                        SB.Append(sDiskonRp).Append(ESCCommand.LineFeed(1));
                    }
                    TotalHarga += dblJumlahHarga;
                }
            }
            // A rule separates the items from the summary block.
            SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
            // A percentage is appended to a label only when it is non-zero. For example, "POTONGAN
            // (10%)".
            string s1 = PotonganPersen == 0 ? string.Empty : string.Format(" ({0}%)", PotonganPersen);
            // Tax and service follow the same rule as the cut. For example, the label is "PAJAK
            // (11%)" with a percentage and plain "SERVIS" without one.
            string s2 = PajakPersen == 0 ? string.Empty : string.Format(" ({0}%)", PajakPersen);
            string s3 = ServisPersen == 0 ? string.Empty : string.Format(" ({0}%)", ServisPersen);
            // All five summary lines are always printed, even when their value is 0.
            SB.Append(CreateFooter1("SUBTOTAL", NumberPrinter.NumberToString(SubTotal), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
            SB.Append(CreateFooter1("POTONGAN" + s1, NumberPrinter.NumberToString(PotonganRp), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
            SB.Append(CreateFooter1("PAJAK" + s2, NumberPrinter.NumberToString(PajakRp), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
            SB.Append(CreateFooter1("SERVIS" + s3, NumberPrinter.NumberToString(ServisRp), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
            // The TOTAL line prints the Total argument as given. It is not checked against the
            // lines above it.
            SB.Append(CreateFooter1("TOTAL", NumberPrinter.NumberToString(Total), JumlahKarakter)).Append(ESCCommand.LineFeed(1));
            // No footer texts and no trailing feeds are added to the preview.
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTABANTUWRAPEMAS8CM
        //NOTABANTUWRAPEMAS8CM
        //NOTABANTUWRAPEMAS8CM
        public static StringBuilder CreateNota8cmEmas(string _NoBukti,
                                        PrintDirectEnums.EnumPrintNota _printNota,
                                        int JumlahKarakter)
        {
            // Gold sale receipt. Each item shows its code, purity and weight-based value, with the
            // making fee on a separate line.
            _JmlItems = 0;
            // Both counters are reset. TotalHarga is set from the first row further down.
            TotalDiskonRp = 0;
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            StringBuilder SB = new StringBuilder();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // This uses the same StrSQL query builder as the narrow sales receipt, with the
                // gold columns read further below.
                cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, _printNota);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // Only NotaPenjualanEmas sets the title, the sale type and the payment
                        // labels here. Any other type uses the values left in the static fields by
                        // the previous receipt.
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualanEmas)
                        {
                            JudulNota = "BUKTI PEMBAYARAN";
                            // This method has no try block, so a JatuhTempo that cannot be
                            // converted throws straight to the caller.
                            JatuhTempo = Convert.ToDateTime(r["JatuhTempo"].ToString());
                            string v = r["statuspenjualan"].ToString();
                            if (v == "0")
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
                        SB.AppendLine(string.Empty);
                        if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
                        SB.AppendLine(CreateNoBukti(_NoBukti, JumlahKarakter));
                        // A purchase labels the other party as supplier. Every other type uses the
                        // customer or patient caption.
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPembelian)
                        {
                            string Supplier = "Supplier : ";
                            SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), Supplier, JumlahKarakter));
                        }
                        else
                        {
                            string PelangganPasien = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                            SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), PelangganPasien, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                        {
                            string alamat = r["alamatpelanggan"] is DBNull ? "-" : r["alamatpelanggan"].ToString();
                            SB.AppendLine(CreateAlamat(alamat, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                        {
                            string Telp = r["telp"] is DBNull ? "-" : r["telp"].ToString();
                            SB.AppendLine(CreateTelp(Telp, JumlahKarakter));
                        }
                        // The type line is printed unconditionally here, without the
                        // TampilkanJenisBayar check used on the wider receipt.
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaReturPenjualan) SB.AppendLine(CreateJenisRetur(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                        else SB.AppendLine(CreateJenis(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        // Names are fixed to 32 characters the same way as on the wider receipt.
                        String sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                        String sJmlBrg = r["Jumlah"].ToString();
                        String sSatuan = r["Satuan"].ToString();
                        // Harga is printed as the unit price. The amount at the end of the line is
                        // the gold value, not price × quantity.
                        double Harga = double.Parse(r["HargaJual"].ToString());
                        // The fee is rounded to whole units, and the gold value is the line total
                        // minus the fee. For example, 1,050,000 − 50,000 = 1,000,000.
                        double Ongkos = Math.Round(double.Parse(r["Ongkos"].ToString()), 0);
                        double Gram = double.Parse(r["JumlahHarga"].ToString()) - Ongkos;
                        double Diskon = Math.Round(double.Parse(r["diskonpersen"].ToString()), 0);
                        // Purity is rounded to two decimals before it is printed.
                        double dbKadarEmas = Math.Round(double.Parse(r["kadaremas"].ToString()), 2);
                        // The barcode text is trimmed so that it starts the second line of the
                        // item directly.
                        string sBarcodeEmas = r["barcodeemas"].ToString().Trim();
                        double dblDiskonPersenPrint = Math.Round(Diskon, 1);
                        // The savings total sums the stored Diskontotal column, as on the wider
                        // receipt.
                        TotalDiskonRp += double.Parse(r["Diskontotal"].ToString());
                        // Counts rows, not quantities, because each gold piece is one item
                        // whatever its weight.
                        _JmlItems++;
                        SB.AppendLine(CreateIsi1(sNamaBrg, JumlahKarakter));
                        // The purity is shown with up to two decimals. For example,
                        // "Kadar(75.5%)".
                        SB.AppendLine(CreateIsi1(sBarcodeEmas + " - Kadar(" + dbKadarEmas.ToString() + "%)", JumlahKarakter));
                        // The quantity, unit and price line ends with Gram, which is the line
                        // total minus the fee, so the fee appears on its own line below.
                        SB.AppendLine(CreateIsi2(sJmlBrg, sSatuan, NumberHelper.Separator(Harga), Diskon.ToString(), NumberHelper.Separator(Gram), JumlahKarakter));

                        // A fee that rounds to 0 prints no fee line.
                        if (Ongkos == 0) { }
                        else
                        {
                            // The fee line uses the label overload of CreateIsi3: a 25-column
                            // label, then the amount right-aligned in the rest of the line.
                            SB.AppendLine(CreateIsi3("Ongkos", NumberHelper.Separator(Ongkos), JumlahKarakter));
                        }
                        TotalHarga += Gram + Ongkos;
                        Dibayar = double.Parse(r["Bayar"].ToString());
                        // After this line the total holds only the first row's gold value plus
                        // fee. The loop then adds each later row.
                        TotalHarga = Gram + Ongkos;
                        UangKembali = double.Parse(r["kembali"].ToString());
                        Potongan = double.Parse(r["potonganrp"].ToString());
                        PPN = double.Parse(r["ppnrp"].ToString());
                        Biayalain = double.Parse(r["biayalain"].ToString());
                        Tunai = double.Parse(r["Tunai"].ToString());
                        Kredit = double.Parse(r["Kredit"].ToString());
                        //-----------------------------------------------------------
                        //BARIS 2
                        //-----------------------------------------------------------
                        while (r.Read())
                        {
                            // Each later row repeats the same three or four lines per gold piece.
                            sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                            sJmlBrg = r["Jumlah"].ToString();
                            sSatuan = r["Satuan"].ToString();
                            Harga = double.Parse(r["HargaJual"].ToString());
                            Ongkos = Math.Round(double.Parse(r["Ongkos"].ToString()), 0);
                            Gram = double.Parse(r["JumlahHarga"].ToString()) - Ongkos;
                            Diskon = Math.Round(double.Parse(r["diskonpersen"].ToString()), 0);
                            dbKadarEmas = Math.Round(double.Parse(r["kadaremas"].ToString()), 2);
                            sBarcodeEmas = r["barcodeemas"].ToString().Trim();
                            dblDiskonPersenPrint = Math.Round(Diskon, 1);
                            TotalDiskonRp += double.Parse(r["Diskontotal"].ToString());
                            _JmlItems++;
                            SB.AppendLine(CreateIsi1(sNamaBrg, JumlahKarakter));
                            SB.AppendLine(CreateIsi1(sBarcodeEmas + " - Kadar(" + dbKadarEmas.ToString() + "%)", JumlahKarakter));
                            SB.AppendLine(CreateIsi2(sJmlBrg, sSatuan, NumberHelper.Separator(Harga), Diskon.ToString(), NumberHelper.Separator(Gram), JumlahKarakter));
                            if (Ongkos == 0) { }
                            else
                            {
                                SB.AppendLine(CreateIsi3("Ongkos", NumberHelper.Separator(Ongkos), JumlahKarakter));
                            }
                            // Gram plus the fee gives back each row's stored JumlahHarga, so the
                            // subtotal is the sum of the stored row totals. For example, 1,000,000
                            // + 50,000 = 1,050,000.
                            TotalHarga += Gram + Ongkos;
                        }
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //--------------------------
                        //TOTAL HARGA
                        //--------------------------
                        string SubTotal = "Sub Total";
                        if (Potongan == 0 && PPN == 0 && Biayalain == 0)
                        {
                            SubTotal = "Total Harga";
                        }
                        SB.AppendLine(CreateFooter1(SubTotal, NumberPrinter.NumberToString(TotalHarga), JumlahKarakter));
                        if (Potongan == 0) { }
                        else
                        {
                            SB.AppendLine(CreateFooter1("Potongan", NumberPrinter.NumberToString(Potongan), JumlahKarakter));
                        }
                        // Tax is printed whenever it is non-zero, because this receipt does not
                        // read the tax mode.
                        if (PPN == 0) { }
                        else
                        {
                            SB.AppendLine(CreateFooter1("PPN", NumberPrinter.NumberToString(PPN), JumlahKarakter));
                        }
                        if (Biayalain == 0) { }
                        else
                        {
                            // On this receipt the delivery cost line carries the label
                            // "Biayalain".
                            SB.AppendLine(CreateFooter1("Biayalain", NumberPrinter.NumberToString(Biayalain), JumlahKarakter));
                        }
                        if (Potongan == 0 && PPN == 0 && Biayalain == 0) { }
                        else
                        {
                            //------------------
                            //PPN
                            //------------------
                            double Subtotal = TotalHarga - Potongan + PPN + Biayalain;
                            // Tax is always added in the final total here. For example, 1,050,000
                            // − 50,000 + 0 + 10,000 = 1,010,000.
                            SB.AppendLine(CreateFooter1("Total Harga", NumberPrinter.NumberToString(Subtotal), JumlahKarakter));
                            //------------------
                        }

                        if (JenisPenjualan == "TUNAI")
                        {
                            Dibayar += UangKembali;
                        }
                        else
                        {
                            Dibayar = Tunai;
                            UangKembali = Kredit;
                        }
                        SB.AppendLine(CreateFooter1(TextUangBayar, NumberPrinter.NumberToString(Dibayar), JumlahKarakter));
                        SB.AppendLine(CreateFooter1(TextKembali, NumberPrinter.NumberToString(UangKembali), JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        string Tanggal = DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy");
                        string Jam = DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm");
                        string item = "Item : " + _JmlItems.ToString();
                        // The date, time and item line ends the payment section. No balance block
                        // is printed on gold receipts.
                        SB.AppendLine(CreateFooter2(Tanggal, Jam, item, JumlahKarakter));

                        //-----------------------
                        ///KETERANGAN PELANGGAN
                        //-----------------------
                        if (SettingAppHelper.TampilkanKeteranganHemat == "1")
                        {
                            SB.AppendLine(CreateHeader("Hemat Harga " + JenisPelanggan + " : " + NumberHelper.Separator(Math.Round(JumlahHemat + TotalDiskonRp, 0)), JumlahKarakter));
                        }
                        //-----------------------
                        ///FOOTER DARI DATA BARU
                        //-----------------------
                        foreach (string str in PengaturanPrinterHelper.listOfFooterNota())
                        {
                            // The custom footer texts follow, each one centred.
                            SB.AppendLine(CreateHeader(str, JumlahKarakter));
                        }
                    }
                }
            }
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTABANTU7CMACANSALES
        //NOTABANTU7CMACANSALES
        //NOTABANTU7CMACANSALES
        public static StringBuilder CreateNota8cmSuratJalan(string _NoBukti, PrintDirectEnums.EnumPrintNota _printNota, int JumlahKarakter)
        {
            // Delivery note with no prices: a numbered item list, signature boxes and a remark. If
            // the query returns no rows, an empty builder is returned.
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            // Only JenisPelanggan is reset above, because this method uses no counters and no
            // totals.
            StringBuilder SB = new StringBuilder();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // The query builder is the same as for the sales receipts, but the unit name is
                // read from NamaSatuan here.
                cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, _printNota);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // The title is the same for every receipt type passed in.
                        JudulNota = "SURAT JALAN";
                        SB.AppendLine(string.Empty);
                        if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
                        SB.AppendLine(CreateNoBukti(_NoBukti, JumlahKarakter));
                        //-----------------------------------------------------------
                        //EREADER
                        //-----------------------------------------------------------
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPembelian)
                        {
                            string Pelanggan = "Supplier : ";
                            SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), Pelanggan, JumlahKarakter));
                        }
                        else
                        {
                            string PelangganPasien = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                            SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), PelangganPasien, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                        {
                            // Reads column "alamat", where the other receipts read
                            // "alamatpelanggan".
                            string alamat = r["alamat"] is DBNull ? "-" : r["alamat"].ToString();
                            SB.AppendLine(CreateAlamat(alamat, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                        {
                            string Telp = r["telp"] is DBNull ? "-" : r["telp"].ToString();
                            SB.AppendLine(CreateTelp(Telp, JumlahKarakter));
                        }
                        //--------------------
                        //ISI DATA PENJUALAN
                        //--------------------
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //TAMBAHAN CETAK NO URUT  
                        SB.AppendLine(CreateIsiSuratJalan("NO", "NAMA", "JML", "SATUAN", JumlahKarakter));
                        // CreateIsiSuratJalan puts the number, name, quantity and unit between
                        // vertical bars, using 3 + 1 + 20 + 1 + 4 + 1 + 6 = 36 columns, so the
                        // heading row lines up with the item rows.
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        String sNamaBrg = r["NamaBarang"].ToString();
                        String sJmlBrg = r["Jumlah"].ToString();
                        String sSatuan = r["NamaSatuan"].ToString();
                        // Rows are numbered from 1 in the order the query returns them.
                        int NoUrut = 1;
                        // The first item is numbered 1 before the loop adds the rest.
                        SB.AppendLine(CreateIsiSuratJalan(NoUrut.ToString(), sNamaBrg, sJmlBrg, sSatuan, JumlahKarakter));
                        //-----------------------------------------------------------
                        //BARIS 2
                        //-----------------------------------------------------------
                        string Keterangan = r["Keterangan"].ToString();
                        // Each further row raises the number by one, so a delivery with five rows
                        // lists the numbers 1 to 5.
                        while (r.Read())
                        {
                            NoUrut = NoUrut + 1;
                            sNamaBrg = r["NamaBarang"].ToString();
                            sJmlBrg = r["Jumlah"].ToString();
                            sSatuan = r["NamaSatuan"].ToString();
                            SB.AppendLine(CreateIsiSuratJalan(NoUrut.ToString(), sNamaBrg, sJmlBrg, sSatuan, JumlahKarakter));
                        }
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //------------------
                        ///FOOTER
                        //------------------
                        string Tanggal = DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy");
                        string Jam = DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm");
                        string item = MainProgram.KodeUser;
                        // CreateFooterSuratJalan1 uses 10 + 1 + 7 + 18 = 36 columns, with the user
                        // code right-aligned at the end in place of an item count.
                        SB.AppendLine(CreateFooterSuratJalan1(Tanggal, Jam, item, JumlahKarakter));
                        // AppendLine adds an empty line, and the line feed adds another before the
                        // signature captions.
                        SB.AppendLine().Append(ESCCommand.LineFeed(1));
                        // Signature captions for driver, receiver and sender. The next call prints
                        // the matching bracketed boxes beneath them.
                        SB.AppendLine(CreateFooterSuratJalan2(JumlahKarakter));
                        // Three blank lines leave space for the signatures.
                        SB.AppendLine().Append(ESCCommand.LineFeed(3));
                        // The bracketed boxes sit under the captions because both strings are
                        // exactly 36 characters long.
                        SB.AppendLine(CreateFooterSuratJalan3(JumlahKarakter));
                        SB.AppendLine().Append(ESCCommand.LineFeed(1));
                        // The remark from the first row is printed last through CreateIsi1, which
                        // pads it but does not cut it.
                        SB.AppendLine(CreateIsi1("Ket = " + Keterangan, JumlahKarakter));
                    }
                }
            }
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTAREKAPSALES
        //NOTAREKAPSALES
        //NOTAREKAPSALES
        public static StringBuilder CreateNota6cmRekapSales(DateTime Date1, DateTime Date2, string _KodeSales, 
                                    PrintDirectEnums.EnumPrintNota _printNota, int JumlahKarakter)
        {
            // Per-salesperson recap over a date range: one block per customer row, then the grand
            // totals. With no rows it still prints a zero count and zero totals.
            int i = 0;
            // The grand totals are locals and start at 0 on every call. The per-customer figure
            // reuses the static TotalHarga, which each row overwrites.
            double TotalHargaAll = 0, TunaiAll = 0, KreditAll = 0;
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            StringBuilder SB = new StringBuilder();
            //-----------------------------------------------------------
            //JUDUL NOTA 
            //-----------------------------------------------------------
            JudulNota = "REKAP PER SALES";
            SB.AppendLine(string.Empty);
            SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
            SB.AppendLine(string.Empty);
            //-----------------------------------------------------
            SB.AppendLine(CreateIsiSales2("PERIODE : " + Date1.ToString("dd/MM/yyyy") + "-" + Date2.ToString("dd/MM/yyyy"), JumlahKarakter));
            //-----------------------------------------------------
            SB.AppendLine(string.Empty);
            // Dashes, not '=', separate the customer blocks in this recap.
            SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // The query is built from the two dates, the sales code and the receipt type.
                cmd.CommandText = SQLNotaPrint.StrSQLRekapSales(Date1, Date2, _KodeSales, _printNota);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        //----------------------
                        i++;
                        // A null code, name or address prints as empty text rather than a
                        // placeholder.
                        string sKode = r["Kode"] is DBNull ? string.Empty : r["Kode"].ToString();
                        string sNamaP = r["NamaPelanggan"] is DBNull ? string.Empty : r["NamaPelanggan"].ToString();
                        string sAlamatP = r["Alamat"] is DBNull ? string.Empty : r["Alamat"].ToString();
                        TotalHarga = r["TotalHarga"] is DBNull ? 0 : double.Parse(r["TotalHarga"].ToString());
                        // Null totals count as 0, so customers without a value still appear in the
                        // list.
                        TotalHargaAll += r["TotalHarga"] is DBNull ? 0 : double.Parse(r["TotalHarga"].ToString());
                        // Cash and credit are only summed for the grand totals. They are not
                        // printed for each customer.
                        TunaiAll += r["Tunai"] is DBNull ? 0 : double.Parse(r["Tunai"].ToString());
                        KreditAll += r["Kredit"] is DBNull ? 0 : double.Parse(r["Kredit"].ToString());
                        // Each customer block has four lines: code and name, address, total, then
                        // a dashed rule.
                        SB.AppendLine(CreateIsiSales1(sKode, sNamaP, JumlahKarakter));
                        SB.AppendLine(CreateIsiSales2(sAlamatP, JumlahKarakter));
                        SB.AppendLine(CreateIsiSales3("TOTAL :", NumberHelper.Separator(TotalHarga), JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
                    }
                }
            }
            // The customer count is the number of rows read. The print date is right-aligned on
            // the same line.
            SB.AppendLine(CreateIsiSales4("JML PELANGGAN : " + i.ToString(), DateTime.Now.ToString("dd/MM/yyyy"), JumlahKarakter));
            SB.AppendLine(string.Empty);
            // The three grand totals use the same 25-column label layout as the per-customer
            // totals.
            SB.AppendLine(CreateIsiSales3("TOTAL    :", NumberHelper.Separator(TotalHargaAll), JumlahKarakter));
            SB.AppendLine(CreateIsiSales3("TUNAI    :", NumberHelper.Separator(TunaiAll), JumlahKarakter));
            SB.AppendLine(CreateIsiSales3("KREDIT   :", NumberHelper.Separator(KreditAll), JumlahKarakter));
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTADEPOSIT
        //NOTADEPOSIT
        //NOTADEPOSIT
        public static StringBuilder CreateNota6cmDeposit(string _Nomor,
                                        PrintDirectEnums.EnumPrintNota _printNota,
                                        int JumlahKarakter)
        {
            // Deposit or withdrawal slip for one transaction number: the header, a centred title,
            // one record, and a footer that is printed whether or not the record is found.
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            StringBuilder SB = new StringBuilder();

            // Every type other than a deposit is titled as a withdrawal.
            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaDepositPelangganSetor) JudulNota = "SETOR DEPOSIT";
            else JudulNota = "PENARIKAN DEPOSIT ";
            //-----------------------------------------------------------
            // EREADER HEADER
            //-----------------------------------------------------------
            SB.AppendLine(string.Empty);
            if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
            if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
            if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
            if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
            if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

            // Dash rules are used throughout this slip.
            SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
            //-----------------------------------------------------------
            SB.AppendLine(string.Empty);
            SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
            SB.AppendLine(string.Empty);
            //-----------------------------------------------------------
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // StrSQLDeposit is given the number and the receipt type. Only the first row
                // returned is used.
                cmd.CommandText = SQLNotaPrint.StrSQLDeposit(_Nomor, _printNota);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // A null date prints the current time. Otherwise the text is parsed with
                        // DateTime.Parse in the current culture.
                        DateTime dateTime = r["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(r["Tanggal"].ToString());
                        string NoBukti = r["NoBukti"] is DBNull ? string.Empty : r["NoBukti"].ToString();
                        string NamaPelanggan = r["NamaPelanggan"] is DBNull ? string.Empty : r["NamaPelanggan"].ToString();
                        string AlamatPelanggan = r["Alamat"] is DBNull ? string.Empty : r["Alamat"].ToString();
                        string Keterangan = r["Keterangan"] is DBNull ? string.Empty : r["Keterangan"].ToString();
                        // Amounts are kept as the raw database text and formatted by the string
                        // overload of Separator. A null becomes an empty string.
                        string Jumlah = r["Jumlah"] is DBNull ? string.Empty : r["Jumlah"].ToString();
                        string SaldoAkhir = r["SaldoAkhir"] is DBNull ? string.Empty : r["SaldoAkhir"].ToString();
                        //Tampilkan Data
                        SB.AppendLine(CreateHeaderDeposit("TANGGAL", dateTime.ToString("dd/MM/yyyy HH:mm:ss"), JumlahKarakter));
                        // Each header row uses CreateHeaderDeposit: a 10-column label, " : ", then
                        // the value fixed to width − 13 columns.
                        SB.AppendLine(CreateHeaderDeposit("NOBUKTI", NoBukti, JumlahKarakter));
                        SB.AppendLine(CreateHeaderDeposit("PELANGGAN", NamaPelanggan, JumlahKarakter));
                        SB.AppendLine(CreateHeaderDeposit("ALAMAT", AlamatPelanggan, JumlahKarakter));
                        SB.AppendLine(CreateHeaderDeposit("KETERANGAN", Keterangan, JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
                        // The amount label follows the same rule as the title: only the deposit
                        // type reads "SETOR".
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaDepositPelangganSetor)
                            SB.AppendLine(CreateIsiDeposit1("JML SETOR", NumberHelper.Separator(Jumlah), JumlahKarakter));
                        else
                            SB.AppendLine(CreateIsiDeposit1("JML PENARIKAN", NumberHelper.Separator(Jumlah), JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
                        // The balance after this transaction comes straight from the SaldoAkhir
                        // column.
                        SB.AppendLine(CreateIsiDeposit1("SALDO", NumberHelper.Separator(SaldoAkhir), JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
                    }
                }
            }
            // The footer is printed even when no deposit record is found, so an unknown number
            // still produces a slip with a date and user.
            SB.AppendLine(CreateFooterDeposit(DateTime.Now.ToString("dd/MM/yyyy"), DateTime.Now.ToString("HH:mm:ss"),
                                                MainProgram.KodeUser, JumlahKarakter));
            // A blank line ends the slip.
            SB.AppendLine(string.Empty);
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTAHUTANG
        //NOTAHUTANG
        //NOTAHUTANG
        public static StringBuilder CreateNota6cmHutang(string _Nomor,PrintDirectEnums.EnumPrintNota _printNota,
                                        int JumlahKarakter)
        {
            // Debt payment slip. isi makes sure the header block is printed once, from the first
            // row. With no rows, only the zero totals are printed.
            double Totalbayar = 0; double SaldoAkhir = 0; bool isi = true;
            StringBuilder SB = new StringBuilder();
            JudulNota = "BUKTI PEMBAYARAN HUTANG";
            //-----------------------------------------------------------
            // EREADER HEADER
            //-----------------------------------------------------------
            SB.AppendLine(string.Empty);
            if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
            if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
            if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
            if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
            if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

            SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
            //-----------------------------------------------------------
            SB.AppendLine(string.Empty);
            SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
            SB.AppendLine(string.Empty);
            //-----------------------------------------------------------
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // Only the payment number is passed to StrSQLHutang.
                cmd.CommandText = SQLNotaPrint.StrSQLHutang(_Nomor);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        if (isi)
                        {
                            // A null payment date prints the current time.
                            DateTime dateTime = r["Tanggal"] is DBNull ? DateTime.Now : DateTime.Parse(r["Tanggal"].ToString());
                            string NoBukti = r["nobukti"] is DBNull ? string.Empty : r["nobukti"].ToString();
                            // The supplier name is read from the nama column of the first row.
                            string NamaPelanggan = r["nama"] is DBNull ? string.Empty : r["nama"].ToString();
                            // The Kode column of the first row is the key for the debt balance
                            // lookup.
                            string KodePelanggan = r["Kode"] is DBNull ? string.Empty : r["Kode"].ToString();
                            // The balance is fetched by supplier code from the first row and is
                            // not changed by the payments listed below.
                            SaldoAkhir = HutangDao.GetSaldoHutang(KodePelanggan);
                            // The payment number, supplier and payment date use CreateIsiHutang: a
                            // 13-column label, " : ", and the value cut to width − 16 columns.
                            SB.AppendLine(CreateIsiHutang("NOBUKTI", NoBukti, JumlahKarakter));
                            SB.AppendLine(CreateIsiHutang("SUPPLIER", NamaPelanggan, JumlahKarakter));
                            // ToShortDateString uses the current culture's short date pattern,
                            // unlike the fixed dd/MM/yyyy format used elsewhere.
                            SB.AppendLine(CreateIsiHutang("TGL BAYAR", dateTime.ToShortDateString(), JumlahKarakter));
                            SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
                            // CreateHeaderHutang gives the left text 18 columns and right-aligns
                            // the right text in width − 19 columns, so the column headings sit
                            // over the invoice rows.
                            SB.AppendLine(CreateHeaderHutang("NOMOR", "JML BAYAR", JumlahKarakter));
                            SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
                            isi = false;
                        }
                        string Tanggal = r["tglBeli"] is DBNull ? string.Empty : r["tglBeli"].ToString();
                        // Each row prints its reftransaksi reference and its amount.
                        string NoHutang = r["reftransaksi"] is DBNull ? string.Empty : r["reftransaksi"].ToString();
                        // A null amount becomes empty text, which double.Parse below rejects with
                        // a FormatException. This method has no catch block, so the exception
                        // reaches the caller.
                        string Jumlah = r["Jumlah"] is DBNull ? string.Empty : r["Jumlah"].ToString();
                        // Each row is one invoice settled by this payment. The printed total is
                        // the sum of these rows.
                        Totalbayar += double.Parse(Jumlah);
                        // The amount text is formatted by the string overload of
                        // NumberHelper.Separator, as read from the database.
                        SB.AppendLine(CreateHeaderHutang(NoHutang, NumberHelper.Separator(Jumlah), JumlahKarakter));
                    }
                }
            }
            SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
            // The totals reuse the deposit layout: a 13-column label, " : ", and the amount
            // right-aligned.
            SB.AppendLine(CreateIsiDeposit1("TOTAL BAYAR",
                                                NumberHelper.Separator(Totalbayar), JumlahKarakter));
            // With no rows the balance stays 0, because the lookup runs only on the first row.
            SB.AppendLine(CreateIsiDeposit1("SALDO HUTANG",
                                                NumberHelper.Separator(SaldoAkhir), JumlahKarakter));
            SB.AppendLine(CreateGarisPemisah('-', JumlahKarakter));
            SB.AppendLine(string.Empty);
            return SB;
        }

        //------------------------------------------------------------------------
        //NOTATANPAHARGA
        //NOTATANPAHARGA
        //NOTATANPAHARGA
        public static StringBuilder CreateNotaTanpaHarga(string _NoBukti, PrintDirectEnums.EnumPrintNota _printNota,
                                        int JumlahKarakter)
        {
            // Item list without prices, using the same title and header rules as CreateNota8cm.
            _JmlItems = 0;
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            StringBuilder SB = new StringBuilder();
            //-----------------------------------
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // This is the same StrSQL query as the narrow sales receipt, but only names,
                // quantities and units are printed.
                cmd.CommandText = SQLNotaPrint.StrSQL(_NoBukti, _printNota);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // Orders get the "BELUM" or "SUDAH" status and the order salesperson.
                        // Every other type, returns and purchases included, goes to the else
                        // branch and is titled "BUKTI PEMBAYARAN".
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan)
                        {
                            JudulNota = "NOTA ORDER PENJUALAN";
                            JatuhTempo = DateTime.Now;
                            string v = r["statuspenjualan"].ToString();
                            if (v == "0")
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
                            _Sales = PenjualanDao.GetSalesOrder(_NoBukti);
                        }
                        else
                        {
                            JudulNota = "BUKTI PEMBAYARAN";
                            // A JatuhTempo that cannot be converted throws to the caller, because
                            // this method has no catch block.
                            JatuhTempo = Convert.ToDateTime(r["JatuhTempo"].ToString());
                            string v = r["statuspenjualan"].ToString();
                            if (v == "0")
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
                            if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                                _Sales = PenjualanDao.GetSalesPenjualan(_NoBukti);
                            else _Sales = string.Empty;
                        }
                        //-----------------------------------------------------------
                        KodeCustomer = r["kode"] == DBNull.Value ? string.Empty : r["kode"].ToString();
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPenjualan)
                        {
                            DpOrder = r["uangmukaorder"] == DBNull.Value ? 0 : double.Parse(r["uangmukaorder"].ToString());
                        }
                        //-----------------------------------------------------------
                        // EREADER HEADER
                        //-----------------------------------------------------------
                        SB.AppendLine(string.Empty);
                        if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //-----------------------------------------------------------
                        SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
                        SB.AppendLine(CreateNoBukti(_NoBukti, JumlahKarakter));
                        //-----------------------------------------------------------
                        //EREADER
                        //-----------------------------------------------------------
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaPembelian)
                        {
                            string Pelanggan = "Supplier : ";
                            SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), Pelanggan, JumlahKarakter));
                        }
                        else
                        {
                            string PelangganPasien = MainProgram.enumVersiAplikasi == EnumVersiAplikasi.Apotek ? "Pasien   : " : "Pelanggan: ";
                            SB.AppendLine(CreateNamaPelanggan(r["NamaPelanggan"] is DBNull ? MainProgram.DefaultNamaJenisPelanggan : r["NamaPelanggan"].ToString(), PelangganPasien, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanAlamatPelanggan == "1")
                        {
                            string alamat = r["alamatpelanggan"] is DBNull ? "-" : r["alamatpelanggan"].ToString();
                            SB.AppendLine(CreateAlamat(alamat, JumlahKarakter));
                        }
                        if (SettingAppHelper.TampilkanTeleponPelanggan == "1")
                        {
                            string Telp = r["telp"] is DBNull ? "-" : r["telp"].ToString();
                            SB.AppendLine(CreateTelp(Telp, JumlahKarakter));
                        }
                        // The type line is always printed here. Orders use CreateStatusOrder2,
                        // which shows the send status without the user code.
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaReturPenjualan) SB.AppendLine(CreateJenisRetur(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                        else if (_printNota == PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan) SB.AppendLine(CreateStatusOrder2(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                        else SB.AppendLine(CreateJenis(JenisPenjualan, MainProgram.KodeUser, JumlahKarakter));
                        // The operator is printed on its own line in addition to the type line.
                        SB.AppendLine(CreateOperator(MainProgram.KodeUser, JumlahKarakter));
                        // Here the sales line depends only on a non-empty name. The TampilkanSales
                        // setting is not checked.
                        if (_Sales != string.Empty)
                        {
                            SB.AppendLine(CreateNamaSales(_Sales, JumlahKarakter));
                        }
                        //--------------------
                        //ISI DATA PENJUALAN
                        //--------------------
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        String sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                        String sJmlBrg = r["Jumlah"].ToString();
                        String sSatuan = r["Satuan"].ToString();
                        // Quantities are summed without rounding for the footer count.
                        _JmlItems += double.Parse(sJmlBrg);
                        // CreateIsi2TanpaHarga puts the name first, then the quantity and unit at
                        // the right.
                        SB.AppendLine(CreateIsi2TanpaHarga(sNamaBrg, sJmlBrg, sSatuan, JumlahKarakter));
                        while (r.Read())
                        {
                            sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                            sJmlBrg = r["Jumlah"].ToString();
                            sSatuan = r["Satuan"].ToString();
                            _JmlItems += double.Parse(sJmlBrg);
                            SB.AppendLine(CreateIsi2TanpaHarga(sNamaBrg, sJmlBrg, sSatuan, JumlahKarakter));
                        }
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //------------------
                        ///FOOTER
                        //------------------
                        string Tanggal = DateTimePrinter.DateToString(DateTime.Now, "dd/MM/yyyy");
                        string Jam = DateTimePrinter.TimeToStringJamMenit(DateTime.Now, "HH:mm");
                        string item = "Item : " + _JmlItems.ToString();
                        // The footer line ends the document. No custom footer texts are added
                        // here.
                        SB.AppendLine(CreateFooter3(Tanggal, Jam, item, JumlahKarakter));
                    }
                }
            }

            return SB;
        }

        /// <summary>
        /// Stock adjustment note for incoming or outgoing stock: the header, property lines from
        /// the first row, one line per item followed by the line from CreateIsiHppHargaBeli, and a
        /// quantity total.
        /// </summary>
        public static StringBuilder CreateNotaStokMasukKeluar(string _NoBukti, PrintDirectEnums.EnumPrintNota _printNota,
                                       int JumlahKarakter)
        {
            // TotalHarga is reset here because it is summed per row below.
            _JmlItems = 0;TotalHarga = 0;
            JenisPelanggan = MainProgram.DefaultNamaJenisPelanggan;
            StringBuilder SB = new StringBuilder();
            //-----------------------------------
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                // StrSQLStokMasuk is called for both the stock-in and the stock-out type.
                cmd.CommandText = SQLNotaPrint.StrSQLStokMasuk(_NoBukti, _printNota);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // Only stock-in and stock-out set a title. Any other type keeps the
                        // previous JudulNota.
                        if (_printNota == PrintDirectEnums.EnumPrintNota.NotaStokMasuk){
                            // Within this method, stock-in and stock-out differ only in this
                            // title.
                            JudulNota = "PENYESUIAN STOK MASUK";
                        }
                        else if (_printNota == PrintDirectEnums.EnumPrintNota.NotaStokKeluar)
                        {
                            JudulNota = "PENYESUIAN STOK KELUAR";
                        }
                        //-----------------------------------------------------------
                        // EREADER HEADER
                        //-----------------------------------------------------------
                        SB.AppendLine(string.Empty);
                        if (SettingAppHelper.Header1 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) SB.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));

                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        //-----------------------------------------------------------
                        SB.AppendLine(CreateHeader(JudulNota, JumlahKarakter));
                        // CreateProperti lays out each property as an 11-column label, " : ", and
                        // the value fixed to the rest of the line.
                        SB.AppendLine(CreateProperti(_NoBukti, "No Bukti", JumlahKarakter));
                        //-----------------------------------------------------------
                        string Tanggal = r["Tanggal"] is DBNull ? DateTime.Now.ToString("dd/MM/yyyy") : DateTime.Parse(r["Tanggal"].ToString()).ToString("dd/MM/yyyy");
                            // A null date prints today's date in dd/MM/yyyy format.
                            SB.AppendLine(CreateProperti(Tanggal, "Tanggal", JumlahKarakter));
                            string Gudang = r["NamaGudang"] is DBNull ? "-" : r["NamaGudang"].ToString();
                            // A null warehouse, adjustment name or remark prints as "-".
                            SB.AppendLine(CreateProperti(Gudang, "Gudang", JumlahKarakter));
                            string NamaPenyesuaian = r["NAMAPENYESUAIAN"] is DBNull ? "-" : r["NAMAPENYESUAIAN"].ToString();
                            SB.AppendLine(CreateProperti(NamaPenyesuaian, "Penyesuaian", JumlahKarakter));
                            string Keterangan = r["Keterangan"] is DBNull ? "-" : r["Keterangan"].ToString();
                            SB.AppendLine(CreateProperti(Keterangan, "Keterangan", JumlahKarakter));
                            // The user line shows the code of the user who is printing, not a
                            // value from the record.
                            SB.AppendLine(CreateProperti(MainProgram.KodeUser, "User", JumlahKarakter));
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));
                        // Names are fixed to 32 characters, then prefixed with "- " as a bullet.
                        String sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                        String sJmlBrg = r["Jumlah"].ToString();
                        String sSatuan = r["namasatuan"].ToString();
                        // Quantities are summed without rounding into the total at the bottom.
                        _JmlItems += double.Parse(sJmlBrg);
                        // On 32-column paper the name field is 22 columns, so 20 characters of the
                        // name show after the two-character bullet.
                        SB.AppendLine(CreateIsi2TanpaHarga("- " + sNamaBrg, sJmlBrg, sSatuan, JumlahKarakter));
                        // Last purchase cost × quantity, rounded to whole units, and formatted
                        // before it is added to the total.
                        string TotalNetto = NumberHelper.Separator(Math.Round(double.Parse(r["HPPTERAKHIR"].ToString()) * double.Parse(sJmlBrg), 0));
                        TotalHarga += double.Parse(TotalNetto);
                        SB.AppendLine(CreateIsiHppHargaBeli("", TotalNetto, JumlahKarakter));
                        // Later rows repeat the bullet line, the cost calculation and the line
                        // from CreateIsiHppHargaBeli.
                        while (r.Read())
                        {
                            sNamaBrg = r["NamaBarang"].ToString().PadRight(40).Substring(0, 32);
                            sJmlBrg = r["Jumlah"].ToString();
                            sSatuan = r["namasatuan"].ToString();
                            _JmlItems += double.Parse(sJmlBrg);
                            SB.AppendLine(CreateIsi2TanpaHarga("- " + sNamaBrg, sJmlBrg, sSatuan, JumlahKarakter));
                            TotalNetto = NumberHelper.Separator(Math.Round(double.Parse(r["HPPTERAKHIR"].ToString()) * double.Parse(sJmlBrg), 0));
                            TotalHarga += double.Parse(TotalNetto);
                            SB.AppendLine(CreateIsiHppHargaBeli("", TotalNetto, JumlahKarakter));
                        }
                        SB.AppendLine(CreateGarisPemisah('=', JumlahKarakter));

                        // The quantity total is labelled and passed to CreateFooter66, which fixes
                        // it to one full line.
                        string TotalJmlItem = "Total Jumlah  : " + _JmlItems.ToString();
                        string TotalHpp= "Total H. Beli : " + NumberHelper.Separator(TotalHarga);
                        // Only the quantity total is printed.
                        SB.AppendLine(CreateFooter66(TotalJmlItem, JumlahKarakter));
                    }
                }
            }

            return SB;
        }

        //------------------------------------------------------------------------

        private static string CreateHeader(string s, int fixedLength)
        {
            // Centres text by padding both sides with half the free space, rounded down: for 10
            // characters on 32, 22 free gives 11 per side. Text longer than the width is returned
            // unchanged.
            string words = s;
            string st = string.Empty;
            if (words.Length > fixedLength) words.PadRight(fixedLength);

            int spaceCount = fixedLength - words.Length;
            for (int i = 1; i <= spaceCount / 2; i++)
                st += " ";
            // When the free space is odd, PadRight adds the last column. For example, 9 characters
            // on 32 leave 23 free, 11 spaces on each side make 31, and one more space is added at
            // the end.
            string TempString = st + words + st;
            return TempString.PadRight(fixedLength);
        }
        /// <summary>
        /// Builds a rule of the given character across the full width. The receipts use '=', and
        /// the recap and the slips use '-'.
        /// </summary>
        private static string CreateGarisPemisah(char xChar, int jumlahKarakter)
        {
            return StringPrinter.PrintChar(xChar, jumlahKarakter);
        }
        private static string CreateNoBukti(string s, int jumlahKarakter)
        {
            // Label 11 + value width − 11 = one full line. Longer numbers are cut to fit.
            return string.Format("{0}{1}", StringPrinter.FixedLength("No Bukti : ", 11),
                            StringPrinter.FixedLength(s, (jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }
        private static string CreateProperti(string s, string Header, int jumlahKarakter)
        {
            // The header is padded to 11 and followed by " : ", so the value gets width − 14 and
            // the line is 11 + 3 + (width − 14) = one full line. Longer values are cut to fit.
            return string.Format("{0} : {1}", StringPrinter.FixedLength(Header, 11),
                            StringPrinter.FixedLength(s, (jumlahKarakter - 14))).PadRight(jumlahKarakter);
        }
        private static string CreateAlamat(string s, int jumlahKarakter)
        {
            // The value is padded but not cut, so a long address runs past the width and wraps on
            // the printer.
            return string.Format("{0}{1}", StringPrinter.FixedLength("Alamat   : ", 11),
                                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// Phone uses the address layout: an 11-column caption, then the value padded but not cut.
        /// </summary>
        private static string CreateTelp(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.FixedLength("Telp     : ", 11),
                                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// The sales name is padded but not cut, like the address.
        /// </summary>
        private static string CreateNamaSales(string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.FixedLength("Sales    : ", 11),
                                s.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// Unlike address and phone, the name is fixed to width − 11 columns, so a long name is cut
        /// to one line. The caption argument chooses between the customer, patient and supplier
        /// captions.
        /// </summary>
        private static string CreateNamaPelanggan(string s, string DPlyPelanggan, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.FixedLength(DPlyPelanggan, 11),
                            StringPrinter.FixedLength(s, (jumlahKarakter - 11))).PadRight(jumlahKarakter);
        }
        private static string CreateJenis(string s, string Operator, int jumlahKarakter)
        {
            // 11 + 8 + 17 = 36 columns. The user code is right-aligned at the end.
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength("Jenis    : ", 11),
                    StringPrinter.FixedLength(s, 8), StringPrinter.RightAlignment(Operator, 17)).PadRight(jumlahKarakter);
        }
        private static string CreateOperator(string s, string Operator, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength("User     : ", 11),
                    StringPrinter.FixedLength(string.Empty, 8), StringPrinter.RightAlignment(Operator, 17)).PadRight(jumlahKarakter);
        }
        private static string CreateJenisRetur(string s, string Operator, int jumlahKarakter)
        {
            // Uses wider type text (12) than CreateJenis, so labels like "KEMBALI UANG" fit. The
            // total is still 36.
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength("Jenis    : ", 11),
                    StringPrinter.FixedLength(s, 12), StringPrinter.RightAlignment(Operator, 13)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// Same 11 + 12 + 13 columns as CreateJenisRetur, with a "Kirim" caption, so the order
        /// status "BELUM" or "SUDAH" fits before the user code.
        /// </summary>
        private static string CreateStatusOrder(string s, string Operator, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength("Kirim    : ", 11),
                    StringPrinter.FixedLength(s, 12), StringPrinter.RightAlignment(Operator, 13)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// Only the caption and the status are printed, 23 columns padded to the full width, with
        /// no user code.
        /// </summary>
        private static string CreateStatusOrder2(string s, string Operator, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.FixedLength("Kirim    : ", 11),
                    StringPrinter.FixedLength(s, 12)).PadRight(jumlahKarakter);
        }
        /// <summary>
        /// After an 11-column caption, the operator code is fixed to the rest of the line.
        /// </summary>
        private static string CreateOperator(string Operator, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.FixedLength("Operator : ", 11),
                    StringPrinter.FixedLength(Operator, jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// 10 + 3 + (width − 13) = width, with the value left-aligned and cut to fit.
        /// </summary>
        private static string CreateHeaderDeposit(string TextDisplay, string s, int jumlahKarakter)
        {
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength(TextDisplay, 10),
                    StringPrinter.FixedLength(" : ", 3), StringPrinter.FixedLength(s, (jumlahKarakter - 13))).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// 18 columns, one space, then the amount right-aligned in width − 19 columns: one full
        /// line.
        /// </summary>
        private static string CreateHeaderHutang(string text2, string text3, int jumlahKarakter)
        {
            return string.Format("{0} {1}", StringPrinter.FixedLength(text2, 18),
                    StringPrinter.RightAlignment(text3, (jumlahKarakter-19))).PadRight(jumlahKarakter);
        }

        private static string CreateIsi1(string NamaBarang, int jumlahKarakter)
        {
            // Pads to width − 11 and then to the full width, so every name line is exactly one
            // line unless the name is longer.
            return string.Format("{0}", NamaBarang.PadRight(jumlahKarakter - 11)).PadRight(jumlahKarakter);
        }

        /// <summary>
        /// On 32-column paper the unit field is only 1 column wide, while on 42-column paper it is
        /// 11.
        /// </summary>
        private static string CreateIsi2(string JmlBarang, string Satuan, string HargaBeli, string Diskon, string JumlahHarga, int jumlahKarakter)
        {
            // 4 + (width − 31) + 3 + 10 + 14 = width.
            return string.Format("{0}{1}{2}{3}{4}", StringPrinter.RightAlignment(JmlBarang, 4),
                    StringPrinter.FixedLength(Satuan, (jumlahKarakter - 31)), " x ",
                      StringPrinter.RightAlignment(HargaBeli, 10), StringPrinter.RightAlignment(JumlahHarga, 14)).PadRight(jumlahKarakter);
        }
        private static string CreateIsi3(string DiskonRp, int jumlahKarakter)
        {
            return string.Format("{0}{1}", StringPrinter.RightAlignment("    Diskon", 10),
                    StringPrinter.RightAlignment(DiskonRp, 26)).PadRight(jumlahKarakter);
        }


        private static string CreateIsi3(string TextLabel, string JumlahHarga, int jumlahKarakter)
        {
            // The label takes 25 columns and the amount is right-aligned in the rest.
            return string.Format("{0}{1}", StringPrinter.FixedLength(TextLabel, 25),
                   StringPrinter.RightAlignment(JumlahHarga, jumlahKarakter - 25)).PadRight(jumlahKarakter);
        }
        //----------------------------
        ///ISI GRID
        //----------------------------
        private static string CreateIsiSales1(string TextLabel1, string TextLabel2, int jumlahKarakter)
        {
            // Code is cut to 6 characters, then a dash, then the name in width − 7 columns.
            return string.Format("{0}-{1}", StringPrinter.FixedLength(TextLabel1, 6),
                   StringPrinter.FixedLength(TextLabel2, jumlahKarakter - 7)).PadRight(jumlahKarakter);
        }
        //----------------------------
        ///ISI GRID
        //----------------------------
        private static string CreateIsiSales2(string TextLabel, int jumlahKarakter)
        {
            // The label is fixed to the full width, so a long address is cut to one line.
            return string.Format("{0}", StringPrinter.FixedLength(TextLabel, jumlahKarakter)).PadRight(jumlahKarakter);
        }
        //----------------------------
        ///ISI GRID
        //----------------------------
        private static string CreateIsiSales3(string TextLabel, string JumlahHarga, int jumlahKarakter)
        {
            // Same 25-column label layout as the label overload of CreateIsi3.
            return string.Format("{0}{1}", StringPrinter.FixedLength(TextLabel, 25),
                   StringPrinter.RightAlignment(JumlahHarga, jumlahKarakter - 25)).PadRight(jumlahKarakter);
        }
        //----------------------------
        ///ISI GRID
        //----------------------------
        private static string CreateIsiSales4(string s, string Operator, int jumlahKarakter)
        {
            // The left text takes 18 columns and the right text is right-aligned in the rest, as
            // with the customer count and the print date.
            return string.Format("{0}{1}", StringPrinter.FixedLength(s, 18),
                   StringPrinter.RightAlignment(Operator, jumlahKarakter - 18)).PadRight(jumlahKarakter);
        }
        //--------------
        ///ISI DEPOSIT
        //--------------
        private static string CreateIsiDeposit1(string TextLabel, string JumlahHarga, int jumlahKarakter)
        {
            // 13 + 3 + (width − 16) = width, with the amount right-aligned.
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength(TextLabel, 13),
                   StringPrinter.FixedLength(" : ", 3),
                   StringPrinter.RightAlignment(JumlahHarga, jumlahKarakter - 16)).PadRight(jumlahKarakter);
        }
        //--------------
        ///ISI HUTANG
        //--------------
        private static string CreateIsiHutang(string TextLabel, string JumlahHarga, int jumlahKarakter)
        {
            // Same column split as CreateIsiDeposit1, but the value is left-aligned and cut
            // instead of right-aligned.
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength(TextLabel, 13),
                   StringPrinter.FixedLength(" : ", 3),
                   StringPrinter.FixedLength(JumlahHarga, jumlahKarakter - 16)).PadRight(jumlahKarakter);
        }

        private static string GetStatusKategoriOrder(string xNilai)
        {
            // Codes other than "1"–"3", including the "ORDER DAPUR" default used for null, print
            // as "DI TEMPAT".
            switch (xNilai)
            {
                case "1": return "DI TEMPAT";
                case "2": return "RESERVASI";
                case "3": return "DELIVERY";
                default: return "DI TEMPAT";
            }
        }

        /// <summary>
        /// The amount column is width − 24 columns wide: 8 on 32-column paper and 18 on 42-column
        /// paper.
        /// </summary>
        private static string CreateFooter1(string LblName, string Nilai, int jumlahKarakter)
        {
            // 21 + 3 + (width − 24) = width, so every label and amount pair lines up in one
            // column.
            return string.Format("{0}{1}{2}", StringPrinter.FixedLength(LblName, 21), " : ",
                    StringPrinter.RightAlignment(Nilai, jumlahKarakter - 24)).PadRight(jumlahKarakter);
        }
        private static string CreateFooter2(string Tanggal, string Jam, string Admin, int jumlahKarakter)
        {
            // 10 + 1 + 7 + (width − 18) = width, so the item count ends in the last column.
            return string.Format("{0} {1}{2}", StringPrinter.FixedLength(Tanggal, 10),
                    StringPrinter.FixedLength(Jam, 7), StringPrinter.RightAlignment(Admin, jumlahKarakter - 18)).PadRight(jumlahKarakter);
        }

        private static string CreateFooter3(string Tanggal, string Jam, string Admin, int jumlahKarakter)
        {
            // Narrower paper gets one extra column for the item text. Every other width gets 21
            // columns reserved on the left.
            if (jumlahKarakter == 32)
            {
                // On 32 columns: 10 + 1 + 7 + 14 = 32.
                return string.Format("{0} {1}{2}", StringPrinter.FixedLength(Tanggal, 10),
                        StringPrinter.FixedLength(Jam, 7), StringPrinter.RightAlignment(Admin, jumlahKarakter - 18)).PadRight(jumlahKarakter);
            }
            else
            {
                // On other widths the item text gets width − 21 columns, so for 42-column paper
                // the line is 10 + 1 + 7 + 21 = 39 columns before padding.
                return string.Format("{0} {1}{2}", StringPrinter.FixedLength(Tanggal, 10),
                        StringPrinter.FixedLength(Jam, 7), StringPrinter.RightAlignment(Admin, jumlahKarakter - 21)).PadRight(jumlahKarakter);
            }
        }
        private static string CreateFooter66(string Admin, int jumlahKarakter)
        {
            // The text is fixed to the full width, so a long label is cut.
            return string.Format("{0}", StringPrinter.FixedLength(Admin, jumlahKarakter)).PadRight(jumlahKarakter);
        }
        //-----------------
        //BUKTI KIRIM
        //-----------------
        private static string CreateIsiSuratJalan(string No, string Nama, string JmlBarang, string Satuan, int jumlahKarakter)
        {
            // The bars are printed as literal separators. The line is 36 columns and is padded,
            // not cut, on wider paper.
            return string.Format("{0}|{1}|{2}|{3}", StringPrinter.RightAlignment(No, 3),
                        StringPrinter.FixedLength(Nama, 20), StringPrinter.RightAlignment(JmlBarang, 4), 
                        StringPrinter.FixedLength(Satuan, 6)
                        ).PadRight(jumlahKarakter);
        }

        private static string CreateFooterSuratJalan1(string Tanggal, string Jam, string Admin, int jumlahKarakter)
        {
            return string.Format("{0} {1}{2}", StringPrinter.FixedLength(Tanggal, 10),
                    StringPrinter.FixedLength(Jam, 7), 
                    StringPrinter.RightAlignment(Admin, 18)
                    ).PadRight(jumlahKarakter);
        }
        private static string CreateFooterSuratJalan2(int jumlahKarakter)
        {
            // Fixed 36-character captions, padded out to wider lines. They are not cut on narrower
            // paper.
            return "  SOPIR   TANDA TRIMA  HORMAT KAMI  ".PadRight(jumlahKarakter);
        }
        private static string CreateFooterSuratJalan3(int jumlahKarakter)
        {
            return " (      ) (         ) (           ) ".PadRight(jumlahKarakter);
        }
        /// <summary>
        /// 10 + 1 + 7 + 14 = 32 columns, with the user code right-aligned at the end.
        /// </summary>
        private static string CreateFooterDeposit(string Tanggal, string Jam, string Admin, int jumlahKarakter)
        {
            return string.Format("{0} {1}{2}", StringPrinter.FixedLength(Tanggal, 10),
                    StringPrinter.FixedLength(Jam, 7), StringPrinter.RightAlignment(Admin, 14)).PadRight(jumlahKarakter);
        }

        private static string CreateIsi2TanpaHarga(string NamaBarang, string JmlBarang, string Satuan, int jumlahKarakter)
        {
            // 32-column paper gets 22 columns for the name. Every other width gives the name width
            // − 13 columns.
            if (jumlahKarakter == 32)
            {
                // On 32 columns: 22 for the name, 4 for the quantity, a space and 5 for the unit
                // make exactly 32.
                return string.Format("{0}{1} {2}", StringPrinter.FixedLength(NamaBarang, (jumlahKarakter - 10)), StringPrinter.RightAlignment(JmlBarang, 4),
                    StringPrinter.RightAlignment(Satuan, 5)).PadRight(jumlahKarakter);
            }
            else
            {
                // On other widths the same parts make width − 3 columns and are then padded to the
                // full width. For example, they make 39 on 42-column paper.
                return string.Format("{0}{1} {2}", StringPrinter.FixedLength(NamaBarang, (jumlahKarakter - 13)), StringPrinter.RightAlignment(JmlBarang, 4),
                    StringPrinter.RightAlignment(Satuan, 5)).PadRight(jumlahKarakter);
            }
        }

        private static string CreateIsiHppHargaBeli(string RpHpp, string RpHargaBeli, int jumlahKarakter)
        {
            string v = string.Empty;
            string val = string.Empty;
            // Both arguments are ignored, so this always returns a line of spaces the full width.
            return string.Format("{0}", val).PadRight(jumlahKarakter);
        }
    }
}

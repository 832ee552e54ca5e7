/*
 * Shows a maximized print preview for six text receipt layouts and swaps the dialog's own print
 * button for one that prints the receipt as raw text. Every class follows the same path.
 * PrintPreview copies its arguments into static fields, counts the rows of a Firebird query to set
 * the page height, and opens the modal dialog. The dialog raises PrintPage, which rebuilds the
 * text from those same fields and draws it. The replacement button does one of two things: it
 * rebuilds the text, adds printer control commands and sends it through RawPrinter, or it hands
 * off to PrintOptionHelper.PrintMiniPOS. All state lives in static fields, so a second
 * PrintPreview call overwrites the first one's values.
 */
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.PrintDirectHelper;
using KasirCafe.Properties;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;

namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    /// <summary>
    /// Previews a summary for a date range and a sales code, drawn 32 characters wide on a page 260
    /// hundredths of an inch wide. The callbacks take no arguments of their own and read the static
    /// fields below.
    /// </summary>
    public class PreviewMiniPOS6cmRekapSales
    {
        #region Variable

        /// <summary>
        /// Printer that printPreview_PrintClick sends raw text to. It is set on every PrintPreview
        /// call.
        /// </summary>
        static string _printerName = string.Empty;
        /// <summary>
        /// Start of the date range passed to both the row-count query and the text builder. It
        /// keeps the value from the last PrintPreview call.
        /// </summary>
        static DateTime _Date1 = DateTime.Now;
        static DateTime _Date2 = DateTime.Now;

        static string _KodeSales = string.Empty;

        static string JenisPelanggan = string.Empty;

        static Font FontHeader = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        static Font FontIsi = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        /// <summary>
        /// A 9-point fixed-width font is the one PrintPage draws with. Every character takes the
        /// same width, so columns padded by character count stay lined up in the preview.
        /// </summary>
        static Font FontFooter = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        static Font FontFooter2 = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);

        static string NamaPerusahaan = MainProgram.NamaPerusahaan;
        static string Alamat = MainProgram.Alamat;
        static string Telpon = MainProgram.Telp;

        static string KodeCustomer = string.Empty;

        static string _Sales = string.Empty;
        #endregion
        /// <summary>
        /// A new PrintDocument is made on each PrintPreview call, so handlers from an earlier call
        /// are not attached to it.
        /// </summary>
        static PrintDocument printDoc = null;
        /// <summary>
        /// Selects the query variant in SQLNotaPrint and the layout variant in StringBuilderHelper.
        /// The same value goes to both so the row count matches the drawn text.
        /// </summary>
        static EnumPrintNota _printNota;

        /// <summary>
        /// The fields must be set before panggildatabase runs, because it builds its SQL from them.
        /// The fields also stay set while the dialog is open, so PrintPage and the button can read
        /// them. The call blocks until the user closes the preview.
        /// </summary>
        public static void PrintPreview(DateTime Date1, DateTime Date2, string KodeSales, string printerName, EnumPrintNota printNota)
        {
            try
            {
                #region Preview

                _printerName = printerName;

                _Date1 = Date1;
                _Date2 = Date2;

                _KodeSales = KodeSales;

                _printNota = printNota;

                #endregion

                // Each result row adds 40 hundredths of an inch to a base of 320. For example, 5
                // rows give 200, so the page is 520 tall (5.2 inches). An empty result leaves the
                // base height of 320.
                int jumdata = panggildatabase() * 40;

                printDoc = new PrintDocument();
                // PrintPage never sets HasMorePages, so every preview is a single page. The page
                // has to be tall enough for all the text, which is why its height is computed
                // beforehand.
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                var preview = new PrintPreviewDialog();
                preview.Document = printDoc;

                // PaperSize takes hundredths of an inch, so this page is 2.6 inches wide.
                System.Drawing.Printing.PaperSize kertas = new System.Drawing.Printing.PaperSize("NotaSize", 260, 320 + jumdata);
                printDoc.DefaultPageSettings.PaperSize = kertas;
                printDoc.DefaultPageSettings.Landscape = false;

                ToolStripButton printbutton1 = new ToolStripButton();
                printbutton1.Image = Resources.print_20;
                printbutton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printbutton1.Click += printPreview_PrintClick;

                // Assumes the dialog's toolbar sits at index 1 of its controls and that its first
                // item is the built-in print button. If either assumption fails, the cast or
                // RemoveAt throws and the catch below turns it into an exception.
                ToolStrip toolStrip1 = (ToolStrip)preview.Controls[1];
                toolStrip1.Items.RemoveAt(0);                        // remove the print-button
                toolStrip1.Items.Insert(0, printbutton1);

                preview.WindowState = FormWindowState.Maximized;
                // While this modal call runs, the dialog raises PrintPage to render the page, and
                // the replacement button calls printPreview_PrintClick.
                preview.ShowDialog();
                preview.Dispose();
            }
            catch (Exception ex)
            {
                // The caller gets a plain Exception that carries only the message text of what
                // failed.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds the same text as the preview, appends the footer commands and sends it all to the
        /// stored printer in one string. Errors go to a message box instead of propagating, because
        /// this runs inside a button event of the open dialog.
        /// </summary>
        private static void printPreview_PrintClick(object sender, System.EventArgs e)
        {
            try
            {
                var width = 32;
                var StrGarisAtasKanan = StringPrinter.PrintChar('=', width);

                StringBuilder strBuilder = new StringBuilder();
                // Uses the same 32-character width as PrintPage, so the printed lines wrap the way
                // the preview showed them.
                strBuilder.Append(StringBuilderHelper.CreateNota6cmRekapSales(_Date1, _Date2, _KodeSales, _printNota, width));

                #region  Footer

                // The six line feeds come after the body and before the condensed-off and optional
                // cut commands, so any cut falls below the last printed line.
                strBuilder.Append(ESCCommand.LineFeed(6));

                //Condensed OFF
                strBuilder.Append(ESCCommand.FontCondensedOff());

                //Cutting Paper
                if (CymeNo.Settings.Penjualan.AutoCutter)
                    strBuilder.Append(ESCCommand.CutPaper());

                //print
                RawPrinter.SendStringToPrinter(_printerName, strBuilder.ToString());

                #endregion
            }

            catch (System.Exception amsg)
            {
                // Only the message is shown. The preview dialog stays open, so the user can try
                // again.
                MsgHelper.MsgError(amsg.Message);
            }
        }
        /// <summary>
        /// Runs the query on the shared MainProgram.Conn and loads the whole result into a
        /// DataTable only to count its rows. The command never opens the connection, so it must
        /// already be usable. The reader and command are disposed on return.
        /// </summary>
        private static int panggildatabase()
        {
            string sql = SQLNotaPrint.StrSQLRekapSales(_Date1, _Date2, _KodeSales, _printNota);

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = sql;
                using (var myReader = cmd.ExecuteReader())
                {
                    DataTable myData = new DataTable();
                    myData.Load(myReader);

                    var jumdata = myData.Rows.Count;
                    return jumdata;
                }
            }
        }
        /// <summary>
        /// Rebuilds the text on every render and draws it as one string from near the top-left
        /// corner. Text beyond the computed page height would be cut off, not moved to a second
        /// page.
        /// </summary>
        private static void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            var width = 32;
            float LeftMargin = 4;
            float Yaxis = 0;

            e.Graphics.DrawString(
                //header stuff
                 StringBuilderHelper.CreateNota6cmRekapSales(_Date1, _Date2, _KodeSales, _printNota, width).ToString()
                , FontFooter, Brushes.Black, LeftMargin, Yaxis, new StringFormat());
        }
    }

    /// <summary>
    /// Previews a document looked up by number at a character width chosen by the caller, on a page
    /// 293 wide. Its print path sends no paper-cut command.
    /// </summary>
    public class PreviewMiniPOS6cmStokMasukKeluar
    {
        #region Variable

        static string _printerName = string.Empty;
        static string _Nomor = string.Empty;
        /// <summary>
        /// The default of 32 applies only until the first PrintPreview call, which always
        /// overwrites it.
        /// </summary>
        static int _JumlahKarakter = 32;
        static Font FontFooter = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        #endregion
        static PrintDocument printDoc = null;
        static EnumPrintNota _printNota;

        /// <summary>
        /// Same order as the other previews: store the fields, count rows to size the page, then
        /// show the dialog. JumlahKarakter must be set before the dialog opens, because PrintPage
        /// reads it.
        /// </summary>
        public static void PrintPreview(string Nomor, string printerName, EnumPrintNota printNota, int JumlahKarakter)
        {
            try
            {
                #region Preview

                _printerName = printerName;

                _Nomor = Nomor;

                _printNota = printNota;

                _JumlahKarakter = JumlahKarakter;

                #endregion

                // The row count comes from StrSQLStokMasuk, the same number-based query family
                // that the text builder draws from. For example, 3 rows make the page 440 tall.
                int jumdata = panggildatabase() * 40;

                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                var preview = new PrintPreviewDialog();
                preview.Document = printDoc;

                // The page is 2.93 inches wide, wider than the 260 used for the 32-character
                // layouts, to leave room for a wider character count.
                System.Drawing.Printing.PaperSize kertas = new System.Drawing.Printing.PaperSize("NotaSize", 293, 320 + jumdata);
                printDoc.DefaultPageSettings.PaperSize = kertas;
                printDoc.DefaultPageSettings.Landscape = false;

                ToolStripButton printbutton1 = new ToolStripButton();
                printbutton1.Image = Resources.print_20;
                printbutton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printbutton1.Click += printPreview_PrintClick;

                ToolStrip toolStrip1 = (ToolStrip)preview.Controls[1];
                toolStrip1.Items.RemoveAt(0);                        // remove the print-button
                toolStrip1.Items.Insert(0, printbutton1);

                preview.WindowState = FormWindowState.Maximized;
                preview.ShowDialog();
                preview.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Appends the line feeds and condensed-off command but no cut command, whatever the
        /// AutoCutter setting is.
        /// </summary>
        private static void printPreview_PrintClick(object sender, System.EventArgs e)
        {
            try
            {
                var StrGarisAtasKanan = StringPrinter.PrintChar('=', _JumlahKarakter);

                StringBuilder strBuilder = new StringBuilder();
                // The builder receives the same number, variant and width as PrintPage, so the
                // printout matches the preview.
                strBuilder.Append(StringBuilderHelper.CreateNotaStokMasukKeluar(_Nomor, _printNota, _JumlahKarakter));

                #region  Footer

                strBuilder.Append(ESCCommand.LineFeed(6));

                //Condensed OFF
                strBuilder.Append(ESCCommand.FontCondensedOff());

                //print
                RawPrinter.SendStringToPrinter(_printerName, strBuilder.ToString());

                #endregion
            }

            catch (System.Exception amsg)
            {
                // Errors are shown to the user and the dialog stays open.
                MsgHelper.MsgError(amsg.Message);
            }
        }
        /// <summary>
        /// Counts rows only to size the preview page. The text itself is built separately by
        /// StringBuilderHelper.
        /// </summary>
        private static int panggildatabase()
        {
            string sql = SQLNotaPrint.StrSQLStokMasuk(_Nomor, _printNota);

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = sql;
                using (var myReader = cmd.ExecuteReader())
                {
                    DataTable myData = new DataTable();
                    myData.Load(myReader);

                    var jumdata = myData.Rows.Count;
                    return jumdata;
                }
            }
        }
        /// <summary>
        /// Draws at the width stored from PrintPreview, so the preview always uses the same
        /// character count that printing uses.
        /// </summary>
        private static void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float LeftMargin = 4;
            float Yaxis = 0;

            e.Graphics.DrawString(
                //header stuff
                 StringBuilderHelper.CreateNotaStokMasukKeluar(_Nomor, _printNota, _JumlahKarakter).ToString()
                , FontFooter, Brushes.Black, LeftMargin, Yaxis, new StringFormat());
        }
    }

    /// <summary>
    /// Previews a document looked up by number at a caller-chosen width, on a page 260 wide. The
    /// text comes from CreateNotaTanpaHarga, and printing adds a cut command when AutoCutter is on.
    /// </summary>
    public class PreviewMiniPOS6cmTanpaHarga
    {
        #region Variable

        static string _printerName = string.Empty;
        static string _Nomor = string.Empty;
        static int _JumlahKarakter = 32;
        static Font FontFooter = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        #endregion
        static PrintDocument printDoc = null;
        static EnumPrintNota _printNota;

        public static void PrintPreview(string Nomor, string printerName, EnumPrintNota printNota, int JumlahKarakter)
        {
            try
            {
                #region Preview

                _printerName = printerName;

                _Nomor = Nomor;

                _printNota = printNota;

                _JumlahKarakter = JumlahKarakter;

                #endregion

                // Row count multiplied by 40, added to a base of 320. For example, 10 rows give a
                // page 720 tall.
                int jumdata = panggildatabase() * 40;

                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                var preview = new PrintPreviewDialog();
                preview.Document = printDoc;

                // 2.6 inches wide. A JumlahKarakter larger than the page can hold at 9 points
                // draws past the right edge instead of wrapping.
                System.Drawing.Printing.PaperSize kertas = new System.Drawing.Printing.PaperSize("NotaSize", 260, 320 + jumdata);
                printDoc.DefaultPageSettings.PaperSize = kertas;
                printDoc.DefaultPageSettings.Landscape = false;

                ToolStripButton printbutton1 = new ToolStripButton();
                printbutton1.Image = Resources.print_20;
                printbutton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printbutton1.Click += printPreview_PrintClick;

                ToolStrip toolStrip1 = (ToolStrip)preview.Controls[1];
                toolStrip1.Items.RemoveAt(0);                        // remove the print-button
                toolStrip1.Items.Insert(0, printbutton1);

                preview.WindowState = FormWindowState.Maximized;
                preview.ShowDialog();
                preview.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The footer order is feed, condensed-off, then the optional cut, so the cut comes after
        /// the paper has advanced.
        /// </summary>
        private static void printPreview_PrintClick(object sender, System.EventArgs e)
        {
            try
            {
                var StrGarisAtasKanan = StringPrinter.PrintChar('=', _JumlahKarakter);

                StringBuilder strBuilder = new StringBuilder();
                // The same builder call as PrintPage, with the stored number, variant and width.
                strBuilder.Append(StringBuilderHelper.CreateNotaTanpaHarga(_Nomor, _printNota, _JumlahKarakter));

                #region  Footer

                strBuilder.Append(ESCCommand.LineFeed(6));

                //Condensed OFF
                strBuilder.Append(ESCCommand.FontCondensedOff());

                //Cutting Paper
                if (CymeNo.Settings.Penjualan.AutoCutter)
                    strBuilder.Append(ESCCommand.CutPaper());

                //print
                RawPrinter.SendStringToPrinter(_printerName, strBuilder.ToString());

                #endregion
            }

            catch (System.Exception amsg)
            {
                MsgHelper.MsgError(amsg.Message);
            }
        }
        /// <summary>
        /// Uses SQLNotaPrint.StrSQL, keyed on the stored number and variant, to count rows.
        /// </summary>
        private static int panggildatabase()
        {
            string sql = SQLNotaPrint.StrSQL(_Nomor, _printNota);

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = sql;
                using (var myReader = cmd.ExecuteReader())
                {
                    DataTable myData = new DataTable();
                    myData.Load(myReader);

                    var jumdata = myData.Rows.Count;
                    return jumdata;
                }
            }
        }
        /// <summary>
        /// Only one DrawString call is made, so the whole text is drawn in a single block.
        /// </summary>
        private static void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float LeftMargin = 4;
            float Yaxis = 0;

            e.Graphics.DrawString(
                //header stuff
                 StringBuilderHelper.CreateNotaTanpaHarga(_Nomor, _printNota, _JumlahKarakter).ToString()
                , FontFooter, Brushes.Black, LeftMargin, Yaxis, new StringFormat());
        }
    }

    /// <summary>
    /// Previews a document by number along with an order sequence number and a printer group. It
    /// draws 48 characters wide on a page 410 wide and prints to the printer name the caller passed
    /// in.
    /// </summary>
    public class PreviewMiniPOS8cm
    {
        #region Variable
        static string _NoBukti = string.Empty;
        static Font FontHeader = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        static Font FontIsi = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        static Font FontFooter = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        static Font FontFooter2 = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        #endregion
        static PrintDocument printDoc = null;
        static EnumPrintNota _printNota;
        /// <summary>
        /// Printer group identifier passed through to the text builder. It is stored so that
        /// PrintPage and the print button can both use it.
        /// </summary>
        static int _IDGroupPrinter;
        /// <summary>
        /// Target printer for raw printing. It takes the place of the printer-name field the other
        /// classes use.
        /// </summary>
        static string _NamaPrinter;
        /// <summary>
        /// Order sequence number passed through to the text builder along with the document number.
        /// </summary>
        static int _NoUrutPesananBaru;

        /// <summary>
        /// All five arguments must be stored before the row count and before the dialog opens,
        /// because both callbacks read them from the static fields.
        /// </summary>
        public static void PrintPreview(string NoBukti, int NoUrutPesananBaru, int IDGroupPrinter, string NamaPrinter, EnumPrintNota printNota)
        {
            try
            {
                #region Preview

                _NoBukti = NoBukti;

                _printNota = printNota;

                _IDGroupPrinter = IDGroupPrinter;
                _NamaPrinter = NamaPrinter;
                _NoUrutPesananBaru = NoUrutPesananBaru;
                #endregion

                int jumdata = panggildatabase() * 40;

                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                var preview = new PrintPreviewDialog();
                preview.Document = printDoc;

                // 4.1 inches wide, enough for the 48-character lines drawn in the 9-point font.
                System.Drawing.Printing.PaperSize kertas = new System.Drawing.Printing.PaperSize("NotaSize", 410, 320 + jumdata);
                printDoc.DefaultPageSettings.PaperSize = kertas;
                printDoc.DefaultPageSettings.Landscape = false;

                ToolStripButton printbutton1 = new ToolStripButton();
                printbutton1.Image = Resources.print_20;
                printbutton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printbutton1.Click += printPreview_PrintClick;

                ToolStrip toolStrip1 = (ToolStrip)preview.Controls[1];
                toolStrip1.Items.RemoveAt(0);                        // remove the print-button
                toolStrip1.Items.Insert(0, printbutton1);

                preview.WindowState = FormWindowState.Maximized;
                preview.ShowDialog();
                preview.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The inner catch handles failures in building, sending and adding the footer. Both catch
        /// blocks report through MsgHelper.MsgError, so the dialog stays open either way.
        /// </summary>
        private static void printPreview_PrintClick(object sender, System.EventArgs e)
        {
            try
            {
                try
                {
                    // 48 characters, the same width PrintPage passes to the builder, so the
                    // printout wraps the way the preview showed.
                    var width = 48;
                    var StrGarisAtasKanan = StringPrinter.PrintChar('=', width);

                    StringBuilder strBuilder = new StringBuilder();
                    // The order sequence number and printer group are passed along with the
                    // document number, so the printed text matches what PrintPage draws.
                    strBuilder.Append(StringBuilderHelper.CreateNota6cmOrderDapur(_NoBukti, _NoUrutPesananBaru, _IDGroupPrinter, _printNota, width));
                    #region  Footer

                    strBuilder.Append(ESCCommand.LineFeed(6));

                    //Condensed OFF
                    strBuilder.Append(ESCCommand.FontCondensedOff());

                    //Cutting Paper
                    if (CymeNo.Settings.Penjualan.AutoCutter)
                        strBuilder.Append(ESCCommand.CutPaper());

                    //print
                    RawPrinter.SendStringToPrinter(_NamaPrinter, strBuilder.ToString());

                    #endregion
                }

                catch (System.Exception amsg)
                {
                    // Only the message reaches the user. The exception is not passed back to the
                    // dialog.
                    MsgHelper.MsgError(amsg.Message);
                }
            }

            catch (System.Exception amsg)
            {
                MsgHelper.MsgError(amsg.Message);
            }
        }
        /// <summary>
        /// The row count uses StrSQL with only the document number and variant. The sequence number
        /// and printer group are not part of this query.
        /// </summary>
        private static int panggildatabase()
        {
            string sql = SQLNotaPrint.StrSQL(_NoBukti, _printNota);

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = sql;
                using (var myReader = cmd.ExecuteReader())
                {
                    DataTable myData = new DataTable();
                    myData.Load(myReader);

                    var jumdata = myData.Rows.Count;
                    return jumdata;
                }
            }
        }
        /// <summary>
        /// Rebuilds the text with the same five values and the 48-character width on every render.
        /// </summary>
        private static void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            var width = 48;
            float LeftMargin = 4;
            float Yaxis = 0;

            e.Graphics.DrawString(
                //header stuff
                 StringBuilderHelper.CreateNota6cmOrderDapur(_NoBukti, _NoUrutPesananBaru, _IDGroupPrinter, _printNota, width).ToString()
                , FontFooter, Brushes.Black, LeftMargin, Yaxis, new StringFormat());
        }
    }

    /// <summary>
    /// Previews a document by number, drawn 36 characters wide on a page 290 wide. Printing does
    /// not send that text. It delegates to PrintOptionHelper with a receipt type taken from
    /// settings.
    /// </summary>
    public class PreviewMiniPOS8cmEmas
    {
        #region Variable
        static string _NoBukti = string.Empty;
        static Font FontHeader = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        static Font FontIsi = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        static Font FontFooter = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        static Font FontFooter2 = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        #endregion
        static PrintDocument printDoc = null;
        static EnumPrintNota _printNota;

        /// <summary>
        /// Stores only the document number and variant, because the print path delegates elsewhere
        /// and needs no printer name here.
        /// </summary>
        public static void PrintPreview(string NoBukti, EnumPrintNota printNota)
        {
            try
            {
                #region Preview

                _NoBukti = NoBukti;

                _printNota = printNota;

                #endregion

                // Row count times 40 on a base of 320. For example, 4 rows give a page 480 tall.
                int jumdata = panggildatabase() * 40;

                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                var preview = new PrintPreviewDialog();
                preview.Document = printDoc;

                // 2.9 inches wide.
                System.Drawing.Printing.PaperSize kertas = new System.Drawing.Printing.PaperSize("NotaSize", 290, 320 + jumdata);
                printDoc.DefaultPageSettings.PaperSize = kertas;
                printDoc.DefaultPageSettings.Landscape = false;

                ToolStripButton printbutton1 = new ToolStripButton();
                printbutton1.Image = Resources.print_20;
                printbutton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printbutton1.Click += printPreview_PrintClick;

                ToolStrip toolStrip1 = (ToolStrip)preview.Controls[1];
                toolStrip1.Items.RemoveAt(0);                        // remove the print-button
                toolStrip1.Items.Insert(0, printbutton1);

                preview.WindowState = FormWindowState.Maximized;
                preview.ShowDialog();
                preview.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Hands printing to PrintOptionHelper.PrintMiniPOS. It adds no footer here, and it asks
        /// for no printer name.
        /// </summary>
        private static void printPreview_PrintClick(object sender, System.EventArgs e)
        {
            try
            {
                // The layout type comes from NotaHelper.GetDefaultTipeNota applied to the TipeNota
                // setting, not from the CreateNota8cmEmas call PrintPage uses. The printed layout
                // can therefore differ from the preview.
                PrintOptionHelper.PrintMiniPOS(_printNota, NotaHelper.GetDefaultTipeNota(CymeNo.Settings.Penjualan.TipeNota), _NoBukti, 1m);
            }

            catch (System.Exception amsg)
            {
                MsgHelper.MsgError(amsg.Message);
            }
        }
        /// <summary>
        /// Counts rows with StrSQL for the stored document number, the same as the other
        /// number-based previews.
        /// </summary>
        private static int panggildatabase()
        {
            string sql = SQLNotaPrint.StrSQL(_NoBukti, _printNota);

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = sql;
                using (var myReader = cmd.ExecuteReader())
                {
                    DataTable myData = new DataTable();
                    myData.Load(myReader);

                    var jumdata = myData.Rows.Count;
                    return jumdata;
                }
            }
        }
        /// <summary>
        /// The 36-character width is fixed here rather than stored, because the print path does not
        /// use it.
        /// </summary>
        private static void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float LeftMargin = 4;
            float Yaxis = 0;

            e.Graphics.DrawString(
                //header stuff
                 StringBuilderHelper.CreateNota8cmEmas(_NoBukti, _printNota, 36).ToString()
                , FontFooter, Brushes.Black, LeftMargin, Yaxis, new StringFormat());
        }
    }

    /// <summary>
    /// Previews a document by number, drawn 40 characters wide on a page 293 wide. Printing goes
    /// through PrintOptionHelper with a fixed layout type instead of a settings-based one.
    /// </summary>
    public class PreviewMiniPOS8cmSuratJalan
    {
        #region Variable
        static string _NoBukti = string.Empty;
        static Font FontHeader = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        static Font FontIsi = new System.Drawing.Font("Courier New", (float)11, FontStyle.Regular);
        static Font FontFooter = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        static Font FontFooter2 = new System.Drawing.Font("Courier New", (float)9, FontStyle.Regular);
        #endregion
        static PrintDocument printDoc = null;
        static EnumPrintNota _printNota;

        /// <summary>
        /// Stores the document number and variant, the only values the callbacks need.
        /// </summary>
        public static void PrintPreview(string NoBukti, EnumPrintNota printNota)
        {
            try
            {
                #region Preview

                _NoBukti = NoBukti;

                _printNota = printNota;

                #endregion

                // Base height 320 plus 40 per row. For example, 6 rows give 560.
                int jumdata = panggildatabase() * 40;

                printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                var preview = new PrintPreviewDialog();
                preview.Document = printDoc;

                // 2.93 inches wide, to fit the 40-character lines drawn in the 9-point font.
                System.Drawing.Printing.PaperSize kertas = new System.Drawing.Printing.PaperSize("NotaSize", 293, 320 + jumdata);
                printDoc.DefaultPageSettings.PaperSize = kertas;
                printDoc.DefaultPageSettings.Landscape = false;

                ToolStripButton printbutton1 = new ToolStripButton();
                printbutton1.Image = Resources.print_20;
                printbutton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
                printbutton1.Click += printPreview_PrintClick;

                ToolStrip toolStrip1 = (ToolStrip)preview.Controls[1];
                toolStrip1.Items.RemoveAt(0);                        // remove the print-button
                toolStrip1.Items.Insert(0, printbutton1);

                preview.WindowState = FormWindowState.Maximized;
                preview.ShowDialog();
                preview.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Delegates the actual print, so any footer or cut is left to PrintOptionHelper.
        /// </summary>
        private static void printPreview_PrintClick(object sender, System.EventArgs e)
        {
            try
            {
                // The layout type is fixed to EnumPrintTipeNota.SuratJalan8cm, so the TipeNota
                // setting does not change what is printed here.
                PrintOptionHelper.PrintMiniPOS(_printNota, EnumPrintTipeNota.SuratJalan8cm, _NoBukti, 1m);
            }

            catch (System.Exception amsg)
            {
                MsgHelper.MsgError(amsg.Message);
            }
        }
        /// <summary>
        /// Counts rows only to size the page. The query is StrSQL with the stored number and
        /// variant.
        /// </summary>
        private static int panggildatabase()
        {
            string sql = SQLNotaPrint.StrSQL(_NoBukti, _printNota);

            using (var cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = sql;
                using (var myReader = cmd.ExecuteReader())
                {
                    DataTable myData = new DataTable();
                    myData.Load(myReader);

                    var jumdata = myData.Rows.Count;
                    return jumdata;
                }
            }
        }
        /// <summary>
        /// The 40-character width is fixed here. It has to stay readable on the 293-wide page
        /// computed in PrintPreview.
        /// </summary>
        private static void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float LeftMargin = 4;
            float Yaxis = 0;

            e.Graphics.DrawString(
                //header stuff
                 StringBuilderHelper.CreateNota8cmSuratJalan(_NoBukti, _printNota, 40).ToString()
                , FontFooter, Brushes.Black, LeftMargin, Yaxis, new StringFormat());
        }
    }
}

/*
 * Prints a cash-closing slip straight to a receipt printer that accepts ESC commands. The printer
 * name is fixed when the object is built. Cetak runs the TutupTransaksiKas recap query for one
 * date and user, and if a row comes back it formats the kas names and amounts into fixed-width
 * columns and sends the whole text raw in one call. Outside the IDE the text begins with printer
 * initialisation, line-spacing and centring codes, and CreateHeader centres the configured header
 * lines.
 */
using System;
using System.Linq;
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
    /// digunakan jika printer support ESC command
    /// </summary>
    public class PrintTutupTransaksi : IPrintTutupTransaksi
    {
        /// <summary>
        /// Target printer for RawPrinter; only the constructor sets it.
        /// </summary>
        private string _printerName = string.Empty;

        public PrintTutupTransaksi(string PrinterName)
        {
            _printerName = PrinterName;
        }

        /// <summary>
        /// Only the first row of the query is printed; with no row nothing is sent and no error is
        /// raised. Query and parse errors are not caught here and reach the caller, and
        /// MainProgram.Conn must already be open.
        /// </summary>
        public void Cetak(int JumlahKarakter, int lineFeed, DateTime Tanggal, string KodeUser)
        {          
            string strPemisahGaris = StringPrinter.PrintChar('=', JumlahKarakter);
            StringBuilder sb = new StringBuilder();
            // Under the IDE the control codes are left out, so the text begins with the headers.
            if (!Utils.IsRunningUnderIDE()) //hanya dipanggil jika aplikasi production
            {
                sb.Append(ESCCommand.InitializePrinter());
                sb.Append(ESCCommand.LineSpacing(20)); //line spacing 20
                sb.Append(ESCCommand.CenterText());  //align center     
            }
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = MainProgram.Conn;
                cmd.CommandText = SQLNotaPrint.StrSQLRekap(Tanggal, Tanggal, KodeUser, EnumPrintNota.TutupTransaksiKas);
                using (FbDataReader dRd = cmd.ExecuteReader())
                {
                    if (dRd.Read())
                    {
                        sb.AppendLine(string.Empty);
                        // Header lines end with AppendLine's newline, while the lines after them
                        // end with ESCCommand.LineFeed.
                        if (SettingAppHelper.Header1 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header1, JumlahKarakter));
                        if (SettingAppHelper.Header2 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header2, JumlahKarakter));
                        if (SettingAppHelper.Header3 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header3, JumlahKarakter));
                        if (SettingAppHelper.Header4 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header4, JumlahKarakter));
                        if (SettingAppHelper.Header5 != string.Empty) sb.AppendLine(CreateHeader(SettingAppHelper.Header5, JumlahKarakter));
                        sb.Append(strPemisahGaris).Append(ESCCommand.LineFeed(1));
                        sb.Append(ESCCommand.CenterText()); //align center
                        sb.Append("NOTA TUTUP TRANSAKSI").Append(ESCCommand.LineFeed(1));
                        sb.Append(strPemisahGaris).Append(ESCCommand.LineFeed(1));
                        int colWidth1 = 18; //column Width 1
                        // The value column takes what remains after the 18-wide label and " : ".
                        // Example: a 40-character separator gives 40 - 18 - 3 = 19.
                        int colWidth2 = strPemisahGaris.Length - colWidth1 - 3;
                        sb.Append(ESCCommand.LeftText());
                        // The date, source and target kas rows use a 10-wide label, so their
                        // values start further left than the amounts.
                        sb.Append(StringPrinter.FixedLength("TGL SETOR ", 10));
                        // dddd and MMM give the current culture's day and month names.
                        sb.Append(" : " + StringPrinter.FixedLength(Tanggal.ToString("dddd, dd MMM yyyy"), colWidth2 + 0)).Append(ESCCommand.LineFeed(1));
                        sb.Append(ESCCommand.LeftText());
                        sb.Append(StringPrinter.FixedLength("DARI", 10));
                        sb.Append(" : " + StringPrinter.FixedLength(dRd["NamaKas1"].ToString(), colWidth2 + 0)).Append(ESCCommand.LineFeed(1));
                        sb.Append(strPemisahGaris).Append(ESCCommand.LineFeed(1));

                        sb.Append(StringPrinter.FixedLength("JML TERCATAT KAS", colWidth1));
                        // A NULL column becomes an empty string, which double.Parse rejects with a
                        // FormatException; parsing also follows the current culture.
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(dRd["jumlahtercatat"].ToString())), (colWidth2 + 0))).Append(ESCCommand.LineFeed(1));
                        sb.Append(StringPrinter.FixedLength("JML SEBENARNYA KAS", colWidth1));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(dRd["JumlahSebenarnya"].ToString())), (colWidth2 + 0))).Append(ESCCommand.LineFeed(1));
                        sb.Append(StringPrinter.FixedLength("SELISIH KAS", colWidth1));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(dRd["Selisihkas"].ToString())), colWidth2 + 0)).Append(ESCCommand.LineFeed(1));
                        sb.Append(strPemisahGaris).Append(ESCCommand.LineFeed(1));
                        sb.Append(StringPrinter.FixedLength("SETOR KE", 10));
                        sb.Append(" : " + StringPrinter.FixedLength(dRd["NamaKas2"].ToString(), colWidth2 + 0)).Append(ESCCommand.LineFeed(1));
                        sb.Append(strPemisahGaris).Append(ESCCommand.LineFeed(1));

                        sb.Append(StringPrinter.FixedLength("JML SETOR", colWidth1));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(dRd["jumlahsetor"].ToString())), (colWidth2 + 0))).Append(ESCCommand.LineFeed(1));
                        sb.Append(strPemisahGaris).Append(ESCCommand.LineFeed(1));

                        // The label joins "SALDO " with the source kas name inside the 18-wide
                        // label field.
                        sb.Append(StringPrinter.FixedLength("SALDO " + dRd["NamaKas1"].ToString(), colWidth1));
                        sb.Append(" : " + StringPrinter.RightAlignment(NumberPrinter.NumberToString(double.Parse(dRd["sisasaldo"].ToString())), (colWidth2 + 0))).Append(ESCCommand.LineFeed(1));

                        sb.Append(strPemisahGaris).Append(ESCCommand.LineFeed(1));
                        sb.Append(ESCCommand.LeftText());
                        // Stamps the time of printing, not the Tanggal passed in, followed by the
                        // user code.
                        sb.Append(System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + KodeUser).Append(ESCCommand.LineFeed(1));
                        // Feeds lineFeed extra lines after the last text before the data is sent.
                        sb.Append(ESCCommand.LineFeed(lineFeed));        

                       
                        //kirim ke printer

                        RawPrinter.SendStringToPrinter(_printerName, sb.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Centres s in fixedLength columns after cutting it to that length. Example: a 5-character
        /// header at 40 leaves a gap of 35, so 17 spaces go on each side for 39 characters and
        /// PadRight adds one more.
        /// </summary>
        private static string CreateHeader(string s, int fixedLength)
        {
            string str = s;
            string str1 = string.Empty;
            string str2;
            if (str.Length > fixedLength) str = str.Substring(0, fixedLength);
            int i = fixedLength - str.Length;
            // An odd gap is split with its lower half on each side; the final pad fills the rest.
            for (int j = 1; (int)Math.Floor((double)i / 2.0) >= j; j++)
            {
                str1 = str1 + " ";
            }
            str2 = str1 + str + str1;
            return str2.PadRight(fixedLength);
        }              
    }
}

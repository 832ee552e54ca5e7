/*
 * Routes print and preview requests for sales notes, recaps, cash-in slips, debt and payment
 * notes, stock notes, end-of-transaction reports and kitchen order slips to the printer or preview
 * class that fits the requested EnumPrintTipeNota. Each method is a switch on that type. Printer
 * name and sizes come either from the Penjualan settings or, for the kitchen order methods, from
 * the caller. An explicit None throws. Only PrintMiniPOSOrderDapur and PrintMiniPOSOrderDapurAll
 * throw for other unmatched types; elsewhere such a type returns without output. The two FromBayar
 * methods first look up the order number linked to a sale and use it to choose the nota kind.
 */
using KasirCafe.Helper;
using KasirCafe.Laporan.PrintDirect.InterfaceNota;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using KasirCafe.Laporan.PrintDirect.PrintDirectPreview;
using System;
using CymeNo.Settings;
using KasirCafe.Helper.Dao;
using KasirCafe.Laporan.PrintDirect.PrintDirectPrint;
using CymeNo.Helper;

namespace KasirCafe.Laporan.PrintDirect
{
    /// <summary>
    /// The class holds no state, so each call reads the Penjualan settings as they are at the
    /// moment it runs.
    /// </summary>
    public class PrintOptionHelper
    {
        /// <summary>
        /// Prints the note JmlCetakNota times. The decimal count is compared with the int loop
        /// counter, so 2.5 prints three copies (i = 0, 1, 2), and zero or a negative count prints
        /// nothing.
        /// </summary>
        public static void PrintMiniPOS(EnumPrintNota printNota,
                                        EnumPrintTipeNota printTipeNota,
                                        string NoBukti,
                                        decimal JmlCetakNota)
        {
            for (int i = 0; i < JmlCetakNota; i++)
            {
                // The switch is inside the loop, so a new printer object is built for every copy.
                // With None, the exception is thrown on the first pass, as long as at least one
                // copy was requested.
                switch (printTipeNota)
                {
                    case EnumPrintTipeNota.Nota8cm:
                        IMiniPOS8cm print8cm = new MiniPOS8cm(Penjualan.PrinterNameCetakNota, NoBukti);
                        // JmlKarakter and JmlBarisKosong go through ToString and then int.Parse,
                        // so a stored value whose text is not a plain integer makes int.Parse
                        // throw a FormatException before anything prints.
                        print8cm.Cetak(printNota, int.Parse(Penjualan.JmlKarakter.ToString()), int.Parse(Penjualan.JmlBarisKosong.ToString()), false, false);
                        break;

                    case EnumPrintTipeNota.Nota6cm:
                        IMiniPOS6cm print6cm = new MiniPOS6cm(Penjualan.PrinterNameCetakNota, NoBukti);
                        print6cm.Cetak(printNota, int.Parse(Penjualan.JmlKarakter.ToString()), int.Parse(Penjualan.JmlBarisKosong.ToString()), false, false);
                        break;

                    case EnumPrintTipeNota.Nota6cmEmas:
                        IMiniPOS6cm print6cmEmas = new MiniPOS6cmEmas(Penjualan.PrinterNameCetakNota, NoBukti);
                        print6cmEmas.Cetak(printNota, int.Parse(Penjualan.JmlKarakter.ToString()), int.Parse(Penjualan.JmlBarisKosong.ToString()), false, false);
                        break;

                    case EnumPrintTipeNota.Nota8cmEmas:
                        IMiniPOS8cm print8cmEmas = new MiniPOS8cmEmas(Penjualan.PrinterNameCetakNota, NoBukti);
                        print8cmEmas.Cetak(printNota, int.Parse(Penjualan.JmlKarakter.ToString()), int.Parse(Penjualan.JmlBarisKosong.ToString()), false, false);
                        break;

                    case EnumPrintTipeNota.SlipGaji6cm:
                        // The payslip passes the fixed values 32 and 4 instead of the stored
                        // Penjualan sizes, and it is given no printNota.
                        IMiniPOSSlipGaji6cm printSlipGaji = new MiniPOSSlipGaji6cm(Penjualan.PrinterNameCetakNota, NoBukti);
                        printSlipGaji.Cetak(32, 4);
                        break;

                    case EnumPrintTipeNota.SuratJalan8cm:
                        IMiniPOS8cmSuratJalan printSuratJalan = new MiniPOS8cmSuratJalan(Penjualan.PrinterNameCetakNota, NoBukti);
                        printSuratJalan.Cetak(printNota, int.Parse(Penjualan.JmlKarakter.ToString()), int.Parse(Penjualan.JmlBarisKosong.ToString()), false, false);
                        break;

                    // Any type not listed here, such as Rekap6cm, matches no case, so the loop
                    // just runs again and nothing prints.
                    case EnumPrintTipeNota.None:
                        throw new Exception("Tipe Nota {Not found!}");
                }
            }
        }

        /// <summary>
        /// Previews once, whatever copy count the print path would use. It passes 0 in the position
        /// where PrintPreviewOrderDapur passes NoUrutPesananBaru.
        /// </summary>
        public static void PrintPreviewMiniPOS(EnumPrintNota printNota,
                                               EnumPrintTipeNota printTipeNota,
                                               string NoBukti,
                                               int IDGroupPrinter)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Nota8cm:
                    PreviewMiniPOS8cm.PrintPreview(NoBukti, 0, IDGroupPrinter, Penjualan.PrinterNameCetakNota, printNota);
                    break;

                // Nota8cmEmas goes through the same PreviewMiniPOS8cm call as Nota8cm; there is no
                // separate 8 cm Emas preview.
                case EnumPrintTipeNota.Nota8cmEmas:
                    PreviewMiniPOS8cm.PrintPreview(NoBukti, 0, IDGroupPrinter, Penjualan.PrinterNameCetakNota, printNota);
                    break;

                // The 6 cm previews get only the number and nota kind; IDGroupPrinter and the
                // printer name are not forwarded to them.
                case EnumPrintTipeNota.Nota6cm:
                    PreviewMiniPOS6cm.PrintPreview(NoBukti, printNota);
                    break;

                case EnumPrintTipeNota.Nota6cmEmas:
                    PreviewMiniPOS6cmEmas.PrintPreview(NoBukti, printNota);
                    break;

                case EnumPrintTipeNota.SlipGaji6cm:
                    PreviewSlipGaji6cm.PrintPreview(NoBukti);
                    break;

                case EnumPrintTipeNota.SuratJalan8cm:
                    PreviewMiniPOS8cmSuratJalan.PrintPreview(NoBukti, printNota);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// Only Nota8cm and Nota6cm have a TanpaHarga preview. The 8 cm one takes its width from
        /// Penjualan.JmlKarakter, while the 6 cm one is fixed at 32. The Emas types and every other
        /// type except None do nothing.
        /// </summary>
        public static void PrintPreviewMiniPOSTanpaNota(EnumPrintNota printNota,
                                                        EnumPrintTipeNota printTipeNota,
                                                        string NoBukti)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Nota8cm:
                    PreviewMiniPOS8cmTanpaHarga.PrintPreview(NoBukti, Penjualan.PrinterNameCetakNota, printNota, int.Parse(Penjualan.JmlKarakter.ToString()));
                    break;
                case EnumPrintTipeNota.Nota6cm:
                    PreviewMiniPOS6cmTanpaHarga.PrintPreview(NoBukti, Penjualan.PrinterNameCetakNota, printNota, 32);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// Only Rekap6cm prints. The totals reach MiniPOSRekap6cm as given, and Cetak uses the
        /// fixed values 32 and 4 rather than the stored sizes.
        /// </summary>
        public static void PrintMiniPOSRekap(EnumPrintNota printNota,
                                             EnumPrintTipeNota printTipeNota,
                                             DateTime Date1, DateTime Date2, string User,
                                             double Tunai,
                                             double Kredit,
                                             double Kkredit,
                                             double Kdebet,
                                             double Total)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Rekap6cm:
                    IMiniPOSRekap6cm print6cm = new MiniPOSRekap6cm(Penjualan.PrinterNameCetakNota, Date1, Date2, User, Tunai, Kredit, Kkredit, Kdebet, Total);
                    print6cm.Cetak(32, 4);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// The five amounts are forwarded to PreviewRekap6cm in the same order they arrive, so
        /// callers must keep Tunai, Kredit, KKredit, KKDebit and Total in that order.
        /// </summary>
        public static void PrintPreviewMiniPOSRekap(EnumPrintNota printNota,
                                                    EnumPrintTipeNota printTipeNota,
                                                    DateTime Date1, DateTime Date2, string User,
                                                    double Tunai,
                                                    double Kredit,
                                                    double KKredit,
                                                    double KKDebit,
                                                    double Total)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Rekap6cm:
                    PreviewRekap6cm.PrintPreview(Date1, Date2, User, Tunai, Kredit, KKredit, KKDebit, Total);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        public static void PrintPreviewMiniPOSRekapSales(EnumPrintNota printNota,
                                                    EnumPrintTipeNota printTipeNota,
                                                    DateTime Date1, DateTime Date2, string KodeSales)
        {
            // Previews only for NotaPenjualan. Any other printNota returns with no output and no
            // exception, even when the type is None.
            if (printNota == EnumPrintNota.NotaPenjualan)
            {
                switch (printTipeNota)
                {
                    case EnumPrintTipeNota.Nota6cm:
                        PreviewMiniPOS6cmRekapSales.PrintPreview(Date1, Date2, KodeSales, Penjualan.PrinterNameCetakNota, printNota);
                        break;

                    case EnumPrintTipeNota.None:
                        throw new Exception("Tipe Nota {Not found!}");
                }
            }
        }

        public static void PrintPreviewMiniPOSDeposit(EnumPrintNota printNota,
                                                EnumPrintTipeNota printTipeNota,
                                                string Nomor)
        {
            // The Setor and Tarik branches make the same call. The only difference that reaches
            // PreviewMiniPOS6cmDeposit is the printNota value forwarded with it. Any other
            // printNota does nothing.
            if (printNota == EnumPrintNota.NotaDepositPelangganSetor)
            {
                switch (printTipeNota)
                {
                    case EnumPrintTipeNota.Nota6cm:
                        PreviewMiniPOS6cmDeposit.PrintPreview(Nomor, Penjualan.PrinterNameCetakNota, printNota);
                        break;

                    case EnumPrintTipeNota.None:
                        throw new Exception("Tipe Nota {Not found!}");
                }
            }
            else if (printNota == EnumPrintNota.NotaDepositPelangganTarik)
            {
                switch (printTipeNota)
                {
                    case EnumPrintTipeNota.Nota6cm:
                        PreviewMiniPOS6cmDeposit.PrintPreview(Nomor, Penjualan.PrinterNameCetakNota, printNota);
                        break;

                    case EnumPrintTipeNota.None:
                        throw new Exception("Tipe Nota {Not found!}");
                }
            }
        }

        public static void PrintPreviewMiniPOSHutang(EnumPrintNota printNota,
                                               EnumPrintTipeNota printTipeNota,
                                               string Nomor)
        {
            // Only the 6 cm debt note is supported here; other sizes return silently.
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Nota6cm:
                    PreviewMiniPOS6cmHutang.PrintPreview(Nomor, Penjualan.PrinterNameCetakNota, printNota);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// The cash-in slip prints with the fixed values 32 and 4, not the Penjualan sizes, and
        /// only for KasMasuk6cm.
        /// </summary>
        public static void PrintMiniPOSKasMasuk(EnumPrintNota printNota,
                                                EnumPrintTipeNota printTipeNota,
                                                string Nobukti)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.KasMasuk6cm:
                    IMiniPOSKasMasuk6cm print6cm = new MiniPOSKasMasuk6cm(Penjualan.PrinterNameCetakNota, Nobukti);
                    print6cm.Cetak(32, 4);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        public static void PrintPreviewMiniPOSKasMasuk(EnumPrintNota printNota,
                                                       EnumPrintTipeNota printTipeNota,
                                                       string Nobukti, string Judul)
        {
            // Judul is passed through unchanged to PreviewKasMasuk6cm together with the number.
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.KasMasuk6cm:
                    PreviewKasMasuk6cm.PrintPreview(Nobukti, Judul);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        public static void PrintPreviewMiniPOSStokMasukKeluar(EnumPrintNota printNota,
                                                EnumPrintTipeNota printTipeNota,
                                                string Nobukti)
        {
            // Both Nota6cm and Nota8cm use the same PreviewMiniPOS6cmStokMasukKeluar call, and the
            // width for either comes from Penjualan.JmlKarakter.
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Nota6cm:
                    PreviewMiniPOS6cmStokMasukKeluar.PrintPreview(Nobukti, Penjualan.PrinterNameCetakNota, printNota, int.Parse(Penjualan.JmlKarakter.ToString()));
                    break;

                case EnumPrintTipeNota.Nota8cm:
                    PreviewMiniPOS6cmStokMasukKeluar.PrintPreview(Nobukti, Penjualan.PrinterNameCetakNota, printNota, int.Parse(Penjualan.JmlKarakter.ToString()));
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// Routing depends only on printTipeNota. PrintTotal takes its arguments in a different
        /// order: dates first, then NoBukti, Supplier, User and Jenis, then Total and Bayar.
        /// </summary>
        public static void PrintPreviewMiniPOSTotalBeli(EnumPrintNota NotaTotalPembelian,
                                               EnumPrintTipeNota printTipeNota,
                                               DateTime TglTransaksi, DateTime TglCetak,
                                                string User, double Total, double Bayar,
                                                string Jenis, string Supplier, string NoBukti)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.NotaTotalPembelian:
                    PreviewTotalPembelian.PrintTotal(TglTransaksi, TglCetak,
                                                     NoBukti, Supplier, User, Jenis, Total, Bayar);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// As with the purchase total, the arguments are reordered for PrintTotal: NoBukti and
        /// Supplier go before User, Jenis and Ref, and Kode is passed last.
        /// </summary>
        public static void PrintPreviewMiniPOSBayarPiutang(EnumPrintNota NotaBayar,
                                              EnumPrintTipeNota printTipeNota,
                                              DateTime TglTransaksi, DateTime TglCetak,
                                               string User, string Ref, double Bayar,
                                               string Jenis, string Supplier, string NoBukti, string Kode)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.BayarPiutang:
                    PreviewBayarPiutang.PrintTotal(TglTransaksi, TglCetak,
                                                     NoBukti, Supplier, User, Jenis, Ref, Bayar, Kode);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// Same layout as the receivable payment preview, but PreviewBayarHutang.PrintTotal takes
        /// no Kode.
        /// </summary>
        public static void PrintPreviewMiniPOSBayarHutang(EnumPrintNota NotaBayar,
                                                          EnumPrintTipeNota printTipeNota,
                                                          DateTime TglTransaksi, DateTime TglCetak,
                                                           string User, string Ref, double Bayar,
                                                           string Jenis, string Supplier, string NoBukti)
        {
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.BayarHutang:
                    PreviewBayarHutang.PrintTotal(TglTransaksi, TglCetak,
                                                     NoBukti, Supplier, User, Jenis, Ref, Bayar);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        public static void PrintTutupTransaksiKas(EnumPrintNota printNota,
                                                       EnumPrintTipeNota printTipeNota,
                                                       DateTime Date1, DateTime Date2, string User)
        {
            // Both sizes build the same PrintTutupTransaksi with the stored sizes. Cetak receives
            // Date1 and MainProgram.KodeUser as the user.
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Nota6cm:
                    IPrintTutupTransaksi print6cm = new PrintTutupTransaksi(Penjualan.PrinterNameCetakNota);
                    print6cm.Cetak(int.Parse(Penjualan.JmlKarakter.ToString()), int.Parse(Penjualan.JmlBarisKosong.ToString()), Date1, MainProgram.KodeUser);
                    break;

                case EnumPrintTipeNota.Nota8cm:
                    IPrintTutupTransaksi print8cm = new PrintTutupTransaksi(Penjualan.PrinterNameCetakNota);
                    print8cm.Cetak(int.Parse(Penjualan.JmlKarakter.ToString()), int.Parse(Penjualan.JmlBarisKosong.ToString()), Date1, MainProgram.KodeUser);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        public static void PrintPreviewTutupTransaksiKas(EnumPrintNota printNota,
                                               EnumPrintTipeNota printTipeNota,
                                               DateTime Date1, DateTime Date2, string User)
        {
            // Both sizes make the same preview call with Date1 and the User argument.
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Nota6cm:
                    PreviewTutupTransaksi.PrintPreview(Date1, User);
                    break;

                case EnumPrintTipeNota.Nota8cm:
                    PreviewTutupTransaksi.PrintPreview(Date1, User);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// The printer name and width come from the caller, not from Penjualan, so one order can be
        /// sent to several printers with different widths.
        /// </summary>
        public static void PrintMiniPOSOrderDapur(string NoBukti,
                                                    int? NoUrutPesananBaru,
                                                    int IDGroupPrinter,
                                                    EnumPrintNota printNota,
                                                    int jumlahKarakter,
                                                    string printerName,
                                                    EnumPrintTipeNota enumPrintTipe)
        {
            // Nota6cmOrderDapur, Nota6cm and Nota8cm all print through the same 6 cm kitchen slip
            // class. The type only decides whether printing happens; the width decides the line
            // length. Any other type throws with its name in the message.
            switch (enumPrintTipe)
            {
                case EnumPrintTipeNota.Nota6cmOrderDapur:
                case EnumPrintTipeNota.Nota6cm:
                case EnumPrintTipeNota.Nota8cm:
                    IMiniPOS6cmOrderDapur print6cm = new MiniPOS6cmOrderDapur();
                    print6cm.Cetak(NoBukti, NoUrutPesananBaru, IDGroupPrinter, printNota, jumlahKarakter, printerName);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");

                default:
                    throw new Exception(string.Format("Tipe Nota {0} belum tersedia.", enumPrintTipe));
            }
        }

        /// <summary>
        /// Nomor No Bukti adalah No Bukti Penjualan
        /// </summary>
        public static void PrintPreviewOrderDapur(EnumPrintNota printNota,
                                                    int NoUrutPesananBaru,
                                                    EnumPrintTipeNota printTipeNota,
                                                    string NoBukti,
                                                    int IDGroupPrinter,
                                                    string printerName)
        {
            // Nota8cm uses the general 8 cm preview, with the order sequence and group printer.
            // Nota6cm uses the dedicated 6 cm order preview. Nota6cmOrderDapur, which the print
            // methods accept, previews nothing here.
            switch (printTipeNota)
            {
                case EnumPrintTipeNota.Nota8cm:
                    PreviewMiniPOS8cm.PrintPreview(NoBukti, NoUrutPesananBaru, IDGroupPrinter, printerName, printNota);
                    break;

                case EnumPrintTipeNota.Nota6cm:
                    PreviewMiniPOS6cmOrderDapur.PrintPreview(NoBukti, NoUrutPesananBaru, IDGroupPrinter, printerName, printNota);
                    break;

                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        /// <summary>
        /// Prints every line of the order to one printer. Every type except the roll types (6 and 8 cm),
        /// including None, throws through the default branch.
        /// </summary>
        public static void PrintMiniPOSOrderDapurAll(string NoBukti,
                                                    int? NoUrutPesananBaru,
                                                    int IDGroupPrinter,
                                                    EnumPrintNota printNota,
                                                    int jumlahKarakter,
                                                    string printerName,
                                                    EnumPrintTipeNota enumPrintTipe)
        {
            switch (enumPrintTipe)
            {
                case EnumPrintTipeNota.Nota6cmOrderDapur:
                case EnumPrintTipeNota.Nota6cm:
                case EnumPrintTipeNota.Nota8cm:
                    // MiniPOS6cmOrderDapurAll builds the slip with CreateNota6cmOrderDapurAll and
                    // turns its own exceptions into an error message, so nothing thrown while
                    // printing comes back to this method.
                    IMiniPOS6cmOrderDapur print6cm = new MiniPOS6cmOrderDapurAll();
                    print6cm.Cetak(NoBukti, NoUrutPesananBaru, IDGroupPrinter, printNota, jumlahKarakter,printerName);
                    break;

                default:
                    throw new Exception(string.Format("Tipe Nota {0} belum tersedia.", enumPrintTipe));
            }
        }


        /// <summary>
        /// Here NoUrutPesananBaru is a plain int, and it is widened to the nullable parameter of
        /// Cetak.
        /// </summary>
        public static void PrintMiniPOSOrderDapurAllFromBayar(string NoBuktiPenjualan,
                                                              int NoUrutPesananBaru,
                                                              int IDGroupPrinter,
                                                              EnumPrintNota printNota,
                                                              int jumlahKarakter,
                                                              string printerName,
                                                              EnumPrintTipeNota enumPrintTipe)
        {
            // The linked order number is looked up only to choose the nota kind; it is not
            // printed.
            string NoBuktiOrder = OrderPenjualanDao.GetNomorOrderPenjualanFromPenjualan(NoBuktiPenjualan);
            // A result of three or fewer characters after trimming counts as no order, and the
            // kind becomes NotaAwal. For example, a blank result has length 0 and gives NotaAwal,
            // while a ten-character order number keeps the caller's printNota.
            printNota = NoBuktiOrder.Trim().Length > 3 ? printNota : EnumPrintNota.NotaAwal;
            // The sale number is what gets printed, so the lookup above affects only printNota.
            NoBuktiOrder = NoBuktiPenjualan;

            switch (enumPrintTipe)
            {
                case EnumPrintTipeNota.Nota6cmOrderDapur:
                case EnumPrintTipeNota.Nota6cm:
                case EnumPrintTipeNota.Nota8cm:
                    IMiniPOS6cmOrderDapur print6cm = new MiniPOS6cmOrderDapurAll();
                    print6cm.Cetak(NoBuktiOrder, NoUrutPesananBaru, IDGroupPrinter, printNota, jumlahKarakter, printerName);
                    break;

                // There is no default branch here, so any unsupported type other than None returns
                // without printing and without an exception.
                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }

        public static void PrintMiniPOSOrderDapurFromBayar(string NoBuktiPenjualan,
                                                              int NoUrutPesananBaru,
                                                              int IDGroupPrinter,
                                                              EnumPrintNota printNota,
                                                              int jumlahKarakter,
                                                              string printerName,
                                                              EnumPrintTipeNota enumPrintTipe)
        {
            // The lookup result sets both the nota kind and the number printed below.
            string NoBuktiOrder = OrderPenjualanDao.GetNomorOrderPenjualanFromPenjualan(NoBuktiPenjualan);
            printNota = NoBuktiOrder.Trim().Length > 3 ? printNota : EnumPrintNota.NotaAwal;
            // An order number longer than three characters after trimming replaces the sale
            // number. For example, an eight-character order number is printed with the caller's
            // printNota, while a blank result prints the sale number as NotaAwal.
            NoBuktiOrder = NoBuktiOrder.Trim().Length > 3 ? NoBuktiOrder : NoBuktiPenjualan;

            switch (enumPrintTipe)
            {
                case EnumPrintTipeNota.Nota6cmOrderDapur:
                case EnumPrintTipeNota.Nota6cm:
                case EnumPrintTipeNota.Nota8cm:
                    // Unlike the FromBayar All variant, this one prints through
                    // MiniPOS6cmOrderDapur with the number chosen above.
                    IMiniPOS6cmOrderDapur print6cm = new MiniPOS6cmOrderDapur();
                    print6cm.Cetak(NoBuktiOrder, NoUrutPesananBaru, IDGroupPrinter, printNota, jumlahKarakter, printerName);
                    break;

                // As in the All variant, unsupported types other than None fall out of the switch
                // with nothing printed.
                case EnumPrintTipeNota.None:
                    throw new Exception("Tipe Nota {Not found!}");
            }
        }
    }
}

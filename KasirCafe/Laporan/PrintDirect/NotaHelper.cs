/*
 * Finds printers through System.Drawing.Printing and turns a receipt-type string into an
 * EnumPrintTipeNota value. The members share no state and can be called in any order, and
 * GetDefaultTipeNota upper-cases its input before matching, so any casing of a known name works.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using KasirCafe.Laporan.PrintDirect;


namespace KasirCafe.Laporan.PrintDirect
{
    public class NotaHelper
    {
        public static string GetDefaultPrinter
        {
            get
            {
                // One PrinterSettings is reused: setting PrinterName points IsDefaultPrinter at
                // that printer, and the first printer that reports true is returned.
                var pd = new PrinterSettings();

                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    pd.PrinterName = printer;

                    if (pd.IsDefaultPrinter)
                        return printer;
                }
                // Reached when no printer is installed or none of them is marked as the default.
                return string.Empty;
            }
        }

        public static List<string> GetListInstalledPrinters()
        {
            List<string> installedPrinters = new List<string>();
            PrinterSettings pd = new PrinterSettings();
            // A blank first entry comes before the printer names, so two installed printers give
            // three items with "" at index 0.
            installedPrinters.Add(string.Empty);
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {

                installedPrinters.Add(printer);
            }

            return installedPrinters;
        }


        public static PrintDirectEnums.EnumPrintTipeNota GetDefaultTipeNota(string tipetNota)
        {
            // A null input stays null, matches no case and falls to the default, giving Nota6cm,
            // while only the exact empty string throws.
            switch (tipetNota?.ToUpperInvariant())
            {
                case "NOTA A4":
                    return PrintDirectEnums.EnumPrintTipeNota.NotaA4;
                case "NOTA 21CM":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota21cm;
                case "NOTA 9CM":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota9cm;
                case "NOTA 8CM":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota8cm;
                case "NOTA 6CM":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota6cm;
                case "NOTA BESAR":
                    return PrintDirectEnums.EnumPrintTipeNota.NotaBesar;
                case "":
                    throw new Exception("Tipe Nota {Not found!}");
                // Matching ignores case ("Nota 8cm" by default, "NOTA 8CM" as frmPengaturan saves
                // it); a trailing space gets Nota6cm.
                default:
                    return PrintDirectEnums.EnumPrintTipeNota.Nota6cm;

            }

        }

    }
}

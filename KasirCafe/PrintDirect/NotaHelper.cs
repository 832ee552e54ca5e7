/*
 * Finds the default printer by probing each installed printer, lists installed printers after a
 * blank first entry, and maps a receipt-type string to an EnumPrintTipeNota value, with no state
 * shared between the members.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using KasirCafe.Laporan.PrintDirect;


namespace KasirCafe.PrintDirect
{
    public class NotaHelper
    {
        public static string GetDefaultPrinter
        {
            get
            {
                var pd = new PrinterSettings();

                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    pd.PrinterName = printer;

                    if (pd.IsDefaultPrinter)
                        return printer;
                }
                // Empty when no installed printer reports being the default.
                return string.Empty;
            }
        }

        public static List<string> GetListInstalledPrinters()
        {
            List<string> installedPrinters = new List<string>();
            PrinterSettings pd = new PrinterSettings();
            // The blank first entry precedes the printer names; with no printers installed the
            // list holds just "".
            installedPrinters.Add(string.Empty);
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {

                installedPrinters.Add(printer);
            }

            return installedPrinters;
        }


        public static PrintDirectEnums.EnumPrintTipeNota GetDefaultTipeNota(string tipetNota)
        {
            // Matching is exact and case-sensitive: "Nota 8cm" gives Nota8cm, but "NOTA 8CM" or
            // null matches no case and falls to the default Nota6cm.
            switch (tipetNota)
            {
                case "Nota A4":
                    return PrintDirectEnums.EnumPrintTipeNota.NotaA4;
                case "Nota 21cm":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota21cm;
                case "Nota 9cm":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota9cm;
                case "Nota 8cm":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota8cm;
                case "Nota 6cm":
                    return PrintDirectEnums.EnumPrintTipeNota.Nota6cm;
                case "Nota Besar":
                    return PrintDirectEnums.EnumPrintTipeNota.NotaBesar;
                case "":
                    // Only the exact empty string throws; whitespace such as " " goes to the
                    // default instead.
                    throw new Exception("Tipe Nota {Not found!}");
                default:
                    return PrintDirectEnums.EnumPrintTipeNota.Nota6cm;

            }

        }

    }
}

/*
 * Declares eight interfaces, each with one Cetak method. Four take an EnumPrintNota plus a
 * character count. The other four take a character count and line feed, with a date and user code
 * added in one case.
 */
using System;
using KasirCafe.Laporan.PrintDirect.PrintDirectEnums;

namespace KasirCafe.Laporan.PrintDirect.InterfaceNota
{
    public interface IMiniPOS6cm
    {
        void Cetak(EnumPrintNota jenisNota, int jumlahKarakter, int lineFeed, bool isCetakCustomer, bool isCetakSales);
    }


    /// <summary>
    /// Unlike the other EnumPrintNota-based Cetak methods, this one takes NoBukti, a nullable
    /// NoUrutPesananBaru, IDGroupPrinter and printerName in place of lineFeed and the two bool
    /// flags.
    /// </summary>
    public interface IMiniPOS6cmOrderDapur
    {
        void Cetak(string NoBukti, int? NoUrutPesananBaru, int IDGroupPrinter, EnumPrintNota printNota, int jumlahKarakter, string printerName);
    }

    public interface IMiniPOS8cm
    {
        void Cetak(EnumPrintNota jenisNota, int jumlahKarakter,
            int lineFeed, bool isCetakCustomer, bool isCetakSales);
    }



    /// <summary>
    /// The signature matches IMiniPOS8cm exactly, so one public Cetak method in a class can satisfy
    /// both interfaces.
    /// </summary>
    public interface IMiniPOS8cmSuratJalan
    {
        void Cetak(EnumPrintNota jenisNota, int jumlahKarakter,
            int lineFeed, bool isCetakCustomer, bool isCetakSales);
    }


    public interface IMiniPOSKasMasuk6cm
    {
        void Cetak(int jumlahKarakter, int lineFeed);
    }

    public interface IMiniPOSRekap6cm
    {
        void Cetak(int jumlahKarakter, int lineFeed);
    }

    public interface IMiniPOSSlipGaji6cm
    {
        void Cetak(int jumlahKarakter, int lineFeed);
    }

    /// <summary>
    /// This is the only Cetak here that takes a DateTime, which is what the System import is for.
    /// </summary>
    public interface IPrintTutupTransaksi
    {
        void Cetak(int JumlahKarakter, int lineFeed, DateTime Tanggal, string KodeUser);
    }

}

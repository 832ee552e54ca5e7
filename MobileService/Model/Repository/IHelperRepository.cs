/*
 * Declares shared helper queries: automatic codes, numbers and barcodes, name and code checks,
 * print and recap helpers, typed settings, version and log queries, and image storage. Most
 * members return a Pesan, tabular results come back as DataTable, and writes return a string.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IHelperRepository
    {
        Pesan GetKodeOtomatis(string nama);

        Pesan GetNoBukti(string NamaTabel, DateTime date);
        Pesan CekNama(string namaTabel, string nama, string namaUbah, string baseStatusJBarang);
        Pesan CekKodeDigunakan(string KodeTransaksi, string Cari, string NamaTabel);
        Pesan StrSQL(string NoBukti, string enumPrint);
        Pesan GetAksesButton(string NamaMenuAnak, string @base, string defaultKodeUser);

        Pesan StrSQLRekap(DateTime Date1, DateTime Date2, string User, string enumPrint);
        Pesan GetPanjangDataQuery(string query);
        Pesan StrSQLKasMasuk(string Nobukti, string enumPrint, string Judul);

        Pesan GetTrialVersiApp();
        Pesan GetIDVersiApp();

        Pesan GetJmlTransaksi(String NamaTabel);
        DataTable PrintAll(string query);

        DataTable GetLog(string TipeMenu);
        Pesan StrSQLRekapSales(DateTime Date1, DateTime Date2, string KodeSales, string enumPrint);
        Pesan StrSQLStokMasuk(String Nobukti, string enumPrint);

        /// <summary>
        /// All four typed getters return a Pesan, so the return type doesn't show which kind of
        /// value a setting holds; picking the getter that matches the setting is up to the caller.
        /// </summary>
        Pesan GetStrSetting(String KodeSetting);
        Pesan GetBoolSetting(String KodeSetting);
        Pesan GetDateTimeSetting(String KodeSetting);
        Pesan GetDecimalSetting(String KodeSetting);

        /// <summary>
        /// SaveSetting also takes a Keterangan, while UpdateSetting takes only the code and the
        /// value, which in both cases is passed as a string.
        /// </summary>
        string SaveSetting(String Kode, String Keterangan, String Nilai);
        string UpdateSetting(String Kode, String Nilai);
        
        string GetCekPelangganDefault();
        string GetCekSupplierDefault();

        Pesan CekNamaBarang(string StsJBarang, String nama, string namaUbah);
        /// <summary>
        /// The trailing digit count is an int and the leading part a string.
        /// </summary>
        Pesan BarcodeOtomatis(int DigitBelakang, String DigitDepan);

        IList<String> listOfFooterNota();
        Pesan NomorOtomatis(string Nomor);
        Pesan GetKodeTransaksiDB(string NamaTransaksi);
        /// <summary>
        /// Ten strings, two DateTimes, two bools, two doubles and two ints, all positional and
        /// generically named; same-typed arguments swap without a compile error, so check the order
        /// at each call site.
        /// </summary>
        DataTable GetDataTableByType(string paramStr1, string paramStr2, string paramStr3, string paramStr4, string paramStr5, string paramStr6, string paramStr7, string paramStr8, string paramStr9, string paramStr10,
            DateTime paramDate1, DateTime paramDate2, bool paramBool1, bool paramBool2, double paramDb1, double paramDb2, int paramInt1, int paramInt2);
        string ExecuteScript(string scriptPath);
        Pesan simpanGambar(String gambar, String kodePegawai);
        Pesan getGambar(String namaFile);
    }
}

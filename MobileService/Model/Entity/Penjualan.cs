/*
 * Holds a sale header in two forms, PenjualanDB and PenjualanDBEmas, as plain get/set wrappers
 * over private fields. The header records through code strings where and by whom the sale was
 * made, plus the dates and a breakdown of subtotal, discount, tax, commission and other charges.
 * Payment is split across Tunai, Kredit, KartuDebit, KartuKredit, UangMuka and Kembali, with
 * SaldoDeposit only in the first form. Line items travel as strings in ItemJual and ItemMinimal,
 * and also ItemSerial in the first form. No property computes or validates anything, so each
 * amount is only as consistent as the code that sets it.
 */
namespace MobileService.Model.Entity
{
    using System;

    /// <summary>
    /// A new instance has every double at 0, StatusPPn and StatusHitungPPn at 0, both dates at
    /// DateTime.MinValue, and every string, including the three Item strings, null.
    /// </summary>
    public class PenjualanDB
    {
        private string b_Nomor;
        /// <summary>
        /// NomorKerjasamaMitra exists only in this class and has no counterpart in PenjualanDBEmas.
        /// </summary>
        private string b_NomorKerjasamaMitra;
        private string b_NomorTunda;
        private string b_NomorOrder;
        private string b_KodeCabang;
        private string b_KodeGudang;
        /// <summary>
        /// KodeKartuDebit and KodeKartuKredit sit apart from the KartuDebit and KartuKredit amounts
        /// further down; nothing here ties a code to a nonzero amount.
        /// </summary>
        private string b_KodeKartuDebit;
        private string b_KodeKartuKredit;
        private string b_KodeKas;
        private string b_KodePelanggan;
        private string b_KodeSales;
        private string b_KodeTransaksi;
        private string b_KodeUser;
        private string b_IDShift;
        /// <summary>
        /// NoBukti is a separate string from Nomor; this class neither links nor formats either
        /// one.
        /// </summary>
        private string b_NoBukti;
        private DateTime b_Tanggal;
        private DateTime b_JatuhTempo;
        /// <summary>
        /// Each Rp and Persen pair (PotonganRp/PotonganPersen, PPnRp/PPnPersen,
        /// KomisiSalesRp/KomisiSalesPersen, KomisiKasirRp/KomisiKasirPersen) is two independent
        /// doubles. Setting one does not update the other, so a caller that changes a percentage
        /// must also rewrite the amount. For example, changing PPnPersen from 10 to 11 leaves PPnRp
        /// and TotalHarga unchanged.
        /// </summary>
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        /// <summary>
        /// Commissions are held only as header totals here; nothing in this class spreads them over
        /// line items.
        /// </summary>
        private double b_KomisiSalesRp;
        private double b_KomisiSalesPersen;
        private double b_KomisiKasirRp;
        private double b_KomisiKasirPersen;
        private double b_BiayaLain;
        private double b_TotalHarga;
        /// <summary>
        /// Kembali, UangMuka and the payment amounts below are stored independently of TotalHarga.
        /// Nothing here ensures that the payments cover the total or that Kembali matches any
        /// difference.
        /// </summary>
        private double b_Kembali;
        private double b_UangMuka;
        private double b_Tunai;
        /// <summary>
        /// SaldoDeposit exists only in this class; PenjualanDBEmas has no deposit amount.
        /// </summary>
        private double b_SaldoDeposit;
        private double b_Kredit;
        private double b_KartuDebit;
        private double b_KartuKredit;
        private string b_StatusPenjualan;
        private string b_StatusBiaya;
        /// <summary>
        /// StatusPPn and StatusHitungPPn are ints, while StatusPenjualan and StatusBiaya are
        /// strings, so the two kinds of status are read and compared differently.
        /// </summary>
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_Keterangan;
        /// <summary>
        /// ItemJual, ItemMinimal and ItemSerial each carry a whole collection packed into one
        /// string, and this class neither parses nor checks them.
        /// </summary>
        private string b_ItemJual;
        private string b_ItemMinimal;
        private string b_ItemSerial;

        public string Nomor { get { return b_Nomor; } set { b_Nomor = value; } }
        public string NomorKerjasamaMitra { get { return b_NomorKerjasamaMitra; } set { b_NomorKerjasamaMitra = value; } }
        public string NomorTunda { get { return b_NomorTunda; } set { b_NomorTunda = value; } }
        public string NomorOrder { get { return b_NomorOrder; } set { b_NomorOrder = value; } }
        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string KodeKartuDebit { get { return b_KodeKartuDebit; } set { b_KodeKartuDebit = value; } }
        public string KodeKartuKredit { get { return b_KodeKartuKredit; } set { b_KodeKartuKredit = value; } }
        public string KodeKas { get { return b_KodeKas; } set { b_KodeKas = value; } }
        public string KodePelanggan { get { return b_KodePelanggan; } set { b_KodePelanggan = value; } }
        public string KodeSales { get { return b_KodeSales; } set { b_KodeSales = value; } }
        public string KodeTransaksi { get { return b_KodeTransaksi; } set { b_KodeTransaksi = value; } }
        public string KodeUser { get { return b_KodeUser; } set { b_KodeUser = value; } }
        public string IDShift { get { return b_IDShift; } set { b_IDShift = value; } }
        public string NoBukti { get { return b_NoBukti; } set { b_NoBukti = value; } }
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }
        public DateTime JatuhTempo { get { return b_JatuhTempo; } set { b_JatuhTempo = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double KomisiSalesRp { get { return b_KomisiSalesRp; } set { b_KomisiSalesRp = value; } }
        public double KomisiSalesPersen { get { return b_KomisiSalesPersen; } set { b_KomisiSalesPersen = value; } }
        public double KomisiKasirRp { get { return b_KomisiKasirRp; } set { b_KomisiKasirRp = value; } }
        public double KomisiKasirPersen { get { return b_KomisiKasirPersen; } set { b_KomisiKasirPersen = value; } }
        public double BiayaLain { get { return b_BiayaLain; } set { b_BiayaLain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public double Kembali { get { return b_Kembali; } set { b_Kembali = value; } }
        public double UangMuka { get { return b_UangMuka; } set { b_UangMuka = value; } }
        public double Tunai { get { return b_Tunai; } set { b_Tunai = value; } }
        public double SaldoDeposit { get { return b_SaldoDeposit; } set { b_SaldoDeposit = value; } }
        public double Kredit { get { return b_Kredit; } set { b_Kredit = value; } }
        public double KartuDebit { get { return b_KartuDebit; } set { b_KartuDebit = value; } }
        public double KartuKredit { get { return b_KartuKredit; } set { b_KartuKredit = value; } }
        public string StatusPenjualan { get { return b_StatusPenjualan; } set { b_StatusPenjualan = value; } }
        public string StatusBiaya { get { return b_StatusBiaya; } set { b_StatusBiaya = value; } }
        public int StatusPPn { get { return b_StatusPPn; } set { b_StatusPPn = value; } }
        public int StatusHitungPPn { get { return b_StatusHitungPPn; } set { b_StatusHitungPPn = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string ItemJual { get { return b_ItemJual; } set { b_ItemJual = value; } }
        public string ItemMinimal { get { return b_ItemMinimal; } set { b_ItemMinimal = value; } }
        public string ItemSerial { get { return b_ItemSerial; } set { b_ItemSerial = value; } }
    }

    /// <summary>
    /// Has the same header as PenjualanDB minus NomorKerjasamaMitra, SaldoDeposit and ItemSerial.
    /// Every remaining property keeps the same name and type, so values can be copied between the
    /// two forms field by field.
    /// </summary>
    public class PenjualanDBEmas
    {
        private string b_Nomor;
        private string b_NomorTunda;
        private string b_NomorOrder;
        private string b_KodeCabang;
        private string b_KodeGudang;
        private string b_KodeKartuDebit;
        private string b_KodeKartuKredit;
        private string b_KodeKas;
        private string b_KodePelanggan;
        private string b_KodeSales;
        private string b_KodeTransaksi;
        private string b_KodeUser;
        private string b_IDShift;
        private string b_NoBukti;
        private DateTime b_Tanggal;
        /// <summary>
        /// JatuhTempo defaults to DateTime.MinValue like Tanggal, and nothing here keeps it on or
        /// after Tanggal.
        /// </summary>
        private DateTime b_JatuhTempo;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_KomisiSalesRp;
        private double b_KomisiSalesPersen;
        private double b_KomisiKasirRp;
        private double b_KomisiKasirPersen;
        private double b_BiayaLain;
        private double b_TotalHarga;
        private double b_Kembali;
        private double b_UangMuka;
        private double b_Tunai;
        private double b_Kredit;
        private double b_KartuDebit;
        private double b_KartuKredit;
        private string b_StatusPenjualan;
        private string b_StatusBiaya;
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_Keterangan;
        /// <summary>
        /// Without ItemSerial, this form carries its items only in the ItemJual and ItemMinimal
        /// strings.
        /// </summary>
        private string b_ItemJual;
        private string b_ItemMinimal;

        public string Nomor { get { return b_Nomor; } set { b_Nomor = value; } }
        public string NomorTunda { get { return b_NomorTunda; } set { b_NomorTunda = value; } }
        public string NomorOrder { get { return b_NomorOrder; } set { b_NomorOrder = value; } }
        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string KodeKartuDebit { get { return b_KodeKartuDebit; } set { b_KodeKartuDebit = value; } }
        public string KodeKartuKredit { get { return b_KodeKartuKredit; } set { b_KodeKartuKredit = value; } }
        public string KodeKas { get { return b_KodeKas; } set { b_KodeKas = value; } }
        public string KodePelanggan { get { return b_KodePelanggan; } set { b_KodePelanggan = value; } }
        public string KodeSales { get { return b_KodeSales; } set { b_KodeSales = value; } }
        public string KodeTransaksi { get { return b_KodeTransaksi; } set { b_KodeTransaksi = value; } }
        public string KodeUser { get { return b_KodeUser; } set { b_KodeUser = value; } }
        public string IDShift { get { return b_IDShift; } set { b_IDShift = value; } }
        public string NoBukti { get { return b_NoBukti; } set { b_NoBukti = value; } }
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }
        public DateTime JatuhTempo { get { return b_JatuhTempo; } set { b_JatuhTempo = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double KomisiSalesRp { get { return b_KomisiSalesRp; } set { b_KomisiSalesRp = value; } }
        public double KomisiSalesPersen { get { return b_KomisiSalesPersen; } set { b_KomisiSalesPersen = value; } }
        public double KomisiKasirRp { get { return b_KomisiKasirRp; } set { b_KomisiKasirRp = value; } }
        public double KomisiKasirPersen { get { return b_KomisiKasirPersen; } set { b_KomisiKasirPersen = value; } }
        public double BiayaLain { get { return b_BiayaLain; } set { b_BiayaLain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public double Kembali { get { return b_Kembali; } set { b_Kembali = value; } }
        public double UangMuka { get { return b_UangMuka; } set { b_UangMuka = value; } }
        public double Tunai { get { return b_Tunai; } set { b_Tunai = value; } }
        public double Kredit { get { return b_Kredit; } set { b_Kredit = value; } }
        public double KartuDebit { get { return b_KartuDebit; } set { b_KartuDebit = value; } }
        public double KartuKredit { get { return b_KartuKredit; } set { b_KartuKredit = value; } }
        public string StatusPenjualan { get { return b_StatusPenjualan; } set { b_StatusPenjualan = value; } }
        public string StatusBiaya { get { return b_StatusBiaya; } set { b_StatusBiaya = value; } }
        public int StatusPPn { get { return b_StatusPPn; } set { b_StatusPPn = value; } }
        public int StatusHitungPPn { get { return b_StatusHitungPPn; } set { b_StatusHitungPPn = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string ItemJual { get { return b_ItemJual; } set { b_ItemJual = value; } }
        public string ItemMinimal { get { return b_ItemMinimal; } set { b_ItemMinimal = value; } }
    }
}

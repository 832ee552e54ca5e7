/*
 * Holds a sales order header in two shapes, both plain property bags over private fields with no
 * arithmetic. OPenjualanDB packs its items into one string, while OPenjualanDT adds the strings
 * Pelanggan, Sales, Gudang and Alamat next to the codes and holds its items as a
 * List<PenjualanDT>. Totals such as SubTotal, PotonganRp, PPnRp, BiayaLain and TotalHarga are
 * stored exactly as given and never recomputed. Neither class converts to the other, so any
 * mapping between the two shapes, including the items, is done by the caller.
 */
namespace MobileService.Model.Entity
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Money values are double, but the status values mix types: StatusBiaya and StatusOrder are
    /// strings, while StatusPPn and StatusHitungPPn are ints that default to 0.
    /// </summary>
    public class OPenjualanDB
    {
        private string b_Nomor;
        private string b_KodeCabang;
        private string b_KodeGudang;
        private string b_KodeKas;
        private string b_KodePelanggan;
        private string b_KodeSales;
        private string b_KodeUser;
        private string b_IDShift;
        private string b_NoBukti;
        /// <summary>
        /// Tanggal and TglKirim are non-nullable DateTime, so an unset one reads as
        /// DateTime.MinValue rather than null, and a caller testing for a missing date has to
        /// compare against that value.
        /// </summary>
        private DateTime b_Tanggal;
        private DateTime b_TglKirim;
        private double b_SubTotal;
        private double b_PotonganRp;
        /// <summary>
        /// PotonganRp and PotonganPersen, like PPnRp and PPnPersen, are independent doubles.
        /// Changing the percentage does not recompute the amount, so a caller has to set both or
        /// they disagree.
        /// </summary>
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_BiayaLain;
        private double b_TotalHarga;
        /// <summary>
        /// Tunai and Kredit are stored separately; nothing here checks that they add up to
        /// TotalHarga.
        /// </summary>
        private double b_Tunai;
        private double b_Kredit;
        private string b_StatusBiaya;
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_StatusOrder;
        private string b_Keterangan;
        /// <summary>
        /// ItemJual is a single string here, unlike OPenjualanDT.ItemJual, which is a list. This
        /// class neither parses nor checks its content.
        /// </summary>
        private string b_ItemJual;

        public string Nomor { get { return b_Nomor; } set { b_Nomor = value; } }
        public string KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string KodeKas { get { return b_KodeKas; } set { b_KodeKas = value; } }
        public string KodePelanggan { get { return b_KodePelanggan; } set { b_KodePelanggan = value; } }
        public string KodeSales { get { return b_KodeSales; } set { b_KodeSales = value; } }
        public string KodeUser { get { return b_KodeUser; } set { b_KodeUser = value; } }
        public string IDShift { get { return b_IDShift; } set { b_IDShift = value; } }
        public string NoBukti { get { return b_NoBukti; } set { b_NoBukti = value; } }
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }
        public DateTime TglKirim { get { return b_TglKirim; } set { b_TglKirim = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double BiayaLain { get { return b_BiayaLain; } set { b_BiayaLain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public double Tunai { get { return b_Tunai; } set { b_Tunai = value; } }
        public double Kredit { get { return b_Kredit; } set { b_Kredit = value; } }
        public string StatusBiaya { get { return b_StatusBiaya; } set { b_StatusBiaya = value; } }
        public int StatusPPn { get { return b_StatusPPn; } set { b_StatusPPn = value; } }
        public int StatusHitungPPn { get { return b_StatusHitungPPn; } set { b_StatusHitungPPn = value; } }
        public string StatusOrder { get { return b_StatusOrder; } set { b_StatusOrder = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string ItemJual { get { return b_ItemJual; } set { b_ItemJual = value; } }
    }

    /// <summary>
    /// Shares the order header values of OPenjualanDB and adds NomorOrder plus the Pelanggan,
    /// Sales, Gudang and Alamat strings, but has no KodeCabang, KodeKas, KodeUser or IDShift.
    /// </summary>
    public class OPenjualanDT
    {
        private string b_Nomor;
        private string b_NomorOrder;
        private string b_NoBukti;
        private string b_Pelanggan;
        private string b_KodePelanggan;
        private string b_Sales;
        private string b_KodeSales;
        private string b_Gudang;
        private string b_KodeGudang;
        private string b_Alamat;
        private string b_Keterangan;
        private string b_StatusOrder;
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_StatusBiaya;
        private DateTime b_Tanggal;
        private DateTime b_TglKirim;
        private double b_Tunai;
        private double b_Kredit;
        private double b_SubTotal;
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_BiayaLain;
        private double b_TotalHarga;
        /// <summary>
        /// The list starts as null, not empty, so a caller must assign one before adding items. The
        /// getter hands out the same list reference it holds, so items added or removed through it
        /// change this object.
        /// </summary>
        private List<PenjualanDT> b_ItemJual;

        public string Nomor { get { return b_Nomor; } set { b_Nomor = value; } }
        public string NomorOrder { get { return b_NomorOrder; } set { b_NomorOrder = value; } }
        public string NoBukti { get { return b_NoBukti; } set { b_NoBukti = value; } }
        public string Pelanggan { get { return b_Pelanggan; } set { b_Pelanggan = value; } }
        public string KodePelanggan { get { return b_KodePelanggan; } set { b_KodePelanggan = value; } }
        public string Sales { get { return b_Sales; } set { b_Sales = value; } }
        public string KodeSales { get { return b_KodeSales; } set { b_KodeSales = value; } }
        public string Gudang { get { return b_Gudang; } set { b_Gudang = value; } }
        public string KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public string Alamat { get { return b_Alamat; } set { b_Alamat = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string StatusOrder { get { return b_StatusOrder; } set { b_StatusOrder = value; } }
        public int StatusPPn { get { return b_StatusPPn; } set { b_StatusPPn = value; } }
        public int StatusHitungPPn { get { return b_StatusHitungPPn; } set { b_StatusHitungPPn = value; } }
        public string StatusBiaya { get { return b_StatusBiaya; } set { b_StatusBiaya = value; } }
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }
        public DateTime TglKirim { get { return b_TglKirim; } set { b_TglKirim = value; } }
        public double Tunai { get { return b_Tunai; } set { b_Tunai = value; } }
        public double Kredit { get { return b_Kredit; } set { b_Kredit = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double BiayaLain { get { return b_BiayaLain; } set { b_BiayaLain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public List<PenjualanDT> ItemJual { get { return b_ItemJual; } set { b_ItemJual = value; } }
    }
}

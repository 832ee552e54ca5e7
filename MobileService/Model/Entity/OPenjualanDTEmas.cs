/*
 * Holds one gold sale as flat header values and a List of PenjualanDTEmas item lines. Compared
 * with the cafe sale model, it lacks the order number, service charge, order category, payment
 * type, name and table fields. Properties only read and write their fields with no checks, and
 * nothing is computed from the amounts. Until assigned, strings and the list are null, numbers are
 * 0 and dates are DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace MobileService.Model.Entity
{
    public class OPenjualanDTEmas
    {
        private string b_Nomor;
        private string b_NoBukti;
        private string b_Pelanggan;
        private string b_KodePelanggan;
        private string b_Sales;
        private string b_KodeSales;
        private string b_Gudang;
        private string b_KodeGudang;
        private string b_Alamat;
        private string b_Keterangan;
        /// <summary>
        /// StatusOrder and StatusBiaya are text, while StatusPPn and StatusHitungPPn are ints that
        /// read 0 until set, so 0 also stands for never assigned.
        /// </summary>
        private string b_StatusOrder;
        private int b_StatusPPn;
        private int b_StatusHitungPPn;
        private string b_StatusBiaya;
        private DateTime b_Tanggal;
        /// <summary>
        /// TglKirim and Tanggal each default to DateTime.MinValue, and their order is not checked.
        /// </summary>
        private DateTime b_TglKirim;
        private Double b_Tunai;
        private Double b_Kredit;
        private Double b_SubTotal;
        private Double b_PotonganRp;
        private Double b_PotonganPersen;
        private Double b_PPnRp;
        private Double b_PPnPersen;
        private Double b_BiayaLain;
        private Double b_TotalHarga;
        /// <summary>
        /// Null until a list is assigned, since neither the field nor the constructor creates one;
        /// adding items before that throws a NullReferenceException.
        /// </summary>
        private List<PenjualanDTEmas> b_ItemJual;

        public OPenjualanDTEmas()
        {
        }

        public String Nomor
        {
            get { return b_Nomor; }
            set { b_Nomor = value; }
        }

        public String NoBukti
        {
            get { return b_NoBukti; }
            set { b_NoBukti = value; }
        }

        public String Pelanggan
        {
            get { return b_Pelanggan; }
            set { b_Pelanggan = value; }
        }

        public String KodePelanggan
        {
            get { return b_KodePelanggan; }
            set { b_KodePelanggan = value; }
        }

        public String Sales
        {
            get { return b_Sales; }
            set { b_Sales = value; }
        }

        public String KodeSales
        {
            get { return b_KodeSales; }
            set { b_KodeSales = value; }
        }

        public String Gudang
        {
            get { return b_Gudang; }
            set { b_Gudang = value; }
        }

        public String KodeGudang
        {
            get { return b_KodeGudang; }
            set { b_KodeGudang = value; }
        }

        public String Alamat
        {
            get { return b_Alamat; }
            set { b_Alamat = value; }
        }

        public String Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        public String StatusOrder
        {
            get { return b_StatusOrder; }
            set { b_StatusOrder = value; }
        }

        public int StatusPPn
        {
            get { return b_StatusPPn; }
            set { b_StatusPPn = value; }
        }

        public int StatusHitungPPn
        {
            get { return b_StatusHitungPPn; }
            set { b_StatusHitungPPn = value; }
        }

        public String StatusBiaya
        {
            get { return b_StatusBiaya; }
            set { b_StatusBiaya = value; }
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public DateTime TglKirim
        {
            get { return b_TglKirim; }
            set { b_TglKirim = value; }
        }

        /// <summary>
        /// Tunai and Kredit are not checked against TotalHarga or against each other.
        /// </summary>
        public Double Tunai
        {
            get { return b_Tunai; }
            set { b_Tunai = value; }
        }

        public Double Kredit
        {
            get { return b_Kredit; }
            set { b_Kredit = value; }
        }

        public Double SubTotal
        {
            get { return b_SubTotal; }
            set { b_SubTotal = value; }
        }

        /// <summary>
        /// Each discount and tax is kept twice, in amount and percent form, with no link: PPnPersen
        /// 10 on SubTotal 200000 does not fill PPnRp with anything, so PPnRp keeps its last
        /// assigned value.
        /// </summary>
        public Double PotonganRp
        {
            get { return b_PotonganRp; }
            set { b_PotonganRp = value; }
        }

        public Double PotonganPersen
        {
            get { return b_PotonganPersen; }
            set { b_PotonganPersen = value; }
        }

        public Double PPnRp
        {
            get { return b_PPnRp; }
            set { b_PPnRp = value; }
        }

        public Double PPnPersen
        {
            get { return b_PPnPersen; }
            set { b_PPnPersen = value; }
        }

        /// <summary>
        /// BiayaLain is stored as given and is not added into any total here.
        /// </summary>
        public Double BiayaLain
        {
            get { return b_BiayaLain; }
            set { b_BiayaLain = value; }
        }

        /// <summary>
        /// TotalHarga is only what a caller wrote: with SubTotal 200000 and BiayaLain 5000 it still
        /// reads 0 until assigned.
        /// </summary>
        public Double TotalHarga
        {
            get { return b_TotalHarga; }
            set { b_TotalHarga = value; }
        }

        /// <summary>
        /// The setter keeps the given list reference, so later changes to that list show through
        /// this getter.
        /// </summary>
        public List<PenjualanDTEmas> ItemJual
        {
            get { return b_ItemJual; }
            set { b_ItemJual = value; }
        }

    }
}

/*
 * Header of a return held as plain get/set properties over private b_ fields, with its lines in
 * ListDetail. The class computes nothing, so SubTotal, discounts, tax, Biayalain and TotalHarga
 * must be kept consistent by whoever fills it.
 */
using System;
using System.Collections.Generic;

namespace CymeNo.Helper.Model
{
    public class ReturPJNota
    {
        /// <summary>
        /// KodeTransaksi is a plain string; the codes in KodeTransaksiHelper are strings of that
        /// kind, but nothing here restricts the value.
        /// </summary>
        private String b_KodeCabang;
        private String b_KodeGudang;
        private String b_KodePelanggan;
        private String b_KodeSales;
        private String b_KodeTransaksi;
        private double b_SubTotal;
        /// <summary>
        /// Each adjustment has an amount and a percentage field side by side, with no link between
        /// them kept by this class.
        /// </summary>
        private double b_PotonganRp;
        private double b_PotonganPersen;
        private double b_PPnRp;
        private double b_PPnPersen;
        private double b_Biayalain;
        private double b_TotalHarga;
        /// <summary>
        /// Kembali and UangMuka are stored amounts, 0 until set.
        /// </summary>
        private double b_Kembali;
        private double b_UangMuka;
        private String b_StatusPenjualan;
        private String b_StatusBiaya;
        private String b_Keterangan;
        /// <summary>
        /// Null until assigned, so callers must create the list before adding lines.
        /// </summary>
        private List<ReturPJNotaDetail> b_ListDetail;

        public String KodeCabang { get { return b_KodeCabang; } set { b_KodeCabang = value; } }
        public String KodeGudang { get { return b_KodeGudang; } set { b_KodeGudang = value; } }
        public String KodePelanggan { get { return b_KodePelanggan; } set { b_KodePelanggan = value; } }
        public String KodeSales { get { return b_KodeSales; } set { b_KodeSales = value; } }
        public String KodeTransaksi { get { return b_KodeTransaksi; } set { b_KodeTransaksi = value; } }
        public double SubTotal { get { return b_SubTotal; } set { b_SubTotal = value; } }
        public double PotonganRp { get { return b_PotonganRp; } set { b_PotonganRp = value; } }
        public double PotonganPersen { get { return b_PotonganPersen; } set { b_PotonganPersen = value; } }
        public double PPnRp { get { return b_PPnRp; } set { b_PPnRp = value; } }
        public double PPnPersen { get { return b_PPnPersen; } set { b_PPnPersen = value; } }
        public double Biayalain { get { return b_Biayalain; } set { b_Biayalain = value; } }
        public double TotalHarga { get { return b_TotalHarga; } set { b_TotalHarga = value; } }
        public double Kembali { get { return b_Kembali; } set { b_Kembali = value; } }
        public double UangMuka { get { return b_UangMuka; } set { b_UangMuka = value; } }
        public String StatusPenjualan { get { return b_StatusPenjualan; } set { b_StatusPenjualan = value; } }
        public String StatusBiaya { get { return b_StatusBiaya; } set { b_StatusBiaya = value; } }
        public String Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        /// <summary>
        /// The setter stores the given list reference, so changes made through either reference
        /// show in both.
        /// </summary>
        public List<ReturPJNotaDetail> ListDetail { get { return b_ListDetail; } set { b_ListDetail = value; } }

    }
}

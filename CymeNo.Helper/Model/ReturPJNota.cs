/*
 * Header record that holds codes, money values, status text and a list of ReturPJNotaDetail lines.
 * Every property only reads and writes its backing field. SubTotal, TotalHarga, Kembali and the
 * other doubles are not computed from ListDetail or from each other, so whoever fills the record
 * must keep them consistent.
 */
using System.Collections.Generic;

namespace CymeNo.Helper.Model
{
    public class ReturPJNota
    {
        /// <summary>
        /// Does not create ListDetail, so it stays null until a list is assigned, and adding to it
        /// before then throws NullReferenceException.
        /// </summary>
        public ReturPJNota()
        {
        }

        #region - Property -

        string b_KodeCabang, b_KodeGudang, b_KodePelanggan, b_KodeSales, b_KodeTransaksi;
        /// <summary>
        /// The Potongan and PPn values come in Rp and Persen pairs with no link between them, so
        /// setting one does not update the other.
        /// </summary>
        double b_SubTotal, b_PotonganRp, b_PotonganPersen, b_PPnRp, b_PPnPersen, b_Biayalain, b_TotalHarga, b_Kembali, b_UangMuka;
        /// <summary>
        /// These are free text, and no allowed values are checked here.
        /// </summary>
        string b_StatusPenjualan, b_StatusBiaya, b_Keterangan;
        List<ReturPJNotaDetail> b_ListDetail;

        public string KodeCabang
        {
            get { return b_KodeCabang; }
            set { b_KodeCabang = value; }
        }

        public string KodeGudang
        {
            get { return b_KodeGudang; }
            set { b_KodeGudang = value; }
        }

        public string KodePelanggan
        {
            get { return b_KodePelanggan; }
            set { b_KodePelanggan = value; }
        }

        public string KodeSales
        {
            get { return b_KodeSales; }
            set { b_KodeSales = value; }
        }

        public string KodeTransaksi
        {
            get { return b_KodeTransaksi; }
            set { b_KodeTransaksi = value; }
        }

        public double SubTotal
        {
            get { return b_SubTotal; }
            set { b_SubTotal = value; }
        }

        public double PotonganRp
        {
            get { return b_PotonganRp; }
            set { b_PotonganRp = value; }
        }

        public double PotonganPersen
        {
            get { return b_PotonganPersen; }
            set { b_PotonganPersen = value; }
        }

        public double PPnRp
        {
            get { return b_PPnRp; }
            set { b_PPnRp = value; }
        }

        public double PPnPersen
        {
            get { return b_PPnPersen; }
            set { b_PPnPersen = value; }
        }

        public double Biayalain
        {
            get { return b_Biayalain; }
            set { b_Biayalain = value; }
        }

        public double TotalHarga
        {
            get { return b_TotalHarga; }
            set { b_TotalHarga = value; }
        }

        public double Kembali
        {
            get { return b_Kembali; }
            set { b_Kembali = value; }
        }

        public double UangMuka
        {
            get { return b_UangMuka; }
            set { b_UangMuka = value; }
        }

        public string StatusPenjualan
        {
            get { return b_StatusPenjualan; }
            set { b_StatusPenjualan = value; }
        }

        public string StatusBiaya
        {
            get { return b_StatusBiaya; }
            set { b_StatusBiaya = value; }
        }

        public string Keterangan
        {
            get { return b_Keterangan; }
            set { b_Keterangan = value; }
        }

        /// <summary>
        /// Stores the given list reference as is, so later changes the caller makes to that list
        /// show through this property.
        /// </summary>
        public List<ReturPJNotaDetail> ListDetail
        {
            get { return b_ListDetail; }
            set { b_ListDetail = value; }
        }

        #endregion
    }
}

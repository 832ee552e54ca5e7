/*
 * Full item record: names for its type, brand and unit, two purchase prices and three selling
 * prices, stock quantities, status flags, shelf, supplier, barcode, expiry and producer. Each
 * property only reads or writes its private backing field. Nothing here checks values, so negative
 * stock or an unset expiry is stored as it comes.
 */
using System;

namespace KasirCafe.Helper.Model
{
    public class BarangDT
    {
        private string b_Kode;
        private string b_Nama;
        private string b_NamaJenis;
        private string b_NamaMerk;
        private string b_NamaSatuan;
        /// <summary>
        /// There are two purchase price slots and three selling price slots, and nothing in this
        /// class links them or chooses one.
        /// </summary>
        private double b_HargaBeli1;
        private double b_HargaBeli2;
        private double b_HargaJual1;
        private double b_HargaJual2;
        private double b_HargaJual3;
        private string b_Rak;
        private string b_Supplier;
        /// <summary>
        /// Two status flags are strings while StatusAktif is an int, so the flags are not stored in
        /// one form.
        /// </summary>
        private string b_StatusOpenPrice;
        private string b_StatusStokMinus;
        private int b_StatusAktif;
        /// <summary>
        /// JmlOrder, Jumlah, JumlahAwal and JumlahMinimal are doubles, so fractional quantities can
        /// be stored.
        /// </summary>
        private double b_JmlOrder;
        private double b_Jumlah;
        private string b_KetSatuan;
        private double b_JumlahAwal;
        private double b_JumlahMinimal;
        private string b_Keterangan;
        private string b_Barcode;
        /// <summary>
        /// IDSatuan is a string here, while BarangCafe keeps its IDSatuan as an int.
        /// </summary>
        private string b_IDSatuan;
        /// <summary>
        /// Because Expired is a DateTime it can never be null; until it is set it holds
        /// DateTime.MinValue.
        /// </summary>
        private DateTime b_Expired;
        private string b_NamaProdusen;

        /// <summary>
        /// Every numeric field starts at 0 and every string field at null until it is assigned.
        /// </summary>
        public BarangDT() { }

        public string Kode { get { return b_Kode; } set { b_Kode = value; } }
        public string Nama { get { return b_Nama; } set { b_Nama = value; } }
        public string NamaJenis { get { return b_NamaJenis; } set { b_NamaJenis = value; } }
        public string NamaMerk { get { return b_NamaMerk; } set { b_NamaMerk = value; } }
        public string NamaSatuan { get { return b_NamaSatuan; } set { b_NamaSatuan = value; } }
        public double JmlOrder { get { return b_JmlOrder; } set { b_JmlOrder = value; } }
        public double Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }
        public string KetSatuan { get { return b_KetSatuan; } set { b_KetSatuan = value; } }
        public double JumlahAwal { get { return b_JumlahAwal; } set { b_JumlahAwal = value; } }
        public double JumlahMinimal { get { return b_JumlahMinimal; } set { b_JumlahMinimal = value; } }
        public double HargaBeli1 { get { return b_HargaBeli1; } set { b_HargaBeli1 = value; } }
        public double HargaBeli2 { get { return b_HargaBeli2; } set { b_HargaBeli2 = value; } }
        public double HargaJual1 { get { return b_HargaJual1; } set { b_HargaJual1 = value; } }
        public double HargaJual2 { get { return b_HargaJual2; } set { b_HargaJual2 = value; } }
        public double HargaJual3 { get { return b_HargaJual3; } set { b_HargaJual3 = value; } }
        public string Rak { get { return b_Rak; } set { b_Rak = value; } }
        public string Supplier { get { return b_Supplier; } set { b_Supplier = value; } }
        public string Keterangan { get { return b_Keterangan; } set { b_Keterangan = value; } }
        public string StatusOpenPrice { get { return b_StatusOpenPrice; } set { b_StatusOpenPrice = value; } }
        public string StatusStokMinus { get { return b_StatusStokMinus; } set { b_StatusStokMinus = value; } }
        public int StatusAktif { get { return b_StatusAktif; } set { b_StatusAktif = value; } }
        public string Barcode { get { return b_Barcode; } set { b_Barcode = value; } }
        public string IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
        public DateTime Expired { get { return b_Expired; } set { b_Expired = value; } }
        public string NamaProdusen { get { return b_NamaProdusen; } set { b_NamaProdusen = value; } }
    }
}

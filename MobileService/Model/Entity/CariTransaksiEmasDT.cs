/*
 * Holds one gold item lookup row: barcode, name, purity, weight, unit and unit id, shelf and
 * supplier as strings, with price and making cost as Doubles. Each property is a plain
 * pass-through.
 */
namespace MobileService.Model.Entity
{
    using System;

    public class CariTransaksiEmasDT
    {
        private string b_Barcode;
        private string b_NamaBarang;
        /// <summary>
        /// Kadar and Berat are strings, so they are kept exactly as written and no arithmetic is
        /// done on them here.
        /// </summary>
        private string b_Kadar;
        private string b_Berat;
        private string b_Satuan;
        /// <summary>
        /// Harga and Ongkos are separate Doubles and no total of the two is formed here; with Harga
        /// 1000000 and Ongkos 50000, each property still returns only its own stored value.
        /// </summary>
        private Double b_Harga;
        private Double b_Ongkos;
        /// <summary>
        /// IDSatuan and Satuan are independent strings; setting one does not change the other.
        /// </summary>
        private string b_IDSatuan;
        private string b_Rak;
        private string b_Supplier;

        public CariTransaksiEmasDT()
        {
        }

        public string Barcode
        {
            get { return b_Barcode; }
            set { b_Barcode = value; }
        }

        public string NamaBarang
        {
            get { return b_NamaBarang; }
            set { b_NamaBarang = value; }
        }

        public string Kadar
        {
            get { return b_Kadar; }
            set { b_Kadar= value; }
        }

        public string Berat
        {
            get { return b_Berat; }
            set { b_Berat = value; }
        }

        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }

        public Double Harga
        {
            get { return b_Harga; }
            set { b_Harga = value; }
        }

        public Double Ongkos
        {
            get { return b_Ongkos; }
            set { b_Ongkos = value; }
        }

        public string IDSatuan
        {
            get { return b_IDSatuan; }
            set { b_IDSatuan = value; }
        }
        
        public string Rak
        {
            get { return b_Rak; }
            set { b_Rak = value; }
        }

        public string Supplier
        {
            get { return b_Supplier; }
            set { b_Supplier = value; }
        }
    }
}

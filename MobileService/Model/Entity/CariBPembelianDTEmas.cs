/*
 * Dapper.Contrib-mapped row for table CariBPembelianDTEmas. Every property just stores and returns
 * its b_ field, and with no Id property or [Key], no key is inferred.
 */
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Entity
{
     [Table("CariBPembelianDTEmas")]
    public class CariBPembelianDTEmas
    {

        /// <summary>
        /// Kadar and Berat are strings, not numbers, so sorting or summing them needs parsing;
        /// Satuan and IDSatuan are also held separately and not kept in step here.
        /// </summary>
        private string
            b_Kode,
            b_NamaBarang,
            b_Kadar,
            b_Berat,
            b_Satuan;

        /// <summary>
        /// Harga is the only double; an unset value reads 0.
        /// </summary>
        private double
            b_Harga;

        /// <summary>
        /// Barcode is text, so leading zeros are kept as given.
        /// </summary>
        private string
            b_IDSatuan,
            b_Rak,
            b_Supplier,
            b_Barcode;

        public string Kode
        {
            set { b_Kode = value; }
            get { return b_Kode; }
        }
        public string NamaBarang
        {
            set { b_NamaBarang = value; }
            get { return b_NamaBarang; }
        }
        public string Kadar
        {
            set { b_Kadar = value; }
            get { return b_Kadar; }
        }
        public string Berat
        {
            set { b_Berat = value; }
            get { return b_Berat; }
        }
        public string Satuan
        {
            set { b_Satuan = value; }
            get { return b_Satuan; }
        }
        public double Harga
        {
            set { b_Harga = value; }
            get { return b_Harga; }
        }
        public string IDSatuan
        {
            set { b_IDSatuan = value; }
            get { return b_IDSatuan; }
        }
        public string Rak
        {
            set { b_Rak = value; }
            get { return b_Rak; }
        }
        public string Supplier
        {
            set { b_Supplier = value; }
            get { return b_Supplier; }
        }
        public string Barcode
        {
            set { b_Barcode = value; }
            get { return b_Barcode; }
        }
    }
}

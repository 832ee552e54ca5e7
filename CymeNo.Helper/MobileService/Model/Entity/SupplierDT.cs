/*
 * Row holder for table SupplierDT via Dapper.Contrib; each property is a direct wrapper over its
 * b_ field with no checks.
 */
using Dapper.Contrib.Extensions;

namespace MobileService.Model.Entity
{
    [Table("SupplierDT")]
    public class SupplierDT
    {
        private int
            b_No;
        /// <summary>
        /// KodePos and Telp are strings, so leading zeros and punctuation survive unchanged.
        /// </summary>
        private string
            b_Kode,
            b_Nama,
            b_Alamat,
            b_NamaKota,
            b_KodePos,
            b_Telp,
            b_Keterangan;
        /// <summary>
        /// SaldoHutang is a stored double, not summed from any other data here; while unset it
        /// reads 0.
        /// </summary>
        private double
            b_SaldoHutang;

        /// <summary>
        /// No is the only int; with no property named Id and no [Key], Dapper.Contrib infers no
        /// key.
        /// </summary>
        public int No
        {
            set { b_No = value; }
            get { return b_No; }
        }
        public string Kode
        {
            set { b_Kode = value; }
            get { return b_Kode; }
        }
        public string Nama
        {
            set { b_Nama = value; }
            get { return b_Nama; }
        }
        public string Alamat
        {
            set { b_Alamat = value; }
            get { return b_Alamat; }
        }
        public string NamaKota
        {
            set { b_NamaKota = value; }
            get { return b_NamaKota; }
        }
        public string KodePos
        {
            set { b_KodePos = value; }
            get { return b_KodePos; }
        }
        public string Telp
        {
            set { b_Telp = value; }
            get { return b_Telp; }
        }
        public double SaldoHutang
        {
            set { b_SaldoHutang = value; }
            get { return b_SaldoHutang; }
        }
        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }

    }
}

/*
 * Dapper.Contrib-mapped row for table DTSPSaldoAwal in which every property is a bare wrapper over
 * a b_ field; fields without an access modifier are private by C# default.
 */
using System;
using Dapper.Contrib.Extensions;
namespace MobileService.Model.Entity
{
    [Table("DTSPSaldoAwal")]
    public class DTSPSaldoAwal
    {
        private int
            b_No;
        string
            b_IDSupplier,
            b_Nama,
            b_Alamat;
        /// <summary>
        /// SaldoAwal and SaldoAwalLama are separate values kept side by side; neither is updated
        /// from the other here.
        /// </summary>
        Double
            b_SaldoAwal;
        string
            b_Kode;
        Boolean
            b_StatusTransaksi;
        Double
            b_SaldoAwalLama;

        /// <summary>
        /// None of the properties is named Id or carries [Key], so Dapper.Contrib finds no key for
        /// this type.
        /// </summary>
        public int No {
            set { b_No = value; }
            get { return b_No; }
        }
        public string IDSupplier {
            set { b_IDSupplier = value; }
            get { return b_IDSupplier; }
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
        public double SaldoAwal
        {
            set { b_SaldoAwal = value; }
            get { return b_SaldoAwal; }
        }
        public string Kode
        {
            set { b_Kode = value; }
            get { return b_Kode; }
        }
        public Boolean StatusTransaksi
        {
            set { b_StatusTransaksi = value; }
            get { return b_StatusTransaksi; }
        }
        public double SaldoAwalLama
        {
            set { b_SaldoAwalLama = value; }
            get { return b_SaldoAwalLama; }
        }
    }




}

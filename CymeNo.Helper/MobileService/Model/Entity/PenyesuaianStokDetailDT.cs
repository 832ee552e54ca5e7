/*
 * Row holder whose [Table] attribute points Dapper.Contrib at PenyesuaianStokDT, so the class name
 * itself is not what generated SQL uses. Each property is a plain pass-through to its b_ field
 * with no logic.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("PenyesuaianStokDT")]
    public class PenyesuaianStokDetailDT
    {
        private int
            b_No;
        private DateTime
            b_Tanggal;
        private string
            b_Nomor,
            b_NoBukti,
            b_Nama;
        /// <summary>
        /// TotalHpp is not derived from Jumlah and Hpp here; whatever value is set is what is kept.
        /// </summary>
        private double
            b_Jumlah,
            b_Hpp,
            b_TotalHpp;
        /// <summary>
        /// JenisPenyesuaian, Gudang and User are free strings; no set of allowed values is
        /// enforced.
        /// </summary>
        private string
            b_NamaSatuan,
            b_JenisPenyesuaian,
            b_Gudang,
            b_Catatan,
            b_User;
        /// <summary>
        /// No property is named Id or marked [Key], so Dapper.Contrib infers no key.
        /// </summary>
        public int No
        {
            set { b_No = value; }
            get { return b_No; }
        }
        /// <summary>
        /// An unset Tanggal stays DateTime.MinValue; unset doubles stay 0 and unset strings stay
        /// null.
        /// </summary>
        public DateTime Tanggal
        {
            set { b_Tanggal = value; }
            get { return b_Tanggal; }
        }
        public string Nomor
        {
            set { b_Nomor = value; }
            get { return b_Nomor; }
        }
        public string NoBukti
        {
            set { b_NoBukti = value; }
            get { return b_NoBukti; }
        }
        public string Nama
        {
            set { b_Nama = value; }
            get { return b_Nama; }
        }
        public double Jumlah
        {
            set { b_Jumlah = value; }
            get { return b_Jumlah; }
        }
        /// <summary>
        /// NamaSatuan is held as separate text beside Jumlah; the double itself carries no unit.
        /// </summary>
        public string NamaSatuan
        {
            set { b_NamaSatuan = value; }
            get { return b_NamaSatuan; }
        }
        public double Hpp
        {
            set { b_Hpp = value; }
            get { return b_Hpp; }
        }
        public double TotalHpp
        {
            set { b_TotalHpp = value; }
            get { return b_TotalHpp; }
        }
        public string JenisPenyesuaian
        {
            set { b_JenisPenyesuaian = value; }
            get { return b_JenisPenyesuaian; }
        }
        public string Gudang
        {
            set { b_Gudang = value; }
            get { return b_Gudang; }
        }
        public string Catatan
        {
            set { b_Catatan = value; }
            get { return b_Catatan; }
        }
        public string User
        {
            set { b_User = value; }
            get { return b_User; }
        }
    }
}

/*
 * Row holder for table TransaksiOrderPembelianDT via Dapper.Contrib, with each property a direct
 * wrapper over its b_ field.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("TransaksiOrderPembelianDT")]
    public class TransaksiOrderPembelianDT
    {

        private int b_No;
        private DateTime b_Tanggal;
        /// <summary>
        /// Selesai is a string, not a bool, so any text including null is accepted.
        /// </summary>
        private string
            b_Nomor,
            b_NoBukti,
            b_Supplier,
            b_Selesai;
        /// <summary>
        /// Total and Bayar are independent doubles stored as set; neither is computed from the
        /// other.
        /// </summary>
        private double
            b_Total,
            b_Bayar;
        private string
            b_Keterangan,
            b_KodeUser;

        /// <summary>
        /// No property is named Id or marked [Key], so Dapper.Contrib infers no key.
        /// </summary>
        public int No
        {
            set { b_No = value; }
            get { return b_No; }
        }

        /// <summary>
        /// Tanggal is the only DateTime and reads DateTime.MinValue until set.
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

        /// <summary>
        /// Supplier holds text, not a Supplier object, so no lookup happens on assignment.
        /// </summary>
        public string Supplier
        {
            set { b_Supplier= value; }
            get { return b_Supplier; }
        }

        public string Selesai
        {
            set { b_Selesai = value; }
            get { return b_Selesai; }
        }

        public double Total
        {
            set { b_Total = value; }
            get { return b_Total; }
        }

        public double Bayar
        {
            set { b_Bayar = value; }
            get { return b_Bayar; }
        }

        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }

        public string KodeUser
        {
            set { b_KodeUser = value; }
            get { return b_KodeUser; }
        }

    }
}

/*
 * Row holder mapped by Dapper.Contrib to the table BukuBesarDT; each public property only reads or
 * writes its private b_ field, with no checks or derived values.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("BukuBesarDT")]
    public class BukuBesarDT
    {
        private int
            b_No;

        private DateTime
           b_Tanggal;
       
        private string
            b_NomorJurnal,
            b_Keterangan;

        /// <summary>
        /// Saldo is stored as set and is not computed from Debet and Kredit; unset doubles stay 0
        /// and an unset Tanggal stays DateTime.MinValue.
        /// </summary>
        private double
            b_Debet,
            b_Kredit,
            b_Saldo;

        /// <summary>
        /// No property is named Id or marked [Key], so Dapper.Contrib infers no key from No.
        /// </summary>
        public int No
        {
            set { b_No = value; }
            get { return b_No; }
        }

        public DateTime Tanggal
        {
            set { b_Tanggal = value; }
            get { return b_Tanggal; }
        }

        public string NomorJurnal
        {
            set { b_NomorJurnal = value; }
            get { return b_NomorJurnal; }
        }

        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }

        public double Debet
        {
            set { b_Debet = value; }
            get { return b_Debet; }
        }

        public double Kredit
        {
            set { b_Kredit = value; }
            get { return b_Kredit; }
        }

        public double Saldo
        {
            set { b_Saldo = value; }
            get { return b_Saldo; }
        }
    }
}

/*
 * Dapper.Contrib-mapped row for table DTSaldoAwalSupplier; the five properties just pass values to
 * and from their b_ fields, which default to null strings and 0.
 */
using System;
using Dapper.Contrib.Extensions;
namespace MobileService.Model.Entity
{
    [Table("DTSaldoAwalSupplier")]
    public class DTSaldoAwalSupplier
    {
        private int
            b_No;
        string
            b_KodeUser,
            b_KodeCabang,
            b_Kode;
        Double
            b_SaldoAwal;

        /// <summary>
        /// No is a plain int without [Key], and no property is named Id, so Dapper.Contrib infers
        /// no key.
        /// </summary>
        public int No
        {
            set { b_No = value; }
            get { return b_No; }
        }
        public string KodeUser
        {
            set { b_KodeUser = value; }
            get { return b_KodeUser; }
        }
        public string KodeCabang
        {
            set { b_KodeCabang = value; }
            get { return b_KodeCabang; }
        }
        public string Kode
        {
            set { b_Kode = value; }
            get { return b_Kode; }
        }
        public double SaldoAwal
        {
            set { b_SaldoAwal = value; }
            get { return b_SaldoAwal; }
        }
    } 
}

/*
 * Dapper.Contrib-mapped row for table MutasiStokDT; each property simply stores and returns its b_
 * field, so values arrive and leave exactly as set, with no validation.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("MutasiStokDT")]
    public class MutasiStokDT
    {
        private int
            b_No;
        private DateTime
            b_Tanggal;
        /// <summary>
        /// GudangAsal/GudangTujuan and UserAsal/UserTujuan are independent strings; nothing here
        /// requires the pairs to differ or to be filled.
        /// </summary>
        private string
            b_Nomor,
            b_NoBukti,
            b_GudangAsal,
            b_GudangTujuan,
            b_UserAsal,
            b_UserTujuan,
            b_Keterangan;
        /// <summary>
        /// BiayaKirim is the only double; a row read without that column leaves it at 0.
        /// </summary>
        private double
            b_BiayaKirim;

        /// <summary>
        /// No property is named Id or marked [Key], so Dapper.Contrib has no key for this type.
        /// </summary>
        public int No
        {
            set { b_No = value; }
            get { return b_No; }
        }
        /// <summary>
        /// Tanggal is a DateTime, so an unset value is DateTime.MinValue rather than null.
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
        public string GudangAsal
        {
            set { b_GudangAsal = value; }
            get { return b_GudangAsal; }
        }
        public string GudangTujuan
        {
            set { b_GudangTujuan = value; }
            get { return b_GudangTujuan; }
        }
        public string UserAsal
        {
            set { b_UserAsal = value; }
            get { return b_UserAsal; }
        }
        public string UserTujuan
        {
            set { b_UserTujuan = value; }
            get { return b_UserTujuan; }
        }
        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }
        public double BiayaKirim
        {
            set { b_BiayaKirim = value; }
            get { return b_BiayaKirim; }
        }   

    }
}

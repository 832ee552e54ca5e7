/*
 * Input row for table SupplierInput through Dapper.Contrib. It gathers codes, address, bank, NPWP
 * and PKP fields, a photo stream and three int status fields. Every property is a direct
 * pass-through to its private b_ field, so nothing is validated, trimmed or derived on assignment.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("SupplierInput")]
    public class SupplierInput
    {

        private int
            b_No;
        /// <summary>
        /// NamaKota and Kota_ are two separate strings; setting one leaves the other unchanged.
        /// </summary>
        private string
            b_Kode,
            b_KodeCabang,
            b_KodeUser,
            b_NamaKota,
            b_Nama,
            b_Alamat,
            b_Kota_,
            b_KodePos,
            b_Telp,
            b_NoRek,
            b_Bank,
            b_NPWP,
            b_PKP;
        /// <summary>
        /// TglPKP is a DateTime while PKP is a string; an unset TglPKP is DateTime.MinValue, not
        /// null, so an absent date shows up as that value.
        /// </summary>
        private DateTime
            b_TglPKP;
        private double
            b_SaldoHutang;
        /// <summary>
        /// Foto holds a MemoryStream reference, not a copy. The setter keeps the caller's stream
        /// object, so reads or writes through either reference move the same Position.
        /// </summary>
        private System.IO.MemoryStream
            b_Foto;
        private string
            b_Keterangan;
        /// <summary>
        /// Status, StatusUbah and Perintah are plain ints defaulting to 0; this class gives no
        /// meaning to any particular value.
        /// </summary>
        private int
            b_Status,
            b_StatusUbah,
            b_Perintah;
        /// <summary>
        /// No property is named Id or marked [Key], so Dapper.Contrib infers no key for this type.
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

        public string KodeCabang
        {
            set { b_KodeCabang = value; }
            get { return b_KodeCabang; }
        }

        public string KodeUser
        {
            set { b_KodeUser = value; }
            get { return b_KodeUser; }
        }

        public string NamaKota
        {
            set { b_NamaKota = value; }
            get { return b_NamaKota; }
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

        public string Kota_
        {
            set { b_Kota_ = value; }
            get { return b_Kota_; }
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

        public string NoRek
        {
            set { b_NoRek = value; }
            get { return b_NoRek; }
        }

        public string Bank
        {
            set { b_Bank = value; }
            get { return b_Bank; }
        }

        public string NPWP
        {
            set { b_NPWP = value; }
            get { return b_NPWP; }
        }


        public string PKP
        {
            set { b_PKP = value; }
            get { return b_PKP; }
        }

        public DateTime TglPKP
        {
            set { b_TglPKP = value; }
            get { return b_TglPKP; }
        }

        public double SaldoHutang
        {
            set { b_SaldoHutang = value; }
            get { return b_SaldoHutang; }
        }

        /// <summary>
        /// The getter returns that same stream without rewinding it; a reader starting mid-stream
        /// sees only the bytes after Position.
        /// </summary>
        public System.IO.MemoryStream Foto
        {
            set { b_Foto = value; }
            get { return b_Foto; }
        }

        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }

        public int Status
        {
            set { b_Status = value; }
            get { return b_Status; }
        }

        public int StatusUbah
        {
            set { b_StatusUbah = value; }
            get { return b_StatusUbah; }
        }

        public int Perintah
        {
            set { b_Perintah = value; }
            get { return b_Perintah; }
        }
    }
}

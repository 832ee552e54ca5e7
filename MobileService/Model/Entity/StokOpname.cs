/*
 * Row holder mapped by Dapper.Contrib to table StokOpname; all sixteen properties are plain
 * wrappers over b_ fields, and every one except Tanggal is a string.
 */
using Dapper.Contrib.Extensions;
using System;

namespace MobileService.Model.Entity
{
    [Table("StokOpname")]
    public class StokOpname
    {
        /// <summary>
        /// This type has no No field and no Id or [Key] property, so Dapper.Contrib infers no key.
        /// </summary>
        private string
            b_KodeCabang,
            b_KodeGudang,
            b_KodeUser,
            b_NoBukti;

        private DateTime
            b_Tanggal;

        /// <summary>
        /// JumlahTercatat, JumlahFisik and JumlahSelisih are strings; JumlahSelisih is stored as
        /// given, not computed from the other two, so any arithmetic needs parsing first.
        /// </summary>
        private string
            b_Keterangan,
            b_KodeBarang,
            b_IDSatuan,
            b_JumlahTercatat,
            b_JumlahFisik,
            b_JumlahSelisih,
            b_Catatan,
            b_AkunPenyesuaian,
            b_ItemStok,
            b_StsPenyesuaian,
            b_StsTransaksi;


        public string KodeCabang
        {
            set { b_KodeCabang = value; }
            get { return b_KodeCabang; }
        }

        public string KodeGudang
        {
            set { b_KodeGudang = value; }
            get { return b_KodeGudang; }
        }
        public string KodeUser
        {
            set { b_KodeUser = value; }
            get { return b_KodeUser; }
        }

        public string NoBukti
        {
            set { b_NoBukti = value; }
            get { return b_NoBukti; }
        }

        /// <summary>
        /// An unset Tanggal is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Tanggal
        {
            set { b_Tanggal = value; }
            get { return b_Tanggal; }
        }

        public string Keterangan
        {
            set { b_Keterangan = value; }
            get { return b_Keterangan; }
        }

        public string KodeBarang
        {
            set { b_KodeBarang = value; }
            get { return b_KodeBarang; }
        }

        public string IDSatuan
        {
            set { b_IDSatuan = value; }
            get { return b_IDSatuan; }
        }

        public string JumlahTercatat
        {
            set { b_JumlahTercatat = value; }
            get { return b_JumlahTercatat; }
        }

        public string JumlahFisik
        {
            set { b_JumlahFisik = value; }
            get { return b_JumlahFisik; }
        }

        public string JumlahSelisih
        {
            set { b_JumlahSelisih = value; }
            get { return b_JumlahSelisih; }
        }

        public string Catatan
        {
            set { b_Catatan = value; }
            get { return b_Catatan; }
        }

        /// <summary>
        /// AkunPenyesuaian and ItemStok are plain strings; nothing links them to other tables in
        /// this class.
        /// </summary>
        public string AkunPenyesuaian
        {
            set { b_AkunPenyesuaian = value; }
            get { return b_AkunPenyesuaian; }
        }

        public string ItemStok
        {
            set { b_ItemStok = value; }
            get { return b_ItemStok; }
        }

        /// <summary>
        /// StsPenyesuaian and StsTransaksi hold status text; no allowed values are enforced, so any
        /// string, including null, passes through.
        /// </summary>
        public string StsPenyesuaian
        {
            set { b_StsPenyesuaian = value; }
            get { return b_StsPenyesuaian; }
        }

        public string StsTransaksi
        {
            set { b_StsTransaksi= value; }
            get { return b_StsTransaksi; }
        }




    }
}

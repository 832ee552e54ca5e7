/*
 * Holds one line of a return as mutable values with no logic: each public property just reads or
 * writes its private b_ field. Nothing checks or derives values, so totals such as JumlahHarga
 * stay as the caller sets them.
 */
using System;

namespace CymeNo.Helper.Model
{
    public class ReturDT
    {
        /// <summary>
        /// Unset fields keep defaults: strings null, numbers 0, CBRetur false, and Tanggal
        /// 0001-01-01.
        /// </summary>
        private int b_No;
        private String b_Nomor;
        private String b_NoBukti;
        private DateTime b_Tanggal;
        private String b_Kode;
        private String b_NamaBarang;
        private String b_KodePegawai;
        /// <summary>
        /// JumlahBeliJual, JumlahRetur and Jumlah are strings, so callers must parse them before
        /// any arithmetic, while prices, discounts and tax below are doubles.
        /// </summary>
        private String b_JumlahBeliJual;
        private bool b_CBRetur;
        private String b_JumlahRetur;
        private String b_Jumlah;
        private String b_Satuan;
        private double b_HargaJual;
        private double b_DiskonPersen;
        private double b_DiskonTotal;
        private double b_DiskonItem;
        private double b_PajakRp;
        private double b_PajakPersen;
        private double b_JumlahHarga;
        /// <summary>
        /// IDSatuan and Satuan are separate values; this class does nothing to keep them in step.
        /// </summary>
        private String b_IDSatuan;
        private String b_Serial;

        /// <summary>
        /// Each property exposes the field of the same name minus the b_ prefix; renaming a
        /// property changes the name any reflection-based binding sees.
        /// </summary>
        public int No { get { return b_No; } set { b_No = value; } }
        public String Nomor { get { return b_Nomor; } set { b_Nomor = value; } }
        public String NoBukti { get { return b_NoBukti; } set { b_NoBukti = value; } }
        public DateTime Tanggal { get { return b_Tanggal; } set { b_Tanggal = value; } }
        public String Kode { get { return b_Kode; } set { b_Kode = value; } }
        public String NamaBarang { get { return b_NamaBarang; } set { b_NamaBarang = value; } }
        public String KodePegawai { get { return b_KodePegawai; } set { b_KodePegawai = value; } }
        public String JumlahBeliJual { get { return b_JumlahBeliJual; } set { b_JumlahBeliJual = value; } }
        public bool CBRetur { get { return b_CBRetur; } set { b_CBRetur = value; } }
        public String JumlahRetur { get { return b_JumlahRetur; } set { b_JumlahRetur = value; } }
        public String Jumlah { get { return b_Jumlah; } set { b_Jumlah = value; } }
        public String Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public double HargaJual { get { return b_HargaJual; } set { b_HargaJual = value; } }
        public double DiskonPersen { get { return b_DiskonPersen; } set { b_DiskonPersen = value; } }
        public double DiskonTotal { get { return b_DiskonTotal; } set { b_DiskonTotal = value; } }
        public double DiskonItem { get { return b_DiskonItem; } set { b_DiskonItem = value; } }
        public double PajakRp { get { return b_PajakRp; } set { b_PajakRp = value; } }
        public double PajakPersen { get { return b_PajakPersen; } set { b_PajakPersen = value; } }
        public double JumlahHarga { get { return b_JumlahHarga; } set { b_JumlahHarga = value; } }
        public String IDSatuan { get { return b_IDSatuan; } set { b_IDSatuan = value; } }
        public String Serial { get { return b_Serial; } set { b_Serial = value; } }

    }
}

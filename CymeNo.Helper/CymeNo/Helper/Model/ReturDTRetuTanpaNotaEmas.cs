/*
 * Plain record of get/set properties over private b_ fields: No is an int and every other value,
 * Berat and HargaBeli included, is text that callers parse themselves.
 */
using System;

namespace CymeNo.Helper.Model
{
    public class ReturDTRetuTanpaNotaEmas
    {
        private int b_No;
        private String b_Nama;
        private String b_Kadar;
        private String b_Berat;
        private String b_Satuan;
        private String b_HargaBeli;
        private String b_Supplier;
        private String b_Kode;
        /// <summary>
        /// Spelled IdSatuan here but IDSatuan in ReturDT and ReturDTEmas, so name-based copying
        /// between them misses this field.
        /// </summary>
        private String b_IdSatuan;

        public int No { get { return b_No; } set { b_No = value; } }
        public String Nama { get { return b_Nama; } set { b_Nama = value; } }
        public String Kadar { get { return b_Kadar; } set { b_Kadar = value; } }
        public String Berat { get { return b_Berat; } set { b_Berat = value; } }
        public String Satuan { get { return b_Satuan; } set { b_Satuan = value; } }
        public String HargaBeli { get { return b_HargaBeli; } set { b_HargaBeli = value; } }
        public String Supplier { get { return b_Supplier; } set { b_Supplier = value; } }
        public String Kode { get { return b_Kode; } set { b_Kode = value; } }
        public String IdSatuan { get { return b_IdSatuan; } set { b_IdSatuan = value; } }


    }
}

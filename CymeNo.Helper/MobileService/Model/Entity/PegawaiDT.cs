/*
 * Holds one row of mixed values: an int No, a DateTime TglLahir, a Double GajiPokok and eight
 * strings, each in a private field behind a pass-through property. Nothing is computed or checked.
 * An unset object has No and GajiPokok at 0, TglLahir equal to DateTime.MinValue and every string
 * null.
 */
using System;

namespace MobileService.Model.Entity
{
    public class PegawaiDT
    {
        /// <summary>
        /// No is stored as given; nothing here assigns it or keeps it unique.
        /// </summary>
        int b_No;
        string b_Kode;
        string b_Nama;
        /// <summary>
        /// A value type that defaults to DateTime.MinValue, so an unset value can't be told apart
        /// from an explicit DateTime.MinValue.
        /// </summary>
        DateTime b_TglLahir;
        string b_JenisKelamin;
        string b_Alamat;
        string b_Telp;
        /// <summary>
        /// Jabatan is a string here, whereas JabatanCB carries an int ID and a Nama; nothing in
        /// this class links the two.
        /// </summary>
        string b_Jabatan;
        /// <summary>
        /// Double, so amounts carry binary floating-point rounding, and sums of many values can
        /// drift by small fractions.
        /// </summary>
        Double b_GajiPokok;
        string b_Keterangan;
        string b_StatusDisable;

        public PegawaiDT()
        { 
        
        }


        public int No
        {
            get
            {
                return b_No;
            }
            set
            {
                b_No = value;
            }
        }
        public string Kode
        {
            get
            {
                return b_Kode;
            }
            set
            {
                b_Kode = value;
            }
        }
        public string Nama
        {
            get
            {
                return b_Nama;
            }
            set
            {
                b_Nama = value;
            }
        }
        public DateTime TglLahir
        {
            get
            {
                return b_TglLahir;
            }
            set
            {
                b_TglLahir = value;
            }
        }
        public string JenisKelamin
        {
            get
            {
                return b_JenisKelamin;
            }
            set
            {
                b_JenisKelamin = value;
            }
        }
        public string Alamat
        {
            get
            {
                return b_Alamat;
            }
            set
            {
                b_Alamat = value;
            }
        }
        public string Telp
        {
            get
            {
                return b_Telp;
            }
            set
            {
                b_Telp = value;
            }
        }
        public string Jabatan
        {
            get
            {
                return b_Jabatan;
            }
            set
            {
                b_Jabatan = value;
            }
        }
        public Double GajiPokok
        {
            get
            {
                return b_GajiPokok;
            }
            set
            {
                b_GajiPokok = value;
            }
        }
        public string Keterangan
        {
            get
            {
                return b_Keterangan;
            }
            set
            {
                b_Keterangan = value;
            }
        }
        public string StatusDisable
        {
            get
            {
                return b_StatusDisable;
            }
            set
            {
                b_StatusDisable = value;
            }
        }


    }
}

/*
 * Holds one salesperson row in display form: an int row number and nine strings for code, name,
 * birth date, address, city, phone, position, base salary and note. Each property is a plain
 * pass-through.
 */
using System;

namespace MobileService.Model.Entity
{
    public class SalesDT
    {
        private int b_No;
        private String b_Kode;
        private String b_Nama;
        /// <summary>
        /// TglLahir is a String here, so no date parsing or formatting happens in this class.
        /// </summary>
        private String b_TglLahir;
        private String b_Alamat;
        /// <summary>
        /// Backs the NamaKota property, so that property's getter and setter read and write this
        /// field.
        /// </summary>
        private String b_Kota;
        private String b_Telp;
        private String b_Jabatan;
        /// <summary>
        /// GajiPokok is kept as text, not as a number.
        /// </summary>
        private String b_GajiPokok;
        private String b_Keterangan;

        public SalesDT()
        {
        }

        /// <summary>
        /// No is the only non-string member and reads 0 until set.
        /// </summary>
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

        public String Kode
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

        public String Nama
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

        public String TglLahir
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

        public String Alamat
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

        /// <summary>
        /// Reads and writes b_Kota; no field named b_NamaKota exists in this class.
        /// </summary>
        public String NamaKota
        {
            get
            {
                return b_Kota;
            }
            set
            {
                b_Kota = value;
            }
        }

        public String Telp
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

        public String Jabatan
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

        public String GajiPokok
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

        public String Keterangan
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
    }
}

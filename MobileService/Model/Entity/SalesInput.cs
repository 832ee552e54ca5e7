/*
 * Holds the input values for one salesperson record: identity and contact text, bank and tax data,
 * education, base salary, three dates, a photo stream, commission settings, an active flag and an
 * int Perintah. Every property is a bare get and set over its field, with no validation, so values
 * are stored as given. Until assigned, strings and Foto are null, numbers are 0 and dates are
 * DateTime.MinValue.
 */
using System;
using System.IO;

namespace MobileService.Model.Entity
{
    public class SalesInput
    {
        private int b_No;
        private String b_Kode;
        /// <summary>
        /// Kota_ and NamaKota are independent strings; changing one does not touch the other.
        /// </summary>
        private String b_Kota_;
        private String b_NamaKota;
        private String b_Nama;
        /// <summary>
        /// TglLahir, TglMasuk and TglKeluar are each DateTime.MinValue until set, and no order
        /// among them is checked, so TglKeluar may come before TglMasuk.
        /// </summary>
        private DateTime b_TglLahir;
        /// <summary>
        /// JenisKelamin is a free string, not limited to any fixed set here.
        /// </summary>
        private String b_JenisKelamin;
        private String b_Alamat;
        private String b_Telp;
        private String b_NoRek;
        private String b_Bank;
        private String b_NPWP;
        private String b_Pendidikan;
        /// <summary>
        /// GajiPokok is a Double here, while SalesDT keeps the same name as a string.
        /// </summary>
        private Double b_GajiPokok;
        private DateTime b_TglMasuk;
        private DateTime b_TglKeluar;
        /// <summary>
        /// The setter stores the stream reference without copying, rewinding or disposing it;
        /// reading starts from the caller's current Position, and disposing it elsewhere leaves
        /// this property pointing at a closed stream.
        /// </summary>
        private MemoryStream b_Foto;
        private String b_Keterangan;
        /// <summary>
        /// KomisiPersen and KomisiRP are stored independently: setting KomisiPersen to 5 does not
        /// put any amount into KomisiRP.
        /// </summary>
        private Double b_KomisiPersen;
        private Double b_KomisiRP;
        /// <summary>
        /// StatusKomisi is an int and JenisKomisi a string, neither checked against the commission
        /// values.
        /// </summary>
        private int b_StatusKomisi;
        private String b_JenisKomisi;
        /// <summary>
        /// StatusAktif and Perintah read 0 until assigned, which cannot be told apart from an
        /// explicit 0.
        /// </summary>
        private int b_StatusAktif;
        private int b_Perintah;

        /// <summary>
        /// Sets nothing; every field keeps its language default until a setter runs.
        /// </summary>
        public SalesInput()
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

        public String Kota_
        {
            get
            {
                return b_Kota_;
            }
            set
            {
                b_Kota_ = value;
            }
        }

        public String NamaKota
        {
            get
            {
                return b_NamaKota;
            }
            set
            {
                b_NamaKota = value;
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

        public String JenisKelamin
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

        public String NoRek
        {
            get
            {
                return b_NoRek;
            }
            set
            {
                b_NoRek = value;
            }
        }

        public String Bank
        {
            get
            {
                return b_Bank;
            }
            set
            {
                b_Bank = value;
            }
        }

        public String NPWP
        {
            get
            {
                return b_NPWP;
            }
            set
            {
                b_NPWP = value;
            }
        }

        public String Pendidikan
        {
            get
            {
                return b_Pendidikan;
            }
            set
            {
                b_Pendidikan = value;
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

        public DateTime TglMasuk
        {
            get
            {
                return b_TglMasuk;
            }
            set
            {
                b_TglMasuk = value;
            }
        }

        public DateTime TglKeluar
        {
            get
            {
                return b_TglKeluar;
            }
            set
            {
                b_TglKeluar = value;
            }
        }

        public MemoryStream Foto
        {
            get
            {
                return b_Foto;
            }
            set
            {
                b_Foto = value;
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

        public Double KomisiPersen
        {
            get
            {
                return b_KomisiPersen;
            }
            set
            {
                b_KomisiPersen = value;
            }
        }

        public Double KomisiRP
        {
            get
            {
                return b_KomisiRP;
            }
            set
            {
                b_KomisiRP = value;
            }
        }

        public int StatusKomisi
        {
            get
            {
                return b_StatusKomisi;
            }
            set
            {
                b_StatusKomisi = value;
            }
        }

        public String JenisKomisi
        {
            get
            {
                return b_JenisKomisi;
            }
            set
            {
                b_JenisKomisi = value;
            }
        }

        public int StatusAktif
        {
            get
            {
                return b_StatusAktif;
            }
            set
            {
                b_StatusAktif = value;
            }
        }

        public int Perintah
        {
            get
            {
                return b_Perintah;
            }
            set
            {
                b_Perintah = value;
            }
        }
    }
}

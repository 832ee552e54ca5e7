/*
 * Holds one row of values: an int No, two DateTime fields JamMasuk and JamKeluar, three doubles
 * and ten strings, each behind a plain get/set property. Nothing is derived: JmlMenit, Tarif and
 * GajiAbsen are stored independently, so changing one never updates another, and JamKeluar is not
 * checked against JamMasuk. Unset DateTime values equal DateTime.MinValue, doubles are 0 and
 * strings null.
 */
using System;

namespace MobileService.Model.Entity
{
    public class AbsenDT
    {
        int b_No;
        string b_NamaPegawai;
        DateTime b_JamMasuk;
        DateTime b_JamKeluar;
        /// <summary>
        /// Double rather than int, so a fractional value such as 7.5 is kept as given; nothing here
        /// rounds it.
        /// </summary>
        double b_JmlMenit;
        double b_Tarif;
        double b_GajiAbsen;
        string b_Keterangan;
        string b_Id;
        string b_KodePegawai;
        string b_Status;
        string b_jarakArea;
        string b_IdShift;
        string b_NamaShift;
        string b_JamKerja;
        string b_Foto;
        public AbsenDT()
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
        public string NamaPegawai
        {
            get
            {
                return b_NamaPegawai;
            }
            set
            {
                b_NamaPegawai = value;
            }
        }
        public DateTime JamMasuk
        {
            get
            {
                return b_JamMasuk;
            }
            set
            {
                b_JamMasuk = value;
            }
        }
        public DateTime JamKeluar
        {
            get
            {
                return b_JamKeluar;
            }
            set
            {
                b_JamKeluar = value;
            }
        }
        public double JmlMenit
        {
            get
            {
                return b_JmlMenit;
            }
            set
            {
                b_JmlMenit = value;
            }
        }
        public double Tarif
        {
            get
            {
                return b_Tarif;
            }
            set
            {
                b_Tarif = value;
            }
        }
        public double GajiAbsen
        {
            get
            {
                return b_GajiAbsen;
            }
            set
            {
                b_GajiAbsen = value;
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
        /// <summary>
        /// The property is named ID while its field is b_Id. It is a string here but an int in
        /// AbsenTUHL.ID, so converting needs an int parse that fails on non-numeric text.
        /// </summary>
        public string ID
        {
            get
            {
                return b_Id;
            }
            set
            {
                b_Id = value;
            }
        }
        public string KodePegawai
        {
            get
            {
                return b_KodePegawai;
            }
            set
            {
                b_KodePegawai = value;
            }
        }
        /// <summary>
        /// A string here but an int in AbsenTUHL.Status.
        /// </summary>
        public string Status
        {
            get
            {
                return b_Status;
            }
            set
            {
                b_Status = value;
            }
        }
        /// <summary>
        /// Backed by b_jarakArea and kept as a string, so any numeric use needs parsing first.
        /// </summary>
        public string JarakArea
        {
            get
            {
                return b_jarakArea;
            }
            set
            {
                b_jarakArea = value;
            }
        }
        public string IdShift
        {
            get
            {
                return b_IdShift;
            }
            set
            {
                b_IdShift = value;
            }
        }
        public string NamaShift
        {
            get
            {
                return b_NamaShift;
            }
            set
            {
                b_NamaShift = value;
            }
        }
        /// <summary>
        /// A plain string, not the JamKerja struct of this namespace; turning it into the struct
        /// needs JamKerja.FromString, which throws InvalidCastException unless the text has exactly
        /// one '-'.
        /// </summary>
        public string JamKerja
        {
            get
            {
                return b_JamKerja;
            }
            set
            {
                b_JamKerja = value;
            }
        }
        /// <summary>
        /// A string here, whereas PegawaiTUHL.Foto is a MemoryStream; nothing in this class
        /// converts between them.
        /// </summary>
        public string Foto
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
    }
}

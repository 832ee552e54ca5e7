/*
 * Holds the input values for one producer record: codes for the record, branch and user, name and
 * address details, bank and tax data, a photo stream, a note and three int flags. Every property
 * is a bare get and set over its private field, with no validation, so any value, null included,
 * is stored as given. Until assigned, strings and Foto are null, ints are 0 and TglPKP is
 * DateTime.MinValue.
 */
using System;
using System.IO;

namespace MobileService.Model.Entity
{
    public class ProdusenInput
    {
        /// <summary>
        /// No reads 0 until set, which cannot be told apart from an explicit 0.
        /// </summary>
        private int b_No;
        private string b_Kode;
        private string b_KodeCabang;
        private string b_KodeUser;
        /// <summary>
        /// NamaKota and Kota_ are separate strings; setting one leaves the other unchanged.
        /// </summary>
        private string b_NamaKota;
        private string b_Nama;
        private string b_Alamat;
        private string b_Kota_;
        /// <summary>
        /// KodePos, Telp, NoRek and NPWP are strings, so leading zeros and punctuation are kept
        /// exactly as entered.
        /// </summary>
        private string b_KodePos;
        private string b_Telp;
        private string b_NoRek;
        private string b_Bank;
        private string b_NPWP;
        /// <summary>
        /// PKP is a string and TglPKP a DateTime, and nothing ties them together: TglPKP stays
        /// DateTime.MinValue whatever PKP holds until it is assigned.
        /// </summary>
        private string b_PKP;
        private DateTime b_TglPKP;
        /// <summary>
        /// The setter keeps the stream reference it receives without copying, rewinding or
        /// disposing it, so reading starts from whatever Position the caller left, and closing the
        /// stream elsewhere affects this object too.
        /// </summary>
        private MemoryStream b_Foto;
        private string b_Keterangan;
        /// <summary>
        /// Status, StatusUbah and Perintah are plain ints with no range check; each reads 0 until
        /// assigned.
        /// </summary>
        private int b_Status;
        private int b_StatusUbah;
        private int b_Perintah;

        public ProdusenInput()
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

        public string KodeCabang
        {
            get
            {
                return b_KodeCabang;
            }
            set
            {
                b_KodeCabang = value;
            }
        }

        public string KodeUser
        {
            get
            {
                return b_KodeUser;
            }
            set
            {
                b_KodeUser = value;
            }
        }

        public string NamaKota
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

        public string Kota_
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

        public string KodePos
        {
            get
            {
                return b_KodePos;
            }
            set
            {
                b_KodePos = value;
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

        public string NoRek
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

        public string Bank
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

        public string NPWP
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

        public string PKP
        {
            get
            {
                return b_PKP;
            }
            set
            {
                b_PKP = value;
            }
        }

        public DateTime TglPKP
        {
            get
            {
                return b_TglPKP;
            }
            set
            {
                b_TglPKP = value;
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

        public int Status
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

        public int StatusUbah
        {
            get
            {
                return b_StatusUbah;
            }
            set
            {
                b_StatusUbah = value;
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

/*
 * Holds one sale line with a row number, date, item code and name, unit, quantity, unit price,
 * discounts and line total. Every property only stores and returns its field.
 */
using System;

namespace MobileService.Model.Entity
{
    public class PenjualanRekamMedis
    {
        private int b_No;
        private DateTime b_Tanggal;
        private String b_Kode;
        private String b_NamaBarang;
        private String b_Satuan;
        /// <summary>
        /// Jumlah and DiskonPersen are strings while HargaJual and DiskonRp are Doubles, so
        /// quantity and percentage are kept as text and not parsed here.
        /// </summary>
        private String b_Jumlah;
        private Double b_HargaJual;
        private String b_DiskonPersen;
        private Double b_DiskonRp;
        /// <summary>
        /// JumlahHarga is stored, not computed: with HargaJual 20000, Jumlah "3" and DiskonRp 5000,
        /// it still reads 0 until a caller assigns it.
        /// </summary>
        private Double b_JumlahHarga;

        public PenjualanRekamMedis()
        {
        }

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public String Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }

        public String NamaBarang
        {
            get { return b_NamaBarang; }
            set { b_NamaBarang = value; }
        }

        public String Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }

        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }

        public Double HargaJual
        {
            get { return b_HargaJual; }
            set { b_HargaJual = value; }
        }

        public String DiskonPersen
        {
            get { return b_DiskonPersen; }
            set { b_DiskonPersen = value; }
        }

        public Double DiskonRp
        {
            get { return b_DiskonRp; }
            set { b_DiskonRp = value; }
        }

        public Double JumlahHarga
        {
            get { return b_JumlahHarga; }
            set { b_JumlahHarga = value; }
        }
    }
}

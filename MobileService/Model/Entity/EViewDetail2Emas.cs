/*
 * A mutable row of six plain get/set properties. No is an int that starts at 0, and the other five
 * are strings that stay null until assigned, with no parsing or checks.
 */
namespace MobileService.Model.Entity
{
    public class EViewDetail2Emas
    {
        private int b_No;
        private string b_Nama;
        /// <summary>
        /// Kadar is text here, unlike the double Kadar in EViewDetailEmas, so copying between the
        /// two types needs an explicit conversion and a formatting choice.
        /// </summary>
        private string b_Kadar;
        private string b_Jumlah;
        private string b_Satuan;
        private string b_Catatan;

        public EViewDetail2Emas()
        {

        }

        public int No
        {
            get { return b_No; }
            set { b_No = value; }
        }

        public string Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
        public string Kadar
        {
            get { return b_Kadar; }
            set { b_Kadar = value; }
        }
        public string Jumlah
        {
            get { return b_Jumlah; }
            set { b_Jumlah = value; }
        }
        public string Satuan
        {
            get { return b_Satuan; }
            set { b_Satuan = value; }
        }
        public string Catatan
        {
            get { return b_Catatan; }
            set { b_Catatan = value; }
        }

    }
}

/*
 * Pairs an int Kode with a String Nama, read as 0 and null until set; here Kode is numeric, unlike
 * the string Kode in SalesDT.
 */
using System;

namespace MobileService.Model.Entity
{
    public class Sales
    {
        private int b_Kode;
        private String b_Nama;

        public Sales()
        {
        }

        public int Kode
        {
            get { return b_Kode; }
            set { b_Kode = value; }
        }

        public String Nama
        {
            get { return b_Nama; }
            set { b_Nama = value; }
        }
    }
}

/*
 * Holds one numbered attribute row: an int No and Id and a String Nama, all stored without checks.
 */
using System;

namespace MobileService.Model.Entity
{
    public class AtributSales
    {
        private int b_No;
        private int b_Id;
        private String b_Nama;

        public AtributSales()
        {
        }

        /// <summary>
        /// NumberCellAtributSales gives No, Id and Nama the indices 0, 1 and 2, the same order in
        /// which these properties appear here.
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

        public int Id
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
    }
}

/*
 * Pairs a date with a Selesai string; Tanggal is DateTime.MinValue and Selesai is null until
 * assigned, and neither setter checks its input.
 */
using System;

namespace MobileService.Model.Entity
{
    public class OrderSelesaiDt
    {
        private DateTime b_Tanggal;
        private String b_Selesai;

        public OrderSelesaiDt()
        {
        }

        public DateTime Tanggal
        {
            get { return b_Tanggal; }
            set { b_Tanggal = value; }
        }

        public String Selesai
        {
            get { return b_Selesai; }
            set { b_Selesai = value; }
        }
    }
}

/*
 * A mutable summary that holds ten double totals, two strings and one DateTime in a single
 * instance, each behind a plain get/set property. Nothing is computed here: every figure is
 * whatever the filling code assigned, and no relation between the totals is enforced, so keeping
 * them consistent with one another is up to the caller.
 */
using System;

namespace MobileService.Model.Entity
{
   public class DashboardDT
    {

       /// <summary>
       /// idcloud starts as null and nothing checks that it is set before the object is used.
       /// </summary>
       private string b_idcloud;
       private double b_Totalpenjualan;
       private double b_Totallabarugi;
       private double b_Totalpendapatan;
       private double b_Totalbeban;
       private double b_Totaltransaksipenjualan;
       private double b_Totalkasmasuk;
       private double b_Totalkaskeluar;
       private double b_Saldoakhirkas;
       /// <summary>
       /// The class holds a single Jeniskas next to a single Saldoakhirkas, so figures for several
       /// Jeniskas values need several instances.
       /// </summary>
       private string b_Jeniskas;
       private double b_Totalhutang;
       private double b_Totalpiutang;
       /// <summary>
       /// A DateTime field starts at DateTime.MinValue rather than the current time, so an instance
       /// whose Update_at was never assigned reports year 1.
       /// </summary>
       private DateTime b_update_at;

       public DashboardDT()
        {

        }


       public string idcloud
        {
            get { return b_idcloud; }
            set { b_idcloud = value; }
        }
       public double Totalpenjualan
        {
            get { return b_Totalpenjualan; }
            set { b_Totalpenjualan = value; }
        }
       public double Totallabarugi
        {
            get { return b_Totallabarugi; }
            set { b_Totallabarugi = value; }
        }
       public double Totalpendapatan
        {
            get { return b_Totalpendapatan; }
            set { b_Totalpendapatan = value; }
        }
       public double Totalbeban
        {
            get { return b_Totalbeban; }
            set { b_Totalbeban = value; }
        }
       public double Totaltransaksipenjualan
        {
            get { return b_Totaltransaksipenjualan; }
            set { b_Totaltransaksipenjualan = value; }
        }
       public double Totalkasmasuk
        {
            get { return b_Totalkasmasuk; }
            set { b_Totalkasmasuk = value; }
        }
       public double Totalkaskeluar
        {
            get { return b_Totalkaskeluar; }
            set { b_Totalkaskeluar = value; }
        }
       public double Saldoakhirkas
        {
            get { return b_Saldoakhirkas; }
            set { b_Saldoakhirkas = value; }
        }
       public string Jeniskas
        {
            get { return b_Jeniskas; }
            set { b_Jeniskas = value; }
        }
       public double Totalhutang
        {
            get { return b_Totalhutang; }
            set { b_Totalhutang = value;}
        }
       public double Totalpiutang
        {
            get { return b_Totalpiutang; }
            set { b_Totalpiutang = value; }
        }
       public DateTime Update_at
        {
            get { return b_update_at; }
            set { b_update_at = value; }
        }
    }
}

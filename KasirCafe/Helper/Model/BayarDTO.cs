namespace KasirCafe.Helper.Model
{
    /// <summary>
    /// The order totals MainForm hands to frmBayar when several orders are paid on one bill.
    /// </summary>
    public class BayarDTO
    {
        public string NomorOrder { get; set; }
        public int StatusJenisOrder { get; set; }
        public string KetMeja { get; set; }
        public double Subtotal { get; set; }
        public double PotonganRp { get; set; }
        public double PotonganPersen { get; set; }
        public double PajakRp { get; set; }
        public double PajakPersen { get; set; }
        public double ServiceRp { get; set; }
        public double ServicePersen { get; set; }
        public double Total { get; set; }
        public string Keterangan { get; set; }
        public string KodePelanggan { get; set; }
        public string AtasNama { get; set; }
        public string KodeUser { get; set; }
    }
}

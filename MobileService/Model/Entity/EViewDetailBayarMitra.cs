/*
 * A container that groups four typed lists, one per EviewDetailPembayaranMitra row type, under the
 * ItemJual, ItemBeli, ItemHutang and ItemPiutang properties. The constructor creates none of these
 * lists, so each is null until assigned, and callers must check before iterating.
 */
using System.Collections.Generic;

namespace MobileService.Model.Entity
{
    public class EViewDetailBayarMitra
    {
        /// <summary>
        /// The field names (b_TotalJual and the rest) differ from the property names. Each getter
        /// returns the stored list itself, so adding to or removing from it changes this object's
        /// contents.
        /// </summary>
        private List<EviewDetailPembayaranMitraPenjualan> b_TotalJual;
        private List<EviewDetailPembayaranMitraPembelian> b_TotalBeli;
        private List<EviewDetailPembayaranMitraSelamanyaHutang> b_TotalHutang;
        private List<EviewDetailPembayaranMitraSelamanyaPiutang> b_TotalPiutang;

        public EViewDetailBayarMitra()
        {

        }

        public List<EviewDetailPembayaranMitraPenjualan> ItemJual
        {
            get { return b_TotalJual; }
            set { b_TotalJual = value; }
        }
        public List<EviewDetailPembayaranMitraPembelian> ItemBeli
        {
            get { return b_TotalBeli; }
            set { b_TotalBeli = value; }
        }
        public List<EviewDetailPembayaranMitraSelamanyaHutang> ItemHutang
        {
            get { return b_TotalHutang; }
            set { b_TotalHutang = value; }
        }
        public List<EviewDetailPembayaranMitraSelamanyaPiutang> ItemPiutang
        {
            get { return b_TotalPiutang; }
            set { b_TotalPiutang = value; }
        }
    }
}

/*
 * Pairs a list of EViewDetailEmas rows, exposed as ItemJual, with a list of
 * EViewDetailPembelianPelanggan rows, exposed as ItemBeli. The constructor creates neither list,
 * so both are null until assigned.
 */
using System.Collections.Generic;

namespace MobileService.Model.Entity
{
    public class EViewDetailTukarEmas
    {
        private List<EViewDetailEmas> b_TukarJual;
        private List<EViewDetailPembelianPelanggan> b_TukarBeli;
        public EViewDetailTukarEmas()
        {

        }

        public List<EViewDetailEmas> ItemJual
        {
            get { return b_TukarJual; }
            set { b_TukarJual = value; }
        }
        public List<EViewDetailPembelianPelanggan> ItemBeli
        {
            get { return b_TukarBeli; }
            set { b_TukarBeli = value; }
        }
    }
}

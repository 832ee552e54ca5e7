/*
 * Declares BukuKas queries. The list queries take dates as strings, not DateTime, and five detail
 * methods each return their own row type for one nobukti.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IBukuKasRepository
    {
        IList<BukuKas> GetByNameBukuKas(string name, string tglAwal,string tglAkhir);
        IList<BukuKas> GetAllBukuKas(string tglAwal, string tglAkhir);
        /// <summary>
        /// Takes tglAkhir before namakas, the reverse of the name-first order in GetByNameBukuKas.
        /// </summary>
        IList<BukuKas> GetSaldoAwalBukuKas(string tglAkhir,string namakas);
        IList<DetailBukuKasDetailKas> GetDetailBukuKasDetailKas(string nobukti);
        IList<DetailBukuKasDetailPiutang> GetDetailBukuKasDetailPiutang(string nobukti);
        IList<DetailBukuKasDetailHutang> GetDetailBukuKasDetailHutang(string nobukti);
        IList<DetailBukuKasDetailReturPenjualan> GetDetailBukuKasDetailReturPenjualan(string nobukti);
        IList<DetailBukuKasDetailReturPembelian> GetDetailBukuKasDetailReturPembelian(string nobukti);
    }
}

/*
 * Declares two stok opname list reads, both taking tglAwal and tglAkhir as strings.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IStokOpnameRepository
    {
        IList<StoKOpnameDT> GetAllStokOpname(string tglAwal, string tglAkhir);
        IList<StoKOpnameDT> GetByNameStokOpname(string name, string tglAwal, string tglAkhir);
    }
}

using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IStokOpnameRepository
    {
        IList<StokOpname> GetAllStokOpname(string tglAwal, string tglAkhir);
        IList<StokOpname> GetByNameStokOpname(string name, string tglAwal, string tglAkhir);
    }
}

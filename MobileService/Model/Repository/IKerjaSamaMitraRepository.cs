/*
 * Declares one lookup that returns a Pesan for a KodePelanggan.
 */
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public interface IKerjaSamaMitraRepository
    {
        #region Pelanggan

        Pesan GetPelangganKerjasama(string KodePelanggan);

        #endregion
    }
}

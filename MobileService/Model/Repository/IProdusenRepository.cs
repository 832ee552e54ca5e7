/*
 * Declares the data-access contract for Produsen records: search, save with a perintah string,
 * load for editing, transaction check and name-to-kode lookup.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IProdusenRepository
    {
        IList<ClientJB> GetCariProdusen(string CariNama, string CariAlamat);
        string SimpanProdusen(ProdusenInput obj, string perintah);
        IList<ProdusenInput> LoadDataUbah(string cari);
        Pesan GetTransaksiProdusen(string Kode);
        IList<string> GetNamaProdusenAll();
        Pesan GetKodeProdusen(string NamaProdusen);
    }
}

/*
 * Declares Gudang data access: listing, saving and loading for edit, code and name lookups,
 * defaults, and the Perbaikan routines.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IGudangRepository
    {
        /// <summary>
        /// Overloaded with the parameterless GetListeGudang below; this one takes a KodeGudang and
        /// returns GudangDT objects, the other returns plain strings.
        /// </summary>
        IList<GudangDT> GetListeGudang(string KodeGudang);

        #region Gudang
        IList<GudangTUHL> GetListGudangAll(string CariNama, bool StatusAktif, string NameSorting,
            string sort);

        string SimpanGudang(GudangObj Obj, string perintah);

        /// <summary>
        /// Returns the same GudangObj type that SimpanGudang accepts, so a loaded record can be
        /// passed straight back to save.
        /// </summary>
        IList<GudangObj> GetListUbahGudangAll(string Kode);
        Pesan GetTransaksiGudang(string Kode);
        #endregion

        #region Dibutuhkan Seluruh Menu

        /// <summary>
        /// These two look up in opposite directions, name to code and code to name, both answering
        /// through a Pesan.
        /// </summary>
        Pesan GetKodeGudang(string NamaGudang);
        Pesan GetNamaGudang(string KodeGudang);

        IList<string> GetNamaGudangAll();
        IList<string> GetKodeGudangAll();

        IList<string> GetListeGudang();

        #endregion

        #region Dibutuhkan Fitur

        Pesan GetDefaultGudang();
        Pesan GetDefaultKodeGudangTukarTambah();


        #endregion

        #region Perbaikan

            Pesan PendaftaranBarangKeGudang(string DefaultKodeCabang, string DefaultKodeUser);
            string PerbaikanGudangOptimized(string kodeGudang, string defaultKodeUser, string DefaultKodeCabang);

        #endregion
    }
}

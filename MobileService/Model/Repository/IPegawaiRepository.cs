/*
 * Declares the data-access contract for Pegawai records, user accounts and Jabatan entries. List
 * lookups return IList collections, writes return string, and single-value lookups and checks
 * return Pesan. Any change to a signature here has to be made in every class that implements the
 * interface.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IPegawaiRepository
    {
        IList<PegawaiDT> GetPegawaiAll(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, string sort);
        string SavePegawai(PegawaiTUHL Obj, string perintah);
        IList<PegawaiTUHL> LoadDataUbah(string KodeBarang);
        Pesan GetKodeUser(string KodePegawai);
        Pesan GetTransaksiUser(string KodeUser);
        IList<ClientJB> GetCariPegawai(string Nama, string Alamat);
        IList<string> GetOperator();

        //Start USER 
        IList<UserDT> GetDataUser(string Username,  bool StatusNonAktif);
        IList<string> GetPegawaiUser(string Perintah, string KodePegawai);
        Pesan GetKodePegawai(string NamaPegawai);
        /// <summary>
        /// SimpanUser takes the same PegawaiTUHL input type as SavePegawai, but GetUbahUser returns
        /// the separate UbahUserTUHL type.
        /// </summary>
        string SimpanUser(PegawaiTUHL Obj, string perintah);
        IList<UbahUserTUHL> GetUbahUser(string Username);
        //END USER

        //Start Jenis User 
        IList<JabatanCB> GetJabatan();
        Pesan CekIDJabatan(string ID);
        string SimpanJabatan(string NamaJenisUser);
        string UbahJabatan(string NamaJenisUser, string ID);
        string HapusJabatan(string ID);
        Pesan CekNamaJabatan(string Nama, string NamaUbah);

        //End Jenis User
        Pesan GetNonaktifPegawai(string Kode,int Status);
    }
}

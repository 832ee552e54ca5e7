/*
 * Declares data access for Absensi records and shifts. Queries return lists or a DataTable, most
 * writes return a string, and checks return a Pesan. Absensi writes carry the record in one
 * AbsenTUHL object, while shift writes take plain strings for id, name and detail.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IAbsensiRepository
    {
        /// <summary>
        /// Sorting is passed as a column name plus a sort string, and Mode is a free string rather
        /// than an enum.
        /// </summary>
        IList<AbsenDT> GetAllAbsensi(string NamaPegawai, DateTime tglAwal, DateTime tglAkhir, string NameSorting, string sort,string Mode);
        string SimpanAbsen(AbsenTUHL Obj);
        string UbahAbsen(AbsenTUHL Obj);
        string HapusAbsen(AbsenTUHL Obj);
        Pesan CekPembayaranGaji(int idAbsensi);
        Pesan CekAbsenMasuk(string KodePegawai);
        Pesan CekAbsenHarian(string KodePegawai, DateTime TglMasuk);
        string AbsenMasuk(AbsenTUHL Obj);
        Pesan IDAbsensi(string KodePegawai);
        string AbsenKeluar(AbsenTUHL Obj);
        /// <summary>
        /// Day and active status are passed as strings, not as typed values.
        /// </summary>
        System.Data.DataTable GetShift(string Hari, string StatusAktif);
        string SimpanShift(string nama, string detailshift);
        string UbahShift(string Id, string nama, string detailshift);
        string HapusShift(string Id);
        Pesan simpanStatusShift(string Id, string StatusAktif);
        /// <summary>
        /// The feature switch and the active status arrive as strings, not bools.
        /// </summary>
        IList<Shift> GetAllShift(string AktifkanFiturShift, string nama, string statusAKtif);
        IList<DetailShift> GetAllDetailShifts(string AktifkanFiturShift);
        IList<DetailShift> GetDetailShift(int idShift);
        Pesan GetIdShift(string idAbsen);
        Pesan GetPhoto(string idAbsen);
        /// <summary>
        /// Takes a date and a base path, and returns a list of path strings.
        /// </summary>
        IList<string> GetPhotoPaths(DateTime date, string path);
    }
}

/*
 * Declares KomponenGaji listing, saving with a Perintah string, and loading a record for edit.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IKomponenGajiRepository
    {
        #region Komponen Gaji

        /// <summary>
        /// StsHitungGaji defaults to false; C# compiles optional defaults into each call site, so
        /// changing it needs callers rebuilt.
        /// </summary>
        IList<KomponenGajiDT> GetKomponenGaji(string NamaKomponenGaji, string Posisi, String _KodePegawai, bool StsHitungGaji = false);
        string SimpanKomponenGaji(KomponenGajiTUHL Obj, String Perintah);

        IList<KomponenGajiDT> GetUbahKomponenGaji(String IDKomponenGaji);

        #endregion
    }
}

/*
 * Declares account lookups and saves. SimpanAkun takes its command as a string beside the AkunTUHL
 * object, and several list methods return plain name strings instead of rows.
 */
using MobileService.Model.Entity;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface IAkunRepository
    {
        Pesan GetKodeAkunSetting(string Keterangan);
        IList<AkunCariDT> GetCariAkun(string NamaCari, string Kategori, bool VisibleJenisKas, int DebetOrKredit, bool TampilkanSemua);
        string SimpanAkun(AkunTUHL Obj, string _Perintah);
        /// <summary>
        /// Posisi defaults to "1" when the caller omits it.
        /// </summary>
        string SimpanSettingAkun(string Keterangan, string KodeAkun, string Posisi = "1");
        IList<AkunTUHL> GetDataAkun(string KodeAkun);
        IList<PropertiAkun> CreateGrupAkun(string JenisAkun);
        IList<string> GetJenisAkunLvl2();
        IList<string> GetJenisAkunLvl1();
        Pesan GetNamaAkun(string KodeAkun);
        /// <summary>
        /// defaultdisplay may be omitted.
        /// </summary>
        IList<string> GetListNamaAkun(string defaultdisplay = "");
       
        IList<string> GetListAkunPenyesuaian();
    }
}

/*
 * Declares KonversiStok access: standards and their detail rows, an ID fetch, standard saves and
 * DataTable-based conversion records.
 */
using MobileService.Model.Entity;
using System;
using System.Data;

namespace MobileService.Model.Repository
{
    public interface IKonversiStokRepository
    {
        DataTable GetDataStandarKonversiStok(String Keterangan);
        DataTable GetDataDetailStandarKonversiStok(String Posisi, string IDStandar);
        Pesan GetIDDetailKonversiStok();
        string SimpanDetailStandar(String IDSTANDARKONVERSISTOK, String KODEBARANG, String IDSATUAN,
            String JUMLAH, String POSISI, String ID, String @base);
        String SimpanStandar(String ID, String Nama, String @base);
        String SimpanKonversiStok(DataTable obj);
        DataTable GetDataKonversiStok(String Nomor);
        /// <summary>
        /// Overloaded with the Nomor lookup above; this one filters by Keterangan, KodeUser and a
        /// date range.
        /// </summary>
        DataTable GetDataKonversiStok(String Keterangan, String KodeUser, DateTime date1, DateTime date2);
        String HapusKonversiStok(DataTable obj);
    }
}

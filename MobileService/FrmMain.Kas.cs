/*
 * Serves Kas requests that arrive over a WebSocket. Each handler opens its own DbContextFbird,
 * puts a fresh KasRepository on that context into the shared _repositoryKas field, and makes one
 * repository call. It then passes the result with the caller's header to ConvertMessageToJson and
 * sends the text back on the same socket. Lookup handlers send the repository's Pesan, first
 * rewriting a status of "Berhasil" to "success" and leaving any other status as the repository set
 * it. Save and delete handlers build a new Pesan from the repository's string result, and none of
 * the handlers catches exceptions, so a failing repository call leaves the client without a reply.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using WebSocketSharp;
using MobileService.Helpers;

namespace MobileService
{
    //CONTROLLER KAS
    partial class FrmMain
    {
        /// <summary>
        /// Fetches the Kas list that GetByNameKas returns for name, writes the search term and row
        /// count to listBox1, then replies with the whole list. A search with no hits still logs
        /// "results: 0" and sends an empty list.
        /// </summary>
        private void GetByNameHandlerKas(string name, string header, WebSocket ws)
        {
            var list = new List<Kas>();
            using (var context = new DbContextFbird())
            {
                // The shared field is overwritten on every call, and the repository is used only
                // inside this block, while the context it wraps is still open.
                _repositoryKas = new KasRepository(context);
                // ToList runs the query before the using block disposes the context, so the list
                // stays usable afterwards even if the repository hands back a lazy sequence.
                list = _repositoryKas.GetByNameKas(name).ToList();
            }

            // Invoke runs the add on the thread that owns listBox1, because WinForms controls may
            // only be changed from that thread. For example, name "a" with three rows logs "Cari
            // kas berdasarkan nama : 'a', results: 3".
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("Cari kas berdasarkan nama : '{0}', results: {1}", name, list.Count()))));

            //mengirim json data
            string data = ConvertMessageToJson(header, list);
            ws.Send(data);
        }
        /// <summary>
        /// This parameterless overload sends every Kas entity the repository yields and logs the
        /// count. The filtered overload further down returns KasDT rows instead and logs nothing.
        /// </summary>
        private void GetAllKas(string header, WebSocket ws)
        {
            var list = new List<Kas>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                list = _repositoryKas.GetAllKas().ToList();
            }

            // The log line goes through Invoke for the same thread reason as the name search.
            listBox1.Invoke(new MethodInvoker(() => listBox1.Items.Add(string.Format("get all kas, results: {0}", list.Count()))));

            //mengirim json data
            string data = ConvertMessageToJson(header, list);
            ws.Send(data);
        }
        /// <summary>
        /// Sends the Pesan that GetKodeKas builds for nama. Both branches send it the same way; the
        /// only difference is that a "Berhasil" status becomes "success" first.
        /// </summary>
        private void GetKodeKas(string header, string nama, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetKodeKas(nama);
            }
            // The comparison is exact and case-sensitive, so a status such as "berhasil" or
            // "Berhasil " reaches the client unchanged.
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }
        /// <summary>
        /// Takes a KodeKas and replies with the repository's Pesan. After the optional status
        /// rewrite there is a single send rather than one per branch.
        /// </summary>
        private void GetNamaKas(string header, string KodeKas, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetNamaKas(KodeKas);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Replies with the Pesan that GetAkunKas returns for kode, using the same "Berhasil" to
        /// "success" rewrite as GetKodeKas.
        /// </summary>
        private void GetAkunKas(string header, string kode, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetAkunKas(kode);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }
        /// <summary>
        /// Replies with the Pesan that GetSaldoKas returns for kode. Only the status text is
        /// touched here; whatever else the repository put into the Pesan is sent as built.
        /// </summary>
        private void GetSaldoKas(string header, string kode, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetSaldoKas(kode);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }
        /// <summary>
        /// Passes kode and date to the repository unchanged, including any time-of-day part the
        /// date carries, then applies the usual status rewrite.
        /// </summary>
        private void GetTutupTransaksi(string header, string kode, DateTime date, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetTutupTransaksi(kode, date);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }
        /// <summary>
        /// This overload is chosen by its extra arguments. NamaCari, Nonaktif, NameSorting and sort
        /// go straight to the repository, and its KasDT rows are sent with no status wrapper, so an
        /// empty result reaches ConvertMessageToJson as an empty list.
        /// </summary>
        private void GetAllKas(string header, string NamaCari, bool Nonaktif, string NameSorting, string sort, WebSocket ws)
        {
            var kas = new List<KasDT>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                kas = _repositoryKas.GetAllKas(NamaCari, Nonaktif, NameSorting, sort).ToList();

            }
            string data = ConvertMessageToJson(header, kas);
            ws.Send(data);
        }
        /// <summary>
        /// Saves Obj in the mode named by perintah and replies with a Pesan built here, not one
        /// taken from the repository.
        /// </summary>
        private void SimpanKas(KasTUHL Obj, string perintah, string header, WebSocket ws)
        {
            var ret = "";
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                ret = _repositoryKas.SimpanKas(Obj, perintah);
            }
            // Only the exact string "Berhasil" counts as success. Any other return, including an
            // empty string, goes out with status "error" and that text as Keterangan.
            if (ret == "Berhasil")
            {
                pesan.Status = "success";
                // The message is built from perintah: "Simpan" gives "Data Berhasil Disimpan" and
                // "UBAH" gives "Data Berhasil Diubah". A null perintah would throw here, but only
                // on the success path.
                pesan.Keterangan = "Data Berhasil Di" + perintah.ToLower();
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = ret;
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Replies with the KasTUHL rows that LoadDataUbah returns for kode, the same type
        /// SimpanKas takes as input.
        /// </summary>
        private void GetLoadDataUbahKas(string kode, string header, WebSocket ws)
        {
            var data = new List<KasTUHL>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                data = _repositoryKas.LoadDataUbah(kode).ToList();

            }
            // Named data1 because data already holds the row list.
            string data1 = ConvertMessageToJson(header, data);
            ws.Send(data1);
        }
        /// <summary>
        /// Replies with the Pesan that GetAkunTransaksi returns for kodeakun, rewriting a
        /// "Berhasil" status to "success" before the send.
        /// </summary>
        private void GetAkunTransaksi(string header, string kodeakun, WebSocket ws) 
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetAkunTransaksi(kodeakun);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }

        /// <summary>
        /// Sends the plain string list from GetKasCB with no status field around it.
        /// </summary>
        private void GetKasCB(string header, WebSocket ws)
        {
            var pesan = new Pesan();
            var kas = new List<string>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                // Materialized inside the block for the same reason as the other list queries.
                kas = _repositoryKas.GetKasCB().ToList();
            }
            string data = ConvertMessageToJson(header, kas);
            ws.Send(data);
        }
        /// <summary>
        /// TextCari, TextUrut and sort are forwarded in that order to the repository, and the
        /// KasSaldoAwal rows it returns are sent as a bare list.
        /// </summary>
        private void GetSaldoAwalKas(string header, string TextCari, string TextUrut, string sort, WebSocket ws)
        {
            var kas = new List<KasSaldoAwal>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                kas = _repositoryKas.GetSaldoAwalKas(TextCari, TextUrut, sort).ToList();
            }
            string data = ConvertMessageToJson(header, kas);
            ws.Send(data);
        }
        /// <summary>
        /// Passes JenisAkun and JenisKas to the repository and replies only with the PropertiAkun
        /// list it returns. There is no success or error wrapper, so a failure inside the
        /// repository surfaces only if it throws.
        /// </summary>
        private void CreateGrupAkunKasBank(string header, string JenisAkun, string JenisKas, WebSocket ws)
        {
            var ret = new List<PropertiAkun>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
               ret = _repositoryKas.CreateGrupAkunKasBank(JenisAkun, JenisKas).ToList();
            }
            string data = ConvertMessageToJson(header, ret);
            ws.Send(data);
        }
        /// <summary>
        /// Uses the same string-to-Pesan mapping as SimpanKas, but the success text is fixed to
        /// "Data Berhasil Disimpan" and each branch serializes and sends on its own.
        /// </summary>
        private void SimpanSaldoAwalKas(DTSaldoAwalKas obj, string header, WebSocket ws)
        {
            var ret = "";
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                ret = _repositoryKas.SimpanSaldoAwalKas(obj);
            }
            if (ret == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = ret;
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }
        }
        /// <summary>
        /// Replies with the repository's Pesan for Kode after the status rewrite. Note that the
        /// code comes before the header in this signature.
        /// </summary>
        private void GetKasStatusAktif(string Kode, string header, WebSocket ws)
        {
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetKasStatusAktif(Kode);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Saves a KasMasukOrKeluarDT. A "Berhasil" result becomes "success" with a fixed message,
        /// and anything else becomes "error" carrying the repository's text.
        /// </summary>
        private void SimpanKasMasukOrKeluar(KasMasukOrKeluarDT Obj, string header, WebSocket ws)
        {
            var ret = "";
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                ret = _repositoryKas.SimpanKasMasukOrKeluar(Obj);
            }
            if (ret == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = ret;
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Sends the string list from GetKasNama as is.
        /// </summary>
        private void GetKasNama(string header, WebSocket ws) 
        {
            var kas = new List<string>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                kas = _repositoryKas.GetKasNama().ToList();
            }
            string data = ConvertMessageToJson(header, kas);
            ws.Send(data);
        }
        /// <summary>
        /// Deletes the given TransaksiKasDT. Success reports "Data Berhasil Dihapus", and any other
        /// result is sent back as the error text.
        /// </summary>
        private void HapusKasMasukOrKeluar(TransaksiKasDT obj, string header, WebSocket ws)
        {
            var ret = "";
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                ret = _repositoryKas.HapusKasMasukOrKeluar(obj);
            }
            if (ret == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = ret;
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Saves a TMutasiKas, using the same success and error mapping as the other save handlers.
        /// </summary>
        private void SimpanMutasiKas(TMutasiKas Obj, string header, WebSocket ws)
        {
            var ret = "";
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                ret = _repositoryKas.SimpanMutasiKas(Obj);
            }
            if (ret == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = ret;
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Forwards eight filter and sort values in the order the repository expects. Six of them
        /// are strings, so swapping two of those here would still compile but change the query.
        /// </summary>
        private void GetListMutasiKAs(string header, string CariNobuktiOrKet, DateTime Date1, DateTime Date2,
            string KasAsal, string KasTujuan, string Operator, string NameSorting, string sort, WebSocket ws)
        {
            var list = new List<MutasiKasDT>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                list = _repositoryKas.GetListMutasiKAs(CariNobuktiOrKet, Date1, Date2, KasAsal, KasTujuan, Operator,
                    NameSorting, sort).ToList();
            }
            string data = ConvertMessageToJson(header, list);
            ws.Send(data);
        }
        /// <summary>
        /// Deletes using the same TMutasiKas type that SimpanMutasiKas saves, and replies with
        /// "Data Berhasil Dihapus" or the repository's error text.
        /// </summary>
        private void HapusMutasiKas(TMutasiKas obj, string header, WebSocket ws)
        {
            var ret = "";
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                ret = _repositoryKas.HapusMutasiKas(obj);
            }
            if (ret == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = ret;
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// The dates, Operator, JenisKas and CariNobuktiOrKet are forwarded in that same order, and
        /// the BukuKasDT rows are sent as a bare list.
        /// </summary>
        private void GetBukuKas(string header, DateTime Date1, DateTime Date2, string Operator, string JenisKas,
           string CariNobuktiOrKet, WebSocket ws)
        {
            var list = new List<BukuKasDT>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                list = _repositoryKas.GetBukuKas(Date1, Date2, Operator, JenisKas, CariNobuktiOrKet).ToList();
            }
            string data = ConvertMessageToJson(header, list);
            ws.Send(data);
        }

        /// <summary>
        /// Forwards both dates, User and Penyesuaian, then sends the DTTutupTransaksi rows with no
        /// status wrapper.
        /// </summary>
        private void GetDataTutupTransaksi(string header, DateTime Date1, DateTime Date2, string User,
            string Penyesuaian, WebSocket ws)
        {
            var list = new List<DTTutupTransaksi>();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                list = _repositoryKas.GetDataTutupTransaksi(Date1, Date2, User, Penyesuaian).ToList();
            }
            string data = ConvertMessageToJson(header, list);
            ws.Send(data);
        }
        /// <summary>
        /// Replies with the Pesan that GetTutupTransaksiTanggal returns for Tanggal, after
        /// rewriting a "Berhasil" status to "success".
        /// </summary>
        private void GetTutupTransaksiTanggal(DateTime Tanggal, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetTutupTransaksiTanggal(Tanggal);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }
        /// <summary>
        /// Passes the transaction date and KodeKas to the repository. Its Pesan is sent with the
        /// usual rewrite, so any status other than "Berhasil" reaches the client unchanged.
        /// </summary>
        private void GetCekTanggalTutupTransaksi(DateTime TglTrasnsaksi, string KodeKas, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetCekTanggalTutupTransaksi(TglTrasnsaksi, KodeKas);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }
        /// <summary>
        /// Forwards KodeUser and Tanggal in that order and replies with the resulting Pesan after
        /// the status rewrite.
        /// </summary>
        private void GetCekOperatorTutup(string KodeUser,DateTime Tanggal, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetCekOperatorTutup(KodeUser,Tanggal);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }
        /// <summary>
        /// Replies with the Pesan that GetTPengeluaranKas returns for KodeKas and Date1, using the
        /// same exact, case-sensitive "Berhasil" check as the other lookups.
        /// </summary>
        private void GetTPengeluaranKas(string KodeKas,DateTime Date1, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryKas = new KasRepository(context);
                pesan = _repositoryKas.GetTPengeluaranKas(KodeKas,Date1);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);

            }
            else
            {
                //mengirim json data
                string data = ConvertMessageToJson(header, pesan);
                ws.Send(data);
            }

        }

    }
}

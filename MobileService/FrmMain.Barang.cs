/*
 * Answers WebSocket requests by making one BarangJasaRepository call per request against a
 * Firebird context and sending the result back on the caller's socket. Every handler takes the
 * same path: open a new DbContextFbird in a using block, put a fresh BarangJasaRepository over it
 * into the shared _repositoryBarangJasa field, call one repository method, leave the block so the
 * context is disposed, then hand the header and result to ConvertMessageToJson and call ws.Send.
 * Results come in three shapes: collections or DataTables sent as they are, Pesan objects whose
 * "Berhasil" status is renamed to "success", and plain status strings that the handler wraps in a
 * new Pesan marked "success" or "error". Each handler reassigns the field, so it only points at an
 * open context inside the using block of the handler that set it.
 */
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using MobileService.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataModernUI.Controls.AxataForm
    {
        /// <summary>
        /// Sends the GetHargaJualJP rows for kode with no status conversion. An empty result goes
        /// out as an empty list. If the repository throws, the exception leaves the method before
        /// ws.Send, so no reply is sent for that request.
        /// </summary>
        private void GetHargaJualJP(string kode, string header, WebSocketSharp.WebSocket ws)
        {
            List<HargaJualJP> hargajualJP = new List<HargaJualJP>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // ToList runs inside the using block, so the rows are copied into a list while the
                // context is still open. The list is then read after the context has been
                // disposed.
                hargajualJP = _repositoryBarangJasa.GetHargaJualJP(kode).ToList();
            };

            string Message = ConvertMessageToJson(header, hargajualJP);
            // The send happens after the using block, so the database context is already released
            // before the socket write starts.
            ws.Send(Message);
        }

        /// <summary>
        /// Same flow as GetHargaJualJP, but calls GetHargaJualMSJP and replies with a list of
        /// HargaJualMSJP rows.
        /// </summary>
        private void GetHargaJualMSJP(string kode, string header, WebSocketSharp.WebSocket ws)
        {
            List<HargaJualMSJP> hargajualMSJP = new List<HargaJualMSJP>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // Materialised before disposal for the same reason as in GetHargaJualJP.
                hargajualMSJP = _repositoryBarangJasa.GetHargaJualMSJP(kode).ToList();
            };

            string Message = ConvertMessageToJson(header, hargajualMSJP);
            ws.Send(Message);
        }

        /// <summary>
        /// Same flow as GetHargaJualJP, but reads HargaJualHJJ rows through GetHargaJualHJJ.
        /// </summary>
        private void GetHargaJualHJJ(string kode, string header, WebSocketSharp.WebSocket ws)
        {
            List<HargaJualHJJ> hargajualHJJ = new List<HargaJualHJJ>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                hargajualHJJ = _repositoryBarangJasa.GetHargaJualHJJ(kode).ToList();
            };

            string Message = ConvertMessageToJson(header, hargajualHJJ);
            ws.Send(Message);
        }

        /// <summary>
        /// Same flow as GetHargaJualJP, but reads HargaJualMSHJJ rows through GetHargaJualMSHJJ.
        /// </summary>
        private void GetHargaJualMSHJJ(string kode, string header, WebSocketSharp.WebSocket ws)
        {
            List<HargaJualMSHJJ> hargajualMSHJJ = new List<HargaJualMSHJJ>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                hargajualMSHJJ = _repositoryBarangJasa.GetHargaJualMSHJJ(kode).ToList();
            };

            string Message = ConvertMessageToJson(header, hargajualMSHJJ);
            ws.Send(Message);
        }

        /// <summary>
        /// Passes kode, statushargajual and itemharga unchanged to UbahHargaJualBarangJasa and
        /// sends back its integer result. Unlike the Simpan handlers, it does no success/error
        /// wrapping, so the client must read the meaning of the number itself.
        /// </summary>
        private void GetUbahHargaJualBarangJasa(string kode, string statushargajual, string itemharga, string header, WebSocketSharp.WebSocket ws)
        {
            int apply = 0;
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // The repository's return value always replaces the starting 0, so the client
                // receives exactly what the repository returned.
                apply = _repositoryBarangJasa.UbahHargaJualBarangJasa(kode, statushargajual, itemharga);
            };

            string Message = ConvertMessageToJson(header, apply);
            ws.Send(Message);
        }

        /// <summary>
        /// HargaPokok is forwarded as a string, without parsing. Any conversion happens inside
        /// LoadDataUbah.
        /// </summary>
        private void GetLoadDataUbah(string kode, string HargaPokok, string header, WebSocketSharp.WebSocket ws)
        {
            List<BarangTokoTUHL> getBarang = new List<BarangTokoTUHL>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // The BarangTokoTUHL rows are copied to a list before the context closes.
                getBarang = _repositoryBarangJasa.LoadDataUbah(kode, HargaPokok).ToList();
            };

            string Message = ConvertMessageToJson(header, getBarang);
            ws.Send(Message);
        }

        /// <summary>
        /// The five lookup arguments go to GetListAtributBarang in the repository's order
        /// (NamaTabel, Tipe, baseStatusJBarang, Nama, defaultdisplay). That order differs from this
        /// method's own parameter order, where header comes first and ws comes last.
        /// </summary>
        private void GetListAtributBarang(string header, string NamaTabel, string Tipe, string baseStatusJBarang, string Nama, string defaultdisplay, WebSocketSharp.WebSocket ws)
        {
            List<AtributBarang> atributlist = new List<AtributBarang>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                atributlist = _repositoryBarangJasa.GetListAtributBarang(NamaTabel, Tipe, baseStatusJBarang, Nama, defaultdisplay).ToList();
            };

            string Message = ConvertMessageToJson(header, atributlist);
            ws.Send(Message);
        }
        /// <summary>
        /// Narrower counterpart of GetListAtributBarang. Only NamaTabel, Tipe and Nama are
        /// forwarded, to GetListAtributBarangDetail, and the reply is also a list of AtributBarang.
        /// </summary>
        private void GetListAtributBarangDetail(string header, string NamaTabel, string Tipe, string Nama, WebSocketSharp.WebSocket ws)
        {
            List<AtributBarang> atributlist = new List<AtributBarang>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                atributlist = _repositoryBarangJasa.GetListAtributBarangDetail(NamaTabel, Tipe, Nama).ToList();
            };

            string Message = ConvertMessageToJson(header, atributlist);
            ws.Send(Message);
        }

        /// <summary>
        /// Save handler where the repository reports its outcome as a string. For example, when
        /// Perintah is "Simpan" and the repository returns "Berhasil", the client receives status
        /// "success" with Keterangan "Data Berhasil Disimpan". Any other string, including an empty
        /// one, is passed to the client as the error text.
        /// </summary>
        private void SimpanAtributBarang(AtributBarang obj, string header, string NamaTabel, string Perintah, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Status = _repositoryBarangJasa.SimpanAtributBarang(obj, NamaTabel, Perintah);
            }
            // Only the exact, case-sensitive string "Berhasil" counts as success. "berhasil" or
            // "Berhasil " would take the error branch.
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                // Perintah is lowercased and appended with no space. On this path it must not be
                // null, or ToLower throws before any reply is sent.
                pesan.Keterangan = "Data Berhasil Di" + Perintah.ToLower();
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                // The repository's own text becomes the error description unchanged.
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }

        /// <summary>
        /// Detail counterpart of SimpanAtributBarang. It calls SimpanAtributBarangDetail and builds
        /// the reply by the same rules, including the Perintah-based success text.
        /// </summary>
        private void SimpanAtributBarangDetail(AtributBarang obj, string header, string NamaTabel, string Perintah, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Status = _repositoryBarangJasa.SimpanAtributBarangDetail(obj, NamaTabel, Perintah);
            }
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                // Same concatenation as in SimpanAtributBarang, so Perintah must be non-null
                // whenever the repository reports "Berhasil".
                pesan.Keterangan = "Data Berhasil Di" + Perintah.ToLower();
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }

        /// <summary>
        /// The repository builds the whole Pesan here. The handler only renames a "Berhasil" status
        /// to "success". Every other status value, and every other field of the Pesan, goes to the
        /// client untouched.
        /// </summary>
        private void CekNamaPropertiBarang(string header, string Nama, string TabelName, WebSocketSharp.WebSocket ws)
        {
            Pesan status = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // The assignment replaces the Pesan created above, so the reply is the object the
                // repository returned.
                status = _repositoryBarangJasa.CekNamaPropertiBarang(Nama, TabelName);
            };

            // This is an ordinal string comparison, so only the exact spelling "Berhasil" is
            // rewritten.
            if (status.Status == "Berhasil")
            {
                status.Status = "success";
            }
            string Message = ConvertMessageToJson(header, status);
            ws.Send(Message);
        }

        /// <summary>
        /// Looks up KodeBarang through GetBarangOpenPrice and replies with the repository's Pesan,
        /// renaming "Berhasil" to "success" as in CekNamaPropertiBarang.
        /// </summary>
        private void GetBarangOpenPrice(string header, string KodeBarang, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetBarangOpenPrice(KodeBarang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Same Pesan pattern as GetBarangOpenPrice, using GetBarangStokMinus for KodeBarang.
        /// </summary>
        private void GetBarangStokMinus(string header, string KodeBarang, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetBarangStokMinus(KodeBarang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Same Pesan pattern, keyed by NamaGudang rather than an item code, through
        /// GetKodeGudangAPI.
        /// </summary>
        private void GetKodeGudangAPI(string header, string NamaGudang, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetKodeGudangAPI(NamaGudang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Same Pesan pattern for kode through GetCekBarangTransaksi. A non-"Berhasil" status keeps
        /// its original text in the reply.
        /// </summary>
        private void GetCekBarangTransaksi(string kode, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetCekBarangTransaksi(kode);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Overload of CekNamaPropertiBarang that also forwards Status to the repository. The two
        /// overloads differ by parameter count (five here, four above). In this one header follows
        /// the lookup arguments instead of coming first, so callers must match the order exactly.
        /// </summary>
        private void CekNamaPropertiBarang(string Nama, string TabelName, string Status, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan status = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // The three-argument repository overload is used here; the other handler calls the
                // two-argument one.
                status = _repositoryBarangJasa.CekNamaPropertiBarang(Nama, TabelName, Status);
            };

            if (status.Status == "Berhasil")
            {
                status.Status = "success";
            }
            string mesIsAval = ConvertMessageToJson(header, status);
            ws.Send(mesIsAval);
        }

        /// <summary>
        /// Forwards kode and idSatuan, both as strings, to GetCekSatuanTransaksi and replies with
        /// the renamed Pesan.
        /// </summary>
        private void GetCekSatuanTransaksi(string kode, string idSatuan, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetCekSatuanTransaksi(kode, idSatuan);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Passes both Kode and Barcode to GetDuplicateBarcode. The outcome is carried entirely in
        /// the returned Pesan, with only "Berhasil" rewritten.
        /// </summary>
        private void GetDuplicateBarcode(string Kode, string Barcode, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetDuplicateBarcode(Kode, Barcode);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Returns the GetListGudang rows for the given defaultdisplay value as a list. An empty
        /// result is sent as an empty list.
        /// </summary>
        private void GetListGudang(string header, string defaultdisplay, WebSocketSharp.WebSocket ws)
        {
            List<Gudang> obj = new List<Gudang>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                obj = _repositoryBarangJasa.GetListGudang(defaultdisplay).ToList();
            };

            string Message = ConvertMessageToJson(header, obj);
            ws.Send(Message);
        }

        /// <summary>
        /// Forwards all seven search arguments in the same order to GetDataSaldoAwal, including the
        /// StatusNonAktif flag as a bool. The result is a list of BarangSaldoAwal rows copied
        /// before the context closes.
        /// </summary>
        private void GetDataSaldoAwal(string header, string enumPencarian, string Kategori, string Gudang, string Cari, string TextUrut, string pencarianSort, bool StatusNonAktif, WebSocketSharp.WebSocket ws)
        {
            List<BarangSaldoAwal> obj = new List<BarangSaldoAwal>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                obj = _repositoryBarangJasa.GetDataSaldoAwal(enumPencarian, Kategori, Gudang, Cari, TextUrut, pencarianSort, StatusNonAktif).ToList();
            };

            string Message = ConvertMessageToJson(header, obj);
            ws.Send(Message);
        }

        /// <summary>
        /// String-status save handler like SimpanAtributBarang, but the success text is the fixed
        /// "Data Berhasil Disimpan". It does not depend on any command argument.
        /// </summary>
        private void SimpanSaldoAwalBarang(DTSaldoAwalBarang obj, string header, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Status = _repositoryBarangJasa.SimpanSaldoAwalBarang(obj);
            }
            // Any result other than exactly "Berhasil" is reported to the client as an error, with
            // the repository string as its description.
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }

        /// <summary>
        /// Passes the item, branch, warehouse, the date range date1 to date2 and the integer
        /// penjualanDecimal unchanged to GetKartuStok. It replies with the resulting KartuStokDT
        /// rows as a list.
        /// </summary>
        private void GetKartuStok(string header, string KodeBarang, string KodeCabang, string NamaGudang, DateTime date1, DateTime date2, int penjualanDecimal, WebSocketSharp.WebSocket ws)
        {
            List<KartuStokDT> obj = new List<KartuStokDT>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // The rows are read into a list before disposal, because the reply is built after
                // the using block.
                obj = _repositoryBarangJasa.GetKartuStok(KodeBarang, KodeCabang, NamaGudang, date1, date2, penjualanDecimal).ToList();
            };

            string Message = ConvertMessageToJson(header, obj);
            ws.Send(Message);
        }

        /// <summary>
        /// Returns the Pesan from GetStatusAktifBarang for KodeBarang, with "Berhasil" renamed to
        /// "success".
        /// </summary>
        private void GetStatusAktifBarang(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetStatusAktifBarang(KodeBarang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Same Pesan pattern for the KodeBarang and KodeCabang pair through GetSaldoBarang.
        /// </summary>
        private void GetSaldoBarang(string KodeBarang, string KodeCabang, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetSaldoBarang(KodeBarang, KodeCabang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Same Pesan pattern for Kode through GetDiskonRp.
        /// </summary>
        private void GetDiskonRp(string Kode, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetDiskonRp(Kode);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Although named like a lookup, this handler follows the save shape. The repository
        /// returns a status string, which becomes "success" with "Data Berhasil Disimpan" or
        /// "error" with the returned text.
        /// </summary>
        private void GetNonaktifBarang(string header, string KodeBarang, bool StatusAktif, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // StatusAktif is passed through as a bool together with KodeBarang.
                Status = _repositoryBarangJasa.GetNonaktifBarang(KodeBarang, StatusAktif);
            }
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }

        /// <summary>
        /// Replies with the whole DataTable from GetDataBarang. A DataTable keeps its rows in
        /// memory, so it can still be serialised after the context is disposed, and no ToList step
        /// is needed.
        /// </summary>
        private void GetDataBarang(string header, WebSocketSharp.WebSocket ws)
        {
            DataTable obj = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                obj = _repositoryBarangJasa.GetDataBarang();
            };

            string Message = ConvertMessageToJson(header, obj);
            ws.Send(Message);
        }

        /// <summary>
        /// Save-shaped handler that forwards the item code with the default warehouse, branch and
        /// user to SimpanPerbaikanStokBarang. The returned string decides the reply.
        /// </summary>
        private void SimpanPerbaikanStokBarang(string header, string KodeBarang, string defaultGudang, string defaultCabang, string defaultUser, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Status = _repositoryBarangJasa.SimpanPerbaikanStokBarang(KodeBarang, defaultGudang, defaultCabang, defaultUser);
            }
            // Only the exact, case-sensitive "Berhasil" produces the fixed success text; any other
            // value is sent back as the error description.
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }
        /// <summary>
        /// Same save shape as SimpanPerbaikanStokBarang, but only KodeBarang is sent to
        /// SimpanPerbaikanHPP.
        /// </summary>
        private void SimpanPerbaikanHPP(string header, string KodeBarang, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Status = _repositoryBarangJasa.SimpanPerbaikanHPP(KodeBarang);
            }
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }

        /// <summary>
        /// Returns the Pesan from GetHargaBeliTerakhirAPI for KodeBarang, renaming "Berhasil" to
        /// "success".
        /// </summary>
        private void GetHargaBeliTerakhirAPI(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetHargaBeliTerakhirAPI(KodeBarang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Same Pesan pattern through GetHargaBeliRataRataAPI for KodeBarang.
        /// </summary>
        private void GetHargaBeliRataRataAPI(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetHargaBeliRataRataAPI(KodeBarang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// Same Pesan pattern for the KodeBarang and IDSatuan pair, both as strings, through
        /// GetNilaiPerSatuanBarangAPI.
        /// </summary>
        private void GetNilaiPerSatuanBarangAPI(string KodeBarang, string IDSatuan, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetNilaiPerSatuanBarangAPI(KodeBarang, IDSatuan);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }

        /// <summary>
        /// HargaBeli is forwarded as a string. The DataTable that HargaMultiSatuanAPI returns is
        /// serialised as a whole, without status handling.
        /// </summary>
        private void HargaMultiSatuanAPI(string KodeBarang, string HargaBeli, string header, WebSocketSharp.WebSocket ws)
        {
            DataTable dtHargaJualMultiSatuan = new DataTable();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                dtHargaJualMultiSatuan = _repositoryBarangJasa.HargaMultiSatuanAPI(KodeBarang, HargaBeli);
            };

            string Message = ConvertMessageToJson(header, dtHargaJualMultiSatuan);
            ws.Send(Message);
        }

        /// <summary>
        /// Save handler for a StokOpname object. The returned string is turned into a success or
        /// error Pesan by the same rules as SimpanSaldoAwalBarang.
        /// </summary>
        private void SimpanStokOpname(StokOpname obj, string header, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Status = _repositoryBarangJasa.SimpanStokOpname(obj);
            }
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }

        /// <summary>
        /// Calls HapusStokOpname with the same StokOpname shape. On success it replies with the
        /// same Keterangan text, "Data Berhasil Disimpan", that SimpanStokOpname uses.
        /// </summary>
        private void HapusStokOpname(StokOpname obj, string header, WebSocketSharp.WebSocket ws)
        {
            string Status = "";
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Status = _repositoryBarangJasa.HapusStokOpname(obj);
            }
            if (Status == "Berhasil")
            {
                pesan.Status = "success";
                pesan.Keterangan = "Data Berhasil Disimpan";
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
            else
            {
                pesan.Status = "error";
                pesan.Keterangan = Status;
                string Message = ConvertMessageToJson(header, pesan);
                ws.Send(Message);
            }
        }
        /// <summary>
        /// Forwards the item, unit, partner agreement number, the Double quantity Jumlah and
        /// defaultEnumVersiAplikasi to GetCekPembelianMitra. It replies with the returned Pesan,
        /// with "Berhasil" renamed to "success".
        /// </summary>
        private void GetCekPembelianMitra(string KodeBarang, string IdSatuan, string NomorKerjasamamitra,
            Double Jumlah, string defaultEnumVersiAplikasi, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Mesbalick = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                // The argument order here must match the repository signature; Jumlah is passed
                // through as a Double without any rounding.
                Mesbalick = _repositoryBarangJasa.GetCekPembelianMitra(KodeBarang, IdSatuan, NomorKerjasamamitra,
                    Jumlah, defaultEnumVersiAplikasi);
            }

            if (Mesbalick.Status == "Berhasil")
            {
                Mesbalick.Status = "success";
            }
            string mesIsAval = ConvertMessageToJson(header, Mesbalick);
            ws.Send(mesIsAval);
        }

        /// <summary>
        /// Returns the Pesan from GetIDSatuanAPI for KodeBarang, with the usual "Berhasil" rename.
        /// </summary>
        private void GetIDSatuanAPI(string KodeBarang, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetIDSatuanAPI(KodeBarang);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }
        /// <summary>
        /// Same Pesan pattern as GetIDSatuanAPI, but calls GetStrIDSatuanAPI with Kode.
        /// </summary>
        private void GetStrIDSatuanAPI(string Kode, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan Mesbalick = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                Mesbalick = _repositoryBarangJasa.GetStrIDSatuanAPI(Kode);
            }

            if (Mesbalick.Status == "Berhasil")
            {
                Mesbalick.Status = "success";
            }
            string mesIsAval = ConvertMessageToJson(header, Mesbalick);
            ws.Send(mesIsAval);
        }

        /// <summary>
        /// Passes enumTransaksi and NomorTransaksi, both as strings, to GetCekSatuanBarang and
        /// replies with the renamed Pesan.
        /// </summary>
        private void GetCekSatuanBarang(string enumTransaksi, string NomorTransaksi, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetCekSatuanBarang(enumTransaksi, NomorTransaksi);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }
        /// <summary>
        /// Unlike most unit handlers here, IDSatuan is an int. The BatasHargaDT rows for the
        /// KodeBarang and IDSatuan pair are copied to a list and sent without status handling.
        /// </summary>
        private void GetBatasHarga(string KodeBarang, int IDSatuan, string header, WebSocketSharp.WebSocket ws)
        {
            List<BatasHargaDT> obj = new List<BatasHargaDT>();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                obj = _repositoryBarangJasa.GetBatasHarga(KodeBarang, IDSatuan).ToList();
            };

            string Message = ConvertMessageToJson(header, obj);
            ws.Send(Message);
        }

        /// <summary>
        /// Takes IDSatuan as an int and replies with the Pesan from GetNamaSatuan. As elsewhere,
        /// only the exact "Berhasil" status is renamed.
        /// </summary>
        private void GetNamaSatuan(int IDSatuan, string header, WebSocketSharp.WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (IDbContextFbird db = new DbContextFbird())
            {
                _repositoryBarangJasa = new BarangJasaRepository(db);
                pesan = _repositoryBarangJasa.GetNamaSatuan(IDSatuan);
            };

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string Message = ConvertMessageToJson(header, pesan);
            ws.Send(Message);
        }
    }
}

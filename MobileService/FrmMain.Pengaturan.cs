/*
 * Handles incoming WebSocket requests. Each method opens a DbContextFbird, builds a repository on
 * it, makes one repository call and sends the result as JSON, tagged with the caller's header,
 * back on the same socket. Results come in three shapes: a Pesan object, a plain status string
 * that is wrapped into a new Pesan, or a DataTable or string list sent as it is. A repository
 * Status of exactly "Berhasil" is rewritten to "success" before sending, and every other status
 * goes out unchanged. The repository objects live in shared fields of FrmMain that are reassigned
 * on every call and used only inside the using block that owns their context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxataModernUI.Controls;
using Dapper;
using Microsoft.VisualBasic;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System.Data;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        #region "Hak Akses"

        /// <summary>
        /// Sends the Pesan that HakAksesRepository.CekJenisUser returns for ID. Only Status may be
        /// changed here, so Keterangan and any other values reach the client exactly as the
        /// repository set them.
        /// </summary>
        private void CekJenisUser(string ID, string header, WebSocket ws)
        {
            // The empty Pesan is only a placeholder. The repository's return value replaces it
            // inside the using block, so this instance is never sent.
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                // The repository goes into a shared field, but it is only usable while dbContext
                // is open. When the using block ends the context is disposed, which is why each
                // handler builds a new repository rather than reusing whatever the field still
                // holds.
                _repositoryHakAkses = new HakAksesRepository(dbContext);
                pesan = _repositoryHakAkses.CekJenisUser(ID);
            }

            // The match is exact and case sensitive. "Berhasil" becomes "success", while
            // "berhasil", null or any other value is sent unchanged, so the client must treat
            // anything other than "success" as not succeeded.
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            // Serialization runs after the using block has disposed the context, so only what the
            // repository already put into pesan is sent. The header passed in is the one the reply
            // carries.
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Saves a new user type name. This repository reports through a plain string rather than a
        /// Pesan, so the reply object is built here from that string.
        /// </summary>
        private void SimpanJenisUser(string NamaJenisUser, string header, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(dbContext);
                pesan = _repositoryHakAkses.SimpanJenisUser(NamaJenisUser);
            }

            // Only the exact return "Berhasil" counts as success, and it gets the fixed text "Data
            // Berhasil Disimpan". Any other return, for example a message M, is sent as Status
            // "error" with Keterangan M. A null return also fails the comparison and yields
            // "error" with a null Keterangan.
            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }

            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Follows the same wrapping as SimpanJenisUser, for the user type with the given ID. The
        /// repository takes the new name first and the ID second, which is the reverse of how
        /// header and ws sit around them here.
        /// </summary>
        private void UbahJenisUser(string NamaJenisUser, string ID, string header, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(dbContext);
                pesan = _repositoryHakAkses.UbahJenisUser(NamaJenisUser, ID);
            }
            // On success the reply text is "Data Berhasil Diubah". Otherwise the repository's own
            // string becomes the error Keterangan, as in the save handler.
            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Diubah";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }
            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Deletes by ID through the repository and wraps its string result. On success the text is
        /// "Data Berhasil Dihapus", and any other return goes out as an error message.
        /// </summary>
        private void HapusJenisUser(string ID, string header, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(dbContext);
                pesan = _repositoryHakAkses.HapusJenisUser(ID);
            }

            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Dihapus";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }
            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Passes idCLoud to HakAksesRepository.SyncDataUser and forwards its Pesan. As in
        /// CekJenisUser, only a "Berhasil" status is renamed and every other field is left alone.
        /// </summary>
        private void SyncDataUser(string idCLoud, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHakAkses = new HakAksesRepository(dbContext);
                pesan = _repositoryHakAkses.SyncDataUser(idCLoud);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }
        #endregion
        #region "Helper"
        /// <summary>
        /// The helper handlers from here on take header as their first parameter (GetAksesButton is
        /// the exception). This one forwards nama to HelperRepository.GetKodeOtomatis and returns
        /// the resulting Pesan.
        /// </summary>
        private void GetKodeOtomatis(string header, string nama, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetKodeOtomatis(nama);
            }

            // Both branches serialize and send the same Pesan. The only difference is that the
            // success branch first rewrites "Berhasil" to "success", so a failed lookup still
            // produces exactly one reply carrying the repository's own status.
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }

        }

        /// <summary>
        /// Forwards the table name and the date to GetNoBukti. The DateTime is passed through
        /// unchanged, with no truncation to a day or month here.
        /// </summary>
        private void GetNoBukti(string header, string NamaTabel, DateTime date, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetNoBukti(NamaTabel, date);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Forwards namaTabel, nama, namaUbah and baseStatusJBarang to CekNama in this same order.
        /// No value is checked or defaulted before the call.
        /// </summary>
        private void CekNama(string header, string namaTabel, string nama, string namaUbah, string baseStatusJBarang, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.CekNama(namaTabel, nama, namaUbah, baseStatusJBarang);
            }


            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Parameters arrive as KodeTransaksi, Cari, NamaTabel and are handed to CekKodeDigunakan
        /// in that same order. Swapping two of these strings would still compile but change which
        /// value the repository treats as which.
        /// </summary>
        private void CekKodeDigunakan(string header, string KodeTransaksi, string Cari, string NamaTabel, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);

                pesan = _repositoryHelper.CekKodeDigunakan(KodeTransaksi, Cari, NamaTabel);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Forwards NoBukti and enumPrint to StrSQL. enumPrint arrives and is passed on as a
        /// string, with no parsing into an enum in this handler.
        /// </summary>
        private void StrSQL(string header, string NoBukti, string enumPrint, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.StrSQL(NoBukti, enumPrint);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        private void GetAksesButton(string NamaMenuAnak, string @base, string defaultKodeUser, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetAksesButton(NamaMenuAnak, @base, defaultKodeUser);
            }
            // Only a "Berhasil" status is renamed. The Pesan is sent after this check whether or
            // not the rename happened.
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";


            }

            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }
        /// <summary>
        /// Forwards the Date1 to Date2 range, the User value and enumPrint to StrSQLRekap. The
        /// order of the two dates is passed on as received and not checked here.
        /// </summary>
        private void StrSQLRekap(string header, DateTime Date1, DateTime Date2, string User, string enumPrint, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.StrSQLRekap(Date1, Date2, User, enumPrint);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// The query string is handed to GetPanjangDataQuery as received. Whatever the repository
        /// does with it, this handler only relays the resulting Pesan.
        /// </summary>
        private void GetPanjangDataQuery(string header, string query, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetPanjangDataQuery(query);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Forwards Nobukti, enumPrint and Judul to StrSQLKasMasuk in that order, with the same
        /// success-rename and send pattern as StrSQL.
        /// </summary>
        private void StrSQLKasMasuk(string header, string Nobukti, string enumPrint, string Judul, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.StrSQLKasMasuk(Nobukti, enumPrint, Judul);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Needs no request data beyond header. It returns the Pesan from GetTrialVersiApp,
        /// renaming only a "Berhasil" status.
        /// </summary>
        private void GetTrialVersiApp(string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);

                pesan = _repositoryHelper.GetTrialVersiApp();
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Like GetTrialVersiApp, this takes no input and relays the repository's Pesan with the
        /// same status rename.
        /// </summary>
        private void GetIDVersiApp(string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);

                pesan = _repositoryHelper.GetIDVersiApp();
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }

            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards NamaTabel to GetJmlTransaksi and relays the resulting Pesan through the
        /// two-branch send used by the other lookups.
        /// </summary>
        private void GetJmlTransaksi(string header, string NamaTabel, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetJmlTransaksi(NamaTabel);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Sends a DataTable rather than a Pesan, so no Status field is added or renamed. The
        /// client receives only what ConvertMessageToJson produces from the table and header.
        /// </summary>
        private void PrintAll(string header, string query, WebSocket ws)
        {
            // This table is a placeholder that the repository result replaces. An empty table is
            // therefore sent only if the repository itself returns one.
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                dataTable = _repositoryHelper.PrintAll(query);
            }

            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }
        /// <summary>
        /// Forwards TipeMenu to GetLog and sends the returned DataTable directly, with no status
        /// wrapping.
        /// </summary>
        private void GetLog(string header, string TipeMenu, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                dataTable = _repositoryHelper.GetLog(TipeMenu);
            }

            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }
        /// <summary>
        /// Same shape as StrSQLRekap, but the third value forwarded is KodeSales instead of a user.
        /// </summary>
        private void StrSQLRekapSales(string header, DateTime Date1, DateTime Date2, string KodeSales, string enumPrint, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.StrSQLRekapSales(Date1, Date2, KodeSales, enumPrint);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
            else
            {
                string message = ConvertMessageToJson(header, pesan);
                ws.Send(message);
            }
        }

        /// <summary>
        /// Forwards Nobukti and enumPrint to StrSQLStokMasuk. Only a "Berhasil" status is renamed,
        /// and the reply is always sent once.
        /// </summary>
        private void StrSQLStokMasuk(string header, string Nobukti, string enumPrint, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.StrSQLStokMasuk(Nobukti, enumPrint);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";

            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }
        /// <summary>
        /// GetStrSetting and the three handlers after it differ only in which typed setting reader
        /// they call for KodeSetting. Each relays that reader's Pesan with the same status rename.
        /// </summary>
        private void GetStrSetting(string header, string KodeSetting, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetStrSetting(KodeSetting);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";

            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }
        /// <summary>
        /// Reads the setting for KodeSetting through GetBoolSetting. How the value is represented
        /// inside the Pesan is left to the repository.
        /// </summary>
        private void GetBoolSetting(string header, string KodeSetting, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetBoolSetting(KodeSetting);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";

            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }
        /// <summary>
        /// Reads the setting for KodeSetting through GetDateTimeSetting, with the same relay and
        /// rename as the other setting readers.
        /// </summary>
        private void GetDateTimeSetting(string header, string KodeSetting, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetDateTimeSetting(KodeSetting);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";

            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }
        /// <summary>
        /// Reads the setting for KodeSetting through GetDecimalSetting, with the same relay and
        /// rename as the other setting readers.
        /// </summary>
        private void GetDecimalSetting(string header, string KodeSetting, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetDecimalSetting(KodeSetting);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";

            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }


        /// <summary>
        /// Stores a setting given its Kode, its Keterangan and its Nilai. Nilai travels as a string
        /// whatever the setting's type. The string result is wrapped as in SimpanJenisUser.
        /// </summary>
        private void SaveSetting(string header, string Kode, string Keterangan, string Nilai, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.SaveSetting(Kode, Keterangan, Nilai);
            }

            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }

            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Changes only Nilai for an existing Kode. The success reply reuses "Data Berhasil
        /// Disimpan", so it reads the same as SaveSetting's.
        /// </summary>
        private void UpdateSetting(string header, string Kode, string Nilai, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.UpdateSetting(Kode, Nilai);
            }

            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }

            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Takes no input and wraps the repository's string result. On "Berhasil" the reply carries
        /// the same fixed text as SaveSetting, so the client can tell outcomes apart only by
        /// Status, or on error by the returned message.
        /// </summary>
        private void GetCekPelangganDefault(string header, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetCekPelangganDefault();
            }
            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }

            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Mirrors GetCekPelangganDefault, calling GetCekSupplierDefault instead, with the same
        /// fixed success text and the same error wrapping.
        /// </summary>
        private void GetCekSupplierDefault(string header, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetCekSupplierDefault();
            }

            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }

            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }
        /// <summary>
        /// Opens no database context and always answers "success" with "Id Cloud Online". Whether a
        /// reply arrives depends only on this handler being reached over the socket.
        /// </summary>
        private void GetCekOnlineIdCloud(string header, WebSocket ws)
        {
            Pesan pesan1 = new Pesan();
            pesan1.Status = "success";
            pesan1.Keterangan = "Id Cloud Online";
            string message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards StsJBarang, nama and namaUbah to CekNamaBarang in that order. Note that this is
        /// not the parameter order CekNama uses.
        /// </summary>
        private void CekNamaBarang(string header, string StsJBarang, string nama, string namaUbah, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.CekNamaBarang(StsJBarang, nama, namaUbah);
            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// DigitBelakang is an int and DigitDepan a string. They are handed to the repository in
        /// that order, trailing value first.
        /// </summary>
        private void BarcodeOtomatis(string header, int DigitBelakang, string DigitDepan, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.BarcodeOtomatis(DigitBelakang, DigitDepan);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Relays a list of strings, not a Pesan, so the reply has no Status field at all.
        /// </summary>
        private void listOfFooterNota(string header, WebSocket ws)
        {
            List<string> pesan = new List<string>();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                // ToList enumerates the repository's sequence inside the using block. That way
                // every string is read while the context is still open, before it is disposed.
                pesan = _repositoryHelper.listOfFooterNota().ToList();
            }

            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards Nomor to NomorOtomatis and relays the resulting Pesan with the usual rename.
        /// </summary>
        private void NomorOtomatis(string header, string Nomor, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.NomorOtomatis(Nomor);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards NamaTransaksi to GetKodeTransaksiDB and relays the resulting Pesan with the
        /// usual rename.
        /// </summary>
        private void GetKodeTransaksiDB(string header, string NamaTransaksi, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.GetKodeTransaksiDB(NamaTransaksi);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Uses FrmMain's own GetCurrentVersion and no database. It is the only method here with a
        /// try/catch, so it always sends a reply, turning an exception into Status "error" with the
        /// exception message. In every other handler an exception thrown by a repository or context
        /// leaves the method before ws.Send, and no reply goes out.
        /// </summary>
        private void GetCurrentVersionAPI(string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;

            try
            {
                var currentVersion = GetCurrentVersion();
                pesan.Status = "success";
                pesan.Keterangan = currentVersion;
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }

            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards all eighteen typed parameters positionally to GetDataTableByType and sends the
        /// resulting table. Many share a type, so swapping two strings, dates, booleans, doubles or
        /// ints compiles but changes what the repository receives.
        /// </summary>
        private void GetDataTableByType(string header, string paramStr1, string paramStr2, string paramStr3, string paramStr4, string paramStr5, string paramStr6, string paramStr7, string paramStr8, string paramStr9, string paramStr10, DateTime paramDate1, DateTime paramDate2, bool paramBool1, bool paramBool2, double paramDb1, double paramDb2, int paramInt1, int paramInt2, WebSocket ws)
        {
            DataTable dt = new DataTable();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                dt = _repositoryHelper.GetDataTableByType(paramStr1, paramStr2, paramStr3, paramStr4, paramStr5, paramStr6, paramStr7, paramStr8, paramStr9, paramStr10, paramDate1, paramDate2, paramBool1, paramBool2, paramDb1, paramDb2, paramInt1, paramInt2);
            }

            message = ConvertMessageToJson(header, dt);
            ws.Send(message);
        }

        /// <summary>
        /// Passes scriptPath to the repository and wraps its string result. On success the reply
        /// uses the same "Data Berhasil Disimpan" text as the save handlers.
        /// </summary>
        private void ExecuteScript(string header, string scriptPath, WebSocket ws)
        {
            string pesan = "";
            Pesan pesan1 = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.ExecuteScript(scriptPath);
            }

            if (pesan == "Berhasil")
            {
                pesan1.Status = "success";
                pesan1.Keterangan = "Data Berhasil Disimpan";
            }
            else
            {
                pesan1.Status = "error";
                pesan1.Keterangan = pesan;
            }
            message = ConvertMessageToJson(header, pesan1);
            ws.Send(message);
        }

        /// <summary>
        /// Passes the gambar string and kodePegawai to simpanGambar. The image data is not decoded
        /// or checked here, only forwarded.
        /// </summary>
        private void simpanGambar(string header, string gambar, string kodePegawai, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.simpanGambar(gambar, kodePegawai);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards namaFile to getGambar and relays the returned Pesan, renaming only a "Berhasil"
        /// status.
        /// </summary>
        private void getGambar(string header, string namaFile, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            string message;
            using (var dbContext = new DbContextFbird())
            {
                _repositoryHelper = new HelperRepository(dbContext);
                pesan = _repositoryHelper.getGambar(namaFile);
            }

            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            message = ConvertMessageToJson(header, pesan);
            ws.Send(message);
        }


        #endregion



        #region AKUNTANSI

        /// <summary>
        /// The accounting handlers send AkuntansiRepository's DataTable straight back, with no
        /// Status field. This one reports as of the single date Date1.
        /// </summary>
        private void GetDataNeraca(string header, DateTime Date1, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(dbContext);
                dataTable = _repositoryAkuntansi.GetDataNeraca(Date1);
            }
            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }

        /// <summary>
        /// The IDateMultiPeriode object is passed to the repository unchanged. Any periods it
        /// describes are handled entirely by the repository.
        /// </summary>
        private void NeracaMultiPeriode(string header, IDateMultiPeriode dateMultiPeriode, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(dbContext);
                dataTable = _repositoryAkuntansi.NeracaMultiPeriode(dateMultiPeriode);
            }
            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards the Date1 to Date2 range and the JenisLapora value to GetDataLabaRugi and sends
        /// the resulting table.
        /// </summary>
        private void GetDataLabaRugi(string header, DateTime Date1, DateTime Date2, string JenisLapora, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(dbContext);
                dataTable = _repositoryAkuntansi.GetDataLabaRugi(Date1, Date2, JenisLapora);
            }
            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards the period object to LabaRugiMultiPeriodeLangsung and sends the table it
        /// returns.
        /// </summary>
        private void LabaRugiMultiPeriodeLangsung(string header, IDateMultiPeriode dateMultiPeriode, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(dbContext);
                dataTable = _repositoryAkuntansi.LabaRugiMultiPeriodeLangsung(dateMultiPeriode);
            }
            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards the same kind of period object to LabaRugiMultiPeriodeStandart and sends the
        /// table it returns.
        /// </summary>
        private void LabaRugiMultiPeriodeStandart(string header, IDateMultiPeriode dateMultiPeriode, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(dbContext);
                dataTable = _repositoryAkuntansi.LabaRugiMultiPeriodeStandart(dateMultiPeriode);
            }
            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }

        /// <summary>
        /// Forwards the Date1 to Date2 range, JenisLaporan and JenisKas to GetDataArusKas in that
        /// order and sends the resulting table.
        /// </summary>
        private void GetDataArusKas(string header, DateTime Date1, DateTime Date2, string JenisLaporan, string JenisKas, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(dbContext);
                dataTable = _repositoryAkuntansi.GetDataArusKas(Date1, Date2, JenisLaporan, JenisKas);
            }
            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }




        /// <summary>
        /// JenisKas comes before the period object here, matching the order
        /// AkuntansiRepository.ArusKasLangsungMultiPeriode receives them.
        /// </summary>
        private void ArusKasLangsungMultiPeriode(string header, string JenisKas, IDateMultiPeriode dateMultiPeriode, WebSocket ws)
        {
            DataTable dataTable = new DataTable();
            using (var dbContext = new DbContextFbird())
            {
                _repositoryAkuntansi = new AkuntansiRepository(dbContext);
                dataTable = _repositoryAkuntansi.ArusKasLangsungMultiPeriode(JenisKas, dateMultiPeriode);
            }
            string message = ConvertMessageToJson(header, dataTable);
            ws.Send(message);
        }


        #endregion
    }

}

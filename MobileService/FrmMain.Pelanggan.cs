/*
 * Serves PelangganRepository requests over a WebSocket in the same way as the Kas handlers. Each
 * handler opens a DbContextFbird, replaces the shared _repositoryPelanggan with a repository on
 * that context, makes one call, and sends ConvertMessageToJson(header, result) back on ws. Pesan
 * results have "Berhasil" rewritten to "success", with any other status left as is, while list and
 * DataTable results go out without a wrapper. UpdateDefaultJenisPelanggan is the only handler that
 * turns a string result into a success or error Pesan, and no handler catches exceptions, so a
 * failed call sends nothing.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using WebSocketSharp;


namespace MobileService
{
    //CONTROLLER PELANGGAN
    partial class FrmMain
    {
        /// <summary>
        /// Replies with the Pesan that GetIDJPelangganAPI builds for KodePelanggan, after the
        /// status rewrite.
        /// </summary>
        private void GetIDJPelangganAPI(string KodePelanggan, string header, WebSocket ws)
        {
          
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                // The field is overwritten on each call and used only while this context is open.
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetIDJPelangganAPI(KodePelanggan);
              
            }
            // The match is exact and case-sensitive; any other status, such as an error text from
            // the repository, is forwarded unchanged.
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Looks up by NamaJenisPelanggan instead of a customer code and replies in the same way.
        /// </summary>
        private void GetIDJPelangganByName(string NamaJenisPelanggan, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetIDJPelangganByName(NamaJenisPelanggan); 

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// ID arrives as a string and is passed to the repository without parsing, so any format
        /// check is left to the repository.
        /// </summary>
        private void GetNamaJPelanggan(string ID, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetNamaJPelanggan(ID);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Default is forwarded untouched, and the PelangganDT rows are sent as a bare list.
        /// </summary>
        private void GetPelangganCB(string Default, string header, WebSocket ws)
        {
           
            var pelanggan = new List<PelangganDT>();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                // Materialized before the context is disposed, so the list does not depend on an
                // open connection.
                pelanggan = _repositoryPelanggan.GetPelangganCB(Default).ToList();

            }
            string data = ConvertMessageToJson(header, pelanggan);
            ws.Send(data);
        }
       
        /// <summary>
        /// Takes no lookup value and returns the repository's Pesan after the status rewrite.
        /// </summary>
        private void GetDefaultIDJPelanggan(string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetDefaultIDJPelanggan();

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Sends the Pesan from GetKodePelangganAPI for Nama. GetKodePelangganExact below also
        /// takes a name but makes a separate repository call.
        /// </summary>
        private void GetKodePelangganAPI(string Nama, string header, WebSocket ws)
        {
            Pesan pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetKodePelangganAPI(Nama);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Forwards cari, the integer statusaktif and NameSorting. Unlike the Kas list, it takes no
        /// separate sort-direction argument.
        /// </summary>
        private void GetPelangganAll(string cari, int statusaktif, string NameSorting, string header, WebSocket ws)
        {
            var pelanggan = new List<PelangganDT>();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pelanggan = _repositoryPelanggan.GetPelangganAll(cari, statusaktif, NameSorting).ToList();

            }
            string data = ConvertMessageToJson(header, pelanggan);
            ws.Send(data);
        }
        /// <summary>
        /// The repository returns a string here, so the reply is a Pesan built in this method
        /// rather than one from the repository.
        /// </summary>
        private void UpdateDefaultJenisPelanggan(string header, string IDJenisPelanggan, WebSocket ws)
        {
            var ret = "";
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                ret = _repositoryPelanggan.UpdateDefaultJenisPelanggan(IDJenisPelanggan);

            }
            // Only exactly "Berhasil" yields status "success" with a fixed message; any other
            // string, including an empty one, is sent back as the error text.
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
        /// A DataTable keeps its rows in memory, so it needs no ToList and stays readable after the
        /// context is disposed.
        /// </summary>
        private void GetListKotaAll(string header, WebSocket ws) 
        {

            var pelanggan = new DataTable();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pelanggan = _repositoryPelanggan.GetListKotaAll();

            }
            string data = ConvertMessageToJson(header, pelanggan);
            ws.Send(data);
        }
        /// <summary>
        /// Both NomorKartu and UbahNomorKartu go to the repository, which decides what the Pesan
        /// reports; this handler only applies the status rewrite.
        /// </summary>
        private void GetDuplicateNomorKartu(string header, string NomorKartu, string UbahNomorKartu, WebSocket ws)
        {
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetDuplicateNomorKartu(NomorKartu, UbahNomorKartu);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Replies with the Pesan that GetMaxPiutang returns for KodePelanggan.
        /// </summary>
        private void GetMaxPiutang(string KodePelanggan, string header, WebSocket ws)
        {
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetMaxPiutang(KodePelanggan);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Same flow as GetMaxPiutang, but it calls GetTotalPiutang for the same KodePelanggan.
        /// </summary>
        private void GetTotalPiutang(string KodePelanggan, string header, WebSocket ws)
        {
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetTotalPiutang(KodePelanggan);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Sends the Pesan that GetStatusHargaPenjualanAPI returns for Kode, with "Berhasil"
        /// rewritten to "success".
        /// </summary>
        private void GetStatusHargaPenjualanAPI(string Kode, string header, WebSocket ws)
        {
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetStatusHargaPenjualanAPI(Kode);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }
        /// <summary>
        /// Replies with the Pesan that GetKodeSalesPelanggan builds for Kode, after the same status
        /// rewrite.
        /// </summary>
        private void GetKodeSalesPelanggan(string Kode, string header, WebSocket ws)
        {
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetKodeSalesPelanggan(Kode);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }

        /// <summary>
        /// Takes a name like GetKodePelangganAPI, but calls the repository's GetKodePelangganExact,
        /// and replies the same way.
        /// </summary>
        private void GetKodePelangganExact(string Nama, string header, WebSocket ws)
        {
            var pesan = new Pesan();
            using (var context = new DbContextFbird())
            {
                _repositoryPelanggan = new PelangganRepository(context);
                pesan = _repositoryPelanggan.GetKodePelangganExact(Nama);

            }
            if (pesan.Status == "Berhasil")
            {
                pesan.Status = "success";
            }
            string data = ConvertMessageToJson(header, pesan);
            ws.Send(data);
        }

    }
}

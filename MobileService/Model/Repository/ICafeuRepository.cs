/*
 * Declares cafe order and meja data access. Saves return a Pesan instead of a string, and order
 * queries return a DataTable or a List of OPenjualanDTCafe rows.
 */
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;

namespace MobileService.Model.Repository
{
    public interface ICafeuRepository
    {
        Pesan SimpanOrderPenjualanCafe(System.Data.DataTable Obj, string enumStatus);
        Pesan UbahOrderPenjualan(System.Data.DataTable Obj);
        System.Data.DataTable GetDataMeja(string Nama, bool status);
        System.Data.DataTable GetDataOrderMeja(DateTime date, string IDMeja);
        /// <summary>
        /// perintah picks the command, and ID and Status are passed as strings.
        /// </summary>
        Pesan SimpanMeja(string ID, string Nama, string Status, string perintah);
        Pesan SimpanOrderPenjualanKetOrang(string Nomor, int KetOrang);
        Pesan GetCekMejaDipakai(string ID);
        /// <summary>
        /// ID is a string while IDGanti is an int.
        /// </summary>
        Pesan SimpanGantiMeja(string ID, string Nomor, int IDGanti);
        /// <summary>
        /// StatusOrder is an int, and jenisPembayaran defaults to "Semua" when the caller omits it.
        /// </summary>
        System.Data.DataTable GetDataOrderPenjualan(string Cari, string Operator, string StatusBayar, int StatusOrder,string jenisPembayaran = "Semua");
        Pesan GetNoUrutTambahMenu(string NomorOrder);
        List<OPenjualanDTCafe> GetOPenjualans(string NomorOrder);
    }
}

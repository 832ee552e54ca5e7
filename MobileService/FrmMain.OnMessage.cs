/*
 * Dispatches each text message received on a WebSocket connection to one FrmMain handler, chosen
 * by the command name in the message's headerX member. The raw text has quote-dollar pairs
 * collapsed and is deserialized into a MessageResult. A single switch then converts the members
 * the chosen command needs (dates, booleans, integers, doubles, or nested JSON turned into
 * DataTable or entity objects) before calling the handler. Nearly every handler is given the
 * command name and the socket the message arrived on; the few that are not receive only a
 * deserialized object. The method's own variables live for one message only, and any exception
 * from deserialization, conversion or a handler is caught at the end and passed to the logger.
 */
using CymeNo;
using AxataModernUI.Controls;
using CymeNo.Helper;
using CymeNo.Helper.Dto;
using CymeNo.Helper.Model;
using CymeNo.Settings;
using Dapper;
using Dapper.Contrib.Extensions;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using Newtonsoft.Json;
using NLog;
using RestSharp;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WebSocketSharp;

namespace MobileService
{
    public partial class FrmMain : AxataForm
    {
        /// <summary>
        /// The socket arrives as a third parameter beside the usual sender and event arguments, and
        /// it is that object, not sender, that is forwarded to the handlers; sender itself is never
        /// read. Each handler runs to completion inside this call before the method returns, so a
        /// slow handler delays the return of this method for that message.
        /// </summary>
        void _ws_OnMessage(object sender, MessageEventArgs e, WebSocket _ws)
        {
            // Scratch strings for one message, all starting empty. Only a subset of cases fills
            // them, mainly get_by_name_*, get_all_*, get_detail_*, get_grafik_* and the
            // get_laporan_neraca, labarugi and aruskas cases, just before their handler call.
            // Because they are locals, a value set while handling one message cannot leak into the
            // next; most cases below pass json members directly and leave these untouched.
            string str = "", strTglAwal = "", strTglAkhir = "", strFilter = "", strLimit = "", strLenData = "";
            // strJenis, strKode, strDataJson and strLenData follow the same rule. strDataJson
            // takes namakas in get_saldo_awal_buku_kas but data in the aruskas and hourly-activity
            // chart cases, and strLenData takes jenis only in get_laporan_labarugi, so what each
            // holds depends entirely on the case that set it.
            string strJenis = "", strDataJson = "", strKode = "";

            // Every double quote directly followed by a dollar sign loses the dollar sign before
            // parsing, anywhere in the text: a key written as "$headerX" becomes "headerX", and a
            // string value that begins with $ is shortened the same way. This line sits before the
            // try block, so an exception raised here does not reach the logger at the end of the
            // method.
            string ret = e.Data.Replace("\"$", "\"");
            // The try covers deserialization and the whole dispatch, so an exception from any
            // conversion or any handler ends the work for the current message only and is logged
            // below; nothing here sends an error reply.
            try
            {
                // Invalid JSON throws here and is logged, with no handler called. Every later
                // json.X.value access needs member X to be non-null; when a command's sender
                // leaves out a member that its case reads, the dereference throws and that message
                // also ends in the catch.
                MessageResult json = JsonConvert.DeserializeObject<MessageResult>(ret);
                // A message without a headerX member is dropped silently: nothing is dispatched
                // and nothing is logged.
                if (json.headerX != null)
                {
                    // The command name is matched exactly and case-sensitively, so "Login" would
                    // not reach the "login" case, and with no default section an unknown name does
                    // nothing. All case sections share one declaration space, which is why locals
                    // declared in different cases need distinct names (tglawal, tglawal2,
                    // tglawal25, dt1a and so on) and why a variable declared in one case, such as
                    // dtSupplier or dt, can be assigned again in a later case. Adding a label that
                    // already exists is a compile error.
                    switch (json.headerX.value)
                    {
                        case "socket_id":
                            // Removes the literal prefix "socketId: ", trailing space included,
                            // wherever it occurs: "socketId: 42" yields "42", and text without the
                            // prefix passes through unchanged.
                            var socketId = json.data.value.Replace("socketId: ", "");
                            var namaToko = GetNamaToko();
                            var alamat = GetAlamatToko();
                            // Spaces are removed from the label text before registration, so a
                            // displayed "AB 12 34" is sent as "AB1234". The socket_id handling is
                            // the only case here that reads form state and calls GetNamaToko and
                            // GetAlamatToko.
                            RegisterHandler(lblIdCloud.Text.Replace(" ", ""), namaToko, socketId, alamat, _ws);
                            // ShowDataCloudForm is reached only after RegisterHandler returns
                            // without throwing; if registration fails, the catch logs the error
                            // and the form is not shown.
                            ShowDataCloudForm();

                            break;
                        case "get_kodeakun_setting":
                            // The argument shape here, payload then command name then socket, is
                            // shared by many handlers, but others take the command name first.
                            // Because these values are all strings, a swapped order still
                            // compiles, so each new case must be checked against the target's
                            // parameter list.
                            GetKodeAkunSetting(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_cari_akun":
                            // JenisKas and TampilkanSemua go through Convert.ToBoolean, which
                            // accepts only "True" or "False" in any letter case, with surrounding
                            // whitespace allowed, and returns false for a null string; "1" or
                            // "yes" throws FormatException. DebetOrKredit goes through
                            // Convert.ToInt32, which returns 0 for null and throws on text such as
                            // "D" or "1.5".
                            GetCariAkun(json.headerX.value, json.Nama.value, json.Kategori.value, Convert.ToBoolean(json.JenisKas.value),
                                Convert.ToInt32(json.DebetOrKredit.value), Convert.ToBoolean(json.TampilkanSemua.value), _ws);
                            break;
                        case "simpan_akun":
                            // data carries a second JSON document as a string and is parsed again,
                            // here into AkunTUHL. JsonConvert throws ArgumentNullException for a
                            // null string, which the catch logs, but returns null for an empty
                            // one, so SimpanAkun can be handed a null item.
                            var itemAkun = JsonConvert.DeserializeObject<AkunTUHL>(json.data.value);
                            // SimpanAkun takes the command name before perintah, whereas
                            // SimpanPegawai, SimpanUser, SimpanKas and SimpanKomponenGaji below
                            // take perintah before the command name. Both values are plain
                            // strings, so getting the order wrong compiles and hands each value to
                            // the other parameter.
                            SimpanAkun(itemAkun, json.headerX.value, json.perintah.value, _ws);
                            break;
                        case "simpan_setting_akun":
                            // Keterangan, kode and Posisi travel as raw text with no conversion in
                            // this method, so any parsing or validation of them happens inside
                            // SimpanSettingAkun.
                            SimpanSettingAkun(json.headerX.value ,json.Keterangan.value, json.kode.value, json.Posisi.value, _ws);
                            break;
                        case "get_load_akun":
                            // kode is the only filter GetDataAkun receives; get_nama_akun below
                            // passes the same member in the same position to a different handler.
                            GetDataAkun(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_grup_akun":
                            // JenisAkun is forwarded as text to CreateGrupAkun; the kas variant
                            // get_grupakun_kas further down reaches the separate
                            // CreateGrupAkunKasBank with JenisAkun and JenisKas, command name
                            // first.
                            CreateGrupAkun(json.JenisAkun.value, json.headerX.value, _ws);
                            break;
                        case "get_jenislv2_akun":
                            // The level-2 and level-1 lookups read no member besides headerX, so a
                            // message carrying only the command name is enough for them.
                            GetJenisAkunLvl2(json.headerX.value, _ws);
                            break;
                        case "get_jenislv1_akun":
                            GetJenisAkunLvl1(json.headerX.value, _ws);
                            break;
                        case "get_nama_akun":
                            GetNamaAkun(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_listnama_akun":
                            // defaultdisplay is passed through untouched; get_atribut_barang reads
                            // the same member as its last string argument.
                            GetListNamaAkun(json.headerX.value, json.defaultdisplay.value, _ws);
                            break;
                        case "get_namaakun_penyesuaian":
                            // No filter is read for this list; only the command name and the
                            // socket reach the handler.
                            GetListAkunPenyesuaian(json.headerX.value, _ws);
                            break;
                        case "get_alldt_gudang":
                            // GetListeGudang is overloaded: this call passes kode, headerX and the
                            // socket, while get_list_gudang below passes only headerX and the
                            // socket. The compiler picks by argument count, so adding or removing
                            // a parameter on one overload can change which one a call binds to.
                            GetListeGudang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_cari_gudang":
                            // CariNamaOrKode, NameSorting and sort stay raw strings; only
                            // StatusNonAktif is converted, and it must read True or False in any
                            // letter case or the message fails.
                            GetListGudangAll(json.CariNamaOrKode.value, Convert.ToBoolean(json.StatusNonAktif.value), json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "simpan_gudang":
                            // Same two-step parse as simpan_akun, here into GudangObj; a null data
                            // string throws and an empty one yields a null item for SimpanGudang.
                            var itemGudang = JsonConvert.DeserializeObject<GudangObj>(json.data.value);
                            SimpanGudang(itemGudang, json.headerX.value, json.perintah.value, _ws);
                            break;
                        case "get_loaddataubah_gudang":
                            // Here data is handed over as a plain string and is not deserialized,
                            // unlike the simpan_gudang case above.
                            GetListUbahGudangAll(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_transaksi_gudang":
                            GetTransaksiGudang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_kode_gudang":
                            // GetKodeGudang and GetNamaGudang below take the same data member in
                            // the same position; only the handler differs.
                            GetKodeGudang(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_nama_gudang":
                            GetNamaGudang(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_nameall_gudang":
                            GetNamaGudangAll(json.headerX.value, _ws);
                            break;
                        case "get_kodeall_gudang":
                            GetKodeGudangAll(json.headerX.value, _ws);
                            break;
                        case "get_list_gudang":
                            // The two-argument GetListeGudang overload; compare get_alldt_gudang
                            // above, which also sends kode.
                            GetListeGudang(json.headerX.value, _ws);
                            break;
                        case "get_default_gudang":
                            GetDefaultGudang(json.headerX.value, _ws);
                            break;
                        case "get_defaulttukartambah_gudang":
                            GetDefaultKodeGudangTukarTambah(json.headerX.value, _ws);
                            break;
                        case "simpan_barang_gudang":
                            // defaultCabang and defaultUser come from the message itself, not from
                            // any setting read in this method, so the handler receives exactly
                            // what the client sent.
                            PendaftaranBarangKeGudang(json.headerX.value, json.defaultCabang.value, json.defaultUser.value, _ws);
                            break;
                        case "simpan_perbaikan_gudang":
                            // Parameter order differs from the call above: KodeGudang comes
                            // second, then defaultUser, with defaultCabang last, whereas
                            // PendaftaranBarangKeGudang takes defaultCabang before defaultUser.
                            // All are strings, so a swapped order would still compile.
                            PerbaikanGudangOptimized(json.headerX.value, json.KodeGudang.value, json.defaultUser.value, json.defaultCabang.value, _ws);
                            break;
                        case "save_supplier":
                            // data is parsed into the Supplier entity, the same type that
                            // update_supplier and delete_supplier use below.
                            var SupplierObj = JsonConvert.DeserializeObject<Supplier>(json.data.value);
                            // The second argument is the fixed text "new_id" instead of the
                            // command name, so SaveHandlerSupplier receives "new_id" where other
                            // handlers receive headerX; save_pelanggan does the same.
                            SaveHandlerSupplier(SupplierObj, "new_id", _ws);
                            break;
                        case "update_supplier":
                            var updateSupplierObj = JsonConvert.DeserializeObject<Supplier>(json.data.value);
                            // Only the parsed object is passed: neither the command name nor the
                            // socket reaches UpdateHandlerSupplier from here, and delete_supplier
                            // below is called the same way.
                            UpdateHandlerSupplier(updateSupplierObj);
                            break;
                        case "delete_supplier":
                            var delSupplierObj = JsonConvert.DeserializeObject<Supplier>(json.data.value);
                            DeleteHandlerSupplier(delSupplierObj);
                            break;
                        case "get_by_name_supplier":
                            GetByNameHandlerSupplier(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_all_supplier":
                            // The same call also answers get_paginate_supplier near the end of the
                            // switch; the two commands differ only in the headerX text the handler
                            // receives.
                            GetAllSupplier(json.headerX.value, _ws);
                            break;
                        case "get_alldata_supplier":
                            // Seven filter values plus the socket; only StatusNonAktif is
                            // converted, and the address, city, sorting and sort values are passed
                            // as they arrived.
                            GetSupplierAll(json.CariNamaOrKode.value, json.Alamat.value, json.Kota.value, Convert.ToBoolean(json.StatusNonAktif.value), json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "simpan_supplier":
                            // Newtonsoft reads a JSON array of row objects into a DataTable,
                            // taking column types from the first row's values; "[]" gives a table
                            // with no columns and no rows. dtSupplier declared here is reused by
                            // simpan_deposit, hapus_deposit, simpan_supplier_deposit,
                            // hapus_supplier_deposit and simpan_hakakses, since all cases share
                            // the switch's scope.
                            var dtSupplier = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // SimpanSupplier overload that takes perintah; simpan_supplier_deposit
                            // calls a different overload with only the table, command name and
                            // socket, chosen by argument count.
                            SimpanSupplier(dtSupplier, json.headerX.value, json.perintah.value, _ws);
                            break;
                        case "get_nameall_supplier":
                            GetNamaSupplierAll(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_cari_supplier":
                            // Nama and Alamat are the only filters; get_cari_pelanggan below has
                            // the same shape with a different handler.
                            GetCariSupplier(json.Nama.value, json.Alamat.value, json.headerX.value, _ws);
                            break;
                        case "get_loaddataubah_supplier":
                            // data is passed as a plain string here, not deserialized.
                            LoadDataUbahSupplier(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_transaksi_supplier":
                            GetTransaksiSupplier(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_kode_supplier":
                            GetKodeSupplier(json.data.value, json.headerX.value, _ws);
                            break;
                        case "simpan_statusaktif_supplier":
                            // status is read as a boolean here, while simpan_ubahnonaktif_pegawai
                            // parses the same member with Int32.Parse, so a client must send text
                            // such as "True" for this command but digits for that one.
                            GetNonaktif(json.kode.value, Convert.ToBoolean(json.status.value), json.headerX.value, _ws);
                            break;
                        case "get_statusaktif_supplier":
                            GetSupplierStatusAktif(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hitungdeposit_supplier":
                            HitungDepositSupplier(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_kategoriall_emas":
                            // Takes only the command name and the socket, like the other list
                            // cases with no filter.
                            GetKategoriEmas(json.headerX.value, _ws);
                            break;
                        case "get_supplier_export":
                            GetDataExporSupplier(json.headerX.value, _ws);
                            break;
                        case "get_saldoawalhutang_supplier":
                            GetSupplierSaldoAwalHutang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_pegawai_all":
                            // GetPegawaiAll takes the command name first and the socket last; only
                            // StatusNonAktif is converted, and the text filters and the two
                            // sorting values are passed as they arrived.
                            GetPegawaiAll(json.headerX.value, json.CariNamaOrKode.value, json.Alamat.value, json.Kota.value, Convert.ToBoolean(json.StatusNonAktif.value),json.NameSorting.value,json.sort.value, _ws);
                            break;
                        case "save_pegawai":
                            // PegawaiTUHL is also the payload type of save_user below, so the two
                            // commands parse data into the same type and differ only in the
                            // handler.
                            var itemPegawai = JsonConvert.DeserializeObject<PegawaiTUHL>(json.data.value);
                            // perintah precedes the command name in this call, the reverse of
                            // SimpanAkun and SimpanGudang.
                            SimpanPegawai(itemPegawai, json.perintah.value, json.headerX.value, _ws);
                            break;
                        case "get_loaddataubah_pegawai":
                            GetLoadDataUbahPegawai(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_kodeuser_pegawai":
                            GetKodeUser(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_transaksi_pegawai":
                            GetTransaksiUser(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_cari_pegawai":
                            // NamaPegawai and Alamat are read as text; get_kode_pegawai below
                            // reuses NamaPegawai.
                            GetCariPegawai(json.headerX.value, json.NamaPegawai.value, json.Alamat.value, _ws);
                            break;
                        case "get_operator":
                            GetOperator(json.headerX.value, _ws);
                            break;
                        case "get_user_all":
                            // The user list is filtered by username and StatusNonAktif;
                            // StatusNonAktif must be True or False text.
                            GetDataUser(json.headerX.value, json.username.value, Convert.ToBoolean(json.StatusNonAktif.value), _ws);
                            break;
                        case "get_user_pegawai":
                            // perintah and KodePegawai are both forwarded raw, after the command
                            // name.
                            GetPegawaiUser(json.headerX.value, json.perintah.value, json.KodePegawai.value, _ws);
                            break;
                        case "get_kode_pegawai":
                            GetKodePegawai(json.headerX.value, json.NamaPegawai.value, _ws);
                            break;
                        case "save_user":
                            var itemUser = JsonConvert.DeserializeObject<PegawaiTUHL>(json.data.value);
                            // Same argument order as SimpanPegawai: item, perintah, command name,
                            // socket.
                            SimpanUser(itemUser, json.perintah.value, json.headerX.value, _ws);
                            break;
                        case "get_loaddataubah_user":
                            // The user edit lookup is keyed by the username member, not by kode.
                            GetUbahUser(json.username.value, json.headerX.value, _ws);
                            break;
                        case "get_jabatan":
                            GetJabatan(json.headerX.value, _ws);
                            break;
                        case "cek_id_jabatan":
                            // ID stays a string; no numeric parse happens before CekIDJabatan.
                            CekIDJabatan(json.headerX.value, json.ID.value, _ws);
                            break;
                        case "simpan_jabatan":
                            // SimpanJabatan, UbahJabatan and HapusJabatan take their data before
                            // the command name, while CekIDJabatan and CekNamaJabatan take the
                            // command name first.
                            SimpanJabatan(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "ubah_jabatan":
                            UbahJabatan(json.Nama.value, json.ID.value, json.headerX.value, _ws);
                            break;
                        case "hapus_jabatan":
                            HapusJabatan(json.ID.value, json.headerX.value, _ws);
                            break;
                        case "cek_nama_jabatan":
                            CekNamaJabatan(json.headerX.value, json.Nama.value, json.NamaUbah.value, _ws);
                            break;
                        case "simpan_ubahnonaktif_pegawai":
                            // Int32.Parse throws ArgumentNullException on a null status and
                            // FormatException on "" or "True", so this command needs digits such
                            // as "0" or "1"; leading and trailing spaces are tolerated.
                            GetNonaktifPegawai(json.headerX.value, json.kode.value, Int32.Parse(json.status.value), _ws);
                            break;
                        case "save_barangjasa":
                            // BarangTokoTUHL is the payload type for save, update and delete here
                            // and for simpan_barang_ekspor and simpan_ubahbarang_ekspor later.
                            var itemBarang = JsonConvert.DeserializeObject<BarangTokoTUHL>(json.data.value);
                            SaveHandlerBarangJasa(itemBarang, json.headerX.value, _ws);
                            break;
                        case "update_barangjasa":
                            var itemUpBarang = JsonConvert.DeserializeObject<BarangTokoTUHL>(json.data.value);
                            UpdateHandlerBarangJasa(itemUpBarang, json.headerX.value, _ws);
                            break;
                        case "delete_barangjasa":
                            var dellBarang = JsonConvert.DeserializeObject<BarangTokoTUHL>(json.data.value);
                            DeleteHandlerBarangJasa(dellBarang, json.headerX.value, _ws);
                            break;
                        case "get_by_name_barangjasa":
                            GetByNameHandlerBarangJasa(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_by_barangjasa":
                            // Eight values and the socket. ViewData goes through Convert.ToInt32,
                            // so a null string becomes 0 while "abc" or "2.5" throws
                            // FormatException; KeteranganMultiSatuan and DefaultKodeGudang are
                            // passed as text.
                            GetByHandlerBarang(json.headerX.value, json.enumPencarian.value, json.Kategori.value, json.Cari.value, Convert.ToBoolean(json.StatusNonAktif.value), Convert.ToInt32(json.ViewData.value), json.KeteranganMultiSatuan.value, json.DefaultKodeGudang.value, _ws);
                            break;
                        case "get_data_jasa":
                            GetDataJasa(json.headerX.value, json.Cari.value, json.Kategori.value, json.SubKategori.value, Convert.ToBoolean(json.StatusNonAktif.value), _ws);
                            break;
                        case "get_data_paket":
                            // Only the exact text "Ya" maps to 1; "ya", "YA", "Yes", an empty
                            // string or a null value all give 0, because string equality is
                            // ordinal and case-sensitive.
                            int keteranganSatuan = json.defaultBarangTampilkanKeteranganMultiSatuan.value == "Ya" ? 1 : 0;
                            // ViewData is read with int.Parse here but with Convert.ToInt32 in
                            // get_by_barangjasa, so a null ViewData throws ArgumentNullException
                            // in this case but becomes 0 in that one. ViewMenu and StatusNonAktif
                            // must be True or False text.
                            GetDataPaket( json.headerX.value, json.enumPencarian.value, json.Kategori.value, json.Cari.value, Convert.ToBoolean(json.StatusNonAktif.value), Convert.ToBoolean(json.ViewMenu.value), int.Parse(json.ViewData.value), keteranganSatuan, json.DefaultKodeGudang.value, _ws);
                            break;
                        case "get_by_barangjasa_dt":
                            // Thirteen values plus the socket, matched purely by position: data is
                            // read as a boolean, ViewData through Convert.ToInt32, and
                            // defaultBarangTampilkanDataBarangMultiSatuan through int.Parse, which
                            // throws on null or empty text.
                            GetByBarangDT(json.headerX.value, json.enumPencarian.value, json.Kategori.value, json.SubKategori.value, json.Gudang.value, json.Kategori2.value, json.Cari.value, Convert.ToBoolean(json.StatusNonAktif.value), Convert.ToBoolean(json.data.value), Convert.ToInt32(json.ViewData.value),json.KeteranganMultiSatuan.value,json.DefaultKodeGudang.value, int.Parse(json.defaultBarangTampilkanDataBarangMultiSatuan.value), _ws);
                            break;
                        case "get_all_barangjasa":
                            // Seven strings with no conversion, command name first and socket
                            // last.
                            GetAllBarangJasa(json.headerX.value, json.jenisBarang.value, json.data.value, json.KodeGudang.value, json.Rak.value, json.Supplier.value, json.Operator.value, _ws);
                            break;
                        case "get_hargajual_multisatuan":
                            // The five get_hargajual_* variants below all pass kode, the command
                            // name and the socket; only the handler differs between them.
                            GetHargaJualMS(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargajual_jenispelanggan":
                            GetHargaJualJP(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargajual_jenispelanggan_multisatuan":
                            GetHargaJualMSJP(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargajual_jumlahjual":
                            GetHargaJualHJJ(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargajual_jumlahjual_multisatuan":
                            GetHargaJualMSHJJ(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_ubahhargajual_barangjasa":
                            // data, status and jenis are all forwarded as text, so whatever status
                            // and jenis select is decided inside GetUbahHargaJualBarangJasa.
                            GetUbahHargaJualBarangJasa(json.data.value, json.status.value, json.jenis.value, json.headerX.value, _ws);
                            break;
                        case "get_loaddataubah_barang":
                            // Harga stays a string here, while get_hargabelipaket_barang,
                            // get_hargabeli_pembelian and get_dthg_levelharga convert their Harga
                            // to double before the call.
                            GetLoadDataUbah(json.kode.value, json.Harga.value, json.headerX.value, _ws);
                            break;
                        case "get_atribut_barang":
                            // Five text members follow the command name; get_atributdetail_barang
                            // below drops baseStatusJBarang and defaultdisplay and keeps
                            // NamaTabel, Tipe and Nama.
                            GetListAtributBarang(json.headerX.value, json.NamaTabel.value, json.Tipe.value, json.baseStatusJBarang.value, json.Nama.value, json.defaultdisplay.value, _ws);
                            break;
                        case "get_atributdetail_barang":
                            GetListAtributBarangDetail(json.headerX.value, json.NamaTabel.value, json.Tipe.value, json.Nama.value, _ws);
                            break;
                        case "save_atribut_barang":
                            // AtributBarang is the payload type for both the attribute and the
                            // detail-attribute saves; NamaTabel and perintah travel outside data
                            // as separate members.
                            var itemAtribut = JsonConvert.DeserializeObject<AtributBarang>(json.data.value);
                            SimpanAtributBarang(itemAtribut, json.headerX.value, json.NamaTabel.value, json.perintah.value, _ws); // untuk data barang kategori, subkategori, dll
                            break;
                        case "save_atributdetail_barang":
                            var itemDetailAtribut = JsonConvert.DeserializeObject<AtributBarang>(json.data.value);
                            SimpanAtributBarangDetail(itemDetailAtribut, json.headerX.value, json.NamaTabel.value, json.perintah.value, _ws); // untuk data barang kategori, subkategori, dll
                            break;
                        case "get_namaproperti_barang":
                            // CekNamaPropertiBarang is overloaded: this call has three strings
                            // with the command name first, while get_namaproperti2_barang passes
                            // four strings with the command name last, so the choice rests on the
                            // count alone.
                            CekNamaPropertiBarang(json.headerX.value, json.Nama.value, json.NamaTabel.value, _ws);
                            break;
                        case "get_openprice_barang":
                            GetBarangOpenPrice(json.headerX.value, json.KodeBarang.value, _ws);
                            break;
                        case "get_stokminus_barang":
                            GetBarangStokMinus(json.headerX.value, json.KodeBarang.value, _ws);
                            break;
                        case "get_kodegudang_barang":
                            // Nama is the only input to GetKodeGudangAPI.
                            GetKodeGudangAPI(json.headerX.value, json.Nama.value, _ws);
                            break;
                        case "get_transaksi_barang":
                            GetCekBarangTransaksi(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_namaproperti2_barang":
                            CekNamaPropertiBarang(json.Nama.value, json.NamaTabel.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_transaksi_satuan":
                            // kode and ID are both passed as text; no numeric parse happens here.
                            GetCekSatuanTransaksi(json.kode.value, json.ID.value, json.headerX.value, _ws);
                            break;
                        case "get_duplicate_barcode":
                            // GetDuplicateBarcode is overloaded: kode and Barcode here, while
                            // get_duplicate_multibarcode passes only Barcode.
                            GetDuplicateBarcode(json.kode.value, json.Barcode.value, json.headerX.value, _ws);
                            break;
                        case "get_all_gudang":
                            // GetListGudang is a different method from GetListeGudang above, one
                            // letter apart; this one takes the command name first and then data.
                            GetListGudang(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_saldoawal_barang":
                            // Seven text members and one converted boolean; TextUrut and
                            // pencarianSort are forwarded unchanged.
                            GetDataSaldoAwal(json.headerX.value, json.enumPencarian.value, json.Kategori.value, json.Gudang.value, json.Cari.value, json.TextUrut.value, json.pencarianSort.value, Convert.ToBoolean(json.StatusNonAktif.value), _ws);
                            break;
                        case "save_saldoawal_barang":
                            // Parsed into DTSaldoAwalBarang; as with every nested payload, a null
                            // data string throws and an empty one gives a null item.
                            var itemSaldo = JsonConvert.DeserializeObject<DTSaldoAwalBarang>(json.data.value);
                            SimpanSaldoAwalBarang(itemSaldo, json.headerX.value, _ws);
                            break;
                        case "get_cari_kartustok":
                            // Convert.ToDateTime parses with the current culture, so a numeric
                            // text whose day and month are both below 13 is read in the order that
                            // culture uses. A null string gives DateTime.MinValue, and an empty or
                            // unparsable one throws FormatException; every dated case below
                            // behaves this way.
                            DateTime tglAwal = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglAkhir = Convert.ToDateTime(json.tglAkhir.value);
                            // penjualanDecimal goes through Convert.ToInt32: "2" gives 2, a null
                            // string gives 0, and "2.0" throws FormatException.
                            GetKartuStok(json.headerX.value, json.KodeBarang.value, json.KodeCabang.value, json.Nama.value, tglAwal, tglAkhir, Convert.ToInt32(json.penjualanDecimal.value), _ws);
                            break;
                        case "get_statusaktif_barang":
                            GetStatusAktifBarang(json.KodeBarang.value, json.headerX.value, _ws);
                            break;
                        case "get_saldo_barang":
                            GetSaldoBarang(json.KodeBarang.value, json.KodeCabang.value, json.headerX.value, _ws);
                            break;
                        case "get_diskonrp_barang":
                            GetDiskonRp(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "simpan_statusaktif_barang":
                            // The same StatusNonAktif member that list cases use as a filter is
                            // the value being saved here.
                            GetNonaktifBarang(json.headerX.value, json.KodeBarang.value, Convert.ToBoolean(json.StatusNonAktif.value), _ws);
                            break;
                        case "simpan_perbaikanstok_barang":
                            // defaultGudang, defaultCabang and defaultUser all come from the
                            // message, in that order after KodeBarang.
                            SimpanPerbaikanStokBarang(json.headerX.value, json.KodeBarang.value, json.defaultGudang.value, json.defaultCabang.value, json.defaultUser.value, _ws);
                            break;
                        case "get_barang_datatable":
                            // GetDataBarang is overloaded: only the command name and the socket
                            // here, while get_dtbynama_barang passes Nama first.
                            GetDataBarang(json.headerX.value, _ws);
                            break;
                        case "simpan_perbaikanhpp_barang":
                            SimpanPerbaikanHPP(json.headerX.value, json.KodeBarang.value, _ws);
                            break;
                        case "get_hargabeliterakhir_barang":
                            GetHargaBeliTerakhirAPI(json.KodeBarang.value, json.headerX.value, _ws);
                            break;
                        case "get_hargabelirata_barang":
                            GetHargaBeliRataRataAPI(json.KodeBarang.value, json.headerX.value, _ws);
                            break;
                        case "get_nilaipersatuan_barang":
                            // ID is passed as text to this handler, unlike get_batasharga_barang
                            // and get_namasatuan_barang, which convert ID to int first.
                            GetNilaiPerSatuanBarangAPI(json.KodeBarang.value, json.ID.value, json.headerX.value, _ws);
                            break;
                        case "get_hargamultisatuan_barang":
                            HargaMultiSatuanAPI(json.KodeBarang.value, json.Harga.value, json.headerX.value, _ws);
                            break;
                        case "save_stokopname_barang":
                            var itemOpname = JsonConvert.DeserializeObject<StokOpname>(json.data.value);
                            // StokOpname is the payload type for both the save and the delete
                            // command below.
                            SimpanStokOpname(itemOpname, json.headerX.value, _ws);
                            break;
                        case "hapus_stokopname_barang":
                            var itemOpname2 = JsonConvert.DeserializeObject<StokOpname>(json.data.value);
                            HapusStokOpname(itemOpname2, json.headerX.value, _ws);
                            break;
                        case "get_cekpembelian_mitra":
                            GetCekPembelianMitra(json.KodeBarang.value, json.ID.value, json.NomorKerjasamamitra.value, Convert.ToDouble(json.Jumlah.value), json.defaultEnumVersiAplikasi.value, json.headerX.value, _ws);
                            break;
                        case "get_idsatuan_barang":
                            GetIDSatuanAPI(json.KodeBarang.value, json.headerX.value, _ws);
                            break;
                        case "get_stridsatuan_barang":
                            GetStrIDSatuanAPI(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_ceksatuan_barang":
                            // data and NomorTransaksi are forwarded unchanged.
                            GetCekSatuanBarang(json.data.value, json.NomorTransaksi.value, json.headerX.value, _ws);
                            break;
                        case "get_batasharga_barang":
                            // ID is converted with Convert.ToInt32, so a null ID becomes 0 and a
                            // non-numeric one throws.
                            GetBatasHarga(json.KodeBarang.value, Convert.ToInt32(json.ID.value), json.headerX.value, _ws);
                            break;
                        case "get_namasatuan_barang":
                            GetNamaSatuan(Convert.ToInt32(json.ID.value), json.headerX.value, _ws);
                            break;
                        case "get_idrak_barang":
                            GetIDRakAPI(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_namarak_barang":
                            GetNamaRak(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_carisatuan_barang":
                            // ID is converted to int while Cari, Pelanggan and jenis stay text;
                            // get_carisatuanpembelian_barang below drops Pelanggan and jenis.
                            GetListCariSatuanBarang(json.kode.value, Convert.ToInt32(json.ID.value), json.Cari.value, json.Pelanggan.value, json.jenis.value, json.headerX.value, _ws);
                            break;
                        case "get_carisatuanpembelian_barang":
                            GetListCariSatuanBarangPembelian(json.kode.value, Convert.ToInt32(json.ID.value), json.Cari.value, json.headerX.value, _ws);
                            break;
                        case "get_barcode_barang":
                            GetBarcodeBarang(json.KodeBarang.value, json.ID.value, json.headerX.value, _ws);
                            break;
                        case "simpan_ubahstok_barang":
                            SimpanUbahStokMinimal(json.kode.value, Convert.ToDouble(json.data.value), json.perintah.value, json.headerX.value, _ws);
                            break;
                        case "get_detailserial_barang":
                            GetDetailSerial(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_satuanbarang_barang":
                            GetCekStatusBarang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "simpan_stokminus_barang":
                            // status and data are both read as booleans and must each be True or
                            // False text.
                            GetSimpanStatusStokMinDanOPriceBarang(json.KodeBarang.value, json.Nama.value, Convert.ToBoolean(json.status.value), Convert.ToBoolean(json.data.value), json.headerX.value, _ws);
                            break;
                        case "get_detailpaket_barang":
                            // defaultBarangTampilHargaPokok is parsed with Int32.Parse here and in
                            // many report cases below, so the client must send it as digits for
                            // all of them; a null value throws ArgumentNullException.
                            GetDetailPakets(json.kode.value, Int32.Parse(json.defaultBarangTampilHargaPokok.value), json.headerX.value, _ws);
                            break;
                        case "get_paketkodebarcode_barang":
                            GetDetailPaketsKodeOrBarcode(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_caripaket_barang":
                            // data is read as a boolean here, although the same member carries
                            // text or JSON for other commands.
                            GetCariBahanPaketsAll(json.Nama.value, Convert.ToBoolean(json.data.value), json.headerX.value, _ws);
                            break;
                        case "get_caribarang_barcodeall":
                            GetCariBarangBarcodeAll(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_cekkode_barang":
                            GetCekKodeBarang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargabelipaket_barang":
                            // Harga is converted to double before the call; ID stays text.
                            GetHargaBeliBarangPaketAPI(json.KodeBarang.value, json.ID.value, Convert.ToDouble(json.Harga.value), json.headerX.value, _ws);
                            break;
                        case "get_cekserialdb_barang":
                            GetCekSerialDB(json.data.value, json.headerX.value, _ws);
                            break;
                        case "save_penyesuaianstok_barang":
                            // PenyesuaianStok is the payload type for both the save and the delete
                            // command below.
                            var itemPenyesuaianStok = JsonConvert.DeserializeObject<PenyesuaianStok>(json.data.value);
                            SimpanPenyesuaianStok(itemPenyesuaianStok, json.headerX.value, _ws);
                            break;
                        case "get_kodenamabarang_stokopname":
                            GetCekBarangTidakAktifStokOpname(json.data.value, json.headerX.value, _ws);
                            break;
                        case "hapus_penyesuaianstok_barang":
                            var itemPenyesuaianStok2 = JsonConvert.DeserializeObject<PenyesuaianStok>(json.data.value);
                            HapusPenyesuaianStok(itemPenyesuaianStok2, json.headerX.value, _ws);
                            break;
                        case "get_idkategori_barang":
                            // The five GetID* lookups here share one shape: Nama, status, command
                            // name and socket, all text.
                            GetIDKategori(json.Nama.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_idsubkategori_barang":
                            GetIDSubKategori(json.Nama.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_idsatuan2_barang":
                            GetIDSatuan(json.Nama.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_idmotif_barang":
                            GetIDMotif(json.Nama.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_idukuran_barang":
                            GetIDUkuran(json.Nama.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_dtbynama_barang":
                            // Second GetDataBarang overload, with Nama before the command name.
                            GetDataBarang(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_perbarang_kartustok":
                            // The two kartustok cases read the same members and date pair in the
                            // same order and differ only in the handler receiving them,
                            // GetDataKartuStokPerBarang or GetDataKartuStok.
                            DateTime tglAwalpb = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglAkhirpb = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataKartuStokPerBarang(json.KodeBarang.value, json.jenis.value, json.Tipetransaksi.value, json.Nama.value, json.TextUrut.value, json.sort.value, tglAwalpb, tglAkhirpb, json.Supplier.value, json.headerX.value, _ws);
                            break;
                        case "get_semuabarang_kartustok":
                            DateTime tglAwalsb = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglAkhirsb = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataKartuStok(json.KodeBarang.value, json.jenis.value, json.Tipetransaksi.value, json.Nama.value, json.TextUrut.value, json.sort.value, tglAwalsb, tglAkhirsb, json.Supplier.value, json.headerX.value, _ws);
                            break;
                        case "get_detailmasukkeluar_barang":
                            GetBarangMasukKeluar(json.data.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_statusstokminus_barang":
                            StatusStokMinusBarang(json.KodeBarang.value, json.headerX.value, _ws);
                            break;
                        case "simpan_mutasistok":
                            // Parsed into a DataTable, then handed over with the command name and
                            // the socket.
                            var itemMasuk = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanMutasiStok( itemMasuk, json.headerX.value, _ws );
                            break;
                        case "get_data_mutasistok":
                            DateTime tglawal3 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir3 = Convert.ToDateTime(json.tglAkhir.value);
                            // KasAsal and KasTujuan are passed as text among the nine values.
                            GetDataMutasiStok(json.Cari.value, tglawal3, tglakhir3, json.KasAsal.value, json.KasTujuan.value, json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "hapus_mutasistok":
                            var _dt = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // defaultUser from the message is passed alongside the parsed table.
                            HapusMutasiStok(_dt, json.defaultUser.value, json.headerX.value, _ws);
                            break;
                        case "get_detail_mutasistok":
                            GetMutasistok(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_detail_stokopname":
                            GetStokOpname(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_dthargabeli_barang":
                            // GetDataHargaBeli is overloaded: this call passes Kategori and
                            // SubKategori first with two booleans and two dates, while
                            // get_hargabeli_penyesuaianharga passes the command name first with a
                            // double.
                            DateTime dt3 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt4 = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataHargaBeli(json.Kategori.value, json.SubKategori.value, Convert.ToBoolean(json.status.value), dt3, dt4, Convert.ToBoolean(json.StatusNonAktif.value), json.baseStatusJBarang.value, json.headerX.value, _ws);
                            break;
                        case "get_stokminimal_barang":
                            GetListStokMinimal(json.headerX.value, _ws);
                            break;
                        case "get_expireddate_barang":
                            // Jumlah is parsed as a double and then cast, which truncates toward
                            // zero: "7.9" becomes 7 and "-2.5" becomes -2. Double.Parse throws on
                            // a null string and follows the current culture's separators.
                            GetListExpiredDate((int)Double.Parse(json.Jumlah.value), json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_duplicate_multibarcode":
                            // Single-string overload of GetDuplicateBarcode, Barcode only.
                            GetDuplicateBarcode(json.Barcode.value, json.headerX.value, _ws);
                            break;
                        case "get_ubahduplicate_multibarcode":
                            GetDuplicateUbahBarcode(json.Barcode.value, json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_list_cabang":
                            GetListCabang(json.headerX.value, _ws);
                            break;
                        case "get_cekhapus_barang":
                            GetCekHapusBarang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargajual_barang":
                            // GetHargaJual is overloaded: two strings here, seven values in
                            // get_hargajual_penjualan.
                            GetHargaJual(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargajual_satuanbarang":
                            // IDSatuan is passed as text, unlike get_jumlah_hemat, which parses it
                            // to int.
                            GetHargaJualSatuan(json.kode.value, json.IDSatuan.value, json.headerX.value, _ws);
                            break;
                        case "get_status_hargajual":
                            GetCekStatusHargaJual(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargabeli_pembelian":
                            // Harga is converted to double and IDSatuan stays text.
                            GetHargaBeliPembelian(json.kode.value, json.IDSatuan.value, Convert.ToDouble(json.Harga.value), json.headerX.value, _ws);
                            break;
                        case "get_satuanterkecil_barang":
                            GetSatuanTerkecil(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_dthgsatuan_pembelian":
                            DTHGSatuanPembelian(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_dthg_pelanggan":
                            DTHGPelanggan(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_dthg_satuan":
                            DTHGSatuan(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_dthgpelanggan_multisatuan":
                            // The data member is parsed into a DataTable named data;
                            // get_dthgjumlah_multisatuan below does the same into data2, since the
                            // names must differ across the shared scope.
                            var data = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            DTHGPelangganMultiSatuan(json.kode.value, data, json.headerX.value, _ws);
                            break;
                        case "get_dthg_jumlah":
                            DTHGJumlah(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_dthgjumlah_multisatuan":
                            var data2 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // SatuanKecil is forwarded as text between kode and the parsed table.
                            DTHGJumlahMultiSatuan(json.kode.value, json.SatuanKecil.value, data2, json.headerX.value, _ws);
                            break;
                        case "get_dthg_levelharga":
                            // Harga and data are both read as doubles and status as a boolean; a
                            // null data gives 0 while an empty one throws.
                            DTHGLevelHarga(json.kode.value, Convert.ToDouble(json.Harga.value),Convert.ToDouble(json.data.value), Convert.ToBoolean(json.status.value), json.headerX.value, _ws);
                            break;
                        case "get_idatribut_barang":
                            GetIdAtributBarang(json.NamaTabel.value, json.Nama.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_idatributdetail_barang":
                            GetIdAtributBarangDetail(json.NamaTabel.value, json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_databarang_kartustok":
                            GetDataBarangKartuStok(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_foto_barang":
                            GetBarangWithPhoto(json.headerX.value, _ws);
                            break;



                        case "get_kodesupplier_barang":
                            // The six per-kode lookups from here take the command name first and
                            // kode second.
                            GetKodeSupplierBarang(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_namasupplier_barang":
                            GetNamaSupplierBarang(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_expired_barang":
                            GetExpiredDateBarang(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_jumlahminimal_barang":
                            GetJumlahMinimalBarang(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_statusopenprice_barang":
                            GetStatusOpenPrice(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_statusubahdiskon_barang":
                            GetStatusUbahDiskon(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_barangjasa_tablet":
                            // status is passed as raw text to GetBarangJasaTablet.
                            GetBarangJasaTablet(json.Nama.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "simpan_statusfavorit_barang":
                            // status is parsed with Int32.Parse, so "1" works, while "True" or an
                            // empty string throws.
                            SimpanStatusFavorit(json.kode.value, Int32.Parse(json.status.value), json.headerX.value, _ws);
                            break;
                        case "get_hargabarang_penjualan":
                            // ID is parsed with Int32.Parse and sits after kode, the command name
                            // coming first.
                            GetHargaBarangPenjualanAPI(json.headerX.value, json.kode.value, Int32.Parse(json.ID.value), _ws);
                            break;

                        case "get_levelharga_barang":
                            GetBarangLevelHarga(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_statuslevelharga_barang":
                            GetCekStatusLevelHarga(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_diskon_barang":
                            // data is passed raw to GetDiskon after the command name.
                            GetDiskon(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_satuan_and_barcode":
                            GetSatuanAndBarcodes(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargasatuan_barcode":
                            GetHargaSatuan(json.headerX.value, json.kode.value, json.data.value, _ws);
                            break;
                        case "get_satuan_barcode":
                            GetSatuan(json.headerX.value, json.data.value, _ws);
                            break;
                        case "save_pelanggan":
                            // Parsed into the Pelanggan entity, the type update_pelanggan and
                            // delete_pelanggan also use.
                            var PelangganObj = JsonConvert.DeserializeObject<Pelanggan>(json.data.value);
                            // As with save_supplier, the fixed text "new_id" stands where other
                            // handlers receive the command name.
                            SaveHandlerPelanggan(PelangganObj, "new_id", _ws);
                            break;
                        case "update_pelanggan":
                            var updatePelangganObj = JsonConvert.DeserializeObject<Pelanggan>(json.data.value);
                            // Only the parsed object is passed; neither the command name nor the
                            // socket reaches the update or delete handler.
                            UpdateHandlerPelanggan(updatePelangganObj);
                            break;
                        case "delete_pelanggan":
                            var delPelangganObj = JsonConvert.DeserializeObject<Pelanggan>(json.data.value);
                            DeleteHandlerPelanggan(delPelangganObj);
                            break;
                        case "get_by_name_pelanggan":
                            GetByNameHandlerPelanggan(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_all_pelanggan":
                            GetAllPelanggan(json.headerX.value, _ws);
                            break;
                        case "get_jenis_pelanggan":
                            // Both customer-type lookups take the command name first and Nama
                            // second.
                            GetJenisPelanggans(json.headerX.value,json.Nama.value, _ws);
                            break;
                        case "get_all_jenis_pelanggan":
                            GetJenisPelanggansAllAPI(json.headerX.value, json.Nama.value, _ws);
                            break;
                        case "get_by_pelanggan":
                            // Ten values plus the socket; StatusNonAktif is converted to a boolean
                            // and ViewData through Convert.ToInt32, so a null ViewData becomes 0.
                            GetCariPelangganAdvance(json.headerX.value, json.Nama.value, json.CariNamaOrKode.value, json.Alamat.value, json.Kota.value, Convert.ToBoolean(json.StatusNonAktif.value), json.NameSorting.value, json.NamaSales.value, json.sort.value, Convert.ToInt32(json.ViewData.value), _ws);
                            break;
                        case "get_atribut_jenispelanggan":
                            GetAtributJenisPelanggan(json.headerX.value, json.Nama.value, _ws);
                            break;
                        case "simpan_pelanggan":
                            // PelangganInput is a different type from the Pelanggan used by
                            // save_pelanggan, so the two save commands parse data into different
                            // types and call different handlers.
                            var itemPelanggan = JsonConvert.DeserializeObject<PelangganInput>(json.data.value);
                            SimpanPelanggan(itemPelanggan, json.headerX.value, json.perintah.value, _ws);
                            break;
                        case "simpan_jenis_pelanggan":
                            var itemJenis = JsonConvert.DeserializeObject<TBJenisPelanggan>(json.data.value);
                            SimpanJenisPelanggan(itemJenis, json.headerX.value, json.perintah.value, _ws);
                            break;
                        case "get_loaddataubah_pelanggan":
                            // kode and data are both raw strings here.
                            GetUbahPelanggan(json.kode.value, json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_transaksi_pelanggan":
                            // status is passed as text to GetTransaksiPelanggan, not converted.
                            GetTransaksiPelanggan(json.kode.value, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_statusaktif_pelanggan":
                            GetPelangganStatusAktif(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hitungdeposit_pelanggan":
                            HitungDepositPelanggan(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_cari_pelanggan":
                            GetCariPelanggan(json.Nama.value, json.Alamat.value, json.headerX.value, _ws);
                            break;
                        case "get_idjenis_pelanggan":
                            GetIDJPelangganAPI(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_idjenisbyname_pelanggan":
                            GetIDJPelangganByName(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_namajenis_pelanggan":
                            GetNamaJPelanggan(json.ID.value, json.headerX.value, _ws);
                            break;
                        case "get_caribarang_pelanggan":
                            GetPelangganCB(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_defaultidjenis_pelanggan":
                            GetDefaultIDJPelanggan( json.headerX.value, _ws);
                            break;
                        case "get_kode_pelanggan":
                            GetKodePelangganAPI(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_alldata_pelanggan":
                            // status is parsed with Int32.Parse between Cari and NameSorting;
                            // non-digit text throws.
                            GetPelangganAll(json.Cari.value,Int32.Parse(json.status.value),json.NameSorting.value, json.headerX.value, _ws);
                            break;
                        case "simpan_defaultjenis_pelanggan":
                            UpdateDefaultJenisPelanggan(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_all_kota":
                            GetListKotaAll(json.headerX.value, _ws);
                            break;
                        case "cek_duplicate_nomorkartu":
                            // Nomor and data are both forwarded as text.
                            GetDuplicateNomorKartu(json.headerX.value, json.Nomor.value,json.data.value, _ws);
                            break;
                        case "get_max_piutang":
                            GetMaxPiutang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_total_piutang":
                            GetTotalPiutang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_statusharga_penjualan":
                            GetStatusHargaPenjualanAPI(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_kodesales_pelanggan":
                            GetKodeSalesPelanggan(json.kode.value, json.headerX.value, _ws);
                                break;
                        case "get_kodeexact_pelanggan":
                            GetKodePelangganExact(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "get_by_name_kas":
                            // GetByNameHandlerKas takes data first, while the get_*_kas lookups
                            // below take the command name first.
                            GetByNameHandlerKas(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_all_kas":
                            // GetAllKas is overloaded: two arguments here, six in get_kas_all.
                            GetAllKas(json.headerX.value, _ws);
                            break;
                        case "get_kode_kas":
                            GetKodeKas(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_nama_kas":
                            GetNamaKas(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_akun_kas":
                            GetAkunKas(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_saldo_kas":
                            GetSaldoKas(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_tutup_transaksi":
                            // The local is named Date with a capital D; get_komisi_kasir declares
                            // date in lower case, and C# treats them as separate variables in the
                            // shared switch scope. This case reads the date member, not tglAwal.
                            var Date = Convert.ToDateTime(json.date.value);
                            GetTutupTransaksi(json.headerX.value, json.data.value, Date, _ws);
                            break;
                        case "get_kas_all":
                            // Six-argument GetAllKas overload with namakas, a converted
                            // StatusNonAktif and two sorting values.
                            GetAllKas(json.headerX.value, json.namakas.value, Convert.ToBoolean(json.StatusNonAktif.value), json.NameSorting.value, json.sort.value,_ws);
                            break;
                        case "save_kas":
                            var itemKas = JsonConvert.DeserializeObject<KasTUHL>(json.data.value);
                            // perintah precedes the command name, as in SimpanPegawai.
                            SimpanKas(itemKas, json.perintah.value, json.headerX.value, _ws);
                            break;
                        case "get_loaddataubah_kas":
                            GetLoadDataUbahKas(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_akun_transaksi":
                            GetAkunTransaksi(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_kas_cb":
                            GetKasCB(json.headerX.value, _ws);
                            break;
                        case "get_saldoawal_kas":
                            // GetSaldoAwalKas is overloaded: three strings here, while
                            // get_saldoawalbyjenis_kas passes jenis and a DateTime.
                            GetSaldoAwalKas(json.headerX.value,  json.Cari.value, json.TextUrut.value, json.sort.value, _ws);
                            break;
                        case "get_grupakun_kas":
                            // JenisAkun and JenisKas stay text, after the command name.
                            CreateGrupAkunKasBank(json.headerX.value, json.JenisAkun.value, json.JenisKas.value,  _ws);
                            break;
                        case "save_saldoawal_kas":
                            var itemSaldoAwal = JsonConvert.DeserializeObject<DTSaldoAwalKas>(json.data.value);
                            SimpanSaldoAwalKas(itemSaldoAwal, json.headerX.value, _ws);
                            break;
                        case "get_statusaktif_kas":
                            GetKasStatusAktif(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "save_masukkeluar_kas":
                            // Parsed into KasMasukOrKeluarDT; the delete command below uses
                            // TransaksiKasDT instead.
                            var itemMasukKeluar = JsonConvert.DeserializeObject<KasMasukOrKeluarDT> (json.data.value);
                            SimpanKasMasukOrKeluar(itemMasukKeluar, json.headerX.value, _ws);
                            break;
                        case "get_nameall_kas":
                            GetKasNama(json.headerX.value, _ws);
                            break;
                        case "hapus_masukkeluar_kas":
                            var itemDeleteMasukKeluar = JsonConvert.DeserializeObject<TransaksiKasDT>(json.data.value);
                            HapusKasMasukOrKeluar(itemDeleteMasukKeluar, json.headerX.value, _ws);
                            break;
                        case "save_mutasi_kas":
                            // TMutasiKas is the payload type for both the save and the delete of a
                            // transfer.
                            var itemMutasiKas = JsonConvert.DeserializeObject<TMutasiKas>(json.data.value);
                            SimpanMutasiKas(itemMutasiKas, json.headerX.value, _ws);
                            break;
                        case "get_mutasi_kas":
                            DateTime tglawal = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir = Convert.ToDateTime(json.tglAkhir.value);
                            // Nine values: Cari, the date pair, KasAsal, KasTujuan, Operator,
                            // NameSorting and sort, command name first.
                            GetListMutasiKAs(json.headerX.value, json.Cari.value, tglawal, tglakhir, json.KasAsal.value, json.KasTujuan.value, json.Operator.value, json.NameSorting.value, json.sort.value, _ws);
                            break;
                        case "hapus_mutasi_kas":
                            var itemDeleteMutasi = JsonConvert.DeserializeObject<TMutasiKas>(json.data.value);
                            HapusMutasiKas(itemDeleteMutasi, json.headerX.value, _ws);
                            break;
                        case "get_buku_kas":
                            DateTime tglawal2 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir2 = Convert.ToDateTime(json.tglAkhir.value);
                            // Operator, JenisKas and Cari follow the date pair as text.
                            GetBukuKas(json.headerX.value, tglawal2, tglakhir2, json.Operator.value, json.JenisKas.value, json.Cari.value, _ws);
                            break;
                        case "get_tutuptransaksi_kas":
                            DateTime tglawal25 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir25 = Convert.ToDateTime(json.tglAkhir.value);
                            // User and Penyesuaian follow the two dates as text.
                            GetDataTutupTransaksi(json.headerX.value, tglawal25, tglakhir25, json.User.value, json.Penyesuaian.value, _ws);
                            break;
                        case "get_tanggal_tutuptransaksi":
                            DateTime tglawal26 = Convert.ToDateTime(json.tglAwal.value);
                            // The date comes first and the command name second in this call.
                            GetTutupTransaksiTanggal(tglawal26,json.headerX.value, _ws);
                            break;
                        case "get_cektanggal_tutuptransaksi":
                            DateTime tgl27 = Convert.ToDateTime(json.tglAwal.value);
                            // GetCekTanggalTutupTransaksi takes the date before kode, while
                            // GetCekOperatorTutup below takes kode before the date; both are
                            // called with a DateTime and strings, so the order matters for the
                            // compiler only through the types.
                            GetCekTanggalTutupTransaksi(tgl27, json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_cektutup_operator":
                            DateTime tgl28 = Convert.ToDateTime(json.tglAwal.value);
                            GetCekOperatorTutup(json.kode.value ,tgl28, json.headerX.value, _ws);
                            break;
                        case "get_pengeluaran_kas":
                            DateTime tgl29 = Convert.ToDateTime(json.tglAwal.value);
                            // The three kas lookups below each take kode and a single converted
                            // tglAwal.
                            GetTPengeluaranKas(json.kode.value, tgl29, json.headerX.value, _ws);
                            break;
                        case "get_pemasukan_kas":
                            DateTime tgl30 = Convert.ToDateTime(json.tglAwal.value);
                            GetTPemasukkanKas(json.kode.value, tgl30, json.headerX.value, _ws);
                            break;
                        case "get_tsaldoawal_kas":
                            DateTime tgl31 = Convert.ToDateTime(json.tglAwal.value);
                            GetTSaldoAwalKas(json.kode.value, tgl31, json.headerX.value, _ws);
                            break;
                        case "simpan_tutuptransaksi":
                            // Saving parses data into TUHLTutupTransaksi, while the delete command
                            // below parses into DTTutupTransaksi.
                            var itemTT = JsonConvert.DeserializeObject<TUHLTutupTransaksi>(json.data.value);
                            SimpanTutupTransaksi(itemTT, json.headerX.value, _ws);
                            break;
                        case "hapus_tutuptransaksi":
                            var itemHTT = JsonConvert.DeserializeObject<DTTutupTransaksi>(json.data.value);
                            HapusTutupTransaksi(itemHTT, json.headerX.value, _ws);
                            break;
                        case "print_tutuptransaksi":
                            // data goes to PrintTutupTransaksi as a raw string.
                            PrintTutupTransaksi(json.data.value, json.headerX.value, _ws);
                            break;
                        case "print_rekap_bukukas":
                            // tglAwal and tglAkhir are forwarded as strings without conversion,
                            // unlike most dated cases, so any date parsing happens in
                            // PrintRekapBukuKas.
                            PrintRekapBukuKas(json.jenis.value, json.tglAwal.value, json.tglAkhir.value, json.headerX.value, _ws);
                            break;
                        case "detail_masukkeluar_kas":
                            // ModeTransaksi is passed as text after data.
                            GetDetailKasMasukKeluar(json.headerX.value, json.data.value, json.ModeTransaksi.value, _ws);
                            break;
                        case "print_kasmasuk":
                            PrintKasMasuk(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_cekaktif_kas":
                            GetCekAkunHapusNonaktif(json.kode.value ,json.headerX.value, _ws);
                            break;
                        case "simpan_aktif_kas":
                            GetNonaktifKas(json.kode.value, Convert.ToBoolean(json.status.value) ,json.headerX.value, _ws);
                            break;
                        case "simpan_perbaikanjurnal_transaksi":
                            // Takes only the command name and the socket; no member from the
                            // message selects what is processed.
                            PerbaiakanJurnalTransaksi(json.headerX.value, _ws);
                            break;
                        case "get_masukkeluar_kas":
                            GetKasMasukKeluar(json.Nomor.value, json.ModeTransaksi.value, json.headerX.value, _ws);
                            break;
                        case "get_transaksi_bukukas":
                            DateTime dt34 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt46 = Convert.ToDateTime(json.tglAkhir.value);
                            // data is read as a double after the two dates and JenisKas.
                            GetBukuKasTransaksi(dt34, dt46, json.JenisKas.value, Convert.ToDouble(json.data.value), json.headerX.value, _ws);
                            break;
                        case "get_data_deposit":
                            GetDataDeposit(json.filter.value, json.data.value, json.headerX.value, _ws);
                            break;
                        case "simpan_deposit":
                            // Reuses dtSupplier, declared in simpan_supplier, for the deposit
                            // table.
                            dtSupplier = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanDeposit(dtSupplier, json.headerX.value, _ws);
                            break;
                        case "get_historipelanggan_deposit":
                            DateTime dtmulai = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dtselesai = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates first, then filter and data as text.
                            GetHistoriDepositPelanggan(dtmulai,dtselesai,json.filter.value,json.data.value,json.headerX.value,_ws);
                            break;
                        case "get_datasupplier_deposit":
                            GetDataDepositSupplier(json.filter.value, json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_historisupplier_deposit":
                            DateTime dtmulai2 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dtselesai2 = Convert.ToDateTime(json.tglAkhir.value);
                            GetHistoriDepositSupplier(dtmulai2, dtselesai2, json.filter.value, json.data.value, json.headerX.value, _ws);
                            break;
                        case "hapus_deposit":
                            dtSupplier = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusDeposit(dtSupplier, json.headerX.value, _ws);
                            break;
                        case "get_maxdatepelanggan_deposit":
                            HitungMaxDateDeposit(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_maxdatesupplier_deposit":
                            HitungMaxDateDepositSupplier(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hitungpelanggan_deposit":
                            // Nomor is the only input to HitungDepositPelangganOrder.
                            HitungDepositPelangganOrder(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "simpan_supplier_deposit":
                            dtSupplier = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // SimpanSupplier overload without perintah, bound by its
                            // three-argument shape.
                            SimpanSupplier(dtSupplier, json.headerX.value, _ws);
                            break;
                        case "hapus_supplier_deposit":
                            dtSupplier = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusSupplier(dtSupplier, json.headerX.value, _ws);
                            break;
                        case "get_namaprint_kas":
                            // Nomor and data follow the command name as text.
                            GetNama(json.headerX.value, json.Nomor.value, json.data.value, _ws);
                            break;
                        case "get_by_name_penjualan":
                            // str and strFilter receive the same values as the first two
                            // arguments, but the handler is called with the json members directly,
                            // so changing these locals would not change what it receives.
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetByNameHandlerPenjualan(json.data.value, json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_all_penjualan":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            // The dates travel as strings here, together with five text filters.
                            GetAllPenjualan(json.headerX.value, strTglAwal, strTglAkhir, json.Pelanggan.value,json.Operator.value,json.Tipetransaksi.value,json.JenisTransaksi.value,json.Gudang.value, _ws);
                            break;
                        case "get_detail_penjualan":
                            str = json.data.value;
                            GetDetailPenjualan(json.headerX.value, str, _ws);
                            break;
                        case "hapus_penjualan":
                            str = json.data.value;
                            // jenis is forwarded as text after the number in data.
                            HapusPenjualan(json.headerX.value, str, json.jenis.value, _ws);
                            break;
                        case "get_statusserial_penjualan":
                            StatusSerialBarang(json.KodeBarang.value, json.headerX.value, _ws);
                            break;
                        case "get_kodebarcode_penjualan":
                            // GetKodeOrBarcode is overloaded: five strings here, while
                            // get_kodebarcode_pembelian passes an int as the fourth argument,
                            // which is what selects the other overload.
                            GetKodeOrBarcode(json.headerX.value, json.kode.value, json.ID.value, json.IDJenisPelanggan.value, json.defaultPenjualanDefaultJumlahJual.value, _ws);
                            break;
                        case "get_kodebarcode_penjualan_optimized":
                            // ID and IDJenisPelanggan are parsed with int.Parse here, while
                            // get_kodebarcode_penjualan passes them as text, so a null or empty ID
                            // fails only in this case.
                            GetBarangFromKodeOptimized(json.headerX.value, json.kode.value, int.Parse(json.ID.value), int.Parse( json.IDJenisPelanggan.value), json.data.value, json.defaultPenjualanDefaultJumlahJual.value, _ws);
                            break;
                        case "get_kodebarcode_returpenjualan":
                            GetKodeOrBarcodeRetur(json.headerX.value, json.kode.value, json.ID.value, json.IDJenisPelanggan.value, json.defaultPenjualanDefaultJumlahJual.value, _ws);
                            break;
                        case "get_cariserial_barang":
                            GetPencarianSerialBarang(json.data.value, json.KodeGudang.value, json.headerX.value, _ws);
                            break;
                        case "get_posisiserial_barang":
                            GetPosisiSerial(json.KodeBarang.value, json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_caribarang_penjualan":
                            // Three default settings are converted with Convert.ToInt32 and
                            // TampilkanSemua with Convert.ToBoolean, after five text members.
                            GetCBPenjualan(json.headerX.value, json.Nama.value, json.KodeGudang.value, json.enumPencarian.value, json.ComboKriteria.value, json.ComboTextKriteria.value, Convert.ToBoolean(json.TampilkanSemua.value), Convert.ToInt32(json.defaultPembelianSatuanBeli.value), Convert.ToInt32(json.defaultBarangTampilkanMultiSatuanPadaPencarian.value), Convert.ToInt32(json.defaultBarangTampilkanSatuanTerbesarPadaPencarian.value) , _ws);
                            break;
                        case "simpan_penjualan":
                            var itemPenjualan = JsonConvert.DeserializeObject<PenjualanDB>(json.data.value);
                            // status is passed as text alongside the parsed PenjualanDB.
                            SimpanPenjualanToko(itemPenjualan, json.status.value, json.headerX.value, _ws);
                            break;
                        case "get_penjualan":
                            DateTime tglawal4 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir4 = Convert.ToDateTime(json.tglAkhir.value);
                            // Thirteen values plus the socket, in a fixed positional order ending
                            // with DefaultNamaJenisPelanggan.
                            GetListPenjualan(json.headerX.value, json.ModeForm.value, json.Gudang.value, json.Cari.value, tglawal4, tglakhir4, json.Pelanggan.value, json.Operator.value, json.JenisTransaksi.value, json.Tipetransaksi.value, json.NameSorting.value,  json.sort.value, json.DefaultNamaJenisPelanggan.value, _ws);
                            break;
                        case "get_jumlahbelumdiambil_orderpenjualan":
                            // GetJmlBelumDiAmbil is overloaded: kode only here, while
                            // get_jmlbelumdiambil_orderpenjualan passes data and KodeBarang; the
                            // two labels differ only in jumlah versus jml.
                            GetJmlBelumDiAmbil(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "hapus_retur_penjualan":
                            var itemDel = JsonConvert.DeserializeObject<PenjualanDB>(json.data.value);
                            // defaultCabang from the message is passed with the parsed item.
                            HapusReturPenjualanToko(itemDel, json.defaultCabang.value, json.headerX.value, _ws);
                            break;
                        case "get_kodenamabarang_penjualan":
                            GetKodeNamaBarangPenjualan(json.headerX.value,  json.data.value, _ws);
                            break;
                        case "hapus_penjualantoko":
                            var itemDelPj = JsonConvert.DeserializeObject<PenjualanDB>(json.data.value);
                            HapusPenjualanToko(itemDelPj, json.headerX.value, _ws);
                            break;
                        case "get_data_penjualan":
                            DateTime tglawal5 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir5 = Convert.ToDateTime(json.tglAkhir.value);
                            GetListDataPenjualan(json.headerX.value, json.ModeForm.value, tglawal5, tglakhir5,  json.Cari.value, json.Operator.value, json.DefaultNamaJenisPelanggan.value, _ws);
                            break;
                        case "get_tunda_penjualan":
                            GetTundaPenjualans(json.headerX.value, json.data.value, _ws);
                            break;
                        case "hapus_tunda_penjualan":
                            var itemDel2 = JsonConvert.DeserializeObject<PenjualanDB>(json.data.value);
                            HapusTundaPenjualanToko(itemDel2, json.headerX.value, _ws);
                            break;
                        case "get_jumlahdiambil_orderpenjualan":
                            JumlahAmbil(json.data.value, json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_jumlahstok_penjualan":
                            // ID goes through Convert.ToInt32, so a null ID becomes 0.
                            GetJumlahStok(json.KodeBarang.value, json.KodeGudang.value, Convert.ToInt32(json.ID.value), json.headerX.value, _ws);
                        break;
                        case "get_hargajual_penjualan":
                            // Seven-argument GetHargaJual: Jumlah is converted to double and ID to
                            // int.
                            GetHargaJual(json.KodeBarang.value,json.KodeGudang.value, Convert.ToInt32(json.ID.value), Convert.ToDouble(json.Jumlah.value), json.IDJenisPelanggan.value, json.headerX.value, _ws);
                            break;
                        case "get_diskonbarang_penjualan":
                            // Jumlah stays text here while Harga is converted to double.
                            GetDiskonBarangAPI(json.KodeBarang.value, json.IDJenisPelanggan.value,json.Jumlah.value,Convert.ToDouble(json.Harga.value),json.status.value,json.data.value,json.headerX.value, _ws);
                            break;
                        case "get_saldojumlah_orderpenjualan":
                            GetSaldoJumlahOrder(json.KodeBarang.value, json.ID.value, json.headerX.value, _ws);
                            break;
                        case "get_statusdiskon_penjualan":
                            StatusDiskonBarang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_hargajual_orderpenjualan":
                            HargaJualOrder(json.data.value, json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_gantisatuan_penjualan":
                            // GetGantiSatuan is overloaded: this one takes Jumlah and
                            // IDJenisPelanggan, while get_gantisatuan_pembelian passes only kode
                            // and an ID parsed with Int32.Parse.
                            GetGantiSatuan(json.headerX.value, json.kode.value, Convert.ToInt32(json.ID.value),Convert.ToDouble(json.Jumlah.value), json.IDJenisPelanggan.value, _ws);
                            break;
                        case "get_detail_datapenjualan":
                            GetPenjualan(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_sales_penjualan":
                            GetSalesPenjualan(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_data_orderpenjualan":
                            GetOPenjualans(json.headerX.value, json.data.value, _ws);
                            break;
                        case "simpan_order_penjualan":
                            var itemOPenjualan = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // Order saves and updates parse data into a DataTable and pass it with
                            // the command name and the socket.
                            SimpanOrderPenjualan(itemOPenjualan, json.headerX.value, _ws);
                            break;
                        case "simpan_ubahorder_penjualan":
                            var itemUOPenjualan = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            UbahOrderPenjualan(itemUOPenjualan, json.headerX.value, _ws);
                            break;
                        case "hapus_order_penjualan":
                            var itemUOPenjualan2 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // kode is passed alongside the parsed table.
                            HapusOrderPenjualan(itemUOPenjualan2, json.kode.value,json.headerX.value, _ws);
                            break;
                        case "get_statusbertahap_orderpenjualan":
                            StatusBertahap(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_jmlbelumdiambil_orderpenjualan":
                            GetJmlBelumDiAmbil(json.data.value, json.KodeBarang.value, json.headerX.value, _ws);
                            break;
                        case "get_detail_orderpenjualan":
                            GetOrderPenjualan(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_laporanpiutang_penjualan":
                            // status is read as a boolean here.
                            laporanPiutangPenjualan(json.headerX.value, json.data.value, Convert.ToBoolean(json.status.value) , _ws);
                            break;
                        case "get_laporanlabarugirekap_penjualan":
                            DateTime tglawal7 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir7 = Convert.ToDateTime(json.tglAkhir.value);
                            // LabaRugiBarangRekap is overloaded: this call has an int from
                            // defaultBarangTampilHargaPokok and a boolean status, while
                            // get_barangrekap_labarugi passes jenis as text instead.
                            LabaRugiBarangRekap(json.headerX.value, json.Pelanggan.value, json.Operator.value, json.jenis.value, json.data.value, json.Nama.value, tglawal7, tglakhir7, Int32.Parse(json.defaultBarangTampilHargaPokok.value), Convert.ToBoolean(json.status.value), _ws);
                            break;
                        case "get_laporanpembayaranpiutang_penjualan":
                            DateTime tglawal6 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir6 = Convert.ToDateTime(json.tglAkhir.value);
                            PembayaranPiutang(json.headerX.value, json.Nama.value, json.jenis.value, tglawal6, tglakhir6, _ws);
                            break;
                        case "get_laporanrekapsales_penjualan":
                            DateTime tglawal8 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir8 = Convert.ToDateTime(json.tglAkhir.value);
                            RekapDataSales(json.headerX.value, json.Nama.value, tglawal8, tglakhir8, _ws);
                            break;
                        case "get_status_penjualan":
                            GetStatusPenjualan(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_all_dokter":
                            // status is read as a boolean here, and Nama and Alamat stay text.
                            GetDokterAll(json.headerX.value, json.Nama.value, json.Alamat.value, Convert.ToBoolean(json.status.value), json.NameSorting.value, json.sort.value, _ws);
                            break;
                        case "get_order_sales":
                            GetSalesOrder(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_status_ppn":
                            GetStatusPPn(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_jumlah_hemat":
                            GetJumlahHemat(json.headerX.value, json.kode.value, json.KodeBarang.value, Int32.Parse(json.IDSatuan.value), Double.Parse(json.Harga.value), Double.Parse(json.Jumlah.value), _ws);
                            break;
                        case "get_barang_promo":
                            // dt1 is a DateTime local; dt2 below follows the same pattern.
                            var dt1 = Convert.ToDateTime(json.tglAwal.value);
                            GetBarangPromo(json.headerX.value, json.KodeBarang.value, json.IDSatuan.value, dt1,  _ws);
                            break;
                        case "get_tipeperiode_promo":
                            var dt2 = Convert.ToDateTime(json.tglAwal.value);
                            GetCekTipePeriodePromo(json.headerX.value, json.KodeBarang.value, json.IDSatuan.value, dt2, _ws);
                            break;
                        case "get_periodetanggal_promo":
                            DateTime dt24 = Convert.ToDateTime(json.tglAwal.value);
                            GetDataBarangPromoPeriodeTangal(json.headerX.value, json.KodeBarang.value, json.IDSatuan.value, dt24, _ws);
                            break;
                        case "get_periodetanggaljam_promo":
                            DateTime dt35 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt47 = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataBarangPromoPeriodeTanggalJam(json.headerX.value, json.KodeBarang.value, json.IDSatuan.value, dt35, dt47, _ws);
                            break;
                        case "get_periodehari_promo":
                            DateTime dt37 = Convert.ToDateTime(json.tglAwal.value);
                            // ID is parsed with int.Parse before the date.
                            GetDataBarangPromoPeriodeHari(json.headerX.value, json.KodeBarang.value, json.IDSatuan.value,int.Parse(json.ID.value), dt37, _ws);
                            break;
                        case "get_data_promo":
                            GetDataPromo(json.headerX.value, _ws);
                            break;
                        case "get_cekkodesama_promo":
                            // kode and data are passed as text after the command name.
                            CekKodeSamaPromo(json.headerX.value, json.kode.value, json.data.value, _ws);
                            break;
                        case "simpan_promo":
                            // Promo save, update and delete each parse data into a DataTable; the
                            // update also passes ID as text.
                            var dataSimpanPromo = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanPromo(dataSimpanPromo,json.headerX.value, _ws);
                            break;
                        case "update_promo":
                            var dataUpdatePromo = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            UpdatePromo(dataUpdatePromo, json.ID.value,  json.headerX.value, _ws);
                            break;
                        case "hapus_promo":
                            var dataDelPromo = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            DeletePromo(dataDelPromo, json.headerX.value, _ws);
                            break;
                        case "get_cb_promo":
                            // Seven text members including IDJenisPelanggan, command name first.
                            GetCBPromo(json.headerX.value, json.Nama.value, json.KodeGudang.value, json.enumPencarian.value, json.ComboKriteria.value, json.ComboTextKriteria.value,json.IDJenisPelanggan.value, _ws);
                            break;
                        case "get_dataubah_promo":
                            GetDataUbah(json.headerX.value, json.ID.value, _ws);
                            break;
                        case "get_cekkodepenjualan_promo":
                            CekKodePromoDiPenjualan(json.headerX.value, json.ID.value, _ws);
                            break;
                        case "cek_tidakimbang_jurnal":
                            CekJurnalTidakImbang(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "simpan_jurnal_penjualan":
                            SimpanJurnalPenjualan(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "perbaikan_stok_penjualan":
                            PerbaikanStokPenjualan(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "update_detailpromo_penjualan":
                            // dt is declared here and reused by simpan_order_pembelian and
                            // simpan_ubahorder_pembelian below.
                            var dt = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            UpdateDetailPenjualanPromo(dt, json.headerX.value,  _ws);
                            break;
                        case "get_pelanggan_from_nobukti":
                            GetPelangganFromNoBukti(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_orderpenjualan_lunas":
                            GetOrderPenjualanLunas(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "simpan_orderpenjualan_selesai":
                            // StatusNonAktif is read as a boolean here.
                            SimpanOrderPenjualanStsSelesai(json.headerX.value, json.Nomor.value, Convert.ToBoolean(json.StatusNonAktif.value), _ws);
                            break;
                        case "get_by_name_piutang":
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            GetByNameHandlerPiutang(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_all_piutang":
                            GetAllPiutang(json.headerX.value, _ws);
                            break;
                        case "get_detail_piutang":
                            str = json.data.value;
                            GetDetailPiutang(json.headerX.value, str, _ws);
                            break;
                        case "bayar_piutang":
                            // BayarPiutang names both the type deserialized into and the handler
                            // called next; C# tells them apart by context.
                            var itemBayar = JsonConvert.DeserializeObject<BayarPiutang>(json.data.value);
                            // Only the parsed object is passed; no command name and no socket
                            // reach this handler.
                            BayarPiutang(itemBayar);
                            break;
                        case "get_deposit_pelanggan":
                            str = json.data.value;
                            GetDepositPelanggan(json.headerX.value, str, _ws);
                            break;
                        case "get_saldoawal_pelanggan":
                            GetSaldoAwalPelanggan(json.headerX.value, json.Nama.value, json.CariNamaOrKode.value, json.Alamat.value, json.Kota.value, json.NameSorting.value, json.sort.value,_ws );
                            break;
                        case "save_saldoawal_piutang":
                            // Parsed into DTSaldoAwalPelanggan.
                            var itemTips = JsonConvert.DeserializeObject<DTSaldoAwalPelanggan>(json.data.value);
                            SimpanSaldoAwalPiutang(itemTips, json.headerX.value, _ws);
                            break;
                        case "get_saldopiutang_pelanggan":
                            GetSaldoPiutangAPI(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_data_piutang":
                            // Eight text members; the command name comes near the end, not first.
                            GetListPiutang(json.Nama.value,json.CariNamaOrKode.value,json.Alamat.value,json.Kota.value,json.NameSorting.value,json.NamaSales.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "get_saldopernota_pelanggan":
                            GetSaldoPiutangPerNota(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "simpan_piutang":
                            // Both piutang saves parse data into a DataTable.
                            var dtsimpan = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanPiutang(dtsimpan, json.headerX.value, _ws);
                            break;
                        case "simpan_tambah_piutang":
                            var dtsimpan2 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanTambahPiutang(dtsimpan2, json.headerX.value, _ws);
                            break;
                        case "get_printbayar_piutang":
                            // GetHistoriPiutang is overloaded: a single data string here, while
                            // get_historibayar_piutang passes two dates, two strings and a
                            // boolean.
                            GetHistoriPiutang(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_pelanggan_piutang":
                            GetPiutang(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_historibayar_piutang":
                            DateTime tglawal11 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir11 = Convert.ToDateTime(json.tglAkhir.value);
                            // data is read as a boolean after Nama and Cari.
                            GetHistoriPiutang(json.headerX.value, tglawal11, tglakhir11, json.Nama.value, json.Cari.value, Convert.ToBoolean(json.data.value),  _ws );
                            break;
                        case "get_cekhapushistory_piutang":
                            GetCekHapusHistoriPiutang(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_cekdetail_piutang":
                            GetCekDetailPiutang(json.data.value, json.headerX.value, _ws);
                            break;
                        case "hapus_piutang":
                            // Parsed into a DataTable named _dtpiutang.
                            var _dtpiutang = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusPiutang(_dtpiutang, json.headerX.value, _ws);
                            break;
                        case "get_jatuhtempo_piutang":
                            // data carries an integer here and is parsed with Int32.Parse.
                            GetListPiutangjatuhTempo(json.headerX.value, Int32.Parse(json.data.value), _ws);
                            break;
                        case "get_detailbayar_piutang":
                            // NoBukti is the only input besides the command name.
                            GetDetailBayarPiutang(json.headerX.value, json.NoBukti.value, _ws);
                            break;
                        case "get_by_name_pembelian":
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetByNameHandlerPembelian(json.data.value, json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_all_pembelian":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            // The dates travel as strings with five text filters, as in
                            // get_all_penjualan.
                            GetAllPembelian(json.headerX.value, strTglAwal, strTglAkhir, json.Supplier.value, json.Operator.value, json.Tipetransaksi.value, json.JenisTransaksi.value, json.Gudang.value, _ws);
                            break;
                        case "get_detail_pembelian":
                            str = json.data.value;
                            GetDetailPembelian(json.headerX.value, str, _ws);
                            break;
                        case "hapus_pembelian":
                            str = json.data.value;
                            // jenis is forwarded as text after the number in data.
                            HapusPembelian(json.headerX.value, str, json.jenis.value, _ws);
                            break;
                        case "get_caribarang_pembelian":
                            // paramBool1 is read as a boolean here, and two default settings
                            // through Convert.ToInt32.
                            GetCBPembelian(json.headerX.value, Convert.ToBoolean(json.paramBool1.value), json.Nama.value, json.KodeGudang.value, json.enumPencarian.value, json.ComboKriteria.value, json.ComboTextKriteria.value,  Convert.ToInt32(json.defaultPembelianSatuanBeli.value) , Convert.ToInt32(json.defaultBarangTampilkanMultiSatuanPadaPencarian.value) ,_ws);
                            break;
                        case "get_kodebarcodestokopname_pembelian":
                            // defaultBarangTampilHargaPokok goes through Convert.ToInt32 here, not
                            // Int32.Parse, so a null value becomes 0.
                            GetKodeOrBarcodeStokOpname(json.headerX.value, json.kode.value, json.KodeGudang.value, Convert.ToInt32(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "get_kodebarcode_pembelian":
                            // Passing an int as the fourth argument selects the purchase overload
                            // of GetKodeOrBarcode.
                            GetKodeOrBarcode(json.headerX.value, json.kode.value, json.ID.value, Convert.ToInt32(json.defaultBarangTampilkanMultiSatuanPadaPencarian.value), json.defaultPembelianTampilanHargaBeli.value, _ws);
                            break;
                        case "get_kodebarcode_konversi":
                            // Six values with one int from Convert.ToInt32.
                            GetKodeOrBarcodeKonversi(json.headerX.value, json.kode.value, json.ID.value, json.IDJenisPelanggan.value, Convert.ToInt32(json.defaultBarangTampilkanMultiSatuanPadaPencarian.value), json.defaultPembelianTampilanHargaBeli.value, _ws);
                            break;
                        case "simpan_pembelian":
                            // Parsed into PembelianDB; status is passed as text.
                            var itemPembelian = JsonConvert.DeserializeObject<PembelianDB>(json.data.value);
                            SimpanPembelianToko(itemPembelian, json.status.value , json.headerX.value, _ws);
                            break;
                        case "get_pembelian":
                            DateTime tglawal9 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir9 = Convert.ToDateTime(json.tglAkhir.value);
                            // Same thirteen-value shape as get_penjualan, with Supplier in place
                            // of Pelanggan.
                            GetListPembelian(json.headerX.value, json.ModeForm.value, json.Gudang.value, json.Cari.value, tglawal9, tglakhir9, json.Supplier.value, json.Operator.value, json.JenisTransaksi.value, json.Tipetransaksi.value, json.NameSorting.value, json.sort.value, json.DefaultNamaJenisPelanggan.value, _ws);
                            break;
                        case "get_tunda_pembelian":
                            // defaultPembelianOpsiDiskon is passed as text after data.
                            GetTundaPembelians(json.headerX.value, json.data.value, json.defaultPembelianOpsiDiskon.value,_ws);
                            break;
                        case "get_kodenamabarang_pembelian":
                            GetKodeNamaBarangPembelian(json.headerX.value, json.data.value, _ws);
                            break;
                        case "hapus_data_pembelian":
                            var itemhapuspembelian = JsonConvert.DeserializeObject<PembelianDB>(json.data.value);
                            HapusPembelianToko(itemhapuspembelian, json.headerX.value, _ws);
                            break;
                        case "get_data_pembelian":
                            DateTime tglawal32 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir32 = Convert.ToDateTime(json.tglAkhir.value);
                            GetListDataPembelian(json.headerX.value, json.ModeForm.value, tglawal32, tglakhir32,  json.Cari.value , json.Operator.value, json.DefaultNamaJenisPelanggan.value, _ws);
                            break;
                        case "get_listorder_pembelian":
                            DateTime tglawal10 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tglakhir10 = Convert.ToDateTime(json.tglAkhir.value);
                            GetListOrderPembelian(json.headerX.value, json.ModeForm.value, tglawal10, tglakhir10,  json.Cari.value , json.Operator.value, json.DefaultNamaJenisPelanggan.value, _ws);
                            break;
                        case "get_gantisatuan_pembelian":
                            // ID is parsed with Int32.Parse here, so a null ID throws.
                            GetGantiSatuan(json.headerX.value, json.kode.value, Int32.Parse(json.ID.value), _ws);
                            break;
                        case "get_detail_datapembelian":
                            GetPembelian(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_cbsupplier_pembelian":
                            DateTime tgl211 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime tgl212 = Convert.ToDateTime(json.tglAkhir.value);
                            // data is read as a boolean after the two dates.
                            GetCBPembelianSupplier(json.headerX.value, json.ComboKriteria.value, json.Nama.value, json.Kategori.value, json.SubKategori.value, tgl211, tgl212, Convert.ToBoolean(json.data.value) , _ws);
                            break;
                        case "get_dataorder_pembelian":
                            GetOPembelians(json.headerX.value, json.data.value, _ws);
                            break;
                        case "simpan_order_pembelian":
                            // Reassigns dt declared in update_detailpromo_penjualan; the previous
                            // value belongs to an earlier message only in name, since every
                            // message starts a new call.
                            dt = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanOrderPembelian(dt, json.headerX.value, _ws);
                            break;
                        case "simpan_ubahorder_pembelian":
                            dt = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            UbahOrderPembelian(dt, json.headerX.value, _ws);
                            break;
                        case "hapus_order_pembelian":
                            var dt108 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // kode is passed alongside the parsed table.
                            HapusOrderPembelian(dt108, json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_detail_orderpembelian":
                            GetOrderPembelianDetail(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_status_pembelian":
                            GetStatusPembelian(json.headerX.value, json.data.value, _ws);
                            break;
                        case "simpan_ubahhargajual_pembelian":
                            // Parsed into a DataTable before SimpanUbahHargaJual.
                            var dtUbahHarga = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanUbahHargaJual(dtUbahHarga, json.headerX.value, _ws);
                            break;
                        case "get_pkm_supplier":
                            DateTime dt5 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt6 = Convert.ToDateTime(json.tglAkhir.value);
                            GetPKMSupplier(json.headerX.value, json.Nama.value, json.Kategori.value, json.SubKategori.value, dt5, dt6, _ws);
                            break;
                        case "update_leadtime":
                            // data comes before kode in this call.
                            UpdateLeadTime(json.data.value, json.kode.value, json.headerX.value, _ws);
                            break;
                        case "perbaikan_stok_pembelian":
                            PerbaikanStokPembelian(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_nota_returpembelian":
                            GetPBNotas(json.headerX.value, json.data.value, _ws);
                            break;
                        case "simpan_returpembelian":
                            // Retur saves and deletes parse data into a DataTable.
                            var dt1a = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanReturPembelian(dt1a, json.headerX.value, _ws);
                            break;
                        case "get_barang_returpembelian":
                            GetDataBarangRetur(json.headerX.value, json.Cari.value, json.kode.value, json.Nama.value, _ws);
                            break;
                        case "hapus_returpembelian":
                            var dt12 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusReturPembelianToko(dt12, json.headerX.value, _ws);
                            break;
                        case "get_detail_returpembelian":
                            GetReturPembelian(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_nota_returpenjualan":
                            GetPJNotas(json.headerX.value, json.data.value, _ws);
                            break;
                        case "simpan_returpenjualan":
                            var dt21 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanReturPenjualan(dt21, json.headerX.value, _ws);
                            break;
                        case "get_cekbarangaktif_returpenjualan":
                            // The retur-penjualan and retur-pembelian checks both take data before
                            // the command name.
                            GetCekBarangTidakAktif(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_cekbarangaktif_returpembelian":
                            GetCekBarangTidakAktifRPembelian(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_detail_returpenjualan":
                            GetReturPenjualan(json.headerX.value, json.data.value, _ws);
                            break;
                        case "simpan_kembalibaranginternal_retur":
                            // The four ReturKembaliBarang commands below each parse the same type
                            // and reach a separate handler; nothing in this method enforces any
                            // order among them.
                            var item = JsonConvert.DeserializeObject<ReturKembaliBarang>(json.data.value);
                            SimpanReturKembaliBarangInternal(item, json.headerX.value, _ws );
                            break;
                        case "simpan_kembalibarang_detailretur":
                            var item2 = JsonConvert.DeserializeObject<ReturKembaliBarang>(json.data.value);
                            SimpanDetailReturKembaliBarang(item2, json.headerX.value, _ws);
                            break;
                        case "simpan_kembalibarangtransaksi_poinretur":
                            var item3 = JsonConvert.DeserializeObject<ReturKembaliBarang>(json.data.value);
                            SimpanTransaksiPoinReturKembaliBarang(item3, json.headerX.value, _ws);
                            break;
                        case "simpan_kembalibarang_jurnalretur":
                            var item4 = JsonConvert.DeserializeObject<ReturKembaliBarang>(json.data.value);
                            SimpanJurnalReturKembaliBarang(item4, json.headerX.value, _ws);
                            break;
                        case "get_by_name_hutang":
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            GetByNameHandlerHutang(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_all_hutang":
                            GetAllHutang(json.headerX.value, _ws);
                            break;
                        case "get_detail_hutang":
                            str = json.data.value;
                            GetDetailHutang(json.headerX.value, str, _ws);
                            break;
                        case "bayar_hutang":
                            // BayarHutang, like BayarPiutang, is both the parsed type and the
                            // handler, which receives neither command name nor socket.
                            var itemBayarH = JsonConvert.DeserializeObject<BayarHutang>(json.data.value);
                            BayarHutang(itemBayarH);
                            break;
                        case "get_deposit_supplier":
                            str = json.data.value;
                            GetDepositSupplier(json.headerX.value, str, _ws);
                            break;
                        case "get_saldohutang_supplier":
                            GetSaldoHutangSupplier(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_saldoawal_supplier":
                            GetSaldoAwalSupplier(json.headerX.value, json.CariNamaOrKode.value, json.Alamat.value, json.Kota.value, json.NameSorting.value, json.sort.value, _ws);
                            break;
                        case "save_saldoawal_hutang":
                            // Parsed into DTSaldoAwalSupplier.
                            var itemTips2 = JsonConvert.DeserializeObject<DTSaldoAwalSupplier>(json.data.value);
                            SimpanSaldoAwalHutang(itemTips2, json.headerX.value, _ws);
                            break;
                        case "get_saldohutang_pernota":
                            GetSaldoHutangPerNota(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_data_hutang":
                            // Five text members, command name first.
                            GetListHutang( json.headerX.value,json.CariNamaOrKode.value, json.Alamat.value, json.NameSorting.value, json.sort.value, _ws);
                            break;
                        case "get_historibayar_hutang":
                            var dtawal2 = Convert.ToDateTime(json.tglAwal.value);
                            var dtakhir2 = Convert.ToDateTime(json.tglAkhir.value);
                            // data is read as a boolean after the dates, Nama and Cari.
                            GetHistoriHutang(json.headerX.value, dtawal2, dtakhir2, json.Nama.value, json.Cari.value, Convert.ToBoolean(json.data.value), _ws);
                            break;
                        case "simpan_tambah_hutang":
                            // The add and pay commands both parse data into a DataTable.
                            var dthutang = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanTambahHutang(dthutang, json.headerX.value, _ws);
                            break;
                        case "simpan_bayar_hutang":
                            var dthutang2 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanHutang(dthutang2, json.headerX.value, _ws);
                            break;
                        case "get_supplier_hutang":
                            GetHutang(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "hapus_bayar_hutang":
                            var dthutang3 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusHutang(dthutang3, json.headerX.value, _ws);
                            break;
                        case "get_printbayar_hutang":
                            // GetHistoriHutang is overloaded: one string here, dates and a boolean
                            // in get_historibayar_hutang.
                            GetHistoriHutang(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_jatuhtempo_hutang":
                            // data carries an integer here, parsed with Int32.Parse.
                            GetListHutangjatuhTempo( json.headerX.value, Int32.Parse(json.data.value), _ws);
                            break;
                        case "cek_hapushistori_hutang":
                            GetCekHapusHistoriHutang(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_detailbayar_hutang":
                            GetDetailBayarHutang(json.headerX.value, json.NoBukti.value, _ws);
                            break;
                        case "get_by_name_stok_opname":
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            // The date pair is passed as the strings copied into strTglAwal and
                            // strTglAkhir.
                            GetByNameHandlerStokOpname(json.data.value, json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_all_stok_opname":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;                            
                            GetAllStokOpname(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_by_name_buku_kas":
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetByNameHandlerBukuKas(json.data.value, json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_all_buku_kas":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetAllBukuKas(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_saldo_awal_buku_kas":
                            // strDataJson takes namakas in this case, not data.
                            strDataJson = json.namakas.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetSaldoAwalBukuKas(json.headerX.value, strTglAkhir, strDataJson, _ws);
                            break;
                        case "get_detail_buku_kas_detailkas":
                            str = json.data.value;
                            GetDetailBukuKasDetailKas(json.headerX.value, str, _ws);
                            break;
                        case "get_detail_buku_kas_detailpiutang":
                            str = json.data.value;
                            GetDetailBukuKasDetailPiutang(json.headerX.value, str, _ws);
                            break;
                        case "get_detail_buku_kas_detailhutang":
                            str = json.data.value;
                            GetDetailBukuKasDetailHutang(json.headerX.value, str, _ws);
                            break;
                        case "get_detail_buku_kas_detailreturpenjualan":
                            str = json.data.value;
                            GetDetailBukuKasDetailReturPenjualan(json.headerX.value, str, _ws);
                            break;
                        case "get_detail_buku_kas_detailreturpembelian":
                            str = json.data.value;
                            GetDetailBukuKasDetailReturPembelian(json.headerX.value, str, _ws);
                            break;
                        case "get_absensi_all":
                            DateTime dt7 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt8 = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates, NamaPegawai, NameSorting, sort and data are passed after
                            // the command name.
                            GetAllAbsensi( json.headerX.value, json.NamaPegawai.value, dt7, dt8, json.NameSorting.value, json.sort.value, json.data.value, _ws);
                            break;
                        case "simpan_absen":
                            // AbsenTUHL is the payload type of the save, update, delete, check-in
                            // and check-out commands.
                            var itemAbsens = JsonConvert.DeserializeObject<AbsenTUHL>(json.data.value);
                            SimpanAbsen(itemAbsens, json.headerX.value, _ws);
                            break;
                        case "ubah_absen":
                            var itemAbsens2 = JsonConvert.DeserializeObject<AbsenTUHL>(json.data.value);
                            UbahAbsen(itemAbsens2, json.headerX.value, _ws);
                            break;
                        case "hapus_absen":
                            var itemAbsens3 = JsonConvert.DeserializeObject<AbsenTUHL>(json.data.value);
                            HapusAbsen(itemAbsens3, json.headerX.value, _ws);
                            break;
                        case "cek_pembayaran_gaji":
                            // ID is parsed with Int32.Parse.
                            CekPembayaranGaji(Int32.Parse(json.ID.value), json.headerX.value, _ws);
                            break;
                        case "cek_absen_masuk":
                            CekAbsenMasuk( json.KodePegawai.value, json.headerX.value, _ws);
                            break;
                        case "cek_absen_harian":
                            DateTime dt9 = Convert.ToDateTime(json.tglAwal.value);
                            CekAbsenHarian(json.KodePegawai.value, dt9, json.headerX.value, _ws);
                            break;
                        case "simpan_absenmasuk":
                            var itemAbsens4 = JsonConvert.DeserializeObject<AbsenTUHL>(json.data.value);
                            AbsenMasuk(itemAbsens4, json.headerX.value, _ws);
                            break;
                        case "cek_id_absensi":
                            IDAbsensi(json.KodePegawai.value, json.headerX.value, _ws);
                            break;
                        case "simpan_absenkeluar":
                            var itemAbsens5 = JsonConvert.DeserializeObject<AbsenTUHL>(json.data.value);
                            AbsenKeluar(itemAbsens5, json.headerX.value, _ws);
                            break;
                        case "get_shift":
                            // data and status are passed as text after the command name.
                            GetShift(json.headerX.value, json.data.value,json.status.value, _ws);
                            break;
                        case "simpan_shift":
                            SimpanShift( json.headerX.value, json.Nama.value, json.data.value,_ws);
                            break;
                        case "ubah_shift":
                            UbahShift(json.headerX.value,json.ID.value, json.Nama.value, json.data.value, _ws);
                            break;
                        case "hapus_shift":
                            HapusShift(json.headerX.value, json.ID.value, _ws);
                            break;
                        case "simpan_statusshift":
                            simpanStatusShift(json.headerX.value, json.data.value, json.status.value, _ws);
                            break;
                        case "get_all_shift":
                            GetAllShift(json.headerX.value, json.status.value, json.Nama.value, json.data.value, _ws);
                            break;
                        case "get_all_detailshift":
                            GetAllDetailShifts(json.headerX.value, json.status.value, _ws);
                            break;
                        case "get_detailshift":
                            // ID is parsed with Int32.Parse here, while get_id_shift below passes
                            // ID as text.
                            GetDetailShift(json.headerX.value, Int32.Parse(json.ID.value), _ws);
                            break;
                        case "get_id_shift":
                            GetIdShift(json.ID.value, json.headerX.value, _ws);
                            break;
                        case "get_foto_absensi":
                            GetPhoto( json.ID.value, json.headerX.value, _ws);
                            break;
                        case "get_pathphoto_absensi":
                            // DateTime.Parse throws ArgumentNullException on a null date, whereas
                            // Convert.ToDateTime, used elsewhere, would return DateTime.MinValue.
                            GetPhotoPaths( json.headerX.value, DateTime.Parse(json.date.value), json.data.value, _ws ) ;
                            break;
                        case "get_kasbon_all":
                            // Four text members, command name first.
                            GetAllKasbon( json.headerX.value, json.NamaPegawai.value, json.NamaJabatan.value, json.UrutBerdasarkan.value, 
                                json.enumPencarian.value, _ws);
                            break;
                        case "simpan_kasbon":
                            // Parsed into KasbonTUHL, the same type the delete command uses.
                            var itemKasbon = JsonConvert.DeserializeObject< KasbonTUHL>(json.data.value);
                            SimpanKasbon(itemKasbon, json.headerX.value, _ws);
                            break;
                        case "get_histori_kasbon":
                            var dtawal16 = Convert.ToDateTime(json.tglAwal.value);
                            var dtakhir16 = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates and NamaPegawai, command name first.
                            GetHistoriKasbon( json.headerX.value, dtawal16, dtakhir16, json.NamaPegawai.value, _ws );
                            break;
                        case "get_maxdate_kasbon":
                            // KodePegawai is the only input to both kasbon lookups below.
                            HitungMaxDateKasbos(json.KodePegawai.value, json.headerX.value, _ws);
                            break;
                        case "get_kasbon_pegawai":
                            HitungKasbonPegawai(json.KodePegawai.value, json.headerX.value, _ws);
                            break;
                        case "hapus_kasbon":
                            var itemHapus = JsonConvert.DeserializeObject<KasbonTUHL>(json.data.value);
                            HapusKasbon(itemHapus, json.headerX.value, _ws);
                            break;
                        case "get_by_name_komisi":
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            // The date pair is passed as strings.
                            GetByNameHandlerKomisi(json.data.value, json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_all_komisi":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetAllKomisi(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_komisi_pegawai":
                            DateTime dt10 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt11 = Convert.ToDateTime(json.tglAkhir.value);
                            // status, UrutBerdasarkan and enumPencarian are passed as text after
                            // the dates.
                            GetListKomisiPegawaiAdvance(json.headerX.value, json.NamaPegawai.value, dt10, dt11, json.status.value, json.UrutBerdasarkan.value, json.enumPencarian.value, _ws);
                            break;
                        case "get_komisi_kasir":
                            // This local date is distinct from Date declared in
                            // get_tutup_transaksi, since C# names are case-sensitive.
                            DateTime date = Convert.ToDateTime(json.tglAwal.value);                            
                             GetListKomisiKasir( json.headerX.value, json.KodePegawai.value, date, _ws );
                            break;
                        case "get_by_name_gaji":
                            str = json.data.value;
                            strFilter = json.headerX.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetByNameHandlerGaji(json.data.value, json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_all_gaji":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetAllGaji(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_gaji_all":
                            DateTime dt16 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt13 = Convert.ToDateTime(json.tglAkhir.value);
                            // Same shape as get_komisi_pegawai, with a different handler.
                            GetListDataHitungGaji(json.headerX.value, json.NamaPegawai.value, dt16, dt13, json.status.value, json.UrutBerdasarkan.value, json.enumPencarian.value, _ws);
                            break;
                        case "get_gaji_penghasilan":
                            GetListGajiPenghasilan( json.headerX.value, json.KodePegawai.value, _ws);
                            break;
                        case "simpan_gaji":
                            var itemGaji = JsonConvert.DeserializeObject<HitungGajiTUHL>(json.data.value);
                            // Posisi sits between paramStr3 and paramStr4 in this call; all are
                            // strings, so the order has to match SimpanPenggajian exactly.
                            SimpanPenggajian(itemGaji, json.paramStr1.value, json.paramStr2.value, json.paramStr3.value, json.Posisi.value, json.paramStr4.value, json.paramStr5.value, json.headerX.value, _ws);
                            break;
                        case "get_bayargaji_all":
                            GetDataBayarGaji(json.headerX.value, _ws);
                            break;
                        case "simpan_bayargaji":
                            // Parsed into BayarGajiTUHL.
                            var itemBayarGaji = JsonConvert.DeserializeObject<BayarGajiTUHL>(json.data.value);
                            SimpanPembayaranGaji(itemBayarGaji, json.headerX.value, _ws);
                            break;
                        case "get_histori_bayargaji":
                            DateTime dt14 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt15 = Convert.ToDateTime(json.tglAkhir.value);
                            // Eight values with the date pair in second and third position after
                            // Cari.
                            GetListHistoriBayarGaji(json.headerX.value, json.Cari.value, dt14, dt15, json.JenisKas.value, json.Operator.value, json.NameSorting.value, json.sort.value, _ws);
                            break;
                        case "hapus_gaji":
                            // The delete commands for payroll and payroll payments take data as a
                            // raw string.
                            HapusPenggajian(json.data.value, json.headerX.value, _ws);
                            break;
                        case "hapus_histori_bayargaji":
                            HapusPembayaranGaji(json.data.value, json.headerX.value, _ws);
                                break;
                        case "get_slipgaji_print":
                            GetPrintSplipGaji(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_detailslipgaji_print":
                            // NoBukti and Posisi follow the command name.
                            GetDetailPrintSplipGaji(json.headerX.value, json.NoBukti.value, json.Posisi.value, _ws);
                            break;
                        case "get_total_slipgaji":
                            GetCountSlipGaji(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_data_hitunggaji":
                            DateTime awal40 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime akhir40 = Convert.ToDateTime(json.tglAkhir.value);
                            // NamaPegawai and two dates.
                            GetDataHitungGaji(json.headerX.value, json.NamaPegawai.value, awal40, akhir40, _ws);
                            break;
                        case "get_permenit_absen":
                            DateTime awal41 = Convert.ToDateTime(json.tglAwal.value);
                            // The three lookups below each take KodePegawai and a single converted
                            // tglAwal.
                            GetListAbsenPermenit(json.headerX.value, json.KodePegawai.value, awal41, _ws);
                            break;
                        case "get_jumlah_absen":
                            DateTime awal42 = Convert.ToDateTime(json.tglAwal.value);
                            GetListJmlAbsen(json.headerX.value, json.KodePegawai.value, awal42, _ws);
                            break;
                        case "get_list_komisi":
                            DateTime awal43 = Convert.ToDateTime(json.tglAwal.value);
                            GetListKomisi(json.headerX.value, json.KodePegawai.value, awal43, _ws);
                            break;
                        case "get_status_komponengaji":
                            // ID and status are passed as text.
                            CekStatusKomponenGaji(json.headerX.value, json.ID.value, json.status.value, _ws);
                            break;
                        case "get_nama_komponengaji":
                            CekNamaKomponenGaji( json.headerX.value, json.Nama.value, json.NamaUbah.value, _ws );
                            break;
                        case "get_id_komponengaji":
                            CekKomponenGajiPegawai( json.headerX.value, json.ID.value, _ws );
                            break;
                        case "get_komponengaji_all":
                            // status is read as a boolean after three text members.
                            GetKomponenGaji( json.headerX.value, json.NamaKomponenGaji.value, json.Posisi.value, json.KodePegawai.value, Convert.ToBoolean( json.status.value ), _ws );
                            break;
                        case "simpan_komponengaji":
                            // Parsed into KomponenGajiTUHL; perintah precedes the command name.
                            var itemKomponenGaji = JsonConvert.DeserializeObject<KomponenGajiTUHL>(json.data.value);
                            SimpanKomponenGaji(itemKomponenGaji, json.perintah.value, json.headerX.value, _ws);
                            break;
                        case "get_ubah_komponengaji":
                            GetUbahKomponenGaji( json.headerX.value, json.data.value, _ws );
                            break;
                        case "get_all_sales":
                            // Seven values, the command name near the end; StatusNonAktif is
                            // converted.
                            GetAllSales(json.CariNamaOrKode.value, json.Alamat.value, json.Kota.value, Convert.ToBoolean(json.StatusNonAktif.value), json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "simpan_sales":
                            // Parsed into SalesInput; the command name comes before perintah here.
                            var itemSales = JsonConvert.DeserializeObject<SalesInput>(json.data.value);
                            SimpanSales(itemSales, json.headerX.value, json.perintah.value, _ws);
                            break;
                        case "get_loaddataubah_sales":
                            GetUbahSales(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_list_sales":
                            GetListSales(json.headerX.value, _ws);
                            break;
                        case "get_kode_sales":
                            GetKodeSales(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_nama_sales":
                            GetNamaSales(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_grafik_penjualan_harian":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetGrafikPenjualanHarian(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_grafik_penjualan_bulanan":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetGrafikPenjualanBulanan(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_grafik_penjualan_tahunan":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetGrafikPenjualanTahunan(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_grafik_penjualan_terlaris":
                            strFilter = json.filter.value;
                            strLimit = json.limit.value;
                            strJenis = json.status.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            // strFilter, strLimit and strJenis take filter, limit and status, so
                            // the status member arrives in the handler under the local name
                            // strJenis.
                            GetGrafikPenjualanTerlaris(json.headerX.value, strFilter, strLimit, strJenis, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_grafik_hargajual_perbarang":
                            strKode = json.data.value;
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            // strKode takes the data member.
                            GetGrafikHargaJualPerBarang(json.headerX.value, strKode, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_grafikterlaris_penjualan":
                            DateTime dt1b = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2b = Convert.ToDateTime(json.tglAkhir.value);
                            // status is parsed with Int32.Parse after filter and data.
                            TabelPenjualanTerlaris(json.headerX.value, json.filter.value, json.data.value, Int32.Parse(json.status.value), dt1b, dt2b, _ws);
                            break;
                        case "get_grafikjasaterlaris_penjualan":
                            DateTime dt1c = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2c = Convert.ToDateTime(json.tglAkhir.value);
                            TabelJasaTerlaris(json.headerX.value, json.filter.value,
                                json.data.value, Int32.Parse(json.status.value), dt1c, dt2c, _ws);
                            break;
                        case "get_grafikhargabarang_penjualan":
                            DateTime dt1d = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2d = Convert.ToDateTime(json.tglAkhir.value);
                            TabelHargaPenjualanPerbarang(json.headerX.value, json.filter.value,
                                dt1d, dt2d, _ws);
                            break;
                        case "get_grafikpelanggan_penjualan":
                            DateTime dt1e = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2e = Convert.ToDateTime(json.tglAkhir.value);
                            TablePenjualanPelanggan(json.headerX.value, json.kode.value,
                                dt1e, dt2e, json.data.value, _ws);
                            break;
                        case "get_grafiksales_penjualan":
                            DateTime dt1f = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2f = Convert.ToDateTime(json.tglAkhir.value);
                            TablePenjualanSales(json.headerX.value, json.kode.value, dt1f, dt2f, json.data.value, _ws);
                            break;

                        case "get_grafik_penjualan":
                            // data is parsed into FilterGrafikPenjualan, a typed filter object,
                            // rather than into a DataTable.
                            var filterGrafikPenjualan = JsonConvert.DeserializeObject<FilterGrafikPenjualan>(json.data.value);
                            TableGrafikPenjualan(json.headerX.value, filterGrafikPenjualan, _ws);
                            break;
                        case "get_grafikmultiperiode_penjualan":
                            // data is parsed into FilterGrafikPenjualanMultiPeriode.
                            var multiPeriode = JsonConvert.DeserializeObject<FilterGrafikPenjualanMultiPeriode>(json.data.value);
                            TableGrafikPenjualanMultiPeriode(json.headerX.value, multiPeriode, _ws);
                            break;
                        case "get_grafik_aktivitasperjam_penjualan":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            strDataJson =  json.data.value;
                            // The date strings and data pass through the scratch locals to the
                            // handler.
                            GetGrafikAktivitasPenjualanPerJam( json.headerX.value, strTglAwal, strTglAkhir, strDataJson, _ws);
                            break;
                        case "get_grafik_aktivitasperhari_penjualan":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetGrafikAktivitasPenjualanPerHari(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_grafikdesktop_aktivitasperjam_penjualan":
                            // data is parsed into IntervalDate, the type both desktop activity
                            // charts use.
                            var IntervalAktivitas = JsonConvert.DeserializeObject<IntervalDate>(json.data.value);
                            DataLaporanAktivitasPerJam(json.headerX.value, IntervalAktivitas, json.filter.value, _ws);
                            break;
                        case "get_grafikdesktop_aktivitasperhari_penjualan":
                            var IntervalAktivitas2 = JsonConvert.DeserializeObject<IntervalDate>(json.data.value);
                            DataLaporanAktivitasPerHari(json.headerX.value, IntervalAktivitas2, json.filter.value, _ws);
                            break;
                        case "get_periode_awal":
                            // Takes only the command name and the socket.
                            GetPeriodeAwal( json.headerX.value, _ws);
                            break;
                        case "get_saldoawal_aruskas":
                            strTglAwal = json.tglAwal.value;
                            // Only tglAwal is copied; data is passed directly.
                            GetSaldoAwalArusKas(json.headerX.value, strTglAwal, json.data.value, _ws);
                            break;
                        case "get_laporan_neraca":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            GetLaporanNeraca(json.headerX.value, strTglAwal, strTglAkhir, _ws);
                            break;
                        case "get_laporan_labarugi":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            strLenData = json.jenis.value;
                            // strLenData carries the jenis member into GetLaporanLabaRugi.
                            GetLaporanLabaRugi(json.headerX.value, strTglAwal, strTglAkhir, strLenData, _ws);
                            break;
                        case "get_laporan_aruskas":
                            strTglAwal = json.tglAwal.value;
                            strTglAkhir = json.tglAkhir.value;
                            strDataJson = json.data.value;
                            GetLaporanArusKas(json.headerX.value, strTglAwal, strTglAkhir, strDataJson, _ws);
                            break;
                        case "get_laporan_bukubesar":
                            DateTime dt1g = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2g = Convert.ToDateTime(json.tglAkhir.value);
                            // Nama and Kategori follow the date pair.
                            GetBukuBesar(json.headerX.value, dt1g, dt2g,json.Nama.value, json.Kategori.value, _ws);
                            break;
                        case "get_laporan_penjualanharian":
                            DateTime dt1h = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2h = Convert.ToDateTime(json.tglAkhir.value);
                            PenjualanHarian(json.headerX.value, json.jenis.value, json.Operator.value, json.Pelanggan.value,
                               dt1h, dt2h, _ws);
                            break;
                        case "get_laporan_penjualannota":
                            DateTime dt1I = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2I = Convert.ToDateTime(json.tglAkhir.value);
                            // data is read as a boolean at the end, after Tipetransaksi.
                            PenjualanNota(json.headerX.value, json.jenis.value,json.Operator.value,json.Pelanggan.value,dt1I,dt2I,json.Tipetransaksi.value, Convert.ToBoolean(json.data.value), _ws);
                            break;
                        case "get_laporan_penjualanperbarang":
                            DateTime dt1j = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2j = Convert.ToDateTime(json.tglAkhir.value);
                            // Operator, jenis, data and status come before the dates.
                            PenjualanPerBarang(json.headerX.value, json.Operator.value, json.jenis.value, json.data.value, json.status.value, dt1j, dt2j, _ws);
                            break;
                        case "get_laporan_penjualannotasales":
                            DateTime dt1g1 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2g1 = Convert.ToDateTime(json.tglAkhir.value);
                            PenjualanNotaSales(json.headerX.value, json.jenis.value,
                                 json.Pelanggan.value, json.data.value, dt1g1, dt2g1, _ws);
                            break;
                        case "get_laporan_orderpernota":
                            DateTime dt1g2 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2g2 = Convert.ToDateTime(json.tglAkhir.value);
                            OrderPerNota(json.headerX.value, json.status.value,
                                 json.Pelanggan.value, dt1g2, dt2g2,Convert.ToBoolean(json.data.value), _ws);
                            break;
                        case "get_total_penjualanperbarang":
                            DateTime dt1g3 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2g3 = Convert.ToDateTime(json.tglAkhir.value);
                            // JenisTransaksi is parsed with Int32.Parse as the last value.
                            TotalPenjualanPerBarang(json.headerX.value, json.Operator.value, json.jenis.value,
                                json.data.value, json.status.value, dt1g3, dt2g3, Int32.Parse(json.JenisTransaksi.value), _ws);
                            break;
                        case "get_laporan_orderperbarang":
                            DateTime dt1g4 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2g4 = Convert.ToDateTime(json.tglAkhir.value);
                            OrderPerBarang(json.headerX.value, json.status.value,
                                json.data.value, dt1g4, dt2g4,  _ws);
                            break;
                        case "get_laporan_barangterlaris":
                            DateTime dt1k = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2k = Convert.ToDateTime(json.tglAkhir.value);
                            // status is parsed with Int32.Parse, while Jumlah stays text.
                            BarangTerlaris(json.headerX.value, json.jenisBarang.value,
                                json.data.value, dt1k, dt2k, Int32.Parse(json.status.value), json.jenis.value, json.Jumlah.value, _ws);
                            break;
                        case "get_laporan_piutang":
                            DaftarPiutangPenjualan(json.headerX.value, json.Nama.value, json.jenis.value, _ws);
                            break;
                        case "get_barangrekap_labarugi":
                            DateTime dt1l = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2l = Convert.ToDateTime(json.tglAkhir.value);
                            // LabaRugiBarangRekap overload with jenis as a trailing string instead
                            // of an int and a boolean.
                            LabaRugiBarangRekap(json.headerX.value, json.Pelanggan.value, json.Operator.value,
                                json.jenisBarang.value, json.data.value, json.Nama.value, dt1l, dt2l, json.jenis.value,_ws);
                            break;
                        case "get_laporanbarang_labarugi":
                            DateTime dt1m = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2m = Convert.ToDateTime(json.tglAkhir.value);
                            // Same members as the rekap call above, to LabaRugiBarang.
                            LabaRugiBarang(json.headerX.value, json.Pelanggan.value, json.Operator.value,
                                json.jenisBarang.value,
                                json.data.value, json.Nama.value, dt1m, dt2m, json.jenis.value,
                                _ws);
                            break;
                        case "get_transaksidetail_labarugi":
                            DateTime dt1n = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2n = Convert.ToDateTime(json.tglAkhir.value);
                            // Same members without jenis.
                            LabaRugiTransaksiDetail(json.headerX.value, json.Pelanggan.value, json.Operator.value,
                                json.jenisBarang.value, json.data.value, json.Nama.value, dt1n, dt2n,
                                _ws);
                            break;
                        case "get_transaksi_labarugi":
                            DateTime dt1o = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2o = Convert.ToDateTime(json.tglAkhir.value);
                            LabaRugiTransaksi(json.headerX.value,json.Pelanggan.value,json.Operator.value,
                                json.jenisBarang.value, json.data.value, json.Nama.value, dt1o, dt2o,
                                _ws);
                            break;
                        case "get_laporanpelanggan_penjualan":
                            DateTime dt1p = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2p = Convert.ToDateTime(json.tglAkhir.value);
                            DataPelanggan( json.headerX.value, json.Nama.value, json.jenis.value, dt1p, dt2p, _ws);
                            break;
                        case "get_parambarang_labarugi":
                            DateTime dt1q = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2q = Convert.ToDateTime(json.tglAkhir.value);
                            ParamLabaRugiBarang(json.headerX.value, json.Pelanggan.value, json.Operator.value,
                                json.jenisBarang.value,
                                json.data.value, json.Nama.value, dt1q, dt2q,
                                _ws);
                            break;
                        case "get_grafikharian_penjualan":
                            DateTime dt1r = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2r = Convert.ToDateTime(json.tglAkhir.value);
                            // The daily, monthly and yearly sales tables each take just the
                            // command name and two dates.
                            TabelPenjualanHarian(json.headerX.value,dt1r, dt2r, _ws);
                            break;
                        case "get_grafikbulanan_penjualan":
                           DateTime dt1s = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2s = Convert.ToDateTime(json.tglAkhir.value);
                            TabelPenjualanBulanan(json.headerX.value, dt1s, dt2s, _ws);
                            break;
                        case "get_grafiktahunan_penjualan":
                            DateTime dt1t = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2t = Convert.ToDateTime(json.tglAkhir.value);
                            TabelPenjualanTahunan(json.headerX.value, dt1t, dt2t, _ws);
                            break;
                        case "get_laporanreturperbarang_penjualan":
                            DateTime dt1u = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2u = Convert.ToDateTime(json.tglAkhir.value);
                            // jenis, Operator and Pelanggan are passed before the dates.
                            ReturPerbarang(json.headerX.value, json.jenis.value, json.Operator.value,
                                json.Pelanggan.value, dt1u, dt2u, _ws);
                            break;
                        case "get_laporanpelangganpiutang_penjualan":
                            PiutangPenjualanPelanggan(json.headerX.value, json.kode.value, json.jenis.value, _ws);
                            break;
                        case "get_laporansales_penjualan":
                            DataSales(json.headerX.value, json.Nama.value, _ws);
                            break;
                        case "get_laporanretur_penjualan":
                            DateTime dt1v = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2v = Convert.ToDateTime(json.tglAkhir.value);
                            // DefaultNamaJenisPelanggan follows the dates.
                            ReturPenjualan(json.headerX.value, json.jenis.value, json.Operator.value,
                                json.Pelanggan.value, dt1v, dt2v,
                                json.DefaultNamaJenisPelanggan.value,
                                _ws);
                            break;
                        case "get_laporanstok_minimal":
                            // Five text members after the command name, with no conversion.
                            DataStokMinimal(json.headerX.value, json.KodeGudang.value,
                                json.jenisBarang.value, json.Nama.value, json.SubKategori.value,
                                json.TextUrut.value,
                                _ws);
                            break;
                        case "get_laporanhargabeli_persediaan":
                            // The only conversion is Int32.Parse of defaultBarangTampilHargaPokok
                            // at the end.
                            DataHargaBeli(json.headerX.value, json.KodeGudang.value,
                                json.jenisBarang.value, json.Nama.value, json.SubKategori.value,
                                json.TextUrut.value,  Int32.Parse(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "get_laporanhargabeliterakhir_persediaan":
                            DataHargaBeliTerakhir(json.headerX.value, json.KodeGudang.value,
                                json.jenisBarang.value, json.Nama.value, json.SubKategori.value, json.TextUrut.value, _ws);
                            break;
                        case "get_laporanhargajual_persediaan":
                            DataHargaJual(json.headerX.value, json.KodeGudang.value,
                                json.jenisBarang.value, json.Nama.value, json.SubKategori.value, json.TextUrut.value, _ws);
                            break;
                        case "get_laporanperputaranbarang_persediaan":
                            DateTime dt1w = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2w = Convert.ToDateTime(json.tglAkhir.value);
                            // Operator, jenisBarang, data and Nama precede the dates.
                            PerputarangBarang(json.headerX.value, json.Operator.value,
                                json.jenisBarang.value, json.data.value, json.Nama.value, dt1w, dt2w, _ws);
                            break;
                        case "get_laporandatabarang_persediaan":
                            // Int32.Parse of defaultBarangTampilHargaPokok at the end.
                            DataBarang(json.headerX.value,json.Gudang.value,
                                json.jenisBarang.value,json.SubKategori.value,
                                json.Nama.value, json.TextUrut.value,Int32.Parse(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "get_laporandatajasa_persediaan":
                            DataJasa(json.headerX.value, json.jenisBarang.value,
                                json.TextUrut.value, _ws);
                            break;
                        case "get_laporandatapaket_persediaan":
                            DataPaket(json.headerX.value, json.jenisBarang.value,
                                json.TextUrut.value, _ws);
                            break;
                        case "get_laporanstokopname_persediaan":
                            DateTime dt1x = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2x = Convert.ToDateTime(json.tglAkhir.value);
                            // Dates and an int from defaultBarangTampilHargaPokok follow five text
                            // members; the rekap case below passes the same values to a different
                            // handler.
                            LaporanStokOpname(json.headerX.value,
                                json.KodeGudang.value, json.jenisBarang.value, json.data.value,
                                json.Nama.value, json.TextUrut.value,
                                dt1x, dt2x, Int32.Parse(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "get_laporanstokopnamerekap_persediaan":
                            DateTime dt1x1 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2x1 = Convert.ToDateTime(json.tglAkhir.value);
                            LaporanStokOpnameRekap(json.headerX.value,
                                json.KodeGudang.value, json.jenisBarang.value,
                                json.data.value, json.Nama.value, json.TextUrut.value,
                                dt1x1, dt2x1, Int32.Parse(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "get_laporanbarangmasuk_persediaan":
                            DateTime dt1y = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2y = Convert.ToDateTime(json.tglAkhir.value);
                            // The incoming and outgoing stock reports below take the same members
                            // in the same order.
                            LaporanBarangMasuk(json.headerX.value, json.KodeGudang.value,
                                json.jenisBarang.value, json.data.value,
                                json.Nama.value,  json.TextUrut.value,
                                dt1y, dt2y, _ws);
                            break;
                        case "get_laporanbarangkeluar_persediaan":
                            DateTime dt1z = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2z = Convert.ToDateTime(json.tglAkhir.value);
                            LaporanBarangKeluar(json.headerX.value, json.KodeGudang.value, 
                                json.jenisBarang.value, json.data.value,
                                json.Nama.value,  json.TextUrut.value,
                                dt1z, dt2z, _ws);
                            break;
                        case "get_laporanlabarugistokrekap_persediaan":
                            DateTime dt1aa = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2aa = Convert.ToDateTime(json.tglAkhir.value);
                            // The rekap and detail profit reports take jenisBarang, data, two
                            // dates and defaultBarangTampilHargaPokok.
                            LabaRugiStokRekap(json.headerX.value, json.jenisBarang.value, json.data.value,
                                 dt1aa, dt2aa, Int32.Parse(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "get_laporanlabarugistok_persediaan":
                            DateTime dt1ab = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2ab = Convert.ToDateTime(json.tglAkhir.value);
                            LabaRugiStok(json.headerX.value, json.jenisBarang.value,
                                json.data.value, dt1ab, dt2ab, Int32.Parse(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "get_laporanlabarugistokkategori_persediaan":
                            DateTime dt1ac = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2ac = Convert.ToDateTime(json.tglAkhir.value);
                            // Nine values plus the socket, with jenis first among the text
                            // members.
                            LabaRugiStokRekapKategori(json.headerX.value, json.jenis.value, json.data.value, json.Penyesuaian.value, json.Kategori.value, json.SubKategori.value, dt1ac, dt2ac, Int32.Parse(json.defaultBarangTampilHargaPokok.value), _ws);
                            break;
                        case "laporan_perbarang_penjualan":
                            var lap = JsonConvert.DeserializeObject<DtoStringSQLPenjualanPerBarang>(json.data.value);
                            // ReplaceNullWithEmptyString is called on the parsed object before it
                            // is handed on; the rekap case below does the same.
                            lap.ReplaceNullWithEmptyString();
                            PenjualanPerbarang( json.headerX.value, lap, _ws);
                            break;
                        case "laporan_perbarangrekap_penjualan":
                            var lap1 = JsonConvert.DeserializeObject<DtoStringSQLPenjualanPerBarang>(json.data.value);
                            lap1.ReplaceNullWithEmptyString();
                            PenjualanPerbarangRekap(json.headerX.value, lap1, _ws);
                            break;
                        case "laporan_permenurekap_penjualan":
                            DateTime dt1ag = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2ag = Convert.ToDateTime(json.tglAkhir.value);
                            // Operator, jenisBarang, data and status come before the dates.
                            PenjualanPerMenuRekap(json.headerX.value, json.Operator.value, json.jenisBarang.value,
                                json.data.value, json.status.value, dt1ag, dt2ag, _ws);
                            break;
                        case "get_cari_produsen":
                            GetCariProdusen(json.Nama.value, json.Alamat.value, json.headerX.value, _ws);
                            break;
                        case "simpan_produsen":
                            // Parsed into ProdusenInput; the command name comes before perintah.
                            var dto = JsonConvert.DeserializeObject<ProdusenInput>(json.data.value);
                            SimpanProdusen(dto, json.headerX.value, json.perintah.value, _ws);
                            break;
                        case "get_transaksi_produsen":
                            GetTransaksiProdusen(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_loaddataubah_produsen":
                            LoadDataUbahProdusen(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_nameall_produsen":
                            GetNamaProdusenAll(json.headerX.value, _ws);
                            break;
                        case "get_kode_produsen":
                            GetKodeProdusen(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_tidakimbang_jurnalumum":
                            // Takes only the command name and the socket.
                            GetCekJurnaTidakImbang(json.headerX.value, _ws);
                            break;
                        case "get_jurnal_umum":
                            DateTime dt1ah = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt2ah = Convert.ToDateTime(json.tglAkhir.value);
                            // Nama follows the date pair.
                            GetJurnalUmum(json.headerX.value, dt1ah, dt2ah, json.Nama.value, _ws);
                            break;
                        case "simpan_jurnal":
                            // Both journal commands parse data into a DataTable; the delete also
                            // passes defaultUser.
                            var dtjurnal = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanJurnal(json.headerX.value, dtjurnal, _ws);
                            break;
                        case "hapus_jurnal":
                            var dtjurnal2 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusJurnal(json.headerX.value, dtjurnal2, json.defaultUser.value, _ws);
                            break;
                        case "get_detail_jurnalumum":
                            GetDetailJurnalUmum(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_pelanggan_kerjasama":
                            GetPelangganKerjasama(json.kode.value, json.headerX.value, _ws);
                            break;
                        
                        case "get_tutuptahun_transaksi":                         
                            // CekTutupTahun is overloaded: date first here, command name first in
                            // cek_tutuptahun.
                            DateTime dt18 = Convert.ToDateTime(json.tglAwal.value);                            
                            CekTutupTahun(dt18, json.headerX.value, _ws);
                            break;
                        case "get_all_stokopname":
                            DateTime dt19 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt20 = Convert.ToDateTime(json.tglAkhir.value);
                            // Reads json.Penyesuian, a different member from the Penyesuaian read
                            // by get_tutuptransaksi_kas and the stock-adjustment cases, so each
                            // command has to fill its own spelling. Fourteen values precede the
                            // socket, with defaultBarangTampilHargaPokok through Convert.ToInt32.
                            GetListStokOpname(json.Cari.value, dt19, dt20, json.Nama.value, json.Operator.value, json.JenisSelisih.value, json.Penyesuian.value, json.Gudang.value, json.Kategori.value, json.SubKategori.value, json.NameSorting.value, json.sort.value, Convert.ToInt32(json.defaultBarangTampilHargaPokok.value), json.headerX.value, _ws);
                            break;
                        case "get_tutupbulan_transaksi":
                              // CekTutupBulan overload with the date first; cek_tutupbulan reaches
                              // the one with the command name first.
                              DateTime dt17 = Convert.ToDateTime(json.tglAwal.value);
                            CekTutupBulan(dt17, json.headerX.value, _ws);
                            break;
                        case "get_listdetailkas_transaksi":
                            DateTime dt22 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt23 = Convert.ToDateTime(json.tglAkhir.value);
                            // ModeTransaksi, Cari and jenis precede the date pair, and the command
                            // name comes last but one.
                            GetListDetailTransaksiKas(json.ModeTransaksi.value, json.Cari.value, json.jenis.value, dt22, dt23, json.JenisKas.value, json.Operator.value, json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "get_kodekas_transaksi":
                            // jenis and NomorTransaksi are passed as text.
                            GetKodeKasTransaksi(json.jenis.value, json.NomorTransaksi.value, json.headerX.value, _ws);
                            break;
                        case "get_listkas_transaksi":
                            DateTime dt26 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt25 = Convert.ToDateTime(json.tglAkhir.value);
                            GetListTransaksiKas(json.ModeTransaksi.value, json.Cari.value ,dt26, dt25, json.JenisKas.value, json.Operator.value, json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "get_jurnal_transaksi":
                            GetTransaksiJurnal(json.headerX.value, _ws);
                            break;
                        case "get_saldoawalinduk_akun":
                            // kode and LevelAkun are passed as text.
                            GetSaldoAwalAkunInduk(json.kode.value, json.LevelAkun.value, json.headerX.value, _ws);
                            break;
                        case "get_sama_nobukti":
                            // NoBukti, data and NamaTabel precede the command name.
                            GetNoBuktiSama(json.NoBukti.value, json.data.value, json.NamaTabel.value, json.headerX.value, _ws);
                            break;
                        case "get_cek_returpenjualan":
                            GetCekReturPenjualan(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_bayar_piutang":
                            GetBayarPiutang(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_datapenyesuaian_stok":
                            var dt27 = Convert.ToDateTime(json.tglAwal.value);
                            var dt28 = Convert.ToDateTime(json.tglAkhir.value);
                            // Tipe goes through Convert.ToInt32, so a null Tipe becomes 0.
                            GetDataListPenyesuaianStok(Convert.ToInt32(json.Tipe.value), json.Cari.value, dt27, dt28, json.Gudang.value, json.Penyesuaian.value, json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "get_datapenyesuaiandetail_stok":
                            var dt29 = Convert.ToDateTime(json.tglAwal.value);
                            var dt30 = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataListPenyesuaianStokDetail(Convert.ToInt32(json.Tipe.value), json.Cari.value, json.Nama.value, dt29, dt30, json.Gudang.value, json.Penyesuaian.value, json.NameSorting.value, json.sort.value, json.headerX.value, _ws);
                            break;
                        case "get_list_orderpembelian":
                            var dt31 = Convert.ToDateTime(json.tglAwal.value);
                            var dt32 = Convert.ToDateTime(json.tglAkhir.value);
                            // GetListOrderPembelian overload with ten values;
                            // get_listorder_pembelian above calls the seven-value one.
                            GetListOrderPembelian(json.headerX.value, json.ModeForm.value, dt31, dt32, json.Operator.value, json.Supplier.value,json.NameSorting.value, json.sort.value , json.Cari.value, json.status.value,  _ws);
                            break;
                        case "get_listorder_penjualan":
                            var dt33 = Convert.ToDateTime(json.tglAwal.value);
                            var dt43 = Convert.ToDateTime(json.tglAkhir.value);
                            // GetListOrderPenjualan is overloaded: this call starts with ModeForm
                            // and puts the command name last but one, while
                            // get_list_orderpenjualan starts with the command name and passes
                            // eleven values.
                            GetListOrderPenjualan( json.ModeForm.value, dt33, dt43, json.Cari.value, json.Operator.value, json.DefaultNamaJenisPelanggan.value, json.headerX.value, _ws);
                            break;
                        case "get_cekorder_transaksi":
                            CekOrderTransaksi(json.data.value, json.NamaTabel.value, json.headerX.value, _ws);
                            break;
                        case "get_list_returpenjualan":
                            var dt44 = Convert.ToDateTime(json.tglAwal.value);
                            var dt36 = Convert.ToDateTime(json.tglAkhir.value);
                            // Eleven values, command name first, in the same order as the sales
                            // list call.
                            Getlistreturpenjualan(json.headerX.value, json.Gudang.value, json.Cari.value, dt44, dt36, json.Pelanggan.value, json.Operator.value, json.JenisTransaksi.value,  json.NameSorting.value,  json.sort.value, json.DefaultNamaJenisPelanggan.value , _ws);
                            break;
                        case "get_list_orderpenjualan":
                            var dt48 = Convert.ToDateTime(json.tglAwal.value);
                            var dt38 = Convert.ToDateTime(json.tglAkhir.value);
                            GetListOrderPenjualan(json.headerX.value, json.ModeForm.value, dt48, dt38, json.Operator.value, json.Pelanggan.value, json.NameSorting.value, json.sort.value, json.Cari.value, json.status.value, json.data.value,  _ws);
                            break;
                        case "simpan_statusorder_transaksi":
                            // tglAwal is passed as a string here, not converted; status is read as
                            // a boolean.
                            GetSimpanStatusOrder(json.data.value, Convert.ToBoolean(json.status.value), json.tglAwal.value, json.headerX.value, _ws);
                            break;
                        case "get_data_bukubesar":
                            var dt39 = Convert.ToDateTime(json.tglAwal.value);
                            var dt40 = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataBukuBesar(json.headerX.value, dt39, dt40, json.kode.value, _ws);
                            break;
                        case "get_poin_transaksi":
                            GetPoinTransaksi( json.Nomor.value, json.headerX.value, _ws);
                            break;
                        case "get_poin_pelanggan":
                            DateTime dt41 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt42 = Convert.ToDateTime(json.tglAkhir.value);
                            // kode and two dates.
                            GetTotalPoinPelanggan(json.headerX.value, json.kode.value,
                                dt41, dt42, _ws);
                            break;
                        case "get_bayarhutang_pembelian":
                            GetBayarHutang(json.Nomor.value, json.headerX.value, _ws);
                            break;
                        case "get_cekretur_pembelian":
                            GetCekReturPembelian(json.Nomor.value, json.headerX.value, _ws);
                            break;
                        case "cek_isbarangmasuk_stokopname":
                            // Nomor and jenis follow the command name.
                            IsBarangMasuk(json.headerX.value, json.Nomor.value, json.jenis.value, _ws);
                            break;
                        case "get_idatribut_export":
                            // The export checks below take one key member and the command name,
                            // with the key first.
                            GetCekIDAtribut( json.NamaTabel.value, json.ID.value, json.headerX.value, _ws );
                            break;
                        case "get_cekprodusen_export":
                            GetCekProdusen( json.kode.value, json.headerX.value, _ws );
                            break;
                        case "get_ceksupplier_export":
                            GetCekSupplier( json.kode.value, json.headerX.value, _ws );
                            break;
                        case "get_cekbarang_export":
                            GetCekDataBarang( json.kode.value, json.headerX.value, _ws );
                            break;
                        case "get_masukkeluar_barang":
                            // data and Posisi are passed as text.
                            GetDataBarangMasukKeluar( json.data.value, json.Posisi.value, json.headerX.value, _ws );
                            break;
                        case "get_satuan_barang":
                            GetDataSatuanBarang( json.headerX.value, _ws );
                            break;
                        case "get_jenispelanggan_dt":
                            GetDataJenisPelanggan( json.headerX.value, _ws );
                            break;
                        case "simpan_barang_ekspor":
                            // Both export saves parse data into BarangTokoTUHL.
                            var itemBarangjasa = JsonConvert.DeserializeObject<BarangTokoTUHL>(json.data.value);
                            SimpanBarangEkspor(itemBarangjasa, json.headerX.value, _ws);
                            break;
                        case "simpan_ubahbarang_ekspor":
                            var itemUbahBarang = JsonConvert.DeserializeObject<BarangTokoTUHL>(json.data.value);
                            UbahBarangEkspor(itemUbahBarang, json.headerX.value, _ws);
                            break;
                        case "get_barang_export":
                            GetDataBarangExport(json.headerX.value, _ws);
                            break;
                        case "get_datapenjualan_export":
                            GetDTPenjualan(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_detailpenjualan_export":
                            GetDTDetailPenjualan(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_statusbarang_export":
                            GetStatusBarang(json.kode.value, json.headerX.value, _ws);
                            break;
                        case "get_orderpembelian_export":
                            GetDTOrderPembelian(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_detailorderpembelian_export":
                            GetDTDetailOrderPembelian(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_hakakses":
                            // The menu lookups below share one shape: command name, data and
                            // jenis.
                            GetHakAkses(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_jenisuser_hakakses":
                            GetJenisUser(json.headerX.value, _ws);
                            break;
                        case "get_menu_master":
                            GetMenuData(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_penjualan":
                            GetMenuPenjualan(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_pembelian":
                            GetMenuPembelian(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_konsinyasi":
                            GetMenuKonsinyasi(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_persediaan":
                            GetMenuPersediaan(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_kasbank":
                            GetMenuKasBank(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_penggajian":
                            GetMenuPenggajian(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_akuntansi":
                            GetMenuAkuntansi(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "get_menu_pengaturan":
                            GetMenuPengaturan(json.headerX.value, json.data.value, json.jenis.value, _ws);
                            break;
                        case "simpan_hakakses":
                            // Reuses dtSupplier for the access-rights table.
                            dtSupplier = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanHakAkses(dtSupplier, json.headerX.value, _ws);
                            break;
                        case "get_ceknamajenisuser_hakakses":
                            // Nama and NamaUbah are passed as text.
                            CekNamaJenisUser(json.Nama.value, json.NamaUbah.value, json.headerX.value, _ws);
                            break;
                        case "get_cekjenisuser_hakakses":
                            CekJenisUser(json.ID.value, json.headerX.value, _ws);
                            break;
                        case "simpan_jenisuser_hakakses":
                            // The jenis-user save, update and delete take their data before the
                            // command name.
                            SimpanJenisUser(json.Nama.value, json.headerX.value, _ws);
                            break;
                        case "ubah_jenisuser_hakakses":
                            UbahJenisUser(json.Nama.value, json.ID.value, json.headerX.value, _ws);
                            break;
                        case "hapus_jenisuser_hakakses":
                            HapusJenisUser(json.ID.value, json.headerX.value, _ws);
                            break;
                        case "sync_datauser":
                            // data goes to SyncDataUser as a raw string.
                            SyncDataUser( json.data.value, json.headerX.value, _ws );
                            break;
                        case "get_konversistok":
                            GetDataStandarKonversiStok( json.data.value, json.headerX.value, _ws );
                            break;
                        case "get_detail_konversistok":
                            GetDataDetailStandarKonversiStok(json.Posisi.value, json.ID.value, json.headerX.value, _ws);
                            break;
                        case "simpan_detailstandar_konversistok":
                            // Nine values, all text, in a fixed positional order.
                            SimpanDetailStandar(json.IDStandarKonversiStok.value, json.KodeBarang.value, json.IDSatuan.value, json.Jumlah.value, json.Posisi.value, json.ID.value, json.perintah.value, json.headerX.value, _ws);
                            break;
                        case "get_iddetail_konversistok":
                            GetIDDetailKonversiStok(json.headerX.value, _ws);
                            break;
                        case "simpan_standar_konversistok":
                            // ID, Nama and perintah are all text.
                            SimpanStandar(json.ID.value, json.Nama.value, json.perintah.value, json.headerX.value, _ws);
                            break;
                        case "simpan_konversistok":
                            // Parsed into a DataTable named dtKonversiStok.
                            var dtKonversiStok = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanKonversiStok( dtKonversiStok, json.headerX.value, _ws );
                            break;
                        case "get_dt_konversistok":
                            // GetDataKonversiStok is overloaded: data only here, while
                            // get_data_konversistok passes kode and a date pair too.
                            GetDataKonversiStok(json.data.value, json.headerX.value, _ws);
                            break;
                        case "get_data_konversistok":
                            DateTime dt45 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime dt52 = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataKonversiStok(json.data.value, json.kode.value,dt45, dt52, json.headerX.value, _ws);
                            break;
                        case "hapus_konversistok":
                            // Parsed into a DataTable.
                            var itemDelKStok = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusKonversiStok(itemDelKStok, json.headerX.value, _ws);
                            break;
                        case "get_kodeotomatis":
                            GetKodeOtomatis(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_nobukti":
                            // Reads the date member, not tglAwal.
                            DateTime dt53 = Convert.ToDateTime(json.date.value);
                            GetNoBukti(json.headerX.value, json.data.value, dt53, _ws);
                            break;
                        case "get_nama":
                            // Five text members, command name first.
                            CekNama(json.headerX.value, json.NamaTabel.value, json.Nama.value, json.NamaUbah.value,json.baseStatusJBarang.value, _ws);
                            break;
                        case "get_kodedigunakan":
                            CekKodeDigunakan(json.headerX.value, json.kode.value, json.Cari.value, json.NamaTabel.value, _ws);
                            break;
                        case "get_strsql":
                            // enumPrint is passed as text.
                            StrSQL(json.headerX.value, json.NoBukti.value, json.enumPrint.value,  _ws);
                            break;
                        case "get_button_akses":
                            // Nama, data and defaultUser precede the command name.
                            GetAksesButton(json.Nama.value,json.data.value,json.defaultUser.value,json.headerX.value, _ws);
                            break;
                        case "get_strsql_rekap":
                            DateTime awal = Convert.ToDateTime(json.tglAwal.value);
                            DateTime akhir = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates, User and enumPrint.
                            StrSQLRekap(json.headerX.value, awal, akhir, json.User.value, json.enumPrint.value, _ws);
                            break;
                        case "get_lengthdata_query":
                            GetPanjangDataQuery(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_strsql_kasmasuk":
                            // NoBukti, enumPrint and data follow the command name.
                            StrSQLKasMasuk(json.headerX.value, json.NoBukti.value, json.enumPrint.value, json.data.value, _ws);
                            break;
                        case "get_trialversi_app":
                            GetTrialVersiApp(json.headerX.value, _ws);
                            break;
                        case "get_idversi_app":
                            GetIDVersiApp(json.headerX.value, _ws);
                            break;
                        case "get_jumlah_transaksi":
                            GetJmlTransaksi(json.headerX.value, json.NamaTabel.value, _ws);
                            break;
                        case "print_all":
                            PrintAll(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_log":
                            GetLog(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_strsql_rekapsales":
                            var dt49 = Convert.ToDateTime(json.tglAwal.value);
                            var dt50 = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates, kode and enumPrint.
                            StrSQLRekapSales(json.headerX.value, dt49, dt50, json.kode.value, json.enumPrint.value, _ws);
                            break;
                        case "get_strsql_stokmasuk":
                            StrSQLStokMasuk(json.headerX.value, json.NoBukti.value, json.enumPrint.value, _ws);
                            break;
                        case "get_str_setting":
                            // The four typed setting reads below each take kode after the command
                            // name.
                            GetStrSetting(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_bool_setting":
                            GetBoolSetting(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_datetime_setting":
                            GetDateTimeSetting(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_decimal_setting":
                            GetDecimalSetting(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "simpan_setting":
                            // kode, Keterangan and data are passed as text; update_setting below
                            // omits Keterangan.
                            SaveSetting(json.headerX.value, json.kode.value, json.Keterangan.value, json.data.value, _ws);
                            break;
                        case "update_setting":
                            UpdateSetting(json.headerX.value, json.kode.value, json.data.value, _ws);
                            break;
                        case "cek_pelanggandefault":
                            GetCekPelangganDefault(json.headerX.value, _ws);
                            break;
                        case "cek_supplierdefault":
                            GetCekSupplierDefault(json.headerX.value, _ws);
                            break;
                        case "cek_online_idcloud":
                            GetCekOnlineIdCloud(json.headerX.value, _ws);
                            break;
                        case "cek_nama_barang":
                            // data, Nama and NamaUbah follow the command name.
                            CekNamaBarang(json.headerX.value, json.data.value, json.Nama.value, json.NamaUbah.value, _ws);
                            break;
                        case "get_barcode_otomatis":
                            // ID is parsed with int.Parse before data.
                            BarcodeOtomatis(json.headerX.value, int.Parse( json.ID.value), json.data.value, _ws);
                            break;
                        case "get_footer_nota":
                            listOfFooterNota(json.headerX.value, _ws);
                            break;
                        case "get_nomor_otomatis":
                            NomorOtomatis(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_kodedb_transaksi":
                            GetKodeTransaksiDB( json.headerX.value, json.Nama.value, _ws );
                            break;
                        case "get_current_version":
                            GetCurrentVersionAPI(json.headerX.value, _ws);
                            break;
                        case "get_datatable_by_type":
                            // The ten paramStr values are read verbatim, so null or empty text
                            // reaches the handler unchanged.
                            var paramStr1 = json.paramStr1.value;
                            var paramStr2 = json.paramStr2.value;
                            var paramStr3 = json.paramStr3.value;
                            var paramStr4 = json.paramStr4.value;
                            var paramStr5 = json.paramStr5.value;
                            var paramStr6 = json.paramStr6.value;
                            var paramStr7 = json.paramStr7.value;
                            var paramStr8 = json.paramStr8.value;
                            var paramStr9 = json.paramStr9.value;
                            var paramStr10 = json.paramStr10.value;
                            // Only an exact empty string selects the default: "" gives true,
                            // "false" gives false, and a null value goes to Convert.ToBoolean,
                            // which returns false.
                            var paramBool1 = json.paramBool1.value == "" ? true : Convert.ToBoolean(json.paramBool1.value);
                            var paramBool2 = json.paramBool2.value == "" ? true : Convert.ToBoolean(json.paramBool2.value);
                            // DateTime.Now is read separately for each member, so when both are
                            // empty the two dates can differ by a few ticks. A null value goes to
                            // Convert.ToDateTime and becomes DateTime.MinValue rather than the
                            // current time.
                            var paramDate1 = json.paramDate1.value == "" ? DateTime.Now : Convert.ToDateTime(json.paramDate1.value);
                            var paramDate2 = json.paramDate2.value == "" ? DateTime.Now : Convert.ToDateTime(json.paramDate2.value);
                            var paramDb1 = json.paramDb1.value == "" ? 0 : Convert.ToDouble(json.paramDb1.value);
                            var paramDb2 = json.paramDb2.value == "" ? 0 : Convert.ToDouble(json.paramDb2.value);
                            // An empty string gives 0, but int.Parse throws on null or on text
                            // such as "2.5".
                            var paramInt1 = json.paramInt1.value == "" ? 0 : int.Parse(json.paramInt1.value);
                            var paramInt2 = json.paramInt2.value == "" ? 0 : int.Parse(json.paramInt2.value);
                            // Eighteen values plus the socket, matched purely by position.
                            GetDataTableByType(json.headerX.value, paramStr1, paramStr2,paramStr3,paramStr4, paramStr5,paramStr6,
                                paramStr7, paramStr8, paramStr9, paramStr10, 
                                paramDate1, paramDate2, paramBool1, paramBool2, paramDb1,paramDb2, paramInt1,paramInt2, _ws);
                            break;
                        case "execute_script":
                            // data goes to ExecuteScript unchanged.
                            ExecuteScript(json.headerX.value, json.data.value, _ws);
                            break;
                        case "simpan_gambar":
                            // data and KodePegawai follow the command name.
                            simpanGambar(json.headerX.value, json.data.value,json.KodePegawai.value, _ws);
                            break;
                        case "get_gambar":
                            getGambar(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_paginate_supplier":
                            // Same call as get_all_supplier; only the headerX text the handler
                            // receives differs.
                            GetAllSupplier(json.headerX.value, _ws);
                            break;
                        case "get_neraca_akuntansi":
                            DateTime awal50 = Convert.ToDateTime(json.tglAwal.value);
                            // Only tglAwal is converted.
                            GetDataNeraca(json.headerX.value, awal50, _ws);
                            break;
                        case "get_multiperiode_neraca":
                            // stringToMultiPeriode turns the data text into the multi-period value
                            // that all six multi-period cases below pass on.
                            var multiPeriodeNeraca = stringToMultiPeriode(json.data.value);
                            NeracaMultiPeriode(json.headerX.value, multiPeriodeNeraca, _ws);
                            break;
                        case "get_labarugi_akuntansi":
                            DateTime awal51 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime akhir51 = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates and jenis.
                            GetDataLabaRugi(json.headerX.value,  awal51, akhir51, json.jenis.value, _ws);
                            break;
                        case "get_multilangsung_labarugi":
                            var multiPeriodeLabaRugiLangsung = stringToMultiPeriode(json.data.value);
                            LabaRugiMultiPeriodeLangsung(json.headerX.value, multiPeriodeLabaRugiLangsung, _ws);
                            break;
                        case "get_multistandar_labarugi":
                            var multiPeriodeLabaRugiStandar = stringToMultiPeriode(json.data.value);
                            LabaRugiMultiPeriodeStandart(json.headerX.value, multiPeriodeLabaRugiStandar, _ws);
                            break;
                        case "get_aruskas_akuntansi":
                            DateTime awal52 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime akhir52 = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates, jenis and JenisKas.
                            GetDataArusKas(json.headerX.value, awal52, akhir52, json.jenis.value, json.JenisKas.value,  _ws);
                            break;
                        case "get_multilangsung_aruskas":
                            var multiPeriodeArusKasLangsung = stringToMultiPeriode(json.data.value);
                            // JenisKas comes before the multi-period value in both cash-flow
                            // calls.
                            ArusKasLangsungMultiPeriode(json.headerX.value, json.JenisKas.value, multiPeriodeArusKasLangsung,  _ws);
                            break;
                        case "get_multistandar_aruskas":
                            var multiPeriodeArusKasStandar = stringToMultiPeriode(json.data.value);
                            ArusKasStandarMultiPeriode(json.headerX.value, json.JenisKas.value, multiPeriodeArusKasStandar, _ws);
                            break;
                        case "get_jurnal_akuntansi":
                            DateTime awal53 = Convert.ToDateTime(json.tglAwal.value);
                            DateTime akhir53 = Convert.ToDateTime(json.tglAkhir.value);
                            GetDataJurnal(json.headerX.value, awal53 , akhir53 , _ws);
                            break;
                        case "get_saldoawalbyjenis_kas":
                            DateTime awal54 = Convert.ToDateTime(json.tglAwal.value);
                            // GetSaldoAwalKas overload taking jenis and a DateTime.
                            GetSaldoAwalKas(json.headerX.value, json.jenis.value,awal54,  _ws);
                            break;
                        case "get_all_akun":
                            // StatusNonAktif is converted; Kategori, Nama and sort stay text.
                            GetAkunAll(json.headerX.value, json.Kategori.value, json.Nama.value,Convert.ToBoolean(json.StatusNonAktif.value), json.sort.value, _ws);
                            break;
                        case "get_nilailevel_akun":
                            GetNilaiLevelAkun(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "cek_penggunaan_akun":
                            CekAkunDigunakan(json.headerX.value, json.kode.value, _ws);
                            break;
                        case "get_hargajual_penyesuaianharga":
                            GetDataHargaJual(json.headerX.value,json.Tipe.value,Convert.ToDouble(json.Penyesuaian.value),json.jenis.value,
                                json.Kategori.value, json.SubKategori.value, json.baseStatusJBarang.value,_ws);
                            break;
                        case "get_hargabeli_penyesuaianharga":
                            GetDataHargaBeli(json.headerX.value, json.Tipe.value, Convert.ToDouble(json.Penyesuaian.value), json.jenis.value,
                                json.Kategori.value, json.SubKategori.value, json.baseStatusJBarang.value, _ws);
                            break;
                        case "simpan_master_penyesuaianharga":
                            var dat3 = Convert.ToDateTime(json.tglAwal.value);
                            // ID, kode, a date and five text values.
                            SimpanMasterPenyesuaian(json.ID.value,json.kode.value,dat3,json.Tipe.value,
                                json.jenis.value, json.data.value, json.Keterangan.value, json.headerX.value , _ws);
                            break;
                        case "simpan_hargajual_penyesuaianharga":
                            var dtjson = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // Parsed into a DataTable; IDJenisPelanggan stays text.
                            SimpanHargaJual(dtjson, json.IDJenisPelanggan.value, json.headerX.value, _ws);
                            break;
                        case "simpan_hargabeli_penyesuaianharga":
                            var dtjson2 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // Both the price and detail saves parse data into a DataTable.
                            SimpanHargaBeli(dtjson2, json.headerX.value, _ws);
                            break;
                        case "simpan_detail_penyesuaianharga":
                            var dtjson3 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanDetailPenyesuaian(dtjson3, json.headerX.value, _ws);
                            break;
                        case "get_perubahanharga":
                            // The two price-change lookups take the same four text members.
                            GetDataPerubahanHarga(json.headerX.value, json.Cari.value, json.Kategori.value, json.SubKategori.value, json.baseStatusJBarang.value, _ws);
                            break;
                        case "get_persentase_perubahanharga":
                            GetDataPerubahanHargaPresentase(json.headerX.value, json.Cari.value, json.Kategori.value, json.SubKategori.value, json.baseStatusJBarang.value, _ws);
                            break;
                        case "get_transaksi_aset":
                            GetCekTransaksiAset(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_no_aset":
                            // Nomor and data follow the command name.
                            GetCekNoAset(json.headerX.value, json.Nomor.value, json.data.value, _ws);
                            break;
                        case "get_kelompok_aset":
                            // GetKelompokAset has three overloads: no filter here, Nama in
                            // get_namakelompok_aset, and a year with a month in
                            // get_kelompokaset_tutupbuku.
                            GetKelompokAset(json.headerX.value, _ws);
                            break;
                        case "get_namakelompok_aset":
                            GetKelompokAset(json.headerX.value, json.Nama.value, _ws);
                            break;
                        case "get_all_aset":
                            var dat4 = Convert.ToDateTime(json.tglAwal.value);
                            // status is read as a boolean after the date.
                            GetDataAsetAll(json.headerX.value, json.Kelompok.value, json.Cari.value, dat4, Convert.ToBoolean(json.status.value), json.NameSorting.value, json.sort.value, _ws);
                            break;
                        case "get_dataubah_aset":
                            GetDataUbahAset(json.headerX.value, json.ID.value, _ws);
                            break;
                        case "simpan_aset":
                            var dtaset = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // The parsed table sits between the command name and perintah.
                            SimpanAset(json.headerX.value, dtaset, json.perintah.value, _ws);
                            break;
                        case "cek_tutupbulan":
                            var dat = Convert.ToDateTime(json.tglAwal.value);
                            // CekTutupBulan overload with the command name first.
                            CekTutupBulan(json.headerX.value, dat, _ws);
                            break;
                        case "cek_tutupbulan2":
                            var dat2 = Convert.ToDateTime(json.tglAwal.value);
                            // CekTutupBulan2 takes the command name and a date.
                            CekTutupBulan2(json.headerX.value, dat2, _ws);
                            break;
                        case "cek_tutuptahun":
                            var dat3a = Convert.ToDateTime(json.tglAwal.value);
                            // CekTutupTahun overload with the command name first.
                            CekTutupTahun(json.headerX.value, dat3a, _ws);
                            break;
                        case "get_periodeawal":
                            GetPeriodeAwalTB(json.headerX.value, _ws);
                            break;
                        case "get_periodeakhir":
                            GetPeriodeAkhir(json.headerX.value, _ws);
                            break;
                        case "get_jumlah_penyusutan":
                            // Tahun is parsed with Int32.Parse and Bulan stays text.
                            GetJumlahPenyusutan(json.headerX.value, json.JenisAkun.value, Int32.Parse(json.Tahun.value), json.Bulan.value, _ws);
                            break;
                        case "get_kelompokaset_tutupbuku":
                            // GetKelompokAset overload with a year and a month.
                            GetKelompokAset(json.headerX.value, Int32.Parse(json.Tahun.value), json.Bulan.value, _ws);
                            break;
                        case "simpan_tutupbuku":
                            var dtAset = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // The book-closing saves and delete each parse data into a DataTable,
                            // command name first.
                            SimpanTutupBuku(json.headerX.value, dtAset, _ws);
                            break;
                        case "hapus_tutupbuku":
                            var dtAsetHapus = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            HapusTutupBuku(json.headerX.value, dtAsetHapus, _ws);
                            break;
                        case "simpan_tahunan_tutupbuku":
                            var dtAsetTahunan = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            SimpanTutupBukuTahunan(json.headerX.value, dtAsetTahunan, _ws);
                            break;
                        case "simpan_orderpenjualan_cafe":
                            var dts = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            // paramStr1 is passed after the parsed table.
                            SimpanOrderPenjualanCafe(json.headerX.value, dts, json.paramStr1.value, _ws);
                            break;
                        case "simpan_ubahorderpenjualan_cafe":
                            var dts2 = JsonConvert.DeserializeObject<DataTable>(json.data.value);
                            UbahOrderPenjualanCafe(json.headerX.value, dts2, _ws);
                            break;
                        case "get_data_meja":
                            // status is read as a boolean here, while simpan_meja below passes
                            // status as text.
                            GetDataMeja(json.headerX.value, json.Nama.value, Convert.ToBoolean(json.status.value), _ws);
                            break;
                        case "get_dataorder_meja":
                            var dts3 = Convert.ToDateTime(json.tglAwal.value);
                            // Only tglAwal is converted; ID stays text.
                            GetDataOrderMeja(json.headerX.value, dts3, json.ID.value, _ws);
                            break;
                        case "simpan_meja":
                            // ID, Nama, status and perintah are all passed as text.
                            SimpanMeja(json.headerX.value, json.ID.value, json.Nama.value, json.status.value, json.perintah.value, _ws);
                            break;
                        case "ubah_ketorang_meja":
                            // data carries an integer here, parsed with Int32.Parse.
                            SimpanOrderPenjualanKetOrang(json.headerX.value, json.Nomor.value, Int32.Parse(json.data.value), _ws);
                            break;
                        case "get_dipakai_meja":
                            GetCekMejaDipakai(json.headerX.value, json.ID.value, _ws);
                            break;
                        case "simpan_ganti_meja":
                            // ID and Nomor stay text and data is parsed with Int32.Parse.
                            SimpanGantiMeja(json.headerX.value, json.ID.value, json.Nomor.value, Int32.Parse(json.data.value), _ws);
                            break;
                        case "get_orderpenjualan_cafe":
                            // data is parsed with Int32.Parse between status and jenis.
                            GetDataOrderPenjualan(json.headerX.value, json.Cari.value, json.Operator.value, json.status.value, Int32.Parse(json.data.value), json.jenis.value, _ws);
                            break;
                        case "get_nourut_meja":
                            GetNoUrutTambahMenu(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "get_addpesanan_cafe":
                            GetOPenjualansCafe(json.headerX.value, json.Nomor.value, _ws);
                            break;
                        case "login":
                            // GetLoginHandler is overloaded: this call passes a parsed Login
                            // object, while loginMK2 passes the username and password strings.
                            var dtuser = JsonConvert.DeserializeObject<Login>(json.data.value);
                            GetLoginHandler(dtuser, json.headerX.value, _ws);
                            break;
                        case "loginMK2":
                            var username = json.username.value;
                            var password = json.password.value;
                            GetLoginHandler(username, password, json.headerX.value, _ws);
                            break;
                        case "login_data":
                            // username and password are passed after the command name, the reverse
                            // of the loginMK2 call.
                            LoginData(json.headerX.value, json.username.value, json.password.value, _ws);
                            break;
                        case "get_cek_field":
                            // NamaTabel and data follow the command name.
                            CekFields(json.headerX.value, json.NamaTabel.value, json.data.value, _ws);
                            break;
                        case "load_hakakses_toko":
                            LoadHakAksesMenuToko(json.headerX.value, json.data.value, _ws);
                            break;
                        case "get_data_dashboard":
                            var dt1dash = Convert.ToDateTime(json.tglAwal.value);
                            var dt2dash = Convert.ToDateTime(json.tglAkhir.value);
                            // Two dates, data and namakas come before the command name.
                            GetDataDashboard(dt1dash, dt2dash, json.data.value,json.namakas.value, json.headerX.value, _ws);
                            break;
                        case "get_menuanak":
                            GetMenuAnak(json.headerX.value, json.username.value, _ws);
                            break;
                        case "login_absensi":
                            // Same argument shape as login_data, with a different handler.
                            LoginAbsensi(json.headerX.value, json.username.value, json.password.value, _ws);
                            break;
                    }
                }


            }
            catch (Exception err)
            {
                // The null-conditional call means that when _logger is null the exception is
                // dropped without any record. Either way nothing is sent back on the socket from
                // here, and the failed message is not retried.
                _logger?.Error(err);
            }
        }
    }
}

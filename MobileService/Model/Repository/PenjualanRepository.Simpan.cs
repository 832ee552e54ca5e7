/*
 * Saves one sales transaction by running one of four Firebird stored procedures, picked by the
 * statusPenjualan string, and reports the outcome in a Pesan. Each branch builds its own FbCommand
 * on the class's shared Conn, copies the header fields of the PenjualanDB into procedure
 * parameters, and passes the line items as string parameters. The two branches that post a
 * finished sale read a Char return value and hand it back in Pesan.Keterangan; the two held-sale
 * branches leave Keterangan empty. Any exception inside the try becomes Status "error" carrying
 * the exception message, so callers must check Status rather than catch.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;


namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        #region Penjualan Barang

        #region Penjualan Toko

        /// <summary>
        /// Dispatches on statusPenjualan: "SimpanTundaPenjualan" runs SIMPANTUNDAPENJUALANTOKO,
        /// "SimpanPenjualanMitra" runs SIMPANPENJUALANMITRA, "SimpanTundaPenjualanMitra" runs
        /// SIMPANTUNDAPENJUALANMITRA, and every other value, null included, runs
        /// SIMPANPENJUALANSERIALTOKO. The result is a Pesan whose Status is "Berhasil" or "error"
        /// and whose Keterangan holds either the returned number, an empty string, or the error
        /// text. Obj is dereferenced inside the try, so a null Obj ends up as an "error" result
        /// rather than an exception.
        /// </summary>
        public Pesan SimpanPenjualanToko(PenjualanDB Obj, string statusPenjualan)
        {
            // Created before the try so that both the success path and the catch block fill and
            // return the same object.
            Pesan pesan = new Pesan();
            try
            {
                // Holds whatever goes into Keterangan on success; only the two posting branches
                // overwrite it with a value read from the database.
                string retnomor = "";
                // The comparisons are exact and case-sensitive, so a status string that differs
                // only in letter case falls through to the serial-sale branch at the end.
                if (statusPenjualan == "SimpanTundaPenjualan")
                {
                    #region Simpan Tunda Penjualan
                    // The using block disposes the command when the branch ends; the connection it
                    // borrows stays open for later calls because it belongs to the class, not to
                    // the command.
                    using (FbCommand command = new FbCommand())
                    {
                        // Held shop sale; unlike the two Mitra branches it sends no
                        // nomorkerjasamamitra and returns nothing.
                        command.CommandText = "SIMPANTUNDAPENJUALANTOKO";
                        command.CommandType = CommandType.StoredProcedure;
                        // Conn is shared by every branch and by the rest of the class; this method
                        // neither opens nor closes it, so it must already be usable when the
                        // method is called.
                        command.Connection = Conn;
                        // NomorTunda and NomorOrder link this record to an earlier held sale or
                        // order; the same values are sent in every branch.
                        command.Parameters.AddWithValue("NomorTunda", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorTunda;
                        command.Parameters.AddWithValue("NomorOrder", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorOrder;
                        command.Parameters.AddWithValue("KodeCabang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeCabang;
                        command.Parameters.AddWithValue("KodeGudang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeGudang;
                        command.Parameters.AddWithValue("KodeKartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuDebit;
                        command.Parameters.AddWithValue("KodeKartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuKredit;
                        command.Parameters.AddWithValue("KodeKas", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKas;
                        command.Parameters.AddWithValue("KodePelanggan", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodePelanggan;
                        command.Parameters.AddWithValue("KodeSales", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeSales;
                        command.Parameters.AddWithValue("KodeUser", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeUser;
                        // IDShift is the only Integer parameter; the Kode fields above are all
                        // Char codes.
                        command.Parameters.AddWithValue("IDShift", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = Obj.IDShift;
                        command.Parameters.AddWithValue("NoBukti", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.NoBukti;
                        // The timestamp goes over as text, not as a DateTime, so the database has
                        // to parse it; in a .NET custom format the "/" is replaced by the current
                        // culture's date separator and HH is a 24-hour clock, so the text depends
                        // on the server's culture settings.
                        command.Parameters.AddWithValue("Tanggal", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        // Only the date part of JatuhTempo is sent; any time of day it carries is
                        // dropped by the format.
                        command.Parameters.AddWithValue("JatuhTempo", FirebirdSql.Data.FirebirdClient.FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        // The money fields from SubTotal through KartuKredit are sent as Numeric
                        // in the same order in all four branches, apart from SaldoDeposit, which
                        // only the serial-sale branch adds.
                        command.Parameters.AddWithValue("SubTotal", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.SubTotal;
                        command.Parameters.AddWithValue("PotonganRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganRp;
                        command.Parameters.AddWithValue("PotonganPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganPersen;
                        command.Parameters.AddWithValue("PPnRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnRp;
                        command.Parameters.AddWithValue("PPnPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnPersen;
                        command.Parameters.AddWithValue("BiayaLain", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.BiayaLain;
                        command.Parameters.AddWithValue("TotalHarga", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.TotalHarga;
                        command.Parameters.AddWithValue("Kembali", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kembali;
                        command.Parameters.AddWithValue("UangMuka", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.UangMuka;
                        command.Parameters.AddWithValue("Tunai", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Tunai;
                        command.Parameters.AddWithValue("Kredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kredit;
                        command.Parameters.AddWithValue("KartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuDebit;
                        command.Parameters.AddWithValue("KartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuKredit;
                        // StatusPenjualan, StatusBiaya, StatusPPn and StatusHitungPPn are flag
                        // values sent as SmallInt; this method passes them through without
                        // checking their range.
                        command.Parameters.AddWithValue("StatusPenjualan", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPenjualan;
                        command.Parameters.AddWithValue("StatusBiaya", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        command.Parameters.AddWithValue("StatusPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPPn;
                        command.Parameters.AddWithValue("StatusHitungPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        command.Parameters.AddWithValue("Keterangan", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.Keterangan;
                        // The line items travel as packed strings in ItemJual, ItemMinimal and
                        // ItemSerial; their layout is decided by whoever builds the PenjualanDB
                        // and by the procedure, not by this method.
                        command.Parameters.AddWithValue("ItemJual", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemJual;
                        command.Parameters.AddWithValue("ItemMinimal", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemMinimal;
                        // This held shop sale is the only branch that sends both ItemMinimal and
                        // ItemSerial.
                        command.Parameters.AddWithValue("ItemSerial", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemSerial;
                        // No return parameter is registered here, so nothing is read back after
                        // the call.
                        command.ExecuteNonQuery();
                        // A held sale reports success with an empty Keterangan, which lets callers
                        // tell it apart from a posted sale that returns a number.
                        retnomor = string.Empty;
                    }
                    #endregion
                }
                else if (statusPenjualan == "SimpanPenjualanMitra")
                {
                    #region Penjualan Mitra
                    // Posted partner sale; its parameter list matches the held shop sale plus
                    // nomorkerjasamamitra and minus ItemSerial.
                    using (FbCommand command = new FbCommand())
                    {
                        command.CommandText = "SIMPANPENJUALANMITRA";
                        command.CommandType = CommandType.StoredProcedure;
                        command.Connection = Conn;
                        // The partner agreement number is added first, ahead of the fields shared
                        // with the shop branches.
                        command.Parameters.AddWithValue("nomorkerjasamamitra", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorKerjasamaMitra;
                        command.Parameters.AddWithValue("NomorTunda", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorTunda;
                        command.Parameters.AddWithValue("NomorOrder", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorOrder;
                        command.Parameters.AddWithValue("KodeCabang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeCabang;
                        command.Parameters.AddWithValue("KodeGudang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeGudang;
                        command.Parameters.AddWithValue("KodeKartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuDebit;
                        command.Parameters.AddWithValue("KodeKartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuKredit;
                        command.Parameters.AddWithValue("KodeKas", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKas;
                        command.Parameters.AddWithValue("KodePelanggan", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodePelanggan;
                        command.Parameters.AddWithValue("KodeSales", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeSales;
                        command.Parameters.AddWithValue("KodeUser", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeUser;
                        command.Parameters.AddWithValue("IDShift", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = Obj.IDShift;
                        command.Parameters.AddWithValue("NoBukti", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.NoBukti;
                        command.Parameters.AddWithValue("Tanggal", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        command.Parameters.AddWithValue("JatuhTempo", FirebirdSql.Data.FirebirdClient.FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        command.Parameters.AddWithValue("SubTotal", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.SubTotal;
                        command.Parameters.AddWithValue("PotonganRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganRp;
                        command.Parameters.AddWithValue("PotonganPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganPersen;
                        command.Parameters.AddWithValue("PPnRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnRp;
                        command.Parameters.AddWithValue("PPnPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnPersen;
                        command.Parameters.AddWithValue("BiayaLain", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.BiayaLain;
                        command.Parameters.AddWithValue("TotalHarga", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.TotalHarga;
                        command.Parameters.AddWithValue("Kembali", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kembali;
                        command.Parameters.AddWithValue("UangMuka", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.UangMuka;
                        command.Parameters.AddWithValue("Tunai", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Tunai;
                        command.Parameters.AddWithValue("Kredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kredit;
                        command.Parameters.AddWithValue("KartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuDebit;
                        command.Parameters.AddWithValue("KartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuKredit;
                        command.Parameters.AddWithValue("StatusPenjualan", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPenjualan;
                        command.Parameters.AddWithValue("StatusBiaya", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        command.Parameters.AddWithValue("StatusPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPPn;
                        command.Parameters.AddWithValue("StatusHitungPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        command.Parameters.AddWithValue("Keterangan", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.Keterangan;
                        command.Parameters.AddWithValue("ItemJual", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemJual;
                        command.Parameters.AddWithValue("ItemMinimal", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemMinimal;
                        // Registers the procedure's result as a Char parameter named retnomor so
                        // its value can be read after execution.
                        FbParameter vRetNomor = command.Parameters.Add("retnomor", FirebirdSql.Data.FirebirdClient.FbDbType.Char);
                        // ReturnValue direction means the provider fills Value during
                        // ExecuteNonQuery instead of sending it to the procedure.
                        vRetNomor.Direction = ParameterDirection.ReturnValue;
                        command.ExecuteNonQuery();
                        // The value is only available once ExecuteNonQuery has finished, so this
                        // read must stay after the call.
                        Object hasil = vRetNomor.Value;
                        // If the procedure leaves the value null, ToString throws and the catch
                        // below turns it into an "error" result.
                        retnomor = hasil.ToString();
                    }
                    #endregion
                }
                else if (statusPenjualan == "SimpanTundaPenjualanMitra")
                {
                    #region Simpan Tunda Penjualan Mitra
                    // Held partner sale; it sends the same parameters as the posted partner sale
                    // but registers no return value.
                    using (FbCommand command = new FbCommand())
                    {
                        // Same input list as SIMPANPENJUALANMITRA, so a field added to one usually
                        // has to be checked against the other.
                        command.CommandText = "SIMPANTUNDAPENJUALANMITRA";
                        command.CommandType = CommandType.StoredProcedure;
                        command.Connection = Conn;
                        command.Parameters.AddWithValue("nomorkerjasamamitra", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorKerjasamaMitra;
                        command.Parameters.AddWithValue("NomorTunda", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorTunda;
                        command.Parameters.AddWithValue("NomorOrder", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorOrder;
                        command.Parameters.AddWithValue("KodeCabang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeCabang;
                        command.Parameters.AddWithValue("KodeGudang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeGudang;
                        command.Parameters.AddWithValue("KodeKartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuDebit;
                        command.Parameters.AddWithValue("KodeKartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuKredit;
                        command.Parameters.AddWithValue("KodeKas", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKas;
                        command.Parameters.AddWithValue("KodePelanggan", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodePelanggan;
                        command.Parameters.AddWithValue("KodeSales", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeSales;
                        command.Parameters.AddWithValue("KodeUser", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeUser;
                        command.Parameters.AddWithValue("IDShift", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = Obj.IDShift;
                        command.Parameters.AddWithValue("NoBukti", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.NoBukti;
                        command.Parameters.AddWithValue("Tanggal", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        command.Parameters.AddWithValue("JatuhTempo", FirebirdSql.Data.FirebirdClient.FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        command.Parameters.AddWithValue("SubTotal", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.SubTotal;
                        command.Parameters.AddWithValue("PotonganRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganRp;
                        command.Parameters.AddWithValue("PotonganPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganPersen;
                        command.Parameters.AddWithValue("PPnRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnRp;
                        command.Parameters.AddWithValue("PPnPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnPersen;
                        command.Parameters.AddWithValue("BiayaLain", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.BiayaLain;
                        command.Parameters.AddWithValue("TotalHarga", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.TotalHarga;
                        command.Parameters.AddWithValue("Kembali", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kembali;
                        command.Parameters.AddWithValue("UangMuka", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.UangMuka;
                        command.Parameters.AddWithValue("Tunai", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Tunai;
                        command.Parameters.AddWithValue("Kredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kredit;
                        command.Parameters.AddWithValue("KartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuDebit;
                        command.Parameters.AddWithValue("KartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuKredit;
                        command.Parameters.AddWithValue("StatusPenjualan", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPenjualan;
                        command.Parameters.AddWithValue("StatusBiaya", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        command.Parameters.AddWithValue("StatusPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPPn;
                        command.Parameters.AddWithValue("StatusHitungPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        command.Parameters.AddWithValue("Keterangan", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.Keterangan;
                        command.Parameters.AddWithValue("ItemJual", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemJual;
                        command.Parameters.AddWithValue("ItemMinimal", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemMinimal;
                        // Executed without a return parameter, so success here only means the
                        // procedure raised no error.
                        command.ExecuteNonQuery();
                        // As with the held shop sale, Keterangan stays empty on success.
                        retnomor = string.Empty;
                    }
                    #endregion
                }
                else
                {
                    #region Simpan Penjualan Toko Serial
                    // Fallback branch for every other status string: posts a shop sale with
                    // serial-numbered items and reads back a number.
                    using (FbCommand command = new FbCommand())
                    {
                        // This procedure receives both the partner number and the serial items,
                        // but not ItemMinimal.
                        command.CommandText = "SIMPANPENJUALANSERIALTOKO";
                        command.CommandType = CommandType.StoredProcedure;
                        command.Connection = Conn;
                        // The partner number is sent here too, so a shop sale without a partner
                        // still passes whatever NomorKerjasamaMitra holds.
                        command.Parameters.AddWithValue("nomorkerjasamamitra", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorKerjasamaMitra;
                        command.Parameters.AddWithValue("NomorTunda", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorTunda;
                        command.Parameters.AddWithValue("NomorOrder", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.NomorOrder;
                        command.Parameters.AddWithValue("KodeCabang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeCabang;
                        command.Parameters.AddWithValue("KodeGudang", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeGudang;
                        command.Parameters.AddWithValue("KodeKartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuDebit;
                        command.Parameters.AddWithValue("KodeKartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKartuKredit;
                        command.Parameters.AddWithValue("KodeKas", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeKas;
                        command.Parameters.AddWithValue("KodePelanggan", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodePelanggan;
                        command.Parameters.AddWithValue("KodeSales", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeSales;
                        command.Parameters.AddWithValue("KodeUser", FirebirdSql.Data.FirebirdClient.FbDbType.Char).Value = Obj.KodeUser;
                        command.Parameters.AddWithValue("IDShift", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = Obj.IDShift;
                        command.Parameters.AddWithValue("NoBukti", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.NoBukti;
                        command.Parameters.AddWithValue("Tanggal", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                        command.Parameters.AddWithValue("JatuhTempo", FirebirdSql.Data.FirebirdClient.FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                        command.Parameters.AddWithValue("SubTotal", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.SubTotal;
                        command.Parameters.AddWithValue("PotonganRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganRp;
                        command.Parameters.AddWithValue("PotonganPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PotonganPersen;
                        command.Parameters.AddWithValue("PPnRp", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnRp;
                        command.Parameters.AddWithValue("PPnPersen", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.PPnPersen;
                        command.Parameters.AddWithValue("BiayaLain", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.BiayaLain;
                        command.Parameters.AddWithValue("TotalHarga", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.TotalHarga;
                        command.Parameters.AddWithValue("Kembali", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kembali;
                        command.Parameters.AddWithValue("UangMuka", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.UangMuka;
                        command.Parameters.AddWithValue("Tunai", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Tunai;
                        // SaldoDeposit is sent only in this branch, placed between Tunai and
                        // Kredit.
                        command.Parameters.AddWithValue("SaldoDeposit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.SaldoDeposit;
                        command.Parameters.AddWithValue("Kredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.Kredit;
                        command.Parameters.AddWithValue("KartuDebit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuDebit;
                        command.Parameters.AddWithValue("KartuKredit", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric).Value = Obj.KartuKredit;
                        command.Parameters.AddWithValue("StatusPenjualan", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPenjualan;
                        command.Parameters.AddWithValue("StatusBiaya", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusBiaya;
                        command.Parameters.AddWithValue("StatusPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusPPn;
                        command.Parameters.AddWithValue("StatusHitungPPn", FirebirdSql.Data.FirebirdClient.FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                        command.Parameters.AddWithValue("Keterangan", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.Keterangan;
                        command.Parameters.AddWithValue("ItemJual", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemJual;
                        // ItemSerial replaces ItemMinimal as the last item string in this branch.
                        command.Parameters.AddWithValue("ItemSerial", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = Obj.ItemSerial;
                        // Same return-value handling as the posted partner sale; the value ends up
                        // in Keterangan.
                        FbParameter vRetNomor = command.Parameters.Add("retnomor", FirebirdSql.Data.FirebirdClient.FbDbType.Char);
                        vRetNomor.Direction = ParameterDirection.ReturnValue;
                        // Any database error raised here skips the lines below and goes straight
                        // to the catch, so retnomor is never read from a failed call.
                        command.ExecuteNonQuery();
                        Object hasil = vRetNomor.Value;
                        // A null return value throws here, and the catch reports it as an error
                        // just like a database failure.
                        retnomor = hasil.ToString();
                    }
                    #endregion
                }

                // Reached only when the chosen branch ran without throwing; "Berhasil" is the
                // success marker callers compare against.
                pesan.Status = "Berhasil";
                // Carries the returned number for the two posting branches and an empty string for
                // the two held-sale branches.
                pesan.Keterangan = retnomor;
            }
            catch (Exception ex)
            {
                // Every exception type is handled the same way, so database errors, parameter
                // errors and null values all end up as this one status.
                pesan.Status = "error";
                // Only the message is kept; the exception type and stack trace are not passed on
                // to the caller.
                pesan.Keterangan = ex.Message;
            }
            // The same Pesan is returned on both paths, so the method hands back a result object
            // whether or not the save succeeded.
            return pesan;
        }

        #endregion

        #endregion
    }
}

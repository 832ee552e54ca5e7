/*
 * Reads and writes cafe sales orders and sales in a Firebird database, always through the shared
 * connection MainProgram.Conn, which must be open before any method here is called. Saving,
 * editing and deleting orders go through stored procedures. Those procedures take the header
 * fields plus the item and table lists as JSON text. Reads and listings are SQL queries over
 * ORDERPENJUALAN and PENJUALAN joined to PELANGGAN. Their codes are turned into display labels in
 * SQL, and filters are added only when an argument is not the keyword "SEMUA". Several status
 * methods pick the table from the order number's first two characters after "PST-" is removed. No
 * transaction is set on any command, so the calls do not depend on one another's order except
 * through the rows they change.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using KasirCafe.Helper.Extensions;
using KasirCafe.Helper.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PenjualanDT = MobileService.Model.Entity.PenjualanDTCafe;
using OPenjualanDT = MobileService.Model.Entity.OPenjualanDTCafe;
using DateTimeHelper = CymeNo.Helper.DateTimeHelper;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// All members are static and hold no state of their own. The only thing they share is
    /// MainProgram.Conn, plus MainProgram.KodeUser in the delete method.
    /// </summary>
    public class OrderPenjualanDao
    {
        /// <summary>
        /// Saves an order by calling one of two stored procedures and returns the number the
        /// procedure gives back in "retnomor". With Tidak, the procedure receives no Nomor, so the
        /// number comes from the database. With any other status, Obj.Nomor is sent first and the
        /// result is read the same way.
        /// </summary>
        public static String SimpanOrderPenjualan(OPenjualanDB Obj, PengaturanHelper.EnumStatusYaTidak enumStatus)
        {
            using (var command = new FbCommand())
            {
                // Only the first one or two parameters differ between the branches. From
                // KodeGudang onward, both procedures get the same parameters in the same sequence,
                // and that sequence is the order in which they reach the procedure.
                if (enumStatus == PengaturanHelper.EnumStatusYaTidak.Tidak)
                {
                    command.CommandText = "SIMPANORDERPENJUALANCAFE";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = MainProgram.Conn;

                    // With this overload, the FbDbType value is passed as the parameter's value
                    // and is at once replaced by the assigned value. So the type named here does
                    // not itself set the parameter's type.
                    command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                }
                else
                {
                    command.CommandText = "SIMPANORDERPESANANBARUCAFE";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = MainProgram.Conn;

                    // Nomor is added before KodeCabang here, so this procedure's inputs start with
                    // the existing order number.
                    command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                    command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                }

                command.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                command.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                command.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.KodePelanggan;
                command.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.KodeSales;
                command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                command.Parameters.AddWithValue("IDShift", FbDbType.Integer).Value = Obj.IDShift;
                command.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                // Dates are sent as text. The "/" in the custom pattern becomes the current
                // culture's date separator, and HH gives a 24-hour clock. For example, 14:05:09 is
                // written as "14:05:09", not as an AM/PM time.
                command.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                command.Parameters.AddWithValue("TglKirim", FbDbType.TimeStamp).Value = Obj.TglKirim.ToString("yyyy/MM/dd HH:mm:ss");
                command.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                command.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                command.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                command.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                command.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                command.Parameters.AddWithValue("ServiceRp", FbDbType.Numeric).Value = Obj.ServiceRp;
                command.Parameters.AddWithValue("ServicePersen", FbDbType.Numeric).Value = Obj.ServicePersen;
                command.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                command.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                command.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                command.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                command.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                command.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                command.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                command.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.StatusOrder;
                command.Parameters.AddWithValue("StatusTambahOrder", FbDbType.SmallInt).Value = Obj.StatusTambahOrder;
                command.Parameters.AddWithValue("statuskategoriorder", FbDbType.SmallInt).Value = Obj.StatusKategoriOrder;
                command.Parameters.AddWithValue("statusjenisbayar", FbDbType.SmallInt).Value = Obj.StatusJenisBayar;

                command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                command.Parameters.AddWithValue("KetMeja", FbDbType.VarChar).Value = Obj.KetMeja;
                command.Parameters.AddWithValue("AtasNama", FbDbType.VarChar).Value = Obj.AtasNama;
                command.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemJual; //json item jual
                command.Parameters.AddWithValue("ItemMeja", FbDbType.VarChar).Value = Obj.ItemMeja; //json item meja

                // This parameter receives the procedure's result. Add it after all the inputs so
                // it does not take an input's place in the sequence.
                var Nomor = command.Parameters.Add("retnomor", FbDbType.Char);
                Nomor.Direction = ParameterDirection.ReturnValue;

                // The command is disposed inside its own using block. The parameter object held in
                // Nomor can still be read after that, and it is read afterwards.
                command.ExecuteNonQuery();
                command.Dispose();

                object retnumb = Nomor.Value;

                // If the procedure returns a database null, DBNull.ToString() gives an empty
                // string. If the value is a plain null, this line throws NullReferenceException.
                return retnumb.ToString();
            }
        }


        /// <summary>
        /// Updates an existing order through UBAHORDERPENJUALANCAFE. It sends the same field list
        /// as the save method, with Nomor first to pick the row, and expects no value back.
        /// </summary>
        public static void UbahOrderPenjualan(OPenjualanDB Obj)
        {
            using (var command = new FbCommand())
            {
                command.CommandText = "UBAHORDERPENJUALANCAFE";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = MainProgram.Conn;

                command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                command.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                command.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                command.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.KodePelanggan;
                command.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.KodeSales;
                command.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                command.Parameters.AddWithValue("IDShift", FbDbType.Integer).Value = Obj.IDShift;
                command.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                command.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                command.Parameters.AddWithValue("TglKirim", FbDbType.TimeStamp).Value = Obj.TglKirim.ToString("yyyy/MM/dd HH:mm:ss");
                command.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                command.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                command.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                command.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                command.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                command.Parameters.AddWithValue("ServiceRp", FbDbType.Numeric).Value = Obj.ServiceRp;
                command.Parameters.AddWithValue("ServicePersen", FbDbType.Numeric).Value = Obj.ServicePersen;
                command.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                command.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                command.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                command.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                command.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                command.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                command.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                command.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.StatusOrder;
                command.Parameters.AddWithValue("StatusTambahOrder", FbDbType.SmallInt).Value = Obj.StatusTambahOrder;

                command.Parameters.AddWithValue("statuskategoriorder", FbDbType.SmallInt).Value = Obj.StatusKategoriOrder;
                command.Parameters.AddWithValue("statusjenisbayar", FbDbType.SmallInt).Value = Obj.StatusJenisBayar;

                command.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                command.Parameters.AddWithValue("KetMeja", FbDbType.VarChar).Value = Obj.KetMeja;
                command.Parameters.AddWithValue("AtasNama", FbDbType.VarChar).Value = Obj.AtasNama;
                command.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemJual; //json item jual
                command.Parameters.AddWithValue("ItemMeja", FbDbType.VarChar).Value = Obj.ItemMeja; //json item meja

                // Nothing is read back. The method gives no sign of whether the procedure found
                // the order.
                command.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Loads one order with its detail lines. The result is an empty list or a list with
        /// exactly one header object. The join returns one row per detail line, repeating the
        /// header columns on each row. The header is therefore taken from the first row only, and
        /// every row, the first included, adds one item to ItemJual.
        /// </summary>
        public static List<OPenjualanDT> GetOPenjualans(string NomorOrder)
        {
            List<OPenjualanDT> oPenjualans = new List<OPenjualanDT>();
            using (var command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = MainProgram.Conn;
                // The joins to pelanggan, gudang, detailorderpenjualan, barang and satuanbarang
                // are all inner joins. An order that has no detail lines, or whose customer,
                // warehouse, item or unit row is missing, returns no rows, and the method then
                // returns an empty list. Only sales uses a left outer join, so a missing
                // salesperson gives a null NamaSales instead.
                command.CommandText = @"select op.nomor, op.nobukti, op.kodepelanggan, pl.nama as NamaPelanggan, pl.alamat, 
                op.keterangan, op.statusorder, op.tanggal, op.jamtargetselesai, op.tunai, op.kredit, op.kodesales, 
                sl.nama as namasales, op.kodegudang, gd.nama as namagudang, op.statusppn, op.statusbiaya, op.subtotal, 
                op.potonganpersen, op.potonganrp, op.ppnpersen, op.ppnrp, op.servicepersen, op.servicerp, op.biayalain, op.totalharga, dop.kodebarang, 
                b.nama as namabarang, dop.jumlah, sb.nama as satuan, dop.hargajual, dop.diskonpersen, dop.diskontotal, 
                dop.diskonitem, dop.jumlahharga, b.berat, dop.idsatuan, pl.idjenispelanggan, dop.kodepegawai, b.statusstokminus, 
                b.statusopenprice, dop.pajakrp, dop.pajakpersen, b.statuspajak, op.StatusHitungPPn, op.atasnama, op.statuskategoriorder, 
                op.statusjenisbayar, op.ketmeja, dop.catatan, dop.statustambahmenu from orderpenjualan op 
                inner join pelanggan pl on(pl.kode = op.kodepelanggan) 
                left outer join sales sl on(sl.kode= op.kodesales) 
                inner join gudang gd on(gd.kode = op.kodegudang) 
                inner join detailorderpenjualan dop on(dop.nomororderpenjualan = op.nomor) 
                inner join barang b on(b.kode = dop.kodebarang) 
                inner join satuanbarang sb on(sb.id = dop.idsatuan) where op.nomor = @NOMOR";
                // The order number is bound as a parameter, so its value is not spliced into the
                // SQL text.
                command.Parameters.AddWithValue("@NOMOR", NomorOrder);

                using (var dr = command.ExecuteReader())
                {
                    // The first Read is done separately because that row feeds both the header
                    // fields and the first item. The while loop below then continues from the
                    // second row.
                    if (dr.Read())
                    {                        
                        OPenjualanDT OPenjualanDT = new OPenjualanDT();
                        OPenjualanDT.Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                        OPenjualanDT.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        OPenjualanDT.Pelanggan = dr["NamaPelanggan"] is DBNull ? string.Empty : dr["NamaPelanggan"].ToString();
                        OPenjualanDT.KodePelanggan = dr["KodePelanggan"] is DBNull ? string.Empty : dr["KodePelanggan"].ToString();
                        OPenjualanDT.Sales = dr["NamaSales"] is DBNull ? string.Empty : dr["NamaSales"].ToString();
                        OPenjualanDT.KodeSales = dr["KodeSales"] is DBNull ? string.Empty : dr["KodeSales"].ToString();
                        OPenjualanDT.Gudang = dr["NamaGudang"] is DBNull ? string.Empty : dr["NamaGudang"].ToString();
                        OPenjualanDT.KodeGudang = dr["KodeGudang"] is DBNull ? string.Empty : dr["KodeGudang"].ToString();
                        OPenjualanDT.Alamat = dr["Alamat"] is DBNull ? string.Empty : dr["Alamat"].ToString();
                        OPenjualanDT.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                        // Null database values fall back to fixed defaults. Text becomes empty,
                        // numbers become 0, StatusOrder becomes "1" and StatusBiaya becomes "0".
                        // int.Parse and double.Parse throw FormatException if a non-null value
                        // does not parse.
                        OPenjualanDT.StatusOrder = dr["StatusOrder"] is DBNull ? "1" : dr["StatusOrder"].ToString();
                        OPenjualanDT.StatusPPn = dr["StatusPPn"] is DBNull ? 0 : int.Parse(dr["StatusPPn"].ToString());
                        OPenjualanDT.StatusHitungPPn = dr["StatusHitungPPn"] is DBNull ? 0 : int.Parse(dr["StatusHitungPPn"].ToString());
                        OPenjualanDT.StatusBiaya = dr["StatusBiaya"] is DBNull ? "0" : dr["StatusBiaya"].ToString();
                        // A null date becomes 1 January 9998 at midnight. Day and month are both
                        // 01, so the result is the same whichever day/month order the current
                        // culture uses.
                        OPenjualanDT.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["Tanggal"].ToString());
                        OPenjualanDT.TglKirim = dr["jamtargetselesai"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["jamtargetselesai"].ToString());
                        // The column value is turned to text and parsed back with the current
                        // culture. ToString and double.Parse both use that culture, so a value
                        // like 12500.5 survives the round trip.
                        OPenjualanDT.Tunai = dr["Tunai"] is DBNull ? 0 : double.Parse(dr["Tunai"].ToString());
                        OPenjualanDT.Kredit = dr["Kredit"] is DBNull ? 0 : double.Parse(dr["Kredit"].ToString());
                        OPenjualanDT.SubTotal = dr["SubTotal"] is DBNull ? 0 : double.Parse(dr["SubTotal"].ToString());
                        OPenjualanDT.PotonganRp = dr["PotonganRp"] is DBNull ? 0 : double.Parse(dr["PotonganRp"].ToString());
                        OPenjualanDT.PotonganPersen = dr["PotonganPersen"] is DBNull ? 0 : double.Parse(dr["PotonganPersen"].ToString());
                        OPenjualanDT.PPnRp = dr["PPnRp"] is DBNull ? 0 : double.Parse(dr["PPnRp"].ToString());
                        OPenjualanDT.PPnPersen = dr["PPnPersen"] is DBNull ? 0 : double.Parse(dr["PPnPersen"].ToString());
                        OPenjualanDT.ServiceRp = dr["ServiceRp"] is DBNull ? 0 : double.Parse(dr["ServiceRp"].ToString());
                        OPenjualanDT.ServicePersen = dr["ServicePersen"] is DBNull ? 0 : double.Parse(dr["ServicePersen"].ToString());
                        OPenjualanDT.BiayaLain = dr["BiayaLain"] is DBNull ? 0 : double.Parse(dr["BiayaLain"].ToString());
                        OPenjualanDT.TotalHarga = dr["TotalHarga"] is DBNull ? 0 : double.Parse(dr["TotalHarga"].ToString());
                        OPenjualanDT.AtasNama = dr["AtasNama"] is DBNull ? string.Empty : dr["AtasNama"].ToString();
                        OPenjualanDT.StatusKategoriOrder = dr["StatusKategoriOrder"] is DBNull ? 0 : int.Parse(dr["StatusKategoriOrder"].ToString());
                        OPenjualanDT.StatusJenisBayar = dr["StatusJenisBayar"] is DBNull ? 0 : int.Parse(dr["StatusJenisBayar"].ToString());
                        OPenjualanDT.KetMeja = dr["KetMeja"] is DBNull ? string.Empty : dr["KetMeja"].ToString();

                        // Item fields are stored as text, taken straight from each column's
                        // ToString, except for the three flags and NoTambahMenu.
                        List<PenjualanDT> L = new List<PenjualanDT>();

                        PenjualanDT PenjualanDT = new PenjualanDT();                        
                        PenjualanDT.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                        PenjualanDT.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                        PenjualanDT.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                        PenjualanDT.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                        PenjualanDT.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                        PenjualanDT.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                        PenjualanDT.DiskonRp = dr["diskonitem"] is DBNull ? string.Empty : dr["diskonitem"].ToString();
                        PenjualanDT.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                        PenjualanDT.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                        PenjualanDT.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                        PenjualanDT.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                        PenjualanDT.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                        // 0 == 1 is false and 1 == 1 is true. So the flag is true only when the
                        // column's text is exactly "1", and it is false for null, "0" or any other
                        // value.
                        PenjualanDT.StatusStokMinus = dr["StatusStokMinus"] is DBNull ? 0 == 1 : (dr["StatusStokMinus"].ToString()) == "1" ? 1 == 1 : 0 == 1;
                        PenjualanDT.StatusOpenPrice = dr["StatusOpenPrice"] is DBNull ? 0 == 1 : (dr["StatusOpenPrice"].ToString()) == "1" ? 1 == 1 : 0 == 1;
                        PenjualanDT.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                        PenjualanDT.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                        PenjualanDT.StatusPajak = dr["StatusPajak"] is DBNull ? 0 == 1 : (dr["StatusPajak"].ToString()) == "1" ? 1 == 1 : 0 == 1;
                        PenjualanDT.Catatan = dr["Catatan"] is DBNull ? string.Empty : dr["Catatan"].ToString();
                        // A null statustambahmenu becomes 1 rather than 0, matching the default
                        // used by GetNoUrutTambahMenu.
                        PenjualanDT.NoTambahMenu = dr["statustambahmenu"] is DBNull ? 1 : int.Parse(dr["statustambahmenu"].ToString());
                        L.Add(PenjualanDT);

                        // Each further row repeats the same header columns and differs only in the
                        // detail columns, so only item fields are read here. If this mapping
                        // changes, it has to change in both places, above and inside the loop.
                        while (dr.Read())
                        {
                            PenjualanDT = new PenjualanDT();
                            PenjualanDT.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                            PenjualanDT.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                            PenjualanDT.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                            PenjualanDT.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                            PenjualanDT.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                            PenjualanDT.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                            PenjualanDT.DiskonRp = dr["diskonitem"] is DBNull ? string.Empty : dr["diskonitem"].ToString();
                            PenjualanDT.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                            PenjualanDT.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                            PenjualanDT.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                            PenjualanDT.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                            PenjualanDT.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                            PenjualanDT.StatusStokMinus = dr["StatusStokMinus"] is DBNull ? 0 == 1 : (dr["StatusStokMinus"].ToString()) == "1" ? 1 == 1 : 0 == 1;
                            PenjualanDT.StatusOpenPrice = dr["StatusOpenPrice"] is DBNull ? 0 == 1 : (dr["StatusOpenPrice"].ToString()) == "1" ? 1 == 1 : 0 == 1;
                            PenjualanDT.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                            PenjualanDT.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                            PenjualanDT.StatusPajak = dr["StatusPajak"] is DBNull ? 0 == 1 : (dr["StatusPajak"].ToString()) == "1" ? 1 == 1 : 0 == 1;
                            PenjualanDT.Catatan = dr["Catatan"] is DBNull ? string.Empty : dr["Catatan"].ToString();
                            PenjualanDT.NoTambahMenu = dr["statustambahmenu"] is DBNull ? 1 : int.Parse(dr["statustambahmenu"].ToString());
                            L.Add(PenjualanDT);
                        }


                        OPenjualanDT.ItemJual = L;                        

                        // The header is added only after all rows are read, so ItemJual already
                        // holds every line when the caller gets it.
                        oPenjualans.Add(OPenjualanDT);                        
                    }

                    command.Dispose();
                }
            }

            // If no row matched, the list is returned empty rather than null.
            return oPenjualans;

        }

        /// <summary>
        /// Deletes an order through HAPUSORDERPENJUALAN. The user code comes from
        /// MainProgram.KodeUser, the current session, and not from Obj. The deletion reason is
        /// taken from Obj.KeteranganHapus.
        /// </summary>
        public static void HapusOrderPenjualan(OPenjualanDB Obj)
        {
            using (var command = new FbCommand())
            {
                command.CommandText = "HAPUSORDERPENJUALAN";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = MainProgram.Conn;
                command.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                command.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = MainProgram.KodeUser;
                command.Parameters.AddWithValue("keteranganhapus", FbDbType.VarChar).Value = Obj.KeteranganHapus;
                command.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Lists active sales (STATUSAKTIF = 1) whose date falls in a period around Tanggal, in
        /// date order. Operator and KateoriOrder each filter only when they are not "SEMUA". The
        /// customer column shows ATASNAMA when the customer code is '000000', and PELANGGAN.NAMA
        /// otherwise.
        /// </summary>
        public static DataTable GetDataPenjualan(string Periode, string KateoriOrder, DateTime Tanggal, string Operator)
        {
            DataTable dataTable = new DataTable();

            DateTime tanggalAwal;
            DateTime tanggalAkhir;
            // Turns the period name into a start and end time. The match is case-sensitive, so
            // "harian" falls through to the default, which is the same daily range as "HARIAN".
            switch (Periode)
            {
                case "HARIAN":

                    // For a Tanggal at 14:20 on some day, the range runs from 00:00:00 to 23:59:59
                    // on that same day. The time part of Tanggal is ignored.
                    tanggalAwal = new DateTime(Tanggal.Year, Tanggal.Month, Tanggal.Day, 0, 0, 0);
                    tanggalAkhir = new DateTime(Tanggal.Year, Tanggal.Month, Tanggal.Day, 23, 59, 59);
                    break;
                case "BULANAN":
                    // The month's bounds come from DateTimeHelper. The time of day they carry
                    // decides whether the last day's sales are inside the BETWEEN range.
                    tanggalAwal = DateTimeHelper.GetFirstDayOfMonth(Tanggal);
                    tanggalAkhir = DateTimeHelper.GetLastDayOfMonth(Tanggal);
                    break;
                case "TAHUNAN":
                    // This covers the whole calendar year of Tanggal, from January 1 at midnight
                    // to December 31 at 23:59:59.
                    tanggalAwal = new DateTime(Tanggal.Year, 1, 1);
                    tanggalAkhir = new DateTime(Tanggal.Year, 12, 31, 23, 59, 59);
                    break;
                default:
                    tanggalAwal = new DateTime(Tanggal.Year, Tanggal.Month, Tanggal.Day, 0, 0, 0);
                    tanggalAkhir = new DateTime(Tanggal.Year, Tanggal.Month, Tanggal.Day, 23, 59, 59);
                    break;
            }

            try
            {
                // The bounds are placed into the SQL as quoted text, and BETWEEN includes both
                // ends. Placeholder {2} adds the user filter as a parameter. Placeholder {3} adds
                // the category as a literal, and that literal can only be "1", "2" or "3" because
                // it comes from GetKategoriOrder.
                string query = string.Format(@"
            SELECT 
                PENJUALAN.TANGGAL, 
                PENJUALAN.NOBUKTI,
                CASE 
                    WHEN PENJUALAN.KODEPELANGGAN = '000000' THEN PENJUALAN.ATASNAMA 
                    ELSE PELANGGAN.NAMA 
                END AS NAMAPELANGGAN,
                CASE 
                    WHEN STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' 
                    WHEN STATUSKATEGORIORDER = 2 THEN 'RESERVASI' 
                    ELSE 'DELIVERY' 
                END AS KATEGORIORDER,
                CASE 
                    WHEN STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' 
                    WHEN STATUSJENISBAYAR = 2 THEN 'LUNAS' 
                    ELSE 'KARTU DEBIT/KREDIT' 
                END AS JENISPEMBAYARAN, 
                TOTALHARGA, 
                TUNAI, 
                PENJUALAN.KETERANGAN, 
                KODEUSER, 
                PENJUALAN.NOMOR 
            FROM PENJUALAN
            INNER JOIN PELANGGAN 
                ON (PELANGGAN.KODE = PENJUALAN.KODEPELANGGAN)
            WHERE 
                PENJUALAN.STATUSAKTIF = 1 
                AND PENJUALAN.TANGGAL BETWEEN '{0}' AND '{1}'
                {2}
                {3}
            ORDER BY PENJUALAN.TANGGAL",
                    tanggalAwal.ToString("yyyy/MM/dd HH:mm:ss"),
                    tanggalAkhir.ToString("yyyy/MM/dd HH:mm:ss"),
                    Operator == "SEMUA" ? string.Empty : " AND PENJUALAN.KODEUSER = @KODEUSER ",
                    KateoriOrder == "SEMUA" ? string.Empty : " AND PENJUALAN.STATUSKATEGORIORDER = '" + GetKategoriOrder(KateoriOrder) + "'"
                );

                using (var da = new FbDataAdapter(query, MainProgram.Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // The @KODEUSER parameter must be added in exactly the cases where {2} put the
                    // placeholder into the SQL. Both checks test Operator against "SEMUA", so they
                    // have to be changed together.
                    if (Operator != "SEMUA")
                        da.SelectCommand.Parameters.AddWithValue("@KODEUSER", Operator);
                    da.Fill(dataTable);
                }

                return dataTable;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps a category label to its stored code. DI TEMPAT gives 1, RESERVASI gives 2 and
        /// DELIVERY gives 3, the reverse of the CASE labels used in the queries.
        /// </summary>
        static string GetKategoriOrder(string KategoriOrder)
        {
            try
            {
                switch (KategoriOrder)
                {
                    case "DI TEMPAT": return "1";
                    case "RESERVASI": return "2";
                    case "DELIVERY": return "3";
                    // Any other text, including different letter case or an empty string, is
                    // treated as DI TEMPAT ("1") and raises no error.
                    default: return "1";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lists orders with STATUSORDER '4' whose customer name or ATASNAMA contains Cari,
        /// ignoring case. The list is sorted by date and, unless Operator is "SEMUA", limited to
        /// one user.
        /// </summary>
        public static DataTable GetDataTundaPenjualan(string Cari, string Operator)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // Cari is uppercased and each single quote is doubled before it goes inside LIKE
                // '%...%'. For example, O'NEIL becomes O''NEIL. Any % or _ in Cari still works as
                // a wildcard. An empty Cari gives '%%', which matches every non-null name.
                string query = string.Format(@"SELECT TANGGAL, NOBUKTI, PELANGGAN.NAMA AS NAMAPELANGGAN,
                CASE WHEN STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' ELSE CASE WHEN STATUSKATEGORIORDER = 2
                THEN 'RESERVASI' ELSE 'DELIVERY' END END AS KATEGORIORDER,
                CASE WHEN STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' ELSE CASE WHEN STATUSJENISBAYAR = 2
                THEN 'LUNAS' ELSE 'KARTU DEBIT/KREDIT' END END AS JENISPEMBAYARAN,
                TOTALHARGA, TUNAI, ORDERPENJUALAN.KETERANGAN, 
                CASE WHEN STATUSSELESAI = 0 THEN 'BELUM SELESAI' ELSE 'SELESAI' END AS STATUSSELESAI, 
                KODEUSER, ORDERPENJUALAN.NOMOR FROM ORDERPENJUALAN
                INNER JOIN PELANGGAN ON (PELANGGAN.KODE=ORDERPENJUALAN.KODEPELANGGAN)
                WHERE (UPPER(PELANGGAN.NAMA) LIKE '%{0}%' OR UPPER(ORDERPENJUALAN.ATASNAMA) LIKE '%{0}%') 
                AND STATUSORDER='4' {1} ORDER BY TANGGAL ", Cari.ToUpper().Replace("'", "''"),
                Operator == "SEMUA" ? string.Empty : " AND KODEUSER = @KODEUSER ");

                using (var da = new FbDataAdapter(query, MainProgram.Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // The parameter is added only when the KODEUSER clause was put into the SQL.
                    if (Operator != "SEMUA")
                        da.SelectCommand.Parameters.AddWithValue("@KODEUSER", Operator);
                    da.Fill(dataTable);
                    da.Dispose();
                }

                return dataTable;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This overload runs the same query as the one above, with no search text and no user
        /// filter, and returns only the number of rows.
        /// </summary>
        public static int GetDataTundaPenjualan()
        {
            DataTable dataTable = new DataTable();
            try
            {
                string query = string.Format(@"SELECT TANGGAL, NOBUKTI, PELANGGAN.NAMA AS NAMAPELANGGAN,
                CASE WHEN STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' ELSE CASE WHEN STATUSKATEGORIORDER = 2
                THEN 'RESERVASI' ELSE 'DELIVERY' END END AS KATEGORIORDER,
                CASE WHEN STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' ELSE CASE WHEN STATUSJENISBAYAR = 2
                THEN 'LUNAS' ELSE 'KARTU DEBIT/KREDIT' END END AS JENISPEMBAYARAN,
                TOTALHARGA, TUNAI, ORDERPENJUALAN.KETERANGAN, 
                CASE WHEN STATUSSELESAI = 0 THEN 'BELUM SELESAI' ELSE 'SELESAI' END AS STATUSSELESAI, 
                KODEUSER, ORDERPENJUALAN.NOMOR FROM ORDERPENJUALAN
                INNER JOIN PELANGGAN ON (PELANGGAN.KODE=ORDERPENJUALAN.KODEPELANGGAN)
                WHERE STATUSORDER='4' ORDER BY TANGGAL ");

                using (var da = new FbDataAdapter(query, MainProgram.Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.Fill(dataTable);
                    da.Dispose();
                }

                // The whole result is loaded into a DataTable just to count it. The count is the
                // number of rows returned, not a sum of totals.
                return dataTable.Rows.Count;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Combines orders and active sales that match the search text and the category, then
        /// optionally narrows them by completion text and payment label. StatusOrder is compared
        /// with STATUSKATEGORIORDER, not with STATUSORDER. Rows from both tables come out in one
        /// list sorted by date.
        /// </summary>
        public static DataTable GetDataOrderPenjualan(
    string Cari,
    string Operator,
    string StatusBayar,
    int StatusOrder,
    JenisPembayaran jenisPembayaran = JenisPembayaran.Semua)
        {
            DataTable dataTable = new DataTable();
            // needWhere is true when no completion filter is used. In that case the outer query
            // has no WHERE yet, so the payment filter must open one. Otherwise it has to continue
            // the existing WHERE with And.
            var query = GetFilterJenisBarang(jenisPembayaran, StatusBayar == "SEMUA");
            try
            {
                // The outer WHERE and the payment filter work on the inner query's computed
                // columns. So @STATUSSELESAI has to be the label 'BELUM SELESAI' or 'SELESAI', not
                // 0 or 1. The payment filter, likewise, only matches when its value equals one of
                // the three JENISPEMBAYARAN labels. UNION ALL keeps rows that appear in both
                // halves.
                string sql = string.Format(@"
        SELECT * FROM (
            SELECT 
                TANGGAL, 
                NOBUKTI, 
                CASE 
                    WHEN ORDERPENJUALAN.KODEPELANGGAN = '000000' THEN ORDERPENJUALAN.ATASNAMA 
                    ELSE PELANGGAN.NAMA 
                END AS NAMAPELANGGAN,
                CASE 
                    WHEN STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' 
                    WHEN STATUSKATEGORIORDER = 2 THEN 'RESERVASI' 
                    ELSE 'DELIVERY' 
                END AS KATEGORIORDER,
                CASE 
                    WHEN STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' 
                    WHEN STATUSJENISBAYAR = 2 THEN 'LUNAS' 
                    ELSE 'KARTU DEBIT/KREDIT' 
                END AS JENISPEMBAYARAN,
                TOTALHARGA, 
                TUNAI, 
                ORDERPENJUALAN.KETERANGAN, 
                CASE WHEN STATUSSELESAI = 0 THEN 'BELUM SELESAI' ELSE 'SELESAI' END AS STATUSSELESAI, 
                KODEUSER, 
                ORDERPENJUALAN.NOMOR 
            FROM ORDERPENJUALAN
            INNER JOIN PELANGGAN ON (PELANGGAN.KODE = ORDERPENJUALAN.KODEPELANGGAN)
            WHERE (UPPER(PELANGGAN.NAMA) LIKE '%{0}%' OR UPPER(ORDERPENJUALAN.ATASNAMA) LIKE '%{0}%') 
              AND STATUSKATEGORIORDER = '{1}' {2}

            UNION ALL

            SELECT 
                TANGGAL, 
                NOBUKTI, 
                CASE 
                    WHEN PENJUALAN.KODEPELANGGAN = '000000' THEN PENJUALAN.ATASNAMA 
                    ELSE PELANGGAN.NAMA 
                END AS NAMAPELANGGAN,
                CASE 
                    WHEN STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' 
                    WHEN STATUSKATEGORIORDER = 2 THEN 'RESERVASI' 
                    ELSE 'DELIVERY' 
                END AS KATEGORIORDER,
                CASE 
                    WHEN STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' 
                    WHEN STATUSJENISBAYAR = 2 THEN 'LUNAS' 
                    ELSE 'KARTU DEBIT/KREDIT' 
                END AS JENISPEMBAYARAN,
                TOTALHARGA, 
                TUNAI, 
                PENJUALAN.KETERANGAN,
                CASE WHEN STATUSSELESAI = 0 THEN 'BELUM SELESAI' ELSE 'SELESAI' END AS STATUSSELESAI,
                KODEUSER, 
                PENJUALAN.NOMOR 
            FROM PENJUALAN
            INNER JOIN PELANGGAN ON (PELANGGAN.KODE = PENJUALAN.KODEPELANGGAN)
            WHERE PENJUALAN.STATUSAKTIF = 1 
              AND (UPPER(PELANGGAN.NAMA) LIKE '%{0}%' OR UPPER(PENJUALAN.ATASNAMA) LIKE '%{0}%')
              AND STATUSKATEGORIORDER = '{1}' {2}
        ) {3} {4}
        ORDER BY TANGGAL",
                    Cari.ToUpper().Replace("'", "''"),
                    StatusOrder,
                    Operator == "SEMUA" ? string.Empty : " AND KODEUSER = @KODEUSER ",
                    StatusBayar == "SEMUA" ? string.Empty : "WHERE STATUSSELESAI = @STATUSSELESAI ",
                    query
                );

                using (var da = new FbDataAdapter(sql, MainProgram.Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // Each parameter is bound only when its clause was put into the SQL. @KODEUSER
                    // appears in both halves of the union, and one parameter is supplied for it.
                    if (Operator != "SEMUA")
                        da.SelectCommand.Parameters.AddWithValue("@KODEUSER", Operator);
                    if (StatusBayar != "SEMUA")
                        da.SelectCommand.Parameters.AddWithValue("@STATUSSELESAI", StatusBayar);
                    da.Fill(dataTable);
                }

                return dataTable;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Builds the optional payment-label condition for the outer query. Its value comes from
        /// the ToFormattedString extension and is placed into the SQL as a quoted literal.
        /// </summary>
        static string GetFilterJenisBarang(JenisPembayaran jenisPembayaran, bool needWhere)
        {
            if (jenisPembayaran == JenisPembayaran.Semua)
            {
                // A single space adds nothing to the query, so Semua applies no payment filter.
                return " ";
            }
            else
            {
                // This choice has to follow whether the caller already added a WHERE clause. Two
                // WHEREs, or an And with no WHERE before it, would make the SQL invalid.
                string r = needWhere ? " Where " : " And ";
                r += " JENISPEMBAYARAN = '" + jenisPembayaran.ToFormattedString() + "' ";

                return r;
            }
        }

        /// <summary>
        /// Lists orders marked STATUSJENISBAYAR = 1 whose total is not yet covered by what has been
        /// paid. The amount paid is the order's TUNAI plus TUNAI from the active sale linked
        /// through NOMORORDER. The list is filtered by search text and, optionally, by user.
        /// </summary>
        public static DataTable GetDataOrderBlmLunas(string Cari, string Operator)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // Worked example: TOTALHARGA 50000 with order TUNAI 20000 and no linked sale gives
                // BAYAR 20000, so the order is listed. A linked active sale with TUNAI 30000
                // raises BAYAR to 50000, and the order drops out. An order with two active linked
                // sales produces two rows, each with its own BAYAR. If the order's own TUNAI is
                // null, BAYAR is null and the comparison removes the row.
                string query = string.Format(@"
            SELECT * FROM (
                SELECT 
                    ORDERPENJUALAN.TANGGAL, 
                    ORDERPENJUALAN.NOBUKTI,
                    CASE 
                        WHEN ORDERPENJUALAN.KODEPELANGGAN = '000000' THEN ORDERPENJUALAN.ATASNAMA 
                        ELSE PELANGGAN.NAMA 
                    END AS NAMAPELANGGAN,
                    CASE 
                        WHEN ORDERPENJUALAN.STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT'
                        WHEN ORDERPENJUALAN.STATUSKATEGORIORDER = 2 THEN 'RESERVASI'
                        ELSE 'DELIVERY' 
                    END AS KATEGORIORDER,
                    CASE 
                        WHEN ORDERPENJUALAN.STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI'
                        WHEN ORDERPENJUALAN.STATUSJENISBAYAR = 2 THEN 'LUNAS'
                        ELSE 'KARTU DEBIT/KREDIT' 
                    END AS JENISPEMBAYARAN,
                    ORDERPENJUALAN.TOTALHARGA, 
                    (ORDERPENJUALAN.TUNAI + COALESCE(PENJUALAN.TUNAI, 0)) AS BAYAR,
                    ORDERPENJUALAN.KETERANGAN,
                    CASE 
                        WHEN ORDERPENJUALAN.STATUSSELESAI = 0 THEN 'BELUM SELESAI' 
                        ELSE 'SELESAI' 
                    END AS STATUSSELESAI, 
                    ORDERPENJUALAN.KODEUSER, 
                    ORDERPENJUALAN.NOMOR 
                FROM ORDERPENJUALAN
                INNER JOIN PELANGGAN 
                    ON (PELANGGAN.KODE = ORDERPENJUALAN.KODEPELANGGAN)
                LEFT JOIN PENJUALAN 
                    ON (PENJUALAN.NOMORORDER = ORDERPENJUALAN.NOMOR AND PENJUALAN.STATUSAKTIF = 1)
                WHERE ORDERPENJUALAN.STATUSJENISBAYAR = 1 
                  AND (UPPER(PELANGGAN.NAMA) LIKE '%{0}%' OR UPPER(ORDERPENJUALAN.ATASNAMA) LIKE '%{0}%')
                  {1}
                ORDER BY ORDERPENJUALAN.TANGGAL
            ) 
            WHERE TOTALHARGA <> BAYAR",
                    Cari.ToUpper().Replace("'", "''"),
                    Operator == "SEMUA" ? string.Empty : " AND ORDERPENJUALAN.KODEUSER = @KODEUSER "
                );

                using (var da = new FbDataAdapter(query, MainProgram.Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    // The parameter is bound only when the user filter was put into the SQL.
                    if (Operator != "SEMUA")
                        da.SelectCommand.Parameters.AddWithValue("@KODEUSER", Operator);
                    da.Fill(dataTable);
                }

                return dataTable;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Counts the rows of the same unpaid-order query with no search text and no user filter.
        /// LIKE '%%' matches any non-null name, so the only rows left out are those where both
        /// names are null.
        /// </summary>
        public static int GetDataOrderBlmLunas()
        {
            DataTable dataTable = new DataTable();
            try
            {
                // This version shows PELANGGAN.NAMA without the '000000' switch. That has no
                // effect on the count, which depends only on which rows pass the TOTALHARGA <>
                // BAYAR test.
                string query = string.Format(@"SELECT * FROM (SELECT ORDERPENJUALAN.TANGGAL, ORDERPENJUALAN.NOBUKTI, PELANGGAN.NAMA AS NAMAPELANGGAN,
                CASE WHEN ORDERPENJUALAN.STATUSKATEGORIORDER = 1 THEN 'DI TEMPAT' ELSE
                CASE WHEN ORDERPENJUALAN.STATUSKATEGORIORDER = 2
                THEN 'RESERVASI' ELSE 'DELIVERY' END END AS KATEGORIORDER,
                CASE WHEN ORDERPENJUALAN.STATUSJENISBAYAR = 1 THEN 'BAYAR NANTI' ELSE
                CASE WHEN ORDERPENJUALAN.STATUSJENISBAYAR = 2
                THEN 'LUNAS' ELSE 'KARTU DEBIT/KREDIT' END END AS JENISPEMBAYARAN,
                ORDERPENJUALAN.TOTALHARGA, (ORDERPENJUALAN.TUNAI + (CASE WHEN PENJUALAN.TUNAI IS NULL THEN 0 ELSE PENJUALAN.TUNAI END)) AS BAYAR , ORDERPENJUALAN.KETERANGAN,
                CASE WHEN ORDERPENJUALAN.STATUSSELESAI = 0 THEN 'BELUM SELESAI' ELSE 'SELESAI' END AS STATUSSELESAI, 
                ORDERPENJUALAN.KODEUSER, ORDERPENJUALAN.NOMOR FROM ORDERPENJUALAN
                INNER JOIN PELANGGAN ON (PELANGGAN.KODE=ORDERPENJUALAN.KODEPELANGGAN)
                LEFT OUTER JOIN PENJUALAN ON (PENJUALAN.NOMORORDER=ORDERPENJUALAN.NOMOR AND PENJUALAN.STATUSAKTIF=1)
                WHERE ORDERPENJUALAN.STATUSJENISBAYAR = 1 AND (UPPER(PELANGGAN.NAMA) LIKE '%%' OR UPPER(ORDERPENJUALAN.ATASNAMA) LIKE '%%')
                ORDER BY ORDERPENJUALAN.TANGGAL) WHERE TOTALHARGA <> BAYAR ");

                using (var da = new FbDataAdapter(query, MainProgram.Conn))
                {
                    da.SelectCommand.CommandType = CommandType.Text;
                    da.Fill(dataTable);
                    da.Dispose();
                }

                return dataTable.Rows.Count;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns how many orders and active sales in category StatusOrder are not finished. It
        /// passes the label "BELUM SELESAI", which the outer query compares with the computed
        /// STATUSSELESAI text. Errors from the query reach the caller unchanged.
        /// </summary>
        public static int GetTotalOrder(int StatusOrder)
        {
            int total = 0;
            try
            {
                total = GetDataOrderPenjualan(string.Empty, "SEMUA", "BELUM SELESAI", StatusOrder, JenisPembayaran.Semua).Rows.Count;
            }
            catch (Exception)
            {
                throw;
            }
            return total;
        }

        /// <summary>
        /// GetOrderPenjualanStatusSelesai
        /// </summary>
        public static Boolean GetOrderPenjualanStatusSelesai(string Nomor)
        {
            // Returns true only when the row's STATUSSELESAI parses to 1. It returns false when
            // the number is not found, the value is null, or the value is any other number.
            Boolean sts = false;
            String sql = null;
            // Every "PST-" in the number is removed, and then the first two characters are kept.
            // For example, "PST-OJ0012" becomes "OJ0012" and the filter is "OJ". A number shorter
            // than two characters after removal makes Substring throw ArgumentOutOfRangeException,
            // and a null number throws NullReferenceException.
            string strFilter = Nomor.Trim().Replace("PST-", string.Empty).Substring(0, 2);
            try
            {
                // Only the exact, case-sensitive "OJ" reads ORDERPENJUALAN. Every other prefix
                // reads PENJUALAN.
                if (strFilter == "OJ")
                    sql = @"SELECT ORDERPENJUALAN.STATUSSELESAI FROM ORDERPENJUALAN WHERE ORDERPENJUALAN.NOMOR=@NOMOR";
                else
                    sql = @"SELECT PENJUALAN.STATUSSELESAI FROM PENJUALAN WHERE PENJUALAN.NOMOR=@NOMOR";

                using (var command = new FbCommand(sql, MainProgram.Conn))
                {                    
                    command.Parameters.AddWithValue("@NOMOR", Nomor);
                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read() == true)
                        {
                            // A value that is not an integer makes int.Parse throw, and the
                            // exception is passed on by the catch below.
                            sts = dr["STATUSSELESAI"] is DBNull ? 0 == 1 : int.Parse(dr["STATUSSELESAI"].ToString()) == 1 ? 1 == 1 : 0 == 1;
                        }
                    }
                    command.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sts;
        }

        /// <summary>
        /// SimpanOrderPenjualanStsSelesai
        /// </summary>
        public static void SimpanOrderPenjualanStsSelesai(string Nomor, Boolean Status)
        {
            // The table is chosen by the same prefix rule as the status reader. The same
            // exceptions are thrown for a short or null number.
            string strFilter = Nomor.Trim().Replace("PST-", string.Empty).Substring(0, 2);
            // ORDERPENJUALAN is updated for "OJ", and PENJUALAN for any other prefix. If the
            // number matches no row, the update changes nothing and raises no error.
            if (strFilter == "OJ")
            {
                using (var command = new FbCommand())
                {
                    command.CommandText = "UPDATE ORDERPENJUALAN SET STATUSSELESAI=@STATUSSELESAI WHERE(NOMOR=@NOMOR);";
                    command.CommandType = CommandType.Text;
                    command.Connection = MainProgram.Conn;
                    // The flag is stored as 1 for true and 0 for false, which is the reverse of
                    // the test in GetOrderPenjualanStatusSelesai.
                    command.Parameters.AddWithValue("@STATUSSELESAI", FbDbType.SmallInt).Value = Status ? 1 : 0;
                    command.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = Nomor;
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
            }
            else
            {
                using (var command = new FbCommand())
                {
                    command.CommandText = "UPDATE PENJUALAN SET STATUSSELESAI=@STATUSSELESAI WHERE(NOMOR=@NOMOR);";
                    command.CommandType = CommandType.Text;
                    command.Connection = MainProgram.Conn;
                    command.Parameters.AddWithValue("@STATUSSELESAI", FbDbType.SmallInt).Value = Status ? 1 : 0;
                    command.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = Nomor;
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
            }
        }

        /// <summary>
        /// GetOrderPenjualanLunas
        /// </summary>
        public static Boolean GetOrderPenjualanLunas(string Nomor)
        {
            Boolean sts = false;
            String sql = null;
            // Chooses the table with the same prefix rule as the completion methods, so the same
            // short or null number errors apply.
            String strFilter = Nomor.Trim().Replace("PST-", string.Empty).Substring(0, 2);
            try
            {
                if (strFilter == "OJ")
                    sql = @"SELECT ORDERPENJUALAN.STATUSJENISBAYAR FROM ORDERPENJUALAN WHERE ORDERPENJUALAN.NOMOR=@NOMOR";
                else
                    sql = @"SELECT PENJUALAN.STATUSJENISBAYAR FROM PENJUALAN WHERE PENJUALAN.NOMOR=@NOMOR";

                using (var command = new FbCommand(sql, MainProgram.Conn))
                {
                    command.Parameters.AddWithValue("@NOMOR", Nomor);
                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read() == true)
                        {
                            // Returns true only when STATUSJENISBAYAR is 2, the code the list
                            // queries label 'LUNAS'. It returns false when no row is found, the
                            // value is null, or the value is any other number.
                            sts = dr["STATUSJENISBAYAR"] is DBNull ? 0 == 1 : int.Parse(dr["STATUSJENISBAYAR"].ToString()) == 2 ? 1 == 1 : 0 == 1;
                        }
                    }
                    command.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sts;
        }

        /// <summary>
        /// Returns the table IDs linked to an order as one string built by Firebird's LIST
        /// aggregate, which joins values with commas by default. For example, tables 3 and 7 give
        /// "3,7", though LIST does not guarantee the order of the values.
        /// </summary>
        public static string GetListIDMeja(string NomorOrder)
        {
            var listIDMeja = string.Empty;
            try
            {
                // An aggregate with no GROUP BY always returns exactly one row. When the order has
                // no tables, that row holds null, and null is mapped to an empty string.
                String sql = @"select list(idmeja) as idmeja from ordermeja where nomororder=@NOMORORDER";
                using (var command = new FbCommand(sql, MainProgram.Conn))
                {
                    command.Parameters.AddWithValue("@NOMORORDER", NomorOrder);
                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read() == true)
                        {                            
                            listIDMeja = dr["idmeja"] is DBNull ? string.Empty : dr["idmeja"].ToString();
                        }
                    }
                    command.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return listIDMeja;
        }

        /// <summary>
        /// Returns the highest statustambahmenu among the order's detail lines. It returns 1 when
        /// the order has no lines or only null values. The result is the current highest value, not
        /// the next one, so a caller that wants a new round number must add to it.
        /// </summary>
        public static int GetNoUrutTambahMenu(string NomorOrder)
        {
            var noUrutTambahMenu = 1;
            try
            {
                // For example, lines with 1, 2 and 2 give 2. Because MAX always yields one row,
                // the default of 1 applies only through the null check below.
                String sql = @"select max(detailorderpenjualan.statustambahmenu) as statustambahmenu 
                from detailorderpenjualan where nomororderpenjualan=@NOMORORDER";
                using (var command = new FbCommand(sql, MainProgram.Conn))
                {
                    command.Parameters.AddWithValue("@NOMORORDER", NomorOrder);
                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read() == true)
                        {
                            // A null MAX gives 1, so an order with no lines and an order whose
                            // highest round is 1 return the same value.
                            noUrutTambahMenu = dr["statustambahmenu"] is DBNull ? 1 : int.Parse(dr["statustambahmenu"].ToString());
                        }
                    }
                    command.Dispose();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return noUrutTambahMenu;
        }

        /// <summary>
        /// Simpan OrderPenjualan Status Jenis Bayar, SIMPAN_ORDER_PENJUALAN_STS_BYR
        /// </summary>
        public static void SimpanOrderPenjualanStsBayar(string Nomor)
        {
            // Changes only numbers whose prefix is "OJ" after "PST-" is removed. Any other prefix
            // leaves the database untouched, without an error.
            string strFilter = Nomor.Trim().Replace("PST-", string.Empty).Substring(0, 2);
            if (strFilter == "OJ")
            {                
                using (var command = new FbCommand())
                {
                    command.CommandText = "UPDATE ORDERPENJUALAN SET STATUSJENISBAYAR=@STATUSJENISBAYAR, STATUSSELESAI=@STATUSSELESAI WHERE(NOMOR=@NOMOR);";
                    command.CommandType = CommandType.Text;
                    command.Connection = MainProgram.Conn;
                    // The payment code is set to 1 and completion to 0 together. After this, the
                    // order matches the STATUSJENISBAYAR = 1 filter used by the unpaid-order
                    // queries.
                    command.Parameters.AddWithValue("@STATUSJENISBAYAR", FbDbType.SmallInt).Value = 1;
                    command.Parameters.AddWithValue("@STATUSSELESAI", FbDbType.SmallInt).Value = 0;
                    command.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = Nomor;
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
            }
        }

        /// <summary>
        /// GetNomorOrderPenjualanFromPenjualan
        /// </summary>
        public static String GetNomorOrderPenjualanFromPenjualan(String NoBuktiPenjualan)
        {
            // Returns the order number linked to a sale. It returns an empty string when no sale
            // has that number, and also when nomororder is null, because DBNull.ToString() is
            // empty.
            String nomor = "";
            using (var command = new FbCommand())
            {
                // CommandType is left at its default, which is plain SQL text, and the sale number
                // is bound as a parameter.
                command.CommandText = "select p.nomororder from penjualan p where p.nomor=@NOMOR";
                command.Connection = MainProgram.Conn;
                command.Parameters.AddWithValue("@NOMOR", NoBuktiPenjualan);
                using (var dr = command.ExecuteReader())
                {
                    if (dr.Read() == true)
                    {
                        // Only the first matching row is read. Nomor is expected to identify a
                        // single sale.
                        nomor = dr["nomororder"].ToString();
                    }
                }
            }
            return nomor;
        }

        /// <summary>
        /// SimpanOrderPenjualanKetOrang
        /// </summary>
        public static void SimpanOrderPenjualanKetOrang(string Nomor, int KetOrang)
        {
            // Sets KETORANG on the order row. Unlike the other update methods, this one does not
            // check the "OJ" prefix, so it always targets ORDERPENJUALAN. A number with no
            // matching row changes nothing and raises no error.
            using (var command = new FbCommand())
            {
                // NOMOR is the only condition, so at most the rows sharing that number are
                // changed.
                command.CommandText = @"UPDATE ORDERPENJUALAN
                    SET KETORANG = @KETORANG
                    WHERE (NOMOR = @NOMOR);";
                command.CommandType = CommandType.Text;
                command.Connection = MainProgram.Conn;
                command.Parameters.AddWithValue("@KETORANG", FbDbType.SmallInt).Value = KetOrang;
                command.Parameters.AddWithValue("@NOMOR", FbDbType.Char).Value = Nomor;
                command.ExecuteNonQuery();
                command.Dispose();
            }
        }


    }
}

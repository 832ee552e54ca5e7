/*
 * Saves, deletes and reads sale records in a Firebird database through stored procedures and SQL
 * text, and every command runs on the shared MainProgram.Conn connection. SimpanPenjualanToko
 * either saves a held sale directly or saves a finished cafe sale inside a transaction. That
 * transaction also records the sale's order numbers through UpdateNomorOrders, so both writes
 * commit or roll back together. GetKodeOrBarcode turns a scanned code into one sale line: it finds
 * the item and its pricing rule, builds the price query with SQLHargaJual, and recomputes
 * discounts through GetDiskonBarang and GetStatusDiskonJual. The remaining methods look up single
 * values for printed receipts and fall back to "-" or 0 when no row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using FirebirdSql.Data.Isql;
using System.Windows.Forms;
using System.Drawing.Printing;
using KasirCafe.Helper.Model;
using KasirCafe.Laporan.PrintDirect;
using PrintDirectEnums = KasirCafe.Laporan.PrintDirect.PrintDirectEnums;
using PenjualanDT = MobileService.Model.Entity.PenjualanDTCafe;

namespace KasirCafe.Helper.Dao {
    /// <summary>
    /// The class holds no fields. Each method creates its own FbCommand on MainProgram.Conn and
    /// disposes it through using, so calls do not depend on one another's order. The one exception
    /// is the cafe save, which chains UpdateNomorOrders inside its transaction.
    /// </summary>
    public class PenjualanDao {
        /// <summary>
        /// statusPenjualan chooses the save path. SimpanTundaPenjualan stores a held sale and
        /// returns an empty string. Every other value saves a cafe sale and returns the sale number
        /// the stored procedure hands back, so callers can tell the two outcomes apart by whether
        /// the result is empty.
        /// </summary>
        public static string SimpanPenjualanToko(PenjualanDB Obj, BaseStatusPenjualan statusPenjualan) {
            // In trial mode the count of existing "Penjualan" transactions is checked before
            // anything is written. At 50 or more the method throws, so neither a held sale nor a
            // cafe sale reaches the database.
            if (SettingAppHelper.GetTrialVersiApp() == true) {
                if (SettingAppHelper.GetJmlTransaksi("Penjualan") >= 50) {
                    throw new Exception("Trial versi hanya dibatasi dengan 50 data transaksi saja!, segera lakukan pembelian aktivasi agar bisa melanjutkan transaksi.");
                }
            }
          
            if (statusPenjualan == BaseStatusPenjualan.SimpanTundaPenjualan) {
                // SIMPAN TUNDA TOKO
                using (FbCommand cm = new FbCommand()) {
                    cm.CommandText = "SIMPANTUNDAPENJUALANTOKO";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Connection = MainProgram.Conn;
                    // The held path sends a smaller parameter set than the cafe path. It has no
                    // partner number, service charge, deposit balance, order category, payment
                    // type, table note or customer name, but it does send ItemSerial, which the
                    // cafe path leaves out.
                    cm.Parameters.AddWithValue("NomorTunda", FbDbType.Char).Value = Obj.NomorTunda;
                    cm.Parameters.AddWithValue("NomorOrder", FbDbType.Char).Value = Obj.NomorOrder;
                    cm.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                    cm.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                    cm.Parameters.AddWithValue("KodeKartuDebit", FbDbType.Char).Value = Obj.KodeKartuDebit;
                    cm.Parameters.AddWithValue("KodeKartuKredit", FbDbType.Char).Value = Obj.KodeKartuKredit;
                    cm.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                    cm.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.KodePelanggan;
                    cm.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.KodeSales;
                    cm.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                    cm.Parameters.AddWithValue("IDShift", FbDbType.Integer).Value = Obj.IDShift;
                    cm.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                    // Dates go to the procedure as formatted text. Tanggal keeps hours, minutes
                    // and seconds in year/month/day order, while JatuhTempo is sent as the date
                    // alone, so any time of day on JatuhTempo is dropped.
                    cm.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                    cm.Parameters.AddWithValue("JatuhTempo", FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                    cm.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                    cm.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                    cm.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                    cm.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                    cm.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                    cm.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                    cm.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                    cm.Parameters.AddWithValue("Kembali", FbDbType.Numeric).Value = Obj.Kembali;
                    cm.Parameters.AddWithValue("UangMuka", FbDbType.Numeric).Value = Obj.UangMuka;
                    cm.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                    cm.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                    cm.Parameters.AddWithValue("KartuDebit", FbDbType.Numeric).Value = Obj.KartuDebit;
                    cm.Parameters.AddWithValue("KartuKredit", FbDbType.Numeric).Value = Obj.KartuKredit;
                    cm.Parameters.AddWithValue("StatusPenjualan", FbDbType.SmallInt).Value = Obj.StatusPenjualan;
                    cm.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                    cm.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                    cm.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                    cm.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                    cm.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemJual;
                    cm.Parameters.AddWithValue("ItemMinimal", FbDbType.VarChar).Value = Obj.ItemMinimal;
                    cm.Parameters.AddWithValue("ItemSerial", FbDbType.VarChar).Value = Obj.ItemSerial;
                    cm.ExecuteNonQuery();
                    // The empty string signals that a held sale was saved, because this path
                    // produces no sale number.
                    return String.Empty;
                }
            } else {
                // SIMPAN PENJUALAN TOKO (PENJUALAN CAFE)
                using (var transaction = MainProgram.Conn.BeginTransaction()) {
                    try {
                        using (var cm = new FbCommand()) {
                            cm.CommandText = "SIMPANPENJUALANCAFE";
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.Connection = MainProgram.Conn;
                            cm.Transaction = transaction;
                            cm.Parameters.AddWithValue("nomorkerjasamamitra", FbDbType.Char).Value = Obj.NomorKerjasamaMitra;
                            cm.Parameters.AddWithValue("NomorTunda", FbDbType.Char).Value = Obj.NomorTunda;
                            cm.Parameters.AddWithValue("NomorOrder", FbDbType.Char).Value = Obj.NomorOrder;
                            cm.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.KodeCabang;
                            cm.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.KodeGudang;
                            cm.Parameters.AddWithValue("KodeKartuDebit", FbDbType.Char).Value = Obj.KodeKartuDebit;
                            cm.Parameters.AddWithValue("KodeKartuKredit", FbDbType.Char).Value = Obj.KodeKartuKredit;
                            cm.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.KodeKas;
                            cm.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.KodePelanggan;
                            cm.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.KodeSales;
                            cm.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                            cm.Parameters.AddWithValue("IDShift", FbDbType.Integer).Value = Obj.IDShift;
                            cm.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.NoBukti;
                            cm.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                            cm.Parameters.AddWithValue("JatuhTempo", FbDbType.Date).Value = Obj.JatuhTempo.ToString("yyyy/MM/dd");
                            cm.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.SubTotal;
                            cm.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.PotonganRp;
                            cm.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.PotonganPersen;
                            cm.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.PPnRp;
                            cm.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.PPnPersen;
                            cm.Parameters.AddWithValue("ServiceRp", FbDbType.Numeric).Value = Obj.ServiceRp;
                            cm.Parameters.AddWithValue("ServicePersen", FbDbType.Numeric).Value = Obj.ServicePersen;
                            cm.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.BiayaLain;
                            cm.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.TotalHarga;
                            cm.Parameters.AddWithValue("Kembali", FbDbType.Numeric).Value = Obj.Kembali;
                            cm.Parameters.AddWithValue("UangMuka", FbDbType.Numeric).Value = Obj.UangMuka;
                            cm.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Tunai;
                            cm.Parameters.AddWithValue("SaldoDeposit", FbDbType.Numeric).Value = Obj.SaldoDeposit;
                            cm.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Kredit;
                            cm.Parameters.AddWithValue("KartuDebit", FbDbType.Numeric).Value = Obj.KartuDebit;
                            cm.Parameters.AddWithValue("KartuKredit", FbDbType.Numeric).Value = Obj.KartuKredit;
                            cm.Parameters.AddWithValue("StatusPenjualan", FbDbType.SmallInt).Value = Obj.StatusPenjualan;
                            cm.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.StatusBiaya;
                            cm.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.StatusPPn;
                            cm.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.StatusHitungPPn;
                            cm.Parameters.AddWithValue("statuskategoriorder", FbDbType.SmallInt).Value = Obj.StatusKategoriOrder;
                            cm.Parameters.AddWithValue("statusjenisbayar", FbDbType.SmallInt).Value = Obj.StatusJenisBayar;
                            cm.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Keterangan;
                            cm.Parameters.AddWithValue("KetMeja", FbDbType.VarChar).Value = Obj.KetMeja;
                            cm.Parameters.AddWithValue("AtasNama", FbDbType.VarChar).Value = Obj.AtasNama;
                            cm.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.ItemJual;
                            cm.Parameters.AddWithValue("ItemMinimal", FbDbType.VarChar).Value = Obj.ItemMinimal;

                            // The new sale number comes back through a ReturnValue parameter named
                            // retnomor, and its Value is read only after ExecuteNonQuery has run.
                            FbParameter retval = cm.Parameters.Add("retnomor", FbDbType.Char);
                            retval.Direction = ParameterDirection.ReturnValue;
                            cm.ExecuteNonQuery();
                            var result = retval.Value;

                            // When the caller gave no ItemNomorOrder, the sale's own NomorOrder,
                            // padded with spaces to 50 characters, is used instead. It is written
                            // back onto Obj, so the caller's object changes. For example, "A1"
                            // becomes "A1" followed by 48 spaces; a value already 50 characters or
                            // longer is left unchanged.
                            if (string.IsNullOrEmpty(Obj.ItemNomorOrder)) {
                                Obj.ItemNomorOrder = Obj.NomorOrder.PadRight(50);
                            }

                            // The order numbers are linked to the sale number just returned,
                            // inside the same transaction, so a failure here also undoes the sale
                            // insert.
                            UpdateNomorOrders(result.ToString(), Obj.ItemNomorOrder, Obj.Tanggal, MainProgram.Conn, transaction);

                            // Commit happens only after both procedures have succeeded. Committing
                            // before UpdateNomorOrders would leave a saved sale without its order
                            // links if that call then failed.
                            transaction.Commit();
                            return result.ToString();
                        }
                    }
                    catch (Exception) {
                        // A failure in either procedure rolls back the whole transaction. The bare
                        // throw then rethrows the original exception with its stack trace, so the
                        // caller sees the database error and nothing is kept.
                        transaction.Rollback();
                        throw;
                    }
                }
            }


        }

        /// <summary>
        /// Calls simpan_detail_penjualan_orders to record the order numbers in nomors against
        /// nomorPenjualan. It uses the connection and transaction it is given rather than its own,
        /// so its work is kept only when the caller commits.
        /// </summary>
        private static void UpdateNomorOrders(string nomorPenjualan, string nomors, DateTime tanggal, FbConnection con, FbTransaction transaction) {
            using (var cmdorders = new FbCommand()) {
                cmdorders.Transaction = transaction;
                cmdorders.Connection = con;
                cmdorders.CommandText = "simpan_detail_penjualan_orders";
                cmdorders.CommandType = CommandType.StoredProcedure;
                // tanggal uses the same text format as the sale's Tanggal parameter, so both
                // procedures receive the same timestamp.
                cmdorders.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = tanggal.ToString("yyyy/MM/dd HH:mm:ss");

                cmdorders.Parameters.AddWithValue("p_nopenjualan", FbDbType.VarChar).Value = nomorPenjualan;
                cmdorders.Parameters.AddWithValue("p_itemorder", FbDbType.VarChar).Value = nomors;

                cmdorders.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes one sale by its Nomor through HAPUSPENJUALAN, recording KodeUser and an empty
        /// deletion note. It makes no checks of its own and runs without a transaction; the
        /// inactive-item check is the separate GetCekBarangTidakAktif.
        /// </summary>
        public static void HapusPenjualanToko(PenjualanDB Obj) {
            using (FbCommand cm = new FbCommand()) {
                cm.CommandText = "HAPUSPENJUALAN";
                cm.CommandType = CommandType.StoredProcedure;
                cm.Connection = MainProgram.Conn;
                cm.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Nomor;
                cm.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.KodeUser;
                cm.Parameters.AddWithValue("KeteranganHapus", FbDbType.Char).Value = String.Empty;
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Resolves a typed or scanned code into at most one sale line for the given customer type.
        /// It first finds the active item by code or barcode, together with its unit and pricing
        /// rule, then reads the price under that rule. If the rule yields no row, it falls back to
        /// the per-unit price. An empty list means no item was found, the unit or rule was zero, or
        /// the rule was outside 1 to 5.
        /// </summary>
        public static List<PenjualanDT> GetKodeOrBarcode(string Kode, string _IDSatuan, string IDJenisPelanggan) {
            List<PenjualanDT> items = new List<PenjualanDT>();
            string SQLBarangBarcode = string.Empty;
            // Single quotes in the input are doubled before being joined into the SQL text. The
            // two barcode comparisons put both the stored barcode and the input in upper case, so
            // a barcode matches whatever the letter case of the input.
            SQLBarangBarcode = @"select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db 
                                 left outer join Barang b on(b.kode = db.kodebarang) 
								 inner join satuanbarang sb on(sb.id = db.idsatuan) 
								 where statusaktif = 1 
								 and(cast(b.kode as varchar(100)) = '" + Kode.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Kode.ToUpper().Replace("'", "''") + "') order by B.nama";

            // These empty and zero defaults remain when the lookup finds no row, and the check
            // below then skips pricing and returns an empty list.
            string KodeBarang = string.Empty;
            int IDSatuan = 0;
            int StatusHargaJual = 0;
            int StatusDiskonJual = 0;
            using (FbCommand cm = new FbCommand()) {
                cm.Connection = MainProgram.Conn;
                cm.CommandText = SQLBarangBarcode;
                using (FbDataReader dr = cm.ExecuteReader()) {
                    // Only the first row is read, and the query already limits itself to one item
                    // taken in name order.
                    if (dr.Read()) {
                        KodeBarang = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                        // An _IDSatuan of "0" means the caller has chosen no unit, so the unit
                        // tied to the matched barcode row is used. Any other value is parsed and
                        // overrides it. For example, "0" with a row idsatuan of 3 gives 3, while
                        // "2" gives 2 whatever the row holds.
                        IDSatuan = _IDSatuan == "0" ? dr["idsatuan"] is DBNull ? 0 : int.Parse(dr["idsatuan"].ToString()) : int.Parse(_IDSatuan);
                        StatusHargaJual = dr["statushargajual"] is DBNull ? 0 : int.Parse(dr["statushargajual"].ToString());
                        StatusDiskonJual = dr["StatusDiskonJual"] is DBNull ? 0 : int.Parse(dr["StatusDiskonJual"].ToString());
                    }
                }
            }

            // Pricing needs a found item, a non-zero unit and a non-zero pricing rule. If any of
            // these is missing, the list is returned empty.
            if (KodeBarang != string.Empty && IDSatuan != 0 && StatusHargaJual != 0) {
                using (FbCommand cm = new FbCommand()) {
                    cm.Connection = MainProgram.Conn;
                    // StatusHargaJual picks the rule: 1 is per unit, 2 per customer type, 3 per
                    // customer type and unit, 4 by quantity, and 5 by quantity and unit. Rules 1
                    // to 3 pass a quantity of 0, which their queries never read. Any other value
                    // returns the empty list before a query runs.
                    if (StatusHargaJual == 1)
                        cm.CommandText = SQLHargaJual(BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan, KodeBarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (StatusHargaJual == 2)
                        cm.CommandText = SQLHargaJual(BaseTipeHargaJual.HargaJualBerdasarkanPelanggan, KodeBarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (StatusHargaJual == 3)
                        cm.CommandText = SQLHargaJual(BaseTipeHargaJual.HargaJualBerdasarkanPelangganMultiSatuan, KodeBarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (StatusHargaJual == 4)
                        cm.CommandText = SQLHargaJual(BaseTipeHargaJual.HargaJualBerdasarkanJumlah, KodeBarang, IDSatuan, 1, IDJenisPelanggan);
                    else if (StatusHargaJual == 5)
                        cm.CommandText = SQLHargaJual(BaseTipeHargaJual.HargaJualBerdasarkanJumlahMultiSatuan, KodeBarang, IDSatuan, 1, IDJenisPelanggan);
                    else
                        return items;

                    // The column names read below match the aliases that every SQLHargaJual branch
                    // selects, so a row from any rule can be read by the same code.
                    using (FbDataReader dr = cm.ExecuteReader()) {
                        if (dr.Read()) {
                            // The line is built from the priced row, so Kode and NamaBarang come
                            // from barang rather than from the barcode lookup.
                            PenjualanDT Obj = new PenjualanDT();
                            Obj.Kode = dr["Kode"] is DBNull ? string.Empty : dr["Kode"].ToString();
                            Obj.NamaBarang = dr["Nama"] is DBNull ? string.Empty : dr["Nama"].ToString();
                            // Every lookup starts at a quantity of 1. Rules 4 and 5 pass that same
                            // quantity of 1 to SQLHargaJual, so they match the range that
                            // contains 1.
                            Obj.Jumlah = "1";
                            Obj.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                            Obj.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                            // The query's discount column only decides whether a discount is
                            // filled in. When it is not null, the value is fetched again through
                            // GetDiskonBarang using the item's StatusDiskonJual, which replaces
                            // the item's own diskonpersen with the customer or quantity discount.
                            // That lookup gives 0 when it finds no row, and an empty price is
                            // treated as 0 for the call.
                            Obj.DiskonPersen = dr["DiskonPersen"] is DBNull ? "0" : GetDiskonBarang(Obj.Kode, IDJenisPelanggan, Obj.Jumlah, double.Parse(Obj.HargaJual == string.Empty ? "0" : Obj.HargaJual), GetStatusDiskonJual(StatusDiskonJual), EnumxValues.DiskonPersen).ToString();
                            Obj.DiskonRp = dr["DiskonRp"] is DBNull ? "0" : GetDiskonBarang(Obj.Kode, IDJenisPelanggan, Obj.Jumlah, double.Parse(Obj.HargaJual == string.Empty ? "0" : Obj.HargaJual), GetStatusDiskonJual(StatusDiskonJual), EnumxValues.DiskonRp).ToString();
                            Obj.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : (double.Parse(Obj.HargaJual) - double.Parse(Obj.DiskonRp)).ToString();
                            Obj.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                            Obj.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                            Obj.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                            Obj.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                            // A flag becomes true only when its column text is exactly "1"; any
                            // other value, including null, gives false.
                            Obj.StatusStokMinus = dr["StatusStokMinus"] is DBNull ? false : dr["StatusStokMinus"].ToString() == "1" ? true : false;
                            Obj.StatusOpenPrice = dr["StatusOpenPrice"] is DBNull ? false : dr["StatusOpenPrice"].ToString() == "1" ? true : false;
                            // A null tax percentage becomes "0" rather than empty, so later
                            // arithmetic on PajakPersen still has a number.
                            Obj.PajakPersen = dr["PajakPersen"] is DBNull ? "0" : dr["PajakPersen"].ToString();
                            Obj.StatusPajak = dr["StatusPajak"] is DBNull ? false : dr["StatusPajak"].ToString() == "1" ? true : false;
                            items.Add(Obj);
                        }
                        else {
                            // Reached when the chosen rule has no matching row, for example a
                            // customer type without its own price or a quantity outside every
                            // range. The per-unit price from detailhargasatuan is then tried, and
                            // if that finds nothing too, the list stays empty.
                            using (FbCommand cm2 = new FbCommand()) {
                                cm2.Connection = MainProgram.Conn;
                                cm2.CommandText = SQLHargaJual(BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan, KodeBarang, IDSatuan, 0, IDJenisPelanggan);
                                using (FbDataReader dr2 = cm2.ExecuteReader()) {
                                    if (dr2.Read()) {
                                        PenjualanDT Obj = new PenjualanDT();
                                        Obj.Kode = dr2["Kode"] is DBNull ? string.Empty : dr2["Kode"].ToString();
                                        Obj.NamaBarang = dr2["Nama"] is DBNull ? string.Empty : dr2["Nama"].ToString();
                                        Obj.Jumlah = "1";
                                        Obj.Satuan = dr2["Satuan"] is DBNull ? string.Empty : dr2["Satuan"].ToString();
                                        Obj.HargaJual = dr2["HargaJual"] is DBNull ? string.Empty : dr2["HargaJual"].ToString();
                                        Obj.DiskonPersen = dr2["DiskonPersen"] is DBNull ? "0" : GetDiskonBarang(Obj.Kode, IDJenisPelanggan, Obj.Jumlah, double.Parse(Obj.HargaJual == string.Empty ? "0" : Obj.HargaJual), GetStatusDiskonJual(StatusDiskonJual), EnumxValues.DiskonPersen).ToString();
                                        Obj.DiskonRp = dr2["DiskonRp"] is DBNull ? "0" : GetDiskonBarang(Obj.Kode, IDJenisPelanggan, Obj.Jumlah, double.Parse(Obj.HargaJual == string.Empty ? "0" : Obj.HargaJual), GetStatusDiskonJual(StatusDiskonJual), EnumxValues.DiskonRp).ToString();
                                        // Like the first path, the line total here is the unit
                                        // price minus the recalculated discount. For example, a
                                        // price of 20000 with 10% comes out as 20000 − 2000 = 18000.
                                        Obj.JumlahHarga = dr2["JumlahHarga"] is DBNull ? string.Empty : (double.Parse(Obj.HargaJual) - double.Parse(Obj.DiskonRp)).ToString();
                                        Obj.Berat = dr2["Berat"] is DBNull ? string.Empty : dr2["Berat"].ToString();
                                        Obj.IDSatuan = dr2["IDSatuan"] is DBNull ? string.Empty : dr2["IDSatuan"].ToString();
                                        Obj.IDJenisPelanggan = dr2["IDJenisPelanggan"] is DBNull ? string.Empty : dr2["IDJenisPelanggan"].ToString();
                                        Obj.KodePegawai = dr2["KodePegawai"] is DBNull ? string.Empty : dr2["KodePegawai"].ToString();
                                        Obj.StatusStokMinus = dr2["StatusStokMinus"] is DBNull ? false : dr2["StatusStokMinus"].ToString() == "1" ? true : false;
                                        Obj.StatusOpenPrice = dr2["StatusOpenPrice"] is DBNull ? false : dr2["StatusOpenPrice"].ToString() == "1" ? true : false;
                                        Obj.PajakPersen = dr2["PajakPersen"] is DBNull ? "0" : dr2["PajakPersen"].ToString();
                                        Obj.StatusPajak = dr2["StatusPajak"] is DBNull ? false : dr2["StatusPajak"].ToString() == "1" ? true : false;
                                        items.Add(Obj);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The list holds either zero items or one.
            return items;
        }

        /// <summary>
        /// Builds the SELECT text for one pricing rule. Every branch returns the same column list
        /// under the same aliases, with jumlah fixed at 0. Each branch derives diskonrp and
        /// JumlahHarga from the row's price and percentage; for example, a price of 15000 with 20
        /// gives diskonrp 3000 and JumlahHarga 12000.
        /// </summary>
        private static string SQLHargaJual(BaseTipeHargaJual baseTipeHargaJual, string KodeBarang, int IDSatuan, double Jumlah, string IDJenisPelanggan) {
            // Before the two text inputs are joined into the SQL, null becomes empty and single
            // quotes are doubled. IDSatuan and Jumlah are numbers and are inserted through
            // ToString.
            KodeBarang = (KodeBarang ?? string.Empty).Replace("'", "''");
            IDJenisPelanggan = (IDJenisPelanggan ?? string.Empty).Replace("'", "''");
            // Per-unit price: the detailhargasatuan row for this item and unit, limited to items
            // whose statusjual is 1.
            if (baseTipeHargaJual == BaseTipeHargaJual.HargaJualBerdasarkanJenisSatuan) {
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan,
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        dhs.hargajual, B.diskonpersen as diskonpersen, ((dhs.hargajual * b.diskonpersen) / 100) as diskonrp, (dhs.hargajual - ((dhs.hargajual * b.diskonpersen) / 100)) as JumlahHarga, 
                        b.berat, dhs.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen      
                    from detailhargasatuan dhs 
                        inner join barang b on(b.kode = dhs.kodebarang)
                        inner join satuanbarang sb on(sb.id = dhs.idsatuan)
                        where dhs.kodebarang = '" + KodeBarang + "' and dhs.idsatuan = '" + IDSatuan.ToString() + "' and b.statusjual = 1 ";
                return SQL;
            } else if (baseTipeHargaJual == BaseTipeHargaJual.HargaJualBerdasarkanPelanggan) {
                // Per-customer-type price: the unit name comes from the item's own idsatuan, so
                // this query does not use the IDSatuan argument.
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan,
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        dhp.hargajual, b.diskonpersen as diskonpersen, ((dhp.hargajual * b.diskonpersen) / 100) as diskonrp, (dhp.hargajual - ((dhp.hargajual * b.diskonpersen) / 100)) as JumlahHarga, 
                        b.berat, b.idsatuan, dhp.idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen     
                    from detailhargapelanggan dhp 
                        inner join barang b on(b.kode = dhp.kodebarang)
                        inner join satuanbarang sb on(sb.id = b.idsatuan)
                        where dhp.kodebarang = '" + KodeBarang + "' and b.statusjual = 1 and dhp.idjenispelanggan = '" + IDJenisPelanggan + "' ";
                return SQL;               
            } else if (baseTipeHargaJual == BaseTipeHargaJual.HargaJualBerdasarkanPelangganMultiSatuan) {
                // Price for a customer type and a unit together, with both matched on
                // detailhargapelangganmultisatuan and the unit name taken from that row's unit.
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan,
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        dhpms.hargajual, b.diskonpersen as diskonpersen, ((dhpms.hargajual * b.diskonpersen) / 100) as diskonrp, (dhpms.hargajual - ((dhpms.hargajual * b.diskonpersen) / 100)) as JumlahHarga, 
                        b.berat, dhpms.idsatuan, dhpms.idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen     
                    from detailhargapelangganmultisatuan dhpms 
                        inner join barang b on(b.kode = dhpms.kodebarang)
                        inner join satuanbarang sb on(sb.id = dhpms.idsatuan)
                        where dhpms.kodebarang = '" + KodeBarang + "' and dhpms.idsatuan = '" + IDSatuan.ToString() + "' and b.statusjual = 1 and dhpms.idjenispelanggan = '" + IDJenisPelanggan + "' ";
                return SQL;               
            } else if (baseTipeHargaJual == BaseTipeHargaJual.HargaJualBerdasarkanJumlah) {
                // Quantity price: the upper bound of each range is widened by 0.999, so a fraction
                // just above nilaiAkhir still falls in the range. With ranges 1–5 and 6–10, a
                // quantity of 5.5 matches the first (5.5 ≤ 5.999) and 6 matches the second. The
                // unit is the item's own idsatuan.
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan,
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        dhgj.hargajual, b.diskonpersen as diskonpersen, ((dhgj.hargajual * b.diskonpersen) / 100) as diskonrp, (dhgj.hargajual - ((dhgj.hargajual * b.diskonpersen) / 100)) as JumlahHarga, 
                        b.berat, b.idsatuan, 0 as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen     
                    from detailhgjumlahjual dhgj 
                        inner join barang b on(b.kode = dhgj.kodebarang)
                        inner join satuanbarang sb on(sb.id = b.idsatuan)
                        where dhgj.kodebarang = '" + KodeBarang + "' and '" + Jumlah.ToString() + "' between dhgj.nilaiawal and dhgj.nilaiAkhir + 0.999 and b.statusjual = 1";
                return SQL;
            } else if (baseTipeHargaJual == BaseTipeHargaJual.HargaJualBerdasarkanJumlahMultiSatuan) {
                // Uses the same widened quantity ranges as the rule above, but the rows must also
                // match the given unit, which also supplies the unit name.
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, 
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        dhgjs.hargajual, b.diskonpersen as diskonpersen, ((dhgjs.hargajual * b.diskonpersen) / 100) as diskonrp, (dhgjs.hargajual - ((dhgjs.hargajual * b.diskonpersen) / 100)) as JumlahHarga, 
                        b.berat, dhgjs.idsatuan, 0 as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen     
                    from detailhgjumlahjualsatuan dhgjs 
                        inner join barang b on(b.kode = dhgjs.kodebarang)
                        inner join satuanbarang sb on(sb.id = dhgjs.idsatuan)
                        where dhgjs.kodebarang = '" + KodeBarang + "' and dhgjs.idsatuan = '" + IDSatuan.ToString() + "' and '" + Jumlah.ToString() + "' between dhgjs.nilaiawal and dhgjs.nilaiAkhir + 0.999 and b.statusjual = 1";
                return SQL;
            } else if (baseTipeHargaJual == BaseTipeHargaJual.DiskonPelanggan) {
                // Customer discount rule: the percentage comes from detaildiskonpelanggan and the
                // price from detailsatuan for the given unit. The unit name is joined directly by
                // IDSatuan rather than through a table column.
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, 
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        ds.hargajual, ddp.diskon as diskonpersen, ((ds.hargajual * ddp.diskon) / 100) as diskonrp, (ds.hargajual - ((ds.hargajual * ddp.diskon) / 100)) as JumlahHarga, 
                        b.berat, ds.idsatuan, ddp.idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen      
                    from detaildiskonpelanggan ddp 
                        inner join barang b on(b.kode = ddp.kodebarang)
                        inner join detailsatuan ds on(ds.kodebarang = ddp.kodebarang and ds.idsatuan = '" + IDSatuan.ToString() + "') inner join satuanbarang sb on(sb.id = '" + IDSatuan.ToString() + "') where ddp.kodebarang = '" + KodeBarang + "' and ddp.idjenispelanggan = '" + IDJenisPelanggan + "' and b.statusjual = 1 "
                        ;
                return SQL;
            } else if (baseTipeHargaJual == BaseTipeHargaJual.DiskonJumlah) {
                // Quantity discount rule: the range has no 0.999 widening, so both nilaiAwal and
                // nilaiAkhir are exact and inclusive.
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, 
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        ds.hargajual, ddj.diskon as diskonpersen, ((ds.hargajual * ddj.diskon) / 100) as diskonrp, (ds.hargajual - ((ds.hargajual * ddj.diskon) / 100)) as JumlahHarga, 
                        b.berat, ds.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen      
                    from detaildiskonjumlah ddj 
                        inner join barang b on(b.kode = ddj.kodebarang)
                        inner join detailsatuan ds on(ds.kodebarang = ddj.kodebarang and ds.idsatuan = '" + IDSatuan.ToString() + "') inner join satuanbarang sb on(sb.id = '" + IDSatuan.ToString() + "') where ddj.kodebarang = '" + KodeBarang + "' and ddj.nilaiAwal <= '" + Jumlah.ToString() + "' and ddj.nilaiAkhir >= '" + Jumlah.ToString() + "' and b.statusjual = 1 "
                        ;
                return SQL;
            } else {
                // Any other rule reads the plain price from detailsatuan for the item and unit and
                // applies the item's own diskonpersen.
                string SQL = @"Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan,
                        b.StatusStokMinus, b.StatusOpenPrice, 
                        ds.hargajual, B.diskonpersen as diskonpersen, ((ds.hargajual * b.diskonpersen) / 100) as diskonrp, (ds.hargajual - ((ds.hargajual * b.diskonpersen) / 100)) as JumlahHarga, 
                        b.berat, ds.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen       
                    from detailsatuan ds 
                        inner join barang b on(b.kode = ds.kodebarang)
                        inner join satuanbarang sb on(sb.id = ds.idsatuan)
                        where ds.kodebarang = '" + KodeBarang + "' and ds.idsatuan = '" + IDSatuan.ToString() + "' and b.statusjual = 1 ";
                return SQL;
            }
        }

        /// <summary>
        /// Looks up one item's discount and returns either the percentage or its rupiah amount on
        /// HargaJual, depending on enumxValues. baseStatus picks the source: customer type
        /// discounts from detaildiskonpelanggan, or quantity range discounts from
        /// detaildiskonjumlah. The result is 0 when no row matches, the discount is null, or
        /// enumxValues is neither of the two discount kinds.
        /// </summary>
        public static double GetDiskonBarang(string KodeBarang, string IdJenisPelanggan, string Jumlah, double HargaJual, BaseStatusSettingBarang baseStatus, EnumxValues enumxValues) {
            double Hasil = 0;
            string SQL = string.Empty;

            if (baseStatus == BaseStatusSettingBarang.DiskonPelanggan) {
                SQL = @"select ddp.diskon as Diskon from detaildiskonpelanggan ddp where ddp.kodebarang = @KodeBarang and ddp.idjenispelanggan = @IdJenisPelanggan ";
            } else if (baseStatus == BaseStatusSettingBarang.DiskonJumlahJual) {
                SQL = @"select ddj.diskon as Diskon from detaildiskonjumlah ddj where ddj.kodebarang = @KodeBarang and ddj.nilaiAwal <= @Jumlah and ddj.nilaiAkhir >= @Jumlah ";
            }

            using (FbCommand cm = new FbCommand()) {
                cm.Connection = MainProgram.Conn;
                cm.CommandText = SQL;
                // All three parameters are bound whichever query was chosen, and null inputs
                // become empty strings. Jumlah stays text here and is compared in the SQL with the
                // numeric range columns.
                cm.Parameters.AddWithValue("@KodeBarang", KodeBarang ?? string.Empty);
                cm.Parameters.AddWithValue("@IdJenisPelanggan", IdJenisPelanggan ?? string.Empty);
                cm.Parameters.AddWithValue("@Jumlah", Jumlah ?? string.Empty);
                using (FbDataReader dr = cm.ExecuteReader()) {
                    // When several discount rows match, only the first one read is used.
                    if (dr.Read()) {
                        // For the rupiah amount, a zero discount short-cuts to 0. Otherwise
                        // HargaJual − (HargaJual − DiskonRupiahFull(diskon, HargaJual)) reduces to
                        // the value HitungHelper.DiskonRupiahFull returns for that discount and
                        // price.
                        if (enumxValues == EnumxValues.DiskonRp)
                            Hasil = dr["Diskon"] is DBNull ? 0 : double.Parse(dr["Diskon"].ToString()) == 0 ? 0 : HargaJual - (HargaJual - HitungHelper.DiskonRupiahFull(double.Parse(dr["Diskon"].ToString()), HargaJual));
                        else if (enumxValues == EnumxValues.DiskonPersen)
                            Hasil = dr["Diskon"] is DBNull ? 0 : double.Parse(dr["Diskon"].ToString());
                    }
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Maps an item's StatusDiskonJual to a discount source. 2 selects quantity discounts, and
        /// every other value, including 0 and 1, selects customer type discounts.
        /// </summary>
        public static BaseStatusSettingBarang GetStatusDiskonJual(int StatusDiskonJual) {
            if (StatusDiskonJual == 1)
                return BaseStatusSettingBarang.DiskonPelanggan;
            else if (StatusDiskonJual == 2)
                return BaseStatusSettingBarang.DiskonJumlahJual;
            else
                return BaseStatusSettingBarang.DiskonPelanggan;
        }

        /// <summary>
        /// Returns the name of the sales person on an order in orderpenjualan. The inner join drops
        /// orders whose kodesales has no match, and the result is "-" when there is no row or the
        /// name is null.
        /// </summary>
        public static string GetSalesOrder(string Nomor) {
            string Hasil = "-";
            string SQL = @"select sales.nama as namasales from orderpenjualan
            inner join sales on(sales.kode = orderpenjualan.kodesales)
            where nomor = @Nomor";

            using (FbCommand cm = new FbCommand()) {
                cm.Connection = MainProgram.Conn;
                cm.CommandText = SQL;
                cm.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                using (FbDataReader dr = cm.ExecuteReader()) {
                    if (dr.Read()) {
                        Hasil = dr["namasales"] is DBNull ? "-" : dr["namasales"].ToString();
                    }
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Returns the sale's nomororder with surrounding spaces trimmed, which strips the padding
        /// of fixed-width character values. The result is "-" when no sale matches or the value is
        /// null.
        /// </summary>
        public static string GetNomorOrder(string Nomor) {
            string Hasil = "-";
            string SQL = @"select penjualan.nomororder from penjualan where nomor = @Nomor";

            using (FbCommand cm = new FbCommand()) {
                cm.Connection = MainProgram.Conn;
                cm.CommandText = SQL;
                cm.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                using (FbDataReader dr = cm.ExecuteReader()) {
                    if (dr.Read()) {
                        Hasil = dr["nomororder"] is DBNull ? "-" : dr["nomororder"].ToString().Trim();
                    }
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Works like GetSalesOrder, but takes the sales person from the finished sale in
        /// penjualan.
        /// </summary>
        public static string GetSalesPenjualan(string Nomor) {
            string Hasil = "-";
            string SQL = @"select sales.nama as namasales from penjualan
            inner join sales on(sales.kode = penjualan.kodesales)
            where nomor = @Nomor";

            using (FbCommand cm = new FbCommand()) {
                cm.Connection = MainProgram.Conn;
                cm.CommandText = SQL;
                cm.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                using (FbDataReader dr = cm.ExecuteReader()) {
                    if (dr.Read()) {
                        Hasil = dr["namasales"] is DBNull ? "-" : dr["namasales"].ToString();
                    }
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Reads STATUSPPN from the sale table when printNota is DaftarPenjualan and from the order
        /// table in every other case. It returns 0 when there is no row or the value is null.
        /// </summary>
        public static int GetStatusPPn(string Nomor, PrintDirectEnums.EnumPrintNota printNota) {
            int Hasil = 0;
            using (FbCommand cm = new FbCommand()) {
                cm.CommandType = CommandType.Text;
                cm.Connection = MainProgram.Conn;
                cm.CommandText = string.Format(@"SELECT STATUSPPN FROM {0} 
                    WHERE NOMOR=@Nomor ", printNota == PrintDirectEnums.EnumPrintNota.DaftarPenjualan ? "PENJUALAN" : "ORDERPENJUALAN");
                cm.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                using (FbDataReader dr = cm.ExecuteReader()) {
                    if (dr.Read()) {
                        Hasil = dr["STATUSPPN"] is DBNull ? 0 : int.Parse(dr["STATUSPPN"].ToString());
                    }
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Computes a base amount for the receipt's tax summary from the detail lines of a sale
        /// when printNota is DaftarPenjualan, or of an order otherwise. With PPnTrue it sums only
        /// the taxed lines and subtracts their tax; without it, it sums only the untaxed lines as
        /// they are.
        /// </summary>
        public static double GetDPP(string Nomor, bool PPnTrue, PrintDirectEnums.EnumPrintNota printNota) {
            double Hasil = 0;
            using (FbCommand cm = new FbCommand()) {
                if (PPnTrue) {
                    cm.CommandType = CommandType.Text;
                    cm.Connection = MainProgram.Conn;
                    // SUM over no matching lines yields null, which is then read as 0.
                    cm.CommandText = string.Format(@"SELECT SUM(JUMLAHHARGA) AS JUMLAHHARGA, SUM(PAJAKRP) FROM {0} 
                    WHERE {1}=@Nomor AND PAJAKRP<>0", printNota == PrintDirectEnums.EnumPrintNota.DaftarPenjualan ? "DETAILPENJUALAN" : "DETAILORDERPENJUALAN", printNota == PrintDirectEnums.EnumPrintNota.DaftarPenjualan ? "NOMORPENJUALAN" : "NOMORORDERPENJUALAN");
                    cm.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                    using (FbDataReader dr = cm.ExecuteReader()) {
                        if (dr.Read()) {
                            Hasil = dr["JUMLAHHARGA"] is DBNull ? 0 : double.Parse(dr["JUMLAHHARGA"].ToString());
                            // The second SUM has no alias, and Firebird names such a column after
                            // its function, which is why it is read as "SUM".
                            double PPn = dr["SUM"] is DBNull ? 0 : double.Parse(dr["SUM"].ToString());
                            // For example, taxed lines totalling 110000 that carry 10000 of tax
                            // give a base of 100000.
                            Hasil = Hasil - PPn;
                        }
                    }
                } else {
                    cm.CommandType = CommandType.Text;
                    cm.Connection = MainProgram.Conn;
                    cm.CommandText = string.Format(@"SELECT SUM(JUMLAHHARGA) AS JUMLAHHARGA, SUM(PAJAKRP) FROM {0} 
                    WHERE {1}=@Nomor AND PAJAKRP=0", printNota == PrintDirectEnums.EnumPrintNota.DaftarPenjualan ? "DETAILPENJUALAN" : "DETAILORDERPENJUALAN", printNota == PrintDirectEnums.EnumPrintNota.DaftarPenjualan ? "NOMORPENJUALAN" : "NOMORORDERPENJUALAN");
                    cm.Parameters.AddWithValue("@Nomor", Nomor ?? string.Empty);
                    using (FbDataReader dr = cm.ExecuteReader()) {
                        if (dr.Read()) {
                            // Untaxed lines need no subtraction because their PAJAKRP is 0.
                            Hasil = dr["JUMLAHHARGA"] is DBNull ? 0 : double.Parse(dr["JUMLAHHARGA"].ToString());
                        }
                    }
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Every line of the sale is checked. If any item is inactive, the method throws, which
        /// blocks deleting the sale.
        /// </summary>
        public static void GetCekBarangTidakAktif(string Nomor) {
            using (FbCommand cm = new FbCommand()) {
                cm.Connection = MainProgram.Conn;
                cm.CommandText = "select dp.kodebarang, b.nama from detailPenjualan dp inner join barang b on (b.kode=dp.kodebarang) where dp.nomorPenjualan=@Nomor ";
                // Nomor is trimmed so that a padded sale number still matches its detail rows.
                cm.Parameters.AddWithValue("@Nomor", Nomor.Trim());
                using (FbDataReader dr = cm.ExecuteReader()) {
                    while (dr.Read()) {
                        string _KodeBarang = dr["kodebarang"] is DBNull ? string.Empty : dr["kodebarang"].ToString();
                        string _NamaBarang = dr["nama"] is DBNull ? string.Empty : dr["nama"].ToString();
                        // A false result from BarangHelper.GetCekBarangNonAktifTransaksi counts as
                        // inactive. The loop then stops at that first item, and only that item's
                        // name appears in the message.
                        bool status = BarangHelper.GetCekBarangNonAktifTransaksi(_KodeBarang);
                        if (!status) throw new Exception("Maaf data tidak dapat dihapus!!!. Karena barang ('" + _NamaBarang + "') statusnya tidak aktif!!!");
                    }
                }
            }
        }
    }
}

/*
 * Reads and writes sales orders in a Firebird database through the connection `Conn`, which the
 * other parts of this partial class must provide in a usable state. `GetOPenjualans` runs one
 * joined query for a single order number. It folds the flat result rows into one header object
 * that carries a list of line items. The three write methods each pass the first row of a
 * `DataTable` to a stored procedure. They report the outcome as a string, so callers check the
 * returned text instead of catching exceptions.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using MobileService.Model.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        /// <summary>
        /// Returns a list with at most one element, because only one header object is ever built.
        /// The list is empty when no row matches the number. Exceptions from the query or from
        /// parsing are not caught here, so they reach the caller.
        /// </summary>
        public IList<OPenjualanDT> GetOPenjualans(string NomorOrder)
        {
            var daftarpenjualan = new List<OPenjualanDT>();
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = Conn;
                // Each result row is one detail line with the order's header columns repeated on
                // it. The inner joins drop the whole order if its customer, warehouse, unit, any
                // item row or all detail rows are missing. An order with no detail lines therefore
                // comes back as an empty list. Only the sales join is outer, so an order without a
                // salesperson is kept and its NamaSales is null.
                cmd.CommandText = "select op.nomor, op.nobukti, op.kodepelanggan, pl.nama as NamaPelanggan, pl.alamat, op.keterangan, op.statusorder, op.tanggal, "
                                + "op.jamtargetselesai, op.tunai, op.kredit, op.kodesales, sl.nama as namasales, op.kodegudang, gd.nama as namagudang,"
                                + "op.statusppn, op.statusbiaya, op.subtotal, op.potonganpersen, op.potonganrp, op.ppnpersen, op.ppnrp, op.biayalain, "
                                + "op.totalharga, dop.kodebarang, b.nama as namabarang, dop.jumlah, sb.nama as satuan, dop.hargajual, dop.diskonpersen, dop.diskontotal, dop.diskonitem, dop.jumlahharga, "
                                + "b.berat, dop.idsatuan, pl.idjenispelanggan, dop.kodepegawai, b.statusstokminus, b.statusopenprice, dop.pajakrp, dop.pajakpersen, b.statuspajak, op.StatusHitungPPn, b.statusubahdiskon"
                               + " from orderpenjualan op "
                               + "INNER join pelanggan pl on(pl.kode = op.kodepelanggan) "
                               + "left outer join sales sl on(sl.kode= op.kodesales) "
                               + "inner join gudang gd on(gd.kode = op.kodegudang) "
                               + "inner join detailorderpenjualan dop on(dop.nomororderpenjualan = op.nomor) "
                               + "inner join barang b on(b.kode = dop.kodebarang) "
                               + "inner join satuanbarang sb on(sb.id = dop.idsatuan) "
                               + "where op.nomor = @NomorOrder";
                // A null order number is sent as an empty string so the parameter always has a
                // value; such a number then simply matches no order unless one has an empty
                // number.
                cmd.Parameters.AddWithValue("@NomorOrder", NomorOrder ?? string.Empty);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // The first `Read` decides whether the order exists. Header fields are read
                    // only from this row because every later row repeats them.
                    if (dr.Read())
                    {
                        OPenjualanDT openjualan = new OPenjualanDT();
                        openjualan.Nomor = dr["Nomor"] is DBNull ? string.Empty : dr["Nomor"].ToString();
                        openjualan.NoBukti = dr["NoBukti"] is DBNull ? string.Empty : dr["NoBukti"].ToString();
                        openjualan.Pelanggan = dr["NamaPelanggan"] is DBNull ? string.Empty : dr["NamaPelanggan"].ToString();
                        openjualan.KodePelanggan = dr["KodePelanggan"] is DBNull ? string.Empty : dr["KodePelanggan"].ToString();
                        openjualan.Sales = dr["NamaSales"] is DBNull ? string.Empty : dr["NamaSales"].ToString();
                        openjualan.KodeSales = dr["KodeSales"] is DBNull ? string.Empty : dr["KodeSales"].ToString();
                        openjualan.Gudang = dr["NamaGudang"] is DBNull ? string.Empty : dr["NamaGudang"].ToString();
                        openjualan.KodeGudang = dr["KodeGudang"] is DBNull ? string.Empty : dr["KodeGudang"].ToString();
                        openjualan.Alamat = dr["Alamat"] is DBNull ? string.Empty : dr["Alamat"].ToString();
                        openjualan.Keterangan = dr["Keterangan"] is DBNull ? string.Empty : dr["Keterangan"].ToString();
                        // Null status columns get fixed defaults: StatusOrder becomes "1",
                        // StatusBiaya "0", and the two PPn status fields 0.
                        openjualan.StatusOrder = dr["StatusOrder"] is DBNull ? "1" : dr["StatusOrder"].ToString();
                        // The integer is parsed from the column's text form. A stored value that
                        // is not a whole number in text form throws `FormatException`, and this
                        // method does not catch it.
                        openjualan.StatusPPn = dr["StatusPPn"] is DBNull ? 0 : int.Parse(dr["StatusPPn"].ToString());
                        openjualan.StatusHitungPPn = dr["StatusHitungPPn"] is DBNull ? 0 : int.Parse(dr["StatusHitungPPn"].ToString());
                        openjualan.StatusBiaya = dr["StatusBiaya"] is DBNull ? "0" : dr["StatusBiaya"].ToString();
                        // A null date becomes midnight on 1 January 9998, parsed from text.
                        // "01/01" reads the same whether the current culture puts the day or the
                        // month first. Non-null values go through `ToString` and `DateTime.Parse`
                        // under the current culture.
                        openjualan.Tanggal = dr["Tanggal"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["Tanggal"].ToString());
                        // The jamtargetselesai column fills `TglKirim`. The save methods below
                        // send `TglKirim` back as the JatuhTempo procedure parameter.
                        openjualan.TglKirim = dr["jamtargetselesai"] is DBNull ? DateTime.Parse("01/01/9998 00:00:00") : DateTime.Parse(dr["jamtargetselesai"].ToString());
                        // The money fields are parsed as `double` from their text form, using the
                        // current culture's number format; null becomes 0.
                        openjualan.Tunai = dr["Tunai"] is DBNull ? 0 : double.Parse(dr["Tunai"].ToString());
                        openjualan.Kredit = dr["Kredit"] is DBNull ? 0 : double.Parse(dr["Kredit"].ToString());
                        openjualan.SubTotal = dr["SubTotal"] is DBNull ? 0 : double.Parse(dr["SubTotal"].ToString());
                        openjualan.PotonganRp = dr["PotonganRp"] is DBNull ? 0 : double.Parse(dr["PotonganRp"].ToString());
                        openjualan.PotonganPersen = dr["PotonganPersen"] is DBNull ? 0 : double.Parse(dr["PotonganPersen"].ToString());
                        openjualan.PPnRp = dr["PPnRp"] is DBNull ? 0 : double.Parse(dr["PPnRp"].ToString());
                        openjualan.PPnPersen = dr["PPnPersen"] is DBNull ? 0 : double.Parse(dr["PPnPersen"].ToString());
                        openjualan.BiayaLain = dr["BiayaLain"] is DBNull ? 0 : double.Parse(dr["BiayaLain"].ToString());
                        openjualan.TotalHarga = dr["TotalHarga"] is DBNull ? 0 : double.Parse(dr["TotalHarga"].ToString());
                        // The item list is seeded with the line carried by the first row, because
                        // that row was already consumed by the `Read` above and the loop below
                        // starts from the next one.
                        List<PenjualanDT> itemjual = new List<PenjualanDT>();
                        PenjualanDT itemjualdt = new PenjualanDT();
                        itemjualdt.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                        itemjualdt.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                        itemjualdt.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                        // Unlike the header amounts, the detail quantities and prices keep their
                        // database text form instead of being parsed; null becomes an empty
                        // string.
                        itemjualdt.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                        itemjualdt.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                        itemjualdt.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                        // The diskontotal column is stored in `DiskonRp`. The selected diskonitem
                        // column is not mapped to any field.
                        itemjualdt.DiskonRp = dr["diskontotal"] is DBNull ? string.Empty : dr["diskontotal"].ToString();
                        itemjualdt.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                        itemjualdt.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                        itemjualdt.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                        itemjualdt.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                        itemjualdt.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                        // These flags are true only when the column's text is exactly "1"; null,
                        // "0" or any other value gives false.
                        itemjualdt.StatusStokMinus = dr["StatusStokMinus"] is DBNull ? false : dr["StatusStokMinus"].ToString() == "1" ? true : false;
                        itemjualdt.StatusOpenPrice = dr["StatusOpenPrice"] is DBNull ? false : dr["StatusOpenPrice"].ToString() == "1" ? true : false;
                        itemjualdt.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                        itemjualdt.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                        itemjualdt.StatusPajak = dr["StatusPajak"] is DBNull ? false : dr["StatusPajak"].ToString() == "1" ? true : false;
                        itemjualdt.StsUbahDiskon = dr["statusubahdiskon"] is DBNull ? false : dr["statusubahdiskon"].ToString() == "1" ? true : false;
                        itemjual.Add(itemjualdt);

                        // Each further row adds one more line item, and its repeated header
                        // columns are ignored. The body repeats the mapping above field by field,
                        // so a new or changed column must be edited in both places.
                        while (dr.Read())
                        {
                            itemjualdt = new PenjualanDT();
                            itemjualdt.Kode = dr["KodeBarang"] is DBNull ? string.Empty : dr["KodeBarang"].ToString();
                            itemjualdt.NamaBarang = dr["NamaBarang"] is DBNull ? string.Empty : dr["NamaBarang"].ToString();
                            itemjualdt.Satuan = dr["Satuan"] is DBNull ? string.Empty : dr["Satuan"].ToString();
                            itemjualdt.Jumlah = dr["Jumlah"] is DBNull ? string.Empty : dr["Jumlah"].ToString();
                            itemjualdt.HargaJual = dr["HargaJual"] is DBNull ? string.Empty : dr["HargaJual"].ToString();
                            itemjualdt.DiskonPersen = dr["DiskonPersen"] is DBNull ? string.Empty : dr["DiskonPersen"].ToString();
                            itemjualdt.DiskonRp = dr["diskontotal"] is DBNull ? string.Empty : dr["diskontotal"].ToString();
                            itemjualdt.JumlahHarga = dr["JumlahHarga"] is DBNull ? string.Empty : dr["JumlahHarga"].ToString();
                            itemjualdt.Berat = dr["Berat"] is DBNull ? string.Empty : dr["Berat"].ToString();
                            itemjualdt.IDSatuan = dr["IDSatuan"] is DBNull ? string.Empty : dr["IDSatuan"].ToString();
                            itemjualdt.IDJenisPelanggan = dr["IDJenisPelanggan"] is DBNull ? string.Empty : dr["IDJenisPelanggan"].ToString();
                            itemjualdt.KodePegawai = dr["KodePegawai"] is DBNull ? string.Empty : dr["KodePegawai"].ToString();
                            itemjualdt.StatusStokMinus = dr["StatusStokMinus"] is DBNull ? false : dr["StatusStokMinus"].ToString() == "1" ? true : false;
                            itemjualdt.StatusOpenPrice = dr["StatusOpenPrice"] is DBNull ? false : dr["StatusOpenPrice"].ToString() == "1" ? true : false;
                            itemjualdt.PajakRp = dr["PajakRp"] is DBNull ? string.Empty : dr["PajakRp"].ToString();
                            itemjualdt.PajakPersen = dr["PajakPersen"] is DBNull ? string.Empty : dr["PajakPersen"].ToString();
                            itemjualdt.StatusPajak = dr["StatusPajak"] is DBNull ? false : dr["StatusPajak"].ToString() == "1" ? true : false;
                            itemjualdt.StsUbahDiskon = dr["statusubahdiskon"] is DBNull ? false : dr["statusubahdiskon"].ToString() == "1" ? true : false;
                            itemjual.Add(itemjualdt);
                        }
                        // The lines are attached only after the reader is exhausted, so `ItemJual`
                        // holds every detail row of the order, in reader order.
                        openjualan.ItemJual = itemjual;

                        daftarpenjualan.Add(openjualan);
                    }
                }

            }
            // The list is returned after the reader and command are disposed; they dispose even if
            // parsing throws.
            return daftarpenjualan;
        }

        /// <summary>
        /// Only `Rows[0]` is read. An empty table, a missing column or a bad cell raises an
        /// exception inside the `try`, and it comes back as its message text. All order lines
        /// travel in the single `ItemJual` cell as one VarChar value, so its layout must match what
        /// the SIMPANORDERPENJUALANTOKO procedure expects.
        /// </summary>
        public string SimpanOrderPenjualan(DataTable Obj)
        {
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "SIMPANORDERPENJUALANTOKO";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    // The parameter names must match the stored procedure's input parameters,
                    // because the command is built as a stored-procedure call.
                    cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    cmd.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    cmd.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    cmd.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                    cmd.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.Rows[0]["KodeSales"];
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    cmd.Parameters.AddWithValue("IDShift", FbDbType.Char).Value = Obj.Rows[0]["IDShift"];
                    cmd.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    // The cell is converted to `DateTime` and then sent as text in year/month/day
                    // 24-hour form. A DBNull or unparseable cell makes `Convert.ToDateTime` throw,
                    // which ends in the catch below. In a .NET custom format, "/" is replaced by
                    // the current culture's date separator.
                    cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    // The `TglKirim` column fills the procedure's JatuhTempo parameter.
                    cmd.Parameters.AddWithValue("JatuhTempo", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKirim"]).ToString("yyyy/MM/dd HH:mm:ss");
                    // Numeric cells are passed through as whatever type the `DataTable` holds, and
                    // the provider converts them when the command runs.
                    cmd.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    cmd.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    cmd.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    cmd.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    cmd.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    cmd.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    cmd.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    cmd.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Rows[0]["Tunai"];
                    cmd.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Rows[0]["Kredit"];
                    // NilaiDeposit is sent only when saving; the update procedure below takes no
                    // such parameter.
                    cmd.Parameters.AddWithValue("NilaiDeposit", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiDeposit"];
                    cmd.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusBiaya"];
                    cmd.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPPn"];
                    cmd.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusHitungPPn"];
                    cmd.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusOrder"];
                    cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    cmd.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.Rows[0]["ItemJual"];

                    // Any database error raised here, including one from inside the procedure, is
                    // turned into its message by the catch below.
                    cmd.ExecuteNonQuery();
                }
                // "Berhasil" is the only success marker. Callers must compare against this exact
                // text, because every failure also returns a plain string.
                return "Berhasil";
            }
            catch (Exception ex)
            {
                // Every exception type is swallowed and reduced to its message. The stack trace
                // and exception type are not passed back.
                return ex.Message;
            }
        }
        /// <summary>
        /// `UbahOrderPenjualan` mirrors `SimpanOrderPenjualan` but calls UBAHORDERPENJUALANTOKO. It
        /// adds the order's Nomor to identify the order and leaves out NilaiDeposit. Like the save,
        /// it reads only `Rows[0]` and returns "Berhasil" or an exception message.
        /// </summary>
        public string UbahOrderPenjualan(DataTable Obj)
        {
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "UBAHORDERPENJUALANTOKO";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    // Nomor must be present in the first row; a missing column throws and is
                    // returned as the error text.
                    cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    cmd.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = Obj.Rows[0]["KodeCabang"];
                    cmd.Parameters.AddWithValue("KodeGudang", FbDbType.Char).Value = Obj.Rows[0]["KodeGudang"];
                    cmd.Parameters.AddWithValue("KodeKas", FbDbType.Char).Value = Obj.Rows[0]["KodeKas"];
                    cmd.Parameters.AddWithValue("KodePelanggan", FbDbType.Char).Value = Obj.Rows[0]["KodePelanggan"];
                    cmd.Parameters.AddWithValue("KodeSales", FbDbType.Char).Value = Obj.Rows[0]["KodeSales"];
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.Char).Value = Obj.Rows[0]["KodeUser"];
                    cmd.Parameters.AddWithValue("IDShift", FbDbType.Char).Value = Obj.Rows[0]["IDShift"];
                    cmd.Parameters.AddWithValue("NoBukti", FbDbType.VarChar).Value = Obj.Rows[0]["NoBukti"];
                    // Dates go through the same convert-then-format step as in the save, so the
                    // same DBNull and culture rules apply.
                    cmd.Parameters.AddWithValue("Tanggal", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["Tanggal"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("JatuhTempo", FbDbType.TimeStamp).Value = Convert.ToDateTime(Obj.Rows[0]["TglKirim"]).ToString("yyyy/MM/dd HH:mm:ss");
                    cmd.Parameters.AddWithValue("SubTotal", FbDbType.Numeric).Value = Obj.Rows[0]["SubTotal"];
                    cmd.Parameters.AddWithValue("PotonganRp", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganRp"];
                    cmd.Parameters.AddWithValue("PotonganPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PotonganPersen"];
                    cmd.Parameters.AddWithValue("PPnRp", FbDbType.Numeric).Value = Obj.Rows[0]["PPnRp"];
                    cmd.Parameters.AddWithValue("PPnPersen", FbDbType.Numeric).Value = Obj.Rows[0]["PPnPersen"];
                    cmd.Parameters.AddWithValue("BiayaLain", FbDbType.Numeric).Value = Obj.Rows[0]["BiayaLain"];
                    cmd.Parameters.AddWithValue("TotalHarga", FbDbType.Numeric).Value = Obj.Rows[0]["TotalHarga"];
                    cmd.Parameters.AddWithValue("Tunai", FbDbType.Numeric).Value = Obj.Rows[0]["Tunai"];
                    cmd.Parameters.AddWithValue("Kredit", FbDbType.Numeric).Value = Obj.Rows[0]["Kredit"];
                    cmd.Parameters.AddWithValue("StatusBiaya", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusBiaya"];
                    cmd.Parameters.AddWithValue("StatusPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusPPn"];
                    cmd.Parameters.AddWithValue("StatusHitungPPn", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusHitungPPn"];
                    cmd.Parameters.AddWithValue("StatusOrder", FbDbType.SmallInt).Value = Obj.Rows[0]["StatusOrder"];
                    cmd.Parameters.AddWithValue("Keterangan", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];
                    // `ItemJual` again carries all order lines as one text value for the procedure
                    // to unpack.
                    cmd.Parameters.AddWithValue("ItemJual", FbDbType.VarChar).Value = Obj.Rows[0]["ItemJual"];

                    // Success here only means the procedure raised no error. This method does not
                    // check how many rows were changed.
                    cmd.ExecuteNonQuery();
                }
                return "Berhasil";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletion needs only Nomor and keteranganhapus from the first row of the table. The user
        /// code comes from the `kodeuser` argument instead of the table. Results follow the same
        /// convention: "Berhasil" or the exception message.
        /// </summary>
        public string HapusOrderPenjualan(DataTable Obj, string kodeuser)
        {
            try
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "HAPUSORDERPENJUALAN";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = Conn;
                    cmd.Parameters.AddWithValue("Nomor", FbDbType.Char).Value = Obj.Rows[0]["Nomor"];
                    // `kodeuser` is passed as given; this method applies no null check before
                    // sending it to HAPUSORDERPENJUALAN.
                    cmd.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = kodeuser;
                    // The keteranganhapus column must exist in the table, otherwise the lookup
                    // throws and the error text is returned.
                    cmd.Parameters.AddWithValue("keteranganhapus", FbDbType.VarChar).Value = Obj.Rows[0]["keteranganhapus"];
                    cmd.ExecuteNonQuery();
                }
                // The same literal marker as the save and update methods, so one caller check
                // covers all three operations.
                return "Berhasil";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

    }
}

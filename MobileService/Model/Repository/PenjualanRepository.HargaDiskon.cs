/*
 * Resolves selling prices and discounts for sale lines from Firebird tables, and looks up items by
 * serial number. GetKodeOrBarcodeRetur is the main path. It finds an active item by code or
 * barcode and picks a price query through SQLHargaJual according to the item's statushargajual. It
 * binds that query's parameters with AddParameterHargaJual and fills a PenjualanDT, calling
 * GetDiskonBarang with the mode from GetStatusDiskonJual for the discount fields. The static
 * helpers run on the shared Conn connection, while the two serial lookups take one from
 * DBConnection and report their outcome through a Pesan status and text instead of throwing.
 */
using Dapper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class PenjualanRepository : IPenjualanRepository
    {
        #region Method Static
        /// <summary>
        /// Looks up the quantity-tier price of an item, which is the row whose range contains the
        /// quantity. The upper bound is widened by 0.9999 so fractional quantities between whole
        /// tiers still match: with a tier of 1 to 10, a quantity of 10.5 is compared against
        /// 10.9999 and falls inside.
        /// </summary>
        private static double GetHargaJualJumlahJual(string kodeBarang, double jumlah)
        {
            using (FbCommand cmd = Conn.CreateCommand())
            {
                cmd.CommandText = @"
                select *
                from detailhgjumlahjual dhjj
                where dhjj.kodebarang = @p_kode
                    and @p_jumlah between dhjj.nilaiawal and dhjj.nilaiakhir + 0.9999
                ";
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char) { Value = kodeBarang });
                cmd.Parameters.Add(new FbParameter("@p_jumlah", FbDbType.Numeric) { Value = jumlah });
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    // Only the first matching row is read; the query has no ORDER BY, so if tiers
                    // overlap, the row that wins depends on the order the database returns.
                    return ReadHargaJual(rdr);
                }
            }
        }
        /// <summary>
        /// Same tier lookup as GetHargaJualJumlahJual, further restricted by idsatuan, so an item
        /// can carry different quantity tiers for each unit.
        /// </summary>
        private static double GetHargaJualJumlahJualMultiSatuan(string kodeBarang, double jumlah, int idSatuan)
        {
            using (FbCommand cmd = Conn.CreateCommand())
            {
                cmd.CommandText = @"
                select *
                from detailhgjumlahjualsatuan dhjjms
                where dhjjms.kodebarang = @p_kode
                    and @p_jumlah between dhjjms.nilaiawal and dhjjms.nilaiakhir + 0.9999
                    and dhjjms.idsatuan = @p_idsatuan
                ";
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.Char) { Value = kodeBarang });
                cmd.Parameters.Add(new FbParameter("@p_jumlah", FbDbType.Numeric) { Value = jumlah });
                cmd.Parameters.Add(new FbParameter("@p_idsatuan", FbDbType.Integer) { Value = idSatuan });
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    return ReadHargaJual(rdr);
                }
            }
        }
        /// <summary>
        /// Shared by both tier lookups: reads the Hargajual column of the first row only, and
        /// returns 0 both when no tier matched and when the price is a database null.
        /// </summary>
        private static double ReadHargaJual(FbDataReader rdr)
        {
            if (rdr.Read())
            {
                return (rdr["Hargajual"] is DBNull) ? 0 : double.Parse(rdr["Hargajual"].ToString());
            }
            return 0;
        }
        /// <summary>
        /// Returns only the discount percentage for an item, taken from the customer-type table or
        /// the quantity-range table as chosen by baseStatus; any other baseStatus leaves the query
        /// text empty. Unlike GetDiskonBarang, the customer type is bound as an integer here.
        /// </summary>
        private static double GetDiskonbarangPersenPenjualanOptimized(string KodeBarang, string baseStatus, int IdJenisPelanggan, string Jumlah)
        {
            var sqlQuery = "";
            if (baseStatus == "DiskonPelanggan")
            {
                sqlQuery = @"select ddp.diskon as Diskon from detaildiskonpelanggan ddp where ddp.kodebarang = @p_kode and ddp.idjenispelanggan = @p_idjenispelanggan ";
            }
            else if (baseStatus == "DiskonJumlahJual")
            {
                sqlQuery = @"select ddj.diskon as Diskon from detaildiskonjumlah ddj where ddj.kodebarang = @p_kode and ddj.nilaiAwal <= @p_jumlah and ddj.nilaiAkhir >= @p_jumlah ";
            }

            using (FbCommand cmd = Conn.CreateCommand())
            {
                cmd.CommandText = sqlQuery;
                // The parameters must match the query picked above: @p_kode appears in both
                // variants, and the second parameter depends on baseStatus.
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.VarChar) { Value = KodeBarang ?? string.Empty });
                if (baseStatus == "DiskonPelanggan")
                    cmd.Parameters.Add(new FbParameter("@p_idjenispelanggan", FbDbType.Integer) { Value = IdJenisPelanggan });
                else if (baseStatus == "DiskonJumlahJual")
                    cmd.Parameters.Add(new FbParameter("@p_jumlah", FbDbType.VarChar) { Value = Jumlah ?? string.Empty });
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // Only the first matching discount row counts, and a null discount becomes
                        // 0.
                        return (rdr["Diskon"] is DBNull) ? 0 : double.Parse(rdr["Diskon"].ToString());
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds at most one sale line for a code or barcode. The list stays empty in any of these
        /// cases: the item is not found or has no unit; its statushargajual is 0 or outside 1 to 5;
        /// or no price row exists in either the chosen table or the per-unit fallback.
        /// </summary>
        public IList<PenjualanDT> GetKodeOrBarcodeRetur(string Kode, string _IDSatuan, string IDJenisPelanggan, string defaultPenjualanDefaultJumlahJual)
        {
            var result = new List<PenjualanDT>();
            var barangQuery = string.Empty;
            // The first 1 with order by nama means a barcode matching several active items
            // resolves to the one whose name sorts first. The item code is compared as varchar
            // text, and barcodes are compared with both sides upper-cased.
            barangQuery = "select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and(cast(b.kode as varchar(100)) = @p_kode or UPPER(db.Barcode) = UPPER(@p_kode)) order by B.nama";

            var kodebarang = string.Empty;
            var IDSatuan = 0;
            var StatusHargaJual = 0;
            var StatusDiskonJual = 0;
            // The default sale quantity feeds the quantity-tier price queries; an unparsable value
            // leaves jumlah at 0, because TryParse sets its output to 0 on failure.
            double.TryParse(defaultPenjualanDefaultJumlahJual, out double jumlah);

            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = Conn;
                cmd.CommandText = barangQuery;
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.VarChar) { Value = Kode ?? string.Empty });
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        kodebarang = (rdr["Kode"] is DBNull) ? string.Empty : rdr["Kode"].ToString();
                        // An _IDSatuan of "0" means the unit stored on the barcode row is used;
                        // any other value must parse as an integer or int.Parse throws. For
                        // example, _IDSatuan "3" forces unit 3 even when the barcode row names
                        // another unit.
                        IDSatuan = (_IDSatuan == "0") ? (rdr["idsatuan"] is DBNull) ? 0 : int.Parse(rdr["idsatuan"].ToString()) : int.Parse(_IDSatuan);
                        StatusHargaJual = (rdr["statushargajual"] is DBNull) ? 0 : int.Parse(rdr["statushargajual"].ToString());
                        StatusDiskonJual = (rdr["StatusDiskonJual"] is DBNull) ? 0 : int.Parse(rdr["StatusDiskonJual"].ToString());
                    }
                }
            }
            // A price is looked up only when the item was found, a unit is known and a pricing
            // mode is set; statushargajual 0 skips this block and yields an empty list.
            if (kodebarang != string.Empty && IDSatuan != 0 && StatusHargaJual != 0)
            {
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.Connection = Conn;
                    // statushargajual picks the price table: 1 per unit, 2 per customer type, 3
                    // per customer type and unit, 4 by quantity tier, 5 by quantity tier and unit.
                    // Only modes 4 and 5 pass the quantity; the others pass 0.
                    if (StatusHargaJual == 1)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJenisSatuan", kodebarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (StatusHargaJual == 2)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanPelanggan", kodebarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (StatusHargaJual == 3)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanPelangganMultiSatuan", kodebarang, IDSatuan, 0, IDJenisPelanggan);
                    else if (StatusHargaJual == 4)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlah", kodebarang, IDSatuan, jumlah, IDJenisPelanggan);
                    else if (StatusHargaJual == 5)
                        cmd.CommandText = SQLHargaJual("HargaJualBerdasarkanJumlahMultiSatuan", kodebarang, IDSatuan, jumlah, IDJenisPelanggan);
                    else
                        return result;
                    // Must come after CommandText is set, because AddParameterHargaJual decides
                    // which parameters to add by searching the query text.
                    AddParameterHargaJual(cmd, kodebarang, IDSatuan, jumlah, IDJenisPelanggan);

                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            var dTrans = new PenjualanDT();
                            dTrans.Kode = (rdr["Kode"] is DBNull) ? string.Empty : rdr["Kode"].ToString();
                            dTrans.NamaBarang = (rdr["Nama"] is DBNull) ? string.Empty : rdr["Nama"].ToString();
                            dTrans.Jumlah = defaultPenjualanDefaultJumlahJual;
                            dTrans.Satuan = (rdr["Satuan"] is DBNull) ? string.Empty : rdr["Satuan"].ToString();
                            dTrans.HargaJual = (rdr["HargaJual"] is DBNull) ? string.Empty : rdr["HargaJual"].ToString();
                            // A non-null diskonpersen column only decides whether a discount is
                            // looked up. The stored value comes from GetDiskonBarang, which reads
                            // the customer-type or quantity discount table as selected by
                            // StatusDiskonJual, not from the item's own diskonpersen that the
                            // price query returned.
                            dTrans.DiskonPersen = (rdr["DiskonPersen"] is DBNull) ? "0" : GetDiskonBarang(dTrans.Kode, IDJenisPelanggan, dTrans.Jumlah, double.Parse(dTrans.HargaJual == string.Empty ? "0" : dTrans.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonPersen").ToString();
                            dTrans.DiskonRp = (rdr["DiskonRp"] is DBNull) ? "0" : GetDiskonBarang(dTrans.Kode, IDJenisPelanggan, dTrans.Jumlah, double.Parse(dTrans.HargaJual == string.Empty ? "0" : dTrans.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonRp").ToString();
                            // The line total is the unit price minus the rupiah discount, with no
                            // multiplication by quantity, and a default quantity of "0" forces it
                            // to "0". For example, HargaJual 20000 with DiskonRp 2000 gives 18000.
                            dTrans.JumlahHarga = (rdr["JumlahHarga"] is DBNull) ? string.Empty : (defaultPenjualanDefaultJumlahJual == "0") ? "0" : (double.Parse(dTrans.HargaJual) - double.Parse(dTrans.DiskonRp)).ToString();
                            dTrans.Berat = (rdr["Berat"] is DBNull) ? string.Empty : rdr["Berat"].ToString();
                            dTrans.IDSatuan = (rdr["IDSatuan"] is DBNull) ? string.Empty : rdr["IDSatuan"].ToString();
                            dTrans.IDJenisPelanggan = (rdr["IDJenisPelanggan"] is DBNull) ? string.Empty : rdr["IDJenisPelanggan"].ToString();
                            dTrans.KodePegawai = (rdr["KodePegawai"] is DBNull) ? string.Empty : rdr["KodePegawai"].ToString();
                            // A null flag reads as false (0 == 1); otherwise only the exact text
                            // "1" counts as true.
                            dTrans.StatusStokMinus = (rdr["StatusStokMinus"] is DBNull) ? 0 == 1 : (rdr["StatusStokMinus"].ToString() == "1") ? true : false;
                            dTrans.StatusOpenPrice = (rdr["StatusOpenPrice"] is DBNull) ? 0 == 1 : (rdr["StatusOpenPrice"].ToString() == "1") ? true : false;
                            dTrans.StsUbahDiskon = (rdr["statusubahdiskon"] is DBNull) ? false : (rdr["statusubahdiskon"].ToString() == "1") ? true : false;
                            dTrans.PajakPersen = (rdr["PajakPersen"] is DBNull) ? "0" : rdr["PajakPersen"].ToString();
                            dTrans.StatusPajak = (rdr["StatusPajak"] is DBNull) ? 0 == 1 : (rdr["StatusPajak"].ToString() == "1") ? true : false;
                            result.Add(dTrans);
                        }
                        else
                        {
                            // Runs when the chosen price table has no row: it retries with the
                            // plain per-unit price, passing quantity 0 because that query has no
                            // quantity condition. The line is filled with the same mapping as
                            // above.
                            using (FbCommand cmd2 = new FbCommand())
                            {
                                cmd2.Connection = Conn;
                                cmd2.CommandText = SQLHargaJual("HargaJualBerdasarkanJenisSatuan", kodebarang, IDSatuan, 0, IDJenisPelanggan);
                                AddParameterHargaJual(cmd2, kodebarang, IDSatuan, 0, IDJenisPelanggan);
                                using (FbDataReader rdr2 = cmd2.ExecuteReader())
                                {
                                    if (rdr2.Read())
                                    {
                                        var dTrans = new PenjualanDT();
                                        dTrans.Kode = (rdr2["Kode"] is DBNull) ? string.Empty : rdr2["Kode"].ToString();
                                        dTrans.NamaBarang = (rdr2["Nama"] is DBNull) ? string.Empty : rdr2["Nama"].ToString();
                                        dTrans.Jumlah = defaultPenjualanDefaultJumlahJual;
                                        dTrans.Satuan = (rdr2["Satuan"] is DBNull) ? string.Empty : rdr2["Satuan"].ToString();
                                        dTrans.HargaJual = (rdr2["HargaJual"] is DBNull) ? string.Empty : rdr2["HargaJual"].ToString();
                                        dTrans.DiskonPersen = (rdr2["DiskonPersen"] is DBNull) ? "0" : GetDiskonBarang(dTrans.Kode, IDJenisPelanggan, dTrans.Jumlah, double.Parse(dTrans.HargaJual == string.Empty ? "0" : dTrans.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonPersen").ToString();
                                        dTrans.DiskonRp = (rdr2["DiskonRp"] is DBNull) ? "0" : GetDiskonBarang(dTrans.Kode, IDJenisPelanggan, dTrans.Jumlah, double.Parse(dTrans.HargaJual == string.Empty ? "0" : dTrans.HargaJual), GetStatusDiskonJual(StatusDiskonJual), "DiskonRp").ToString();
                                        dTrans.JumlahHarga = (rdr2["JumlahHarga"] is DBNull) ? string.Empty : (defaultPenjualanDefaultJumlahJual == "0") ? "0" : (double.Parse(dTrans.HargaJual) - double.Parse(dTrans.DiskonRp)).ToString();
                                        dTrans.Berat = (rdr2["Berat"] is DBNull) ? string.Empty : rdr2["Berat"].ToString();
                                        dTrans.IDSatuan = (rdr2["IDSatuan"] is DBNull) ? string.Empty : rdr2["IDSatuan"].ToString();
                                        dTrans.IDJenisPelanggan = (rdr2["IDJenisPelanggan"] is DBNull) ? string.Empty : rdr2["IDJenisPelanggan"].ToString();
                                        dTrans.KodePegawai = (rdr2["KodePegawai"] is DBNull) ? string.Empty : rdr2["KodePegawai"].ToString();
                                        dTrans.StatusStokMinus = (rdr2["StatusStokMinus"] is DBNull) ? 0 == 1 : (rdr2["StatusStokMinus"].ToString() == "1") ? true : false;
                                        dTrans.StatusOpenPrice = (rdr2["StatusOpenPrice"] is DBNull) ? 0 == 1 : (rdr2["StatusOpenPrice"].ToString() == "1") ? true : false;
                                        dTrans.StsUbahDiskon = (rdr2["statusubahdiskon"] is DBNull) ? false : (rdr2["statusubahdiskon"].ToString() == "1") ? true : false;
                                        dTrans.PajakPersen = (rdr2["PajakPersen"] is DBNull) ? "0" : rdr2["PajakPersen"].ToString();
                                        dTrans.StatusPajak = (rdr2["StatusPajak"] is DBNull) ? 0 == 1 : (rdr2["StatusPajak"].ToString() == "1") ? true : false;
                                        result.Add(dTrans);
                                    }
                                }
                            }
                        }

                    }
                }
            }

            return result;
        }
        private static void AddParameterHargaJual(FbCommand cmd, string KodeBarang, int IDSatuan, double Jumlah, string IDJenisPelanggan)
        {
            cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.VarChar) { Value = KodeBarang ?? string.Empty });
            if (cmd.CommandText.Contains("@p_idsatuan"))
                cmd.Parameters.Add(new FbParameter("@p_idsatuan", FbDbType.Integer) { Value = IDSatuan });
            if (cmd.CommandText.Contains("@p_jumlah"))
                cmd.Parameters.Add(new FbParameter("@p_jumlah", FbDbType.Numeric) { Value = Jumlah });
            if (cmd.CommandText.Contains("@p_idjenispelanggan"))
                cmd.Parameters.Add(new FbParameter("@p_idjenispelanggan", FbDbType.VarChar) { Value = IDJenisPelanggan ?? string.Empty });
        }
        /// <summary>
        /// Returns the SQL text for a price or discount mode. The value arguments are not placed
        /// into the text; they are bound afterwards by AddParameterHargaJual. Every variant selects
        /// the same column names, so callers read any of them with one mapping, and first 1 limits
        /// each to at most one row.
        /// </summary>
        private static string SQLHargaJual(string baseTipeHargaJual, string KodeBarang, int IDSatuan, double Jumlah, string IDJenisPelanggan)
        {
            if (baseTipeHargaJual == "HargaJualBerdasarkanJenisSatuan")
            {
                // Per-unit price. diskonrp is the price times the item's diskonpersen over 100,
                // and JumlahHarga is the price minus that amount: 50000 at 10 percent gives
                // diskonrp 5000 and JumlahHarga 45000.
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon, dhs.hargajual, B.diskonpersen as diskonpersen, ((dhs.hargajual * b.diskonpersen) / 100) as diskonrp, (dhs.hargajual - ((dhs.hargajual * b.diskonpersen) / 100)) as JumlahHarga, b.berat, dhs.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detailhargasatuan dhs inner join barang b on(b.kode = dhs.kodebarang) inner join satuanbarang sb on(sb.id = dhs.idsatuan) where dhs.kodebarang = @p_kode and dhs.idsatuan = @p_idsatuan and b.statusjual = 1 ";
                return strQuery;
            }
            else if (baseTipeHargaJual == "HargaJualBerdasarkanPelanggan")
            {
                // Per-customer-type price. The unit comes from the item's own idsatuan, so this
                // query contains no @p_idsatuan and the requested unit is not bound.
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon, dhp.hargajual, b.diskonpersen as diskonpersen, ((dhp.hargajual * b.diskonpersen) / 100) as diskonrp, (dhp.hargajual - ((dhp.hargajual * b.diskonpersen) / 100)) as JumlahHarga, b.berat, b.idsatuan, dhp.idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detailhargapelanggan dhp inner join barang b on(b.kode = dhp.kodebarang) inner join satuanbarang sb on(sb.id = b.idsatuan) where dhp.kodebarang = @p_kode and b.statusjual = 1 and dhp.idjenispelanggan = @p_idjenispelanggan ";
                return strQuery;
            }
            else if (baseTipeHargaJual == "HargaJualBerdasarkanPelangganMultiSatuan")
            {
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon, dhpms.hargajual, b.diskonpersen as diskonpersen, ((dhpms.hargajual * b.diskonpersen) / 100) as diskonrp, (dhpms.hargajual - ((dhpms.hargajual * b.diskonpersen) / 100)) as JumlahHarga, b.berat, dhpms.idsatuan, dhpms.idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detailhargapelangganmultisatuan dhpms inner join barang b on(b.kode = dhpms.kodebarang) inner join satuanbarang sb on(sb.id = dhpms.idsatuan) where dhpms.kodebarang = @p_kode and dhpms.idsatuan = @p_idsatuan and b.statusjual = 1 and dhpms.idjenispelanggan = @p_idjenispelanggan ";
                return strQuery;
            }
            else if (baseTipeHargaJual == "HargaJualBerdasarkanJumlah")
            {
                // Quantity-tier price with the upper bound widened by 0.999, so a quantity of 5.5
                // matches a tier of 1 to 5 because 5.5 lies below 5.999.
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon, dhgj.hargajual, b.diskonpersen as diskonpersen, ((dhgj.hargajual * b.diskonpersen) / 100) as diskonrp, (dhgj.hargajual - ((dhgj.hargajual * b.diskonpersen) / 100)) as JumlahHarga, b.berat, b.idsatuan, 0 as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detailhgjumlahjual dhgj inner join barang b on(b.kode = dhgj.kodebarang) inner join satuanbarang sb on(sb.id = b.idsatuan) where dhgj.kodebarang = @p_kode and @p_jumlah between dhgj.nilaiawal and dhgj.nilaiAkhir + 0.999 and b.statusjual = 1";
                return strQuery;
            }
            else if (baseTipeHargaJual == "HargaJualBerdasarkanJumlahMultiSatuan")
            {
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon, dhgjs.hargajual, b.diskonpersen as diskonpersen, ((dhgjs.hargajual * b.diskonpersen) / 100) as diskonrp, (dhgjs.hargajual - ((dhgjs.hargajual * b.diskonpersen) / 100)) as JumlahHarga, b.berat, dhgjs.idsatuan, 0 as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detailhgjumlahjualsatuan dhgjs inner join barang b on(b.kode = dhgjs.kodebarang) inner join satuanbarang sb on(sb.id = dhgjs.idsatuan) where dhgjs.kodebarang = @p_kode and dhgjs.idsatuan = @p_idsatuan and @p_jumlah between dhgjs.nilaiawal and dhgjs.nilaiAkhir + 0.999 and b.statusjual = 1";
                return strQuery;
            }
            else if (baseTipeHargaJual == "DiskonPelanggan")
            {
                // Customer-type discount variant: the percentage comes from detaildiskonpelanggan
                // and the price from detailsatuan for the requested unit, so it binds code, unit
                // and customer type.
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon, ds.hargajual, ddp.diskon as diskonpersen, ((ds.hargajual * ddp.diskon) / 100) as diskonrp, (ds.hargajual - ((ds.hargajual * ddp.diskon) / 100)) as JumlahHarga, b.berat, ds.idsatuan, ddp.idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detaildiskonpelanggan ddp inner join barang b on(b.kode = ddp.kodebarang) inner join detailsatuan ds on(ds.kodebarang = ddp.kodebarang and ds.idsatuan = @p_idsatuan) inner join satuanbarang sb on(sb.id = @p_idsatuan) where ddp.kodebarang = @p_kode and ddp.idjenispelanggan = @p_idjenispelanggan and b.statusjual = 1 ";
                return strQuery;
            }
            else if (baseTipeHargaJual == "DiskonJumlah")
            {
                // Quantity discount variant. Both range ends are inclusive with no fractional
                // widening, so with a range of 1 to 5 a quantity of 5.5 does not match.
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon, ds.hargajual, ddj.diskon as diskonpersen, ((ds.hargajual * ddj.diskon) / 100) as diskonrp, (ds.hargajual - ((ds.hargajual * ddj.diskon) / 100)) as JumlahHarga, b.berat, ds.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detaildiskonjumlah ddj inner join barang b on(b.kode = ddj.kodebarang) inner join detailsatuan ds on(ds.kodebarang = ddj.kodebarang and ds.idsatuan = @p_idsatuan) inner join satuanbarang sb on(sb.id = @p_idsatuan) where ddj.kodebarang = @p_kode and ddj.nilaiAwal <= @p_jumlah and ddj.nilaiAkhir >= @p_jumlah and b.statusjual = 1 ";
                return strQuery;
            }
            else
            {
                // Any other mode name falls back to the plain per-unit price from detailsatuan.
                string strQuery = "Select first 1 b.kode, b.nama, 0 as jumlah, sb.nama as Satuan, b.StatusStokMinus, b.StatusOpenPrice, b.statusubahdiskon,ds.hargajual, B.diskonpersen as diskonpersen, ((ds.hargajual * b.diskonpersen) / 100) as diskonrp, (ds.hargajual - ((ds.hargajual * b.diskonpersen) / 100)) as JumlahHarga, b.berat, ds.idsatuan, '' as idjenispelanggan, '' as kodepegawai, b.komisipegawaipersen, b.komisipegawairp, b.komisisalespersen, b.komisisalesrp, b.statusPajak, b.pajakpersen from detailsatuan ds inner join barang b on(b.kode = ds.kodebarang) inner join satuanbarang sb on(sb.id = ds.idsatuan) where ds.kodebarang = @p_kode and ds.idsatuan = @p_idsatuan and b.statusjual = 1 ";
                return strQuery;
            }
        }
        /// <summary>
        /// Returns either the discount percentage or the rupiah discount for one unit price, as
        /// chosen by enumxValues; any other enumxValues, or no matching row, gives 0. baseStatus
        /// selects the customer-type or quantity table, and GetKodeOrBarcodeRetur only passes the
        /// two names GetStatusDiskonJual returns.
        /// </summary>
        public static double GetDiskonBarang(string KodeBarang, string IdJenisPelanggan, string Jumlah, double HargaJual, string baseStatus, string enumxValues)
        {
            double result = 0;
            string stQuery = string.Empty;
            if (baseStatus == "DiskonPelanggan")
            {
                stQuery = @"select ddp.diskon as Diskon from detaildiskonpelanggan ddp where ddp.kodebarang = @p_kode and ddp.idjenispelanggan = @p_idjenispelanggan ";
            }
            else if (baseStatus == "DiskonJumlahJual")
            {
                stQuery = @"select ddj.diskon as Diskon from detaildiskonjumlah ddj where ddj.kodebarang = @p_kode and ddj.nilaiAwal <= @p_jumlah and ddj.nilaiAkhir >= @p_jumlah ";
            }
            using (FbCommand cmd = new FbCommand())
            {
                cmd.Connection = Conn;
                cmd.CommandText = stQuery;
                cmd.Parameters.Add(new FbParameter("@p_kode", FbDbType.VarChar) { Value = KodeBarang ?? string.Empty });
                // The quantity is bound as text and compared against the numeric range columns
                // inside the database.
                if (baseStatus == "DiskonPelanggan")
                    cmd.Parameters.Add(new FbParameter("@p_idjenispelanggan", FbDbType.VarChar) { Value = IdJenisPelanggan ?? string.Empty });
                else if (baseStatus == "DiskonJumlahJual")
                    cmd.Parameters.Add(new FbParameter("@p_jumlah", FbDbType.VarChar) { Value = Jumlah ?? string.Empty });
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // The rupiah expression HargaJual - (HargaJual - x) reduces to x, the
                        // value HitungHelper.DiskonRupiahFull returns for the percentage and
                        // price, up to floating-point rounding; a stored discount of 0
                        // short-circuits to 0.
                        if (enumxValues == "DiskonRp")
                            result = (rdr["Diskon"] is DBNull) ? 0 : double.Parse(rdr["Diskon"].ToString()) == 0 ? 0 : HargaJual - (HargaJual - HitungHelper.DiskonRupiahFull(double.Parse(rdr["Diskon"].ToString()), HargaJual));
                        else if (enumxValues == "DiskonPersen")
                            result = (rdr["Diskon"] is DBNull) ? 0 : double.Parse(rdr["Diskon"].ToString());
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Maps the item's StatusDiskonJual to a discount table name. 2 picks the quantity table,
        /// while 1 and every other value pick the customer-type table, so callers never receive an
        /// unmapped name.
        /// </summary>
        public static string GetStatusDiskonJual(int StatusDiskonJual)
        {
            if (StatusDiskonJual == 1)
                return "DiskonPelanggan";
            else if (StatusDiskonJual == 2)
                return "DiskonJumlahJual";
            else
                return "DiskonPelanggan";
        }
        #endregion
        /// <summary>
        /// Finds which item a serial belongs to within one warehouse. The stored serial is trimmed
        /// before comparing, and ORDER BY ID DESC makes the newest record win when a serial appears
        /// more than once. An unknown serial still reports "Berhasil" with an empty Keterangan;
        /// only an exception reports "error" with its message.
        /// </summary>
        public Pesan GetPencarianSerialBarang(string Serial, string KodeGudang)
        {
            var vPesan = new Pesan();
            try
            {
                var vKode = 
                    "";

                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Takes its connection from DBConnection rather than the Conn used by the
                    // static helpers.
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    cmd.CommandText = "SELECT DS.KODEBARANG, DS.STATUS FROM DETAILSERIAL DS WHERE TRIM(DS.SERIAL) = @p_serial and ds.kodegudang=@p_kodegudang ORDER BY DS.ID DESC ";
                    cmd.Parameters.Add(new FbParameter("@p_serial", FbDbType.VarChar) { Value = Serial ?? string.Empty });
                    cmd.Parameters.Add(new FbParameter("@p_kodegudang", FbDbType.VarChar) { Value = KodeGudang ?? string.Empty });
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            vKode =  rdr["KODEBARANG"].ToString();
                        }
                    }
                }
                vPesan.Status = "Berhasil";
                vPesan.Keterangan = vKode;
            }
            catch (Exception ex)
            {
                vPesan.Status = "error";
                vPesan.Keterangan = ex.Message;
            }
            return vPesan;
        }
        /// <summary>
        /// Reports the STATUS text of the newest record for an item and serial, with no warehouse
        /// filter. Keterangan becomes "Serial Not Found" when no row matches or STATUS is null,
        /// since DBNull converts to an empty string.
        /// </summary>
        public Pesan GetPosisiSerial(string KodeBarang, string Serial)
        {
            var vPesan = new Pesan();
            try
            {
                var vKode =
                    "";
                using (var cmd = new FbCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    cmd.CommandText = "SELECT DS.KODEBARANG, DS.STATUS FROM DETAILSERIAL DS WHERE DS.KODEBARANG=@p_kodebarang AND TRIM(DS.SERIAL) = @p_serial ORDER BY DS.ID DESC  ";
                    cmd.Parameters.Add(new FbParameter("@p_kodebarang", FbDbType.VarChar) { Value = KodeBarang ?? string.Empty });
                    cmd.Parameters.Add(new FbParameter("@p_serial", FbDbType.VarChar) { Value = Serial ?? string.Empty });
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            vKode =   rdr["STATUS"].ToString() ;
                        }
                    }
                }if (vKode == string.Empty) vKode = "Serial Not Found";
                vPesan.Status = "Berhasil";
                vPesan.Keterangan = vKode;
            }
            catch (Exception ex)
            {
                vPesan.Status = "error";
                vPesan.Keterangan = ex.Message;
            }
            return vPesan;
        }
    }
}

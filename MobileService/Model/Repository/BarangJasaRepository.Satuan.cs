/*
 * Reads and writes item-unit data in a Firebird database: unit ids and names, conversion factors
 * between units, the two purchase-price columns, per-unit selling-price tables, opening balances,
 * stock-opname records, partnership quantity checks and rack ids. Most lookups run one
 * parameterised query on the shared Conn connection and wrap the outcome in a Pesan whose Status
 * is "Berhasil" or "error", with Keterangan holding the value as text or the exception message.
 * Save methods call stored procedures and return the plain string "Berhasil" or the exception
 * message, so callers must compare against that literal. The static helpers GetIDSatuan and
 * GetCekDetailSatuan have no catch, so their exceptions reach the caller; GetCekSatuanBarang
 * relies on GetCekDetailSatuan inside its catch block.
 */
using CymeNo.Helper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using DTSaldoAwalBarang = MobileService.Model.Entity.DTSaldoAwalBarang;
using StokOpname = MobileService.Model.Entity.StokOpname;
using System;
using System.Collections.Generic;
using System.Data;


namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Returns the IDSATUAN of the BARANG row whose KODE matches, as text in Keterangan. An
        /// unknown code and a NULL column both give Status "Berhasil" with an empty Keterangan, so
        /// callers cannot tell these cases apart from the result alone.
        /// </summary>
        public Pesan GetStrIDSatuanAPI(string Kode)
        {
            Pesan Hasil = new Pesan();
            try
            {
                string StrIDSatuan = string.Empty;
                string StrSql = "SELECT IDSATUAN FROM BARANG WHERE KODE = @kode ";
                using (FbCommand com = new FbCommand(StrSql, Conn))
                {
                    // The code is trimmed before matching, so " A01 " finds "A01". A null Kode
                    // throws here, and the catch block turns that into an "error" result.
                    com.Parameters.AddWithValue("@kode", Kode.Trim());
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        if (DR.Read())
                        {
                            // Only the first matching row is read; any further rows with the same
                            // KODE are ignored.
                            StrIDSatuan = DR["IDSATUAN"] is DBNull ? string.Empty : DR["IDSATUAN"].ToString();
                        }
                    }
                }

                // Success is reported even when no row matched, because StrIDSatuan keeps its
                // empty default.
                Hasil.Status = "Berhasil";
                Hasil.Keterangan = StrIDSatuan.ToString();
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        /// <summary>
        /// Static variant that returns the unit id as a number: 0 when the code is unknown or the
        /// column is NULL. There is no catch, so a query failure or a value that double.Parse
        /// rejects throws to the caller. Unlike GetStrIDSatuanAPI, the code is not trimmed before
        /// matching.
        /// </summary>
        public static double GetIDSatuan(string KodeBarang)
        {
            double Hasil = 0;
            string StrSql = "select idsatuan from barang where kode=@kodebarang ";
            using (FbCommand com = new FbCommand(StrSql, Conn))
            {
                com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                using (FbDataReader DR = com.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        // The value is converted through its string form, so parsing follows the
                        // current culture's number format.
                        Hasil = DR["idsatuan"] is DBNull ? 0 : double.Parse(DR["idsatuan"].ToString());
                    }
                }
            }

            return Hasil;
        }
        /// <summary>
        /// Runs three stored procedures for one item in a fixed order: UPDATEHARGABELI, then
        /// UPDATEHARGARATA2, then UPDATEJURNALHPP. If one of them throws, the later ones are
        /// skipped and the exception message is returned. No transaction is opened here, so
        /// procedures that already ran are not undone by this method.
        /// </summary>
        public string SimpanPerbaikanHPP(string KodeBarang)
        {
            string Hasil;
            try
            {
                // Each command comes from the connection returned by the DBConnection singleton
                // rather than from Conn.
                using (var com = DBConnection.GetInstance().GetConnection().CreateCommand())
                {
                    com.CommandText = "UPDATEHARGABELI";
                    com.CommandType = CommandType.StoredProcedure;
                    // AddWithValue receives the enum as the parameter's initial value, and the
                    // Value assignment replaces it at once, so the item code is what the procedure
                    // actually receives.
                    com.Parameters.AddWithValue("kodebarang", FbDbType.Char).Value = KodeBarang;
                    com.ExecuteNonQuery();
                }

                // This step runs only after UPDATEHARGABELI has completed without throwing.
                using (var com = DBConnection.GetInstance().GetConnection().CreateCommand())
                {
                    com.CommandText = "UPDATEHARGARATA2";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.AddWithValue("kodebarang", FbDbType.Char).Value = KodeBarang;
                    com.ExecuteNonQuery();
                }

                // The journal procedure runs last, after both price procedures have finished.
                using (var com = DBConnection.GetInstance().GetConnection().CreateCommand())
                {
                    com.CommandText = "UPDATEJURNALHPP";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.AddWithValue("kodebarang", FbDbType.Char).Value = KodeBarang;
                    com.ExecuteNonQuery();
                }

                // The literal "Berhasil" is the success marker; every other return value is an
                // exception message.
                Hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                Hasil = ex.Message;
            }
            return Hasil;
        }
        /// <summary>
        /// Passes one opening-balance line to the SIMPANSALDOAWALBARANG procedure on Conn. Null
        /// text fields are sent as empty strings, while the numeric fields are sent as they are. It
        /// returns "Berhasil" or the exception message.
        /// </summary>
        public string SimpanSaldoAwalBarang(DTSaldoAwalBarang Obj)
        {
            string Hasil;
            try
            {
                using (var com = Conn.CreateCommand())
                {
                    com.CommandText = "SIMPANSALDOAWALBARANG";
                    com.CommandType = CommandType.StoredProcedure;
                    // The ?? "" defaults keep NULL out of the char parameters: a missing
                    // KodeCabang reaches the procedure as "".
                    com.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = Obj.KodeUser ?? "";
                    com.Parameters.AddWithValue("kode", FbDbType.Char).Value = Obj.Kode ?? "";
                    com.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.KodeCabang ?? "";
                    com.Parameters.AddWithValue("kodegudang", FbDbType.Char).Value = Obj.KodeGudang ?? "";
                    // Both the new quantity (jumlah) and the previous one (jumlahlama) are passed,
                    // so the procedure receives the old value alongside the new one.
                    com.Parameters.AddWithValue("idsatuan", FbDbType.Integer).Value = Obj.IdSatuan;
                    com.Parameters.AddWithValue("jumlah", FbDbType.Numeric).Value = Obj.Jumlah;
                    com.Parameters.AddWithValue("jumlahlama", FbDbType.Numeric).Value = Obj.JumlahLama;
                    com.Parameters.AddWithValue("hargabeli", FbDbType.Numeric).Value = Obj.HargaBeli;
                    com.ExecuteNonQuery();
                }

                // Reaching this line means ExecuteNonQuery returned without throwing; its
                // affected-row count is not checked.
                Hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                Hasil = ex.Message;
            }
            return Hasil;
        }
        /// <summary>
        /// Static copy of SimpanSaldoAwalBarang with identical parameters and results, callable
        /// without a repository instance; changes to one should be mirrored in the other.
        /// </summary>
        public static string SimpanSaldoAwalBarangStatic(DTSaldoAwalBarang Obj)
        {
            string Hasil;
            try
            {
                using (var com = Conn.CreateCommand())
                {
                    com.CommandText = "SIMPANSALDOAWALBARANG";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.AddWithValue("kodeuser", FbDbType.Char).Value = Obj.KodeUser ?? "";
                    com.Parameters.AddWithValue("kode", FbDbType.Char).Value = Obj.Kode ?? "";
                    com.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.KodeCabang ?? "";
                    com.Parameters.AddWithValue("kodegudang", FbDbType.Char).Value = Obj.KodeGudang ?? "";
                    com.Parameters.AddWithValue("idsatuan", FbDbType.Integer).Value = Obj.IdSatuan;
                    com.Parameters.AddWithValue("jumlah", FbDbType.Numeric).Value = Obj.Jumlah;
                    com.Parameters.AddWithValue("jumlahlama", FbDbType.Numeric).Value = Obj.JumlahLama;
                    com.Parameters.AddWithValue("hargabeli", FbDbType.Numeric).Value = Obj.HargaBeli;
                    com.ExecuteNonQuery();
                }

                Hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                Hasil = ex.Message;
            }
            return Hasil;
        }
        /// <summary>
        /// Returns the HARGABELI1 column of the item as text. An unknown item or a NULL column
        /// gives "0" with Status "Berhasil"; query or parse failures give Status "error".
        /// </summary>
        public Pesan GetHargaBeliRataRataAPI(string KodeBarang)
        {
            Pesan Hasil = new Pesan();
            try
            {
                double HargaBeli = 0;
                string StrSql = "select hargabeli1 from barang where kode=@kodebarang ";
                using (FbCommand com = new FbCommand(StrSql, Conn))
                {
                    com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        if (DR.Read())
                        {
                            // Conversion goes through string and double.Parse, so the stored value
                            // must format and parse under the same culture.
                            HargaBeli = DR["hargabeli1"] is DBNull ? 0 : double.Parse(DR["hargabeli1"].ToString());
                        }
                    }
                }

                Hasil.Status = "Berhasil";
                // The value is formatted with the current culture, so 12500.5 becomes "12500.5" or
                // "12500,5" depending on the server's settings.
                Hasil.Keterangan = HargaBeli.ToString();
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        /// <summary>
        /// Same as GetHargaBeliRataRataAPI but reads the HARGABELI2 column; a missing row or a NULL
        /// value gives "0".
        /// </summary>
        public Pesan GetHargaBeliTerakhirAPI(string kodeBarang)
        {
            Pesan Hasil = new Pesan();
            try
            {
                double HargaBeli = 0;
                string StrSql = "select hargabeli2 from barang where kode=@kodebarang ";
                using (FbCommand com = new FbCommand(StrSql, Conn))
                {
                    com.Parameters.AddWithValue("@kodebarang", kodeBarang);
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        if (DR.Read())
                        {
                            // Only the first row for the code is read.
                            HargaBeli = DR["hargabeli2"] is DBNull ? 0 : double.Parse(DR["hargabeli2"].ToString());
                        }
                    }
                }

                Hasil.Status = "Berhasil";
                Hasil.Keterangan = HargaBeli.ToString();
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        /// <summary>
        /// Returns the NILAI conversion factor from DETAILSATUAN for one item and unit. If the pair
        /// is missing or NILAI is NULL, the result is "1", so an unconfigured unit behaves as a
        /// one-to-one unit instead of failing.
        /// </summary>
        public Pesan GetNilaiPerSatuanBarangAPI(string KodeBarang, string IDSatuan)
        {
            Pesan Hasil = new Pesan();
            try
            {
                // The default of 1 rather than 0 keeps later multiplications by this factor from
                // collapsing to zero.
                double Nilai = 1;
                string StrSql = "SELECT NILAI FROM DETAILSATUAN WHERE KODEBARANG=@kodebarang AND IDSATUAN=@idsatuan ";
                using (FbCommand com = new FbCommand(StrSql, Conn))
                {
                    com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                    com.Parameters.AddWithValue("@idsatuan", IDSatuan);
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        if (DR.Read())
                        {
                            // A NULL NILAI on an existing row also falls back to 1.
                            Nilai = DR["NILAI"] is DBNull ? 1 : double.Parse(DR["NILAI"].ToString());
                        }
                    }
                }
                Hasil.Status = "Berhasil";
                Hasil.Keterangan = Nilai.ToString();
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        /// <summary>
        /// Builds a per-unit price table for one item: unit name, conversion factor, two purchase
        /// prices scaled to the unit, the margin against each, the selling price and the unit id.
        /// All columns are added without a type, so they hold objects as given, mostly formatted
        /// strings. The HargaBeli parameter is not read; purchase prices come from
        /// GetHargaBeliRataRata and GetHargaBeliTerakhir.
        /// </summary>
        public DataTable HargaMultiSatuanAPI(string KodeBarang, string HargaBeli)
        {
            DataTable MySource = new DataTable();
            // Column order must match the value order in Rows.Add below, because rows are added by
            // position.
            MySource.Columns.Add("HJSATUAN");
            MySource.Columns.Add("HJISI");
            MySource.Columns.Add("HJHARGABELI1");
            MySource.Columns.Add("HJMARGIN1");
            MySource.Columns.Add("HJHARGABELI2");
            MySource.Columns.Add("HJMARGIN2");
            MySource.Columns.Add("HJHARGAJUAL");
            MySource.Columns.Add("HJIDSATUAN");
            try
            {
                // STATUSURUT is 1 for the unit that equals BARANG.IDSATUAN and 2 for every other
                // unit, so the item's own unit comes first and the rest follow by ascending NILAI.
                // HARGAJUAL comes from a scalar subquery on DETAILHARGASATUAN, which is NULL when
                // no price row exists.
                StrSql = "SELECT SATUANBARANG.NAMA AS NAMASATUAN, DETAILSATUAN.KODEBARANG, DETAILSATUAN.IDSATUAN, DETAILSATUAN.NILAI, DETAILSATUAN.HARGABELI, (SELECT HARGAJUAL FROM DETAILHARGASATUAN WHERE KODEBARANG=DETAILSATUAN.KODEBARANG AND IDSATUAN=DETAILSATUAN.IDSATUAN) AS HARGAJUAL, DETAILSATUAN.HARGAJUALMINIMAL, DETAILSATUAN.HARGAJUALMAKSIMAL, CASE WHEN (SELECT IDSATUAN FROM BARANG B WHERE B.KODE = DETAILSATUAN.KODEBARANG AND B.IDSATUAN = DETAILSATUAN.IDSATUAN) IS NULL THEN 2 ELSE 1 END AS STATUSURUT FROM DETAILSATUAN INNER JOIN SATUANBARANG ON (SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = @kodebarang ORDER BY STATUSURUT, DETAILSATUAN.NILAI  ";
                using (FbCommand com = new FbCommand(StrSql, Conn))
                {
                    com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        while (DR.Read())
                        {
                            // A NULL unit id becomes "0", which is passed on to the factor lookup.
                            var iDSatuan = DR["IDSATUAN"] is DBNull ? "0" : DR["IDSATUAN"].ToString();
                            // The purchase price is rounded to a whole number first and then
                            // multiplied by the unit factor; for example 1,234.6 rounds to 1,235,
                            // and a factor of 12 gives 14,820.
                            var hargabeli1 = Math.Round(GetHargaBeliRataRata(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, iDSatuan);
                            var hargabeli2 = Math.Round(GetHargaBeliTerakhir(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, iDSatuan);
                            var hargaJual = DR["HARGAJUAL"] is DBNull ? 0 : double.Parse(DR["HARGAJUAL"].ToString());
                            // Each margin passes the difference between the selling price and a
                            // purchase price, together with that purchase price, to
                            // HitungHelper.DiskonPersen with precision 2. The purchase prices are
                            // rounded again and formatted with NumberHelper.Separator for display.
                            MySource.Rows.Add(DR["NamaSatuan"], DR["Nilai"], NumberHelper.Separator(Math.Round(hargabeli1, 0)), HitungHelper.DiskonPersen((hargaJual - hargabeli1), hargabeli1, 2).ToString(), NumberHelper.Separator(Math.Round(hargabeli2, 0)), HitungHelper.DiskonPersen((hargaJual - hargabeli2), hargabeli2, 2).ToString(), NumberHelper.Separator(hargaJual), DR["IDSatuan"]);
                        }
                    }
                }
                return MySource;
            }
            catch (Exception)
            {
                // On any failure the table is returned with the rows added so far, so a caller
                // cannot tell an error from a short or empty result.
                return MySource;
            }
        }
        #region repository untuk StokOpname
        /// <summary>
        /// Saves one stock-opname line through the SIMPANSTOKOPNAMESATU procedure and returns
        /// "Berhasil" or the exception message. NoBukti, Keterangan, KodeBarang and Catatan default
        /// to "" when null; the other fields are passed as they are.
        /// </summary>
        public string SimpanStokOpname(StokOpname Obj)
        {
            string Hasil;
            try
            {
                using (var com = Conn.CreateCommand())
                {
                    com.CommandText = "SIMPANSTOKOPNAMESATU";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.AddWithValue("kodecabang", FbDbType.Char).Value = Obj.KodeCabang;
                    com.Parameters.AddWithValue("kodegudang", FbDbType.Char).Value = Obj.KodeGudang;
                    com.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser;
                    // An empty NoBukti is passed through unchanged, and how it is handled is
                    // decided by the procedure.
                    com.Parameters.AddWithValue("nobukti", FbDbType.VarChar).Value = Obj.NoBukti ?? "";
                    // The date is sent as text, for example 2 March at 14:05:09 becomes
                    // "yyyy/MM/dd HH:mm:ss" filled in as year/03/02 14:05:09. The server must be
                    // able to parse this pattern.
                    com.Parameters.AddWithValue("tanggal", FbDbType.TimeStamp).Value = Obj.Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                    com.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = Obj.Keterangan ?? "";
                    com.Parameters.AddWithValue("KodeBarang", FbDbType.VarChar).Value = Obj.KodeBarang ?? "";
                    // The numeric fields are set as they are; their actual type is decided by the
                    // assigned value, not by the enum given to AddWithValue.
                    com.Parameters.AddWithValue("idsatuan", FbDbType.VarChar).Value = Obj.IDSatuan;
                    com.Parameters.AddWithValue("JumlahTercatat", FbDbType.VarChar).Value = Obj.JumlahTercatat;
                    com.Parameters.AddWithValue("JumlahFisik", FbDbType.VarChar).Value = Obj.JumlahFisik;
                    com.Parameters.AddWithValue("JumlahSelisih", FbDbType.VarChar).Value = Obj.JumlahSelisih;
                    com.Parameters.AddWithValue("Catatan", FbDbType.VarChar).Value = Obj.Catatan ?? "";
                    com.Parameters.AddWithValue("akunpenyesuaian", FbDbType.Char).Value = Obj.AkunPenyesuaian;
                    com.Parameters.AddWithValue("itemstok", FbDbType.VarChar).Value = Obj.ItemStok;
                    com.Parameters.AddWithValue("stspenyesuaian", FbDbType.SmallInt).Value = Obj.StsPenyesuaian;
                    com.ExecuteNonQuery();
                }
                // Success means only that the procedure did not raise an error.
                Hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                Hasil = ex.Message;
            }
            return Hasil;
        }
        /// <summary>
        /// Deletes a stock-opname document by its NoBukti through the HAPUSSTOKOPNAME procedure,
        /// also passing the user code. The result is "Berhasil" or the exception message.
        /// </summary>
        public string HapusStokOpname(StokOpname Obj)
        {
            string Hasil;
            try
            {
                using (var com = Conn.CreateCommand())
                {
                    com.CommandText = "HAPUSSTOKOPNAME";
                    com.CommandType = CommandType.StoredProcedure;
                    // NoBukti is passed without a null default, unlike in SimpanStokOpname.
                    com.Parameters.AddWithValue("nomor", FbDbType.VarChar).Value = Obj.NoBukti;
                    com.Parameters.AddWithValue("kodeuser", FbDbType.VarChar).Value = Obj.KodeUser;
                    com.ExecuteNonQuery();
                }
                Hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                Hasil = ex.Message;
            }
            return Hasil;
        }
        #endregion

        #region method cek qty kerjaama pada perhitungan mitra
        /// <summary>
        /// Decides whether a requested quantity exceeds what remains for an item under one
        /// partnership contract. Keterangan is "true" when it exceeds and "false" otherwise, and it
        /// is always "false" unless defaultEnumVersiAplikasi equals "Poultry". Remaining stock is
        /// the partnership purchases minus the partnership sales, both converted to base units
        /// through DETAILSATUAN.NILAI.
        /// </summary>
        public Pesan GetCekPembelianMitra(string KodeBarang, string IdSatuan, string NomorKerjasamamitra, double Jumlah, string defaultEnumVersiAplikasi)
        {
            Pesan Hasil = new Pesan();
            try
            {
                string StrHasil = "false";
                // The comparison is exact and case-sensitive, so "poultry" skips the check and
                // returns "false".
                if (defaultEnumVersiAplikasi != "Poultry")
                {
                    StrHasil = "false";
                }
                else
                {
                    // Counts only active purchases with transaction code PB0007 whose contract has
                    // sistemkerjasama '1', summing NILAI times the line quantity.
                    double QtyPembelian = 0;
                    using (FbCommand com = new FbCommand())
                    {
                        com.CommandType = CommandType.Text;
                        com.Connection = Conn;
                        // The query is a single SUM without GROUP BY, so it returns one row; when
                        // nothing matches, that row holds NULL.
                        com.CommandText = "select SUM(detailsatuan.nilai*detailpembelian.jumlah) AS JUMLAHBELI " +
                                                                "FROM PEMBELIAN " +
                                                                "INNER JOIN detailpembelian ON (detailpembelian.nomorpembelian = PEMBELIAN.nomor) " +
                                                                "INNER JOIN detailsatuan ON(detailsatuan.kodebarang = detailpembelian.kodebarang and detailsatuan.idsatuan = detailpembelian.idsatuan) " +
                                                                "INNER JOIN kerjasamamitra ON(kerjasamamitra.nomor = pembelian.nomorkerjasamamitra) " +
                                                                "WHERE pembelian.kodetransaksi = 'PB0007' and pembelian.statusaktif=1 " +
                                                                "and kerjasamamitra.sistemkerjasama = '1' and detailpembelian.kodebarang = @kodebarang and pembelian.nomorkerjasamamitra = @nomorkerjasamamitra ";
                        com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                        com.Parameters.AddWithValue("@nomorkerjasamamitra", NomorKerjasamamitra);
                        using (FbDataReader DR = com.ExecuteReader())
                        {
                            while (DR.Read())
                            {
                                // A NULL sum adds 0, so a contract with no matching purchases
                                // counts as zero.
                                QtyPembelian = QtyPembelian + (DR["JUMLAHBELI"] is DBNull ? 0 : double.Parse(DR["JUMLAHBELI"].ToString()));
                            }
                        }
                    }

                    //Penjualan
                    double QtyPenjualan = 0;
                    using (FbCommand com = new FbCommand())
                    {
                        com.CommandType = CommandType.Text;
                        com.Connection = Conn;
                        // Sales are summed the same way, over active sales whose transaction code
                        // is anything other than PJ0009; the alias JUMLAHBELI is reused here.
                        com.CommandText = "select SUM(detailsatuan.nilai * detailpenjualan.jumlah) AS JUMLAHBELI " +
                                                                 "FROM penjualan " +
                                                                 "INNER JOIN detailpenjualan ON (detailpenjualan.nomorpenjualan = penjualan.nomor) " +
                                                                 "INNER JOIN detailsatuan ON(detailsatuan.kodebarang = detailpenjualan.kodebarang and detailsatuan.idsatuan = detailpenjualan.idsatuan) " +
                                                                 "INNER JOIN kerjasamamitra ON(kerjasamamitra.nomor = PENJUALAN.nomorkerjasamamitra) " +
                                                                 "WHERE penjualan.kodetransaksi <> 'PJ0009' and kerjasamamitra.sistemkerjasama = '1' AND PENJUALAN.statusaktif = '1' " +
                                                                 "and detailpenjualan.kodebarang = @kodebarang and penjualan.nomorkerjasamamitra = @nomorkerjasamamitra ";
                        com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                        com.Parameters.AddWithValue("@nomorkerjasamamitra", NomorKerjasamamitra);
                        using (FbDataReader DR = com.ExecuteReader())
                        {
                            while (DR.Read())
                            {
                                QtyPenjualan = QtyPenjualan + (DR["JUMLAHBELI"] is DBNull ? 0 : double.Parse(DR["JUMLAHBELI"].ToString()));
                            }
                        }
                    }

                    // The request is converted to base units before comparing. For example, 100
                    // purchased minus 40 sold leaves 60; a request of 3 units whose factor is 24
                    // needs 72, which exceeds 60, so the result is "true". Exactly 60 needed would
                    // give "false".
                    if ((QtyPembelian - QtyPenjualan) >= (GetNilaiPerSatuanBarang(KodeBarang, IdSatuan) * Jumlah))
                    {
                        StrHasil = "false";
                    }
                    else
                        StrHasil = "true";
                }


                // Status is "Berhasil" for both outcomes; only Keterangan carries the answer.
                Hasil.Status = "Berhasil";
                Hasil.Keterangan = StrHasil;
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        #endregion

        #region method cek satuan barang yang terdapat pada faktur
        /// <summary>
        /// Mengecek satuan pada barang yang terdapat pada faktur penjualan dan pembelian  
        /// </summary>
        /// <param name="enumTransaksi">Jenis Transaksi penjualan / pembelian</param>
        /// <param name="NomorTransaksi">Nomor transaksi (penjualan dan pembelian)</param>
        /// <returns></returns>
        public Pesan GetCekSatuanBarang(string enumTransaksi, string NomorTransaksi)
        {
            Pesan Hasil = new Pesan();
            try
            {
                // Ends as the code of the first item whose unit is missing from DETAILSATUAN, or
                // empty when every line has a valid unit or there are no lines.
                var strkodebarang = "";
                using (FbCommand com = new FbCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.Connection = Conn;
                    // Both branches read return detail lines, not invoice lines. For any other
                    // enumTransaksi value no command text is set before the query runs.
                    if (enumTransaksi == "DataPenjualan")
                    {
                        com.CommandText = "select drp.kodebarang, drp.idsatuan from detailreturpenjualan drp inner join returpenjualan rp on(rp.nomor = drp.nomorreturpenjualan) where rp.nomor = @nomor ";
                    }
                    else if (enumTransaksi == "DataPembelian")
                    {
                        com.CommandText = "select drp.kodebarang, drp.idsatuan from detailreturpembelian drp inner join returpembelian rp on(rp.nomor = drp.nomorreturpembelian) where rp.nomor = @nomor ";
                    }
                    // The same @nomor parameter serves both queries because both filter on the
                    // return document number.
                    com.Parameters.AddWithValue("@nomor", NomorTransaksi);
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        while (DR.Read())
                        {
                            var KodeBarang = DR["KodeBarang"] is DBNull ? string.Empty : DR["KodeBarang"].ToString();
                            var IDSatuan = DR["IdSatuan"] is DBNull ? string.Empty : DR["IdSatuan"].ToString();
                            // Scanning stops at the first line whose item and unit pair has no
                            // DETAILSATUAN row, and that item code becomes the result.
                            if (!GetCekDetailSatuan(KodeBarang, IDSatuan))
                            {
                                strkodebarang = KodeBarang;
                                break;
                            }
                            else
                            {
                                // Resetting to empty on a valid line only matters before a break,
                                // so the final value is either the failing code or empty.
                                strkodebarang = string.Empty;
                            }
                        }
                    }
                }

                // An empty Keterangan with Status "Berhasil" means every unit checked out.
                Hasil.Status = "Berhasil";
                Hasil.Keterangan = strkodebarang;
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        /// <summary>
        /// Returns true only when DETAILSATUAN has a row for the item and unit with a non-NULL
        /// idsatuan. It has no catch, so database errors pass to the caller, which in
        /// GetCekSatuanBarang turns them into an "error" result.
        /// </summary>
        public static bool GetCekDetailSatuan(string KodeBarang, string IDSatuan)
        {
            bool Hasil = false;
            string StrSql = "select first 1 idsatuan from detailSatuan where idsatuan =@idsatuan and kodebarang =@kodebarang";
            using (FbCommand com = new FbCommand(StrSql, Conn))
            {
                com.Parameters.AddWithValue("@idsatuan", IDSatuan);
                com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                using (FbDataReader DR = com.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        // A found row with a NULL idsatuan yields false, the same as no row.
                        Hasil = ((DR["idsatuan"] is DBNull ? 0 : 1) == 1);
                    }
                }
            }

            return Hasil;
        }
        #endregion

        #region batas harga jual minimal dan maksimal
        /// <summary>
        /// Returns the selling price and the minimum and maximum selling prices from DETAILSATUAN
        /// for one item and unit, as a list with exactly one element on success. When no row
        /// exists, that element has all three prices at 0. An exception returns the list as it
        /// stands, which is empty because the only Add happens after every read.
        /// </summary>
        public IList<BatasHargaDT> GetBatasHarga(string KodeBarang, int IDSatuan)
        {
            List<BatasHargaDT> ListHarga = new List<BatasHargaDT>();
            try
            {
                using (FbCommand com = new FbCommand())
                {
                    com.Connection = Conn;
                    com.CommandType = CommandType.Text;
                    com.CommandText = "select detailsatuan.hargajual, detailsatuan.hargajualminimal, detailsatuan.hargajualmaksimal from detailsatuan where detailsatuan.kodebarang = @kodebarang and detailsatuan.idsatuan = @idsatuan";
                    com.Parameters.AddWithValue("@kodebarang", KodeBarang);
                    com.Parameters.AddWithValue("@idsatuan", IDSatuan);
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        // Only the first matching row is used; NULL prices become 0.
                        if (DR.Read())
                        {
                            var batasharga = new BatasHargaDT();
                            batasharga.HargaJual = DR["hargajual"] is DBNull ? 0 : double.Parse(DR["hargajual"].ToString());
                            batasharga.HargaJualMinimal = DR["hargajualminimal"] is DBNull ? 0 : double.Parse(DR["hargajualminimal"].ToString());
                            batasharga.HargaJualMaksimal = DR["hargajualmaksimal"] is DBNull ? 0 : double.Parse(DR["hargajualmaksimal"].ToString());
                            ListHarga.Add(batasharga);
                        }
                        else
                        {
                            // HargaJual is not set here and keeps the type's default.
                            var batasharga = new BatasHargaDT();
                            batasharga.HargaJualMinimal = 0;
                            batasharga.HargaJualMaksimal = 0;
                            ListHarga.Add(batasharga);
                        }
                    }
                }

                return ListHarga;
            }
            catch (Exception)
            {
                // The caller sees an empty list only in this failure case, since the success paths
                // always add one element.
                return ListHarga;
            }
        }
        /// <summary>
        /// Looks up the unit name by id in SATUANBARANG. Keterangan is the name, or empty when the
        /// id is unknown or the name is NULL; failures give Status "error" with the message.
        /// </summary>
        public Pesan GetNamaSatuan(int IDSatuan)
        {
            Pesan Hasil = new Pesan();
            try
            {
                string stringhasil = "";
                using (FbCommand com = new FbCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.Connection = Conn;
                    com.CommandText = "Select Nama from SatuanBarang where id=@id ";
                    com.Parameters.AddWithValue("@id", IDSatuan);
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        if (DR.Read())
                        {
                            // Only the first matching row is read.
                            stringhasil = DR["Nama"] is DBNull ? string.Empty : DR["Nama"].ToString();
                        }
                    }
                }

                Hasil.Status = "Berhasil";
                Hasil.Keterangan = stringhasil;
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        #endregion

        #region mengambil id rak berdasarkan nama rak
        /// <summary>
        /// Finds a rack id by name, ignoring case and surrounding spaces. Keterangan is "0" when no
        /// rack matches, empty when the matching id is NULL, and otherwise the id as text.
        /// </summary>
        public Pesan GetIDRakAPI(string NamaRak)
        {
            Pesan Hasil = new Pesan();
            try
            {
                // Despite its name, this variable holds the result, and its "0" default is what
                // callers receive when no rack matches.
                string StrSql = "0";
                using (FbCommand com = new FbCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.Connection = Conn;
                    // The name is uppercased and trimmed, and single quotes are doubled so a name
                    // such as O'Neil stays inside the string literal. It is then compared with
                    // upper(Nama) in the database.
                    com.CommandText = "Select id from Rak where upper(Nama) = '" + NamaRak.ToUpper().Trim().Replace("'", "''") + "' ";
                    using (FbDataReader DR = com.ExecuteReader())
                    {
                        if (DR.Read())
                        {
                            // Only the first match is used when several racks share a name that
                            // differs only in case.
                            StrSql = DR["id"] is DBNull ? string.Empty : DR["id"].ToString();
                        }
                    }
                }

                Hasil.Status = "Berhasil";
                Hasil.Keterangan = StrSql;
                return Hasil;
            }
            catch (Exception ex)
            {
                Hasil.Status = "error";
                Hasil.Keterangan = ex.Message;
                return Hasil;
            }
        }
        #endregion
    }
}

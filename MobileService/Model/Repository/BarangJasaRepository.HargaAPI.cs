/*
 * Builds price grids and ID lookups for one item code from a Firebird database and returns them as
 * DataTables with untyped columns or as small result objects. Each grid method runs a
 * parameterized query keyed by KodeBarang and turns each row into display text through number and
 * text helpers. When nothing is stored, it substitutes placeholder rows. Several grids combine
 * stored selling prices with average and last purchase costs fetched per unit through other
 * methods of the class. Every query method overwrites the shared StrSql field and uses either the
 * shared Conn connection or the DBConnection singleton's connection.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        #region "Method"

        #region "Harga Level Harga"
        /// <summary>
        /// Returns one row per stored price level of the item, with average-cost and last-cost
        /// columns beside each selling price. When the item has no level rows, it falls back to one
        /// row per unit. With PenyesuaianHarga set, the last-cost column takes the HargaBeli
        /// argument and the selling price is recomputed from Persen, while the average-cost column
        /// still comes from the database.
        /// </summary>
        public DataTable DTHGLevelHarga(string KodeBarang, double HargaBeli, double Persen, bool PenyesuaianHarga)
        {
            ///////////////////////////////////////
            ///// Struktur Tabel Sementara
            DataTable dtGrid = new DataTable();

            // Rows below are added by position, so a new column here needs a value at the same
            // index in both Rows.Add calls of this method.
            dtGrid.Columns.Add("BNAMA");
            dtGrid.Columns.Add("BNILAI");
            dtGrid.Columns.Add("BSATUAN");
            dtGrid.Columns.Add("BHARGABELI1");
            dtGrid.Columns.Add("BMARGIN1");
            dtGrid.Columns.Add("BHARGABELI2");
            dtGrid.Columns.Add("BMARGIN2");
            dtGrid.Columns.Add("BHARGAJUAL");

            // BIDSATUAN receives the raw unit ID from the row; in the fallback branch
            // BSTATUSDEFAULT is always 1.
            dtGrid.Columns.Add("BIDSATUAN");
            dtGrid.Columns.Add("BSTATUSDEFAULT");
            ///////////////////////////////////////
            ///// Sql Perintah
            StrSql = @"SELECT
				DETAILLEVELHARGA.ID,
				DETAILLEVELHARGA.KODEBARANG,
				DETAILLEVELHARGA.IDSATUAN,
				DETAILSATUAN.NILAI,
				SATUANBARANG.NAMA AS NAMASATUAN,
				DETAILLEVELHARGA.NAMA,
				DETAILLEVELHARGA.HARGABELI1,
				DETAILLEVELHARGA.HARGABELI2,
				DETAILLEVELHARGA.HARGAJUAL,
				DETAILLEVELHARGA.STATUSDEFAULT
				FROM DETAILLEVELHARGA
				INNER JOIN SATUANBARANG ON SATUANBARANG.ID = DETAILLEVELHARGA.IDSATUAN
				INNER JOIN DETAILSATUAN ON DETAILSATUAN.KODEBARANG = DETAILLEVELHARGA.KODEBARANG AND DETAILSATUAN.IDSATUAN = DETAILLEVELHARGA.IDSATUAN
				WHERE DETAILLEVELHARGA.KODEBARANG = @KodeBarang;";

            try
            {
                // Both joins are inner joins, so a level row without a matching unit name or
                // per-item unit entry is dropped; if none survive, the fallback below runs.
                using (FbCommand command = new FbCommand(StrSql, DBConnection.GetInstance().GetConnection()))
                {
                    command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                    using (FbDataReader sdr = command.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            // A null unit ID becomes "0" before it is passed to the per-unit value
                            // lookup.
                            string IDSatuan = sdr["IDSATUAN"] is System.DBNull ? "0" : sdr["IDSATUAN"].ToString();

                            // Average and last purchase costs are queried again for every row,
                            // rounded to whole numbers (Math.Round rounds half to even, so 12.5
                            // becomes 12) and multiplied by the value returned for this unit. For
                            // an average of 1234.6 and a unit value of 12, this gives 1235 * 12 =
                            // 14820.
                            double HBR = Math.Round(GetHargaBeliRataRata(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                            double HBT = Math.Round(GetHargaBeliTerakhir(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                            // A null stored selling price counts as 0; otherwise it is parsed from
                            // its string form, so text that does not parse throws and the
                            // exception reaches the caller.
                            double HJ = sdr["HARGAJUAL"] is System.DBNull ? 0 : double.Parse(sdr["HARGAJUAL"].ToString());

                            // Only HBT and HJ are replaced; HBR keeps the database figure, so the
                            // first margin compares the recomputed selling price with the stored
                            // average cost.
                            if (PenyesuaianHarga)
                            {
                                HBT = HargaBeli;
                                HJ = HitungHelper.DiskonRupiahPlus(Persen, HBT);
                            }

                            // Costs are rounded again before formatting. Each margin helper
                            // receives the selling price minus that cost, with the cost as the
                            // base. The selling price itself is formatted without rounding.
                            dtGrid.Rows.Add(new object[] {sdr["NAMA"],
															sdr["NILAI"],
															sdr["NAMASATUAN"],
															CymeNo.Helper.NumberHelper.Separator(Math.Round(HBR, 0)),
															HitungHelper.DiskonPersen(HJ - HBR, HBR, 2).ToString(),
															CymeNo.Helper.NumberHelper.Separator(Math.Round(HBT, 0)),
															HitungHelper.DiskonPersen(HJ - HBT, HBT, 2).ToString(),
															CymeNo.Helper.NumberHelper.Separator(HJ),
															sdr["IDSATUAN"],
															sdr["STATUSDEFAULT"] });
                        }
                    }
                }

                // Runs only when the level query produced no rows; it reads the unit rows of the
                // item directly, so every unit with a name match appears here.
                if (dtGrid.Rows.Count == 0)
                {
                    StrSql = @"SELECT
						DETAILSATUAN.KODEBARANG,
						SATUANBARANG.NAMA AS NAMASATUAN,
						DETAILSATUAN.IDSATUAN,
						DETAILSATUAN.NILAI,
						DETAILSATUAN.HARGAJUAL
						FROM DETAILSATUAN
						INNER JOIN SATUANBARANG ON SATUANBARANG.ID = DETAILSATUAN.IDSATUAN
						WHERE KODEBARANG = @KodeBarang;";

                    using (FbCommand command = new FbCommand(StrSql, DBConnection.GetInstance().GetConnection()))
                    {
                        command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                        using (FbDataReader sdr = command.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                string IDSatuan = sdr["IDSATUAN"] is System.DBNull ? "0" : sdr["IDSATUAN"].ToString();

                                double HBR = Math.Round(GetHargaBeliRataRata(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                                double HBT = Math.Round(GetHargaBeliTerakhir(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                                double HJ = sdr["HARGAJUAL"] is System.DBNull ? 0 : double.Parse(sdr["HARGAJUAL"].ToString());

                                if (PenyesuaianHarga)
                                {
                                    HBT = HargaBeli;
                                    HJ = HitungHelper.DiskonRupiahPlus(Persen, HBT);
                                }

                                // Values are computed as in the level branch, but the name column
                                // is the literal DEFAULT and BSTATUSDEFAULT is 1 for every unit.
                                dtGrid.Rows.Add(new object[] {"DEFAULT",
																sdr["NILAI"],
																sdr["NAMASATUAN"],
																CymeNo.Helper.NumberHelper.Separator(Math.Round(HBR, 0)),
																HitungHelper.DiskonPersen(HJ - HBR, HBR, 2).ToString(),
																CymeNo.Helper.NumberHelper.Separator(Math.Round(HBT, 0)),
																HitungHelper.DiskonPersen(HJ - HBT, HBT, 2).ToString(),
                                                                CymeNo.Helper.NumberHelper.Separator(HJ),
                                                                sdr["IDSATUAN"],
																1 });
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including parse failures, is rethrown unchanged and the partly
                // filled table is not returned.
                throw;
            }
            // Empty when the item has neither level rows nor unit rows.
            return dtGrid;
        }
        #endregion

        #region "Harga Pelanggan"
        /// <summary>
        /// Returns one row per customer type with that type's formatted selling price for the item,
        /// or 0 when none is stored. If the main query yields no rows, it returns zero-priced rows
        /// built from the pelanggan repository list instead.
        /// </summary>
        public DataTable DTHGPelangganAPI(string KodeBarang)
        {
            bool Empty = true;

            DataTable dtGrid = new DataTable();
            dtGrid.Columns.Add("BJENISPELANGGAN");
            dtGrid.Columns.Add("BHARGAJUAL");

            dtGrid.Columns.Add("BIDJENISPELANGGAN");

            // The scalar subquery yields null for a type without a price, so every type row
            // appears. If one type has more than one price row for the item, Firebird rejects the
            // singleton subquery and the exception propagates.
            StrSql = "SELECT JENISPELANGGAN.NAMA, (SELECT DETAILHARGAPELANGGAN.HARGAJUAL FROM DETAILHARGAPELANGGAN WHERE DETAILHARGAPELANGGAN.KODEBARANG = @KodeBarang " +
                     "AND DETAILHARGAPELANGGAN.IDJENISPELANGGAN = JENISPELANGGAN.ID), JENISPELANGGAN.ID AS IDJENISPELANGGAN FROM JENISPELANGGAN ";

            try
            {
                using (FbCommand command = new FbCommand(StrSql, Conn))
                {
                    command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                    using (FbDataReader sdr = command.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            // Because the query returns a row for each customer type whether or
                            // not a price exists, Empty can stay true only when that table yields
                            // no rows.
                            Empty = false;
                            dtGrid.Rows.Add(new object[] {sdr["NAMA"],
                                                            CymeNo.Helper.NumberHelper.Separator(sdr["HARGAJUAL"] is System.DBNull ? 0 : double.Parse(sdr["HARGAJUAL"].ToString())),
                                                            sdr["IDJENISPELANGGAN"]});
                        }
                    }
                }

                if (Empty)
                {
                    // Jenis Pelanggan di tampilin walau harga belum diisi.
                    dtGrid = null;
                    DataTable dtGridHarga = new DataTable();
                    dtGridHarga.Columns.Add("BJENISPELANGGAN");
                    dtGridHarga.Columns.Add("BHARGAJUAL");
                    dtGridHarga.Columns.Add("BIDJENISPELANGGAN");

                    // The list is fetched by passing string.Empty to the repository call, and each
                    // entry gets a price of 0.
                    foreach (TBJenisPelanggan element in PelangganRepository.GetJenisPelanggansAll(string.Empty))
                    {
                        // Here the price is the number 0 rather than a formatted string as in the
                        // main branch.
                        dtGridHarga.Rows.Add(new object[] { element.Nama, 0, element.ID });
                    }

                    dtGrid = dtGridHarga;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dtGrid;
        }

        /// <summary>
        /// Returns one row per unit defined for the item, ordered by unit value and then stored buy
        /// price, with average-cost and last-cost margins against the unit's selling price. No
        /// placeholder rows are added, so an item without units yields an empty table.
        /// </summary>
        public DataTable DTHGSatuanAPI(string KodeBarang)
        {
            ///////////////////////////////////////
            ///// Struktur Tabel Sementara
            DataTable dtGrid = new DataTable();

            dtGrid.Columns.Add("BSATUAN");
            dtGrid.Columns.Add("BNILAI");
            dtGrid.Columns.Add("BHARGABELI1");
            dtGrid.Columns.Add("BMARGIN1");
            dtGrid.Columns.Add("BHARGABELI2");
            dtGrid.Columns.Add("BMARGIN2");
            dtGrid.Columns.Add("BHARGAJUAL");

            dtGrid.Columns.Add("BIDSATUAN");
            ///////////////////////////////////////
            ///// Sql Perintah
            StrSql = "SELECT SATUANBARANG.NAMA AS NAMASATUAN, DETAILSATUAN.HARGABELI, (SELECT HARGAJUAL FROM DETAILHARGASATUAN WHERE KODEBARANG=DETAILSATUAN.KODEBARANG AND IDSATUAN = DETAILSATUAN.IDSATUAN) AS HARGAJUAL, DETAILSATUAN.NILAI, DETAILSATUAN.IDSATUAN FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang ORDER BY DETAILSATUAN.NILAI, DETAILSATUAN.HARGABELI ASC";

            try
            {
                // The selling price comes from a scalar subquery on the per-unit price table, so a
                // unit without a price row gets null and is shown as 0. Two price rows for the
                // same item and unit make the query fail.
                using (FbCommand command = new FbCommand(StrSql, Conn))
                {
                    command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                    using (FbDataReader sdr = command.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            // The unit ID column is filled from this normalized string, so a null
                            // ID is written as "0".
                            string IDSatuan = sdr["IDSATUAN"] is System.DBNull ? "0" : sdr["IDSATUAN"].ToString();

                            // Costs are computed as in DTHGLevelHarga: rounded, multiplied by the
                            // unit value and queried per row, with no adjustment option.
                            double HBR = Math.Round(GetHargaBeliRataRata(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                            double HBT = Math.Round(GetHargaBeliTerakhir(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                            double HJ = sdr["HARGAJUAL"] is System.DBNull ? 0 : double.Parse(sdr["HARGAJUAL"].ToString());

                            // A null NILAI is shown as "1".
                            dtGrid.Rows.Add(new object[] {sdr["NAMASATUAN"],
                                                            sdr["NILAI"] is System.DBNull ? "1" : sdr["NILAI"].ToString(),
                                                            CymeNo.Helper.NumberHelper.Separator(Math.Round(HBR, 0)),
                                                            HitungHelper.DiskonPersen(HJ - HBR, HBR, 2).ToString(),
                                                            CymeNo.Helper.NumberHelper.Separator(Math.Round(HBT, 0)),
                                                            HitungHelper.DiskonPersen(HJ - HBT, HBT, 2).ToString(),
                                                            CymeNo.Helper.NumberHelper.Separator(HJ),
                                                            IDSatuan });
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return dtGrid;
        }

        /// <summary>
        /// Builds the cross product of the unit rows in data and all customer types. For each pair,
        /// it uses the stored multi-unit price when one exists and otherwise the unit row's own buy
        /// and sell prices. Rows come out grouped by unit in data order, then by customer type in
        /// the order the query returns them.
        /// </summary>
        public DataTable DTHGPelangganMultiSatuanAPI(string KodeBarang, DataTable data)
        {
            bool Empty = true;

            DataTable dtGrid = new DataTable();
            dtGrid.Columns.Add("BJENISPELANGGAN");
            dtGrid.Columns.Add("BSATUAN");
            dtGrid.Columns.Add("BHARGABELI");
            dtGrid.Columns.Add("BHARGAJUAL");
            dtGrid.Columns.Add("BIDJENISPELANGGAN");
            dtGrid.Columns.Add("BIDSATUAN");

            StrSql = "SELECT SATUANBARANG.NAMA AS NAMASATUAN, DETAILSATUAN.HARGABELI, (SELECT HARGAJUAL FROM DETAILHARGASATUAN WHERE KODEBARANG=DETAILSATUAN.KODEBARANG AND IDSATUAN = DETAILSATUAN.IDSATUAN) AS HARGAJUAL, DETAILSATUAN.NILAI, DETAILSATUAN.IDSATUAN FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang ORDER BY DETAILSATUAN.NILAI, DETAILSATUAN.HARGABELI ASC";
            try
            {
                // data must carry the columns addressed by the RowNumberMultiSatuan indexes.
                // HargaBeli1 and HargaJual must parse as numbers, or double.Parse throws and the
                // exception propagates.
                foreach (DataRow item in data.Rows)
                {
                    string SatuanKecil = item[RowNumberMultiSatuan.NamaSatuan].ToString();
                    string Nilai = item[RowNumberMultiSatuan.Nilai].ToString();
                    double HargaBeli = double.Parse(item[RowNumberMultiSatuan.HargaBeli1].ToString());
                    double HargaJual = double.Parse(item[RowNumberMultiSatuan.HargaJual].ToString());
                    string IDSatuan = item[RowNumberMultiSatuan.IDSatuan].ToString();

                    // The customer type list is queried again for every unit row.
                    using (FbCommand command = new FbCommand
                    {
                        CommandText = "SELECT JENISPELANGGAN.ID, JENISPELANGGAN.NAMA FROM JENISPELANGGAN ",
                        Connection = Conn,
                        CommandType = CommandType.Text
                    })
                    {
                        using (FbDataReader readerPelanggan = command.ExecuteReader())
                        {
                            while (readerPelanggan.Read())
                            {
                                using (FbCommand command2 = new FbCommand
                                {
                                    CommandText = "SELECT DETAILHARGAPELANGGANMULTISATUAN.IDJENISPELANGGAN, SATUANBARANG.NAMA AS NAMASATUAN, DETAILHARGAPELANGGANMULTISATUAN.HARGABELI, DETAILHARGAPELANGGANMULTISATUAN.HARGAJUAL, DETAILHARGAPELANGGANMULTISATUAN.IDSATUAN FROM DETAILHARGAPELANGGANMULTISATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILHARGAPELANGGANMULTISATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang AND DETAILHARGAPELANGGANMULTISATUAN.IDSATUAN = @IDSatuan AND DETAILHARGAPELANGGANMULTISATUAN.IDJENISPELANGGAN = @IDJenisPelanggan ",
                                    Connection = Conn,
                                    CommandType = CommandType.Text
                                })
                                {
                                    // Looks up the stored price for this item, unit and customer
                                    // type; only the first returned row is read.
                                    command2.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                                    command2.Parameters.AddWithValue("@IDSatuan", IDSatuan);
                                    command2.Parameters.AddWithValue("@IDJenisPelanggan", readerPelanggan["ID"].ToString());
                                    using (FbDataReader sdr = command2.ExecuteReader())
                                    {
                                        if (sdr.Read())
                                        {
                                            // Found: stored buy and sell prices are formatted from
                                            // their string form, and both IDs come from the stored
                                            // row.
                                            Empty = false;
                                            dtGrid.Rows.Add(new object[] {
                                                readerPelanggan["NAMA"],
                                                sdr["NAMASATUAN"],
                                                CymeNo.Helper.NumberHelper.Separator(sdr["HARGABELI"].ToString()),
                                                CymeNo.Helper.NumberHelper.Separator(sdr["HARGAJUAL"].ToString()),
                                                sdr["IDJENISPELANGGAN"],
                                                sdr["IDSATUAN"]
                                            });
                                        }
                                        else
                                        {
                                            // Not found: the pair still gets a row, built from the
                                            // unit row's name, buy price and sell price plus the
                                            // type's own ID.
                                            Empty = false;
                                            dtGrid.Rows.Add(new object[] {
                                                readerPelanggan["NAMA"],
                                                SatuanKecil,
                                                CymeNo.Helper.NumberHelper.Separator(HargaBeli),
                                                CymeNo.Helper.NumberHelper.Separator(HargaJual),
                                                readerPelanggan["ID"],
                                                IDSatuan
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Both branches above clear Empty. So this fallback runs only when data has no
                // rows, which leaves the table empty, or when the customer type query returns
                // none.
                if (Empty)
                {
                    // Jenis Pelanggan di tampilin walau harga belum diisi.
                    dtGrid = null;
                    DataTable dtGridHarga = new DataTable();
                    dtGridHarga.Columns.Add("BJENISPELANGGAN");
                    dtGridHarga.Columns.Add("BSATUAN");
                    dtGridHarga.Columns.Add("BHARGABELI");
                    dtGridHarga.Columns.Add("BHARGAJUAL");
                    dtGridHarga.Columns.Add("BIDJENISPELANGGAN");
                    dtGridHarga.Columns.Add("BIDSATUAN");

                    foreach (DataRow item in data.Rows)
                    {
                        string SatuanKecil = item[RowNumberMultiSatuan.NamaSatuan].ToString();
                        string Nilai = item[RowNumberMultiSatuan.Nilai].ToString();
                        double HargaBeli = double.Parse(item[RowNumberMultiSatuan.HargaBeli1].ToString());
                        double HargaJual = double.Parse(item[RowNumberMultiSatuan.HargaJual].ToString());
                        string IDSatuan = item[RowNumberMultiSatuan.IDSatuan].ToString();

                        // Each unit row is paired with every type from the repository list, using
                        // the unit row's own prices.
                        foreach (TBJenisPelanggan element in PelangganRepository.GetJenisPelanggansAll(string.Empty))
                        {
                            dtGridHarga.Rows.Add(new object[] { element.Nama, SatuanKecil, CymeNo.Helper.NumberHelper.Separator(HargaBeli), CymeNo.Helper.NumberHelper.Separator(HargaJual), element.ID, IDSatuan });
                        }
                    }
                    dtGrid = dtGridHarga;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dtGrid;
        }

        /// <summary>
        /// Returns the item's quantity-tier selling prices in tier ID order, always with at least
        /// five rows.
        /// </summary>
        public DataTable DTHGJumlahAPI(string KodeBarang)
        {
            bool Empty = true;

            DataTable dtGrid = new DataTable();
            dtGrid.Columns.Add("BJUMLAH");
            dtGrid.Columns.Add("BHARGAJUAL");
            dtGrid.Columns.Add("BKETERANGAN");

            StrSql = "SELECT DETAILHGJUMLAHJUAL.NILAIAWAL, DETAILHGJUMLAHJUAL.NILAIAKHIR, DETAILHGJUMLAHJUAL.HARGAJUAL FROM DETAILHGJUMLAHJUAL WHERE KODEBARANG = @KodeBarang  ORDER BY DETAILHGJUMLAHJUAL.ID ";
            try
            {
                using (FbCommand command = new FbCommand(StrSql, Conn))
                {
                    command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                    using (FbDataReader sdr = command.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            Empty = false;
                            // BJUMLAH keeps the raw starting quantity. BKETERANGAN is text built
                            // from the start value and the formatted end value of the tier.
                            dtGrid.Rows.Add(new object[] {
                                                sdr["NILAIAWAL"],
                                                CymeNo.Helper.NumberHelper.Separator(sdr["HARGAJUAL"].ToString()), CymeNo.Helper.TextHelper.KeteranganJumlahJual(sdr["NILAIAWAL"].ToString(), CymeNo.Helper.NumberHelper.Separator(sdr["NILAIAKHIR"].ToString())) });
                        }
                    }
                }

                // With no tiers stored, five placeholder rows are returned, each with zero
                // quantity and price and the range text built from "0" and "100,000".
                if (Empty)
                {
                    DataTable dtGridHarga = new DataTable();
                    dtGridHarga.Columns.Add("BJUMLAH");
                    dtGridHarga.Columns.Add("BHARGAJUAL");
                    dtGridHarga.Columns.Add("BKETERANGAN");

                    for (int i = 0; i < 5; i++)
                    {
                        dtGridHarga.Rows.Add(new object[] { 0, 0, CymeNo.Helper.TextHelper.KeteranganJumlahJual("0", "100,000") });
                    }

                    dtGrid = dtGridHarga;
                }
                else
                {
                    // Stored tiers are padded with zero rows marked "-" up to five; two stored
                    // tiers gain three padding rows. Six or more tiers are returned unchanged.
                    if (dtGrid.Rows.Count < 5)
                    {
                        for (int i = dtGrid.Rows.Count; i < 5; i++)
                        {
                            dtGrid.Rows.Add(new object[] { 0, 0, "-" });
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dtGrid;
        }

        /// <summary>
        /// Returns the quantity-tier prices for every unit of the item in tier ID order. When none
        /// are stored, it builds placeholder rows from the unit rows in data: five for the unit
        /// named SatuanKecil and one for each other unit. Stored tiers are not padded, unlike in
        /// DTHGJumlahAPI.
        /// </summary>
        public DataTable DTHGJumlahMultiSatuanAPI(string KodeBarang, string SatuanKecil, DataTable data)
        {
            bool Empty = true;

            DataTable dtGrid = new DataTable();
            dtGrid.Columns.Add("BSATUAN");
            dtGrid.Columns.Add("BJUMLAH");
            dtGrid.Columns.Add("BHARGAJUAL");
            dtGrid.Columns.Add("BIDSATUAN");
            dtGrid.Columns.Add("BKETERANGAN");

            // The inner join drops tiers whose unit ID has no unit name.
            StrSql = "SELECT SATUANBARANG.NAMA, DETAILHGJUMLAHJUALSATUAN.NILAIAWAL, DETAILHGJUMLAHJUALSATUAN.NILAIAKHIR, DETAILHGJUMLAHJUALSATUAN.HARGAJUAL,DETAILHGJUMLAHJUALSATUAN.IDSATUAN FROM DETAILHGJUMLAHJUALSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILHGJUMLAHJUALSATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang  ORDER BY DETAILHGJUMLAHJUALSATUAN.ID ";
            try
            {
                using (FbCommand command = new FbCommand(StrSql, Conn))
                {
                    command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                    using (FbDataReader sdr = command.ExecuteReader())
                    {
                        while (sdr.Read())
                        {
                            Empty = false;
                            dtGrid.Rows.Add(new object[] {
                                                sdr["NAMA"],
                                                sdr["NILAIAWAL"],
                                                CymeNo.Helper.NumberHelper.Separator(sdr["HARGAJUAL"].ToString()),
                                                sdr["IDSATUAN"],
                                                CymeNo.Helper.TextHelper.KeteranganJumlahJual(sdr["NILAIAWAL"].ToString(), CymeNo.Helper.NumberHelper.Separator(sdr["NILAIAKHIR"].ToString())) });
                        }
                    }
                }

                if (Empty)
                {
                    dtGrid = null;
                    ///////////////////////////////////////
                    ///// Struktur Tabel Sementara
                    DataTable dtGridHarga = new DataTable();
                    dtGridHarga.Columns.Add("BSATUAN");
                    dtGridHarga.Columns.Add("BJUMLAH");
                    dtGridHarga.Columns.Add("BHARGAJUAL");
                    dtGridHarga.Columns.Add("BIDSATUAN");
                    dtGridHarga.Columns.Add("BKETERANGAN");

                    // Placeholder rows follow the order of data, and each row's prices must still
                    // parse as numbers or double.Parse throws.
                    foreach (DataRow item in data.Rows)
                    {
                        string SatuanKecilM = item[RowNumberMultiSatuan.NamaSatuan].ToString();
                        string NilaiM = item[RowNumberMultiSatuan.Nilai].ToString();
                        double HargaBeliM = double.Parse(item[RowNumberMultiSatuan.HargaBeli1].ToString());
                        double HargaJualM = double.Parse(item[RowNumberMultiSatuan.HargaJual].ToString());
                        string IDSatuanM = item[RowNumberMultiSatuan.IDSatuan].ToString();

                        // Names are compared after trimming and case-sensitively. For data rows
                        // PCS and BOX with SatuanKecil "PCS", the result is five PCS rows marked
                        // "-" followed by one BOX row with the range text.
                        if (SatuanKecil.Trim() == SatuanKecilM.Trim())
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                // The name column keeps the SatuanKecil argument as passed,
                                // untrimmed, with the unit ID taken from data.
                                dtGridHarga.Rows.Add(new object[] { SatuanKecil, 0, 0, IDSatuanM, "-" });
                            }
                        }
                        else
                        {
                            dtGridHarga.Rows.Add(new object[] { SatuanKecilM, 0, 0, IDSatuanM, CymeNo.Helper.TextHelper.KeteranganJumlahJual("0", "100,000") });
                        }
                    }

                    dtGrid = dtGridHarga;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dtGrid;
        }
        #endregion

        #region "Master Barang"

        #region "Get Master Id"
        /// <summary>
        /// Looks up the ID of a row in the named table whose upper-cased NAMA equals the
        /// upper-cased Nama and reports it in a Pesan. On success, Status is "Berhasil" and
        /// Keterangan holds the ID, or "0" when nothing matches or the ID is null. Any exception,
        /// including one from a null Nama, is caught and reported as Status "error" with the
        /// exception message.
        /// </summary>
        public Pesan GetIdAtributBarang(string NamaTable, string Nama, string Status)
        {
            Pesan kesalahan = new Pesan();
            try
            {
                string id = "0";
                StrSql = string.Empty;
                // The table named RAK is matched on name only; any other table must also have
                // status equal to Status. This comparison uses NamaTable exactly as given, before
                // quoting.
                if (NamaTable == "RAK")
                    StrSql = string.Format("select id from {0} where Upper(nama)=@Nama ", QuoteNamaTable(NamaTable));
                else
                    StrSql = string.Format("select id from {0} where Upper(nama)=@Nama and status=@Status ", QuoteNamaTable(NamaTable));

                // The table name cannot be a query parameter, so it is inserted through
                // QuoteNamaTable, while name and status go in as parameters.
                using (FbCommand command = new FbCommand(StrSql, Conn))
                {
                    command.Parameters.AddWithValue("@Nama", Nama.ToUpper());
                    // The Status parameter is added under the same condition that put @Status into
                    // the query text, keeping the two in step.
                    if (NamaTable != "RAK")
                        command.Parameters.AddWithValue("@Status", Status);
                    using (FbDataReader sdr = command.ExecuteReader())
                    {
                        // Only the first match is read; with duplicate names, the database's row
                        // order decides which ID is returned.
                        if (sdr.Read())
                        {
                            id = sdr["id"] is System.DBNull ? "0" : sdr["id"].ToString();
                        }
                    }
                }
                kesalahan.Status = "Berhasil";
                kesalahan.Keterangan = id;
            }
            catch (Exception ex)
            {
                kesalahan.Status = "error";
                kesalahan.Keterangan = ex.Message;
            }
            return kesalahan;
        }

        /// <summary>
        /// Same lookup and Pesan results as GetIdAtributBarang, with no status filter for any
        /// table.
        /// </summary>
        public Pesan GetIdAtributBarangDetail(string NamaTable, string Nama)
        {
            Pesan kesalahan = new Pesan();
            try
            {
                string id = "0";
                string query = string.Format("select id from {0} where Upper(nama)=@Nama ", QuoteNamaTable(NamaTable));
                using (FbCommand command = new FbCommand(query, Conn))
                {
                    command.Parameters.AddWithValue("@Nama", Nama.ToUpper());
                    using (FbDataReader sdr = command.ExecuteReader())
                    {
                        if (sdr.Read())
                        {
                            id = sdr["id"] is System.DBNull ? "0" : sdr["id"].ToString();
                        }
                    }
                }
                kesalahan.Status = "Berhasil";
                kesalahan.Keterangan = id;
            }
            catch (Exception ex)
            {
                kesalahan.Status = "error";
                kesalahan.Keterangan = ex.Message;
            }
            return kesalahan;
        }

        /// <summary>
        /// Searches active items by name and returns one entry per selling-price row of each match,
        /// numbered from 1 across all entries. Price rows come from the query text SqlHargaJual
        /// builds for the item and its price status; an empty query text adds nothing for that
        /// item. Exceptions are not caught here.
        /// </summary>
        public List<LbCariBarang> GetDataBarangKartuStok(string Nama)
        {
            List<LbCariBarang> produks = new List<LbCariBarang>();

            // FIRST 150 limits items, not entries; an item can yield several price rows, so the
            // list can hold more than 150 entries.
            string query = "select first 150 b.kode, b.nama, b.namasatuan as satuan, b.idsatuan, b.statushargajual, b.barcode " +
                " from barang b where upper(b.nama) like @Nama and b.statusaktif = 1";

            int i = 1;
            using (FbCommand command = new FbCommand
            {
                CommandText = query,
                CommandType = CommandType.Text,
                Connection = DBConnection.GetInstance().GetConnection()
            })
            {
                // Nama is upper-cased and wrapped in % for a contains match. A % or _ inside Nama
                // also acts as a wildcard, and a null Nama throws.
                command.Parameters.AddWithValue("@Nama", "%" + Nama.ToUpper() + "%");
                using (FbDataReader barangReader = command.ExecuteReader())
                {
                    while (barangReader.Read())
                    {
                        string BarangKode = barangReader["Kode"] is System.DBNull ? string.Empty : barangReader["Kode"].ToString();
                        string IdSatuanBarang = barangReader["idsatuan"] is System.DBNull ? string.Empty : barangReader["idsatuan"].ToString();
                        // Items with a null or empty code are skipped.
                        if (BarangKode != string.Empty)
                        {
                            using (FbCommand command2 = new FbCommand())
                            {
                                // A null price status defaults to 1 before being handed to
                                // SqlHargaJual.
                                int statusHarga = barangReader["statushargajual"] is System.DBNull ? 1 : int.Parse(barangReader["statushargajual"].ToString());
                                string sqlHargaJual = SqlHargaJual(BarangKode, statusHarga);

                                if (sqlHargaJual != string.Empty)
                                {
                                    command2.CommandType = CommandType.Text;
                                    command2.Connection = DBConnection.GetInstance().GetConnection();
                                    command2.CommandText = sqlHargaJual;
                                    // @KodeBarang is the only parameter supplied, so the generated
                                    // query text may use no other.
                                    command2.Parameters.AddWithValue("@KodeBarang", BarangKode);

                                    using (FbDataReader barangHargaReader = command2.ExecuteReader())
                                    {
                                        while (barangHargaReader.Read())
                                        {
                                            LbCariBarang gridProduk = new LbCariBarang();
                                            gridProduk.No = i;
                                            gridProduk.Nama = barangReader["Nama"] is System.DBNull ? string.Empty : barangReader["Nama"].ToString();

                                            string hargaSatuanBarang = barangHargaReader["IDSatuan"] is System.DBNull ? string.Empty : barangHargaReader["IDSatuan"].ToString();

                                            // A price row with unit ID "0" takes the item's own
                                            // unit name and ID. Any other ID, including the empty
                                            // string produced from null, takes the price row's
                                            // unit.
                                            if (hargaSatuanBarang == "0")
                                            {
                                                gridProduk.Satuan = barangReader["Satuan"] is System.DBNull ? string.Empty : barangReader["Satuan"].ToString();
                                                gridProduk.IDSatuan = IdSatuanBarang;
                                            }
                                            else
                                            {
                                                gridProduk.Satuan = barangHargaReader["Satuan"] is System.DBNull ? string.Empty : barangHargaReader["Satuan"].ToString();
                                                gridProduk.IDSatuan = hargaSatuanBarang;
                                            }

                                            gridProduk.Kode = BarangKode;
                                            // The item's barcode is used when the price row's
                                            // barcode is null or empty. Either way the result is
                                            // trimmed, and a null item barcode becomes empty text.
                                            gridProduk.Barcode = (barangHargaReader["barcode"] is System.DBNull ? barangReader["barcode"].ToString().Trim() : (barangHargaReader["barcode"].ToString() == string.Empty ? barangReader["barcode"].ToString() : barangHargaReader["barcode"].ToString())).Trim();
                                            // A null price becomes "0"; otherwise it is parsed
                                            // from its string form and formatted.
                                            gridProduk.HargaJual = barangHargaReader["HargaJual"] is System.DBNull ? "0" : CymeNo.Helper.NumberHelper.Separator(double.Parse(barangHargaReader["HargaJual"].ToString()));

                                            produks.Add(gridProduk);
                                            // i is shared by all items, so numbering continues
                                            // from one item's entries into the next.
                                            i++;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            return produks;
        }

        /// <summary>
        /// Turns a table name into a quoted Firebird identifier. Null becomes empty, the name is
        /// trimmed and upper-cased with the invariant culture, embedded double quotes are doubled,
        /// and the result is wrapped in double quotes. For example, " rak " becomes "RAK" and a"b
        /// becomes "A""B". Upper-casing matters because quoted identifiers are case-sensitive in
        /// Firebird, while unquoted names are stored in upper case.
        /// </summary>
        private static string QuoteNamaTable(string NamaTable)
        {
            return "\"" + (NamaTable ?? string.Empty).Trim().ToUpperInvariant().Replace("\"", "\"\"") + "\"";
        }
        #endregion

        #endregion
        #endregion
    }
}

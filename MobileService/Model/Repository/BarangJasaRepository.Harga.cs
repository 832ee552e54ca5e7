/*
 * Reads item pricing data from a Firebird database and shapes it into string-valued DataTables, or
 * into Pesan status messages, for the mobile service. The three instance checks (property name,
 * unit used in stock transactions, barcode taken by another item) each catch every exception and
 * report "Berhasil" with "true"/"false" in Keterangan, or "error" with the exception message. The
 * static table builders read through the shared static Conn and write their SQL into the shared
 * static StrSql before each command, and they let exceptions propagate to the caller. Several
 * builders pad to five rows, or fall back to one row per customer type from
 * PelangganRepository.GetJenisPelanggansAll, so callers get a table with the expected shape even
 * when no rows are stored. HargaMultiSatuan and DTHGSatuan call the per-item purchase-price and
 * unit-factor lookups once for each unit row.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Data;
using CymeNo.Helper;
using CymeNo.Helper.Enums;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {

        #region BarangJasa

        #region Method CRUD BarangJasa
        /// <summary>
        /// Looks for a row in the given table whose upper-cased nama equals Nama in upper case and
        /// whose status equals Status. Keterangan is "true" only if such a row exists and its Nama
        /// is not NULL. A null Nama throws inside the try, so the result comes back as "error" with
        /// the exception message.
        /// </summary>
        public Pesan CekNamaPropertiBarang(string Nama, string TabelName, string Status)
        {
            Pesan pesan = new Pesan();
            try
            {
                string strhasil = "false";
                using (FbCommand comm = new FbCommand())
                {
                    comm.CommandType = CommandType.Text;
                    // Unlike the other methods here, this one takes its connection from
                    // DBConnection.GetInstance() rather than the shared Conn field.
                    comm.Connection = DBConnection.GetInstance().GetConnection();
                    // The table name cannot be passed as a parameter, so it is spliced into the
                    // text through QuoteIdentifier, while the values go in as parameters.
                    comm.CommandText = string.Format("Select Nama from {0} where upper(nama)=@Nama and status=@Status ", QuoteIdentifier(TabelName));
                    // ToUpper uses the current culture, while the SQL side uses Firebird's
                    // upper(); both sides are folded so the comparison ignores case.
                    comm.Parameters.AddWithValue("@Nama", Nama.ToUpper());
                    comm.Parameters.AddWithValue("@Status", Status);
                    using (var reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            strhasil = reader["Nama"] != DBNull.Value ? "true" : "false";
                        }
                    }
                }
                // "Berhasil" only says that the query ran; whether the name was found is in
                // Keterangan.
                pesan.Status = "Berhasil";
                pesan.Keterangan = strhasil;
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Wraps a table name as a quoted Firebird identifier: it trims the name, upper-cases it
        /// with the invariant culture and doubles any embedded quote. For example " satuan "
        /// becomes "SATUAN" in double quotes. Upper-casing matters because quoted identifiers are
        /// case-sensitive in Firebird, and unquoted names are stored in upper case.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            return "\"" + name.Trim().ToUpperInvariant().Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Reports "true" in Keterangan when kartustok holds at least one row for this item and
        /// unit whose kodetransaksi is not 'BR0001'. "first 1" stops the scan at the first match,
        /// because only existence is needed.
        /// </summary>
        public Pesan GetCekSatuanTransaksi(string kode, string idSatuan)
        {
            Pesan pesan = new Pesan();
            try
            {
                string strhasil = "false";
                // Rows with kodetransaksi 'BR0001' are excluded, so they never count as use of the
                // unit.
                var strSQL = "select first 1 IDSATUANTRANSAKSI from kartustok where IDSATUANTRANSAKSI =@IdSatuan and kodebarang =@Kode and kodetransaksi <> 'BR0001' ";
                var command = new FbCommand(strSQL, Conn);
                command.Parameters.AddWithValue("@IdSatuan", idSatuan);
                command.Parameters.AddWithValue("@Kode", kode);
                var dr = command.ExecuteReader();
                if (dr.Read())
                {
                    strhasil = dr["IDSATUANTRANSAKSI"] != DBNull.Value ? "true" : "false";
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = strhasil;
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }

            return pesan;
        }

        public Pesan GetDuplicateBarcode(string Kode, string Barcode)
        {
            Pesan pesan = new Pesan();
            try
            {
                string strhasil = "false";
                using (FbCommand comm = new FbCommand())
                {
                    comm.CommandText = "select barcode from detailbarcode where kodebarang <> @Kode and barcode = @Barcode";
                    comm.Parameters.AddWithValue("@Kode", Kode);
                    // Only the barcode is trimmed, so stray spaces around it cannot hide a
                    // duplicate; the item code is compared as given. A null Barcode throws here
                    // and is reported as "error".
                    comm.Parameters.AddWithValue("@Barcode", Barcode.Trim());
                    comm.CommandType = CommandType.Text;
                    comm.Connection = Conn;
                    using (var reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            strhasil = reader["barcode"] != DBNull.Value ? "true" : "false";
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = strhasil;
            }
            catch (Exception e)
            {
                pesan.Status = "error";
                pesan.Keterangan = e.Message;
            }

            return pesan;
        }
        #endregion

        #region Method Barang

        #region Method Get BarangJasa

        #region General Method
        /// <summary>
        /// Builds one row per unit defined for the item in DETAILSATUAN. Each row holds the unit
        /// name, its conversion value, the two purchase prices scaled to that unit with a margin
        /// beside each, the stored selling price, and the unit id. All cells are strings, formatted
        /// through NumberHelper.Separator or ToString.
        /// </summary>
        public static DataTable HargaMultiSatuan(string KodeBarang, string HargaBeli)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("HJSATUAN");
            dataTable.Columns.Add("HJISI");
            dataTable.Columns.Add("HJHARGABELI1");
            dataTable.Columns.Add("HJMARGIN1");
            dataTable.Columns.Add("HJHARGABELI2");
            dataTable.Columns.Add("HJMARGIN2");
            dataTable.Columns.Add("HJHARGAJUAL");
            dataTable.Columns.Add("HJIDSATUAN");

            // STATUSURUT is 1 when the unit is the item's own unit in BARANG.IDSATUAN and 2
            // otherwise, so the item's own unit sorts first and the rest follow by ascending
            // NILAI. HARGAJUAL comes from a scalar subquery on DETAILHARGASATUAN and is NULL when
            // no price is stored for that unit.
            StrSql = "SELECT SATUANBARANG.NAMA AS NAMASATUAN, DETAILSATUAN.KODEBARANG, DETAILSATUAN.IDSATUAN, DETAILSATUAN.NILAI, DETAILSATUAN.HARGABELI, (SELECT HARGAJUAL FROM DETAILHARGASATUAN WHERE KODEBARANG=DETAILSATUAN.KODEBARANG AND IDSATUAN=DETAILSATUAN.IDSATUAN) AS HARGAJUAL, DETAILSATUAN.HARGAJUALMINIMAL, DETAILSATUAN.HARGAJUALMAKSIMAL, CASE WHEN (SELECT IDSATUAN FROM BARANG B WHERE B.KODE = DETAILSATUAN.KODEBARANG AND B.IDSATUAN = DETAILSATUAN.IDSATUAN) IS NULL THEN 2 ELSE 1 END AS STATUSURUT FROM DETAILSATUAN INNER JOIN SATUANBARANG ON (SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang ORDER BY STATUSURUT, DETAILSATUAN.NILAI " + " ";
            using (FbCommand command = new FbCommand(StrSql, Conn))
            {
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL unit id becomes "0". The lookup below then finds no DETAILSATUAN
                        // row for it and uses the factor 1.
                        string IDSatuan = reader["IDSATUAN"] is DBNull ? "0" : reader["IDSATUAN"].ToString();
                        // The item-level purchase price is rounded to whole units and then
                        // multiplied by the unit's NILAI factor. For example, hargabeli1 1234.6
                        // rounds to 1235, and with NILAI 12 HB1 is 14820. Each unit row costs
                        // three extra queries: the two price lookups and the factor lookup.
                        double HB1 = Math.Round(GetHargaBeliRataRata(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                        double HB2 = Math.Round(GetHargaBeliTerakhir(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                        // A unit with no stored selling price gets Hj = 0. Its margins are then
                        // computed from a difference of -HB1 and -HB2.
                        double Hj = reader["HARGAJUAL"] is DBNull ? 0 : double.Parse(reader["HARGAJUAL"].ToString());

                        // The margin cells pass the selling price minus the purchase price,
                        // together with that purchase price, to HitungHelper.DiskonPersen with the
                        // argument 2.
                        dataTable.Rows.Add(
                            reader["NamaSatuan"],
                            reader["Nilai"],
                            NumberHelper.Separator(Math.Round(HB1, 0)),
                            HitungHelper.DiskonPersen((Hj - HB1), HB1, 2).ToString(),
                            NumberHelper.Separator(Math.Round(HB2, 0)),
                            HitungHelper.DiskonPersen((Hj - HB2), HB2, 2).ToString(),
                            NumberHelper.Separator(Hj),
                            reader["IDSatuan"]
                        );
                    }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Returns BARANG.hargabeli1 for the item code, or 0 when the item is missing or the value
        /// is NULL.
        /// </summary>
        public static double GetHargaBeliRataRata(string KodeBarang)
        {
            double Hasil = 0;

            string StrSQL = "select hargabeli1 from barang where kode=@KodeBarang ";
            using (FbCommand Command = new FbCommand(StrSQL, Conn))
            {
                Command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        // Parsing goes through ToString and double.Parse, so the text the provider
                        // produces for the value must parse under the current culture, or the
                        // method throws.
                        Hasil = DR["hargabeli1"] is DBNull ? 0 : double.Parse(DR["hargabeli1"].ToString());
                    }
                }
            }

            return Hasil;
        }

        /// <summary>
        /// Same lookup as GetHargaBeliRataRata, but for hargabeli2. It also falls back to 0 when
        /// the item is missing or the value is NULL.
        /// </summary>
        public static double GetHargaBeliTerakhir(string KodeBarang)
        {
            double Hasil = 0;

            string StrSQL = "select hargabeli2 from barang where kode=@KodeBarang ";
            using (FbCommand Command = new FbCommand(StrSQL, Conn))
            {
                Command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        Hasil = DR["hargabeli2"] is DBNull ? 0 : double.Parse(DR["hargabeli2"].ToString());
                    }
                }
            }

            return Hasil;
        }

        /// <summary>
        /// Returns the conversion value NILAI of one unit of an item. It falls back to 1 both when
        /// no DETAILSATUAN row matches and when NILAI is NULL, so a missing factor leaves the
        /// multiplied price unchanged instead of zeroing it.
        /// </summary>
        public static double GetNilaiPerSatuanBarang(string KodeBarang, string IDSatuan)
        {
            double Hasil = 1;
            string StrSQL = "SELECT NILAI FROM DETAILSATUAN WHERE KODEBARANG=@KodeBarang AND IDSATUAN=@IDSatuan ";
            using (FbCommand Command = new FbCommand(StrSQL, Conn))
            {
                Command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                Command.Parameters.AddWithValue("@IDSatuan", IDSatuan);
                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        Hasil = DR["NILAI"] is DBNull ? 1 : double.Parse(DR["NILAI"].ToString());
                    }
                }
            }

            return Hasil;
        }

        #endregion

        #region Method Harga Jual
        /// <summary>
        /// Chooses the discount table for the settings screen. It acts only in ModeSettingDiskon,
        /// with StatusHargaJual 1 for discounts per customer type and 2 for discounts by quantity.
        /// Any other mode or status returns an empty DataTable with no columns.
        /// </summary>
        public static DataTable DTHargaJual(string KodeBarang, int StatusHargaJual, BaseDisplayBarang baseDisplay, double HargaJual1)
        {
            DataTable datatable = new DataTable();
            if (baseDisplay == BaseDisplayBarang.ModeSettingDiskon)
            {
                if (StatusHargaJual == 1) datatable = HargaDiskonPelanggan(KodeBarang, HargaJual1);
                else if (StatusHargaJual == 2) datatable = HargaDiskonJumlah(KodeBarang, HargaJual1);
            }

            return datatable;
        }

        /// <summary>
        /// Builds one row per customer type, ordered with STATUSDEFAULT types first. Each row holds
        /// the type's discount for this item and the price after HitungHelper.DiskonRupiahMin is
        /// applied to HargaJual, or a discount of 0 and the undiscounted price when the type has
        /// none.
        /// </summary>
        private static DataTable HargaDiskonPelanggan(string KodeBarang, double HargaJual)
        {
            // Cleared as soon as any customer type has a discount row. If none has one, the table
            // built in the loop is discarded and replaced below.
            bool IsDiskonPelangganNull = true;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("HJJENISPELANGAN");
            dataTable.Columns.Add("HJDISKON");
            dataTable.Columns.Add("HJHARGAJUAL");
            dataTable.Columns.Add("HJIDJENISPELANGAN");

            StrSql = "SELECT JENISPELANGGAN.ID, JENISPELANGGAN.NAMA AS NAMAJENISPELANGGAN FROM JENISPELANGGAN ORDER BY JENISPELANGGAN.STATUSDEFAULT DESC ";
            using (FbCommand command = new FbCommand(StrSql, Conn))
            {
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        using (FbCommand comm = new FbCommand())
                        {
                            comm.CommandText = @"SELECT DETAILDISKONPELANGGAN.KODEBARANG, DETAILDISKONPELANGGAN.IDJENISPELANGGAN, DETAILDISKONPELANGGAN.DISKON FROM DETAILDISKONPELANGGAN WHERE KODEBARANG = @KodeBarang AND DETAILDISKONPELANGGAN.IDJENISPELANGGAN=@IDJenisPelanggan";
                            comm.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                            // A second query is run for each customer type while the outer reader
                            // is still open, so there is one extra round trip per type.
                            comm.Parameters.AddWithValue("@IDJenisPelanggan", reader["ID"].ToString());
                            comm.Connection = Conn;
                            using (FbDataReader DR = comm.ExecuteReader())
                            {
                                if (DR.Read())
                                {
                                    IsDiskonPelangganNull = false;
                                    // DISKON is parsed from its text form, so a NULL discount in a
                                    // matching row makes double.Parse throw.
                                    double HargaDiskon = HitungHelper.DiskonRupiahMin(double.Parse(DR["DISKON"].ToString()), HargaJual);

                                    dataTable.Rows.Add(
                                        reader["NAMAJENISPELANGGAN"],
                                        DR["DISKON"],
                                        NumberHelper.Separator(HargaDiskon),
                                        DR["IDJENISPELANGGAN"]
                                    );
                                }
                                else dataTable.Rows.Add(reader["NAMAJENISPELANGGAN"], 0, NumberHelper.Separator(HargaJual), reader["ID"]);
                            }
                        }
                    }
                }
            }

            // When the item has no customer-type discounts at all, the rows come from
            // PelangganRepository.GetJenisPelanggansAll(string.Empty) instead, each with a zero
            // discount and the full HargaJual. That list is not ordered by STATUSDEFAULT the way
            // the query above is.
            if (IsDiskonPelangganNull)
            {
                DataTable tmpData = new DataTable();
                tmpData.Columns.Add("HJJENISPELANGAN");
                tmpData.Columns.Add("HJDISKON");
                tmpData.Columns.Add("HJHARGAJUAL");
                tmpData.Columns.Add("HJIDJENISPELANGAN");
                foreach (var item in PelangganRepository.GetJenisPelanggansAll(string.Empty))
                {
                    tmpData.Rows.Add(
                        item.Nama,
                        0,
                        NumberHelper.Separator(HargaJual),
                        item.ID
                    );
                };
                dataTable = tmpData;
            }

            return dataTable;
        }

        /// <summary>
        /// Lists the quantity discount tiers of the item as start quantity, discount and discounted
        /// price. The table is padded with placeholder rows up to five.
        /// </summary>
        private static DataTable HargaDiskonJumlah(string KodeBarang, double HargaJual)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("HJJUMLAH");
            dataTable.Columns.Add("HJDISKON");
            dataTable.Columns.Add("HJHARGAJUAL");

            StrSql = "SELECT DETAILDISKONJUMLAH.NILAIAWAL, DETAILDISKONJUMLAH.NILAIAKHIR, DETAILDISKONJUMLAH.DISKON FROM DETAILDISKONJUMLAH WHERE KODEBARANG = @KodeBarang ";
            using (FbCommand command = new FbCommand(StrSql, Conn))
            {
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    // Counts down from five as tiers are read. For example, two tiers leave 3, so
                    // three rows of 0, 0 and the full price are appended. Seven tiers leave -2,
                    // and the loop below then runs zero times, so every tier is kept and nothing
                    // is added.
                    int DataRow = 5;
                    while (reader.Read())
                    {
                        // The column is read as "Diskon" here and as "DISKON" just below; both
                        // resolve to the same column because FbDataReader matches names
                        // case-insensitively when no exact match is found.
                        double HargaDiskon = HitungHelper.DiskonRupiahMin(double.Parse(reader["Diskon"].ToString()), HargaJual);

                        dataTable.Rows.Add(
                            reader["NilaiAwal"],
                            reader["DISKON"],
                            NumberHelper.Separator(HargaDiskon)
                        );
                        DataRow--;
                    }

                    if (DataRow != 0)
                    {
                        for (int i = 0; i < DataRow; i++)
                        {
                            dataTable.Rows.Add(0, 0, NumberHelper.Separator(HargaJual));
                        }
                    }
                }
            }

            return dataTable;
        }
        #endregion

        #region Method Harga Satuan
        /// <summary>
        /// Builds the same unit price grid as HargaMultiSatuan, with "B"-prefixed column names. The
        /// units are ordered simply by NILAI and then HARGABELI, with no item's-own-unit-first
        /// rule, and a NULL NILAI is shown as "1".
        /// </summary>
        public static DataTable DTHGSatuan(string KodeBarang, string HargaBeli)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("BSATUAN");
            dataTable.Columns.Add("BNILAI");
            dataTable.Columns.Add("BHARGABELI1");
            dataTable.Columns.Add("BMARGIN1");
            dataTable.Columns.Add("BHARGABELI2");
            dataTable.Columns.Add("BMARGIN2");
            dataTable.Columns.Add("BHARGAJUAL");
            dataTable.Columns.Add("BIDSATUAN");

            StrSql = "SELECT SATUANBARANG.NAMA AS NAMASATUAN, DETAILSATUAN.HARGABELI, (SELECT HARGAJUAL FROM DETAILHARGASATUAN WHERE KODEBARANG=DETAILSATUAN.KODEBARANG AND IDSATUAN = DETAILSATUAN.IDSATUAN) AS HARGAJUAL, DETAILSATUAN.NILAI, DETAILSATUAN.IDSATUAN FROM DETAILSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILSATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang ORDER BY DETAILSATUAN.NILAI, DETAILSATUAN.HARGABELI ASC";
            using (FbCommand command = new FbCommand(StrSql, Conn))
            {
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string IDSatuan = reader["IDSATUAN"] is DBNull ? "0" : reader["IDSATUAN"].ToString();
                        // Same scaling as in HargaMultiSatuan: the rounded item price times the
                        // unit's factor, with 1 when the factor is not found.
                        double HB1 = Math.Round(GetHargaBeliRataRata(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                        double HB2 = Math.Round(GetHargaBeliTerakhir(KodeBarang), 0) * GetNilaiPerSatuanBarang(KodeBarang, IDSatuan);
                        double Hj = reader["HARGAJUAL"] is DBNull ? 0 : double.Parse(reader["HARGAJUAL"].ToString());
                        dataTable.Rows.Add(
                            reader["NAMASATUAN"],
                            reader["NILAI"] is DBNull ? "1" : reader["NILAI"].ToString(),
                            NumberHelper.Separator(Math.Round(HB1, 0)),
                            HitungHelper.DiskonPersen((Hj - HB1), HB1, 2).ToString(),
                            NumberHelper.Separator(Math.Round(HB2, 0)),
                            HitungHelper.DiskonPersen((Hj - HB2), HB2, 2).ToString(),
                            NumberHelper.Separator(Hj),
                            IDSatuan
                        );
                    }
                }
            }

            return dataTable;
        }
        #endregion

        #region Method Harga Pelanggan
        /// <summary>
        /// Returns one row per customer type with that type's stored selling price for the item, or
        /// 0 when none is stored. The price comes from a correlated subquery that matches both the
        /// item code and the type id.
        /// </summary>
        public static DataTable DTHGPelanggan(string KodeBarang)
        {
            bool IsDiskonPelangganNull = true;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("BJENISPELANGGAN");
            dataTable.Columns.Add("BHARGAJUAL");
            dataTable.Columns.Add("BIDJENISPELANGGAN");

            // The subquery column has no alias. It is still read below as "HARGAJUAL", which
            // relies on Firebird naming an unaliased scalar subquery after the column it selects.
            StrSql = "SELECT JENISPELANGGAN.NAMA, (SELECT DETAILHARGAPELANGGAN.HARGAJUAL FROM DETAILHARGAPELANGGAN WHERE DETAILHARGAPELANGGAN.KODEBARANG = @KodeBarang AND DETAILHARGAPELANGGAN.IDJENISPELANGGAN = JENISPELANGGAN.ID), JENISPELANGGAN.ID AS IDJENISPELANGGAN FROM JENISPELANGGAN ";
            using (FbCommand command = new FbCommand(StrSql, Conn))
            {
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Cleared for every customer type returned, so the fallback below runs
                        // only when JENISPELANGGAN itself returns no rows, and not when an item
                        // simply lacks prices.
                        IsDiskonPelangganNull = false;
                        dataTable.Rows.Add(
                            reader["NAMA"],
                            NumberHelper.Separator(reader["HARGAJUAL"] is DBNull ? 0 : double.Parse(reader["HARGAJUAL"].ToString())),
                            reader["IDJENISPELANGGAN"]
                        );
                    }
                }
            }

            // Fallback that fills the table from
            // PelangganRepository.GetJenisPelanggansAll(string.Empty), with a price of 0 for each
            // type.
            if (IsDiskonPelangganNull)
            {
                dataTable = null;
                DataTable tmpData = new DataTable();
                tmpData.Columns.Add("BJENISPELANGGAN");
                tmpData.Columns.Add("BHARGAJUAL");
                tmpData.Columns.Add("BIDJENISPELANGGAN");
                foreach (var item in PelangganRepository.GetJenisPelanggansAll(string.Empty))
                {
                    tmpData.Rows.Add(
                        item.Nama,
                        0,
                        item.ID
                    );
                };
                dataTable = tmpData;
            }

            return dataTable;
        }

        /// <summary>
        /// Crosses every unit row of data with every customer type, giving units × types rows. Each
        /// row takes the stored DETAILHARGAPELANGGANMULTISATUAN price when one exists, and
        /// otherwise the unit's own purchase and selling price from data. Cells of data are read by
        /// the RowNumberMultiSatuan positions.
        /// </summary>
        public static DataTable DTHGPelangganMultiSatuan(string KodeBarang, DataTable data)
        {
            bool IsDiskonPelangganNull = true;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("BJENISPELANGGAN");
            dataTable.Columns.Add("BSATUAN");
            dataTable.Columns.Add("BHARGABELI");
            dataTable.Columns.Add("BHARGAJUAL");
            dataTable.Columns.Add("BIDJENISPELANGGAN");
            dataTable.Columns.Add("BIDSATUAN");

            foreach (DataRow dr in data.Rows)
            {
                string NamaSatuan = dr[RowNumberMultiSatuan.NamaSatuan].ToString();
                string Nilai = dr[RowNumberMultiSatuan.Nilai].ToString();
                // Both prices must be text that double.Parse accepts under the current culture;
                // otherwise the exception leaves the method, since nothing here catches it.
                double HargaBeli1 = double.Parse(dr[RowNumberMultiSatuan.HargaBeli1].ToString());
                double HargaJual = double.Parse(dr[RowNumberMultiSatuan.HargaJual].ToString());
                string IDSatuan = dr[RowNumberMultiSatuan.IDSatuan].ToString();

                // The customer type list is queried again for every unit row of data, so with 3
                // units and 4 types this makes 3 type queries plus 12 price lookups.
                using (FbCommand command = new FbCommand())
                {
                    command.CommandText = "SELECT JENISPELANGGAN.ID, JENISPELANGGAN.NAMA FROM JENISPELANGGAN ";
                    command.Connection = Conn;
                    command.CommandType = CommandType.Text;
                    using (FbDataReader reader0 = command.ExecuteReader())
                    {
                        while (reader0.Read())
                        {
                            using (FbCommand command1 = new FbCommand())
                            {
                                command1.CommandText = "SELECT DETAILHARGAPELANGGANMULTISATUAN.IDJENISPELANGGAN, SATUANBARANG.NAMA AS NAMASATUAN, DETAILHARGAPELANGGANMULTISATUAN.HARGABELI, DETAILHARGAPELANGGANMULTISATUAN.HARGAJUAL, DETAILHARGAPELANGGANMULTISATUAN.IDSATUAN FROM DETAILHARGAPELANGGANMULTISATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILHARGAPELANGGANMULTISATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang AND DETAILHARGAPELANGGANMULTISATUAN.IDSATUAN = @IDSatuan AND DETAILHARGAPELANGGANMULTISATUAN.IDJENISPELANGGAN = @IDJenisPelanggan ";
                                command1.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                                command1.Parameters.AddWithValue("@IDSatuan", IDSatuan);
                                command1.Parameters.AddWithValue("@IDJenisPelanggan", reader0["ID"].ToString());
                                command1.Connection = Conn;
                                command1.CommandType = CommandType.Text;
                                using (FbDataReader reader = command1.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        // Both branches clear the flag, so the fallback below runs
                                        // only when data has no rows or no customer types exist.
                                        IsDiskonPelangganNull = false;
                                        dataTable.Rows.Add(
                                            reader0["NAMA"],
                                            reader["NAMASATUAN"],
                                            NumberHelper.Separator(reader["HARGABELI"].ToString()),
                                            NumberHelper.Separator(reader["HARGAJUAL"].ToString()),
                                            reader["IDJENISPELANGGAN"],
                                            reader["IDSATUAN"]
                                        );
                                    }
                                    else
                                    {
                                        IsDiskonPelangganNull = false;
                                        dataTable.Rows.Add(
                                            reader0["NAMA"],
                                            NamaSatuan,
                                            NumberHelper.Separator(HargaBeli1),
                                            NumberHelper.Separator(HargaJual),
                                            reader0["ID"],
                                            IDSatuan
                                        );
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Fallback built from data and
            // PelangganRepository.GetJenisPelanggansAll(string.Empty), with the unit's own prices
            // for each type. When data has no rows, it still yields an empty table with the six
            // columns.
            if (IsDiskonPelangganNull)
            {
                dataTable = null;
                DataTable tmpData = new DataTable();
                tmpData.Columns.Add("BJENISPELANGGAN");
                tmpData.Columns.Add("BSATUAN");
                tmpData.Columns.Add("BHARGABELI");
                tmpData.Columns.Add("BHARGAJUAL");
                tmpData.Columns.Add("BIDJENISPELANGGAN");
                tmpData.Columns.Add("BIDSATUAN");

                foreach (DataRow dr in data.Rows)
                {
                    string NamaSatuan = dr[RowNumberMultiSatuan.NamaSatuan].ToString();
                    string Nilai = dr[RowNumberMultiSatuan.Nilai].ToString();
                    double HargaBeli1 = double.Parse(dr[RowNumberMultiSatuan.HargaBeli1].ToString());
                    double HargaJual = double.Parse(dr[RowNumberMultiSatuan.HargaJual].ToString());
                    string IDSatuan = dr[RowNumberMultiSatuan.IDSatuan].ToString();

                    foreach (var item in PelangganRepository.GetJenisPelanggansAll(string.Empty))
                    {
                        tmpData.Rows.Add(
                            item.Nama,
                            NamaSatuan,
                            NumberHelper.Separator(HargaBeli1),
                            NumberHelper.Separator(HargaJual),
                            item.ID,
                            IDSatuan
                        );
                    };
                }

                dataTable = tmpData;
            }

            return dataTable;
        }
        #endregion

        #region Method Harga Jumlah
        /// <summary>
        /// Lists quantity price tiers for the item in ID order, showing the start quantity, the
        /// price and a range description from TextHelper.KeteranganJumlahJual. The table always has
        /// at least five rows.
        /// </summary>
        public static DataTable DTHGJumlah(string KodeBarang)
        {
            bool IsDiskonPelangganNull = true;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("BJUMLAH");
            dataTable.Columns.Add("BHARGAJUAL");
            dataTable.Columns.Add("BKETERANGAN");

            StrSql = "SELECT DETAILHGJUMLAHJUAL.NILAIAWAL, DETAILHGJUMLAHJUAL.NILAIAKHIR, DETAILHGJUMLAHJUAL.HARGAJUAL FROM DETAILHGJUMLAHJUAL WHERE KODEBARANG = @KodeBarang  ORDER BY DETAILHGJUMLAHJUAL.ID ";
            using (FbCommand command = new FbCommand(StrSql, Conn))
            {
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Cleared for each tier read, so the fallback below runs only when the
                        // item has no tiers.
                        IsDiskonPelangganNull = false;
                        dataTable.Rows.Add(
                            reader["NILAIAWAL"],
                            NumberHelper.Separator(reader["HARGAJUAL"].ToString()),
                            TextHelper.KeteranganJumlahJual(reader["NILAIAWAL"].ToString(), NumberHelper.Separator(reader["NILAIAKHIR"].ToString()))
                        );
                    }
                }
            }

            // With no tiers, five rows of zeros are built, each with the description produced from
            // "0" and "100,000".
            if (IsDiskonPelangganNull)
            {
                DataTable tmpData = new DataTable();
                tmpData.Columns.Add("BJUMLAH");
                tmpData.Columns.Add("BHARGAJUAL");
                tmpData.Columns.Add("BKETERANGAN");
                for (int i = 0; i < 5; i++)
                {
                    tmpData.Rows.Add(
                        0,
                        0,
                        TextHelper.KeteranganJumlahJual("0", "100,000")
                    );
                }
                dataTable = tmpData;
            }
            else
            {
                // With one to four tiers, "-" rows are added until there are five. For example, 3
                // tiers get 2 padding rows. More than five tiers are all kept.
                if (dataTable.Rows.Count < 5)
                {
                    for (int i = dataTable.Rows.Count; i < 5; i++)
                    {
                        dataTable.Rows.Add(
                            0,
                            0,
                            "-"
                        );
                    }
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Lists quantity price tiers per unit from DETAILHGJUMLAHJUALSATUAN in ID order. When
        /// there are none, it builds default rows from the unit list in data, using SatuanKecil to
        /// decide how many rows each unit gets.
        /// </summary>
        public static DataTable DTHGJumlahMultiSatuan(string KodeBarang, string SatuanKecil, DataTable data)
        {
            bool IsDiskonPelangganNull = true;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("BSATUAN");
            dataTable.Columns.Add("BJUMLAH");
            dataTable.Columns.Add("BHARGAJUAL");
            dataTable.Columns.Add("BIDSATUAN");
            dataTable.Columns.Add("BKETERANGAN");

            StrSql = "SELECT SATUANBARANG.NAMA, DETAILHGJUMLAHJUALSATUAN.NILAIAWAL, DETAILHGJUMLAHJUALSATUAN.NILAIAKHIR, DETAILHGJUMLAHJUALSATUAN.HARGAJUAL,DETAILHGJUMLAHJUALSATUAN.IDSATUAN FROM DETAILHGJUMLAHJUALSATUAN INNER JOIN SATUANBARANG ON(SATUANBARANG.ID = DETAILHGJUMLAHJUALSATUAN.IDSATUAN) WHERE KODEBARANG = @KodeBarang  ORDER BY DETAILHGJUMLAHJUALSATUAN.ID ";
            using (FbCommand command = new FbCommand(StrSql, Conn))
            {
                command.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Cleared for each stored tier, so the defaults below apply only when the
                        // item has no unit tiers at all.
                        IsDiskonPelangganNull = false;
                        dataTable.Rows.Add(
                            reader["NAMA"],
                            reader["NILAIAWAL"],
                            NumberHelper.Separator(reader["HARGAJUAL"].ToString()),
                            reader["IDSATUAN"],
                            TextHelper.KeteranganJumlahJual(reader["NILAIAWAL"].ToString(), NumberHelper.Separator(reader["NILAIAKHIR"].ToString()))
                        );
                    }
                }
            }

            if (IsDiskonPelangganNull)
            {
                dataTable = null;
                DataTable tmpData = new DataTable();
                tmpData.Columns.Add("BSATUAN");
                tmpData.Columns.Add("BJUMLAH");
                tmpData.Columns.Add("BHARGAJUAL");
                tmpData.Columns.Add("BIDSATUAN");
                tmpData.Columns.Add("BKETERANGAN");

                foreach (DataRow dr in data.Rows)
                {
                    string NamaSatuan = dr[RowNumberMultiSatuan.NamaSatuan].ToString();
                    string Nilai = dr[RowNumberMultiSatuan.Nilai].ToString();
                    double HargaBeli1 = double.Parse(dr[RowNumberMultiSatuan.HargaBeli1].ToString());
                    double HargaJual = double.Parse(dr[RowNumberMultiSatuan.HargaJual].ToString());
                    string IDSatuan = dr[RowNumberMultiSatuan.IDSatuan].ToString();

                    // The unit whose trimmed name equals the trimmed SatuanKecil gets five
                    // placeholder rows with "-", and every other unit gets one row with the
                    // default range text. For example, units PCS and BOX with SatuanKecil "PCS "
                    // give 5 PCS rows plus 1 BOX row, 6 in all.
                    if (SatuanKecil.Trim() == NamaSatuan.Trim())
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            tmpData.Rows.Add(
                                SatuanKecil,
                                0,
                                0,
                                IDSatuan,
                                "-"
                            );
                        }
                    }
                    else
                    {
                        tmpData.Rows.Add(
                            NamaSatuan,
                            0,
                            0,
                            IDSatuan,
                            TextHelper.KeteranganJumlahJual("0", "100,000")
                        );
                    }
                }

                dataTable = tmpData;
            }

            return dataTable;
        }
        #endregion



        #endregion

        #endregion

        #endregion

    }
}

/*
 * Loads item prices into a fixed eleven-column DataTable for a price-adjustment screen, writes the
 * adjusted prices back, and lists pending price changes. GetDataHargaJual and GetDataHargaBeli
 * read items from BARANG and compute each row's start value, adjustment and end value. The save
 * methods read the first row of such a table and update BARANG and the matching price-detail
 * table. SimpanMasterPenyesuaian inserts the adjustment header before SimpanDetailPenyesuaian,
 * which links its row to the newest header. Every query gets its connection through the static
 * Conn property, and the small static lookups serve both the save and the listing methods.
 */
using CymeNo.Helper;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using MobileService.Model.Context;
using System;
using System.Data;

namespace MobileService.Model.Repository
{
    public class PenyesuaianHargaRepository : IPenyesuaianHargaRepository
    {
        MobileService.Model.Context.IDbContextFbird _context;

        public PenyesuaianHargaRepository(MobileService.Model.Context.IDbContextFbird context)
        {
            _context = context;
        }

        /// <summary>
        /// Each access asks the DBConnection singleton for its connection, so the instance and
        /// static methods below all run on whatever connection that helper hands out.
        /// </summary>
        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }
        
        /// <summary>
        /// Builds one result row per nonzero sale price found for each active item of the chosen
        /// kind. The item's statushargajual picks which detail price table is read. Each price gets
        /// the adjustment applied, and rows are numbered consecutively from 1.
        /// </summary>
        public DataTable GetDataHargaJual(string TipePenyesuaian, double Penyesuaian, string JenisPelanggan, string Kategori ,string SubKategori,string baseStatusJBarang)
        {
            string sql = "";
            // The "Semua" choice means no filter, so the ID lookup is skipped and the matching SQL
            // fragment below is left empty.
            string idJenisPelanggan = JenisPelanggan == "Semua" ? string.Empty : PelangganRepository.GetIDJenisPelanggan(JenisPelanggan);
            string idJenis = Kategori == "Semua" ? string.Empty : BarangJasaRepository.GetIDKategori2(Kategori,baseStatusJBarang);
            string idMerk = SubKategori == "Semua" ? string.Empty : BarangJasaRepository.GetIDSubKategori2(SubKategori,baseStatusJBarang);
            // These fragments are appended to the queries only when a filter is chosen. Each
            // carries a placeholder that is bound later only if it appears in the final SQL text.
            string jpelanggan = JenisPelanggan == "Semua" ? string.Empty : " and dh.idjenispelanggan = @IDJENISPELANGGAN ";
            string jenis = Kategori == "Semua" ? string.Empty : " and b.idjenis = @IDJENIS ";
            string merk = SubKategori == "Semua" ? string.Empty : "  and b.idmerk = @IDMERK ";
            // Counts only the rows actually added, so numbering has no gaps when zero prices are
            // skipped.
            int No = 1;

            //Barang
            if (baseStatusJBarang == "Barang")
            {
                // Only the Barang kind adds the sub-category filter. For Jasa and Paket the
                // sub-category ID may still be looked up, but no @IDMERK placeholder exists, so it
                // is never bound.
                sql = "select b.kode, b.nama, b.namasatuan, b.idsatuan, b.statusbarang, b.statushargajual from barang b where b.statusaktif = 1 and b.statusbarang=1 " + jenis + merk;
            }
            //Jasa
            else if (baseStatusJBarang == "Jasa")
            {
                // Jasa and Paket differ from Barang only in the statusbarang value and in lacking
                // the sub-category condition.
                sql = "select b.kode, b.nama, b.namasatuan, b.idsatuan, b.statusbarang, b.statushargajual from barang b where b.statusaktif = 1 and b.statusbarang=2 " + jenis;
            }
            //Paket
            else if (baseStatusJBarang == "Paket")
            {
                sql = "select b.kode, b.nama, b.namasatuan, b.idsatuan, b.statusbarang, b.statushargajual from barang b where b.statusaktif = 1 and b.statusbarang=5 " + jenis;
            }

            // This column order is the layout that GetDataHargaBeli also builds and that the save
            // methods read by name: StsHarga picks the save path, IDHarga identifies the detail
            // row, and IDSatuan identifies the unit.
            DataTable Result = new DataTable();
            Result.Columns.Add("No");
            Result.Columns.Add("Kode");
            Result.Columns.Add("Nama");
            Result.Columns.Add("Satuan");
            Result.Columns.Add("NilaiAwal");
            Result.Columns.Add("Penyesuaian");
            Result.Columns.Add("NilaiAkhir");
            Result.Columns.Add("Keterangan");
            Result.Columns.Add("StsHarga");
            Result.Columns.Add("IDHarga");
            Result.Columns.Add("IDSatuan");

            using (FbCommand Command = new FbCommand(sql, Conn))
            {
                // Parameters are bound only when their placeholder is in the SQL, because binding
                // a name the statement does not contain would fail or mismatch.
                if (sql.Contains("@IDJENIS"))
                    Command.Parameters.AddWithValue("@IDJENIS", idJenis);
                if (sql.Contains("@IDMERK"))
                    Command.Parameters.AddWithValue("@IDMERK", idMerk);

                using (FbDataReader DR = Command.ExecuteReader())
                {
                    while (DR.Read())
                    {
                        // A null status becomes "0", which matches none of the branches below, so
                        // such an item produces no rows.
                        string statushargajual = DR["statushargajual"] is DBNull ? "0" : DR["statushargajual"].ToString();
                        string kode = DR["kode"] is DBNull ? string.Empty : DR["kode"].ToString();
                        string idsatuan = DR["idsatuan"] is DBNull ? "0" : DR["idsatuan"].ToString();
                        string sql2 = string.Empty;


                        // Statuses 1, 4 and 5 are read only when all customer types are requested,
                        // so a specific customer type lists only items priced per customer type
                        // (statuses 2 and 3). Status 1 selects a literal '0' as id, which is why
                        // its save path keys on Kode and IDSatuan instead of IDHarga.
                        if (statushargajual == "1" && JenisPelanggan == "Semua")
                        {
                            sql2 = "Select '0' as id, dh.hargajual from detailhargasatuan dh where dh.kodebarang = @KODE and dh.idsatuan = @IDSATUAN";
                        }
                        else if (statushargajual == "2")
                        {
                            // Status 2 reads every customer-type price for the item, narrowed to
                            // one type when jpelanggan carries the @IDJENISPELANGGAN condition.
                            sql2 = "Select dh.id, dh.hargajual, dh.idjenispelanggan from detailhargapelanggan dh where dh.kodebarang = @KODE " + jpelanggan;
                        }
                        else if (statushargajual == "3")
                        {
                            sql2 = "Select dh.id, dh.hargajual, dh.idjenispelanggan from detailhargapelangganmultisatuan dh where dh.kodebarang = @KODE and dh.idsatuan = @IDSATUAN " + jpelanggan;
                        }
                        else if(statushargajual == "4" && JenisPelanggan == "Semua") {
                            // Statuses 4 and 5 read quantity-tier prices. They also select
                            // nilaiawal and nilaiakhir, which become the Keterangan text below.
                            sql2 = "Select dh.id, dh.hargajual, dh.nilaiawal, dh.nilaiakhir from detailhgjumlahjual dh where dh.kodebarang = @KODE ";
                        }
                        else if(statushargajual == "5" && JenisPelanggan == "Semua") {
                            sql2 = "Select dh.id, dh.hargajual, dh.nilaiawal, dh.nilaiakhir from detailhgjumlahjualsatuan dh where dh.kodebarang = @KODE and dh.idsatuan = @IDSATUAN ";
                        }

                        // An item whose status matches no branch leaves sql2 empty and is skipped
                        // entirely.
                        if(sql2 != string.Empty)
                        {
                            using (FbCommand CommandDetail = new FbCommand())
                            {
                                CommandDetail.CommandText = sql2;

                                // The detail query runs while the outer reader DR is still open,
                                // so all of one item's detail rows are consumed before DR advances
                                // to the next item.
                                CommandDetail.Connection = Conn;
                                CommandDetail.CommandType = CommandType.Text;

                                CommandDetail.Parameters.AddWithValue("@KODE", kode);
                                if (sql2.Contains("@IDSATUAN"))
                                    CommandDetail.Parameters.AddWithValue("@IDSATUAN", idsatuan);
                                if (sql2.Contains("@IDJENISPELANGGAN"))
                                    CommandDetail.Parameters.AddWithValue("@IDJENISPELANGGAN", idJenisPelanggan);

                                using (FbDataReader DRDetail = CommandDetail.ExecuteReader())
                                {
                                    while (DRDetail.Read())
                                    {
                                        int nomor = No;
                                        string kodebarang = kode;
                                        // Name and unit come from the outer item row, so every
                                        // detail price of one item repeats them.
                                        string nama = DR["Nama"] is DBNull ? string.Empty : DR["Nama"].ToString();
                                        string satuan = DR["namasatuan"] is DBNull ? string.Empty : DR["namasatuan"].ToString();
                                        // The price is parsed from its string form, so the result
                                        // depends on the current culture's number format.
                                        double nilaiawal = DRDetail["hargajual"] is DBNull ? 0 : double.Parse(DRDetail["hargajual"].ToString());
                                        double penyesuaian = Penyesuaian;
                                        double nilaiakhir = 0;

                                        // For "Rupiah" the adjustment is added as an amount, e.g.
                                        // 10000 + 500 = 10500. For any other type, whatever
                                        // HitungHelper.DiskonRupiahFull returns for the adjustment
                                        // and start price is added instead.
                                        if (TipePenyesuaian == "Rupiah")
                                            nilaiakhir = nilaiawal + penyesuaian;
                                        else
                                            nilaiakhir = nilaiawal + HitungHelper.DiskonRupiahFull(Penyesuaian, nilaiawal);

                                        // Status 1 shows "-", statuses 2 and 3 show the
                                        // customer-type name of the detail row, and statuses 4 and
                                        // 5 show the tier range built from NILAIAWAL and the
                                        // separator-formatted NILAIAKHIR.
                                        string keterangan = "";
                                        if (statushargajual == "1")
                                            keterangan = "-";
                                        else if (statushargajual == "2")
                                            keterangan = PelangganRepository.GetNamaJPelangganStt(DRDetail["idjenispelanggan"].ToString());
                                        else if (statushargajual == "3")
                                            keterangan = PelangganRepository.GetNamaJPelangganStt(DRDetail["idjenispelanggan"].ToString());
                                        else if (statushargajual == "4")
                                            keterangan = TextHelper.KeteranganJumlahJual(DRDetail["NILAIAWAL"].ToString(), NumberHelper.Separator(DRDetail["NILAIAKHIR"].ToString()));
                                        else if (statushargajual == "5")
                                            keterangan = TextHelper.KeteranganJumlahJual(DRDetail["NILAIAWAL"].ToString(), NumberHelper.Separator(DRDetail["NILAIAKHIR"].ToString()));
                                        string stsharga = DR["statushargajual"] is DBNull ? string.Empty : DR["statushargajual"].ToString();
                                        // IDHarga holds the detail row's id, which SimpanHargaJual
                                        // uses to update that exact row for statuses 2 to 5.
                                        string idha = DRDetail["id"] is DBNull ? string.Empty : DRDetail["id"].ToString();
                                        string idsat = idsatuan;

                                        // Zero prices are left out and do not consume a number,
                                        // e.g. prices 0, 5000, 7000 become rows No 1 and 2.
                                        if (nilaiawal != 0)
                                        {
                                            Result.Rows.Add(nomor, kodebarang, nama, satuan, nilaiawal, penyesuaian, nilaiakhir, keterangan, stsharga, idha, idsat);
                                            No = No + 1;
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Builds the same eleven-column table for purchase prices, taken from BARANG.hargabeli2
        /// with no detail tables. Only goods (statusbarang=1) are listed, whatever
        /// baseStatusJBarang is; that value only steers the category and sub-category ID lookups.
        /// </summary>
        public DataTable GetDataHargaBeli(string TipePenyesuaian, double Penyesuaian, string JenisPelanggan, string Kategori, string SubKategori,string baseStatusJBarang)
        {
            string idJenis = Kategori == "Semua" ? string.Empty : BarangJasaRepository.GetIDKategori2(Kategori, baseStatusJBarang);
            string idMerk = SubKategori == "Semua" ? string.Empty : BarangJasaRepository.GetIDSubKategori2(SubKategori, baseStatusJBarang);
            string jenis = Kategori == "Semua" ? string.Empty : " and b.idjenis = @IDJENIS ";
            string merk = SubKategori == "Semua" ? string.Empty : "  and b.idmerk = @IDMERK ";
            int No = 1;

            // Both category and sub-category conditions apply here, and each placeholder is bound
            // below only when present.
            string sql = "select b.kode, b.nama, b.namasatuan, b.idsatuan, b.statusbarang, b.hargabeli2, b.statushargajual from barang b where b.statusaktif = 1 and b.statusbarang=1 " + jenis + merk;

            DataTable Result = new DataTable();
            Result.Columns.Add("No");
            Result.Columns.Add("Kode");
            Result.Columns.Add("Nama");
            Result.Columns.Add("Satuan");
            Result.Columns.Add("NilaiAwal");
            Result.Columns.Add("Penyesuaian");
            Result.Columns.Add("NilaiAkhir");
            Result.Columns.Add("Keterangan");
            Result.Columns.Add("StsHarga");
            Result.Columns.Add("IDHarga");
            Result.Columns.Add("IDSatuan");

            using (FbCommand Command = new FbCommand(sql, Conn))
            {
                if (sql.Contains("@IDJENIS"))
                    Command.Parameters.AddWithValue("@IDJENIS", idJenis);
                if (sql.Contains("@IDMERK"))
                    Command.Parameters.AddWithValue("@IDMERK", idMerk);

                using (FbDataReader DR = Command.ExecuteReader())
                {
                    while (DR.Read())
                    {
                        // StsHarga still carries the sale-price status, even though the purchase
                        // price does not depend on it.
                        string statushargajual = DR["statushargajual"] is DBNull ? "0" : DR["statushargajual"].ToString();
                        string kode = DR["kode"] is DBNull ? string.Empty : DR["kode"].ToString();
                        string idsatuan = DR["idsatuan"] is DBNull ? "0" : DR["idsatuan"].ToString();
                        
                        int nomor = No;
                        string kodebarang = kode;
                        string nama = DR["Nama"] is DBNull ? string.Empty : DR["Nama"].ToString();
                        string satuan = DR["namasatuan"] is DBNull ? string.Empty : DR["namasatuan"].ToString();
                        // A null purchase price becomes 0, and such an item is then left out by
                        // the check below.
                        double nilaiawal = DR["hargabeli2"] is DBNull ? 0 : double.Parse(DR["hargabeli2"].ToString());
                        double penyesuaian = Penyesuaian;
                        double nilaiakhir = 0;

                        // The same adjustment rule as GetDataHargaJual applies: "Rupiah" adds the
                        // amount, e.g. 8000 + (-200) = 7800, and any other type adds what
                        // DiskonRupiahFull returns.
                        if (TipePenyesuaian == "Rupiah")
                            nilaiakhir = nilaiawal + penyesuaian;
                        else
                            nilaiakhir = nilaiawal + HitungHelper.DiskonRupiahFull(Penyesuaian, nilaiawal);

                        string keterangan = "";
                        string stsharga = DR["statushargajual"] is DBNull ? string.Empty : DR["statushargajual"].ToString();
                        // Keterangan and IDHarga stay empty because a purchase price is stored on
                        // BARANG itself; SimpanHargaBeli needs only Kode and NilaiAkhir.
                        string idha = "";
                        string idsat = idsatuan;

                        // Numbering advances only for added rows, as in GetDataHargaJual.
                        if (nilaiawal != 0)
                        {
                            Result.Rows.Add(nomor, kodebarang, nama, satuan, nilaiawal, penyesuaian, nilaiakhir, keterangan, stsharga, idha, idsat);
                            No = No + 1;
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Inserts one adjustment header row. It returns "Berhasil" on success or the exception
        /// message on any failure, so callers must compare the returned text rather than catch
        /// exceptions. SimpanDetailPenyesuaian depends on this row being the newest one in
        /// PENYESUAIANHARGA.
        /// </summary>
        public string SimpanMasterPenyesuaian(string IDPelanggan, string KodeUser, DateTime Tanggal, string Tipe, string JenisPenyesuaian, string NilaiPenyesuaian, string Keterangan)
        {
            string sql = "";

            try
            {
                using (FbCommand Command = Conn.CreateCommand())
                {
                    Command.CommandText = "INSERT INTO PENYESUAIANHARGA (IDJENISPELANGGAN, KODEUSER, TANGGAL, TIPE, JENISPENYESUAIAN, NILAIPENYESUAIAN, KETERANGAN, TGLTAMBAH) VALUES (@IDJENISPELANGGAN, @KODEUSER, @TANGGAL, @TIPE, @JENISPENYESUAIAN, @NILAIPENYESUAIAN, @KETERANGAN, @TGLTAMBAH);";
                    Command.CommandType = CommandType.Text;

                    // An empty customer-type ID is stored as "0", which stands for the all-types
                    // choice. The second argument of AddWithValue is only the first value; the
                    // Value assignment replaces it.
                    Command.Parameters.AddWithValue("@IDJENISPELANGGAN", FbDbType.Integer).Value = IDPelanggan == string.Empty ? "0" : IDPelanggan;
                    Command.Parameters.AddWithValue("@KODEUSER", FbDbType.VarChar).Value = KodeUser;
                    // Both timestamps are passed as "yyyy/MM/dd HH:mm:ss" strings, so the provider
                    // must convert the text to a timestamp. TGLTAMBAH records the server's local
                    // time at insert.
                    Command.Parameters.AddWithValue("@TANGGAL", FbDbType.TimeStamp).Value = Tanggal.ToString("yyyy/MM/dd HH:mm:ss");
                    Command.Parameters.AddWithValue("@TIPE", FbDbType.SmallInt).Value = Tipe;
                    Command.Parameters.AddWithValue("@JENISPENYESUAIAN", FbDbType.SmallInt).Value = JenisPenyesuaian;
                    Command.Parameters.AddWithValue("@NILAIPENYESUAIAN", FbDbType.Numeric).Value = NilaiPenyesuaian;
                    Command.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = Keterangan;
                    Command.Parameters.AddWithValue("@TGLTAMBAH", FbDbType.TimeStamp).Value = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                    Command.ExecuteNonQuery();
                }
                sql = "Berhasil";
            }
            catch (Exception EC)
            {
                // Any failure, including connection errors, is turned into its message text
                // instead of being rethrown.
                sql = EC.Message;
            }
            return sql;
        }

        /// <summary>
        /// Saves the adjusted sale price from row 0 of Obj, so one call handles one price row.
        /// StsHarga chooses which detail table gets NilaiAkhir. For statuses 2 to 5, BARANG's three
        /// base sale prices are overwritten too, but only when the detail row is the default
        /// customer type or the tier that starts at "0". The statements run one at a time with no
        /// transaction in this method, so a failure in a later statement leaves earlier updates in
        /// place and returns the exception text.
        /// </summary>
        public string SimpanHargaJual(DataTable Obj, string DefaultIDJenisPelanggan)
        {
            string sql = "";

            try
            {
                // Status 1 always updates BARANG and then the per-unit price row found by Kode and
                // IDSatuan, because its IDHarga is the literal '0' from the read query.
                if(Obj.Rows[0]["StsHarga"].ToString() == "1")
                {
                    using (FbCommand CommandDitail = Conn.CreateCommand())
                    {
                        // All three sale-price columns get the same NilaiAkhir.
                        CommandDitail.CommandText = "UPDATE BARANG SET HARGAJUAL1 = @HARGAJUAL1, HARGAJUAL2 = @HARGAJUAL2, HARGAJUAL3 = @HARGAJUAL3 WHERE(KODE = @KODE);";
                        CommandDitail.CommandType = CommandType.Text;

                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL1", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL2", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL3", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Obj.Rows[0]["Kode"];

                        CommandDitail.ExecuteNonQuery();
                    }

                    using (FbCommand CommandDitail = Conn.CreateCommand())
                    {
                        CommandDitail.CommandText = "UPDATE DETAILHARGASATUAN SET HARGAJUAL = @HARGAJUAL WHERE(KODEBARANG = @KODEBARANG) AND(IDSATUAN = @IDSATUAN);";
                        CommandDitail.CommandType = CommandType.Text;

                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL", FbDbType.VarChar).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@KODEBARANG", FbDbType.Char).Value = Obj.Rows[0]["Kode"];
                        CommandDitail.Parameters.AddWithValue("@IDSATUAN", FbDbType.Char).Value = Obj.Rows[0]["IDSatuan"];

                        CommandDitail.ExecuteNonQuery();
                    }
                }
                else if (Obj.Rows[0]["StsHarga"].ToString() == "2")
                {
                    // GetIDJenisPelanggan is told to read DETAILHARGAPELANGGAN here, since its
                    // default table is the multi-unit one. BARANG is updated only when this price
                    // row's customer type equals DefaultIDJenisPelanggan. The string comparison
                    // means "5" and "05" would not match.
                    if(GetIDJenisPelanggan(Obj.Rows[0]["IDHarga"].ToString(), "DETAILHARGAPELANGGAN") == DefaultIDJenisPelanggan)
                    {
                        using (FbCommand CommandDitail = Conn.CreateCommand())
                        {
                            CommandDitail.CommandText = "UPDATE BARANG SET HARGAJUAL1 = @HARGAJUAL1, HARGAJUAL2 = @HARGAJUAL2, HARGAJUAL3 = @HARGAJUAL3 WHERE(KODE = @KODE);";
                            CommandDitail.CommandType = CommandType.Text;

                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL1", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL2", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL3", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Obj.Rows[0]["Kode"];

                            CommandDitail.ExecuteNonQuery();
                        }
                    }

                    using (FbCommand CommandDitail = Conn.CreateCommand())
                    {
                        // The detail row itself is updated by its id in every status-2 case,
                        // whether or not BARANG was touched.
                        CommandDitail.CommandText = "UPDATE DETAILHARGAPELANGGAN SET HARGAJUAL = @HARGAJUAL WHERE(ID = @ID);";
                        CommandDitail.CommandType = CommandType.Text;

                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL", FbDbType.VarChar).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@ID", FbDbType.Char).Value = Obj.Rows[0]["IDHarga"].ToString();

                        CommandDitail.ExecuteNonQuery();
                    }
                }
                else if (Obj.Rows[0]["StsHarga"].ToString() == "3")
                {
                    // Status 3 relies on the lookup's default table,
                    // DETAILHARGAPELANGGANMULTISATUAN, and otherwise mirrors status 2.
                    if (GetIDJenisPelanggan(Obj.Rows[0]["IDHarga"].ToString()) == DefaultIDJenisPelanggan)
                    {
                        using (FbCommand CommandDitail = Conn.CreateCommand())
                        {
                            CommandDitail.CommandText = "UPDATE BARANG SET HARGAJUAL1 = @HARGAJUAL1, HARGAJUAL2 = @HARGAJUAL2, HARGAJUAL3 = @HARGAJUAL3 WHERE(KODE = @KODE);";
                            CommandDitail.CommandType = CommandType.Text;

                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL1", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL2", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL3", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Obj.Rows[0]["Kode"];

                            CommandDitail.ExecuteNonQuery();
                        }
                    }
                    
                    using (FbCommand CommandDitail = Conn.CreateCommand())
                    {
                        CommandDitail.CommandText = "UPDATE DETAILHARGAPELANGGANMULTISATUAN SET HARGAJUAL = @HARGAJUAL WHERE(ID = @ID);";
                        CommandDitail.CommandType = CommandType.Text;

                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@ID", FbDbType.Integer).Value = Obj.Rows[0]["IDHarga"].ToString();

                        CommandDitail.ExecuteNonQuery();
                    }
                }
                else if (Obj.Rows[0]["StsHarga"].ToString() == "4")
                {
                    // GetJmlNilaiAwal returns the tier's NILAIAWAL only when its NILAIAKHIR is
                    // above 0, and an empty string otherwise. So BARANG is updated only for a tier
                    // starting at "0". Example: a tier 0 to 10 returns "0" and updates BARANG,
                    // while a tier 11 to 20 returns "11" and updates only DETAILHGJUMLAHJUAL.
                    if (GetJmlNilaiAwal(Obj.Rows[0]["IDHarga"].ToString()).Trim() == "0")
                    {
                        using (FbCommand CommandDitail = Conn.CreateCommand())
                        {
                            CommandDitail.CommandText = "UPDATE BARANG SET HARGAJUAL1 = @HARGAJUAL1, HARGAJUAL2 = @HARGAJUAL2, HARGAJUAL3 = @HARGAJUAL3 WHERE(KODE = @KODE);";
                            CommandDitail.CommandType = CommandType.Text;

                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL1", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL2", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL3", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Obj.Rows[0]["Kode"];

                            CommandDitail.ExecuteNonQuery();
                        }
                    }

                    using (FbCommand CommandDitail = Conn.CreateCommand())
                    {
                        CommandDitail.CommandText = "UPDATE DETAILHGJUMLAHJUAL SET HARGAJUAL = @HARGAJUAL WHERE(ID = @ID);";
                        CommandDitail.CommandType = CommandType.Text;

                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL", FbDbType.VarChar).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@ID", FbDbType.TimeStamp).Value = Obj.Rows[0]["IDHarga"].ToString();

                        CommandDitail.ExecuteNonQuery();
                    }
                }
                else if (Obj.Rows[0]["StsHarga"].ToString() == "5")
                {
                    // Status 5 applies the same tier rule to DETAILHGJUMLAHJUALSATUAN through
                    // GetJmlSatuanNilaiAwal.
                    if (GetJmlSatuanNilaiAwal(Obj.Rows[0]["IDHarga"].ToString()).Trim() == "0")
                    {
                        using (FbCommand CommandDitail = Conn.CreateCommand())
                        {
                            CommandDitail.CommandText = "UPDATE BARANG SET HARGAJUAL1 = @HARGAJUAL1, HARGAJUAL2 = @HARGAJUAL2, HARGAJUAL3 = @HARGAJUAL3 WHERE(KODE = @KODE);";
                            CommandDitail.CommandType = CommandType.Text;

                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL1", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL2", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@HARGAJUAL3", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                            CommandDitail.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Obj.Rows[0]["Kode"];

                            CommandDitail.ExecuteNonQuery();
                        }
                    }
                    using (FbCommand CommandDitail = Conn.CreateCommand())
                    {
                        CommandDitail.CommandText = "UPDATE DETAILHGJUMLAHJUALSATUAN SET HARGAJUAL = @HARGAJUAL WHERE (ID = @ID);";
                        CommandDitail.CommandType = CommandType.Text;

                        CommandDitail.Parameters.AddWithValue("@HARGAJUAL", FbDbType.VarChar).Value = Obj.Rows[0]["NilaiAkhir"];
                        CommandDitail.Parameters.AddWithValue("@ID", FbDbType.TimeStamp).Value = Obj.Rows[0]["IDHarga"].ToString();

                        CommandDitail.ExecuteNonQuery();
                    }
                }
                // Reached for any StsHarga, including values outside 1 to 5, for which nothing was
                // written.
                sql = "Berhasil";
            }
            catch (Exception EC)
            {
                sql = EC.Message;
            }
            return sql;
        }

        /// <summary>
        /// Writes NilaiAkhir from row 0 of Obj into BARANG.HARGABELI2 for that item's Kode, the
        /// same column GetDataHargaBeli reads as NilaiAwal. It returns "Berhasil" or the exception
        /// message.
        /// </summary>
        public string SimpanHargaBeli(DataTable Obj)
        {
            string sql = "";

            try
            {
                using (FbCommand Command = Conn.CreateCommand())
                {
                    Command.CommandText = "UPDATE BARANG SET HARGABELI2 = @HARGABELI2 WHERE(KODE = @KODE);";
                    Command.CommandType = CommandType.Text;

                    Command.Parameters.AddWithValue("@HARGABELI2", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                    Command.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Obj.Rows[0]["Kode"];

                    Command.ExecuteNonQuery();
                }
                sql = "Berhasil";
            }
            catch (Exception EC)
            {
                sql = EC.Message;
            }
            return sql;
        }

        /// <summary>
        /// Inserts one adjustment detail row from row 0 of Obj and returns "Berhasil" or the
        /// exception message. Call it after SimpanMasterPenyesuaian so the row attaches to that
        /// header.
        /// </summary>
        public string SimpanDetailPenyesuaian(DataTable Obj) {
            string sql = "";

            try {
                using(FbCommand Command = Conn.CreateCommand()) {
                    // The header is found as the largest PENYESUAIANHARGA ID when this statement
                    // runs, not passed in. Any header inserted in between would receive this
                    // detail row instead.
                    Command.CommandText = "INSERT INTO DETAILPENYESUAIANHARGA (IDPENYESUAIANHARGA, KODEBARANG, IDSATUAN, PENYESUAIAN, NILAIAWAL, NILAIAKHIR, KETERANGAN) VALUES ((SELECT MAX(ID) FROM PENYESUAIANHARGA), @KODEBARANG, @IDSATUAN, @PENYESUAIAN, @NILAIAWAL, @NILAIAKHIR, @KETERANGAN);";
                    Command.CommandType = CommandType.Text;

                    // Kode, IDSatuan, Penyesuaian, NilaiAwal, NilaiAkhir and Keterangan are read
                    // by the column names that the GetDataHarga methods create.
                    Command.Parameters.AddWithValue("@KODEBARANG", FbDbType.Char).Value = Obj.Rows[0]["Kode"];
                    Command.Parameters.AddWithValue("@IDSATUAN", FbDbType.Integer).Value = Obj.Rows[0]["IDSatuan"];
                    Command.Parameters.AddWithValue("@PENYESUAIAN", FbDbType.SmallInt).Value = Obj.Rows[0]["Penyesuaian"];
                    Command.Parameters.AddWithValue("@NILAIAWAL", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAwal"];
                    Command.Parameters.AddWithValue("@NILAIAKHIR", FbDbType.Numeric).Value = Obj.Rows[0]["NilaiAkhir"];
                    Command.Parameters.AddWithValue("@KETERANGAN", FbDbType.VarChar).Value = Obj.Rows[0]["Keterangan"];

                    Command.ExecuteNonQuery();
                }
                sql = "Berhasil";
            }
            catch (Exception EC) {
                sql = EC.Message;
            }
            return sql;
        }

        /// <summary>
        /// Returns the IDJENISPELANGGAN of the row with the given ID in Tabel, which defaults to
        /// DETAILHARGAPELANGGANMULTISATUAN. It returns an empty string when no row matches or the
        /// value is null, which never equals a nonempty default ID in SimpanHargaJual.
        /// </summary>
        public static string GetIDJenisPelanggan(string ID, string Tabel = "DETAILHARGAPELANGGANMULTISATUAN")
        {
            string result = string.Empty;
            // The table name is built into the SQL text because identifiers cannot be bound as
            // parameters; only the ID is bound.
            string sql = "select IDJENISPELANGGAN from " + Tabel + " where ID = @ID ";

            using (FbCommand Command = new FbCommand(sql, Conn))
            {
                // A null ID is bound as an empty string, so the lookup runs and finds no match
                // rather than failing.
                Command.Parameters.AddWithValue("@ID", ID ?? string.Empty);

                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        result = DR["IDJENISPELANGGAN"] is DBNull ? string.Empty : DR["IDJENISPELANGGAN"].ToString();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one DETAILHGJUMLAHJUAL tier by ID. It returns its NILAIAWAL as text when
        /// NILAIAKHIR is greater than 0, otherwise an empty string.
        /// </summary>
        public static string GetJmlNilaiAwal(string ID)
        {
            string result = string.Empty;
            string sql = "select NILAIAWAL, NILAIAKHIR from DETAILHGJUMLAHJUAL where ID = @ID ";

            using (FbCommand Command = new FbCommand(sql, Conn))
            {
                Command.Parameters.AddWithValue("@ID", ID ?? string.Empty);

                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        string NilaiAwal = DR["NILAIAWAL"] is DBNull ? string.Empty : DR["NILAIAWAL"].ToString();
                        string NilaiAkhir = DR["NILAIAKHIR"] is DBNull ? string.Empty : DR["NILAIAKHIR"].ToString();

                        // A tier whose NILAIAKHIR is 0 or negative falls through to the empty
                        // result, so SimpanHargaJual treats it as not the base tier.
                        if (double.Parse(NilaiAkhir) > 0) return NilaiAwal;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same rule as GetJmlNilaiAwal, read from DETAILHGJUMLAHJUALSATUAN for per-unit tiers.
        /// </summary>
        public static string GetJmlSatuanNilaiAwal(string ID)
        {
            string result = string.Empty;
            string sql = "select NILAIAWAL, NILAIAKHIR from DETAILHGJUMLAHJUALSATUAN where ID = @ID ";

            using (FbCommand Command = new FbCommand(sql, Conn))
            {
                Command.Parameters.AddWithValue("@ID", ID ?? string.Empty);

                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        string NilaiAwal = DR["NILAIAWAL"] is DBNull ? string.Empty : DR["NILAIAWAL"].ToString();
                        string NilaiAkhir = DR["NILAIAKHIR"] is DBNull ? string.Empty : DR["NILAIAKHIR"].ToString();

                        if (double.Parse(NilaiAkhir) > 0) return NilaiAwal;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lists pending price changes for goods matching the search text by name, code or barcode,
        /// with the current cost and sale price beside the old and new price. The status column is
        /// computed in SQL.
        /// </summary>
        public DataTable GetDataPerubahanHarga(string Cari, string Kategori, string SubKategori, string baseStatusJBarang)
        {
            string jenis = Kategori == "Semua" ? string.Empty : " and barang.idjenis = @IDJENIS ";
            string merk = SubKategori == "Semua" ? string.Empty : "  and barang.idmerk = @IDMERK ";

            DataTable Result = new DataTable();

            // The status ladder gives 'Baru' for statusperubahanharga 3, and otherwise compares
            // the old and new price. For example, old 10000 and new 12000 give 'Naik', 12000 to
            // 10000 gives 'Turun', and equal prices give 'Tetap'. The inner join on DETAILBARCODE
            // for the item's own unit yields one row per barcode of that unit and drops items with
            // none.
            string strSQL = "select barang.kode as kodebarang, barang.nama, barang.namasatuan, barang.hargabeli1 as hpp, barang.hargajual1 as hargajual,\r\n" +
                            "            perubahanhargabarang.hargalama, perubahanhargabarang.hargabaru,\r\n" +
                            "            case when perubahanhargabarang.statusperubahanharga = 3 then 'Baru' else\r\n" +
                            "            case when perubahanhargabarang.hargalama < perubahanhargabarang.hargabaru then 'Naik' else\r\n" +
                            "            case when perubahanhargabarang.hargalama > perubahanhargabarang.hargabaru then 'Turun' else\r\n" +
                            "            'Tetap' end end end as statusperubahanharga, 'UBAH' as ubahharga, barang.idsatuan  \r\n" +
                            "        from perubahanhargabarang\r\n" +
                            "        inner join barang on (barang.kode = perubahanhargabarang.kodebarang)\r\n" +
                            "        inner join DETAILBARCODE on (barang.kode = DETAILBARCODE.KODEBARANG and barang.idsatuan = DETAILBARCODE.IDSATUAN)\r\n" +
                            "        where barang.statusbarang=1 and (upper(barang.nama) like @CARINAMA \r\n" +
                            "                               or upper(barang.kode) like @CARIKODE \r\n" +
                            "                               or DETAILBARCODE.BARCODE like @CARIBARCODE) \r\n" +
                            "                            and perubahanhargabarang.statusubah = 0 \r\n" +
                            "                          and perubahanhargabarang.statusperubahanharga <> 0 \r\n" +
                            "                          " + jenis + " " + merk + " \r\n" +
                            "                          ";

            using (FbDataAdapter TampilData = new FbDataAdapter(strSQL, Conn))
            {
                TampilData.SelectCommand.CommandType = CommandType.Text;
                // Name and code are matched upper-cased on both sides for a case-insensitive
                // contains search. The barcode is matched as typed, and all three are wrapped in %
                // so any substring matches.
                TampilData.SelectCommand.Parameters.AddWithValue("@CARINAMA", "%" + Cari.ToUpper() + "%");
                TampilData.SelectCommand.Parameters.AddWithValue("@CARIKODE", "%" + Cari.ToUpper() + "%");
                TampilData.SelectCommand.Parameters.AddWithValue("@CARIBARCODE", "%" + Cari + "%");
                // Category and sub-category IDs come from this class's own lookups, and are bound
                // only when the matching fragment was added to the SQL.
                if (Kategori != "Semua")
                    TampilData.SelectCommand.Parameters.AddWithValue("@IDJENIS", GetIDKategori(Kategori, baseStatusJBarang));
                if (SubKategori != "Semua")
                    TampilData.SelectCommand.Parameters.AddWithValue("@IDMERK", GetIDSubKategori(SubKategori, baseStatusJBarang));
                TampilData.Fill(Result);
                TampilData.Dispose();
            }

            return Result;
        }

        /// <summary>
        /// Looks up the category ID by case-insensitive name within the status code that
        /// StatusHelper derives from statusJBarang. It returns "0" when no row matches and an empty
        /// string when the id is null.
        /// </summary>
        public static string GetIDKategori(string nama,string statusJBarang)
        {
            string result = "0";

            using (FbCommand Command = new FbCommand())
            {
                Command.CommandText = "select id from jenisbarang where upper(nama) =  @NAMA and status=@STATUS ";
                Command.CommandType = CommandType.Text;
                // Only the parameter is upper-cased here; the SQL upper-cases the stored name, so
                // "sabun" matches "Sabun".
                Command.Parameters.AddWithValue("@NAMA", nama.ToUpper());
                Command.Parameters.AddWithValue("@STATUS", StatusHelper.StatusBarang(statusJBarang).ToString());

                Command.Connection = Conn;

                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        result = DR["id"] is DBNull ? string.Empty : DR["id"].ToString();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Works like GetIDKategori against merkbarang, but returns "0" at once for "Semua" without
        /// querying.
        /// </summary>
        public static string GetIDSubKategori(string nama, string statusJBarang)
        {
            string result = "0";
            if (nama == "Semua") return result;
            using (FbCommand Command = new FbCommand())
            {
                Command.CommandText = "select id from merkbarang where upper(nama) =  @NAMA and status=@STATUS ";
                Command.CommandType = CommandType.Text;
                Command.Parameters.AddWithValue("@NAMA", nama.ToUpper());
                Command.Parameters.AddWithValue("@STATUS", StatusHelper.StatusBarang(statusJBarang).ToString());

                Command.Connection = Conn;

                using (FbDataReader DR = Command.ExecuteReader())
                {
                    if (DR.Read())
                    {
                        result = DR["id"] is DBNull ? string.Empty : DR["id"].ToString();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lists pending percentage-based sale price changes for goods set to change by percentage
        /// (STATUSUBAHHJBERDASARKANPRESENTA = 1) and not yet updated (STATUSUPDATEHJPERSENTASE =
        /// 0). The proposed sale price is computed in SQL from either HPP or the last purchase
        /// price.
        /// </summary>
        public DataTable GetDataPerubahanHargaPresentase(string Cari, string Kategori, string SubKategori, string baseStatusJBarang)
        {
            string jenis = Kategori == "Semua" ? string.Empty : " and barang.idjenis = @IDJENIS ";
            string merk = SubKategori == "Semua" ? string.Empty : "  and barang.idmerk = @IDMERK ";

            DataTable Result = new DataTable();

            // Type 3 raises HARGABELI1 and type 4 raises hargabeli2 by persenubahharga percent,
            // then rounds to the nearest multiple of PEMBULATANPERSENTASE. Example: a raised value
            // of 11764.5 with rounding 100 becomes ROUND(117.645) * 100 = 11800. Each "--" SQL
            // comment in the text ends with \r\n; without that break it would comment out the rest
            // of the query.
            string strSQL = "select perubahanhargabarang.kodebarang, barang.nama, barang.namasatuan, ROUND(barang.hargabeli1,0) as hpp, barang.persenubahharga as persen, \r\n" +
                            "\t\t\t\t\tCASE barang.STATUSTIPEUBAHHARGAJUAL\r\n"+
                            "        WHEN 3 THEN ROUND(barang.HARGABELI1 * (1 + barang.persenubahharga / 100) / PEMBULATANPERSENTASE) * PEMBULATANPERSENTASE -- Berdasarkan HPP\r\n" +
                            "    WHEN 4 THEN ROUND(barang.hargabeli2 * (1 + barang.persenubahharga / 100) / PEMBULATANPERSENTASE) * PEMBULATANPERSENTASE -- Berdasarkan Harga Beli Terakhir\r\n" +
                            "    ELSE ROUND(barang.hargajual1, 0) -- Jika tidak ada perubahan, tetap dibulatkan untuk konsistensi\r\n" +
                            "    END AS hargajual,\r\n" +
                            "                    perubahanhargabarang.hargalama, perubahanhargabarang.hargabaru,\r\n" +
                            "                    case when perubahanhargabarang.statusperubahanharga = 3 then 'Baru' else\r\n" +
                            "                    case when perubahanhargabarang.hargalama < perubahanhargabarang.hargabaru then 'Naik' else\r\n" +
                            "                    case when perubahanhargabarang.hargalama > perubahanhargabarang.hargabaru then 'Turun' else\r\n" +
                            "                    'Tetap' end end end as statusperubahanharga, 'UBAH' as ubahharga, \r\n" +
                            "                    case when barang.STATUSTIPEUBAHHARGAJUAL = 3 \r\n" +
                            "                    then 'Setujui Berubah  Berdasarkan HPP' else\r\n" +
                "\t\t\t\t\t'Setujui Berubah  Berdasarkan Harga Beli Terakhir' end as statusperubahan, barang.STATUSTIPEUBAHHARGAJUAL, \r\n" +
                            "\t\t\t\t\tbarang.idsatuan, barang.PEMBULATANPERSENTASE from perubahanhargabarang\r\n" +
                            "                    inner join barang on (barang.kode=perubahanhargabarang.kodebarang)\r\n" +
                            "                    inner join DETAILBARCODE on (barang.kode = DETAILBARCODE.KODEBARANG and barang.idsatuan = DETAILBARCODE.IDSATUAN)\r\n" +
                            "                    where barang.statusbarang=1 and (upper(barang.nama) like @CARINAMA \r\n" +
                            "                           or upper(barang.kode) like @CARIKODE \r\n" +
                            "                           or DETAILBARCODE.BARCODE like @CARIBARCODE) \r\n" +
                            "                        and perubahanhargabarang.statusubah=0 and\r\n" +
                            "                    barang.STATUSTIPEUBAHHARGAJUAL in (3,4) and barang.STATUSUBAHHJBERDASARKANPRESENTA =1\r\n" +
                            "                    and barang.STATUSUPDATEHJPERSENTASE=0 " + jenis + " " + merk + " ";

            // The adapter fills the table with whatever columns the query returns, so the caller
            // receives these SQL aliases rather than the eleven-column layout used by the
            // price-adjustment methods.
            using (FbDataAdapter TampilData = new FbDataAdapter(strSQL, Conn))
            {
                TampilData.SelectCommand.CommandType = CommandType.Text;
                // Binding matches GetDataPerubahanHarga: the upper-cased, %-wrapped search text
                // for name and code, and the raw text for the barcode.
                TampilData.SelectCommand.Parameters.AddWithValue("@CARINAMA", "%" + Cari.ToUpper() + "%");
                TampilData.SelectCommand.Parameters.AddWithValue("@CARIKODE", "%" + Cari.ToUpper() + "%");
                TampilData.SelectCommand.Parameters.AddWithValue("@CARIBARCODE", "%" + Cari + "%");
                // The category and sub-category IDs are bound only when their fragment was added,
                // so "Semua" leaves both placeholders out of the query and the binding.
                if (Kategori != "Semua")
                    TampilData.SelectCommand.Parameters.AddWithValue("@IDJENIS", GetIDKategori(Kategori, baseStatusJBarang));
                if (SubKategori != "Semua")
                    TampilData.SelectCommand.Parameters.AddWithValue("@IDMERK", GetIDSubKategori(SubKategori, baseStatusJBarang));
                TampilData.Fill(Result);
                TampilData.Dispose();
            }

            return Result;
        }
    }
}

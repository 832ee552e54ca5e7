/*
 * Reads and writes product records and lookup attribute tables in a Firebird database with
 * FbCommand. LoadDataUbah reads one BARANG row into a BarangTokoTUHL, using the DBNull-to-default
 * helpers for each column. It then fills that item's price, barcode and stock tables by calling
 * other members of the partial class. The attribute list methods call stored procedures and return
 * rows numbered from 1, with an optional placeholder row first for comboboxes. The save methods
 * pick a direct INSERT/UPDATE or a stored procedure from the command word and the table name, and
 * report failure as a returned message rather than an exception. The query methods share the
 * class's Conn connection, which they never open, and the StrSql field, which each of them
 * overwrites.
 */
using System.Collections.Generic;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Dapper;
using Dapper.Contrib.Extensions;
using System.Data;
using System;
using MobileService.Model.Context;
using MobileService.Helper;
using MobileService.Model.Entity;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Returns either an empty list or a list of exactly one item, because the row is read with
        /// a single Read call. HargaPokok picks which purchase price feeds the multi-unit and
        /// per-unit price tables: "HargaBeliRataRata" picks HargaBeli1, and any other value, null
        /// included, picks HargaBeli2.
        /// </summary>
        public IList<BarangTokoTUHL> LoadDataUbah(string KodeBarang, string HargaPokok)
        {
            var listData = new List<BarangTokoTUHL>();

            // Columns are selected by name and read back by name below, so a column added here
            // also needs a matching assignment in the mapping block.
            StrSql = @"SELECT Kode,Nama,NamaJenis,NamaMerk,NamaSatuan,NamaMotif,NamaUkuran,NamaRak,NamaProdusen,NamaSupplier,
            HargaBeli1,HargaBeli2,HargaJual1,HargaJual2,HargaJual3,Keterangan,Barcode,StatusOpenPrice,StatusStokMinus,StatusHargaJual,
            StatusDiskonJual,StatusFavorit,StatusJual,StatusBarang,StatusPajak,StatusKonsinyasi,StatusAktif,StatusJumlahMinimal,
            StatusKomisiSales,StatusKomisiPegawai,StatusSerial,Expired,Berat,DiskonRp,DiskonPersen,KomisiPegawaiRp,KomisiPegawaiPersen,
            KomisiSalesRp,KomisiSalesPersen,Jumlah,StandarIkat,JumlahAwal,JumlahMinimal,foto,AkunPersediaan,AkunHpp,AkunPendapatan,
            AkunReturBeli,AkunReturJual,PajakPersen,StatusPoin,NilaiPoin,statusubahdiskon,leadtime,
            statusubahhjberdasarkanpresenta,persenubahharga,statustipeubahhargajual,PembulatanPersentase,statusaktifkanlevelharga
            FROM BARANG WHERE KODE=@KODE";
            using (var cmd = new FbCommand(StrSql, Conn))
            {
                // A null code is sent as an empty string, so the query simply finds no row instead
                // of binding a null parameter.
                cmd.Parameters.AddWithValue("@KODE", KodeBarang ?? string.Empty);
                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        var obj = new BarangTokoTUHL();
                        // Text columns that are NULL become empty strings, so callers can use
                        // these properties without null checks.
                        obj.Kode = GetValueOrDefault(r["Kode"], string.Empty);
                        obj.Nama = GetValueOrDefault(r["Nama"], string.Empty);
                        obj.NamaJenis = GetValueOrDefault(r["NamaJenis"], string.Empty);
                        obj.NamaMerk = GetValueOrDefault(r["NamaMerk"], string.Empty);
                        obj.NamaSatuan = GetValueOrDefault(r["NamaSatuan"], string.Empty);
                        obj.NamaMotif = GetValueOrDefault(r["NamaMotif"], string.Empty);
                        obj.NamaUkuran = GetValueOrDefault(r["NamaUkuran"], string.Empty);
                        obj.NamaRak = GetValueOrDefault(r["NamaRak"], string.Empty);
                        obj.NamaProdusen = GetValueOrDefault(r["NamaProdusen"], string.Empty);
                        obj.NamaSupplier = GetValueOrDefault(r["NamaSupplier"], string.Empty);
                        // Price columns that are NULL become 0, so an item with no prices set
                        // reports zeros rather than failing.
                        obj.HargaBeli1 = GetDoubleOrDefault(r["HargaBeli1"], 0);
                        obj.HargaBeli2 = GetDoubleOrDefault(r["HargaBeli2"], 0);
                        obj.HargaJual1 = GetDoubleOrDefault(r["HargaJual1"], 0);
                        obj.HargaJual2 = GetDoubleOrDefault(r["HargaJual2"], 0);
                        obj.HargaJual3 = GetDoubleOrDefault(r["HargaJual3"], 0);
                        obj.Keterangan = GetValueOrDefault(r["Keterangan"], string.Empty);
                        obj.Barcode = GetValueOrDefault(r["Barcode"], string.Empty);

                        // Status flags default to 0 when NULL, and a non-null value goes through
                        // Convert.ToInt32, which throws if the stored value cannot be converted.
                        obj.StatusUbahDiskon = GetIntOrDefault(r["statusubahdiskon"], 0);
                        obj.StatusOpenPrice = GetIntOrDefault(r["StatusOpenPrice"], 0);
                        obj.StatusStokMinus = GetIntOrDefault(r["StatusStokMinus"], 0);
                        obj.StatusHargaJual = GetIntOrDefault(r["StatusHargaJual"], 0);
                        obj.StatusDiskonJual = GetIntOrDefault(r["StatusDiskonJual"], 0);
                        obj.StatusFavorit = GetIntOrDefault(r["StatusFavorit"], 0);
                        obj.StatusJual = GetIntOrDefault(r["StatusJual"], 0);
                        obj.StatusBarang = GetIntOrDefault(r["StatusBarang"], 0);
                        obj.StatusPajak = GetIntOrDefault(r["StatusPajak"], 0);
                        obj.StatusKonsinyasi = GetIntOrDefault(r["StatusKonsinyasi"], 0);
                        obj.StatusAktif = GetIntOrDefault(r["StatusAktif"], 0);
                        obj.StatusJumlahMinimal = GetIntOrDefault(r["StatusJumlahMinimal"], 0);
                        obj.StatusKomisiSales = GetIntOrDefault(r["StatusKomisiSales"], 0);
                        obj.StatusKomisiPegawai = GetIntOrDefault(r["StatusKomisiPegawai"], 0);
                        obj.StatusBarangSerial = GetIntOrDefault(r["StatusSerial"], 0);
                        // A NULL expiry date becomes the current time at the moment of loading,
                        // not a fixed sentinel, so two loads of the same item can return different
                        // values.
                        obj.Expired = GetDateTimeOrDefault(r["Expired"], DateTime.Now);
                        // Berat is stored on the entity as text, so the numeric value is turned
                        // into a string with the current culture's formatting.
                        obj.Berat = GetDoubleOrDefault(r["Berat"], 0).ToString();
                        obj.LeadTime = GetDoubleOrDefault(r["LeadTime"], 0);
                        obj.DiskonRp = GetDoubleOrDefault(r["DiskonRp"], 0);
                        obj.DiskonPersen = GetDoubleOrDefault(r["DiskonPersen"], 0);
                        obj.KomisiPegawaiRp = GetDoubleOrDefault(r["KomisiPegawaiRp"], 0);
                        obj.KomisiPegawaiPersen = GetDoubleOrDefault(r["KomisiPegawaiPersen"], 0);
                        obj.KomisiSalesRp = GetDoubleOrDefault(r["KomisiSalesRp"], 0);
                        obj.KomisiSalesPersen = GetDoubleOrDefault(r["KomisiSalesPersen"], 0);
                        // Quantity is rounded to three decimals before being turned into text, for
                        // example 12.34567 becomes 12.346 and 5 stays "5".
                        obj.Jumlah = Math.Round(GetDoubleOrDefault(r["Jumlah"], 0), 3).ToString();
                        obj.StandarIkat = GetDoubleOrDefault(r["StandarIkat"], 0);
                        obj.JumlahAwal = GetDoubleOrDefault(r["JumlahAwal"], 0).ToString();
                        obj.JumlahMinimal = GetDoubleOrDefault(r["JumlahMinimal"], 0);
                        // A NULL photo leaves Foto unset. Otherwise the raw bytes are wrapped in a
                        // MemoryStream positioned at the start.
                        if (!r["Foto"].Equals(DBNull.Value))
                        {
                            var bytes = (byte[])r["Foto"];
                            var stream = new MemoryStream(bytes);
                            obj.Foto = stream;
                        }
                        // Account columns keep null rather than an empty string when unset, unlike
                        // the text columns above.
                        obj.AkunPersediaan = GetValueOrDefault(r["AkunPersediaan"], null);
                        obj.AkunHpp = GetValueOrDefault(r["AkunHpp"], null);
                        obj.AkunPendapatan = GetValueOrDefault(r["AkunPendapatan"], null);
                        obj.AkunReturBeli = GetValueOrDefault(r["AkunReturBeli"], null);
                        obj.AkunReturJual = GetValueOrDefault(r["AkunReturJual"], null);
                        // PajakPersen and StatusPoin are kept as strings, with a default of "0"
                        // when NULL.
                        obj.PajakPersen = GetValueOrDefault(r["PajakPersen"], "0");
                        obj.StatusPoin = GetValueOrDefault(r["StatusPoin"], "0");
                        obj.NilaiPoin = GetDoubleOrDefault(r["NilaiPoin"], 0);

                        obj.StatusUbahHargaJualBerdasarkanPresantase =
                            GetIntOrDefault(r["statusubahhjberdasarkanpresenta"], 0);
                        obj.PersenUbahHarga = GetDoubleOrDefault(r["persenubahharga"], 0);
                        obj.StatusTipeUbahHargaJualPresentase = GetIntOrDefault(r["statustipeubahhargajual"], 0);
                        // PembulatanPersentase is the one flag here that defaults to 1 instead of
                        // 0 when the column is NULL.
                        obj.PembulatanPersentase = GetIntOrDefault(r["PembulatanPersentase"], 1);
                        obj.StatusAktifkanLevelHarga = GetIntOrDefault(r["StatusAktifkanLevelHarga"], 0);

                        // The chosen purchase price is passed on as a string. For example,
                        // HargaBeli2 = 15000 with HargaPokok "HargaBeliTerakhir" sends "15000".
                        var HargaPokokBarang = HargaPokok == "HargaBeliRataRata"
                            ? obj.HargaBeli1.ToString()
                            : obj.HargaBeli2.ToString();

                        // The multi-unit price table is built first because the customer
                        // multi-unit and quantity multi-unit tables below take it as input, so
                        // this line must stay ahead of those calls.
                        obj.DTHargaMultiSatuan = HargaMultiSatuan(obj.Kode, HargaPokokBarang);
                        // The same DTHargaJual builder is called twice: once here in selling-price
                        // mode with StatusHargaJual, and again for discounts with
                        // StatusDiskonJual. Only the status flag and mode differ; both get
                        // HargaJual1.
                        obj.DTHargaJual = DTHargaJual(obj.Kode, obj.StatusHargaJual, CymeNo.Helper.Enums.BaseDisplayBarang.ModeSettingHargaJual, obj.HargaJual1);
                        obj.DTHargaSatuan = DTHGSatuan(obj.Kode, HargaPokokBarang);
                        obj.DTHargaPelanggan = DTHGPelanggan(obj.Kode);
                        obj.DTHargaPelangganMultiSatuan = DTHGPelangganMultiSatuan(obj.Kode, obj.DTHargaMultiSatuan);
                        obj.DTHargaJumlah = DTHGJumlah(obj.Kode);
                        obj.DTHargaJumlahMultiSatuan = DTHGJumlahMultiSatuan(obj.Kode, obj.NamaSatuan, obj.DTHargaMultiSatuan);
                        obj.DTDiskonHarga = DTHargaJual(obj.Kode, obj.StatusDiskonJual, CymeNo.Helper.Enums.BaseDisplayBarang.ModeSettingDiskon, obj.HargaJual1);

                        // These child lookups run while the BARANG reader is still open on the
                        // same connection.
                        obj.DTMultiBarcode = MultiBarcode(obj.Kode);
                        obj.DTStokGudang = StokGudang(obj.Kode);

                        listData.Add(obj);
                    }
                }
            }

            return listData;
        }

        /// <summary>
        /// Turns DBNull into the given default and any other value into its ToString form. A null
        /// that is not DBNull would throw, but data readers report NULL columns as DBNull.
        /// </summary>
        private static string GetValueOrDefault(object value, string defaultValue)
        {
            return value is DBNull ? defaultValue : value.ToString();
        }

        private static double GetDoubleOrDefault(object value, double defaultValue)
        {
            return value is DBNull ? defaultValue : Convert.ToDouble(value);
        }

        /// <summary>
        /// Turns DBNull into the default. Other values go through Convert.ToInt32, which rounds
        /// fractional numbers and throws on values outside the int range.
        /// </summary>
        private static int GetIntOrDefault(object value, int defaultValue)
        {
            return value is DBNull ? defaultValue : Convert.ToInt32(value);
        }

        /// <summary>
        /// Turns DBNull into the default. Other values go through Convert.ToDateTime, which throws
        /// on values it cannot parse.
        /// </summary>
        private static DateTime GetDateTimeOrDefault(object value, DateTime defaultValue)
        {
            return value is DBNull ? defaultValue : Convert.ToDateTime(value);
        }
        #region Atribut Barang

        /// <summary>
        /// Returns attribute rows from the TAMPILATRIBUTBARANG procedure, filtered by name, table
        /// and product status. When Tipe is "Combobox", a placeholder row with Id 0 and the
        /// defaultdisplay text in both Nama and Status comes first. Its No stays at the default,
        /// while database rows are numbered 1, 2, 3… For example, three matching rows give four
        /// items in combobox mode and three otherwise.
        /// </summary>
        public IList<AtributBarang> GetListAtributBarang(string NamaTabel, string Tipe, string baseStatusJBarang,
            string Nama, string defaultdisplay = "")
        {
            var listData = new List<AtributBarang>();
            var obj = new AtributBarang();
            // The comparison is case-sensitive, so "combobox" does not add the placeholder.
            if (Tipe == "Combobox")
            {
                obj.Id = 0;
                obj.Nama = defaultdisplay;
                obj.Status = defaultdisplay;
                listData.Add(obj);
            }

            int No = 0;
            using (var cmd = new FbCommand())
            {
                cmd.CommandText = "TAMPILATRIBUTBARANG";
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("NamaCari", FbDbType.VarChar).Value = Nama;
                cmd.Parameters.AddWithValue("NamaTabel", FbDbType.VarChar).Value = NamaTabel;
                // The status string is turned into the procedure's numeric status code by
                // StatusHelper before binding.
                cmd.Parameters.AddWithValue("StatusBarang", FbDbType.SmallInt).Value =
                    StatusHelper.StatusBarang(baseStatusJBarang);

                using (var sdr = cmd.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        No++;
                        // A fresh object is made for each row. Reusing the placeholder instance
                        // would make every list entry point to the same object.
                        obj = new AtributBarang();
                        obj.No = No;
                        // NULL ids become 0, which is also the placeholder's id, so the two cannot
                        // be told apart by Id alone.
                        obj.Id = sdr["id"] is DBNull ? 0 : (int)sdr["Id"];
                        obj.Nama = sdr["Nama"] is DBNull ? string.Empty : sdr["Nama"].ToString();
                        obj.Status = sdr["Status"] is DBNull ? string.Empty : sdr["Status"].ToString();
                        listData.Add(obj);
                    }
                }
            }

            return listData;
        }

        /// <summary>
        /// Works like GetListAtributBarang but calls TAMPILATRIBUTBARANGDETAIL and has no status
        /// filter. The combobox placeholder uses empty strings, and Status is never filled from the
        /// result.
        /// </summary>
        public IList<AtributBarang> GetListAtributBarangDetail(string NamaTabel, string Tipe, string Nama)
        {
            var listData = new List<AtributBarang>();
            var obj = new AtributBarang();
            if (Tipe == "Combobox")
            {
                obj.Id = 0;
                obj.Nama = string.Empty;
                obj.Status = string.Empty;
                listData.Add(obj);
            }

            int No = 0;
            using (var cmd = new FbCommand())
            {
                cmd.CommandText = "TAMPILATRIBUTBARANGDETAIL";
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("NamaCari", FbDbType.VarChar).Value = Nama;
                cmd.Parameters.AddWithValue("NamaTabel", FbDbType.VarChar).Value = NamaTabel;

                using (var sdr = cmd.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        No++;
                        obj = new AtributBarang();
                        obj.No = No;
                        obj.Id = sdr["id"] is DBNull ? 0 : (int)sdr["Id"];
                        obj.Nama = sdr["Nama"] is DBNull ? string.Empty : sdr["Nama"].ToString();
                        listData.Add(obj);
                    }
                }
            }

            return listData;
        }

        /// <summary>
        /// Returns "Berhasil" on success and otherwise the exception message, so callers must
        /// compare the returned text to detect failure. "Export" inserts rows directly with the
        /// caller's Id. "Ubah" on JENISBARANG or MERKBARANG updates directly. Every other
        /// combination goes to the SIMPANATRIBUTBARANG procedure with a numeric command code.
        /// </summary>
        public string SimpanAtributBarang(AtributBarang obj, string NamaTabel, string Perintah)
        {
            string hasil;
            try
            {
                // Table names are compared case-sensitively in this branch. An Export for a name
                // not listed below runs no statement and still reports "Berhasil".
                if (Perintah == "Export")
                {
                    if (NamaTabel == "JENISBARANG")
                    {
                        // The Export and direct Ubah paths get their command from
                        // DBConnection.GetInstance().GetConnection(), while the procedure path
                        // uses Conn.
                        using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            // JENISBARANG, MERKBARANG and SATUANBARANG take ID, NAMA and STATUS.
                            // The other tables in this branch take only ID and NAMA, so obj.Status
                            // is ignored for them.
                            cmd.CommandText = "INSERT INTO JENISBARANG (ID, NAMA, STATUS) VALUES " +
                                              "( @ID, @NAMA, @STATUS);";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                            cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                            cmd.Parameters.AddWithValue("@STATUS", FbDbType.Date).Value = obj.Status;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else if (NamaTabel == "MERKBARANG")
                    {
                        using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            cmd.CommandText = "INSERT INTO MERKBARANG (ID, NAMA, STATUS) VALUES " +
                                              "( @ID, @NAMA, @STATUS);";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                            cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                            cmd.Parameters.AddWithValue("@STATUS", FbDbType.Integer).Value = obj.Status;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else if (NamaTabel == "SATUANBARANG")
                    {
                        using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            cmd.CommandText = "INSERT INTO SATUANBARANG (ID, NAMA, STATUS) VALUES " +
                                              "( @ID, @NAMA, @STATUS);";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                            cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                            cmd.Parameters.AddWithValue("@STATUS", FbDbType.Integer).Value = obj.Status;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else if (NamaTabel == "MOTIFBARANG")
                    {
                        using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            cmd.CommandText = "INSERT INTO MOTIFBARANG (ID, NAMA) VALUES " + "( @ID, @NAMA);";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                            cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else if (NamaTabel == "UKURANBARANG")
                    {
                        using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            cmd.CommandText = "INSERT INTO UKURANBARANG (ID, NAMA) VALUES " + "( @ID, @NAMA);";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                            cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else if (NamaTabel == "RAK")
                    {
                        using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            cmd.CommandText = "INSERT INTO RAK (ID, NAMA) VALUES " + "( @ID, @NAMA);";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                            cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else if (NamaTabel == "JENISPELANGGAN")
                    {
                        using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                        {
                            cmd.CommandText = @"INSERT INTO JENISPELANGGAN(ID, NAMA) VALUES(@ID, @NAMA); ";
                            cmd.CommandType = CommandType.Text;
                            cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                            cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    // Only these two tables are updated with direct SQL. An "Ubah" for any other
                    // table falls through to the stored procedure below with the UBAH code.
                    if (Perintah == "Ubah" && (NamaTabel == "JENISBARANG" || NamaTabel == "MERKBARANG"))
                    {
                        if (NamaTabel == "JENISBARANG")
                        {
                            using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                            {
                                // The row is matched on ID alone, so both NAMA and STATUS are
                                // overwritten with the values in obj.
                                cmd.CommandText = "UPDATE JENISBARANG SET NAMA=@NAMA, STATUS=@STATUS WHERE ID=@ID;";
                                cmd.CommandType = CommandType.Text;
                                cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                                cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                                cmd.Parameters.AddWithValue("@STATUS", FbDbType.Date).Value = obj.Status;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        else if (NamaTabel == "MERKBARANG")
                        {
                            using (var cmd = DBConnection.GetInstance().GetConnection().CreateCommand())
                            {
                                cmd.CommandText = "UPDATE MERKBARANG SET NAMA=@NAMA, STATUS=@STATUS WHERE ID=@ID;";
                                cmd.CommandType = CommandType.Text;
                                cmd.Parameters.AddWithValue("@ID", FbDbType.VarChar).Value = obj.Id;
                                cmd.Parameters.AddWithValue("@NAMA", FbDbType.VarChar).Value = obj.Nama;
                                cmd.Parameters.AddWithValue("@STATUS", FbDbType.Integer).Value = obj.Status;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        using (var cmd = Conn.CreateCommand())
                        {
                            cmd.CommandText = "SIMPANATRIBUTBARANG";
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("id", FbDbType.Integer).Value = obj.Id;
                            cmd.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = obj.Nama;
                            cmd.Parameters.AddWithValue("status", FbDbType.VarChar).Value = obj.Status;
                            // The table name is upper-cased here, so the procedure receives "RAK"
                            // even if the caller passed "rak".
                            cmd.Parameters.AddWithValue("Namatabel", FbDbType.VarChar).Value = NamaTabel.ToUpper();
                            // Any command word not known to statusCommand is sent as the TAMBAH
                            // code.
                            cmd.Parameters.AddWithValue("perintah", FbDbType.VarChar).Value = statusCommand(Perintah);

                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        /// <summary>
        /// Saves one detail attribute row through SIMPANATRIBUTBARANGDETAIL. It has no combobox or
        /// direct-SQL branches, and it returns "Berhasil" or the exception message the same way
        /// SimpanAtributBarang does.
        /// </summary>
        public string SimpanAtributBarangDetail(AtributBarang obj, string NamaTabel, string Perintah)
        {
            string hasil;
            try
            {
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "SIMPANATRIBUTBARANGDETAIL";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("id", FbDbType.VarChar).Value = obj.Id;
                    cmd.Parameters.AddWithValue("Nama", FbDbType.VarChar).Value = obj.Nama;
                    // A null NamaTabel throws on ToUpper inside the try, so the caller gets the
                    // exception message instead of a crash.
                    cmd.Parameters.AddWithValue("Namatabel", FbDbType.Date).Value = NamaTabel.ToUpper();
                    cmd.Parameters.AddWithValue("perintah", FbDbType.VarChar).Value = statusCommand(Perintah);

                    cmd.ExecuteNonQuery();
                }

                hasil = "Berhasil";
            }
            catch (Exception ex)
            {
                hasil = ex.Message;
            }

            return hasil;
        }

        /// <summary>
        /// Maps the command word to its CommandStatus number for the save procedures. For example,
        /// "Hapus" maps to HAPUS. "Export", null or any unknown word maps to TAMBAH. Matching is
        /// case-sensitive, so "hapus" also maps to TAMBAH.
        /// </summary>
        public static int statusCommand(string input)
        {
            switch (input)
            {
                case "Tambah":
                    return (int)CommandStatus.TAMBAH;
                case "Ubah":
                    return (int)CommandStatus.UBAH;
                case "Hapus":
                    return (int)CommandStatus.HAPUS;
                case "UpdateKadar":
                    return (int)CommandStatus.UPDATEKADAR;
                default:
                    return (int)CommandStatus.TAMBAH;
            }
        }

        /// <summary>
        /// Reports through Pesan.Keterangan whether the product code has any qualifying kartustok
        /// row: "true" if one exists, "false" if none does. Status is "Berhasil" on success, or
        /// "error" with the exception message otherwise.
        /// </summary>
        public Pesan GetCekBarangTransaksi(string kode)
        {
            var pesan = new Pesan();
            try
            {
                var hasil = "false";
                // The code is upper-cased here and the column is upper-cased in SQL, so matching
                // ignores case. A null kode throws here and comes back as the "error" result.
                var kodeUpper = kode.ToUpper();
                // FIRST 1 stops the scan at the first matching row, because only whether a row
                // exists matters. Rows with kodetransaksi 'BR0001' or status 3 are not counted.
                StrSql = @"select first 1 kodebarang from kartustok where upper(kodebarang)=@KODE" +
                         " and kodetransaksi <> 'BR0001' and status <> 3 ";
                using (var cmd = new FbCommand(StrSql, Conn))
                {
                    cmd.Parameters.AddWithValue("@KODE", kodeUpper);
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // The WHERE clause compares kodebarang to a value, so a returned row
                            // normally has a non-null code. The DBNull check then gives "true"
                            // whenever a row was read.
                            hasil = r["kodebarang"].Equals(DBNull.Value) ? "false" : "true";
                        }
                    }
                }

                pesan.Status = "Berhasil";
                pesan.Keterangan = hasil;
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }

            return pesan;
        }
        #endregion

    }
}

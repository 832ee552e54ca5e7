/*
 * Checks that an item row exists in the barang table by code, then updates or deletes it through
 * the UBAHBARANG and HAPUSBARANG stored procedures, and reads the item's sell-price tables. The
 * existence check runs through Dapper on _context.Conn, while the procedure command is built from
 * Conn. UpdateBarangJasa and DeleteBarangJasa never throw: they return a status string, which is
 * the success text, a not-found text or the exception message. The five GetHargaJual readers each
 * run one parameterized select keyed by item code and rethrow any error. UbahHargaJualBarangJasa
 * runs a price-saving procedure and reports the outcome only as 1 or 0.
 */
using Dapper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;


namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Callers must compare the returned string to tell the three outcomes apart. A missing
        /// row, success and a database error all come back as text rather than as an exception.
        /// </summary>
        public string UpdateBarangJasa(BarangTokoTUHL obj)
        {
            string msg = "";
            try
            {
                // Copied into a local named kode so that the anonymous parameter object gets a
                // property named kode, which Dapper binds to @kode in the query.
                string kode = obj.Kode;

                string query = "select nama from barang where barang.kode = @kode;";
                // Only the row count matters here; the mapped names are never read. Two rows with
                // the same code still count as present and let the update proceed.
                var getDataByKode = _context.Conn.Query<BarangJasa>(query, new { kode }).ToList();

                // With no matching row the procedure is never called, so a stale or
                // already-deleted code gives the not-found message instead of a database error.
                if (getDataByKode.Count == 0)
                {

                    msg = "Data Tidak Ada atau Sudah Dihapus";

                }
                else
                {

                    using (var command = Conn.CreateCommand())
                    {
                        // The procedure is called by name with CommandType.StoredProcedure, so
                        // each parameter below is matched to the procedure's input by its name,
                        // such as KODE or NAMA.
                        command.CommandText = "UBAHBARANG";
                        command.CommandType = CommandType.StoredProcedure;

                        command.Parameters.AddWithValue("KODEUSER", FbDbType.Char).Value = obj.KodeUser;
                        // The timestamp is sent as text in year/month/day order with a 24-hour
                        // clock. In a .NET custom format, "/" is replaced by the current culture's
                        // date separator, so the exact text depends on the server culture.
                        command.Parameters.AddWithValue("TGLTRANSAKSI", FbDbType.TimeStamp).Value = obj.TglTransaksi.ToString("yyyy/MM/dd HH:mm:ss");

                        command.Parameters.AddWithValue("KODE", FbDbType.Char).Value = obj.Kode;
                        command.Parameters.AddWithValue("KODEPRODUSEN", FbDbType.Char).Value = obj.KodeProdusen;
                        command.Parameters.AddWithValue("KODESUPPLIER", FbDbType.Char).Value = obj.KodeSupplier;
                        command.Parameters.AddWithValue("IDJENIS", FbDbType.Integer).Value = obj.IdJenis;
                        // An id of 0 means no brand is set and is sent as null; any other id is
                        // sent as its decimal text, so 7 becomes "7". IDMOTIF, IDUKURAN and IDRAK
                        // below follow the same rule, while IDJENIS and IDSATUAN are always sent
                        // as their numbers.
                        command.Parameters.AddWithValue("IDMERK", FbDbType.Integer).Value = obj.IdMerk == 0 ? null : obj.IdMerk.ToString();
                        command.Parameters.AddWithValue("IDSATUAN", FbDbType.Integer).Value = obj.IdSatuan;
                        command.Parameters.AddWithValue("IDMOTIF", FbDbType.Integer).Value = obj.IdMotif == 0 ? null : obj.IdMotif.ToString();
                        command.Parameters.AddWithValue("IDUKURAN", FbDbType.Integer).Value = obj.IdUkuran == 0 ? null : obj.IdUkuran.ToString();
                        command.Parameters.AddWithValue("IDRAK", FbDbType.Integer).Value = obj.IdRak == 0 ? null : obj.IdRak.ToString();

                        command.Parameters.AddWithValue("NAMA", FbDbType.VarChar).Value = obj.Nama;
                        command.Parameters.AddWithValue("NAMAJENIS", FbDbType.VarChar).Value = obj.NamaJenis;
                        command.Parameters.AddWithValue("NAMAMERK", FbDbType.VarChar).Value = obj.NamaMerk;
                        command.Parameters.AddWithValue("NAMAMOTIF", FbDbType.VarChar).Value = obj.NamaMotif;
                        command.Parameters.AddWithValue("NAMAUKURAN", FbDbType.VarChar).Value = obj.NamaUkuran;
                        command.Parameters.AddWithValue("NAMASATUAN", FbDbType.VarChar).Value = obj.NamaSatuan;
                        command.Parameters.AddWithValue("NAMARAK", FbDbType.VarChar).Value = obj.NamaRak;
                        command.Parameters.AddWithValue("NAMAPRODUSEN", FbDbType.VarChar).Value = obj.NamaProdusen;
                        command.Parameters.AddWithValue("NAMASUPPLIER", FbDbType.VarChar).Value = obj.NamaSupplier;

                        command.Parameters.AddWithValue("HARGABELI1", FbDbType.Double).Value = obj.HargaBeli1;
                        command.Parameters.AddWithValue("HARGABELI2", FbDbType.Double).Value = obj.HargaBeli2;

                        command.Parameters.AddWithValue("HARGAJUAL1", FbDbType.Double).Value = obj.HargaJual1;
                        command.Parameters.AddWithValue("HARGAJUAL2", FbDbType.Double).Value = obj.HargaJual2;
                        command.Parameters.AddWithValue("HARGAJUAL3", FbDbType.Double).Value = obj.HargaJual3;

                        command.Parameters.AddWithValue("BARCODE", FbDbType.VarChar).Value = obj.Barcode;
                        command.Parameters.AddWithValue("STATUSUBAHDISKON", FbDbType.SmallInt).Value = obj.StatusUbahDiskon;
                        command.Parameters.AddWithValue("STATUSOPENPRICE", FbDbType.SmallInt).Value = obj.StatusOpenPrice;
                        command.Parameters.AddWithValue("STATUSSTOKMINUS", FbDbType.SmallInt).Value = obj.StatusStokMinus;
                        command.Parameters.AddWithValue("STATUSHARGAJUAL", FbDbType.SmallInt).Value = obj.StatusHargaJual;
                        command.Parameters.AddWithValue("STATUSDISKONJUAL", FbDbType.SmallInt).Value = obj.StatusDiskonJual;
                        command.Parameters.AddWithValue("STATUSFAVORIT", FbDbType.SmallInt).Value = obj.StatusFavorit;
                        command.Parameters.AddWithValue("STATUSJUAL", FbDbType.SmallInt).Value = obj.StatusJual;
                        command.Parameters.AddWithValue("STATUSBARANG", FbDbType.SmallInt).Value = obj.StatusBarang;
                        command.Parameters.AddWithValue("STATUSPAJAK", FbDbType.SmallInt).Value = obj.StatusPajak;
                        command.Parameters.AddWithValue("STATUSKONSINYASI", FbDbType.SmallInt).Value = obj.StatusKonsinyasi;
                        command.Parameters.AddWithValue("STATUSAKTIF", FbDbType.SmallInt).Value = obj.StatusAktif;
                        command.Parameters.AddWithValue("STATUSJUMLAHMINIMAL", FbDbType.SmallInt).Value = obj.StatusJumlahMinimal;
                        command.Parameters.AddWithValue("STATUSKOMISISALES", FbDbType.SmallInt).Value = obj.StatusKomisiSales;
                        command.Parameters.AddWithValue("STATUSKOMISIPEGAWAI", FbDbType.SmallInt).Value = obj.StatusKomisiPegawai;
                        command.Parameters.AddWithValue("STATUSBARANGSERIAL", FbDbType.SmallInt).Value = obj.StatusBarangSerial;

                        // The expiry value is sent as date-only text in year/month/day order, so
                        // any time-of-day part of obj.Expired is dropped.
                        command.Parameters.AddWithValue("EXPIRED", FbDbType.Date).Value = obj.Expired.ToString("yyyy/MM/dd");
                        command.Parameters.AddWithValue("BERAT", FbDbType.Double).Value = obj.Berat;
                        command.Parameters.AddWithValue("LEADTIME", FbDbType.SmallInt).Value = obj.LeadTime;
                        command.Parameters.AddWithValue("DISKONRP", FbDbType.Double).Value = obj.DiskonRp;
                        command.Parameters.AddWithValue("DISKONPERSEN", FbDbType.Double).Value = obj.DiskonPersen;
                        command.Parameters.AddWithValue("KOMISIPEGAWAIRP", FbDbType.Double).Value = obj.KomisiPegawaiRp;
                        command.Parameters.AddWithValue("KOMISIPEGAWAIPERSEN", FbDbType.Double).Value = obj.KomisiPegawaiPersen;
                        command.Parameters.AddWithValue("KOMISISALESRP", FbDbType.Double).Value = obj.KomisiSalesRp;
                        command.Parameters.AddWithValue("KOMISISALESPERSEN", FbDbType.Double).Value = obj.KomisiSalesPersen;
                        command.Parameters.AddWithValue("JUMLAH", FbDbType.Double).Value = obj.Jumlah;
                        command.Parameters.AddWithValue("STANDARIKAT", FbDbType.Double).Value = obj.StandarIkat;
                        command.Parameters.AddWithValue("JUMLAHAWAL", FbDbType.Double).Value = obj.JumlahAwal;
                        command.Parameters.AddWithValue("JUMLAHMINIMAL", FbDbType.Double).Value = obj.JumlahMinimal;

                        // A photo is optional. When obj.Foto is null the FOTO parameter gets null;
                        // otherwise its contents are copied into a new byte array with ToArray.
                        byte[] Foto = null;
                        if (obj.Foto != null)
                            Foto = obj.Foto.ToArray();
                        command.Parameters.AddWithValue("FOTO", FbDbType.Binary).Value = Foto;

                        command.Parameters.AddWithValue("KETERANGAN", FbDbType.VarChar).Value = obj.Keterangan;
                        command.Parameters.AddWithValue("AKUNPERSEDIAAN", FbDbType.Char).Value = obj.AkunPersediaan;
                        command.Parameters.AddWithValue("AKUNHPP", FbDbType.Char).Value = obj.AkunHpp;
                        command.Parameters.AddWithValue("AKUNPENDAPATAN", FbDbType.Char).Value = obj.AkunPendapatan;
                        command.Parameters.AddWithValue("AKUNRETURBELI", FbDbType.Char).Value = obj.AkunReturBeli;
                        command.Parameters.AddWithValue("AKUNRETURJUAL", FbDbType.Char).Value = obj.AkunReturJual;

                        // The ITEM* values are passed to the procedure as plain strings exactly as
                        // the caller supplied them; nothing here parses or checks them.
                        command.Parameters.AddWithValue("ITEMHARGA", FbDbType.VarChar).Value = obj.ItemHarga;
                        command.Parameters.AddWithValue("ITEMDISKON", FbDbType.VarChar).Value = obj.ItemDiskon;
                        command.Parameters.AddWithValue("ITEMSATUAN", FbDbType.VarChar).Value = obj.ItemSatuan;
                        command.Parameters.AddWithValue("ITEMGUDANG", FbDbType.VarChar).Value = obj.ItemGudang;
                        command.Parameters.AddWithValue("ITEMBAHAN", FbDbType.VarChar).Value = obj.ItemBahan;
                        command.Parameters.AddWithValue("ITEMMULTIBARCODE", FbDbType.VarChar).Value = obj.ItemMultiBarcode;
                        command.Parameters.AddWithValue("ITEMLEVELHARGA", FbDbType.VarChar).Value = obj.ItemLevelHarga;
                        command.Parameters.AddWithValue("ITEMSERIAL", FbDbType.VarChar).Value = obj.ItemSerial;

                        command.Parameters.AddWithValue("STATUSUBAH", FbDbType.SmallInt).Value = obj.StatusUbah;
                        command.Parameters.AddWithValue("PAJAKPERSEN", FbDbType.Char).Value = obj.PajakPersen;

                        command.Parameters.AddWithValue("STATUSPOIN", FbDbType.SmallInt).Value = obj.StatusPoin;
                        command.Parameters.AddWithValue("NILAIPOIN", FbDbType.Double).Value = obj.NilaiPoin;

                        command.Parameters.AddWithValue("STATUSUBAHHJBERDASARKANPRESENTASE", FbDbType.Double).Value = obj.StatusUbahHargaJualBerdasarkanPresantase;
                        command.Parameters.AddWithValue("PERSENUBAHHARGA", FbDbType.Double).Value = obj.PersenUbahHarga;
                        command.Parameters.AddWithValue("STATUSTIPEUBAHHARGAJUAL", FbDbType.Double).Value = obj.StatusTipeUbahHargaJualPresentase;
                        command.Parameters.AddWithValue("PEMBULATANPERSENTASE", FbDbType.Double).Value = obj.PembulatanPersentase;
                        command.Parameters.AddWithValue("STATUSAKTIFKANLEVELHARGA", FbDbType.SmallInt).Value = obj.StatusAktifkanLevelHarga;

                        // Any error raised by the procedure is caught below and turned into the
                        // returned message, so msg becomes the success text only if this call
                        // returns normally.
                        command.ExecuteNonQuery();
                    }
                    msg = "Berhasil";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }

            return msg;
        }
        
        /// <summary>
        /// Uses the same existence check as UpdateBarangJasa and returns the same kinds of status
        /// string, so a second delete of the same code gives the not-found message rather than an
        /// error.
        /// </summary>
        public string DeleteBarangJasa(BarangTokoTUHL obj)
        {
            string msg = "";
            try
            {
                string kode = obj.Kode;

                string query = "select nama from barang where barang.kode = @kode;";
                var getDataByKode = _context.Conn.Query<BarangJasa>(query, new { kode }).ToList();

                if (getDataByKode.Count == 0)
                {

                    msg = "Data Tidak Ada atau Sudah Dihapus";

                }
                else
                {

                    using (var command = Conn.CreateCommand())
                    {
                        command.CommandText = "HAPUSBARANG";
                        command.CommandType = CommandType.StoredProcedure;

                        // The code is the only input to HAPUSBARANG; whatever else the delete
                        // touches is decided inside the procedure.
                        command.Parameters.AddWithValue("KODE", FbDbType.Char).Value = obj.Kode;

                        command.ExecuteNonQuery();
                    }

                    msg = "Berhasil";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }

            return msg;
        }

        /// <summary>
        /// Modul Selecting
        /// </summary>
        public IList<HargaJualMS> GetHargaJualMS(string kode)
        {
            // The query result replaces this list. The query either fills it or throws, so the
            // empty list is never returned on error.
            IList<HargaJualMS> list = new List<HargaJualMS>();

            try
            {
                // Gives one row per unit price of the item. The hpp is hargabeli1 times the unit's
                // conversion value ds.nilai, and hargabeli uses hargabeli2 the same way; both are
                // cast to two decimals. For example, a hargabeli1 of 1500 with nilai 12 gives an
                // hpp of 18000.00. If several detailsatuan rows match the same code and unit,
                // their products are added together. Units with no detailsatuan or satuanbarang
                // row are dropped by the inner joins.
                string query = @"select dhs.kodebarang, dhs.idsatuan, sb.nama as namasatuan, dhs.hargajual, cast(sum(b.hargabeli1 * ds.nilai) as numeric(15,2)) as hpp, cast(sum(b.hargabeli2 * ds.nilai) as numeric(15,2)) as hargabeli
							from detailhargasatuan dhs
							inner join detailsatuan ds on dhs.kodebarang = ds.kodebarang and dhs.idsatuan = ds.idsatuan
							inner join barang b on dhs.kodebarang = b.kode
							inner join satuanbarang sb on sb.id = dhs.idsatuan
							where dhs.kodebarang = @kode
							group by dhs.kodebarang, dhs.idsatuan, dhs.hargajual, sb.nama;";
                list = _context.Conn.Query<HargaJualMS>(query, new { kode }).ToList();
            }
            catch (Exception ex)
            {
                // The bare throw rethrows with the original stack trace, so callers see the Dapper
                // or Firebird exception rather than an empty list.
                throw;
            }
            return list;
        }
        
        /// <summary>
        /// Returns one row per customer-type price for the item. hpp and hargabeli come straight
        /// from barang with no unit conversion, so they are the base-unit purchase prices. There is
        /// no ORDER BY, so the row order is whatever the database gives.
        /// </summary>
        public IList<HargaJualJP> GetHargaJualJP(string kode)
        {
            IList<HargaJualJP> list = new List<HargaJualJP>();

            try
            {
                // The inner join on jenispelanggan leaves out any price row whose customer type
                // has no matching jenispelanggan record.
                string query = @"select dhp.id, dhp.kodebarang, dhp.idjenispelanggan, jp.nama as namapelanggan, dhp.hargajual,
                            b.hargabeli1 as hpp, b.hargabeli2 as hargabeli, dhp.stsbarcode, dhp.diskonpersen
                            from DETAILHARGAPELANGGAN dhp
                            inner join barang b on dhp.kodebarang = b.kode
                            inner join jenispelanggan jp on jp.id = dhp.idjenispelanggan
                                where dhp.kodebarang = @kode";
                list = _context.Conn.Query<HargaJualJP>(query, new { kode }).ToList();
            }
            catch (Exception ex)
            {
                throw;
            }
            return list;
        }
        
        /// <summary>
        /// Combines the per-unit and per-customer-type price tables. Because dhs.id is in the GROUP
        /// BY, each price row stays separate, and only its matching detailsatuan rows are summed
        /// into hpp and hargabeli, as in GetHargaJualMS.
        /// </summary>
        public IList<HargaJualMSJP> GetHargaJualMSJP(string kode)
        {
            IList<HargaJualMSJP> list = new List<HargaJualMSJP>();

            try
            {
                // A price row needs matching rows in detailsatuan, barang, satuanbarang and
                // jenispelanggan; if any of them is missing, the inner joins leave it out of the
                // result.
                string query = @"select dhs.id, dhs.kodebarang, dhs.idjenispelanggan, dhs.idsatuan, sb.nama as namasatuan, jp.nama as namapelanggan,
                            dhs.hargajual, cast(sum(b.hargabeli1 * ds.nilai) as numeric(15,2)) as hpp,
                            cast(sum(b.hargabeli2 * ds.nilai) as numeric(15,2)) as hargabeli,
                            dhs.stsbarcode, dhs.diskonpersen
                            from DETAILHARGAPELANGGANMULTISATUAN dhs
                            inner join detailsatuan ds on dhs.kodebarang = ds.kodebarang
                            and dhs.idsatuan = ds.idsatuan
                            inner join barang b on dhs.kodebarang = b.kode
                            inner join satuanbarang sb on sb.id = dhs.idsatuan
                            inner join jenispelanggan jp on jp.id = dhs.idjenispelanggan
                            where dhs.kodebarang = @kode
                            group by dhs.kodebarang, dhs.idsatuan, dhs.hargajual, sb.nama,
                                jp.nama, dhs.id, dhs.idjenispelanggan, dhs.stsbarcode, dhs.diskonpersen";
                list = _context.Conn.Query<HargaJualMSJP>(query, new { kode }).ToList();
            }
            catch (Exception ex)
            {
                throw;
            }
            return list;
        }
        
        /// <summary>
        /// Returns the item's price tiers by quantity sold. Each row carries its nilaiawal to
        /// nilaiakhir range together with the price for that range. The hpp and hargabeli are the
        /// base-unit values from barang, and rows come back in no set order.
        /// </summary>
        public IList<HargaJualHJJ> GetHargaJualHJJ(string kode)
        {
            IList<HargaJualHJJ> list = new List<HargaJualHJJ>();

            try
            {
                string query = @"select dhp.id, dhp.kodebarang, b.nama as namabarang, dhp.nilaiawal, dhp.nilaiakhir,
							dhp.hargajual, b.hargabeli1 as hpp, b.hargabeli2 as hargabeli, dhp.stsbarcode, dhp.diskonpersen
							from DETAILHGJUMLAHJUAL dhp
							inner join barang b on dhp.kodebarang = b.kode
							where dhp.kodebarang = @kode;";
                list = _context.Conn.Query<HargaJualHJJ>(query, new { kode }).ToList();
            }
            catch (Exception ex)
            {
                throw;
            }
            return list;
        }
        
        /// <summary>
        /// Returns the quantity price tiers for each unit, with hpp and hargabeli converted by the
        /// unit's nilai as in GetHargaJualMS. It is the only reader with an ORDER BY, so its rows
        /// come back sorted by price-row id.
        /// </summary>
        public IList<HargaJualMSHJJ> GetHargaJualMSHJJ(string kode)
        {
            IList<HargaJualMSHJJ> list = new List<HargaJualMSHJJ>();

            try
            {
                // Grouping includes dhs.id and the tier range, so each tier row stays its own
                // result row; only duplicate detailsatuan matches for it would be summed.
                string query = @"select dhs.id, dhs.kodebarang, dhs.idsatuan, sb.nama as namasatuan, dhs.nilaiawal, dhs.nilaiakhir,
							dhs.hargajual, cast(sum(b.hargabeli1 * ds.nilai) as numeric(15,2)) as hpp,
							cast(sum(b.hargabeli2 * ds.nilai) as numeric(15,2)) as hargabeli,
							dhs.stsbarcode, dhs.diskonpersen
							from DETAILHGJUMLAHJUALSATUAN dhs
							inner join detailsatuan ds on dhs.kodebarang = ds.kodebarang
							and dhs.idsatuan = ds.idsatuan
							inner join barang b on dhs.kodebarang = b.kode
							inner join satuanbarang sb on sb.id = dhs.idsatuan
							where dhs.kodebarang = @kode
							group by dhs.kodebarang, dhs.idsatuan, dhs.hargajual, sb.nama,
								dhs.id, dhs.nilaiawal, dhs.nilaiakhir, dhs.stsbarcode, dhs.diskonpersen
							order by id";
                list = _context.Conn.Query<HargaJualMSHJJ>(query, new { kode }).ToList();
            }
            catch (Exception ex)
            {
                throw;
            }
            return list;
        }
        
        /// <summary>
        /// Returns 1 when the procedure call completes and 0 on any exception. The exception is
        /// swallowed, so the caller gets no message or detail about what failed.
        /// </summary>
        public int UbahHargaJualBarangJasa(string kode, string statushargajual, string itemharga)
        {
            int kode_return = 0;
            try
            {
                // Runs SIMPANUBAHHARGAJUAL through Dapper's Query. The three arguments bind by
                // name from the anonymous object, and statushargajual goes in as a string.
                string query = @"EXECUTE procedure SIMPANUBAHHARGAJUAL(@kode, @statushargajual, @itemharga)";
                // The rows mapped to BarangJasa are not used; only reaching the next line without
                // an exception counts as success.
                var getDataByKode = _context.Conn.Query<BarangJasa>(query, new { kode, statushargajual, itemharga }).ToList();
                kode_return = 1;
            }
            catch (Exception ex)
            {

            }
            return kode_return;
        }
    }
}

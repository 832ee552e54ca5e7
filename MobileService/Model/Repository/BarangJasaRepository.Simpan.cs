/*
 * Looks up warehouse and supplier codes by name, turns a quantity into a breakdown across an
 * item's units, and saves an item through the SIMPANBARANG stored procedure. Every method runs its
 * commands on the shared connection Conn, which must be static because the static methods use it,
 * and must already be open because nothing here opens it. GetKodeGudangAPI and SaveBarangJasa
 * catch exceptions and report them as text. GetKodeSupplier and GetKetSatuan let any database or
 * parsing exception reach their caller.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using Newtonsoft.Json;
using RestSharp;
using System.Data;
using CymeNo.Settings;
using System.Linq;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {
        /// <summary>
        /// Finds a warehouse code by name without regard to case: the input is trimmed and
        /// upper-cased, then compared with the upper-cased Nama column. The result is wrapped in a
        /// Pesan, with Status as the outcome and Keterangan as either the code or the exception
        /// message. A null NamaGudang throws inside the try, so it comes back as Status "error"
        /// rather than as an exception.
        /// </summary>
        public Pesan GetKodeGudangAPI(string NamaGudang)
        {
            Pesan p = new Pesan();
            try
            {
                string Kode = "";
                using (FbCommand Cmd = new FbCommand())
                {
                    Cmd.Connection = Conn;
                    Cmd.CommandType = CommandType.Text;
                    // Only the column is upper-cased, not trimmed, so a stored name with extra
                    // spaces will not match. When several names are equal ignoring case, only the
                    // first row the database returns is used.
                    Cmd.CommandText = "Select kode From Gudang Where upper(Nama) = @Nama";
                    Cmd.Parameters.AddWithValue("@Nama", NamaGudang.Trim().ToUpper());
                    using (FbDataReader Reader = Cmd.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            // A null kode gives the same empty string as no matching row.
                            Kode = Reader["kode"] == DBNull.Value ? string.Empty : Reader["kode"].ToString();
                        }
                    }
                }
                // Status is "Berhasil" even when nothing matched and Keterangan is empty, so
                // callers must check for an empty code as well as the status.
                p.Status = "Berhasil";
                p.Keterangan = Kode;
            }
            catch (Exception ex)
            {
                // Lower-case "error" is the only failure marker, and the message goes in
                // Keterangan where the code would be.
                p.Status = "error";
                p.Keterangan = ex.Message;
            }
            return p;
        }

        /// <summary>
        /// Returns the supplier code for a name, compared case-insensitively, or an empty string
        /// when no row matches or the code is null. Unlike the warehouse lookup, the name is not
        /// trimmed and there is no try/catch. A null name or a failed query throws to the caller.
        /// </summary>
        public static string GetKodeSupplier(String NamaSupplier)
        {
            String Kode = String.Empty;
            String Query = "select Kode from supplier where Upper(nama)=@Nama ";
            using (FbCommand Cmd = new FbCommand(Query, Conn))
            {
                Cmd.Parameters.AddWithValue("@Nama", NamaSupplier.ToUpper());
                using (FbDataReader Rd = Cmd.ExecuteReader())
                {
                    // The loop overwrites Kode on every row, so with several matching suppliers
                    // the last row read wins.
                    while (Rd.Read())
                    {
                        Kode = Rd["Kode"] == DBNull.Value ? String.Empty : Rd["Kode"].ToString();
                    }
                }
            }
            return Kode;
        }

        /// <summary>
        /// Splits Jumlah into a text breakdown over the item's units from largest to smallest,
        /// carrying each remainder down to the next unit. Example with units (12, "dus") and (1,
        /// "pcs") and Jumlah 30: Floor(30/12) gives "2 dus" and leaves 6, then Floor(6/1) gives ",
        /// 6 pcs", so the result is "2 dus, 6 pcs". An item with no unit rows yields an empty
        /// string.
        /// </summary>
        private static string GetKetSatuan(string KodeBarang, double Jumlah)
        {
            string Hasil = string.Empty;
            double SisaJmlh = Jumlah;
            int Index = 1;
            using (FbCommand Cmd3 = new FbCommand())
            {
                // The descending order by nilai is what makes the greedy split work. In any other
                // order, a small unit would take the whole quantity first and the larger units
                // would show 0.
                Cmd3.CommandText = "SELECT ds.nilai, js.nama as namasatuan FROM DETAILSATUAN ds inner join satuanbarang js on(js.id = ds.idsatuan) WHERE ds.kodebarang = @KodeBarang  order by nilai desc";
                Cmd3.CommandType = CommandType.Text;
                Cmd3.Connection = Conn;
                Cmd3.Parameters.AddWithValue("@KodeBarang", KodeBarang);
                using (FbDataReader Rd3 = Cmd3.ExecuteReader())
                {
                    while (Rd3.Read())
                    {
                        string SatuanBarang = Rd3["namasatuan"] is DBNull ? string.Empty : Rd3["namasatuan"].ToString();
                        // A null nilai counts as 1, so that unit absorbs everything left as whole
                        // counts.
                        double Nilai = Rd3["nilai"] is DBNull ? 1 : double.Parse(Rd3["nilai"].ToString());
                        // A unit larger than what remains still appears with a count of 0, as in
                        // "0 dus, 5 pcs" for Jumlah 5. If the smallest unit's nilai is above 1,
                        // the final remainder after it is left out of the text.
                        double Qty = Math.Floor(SisaJmlh / Nilai);
                        // Index only decides whether to prefix a comma, so the first unit has no
                        // leading separator.
                        if (Index == 1)
                            Hasil += string.Format("{0} {1}", Qty, SatuanBarang);
                        else
                            Hasil += string.Format(", {0} {1}", Qty, SatuanBarang);
                        // The remainder is carried into the next, smaller unit. Its fractional
                        // part survives because this is a double modulo.
                        SisaJmlh %= Nilai;
                        Index++;
                    }
                }
            }
            return Hasil;
        }

        /// <summary>
        /// Saves one item by passing every field of obj to SIMPANBARANG. It returns "Berhasil" on
        /// success or the exception message on failure, so callers tell the two apart only by
        /// comparing the text.
        /// </summary>
        public string SaveBarangJasa(BarangTokoTUHL obj)
        {
            string Keterangan = "";
            try
            {
                using (FbCommand Cmd = Conn.CreateCommand())
                {
                    Cmd.CommandText = "SIMPANBARANG";
                    // Parameters are matched to the procedure's inputs by name, so renaming one
                    // here or in the procedure breaks the call. TglTransaksi and Expired are sent
                    // as formatted date strings. IdMerk, IdMotif, IdUkuran and IdRak are sent as
                    // null when 0, but IdJenis and IdSatuan are passed unchanged even when 0.
                    Cmd.CommandType = CommandType.StoredProcedure;
                    (Cmd.Parameters.AddWithValue("KODEUSER", FbDbType.VarChar)).Value = obj.KodeUser;
                    (Cmd.Parameters.AddWithValue("TGLTRANSAKSI", FbDbType.TimeStamp)).Value = obj.TglTransaksi.ToString("yyyy/MM/dd HH:mm:ss");
                    (Cmd.Parameters.AddWithValue("KODE", FbDbType.Char)).Value = obj.Kode;
                    (Cmd.Parameters.AddWithValue("KODEPRODUSEN", FbDbType.Char)).Value = obj.KodeProdusen;
                    (Cmd.Parameters.AddWithValue("KODESUPPLIER", FbDbType.Char)).Value = obj.KodeSupplier;
                    (Cmd.Parameters.AddWithValue("IDJENIS", FbDbType.Integer)).Value = obj.IdJenis;
                    (Cmd.Parameters.AddWithValue("IDMERK", FbDbType.Integer)).Value = obj.IdMerk == 0 ? null : obj.IdMerk.ToString(); ;
                    (Cmd.Parameters.AddWithValue("IDSATUAN", FbDbType.Integer)).Value = obj.IdSatuan;
                    (Cmd.Parameters.AddWithValue("IDMOTIF", FbDbType.Integer)).Value = obj.IdMotif == 0 ? null : obj.IdMotif.ToString(); ;
                    (Cmd.Parameters.AddWithValue("IDUKURAN", FbDbType.Integer)).Value = obj.IdUkuran == 0 ? null : obj.IdUkuran.ToString(); ;
                    (Cmd.Parameters.AddWithValue("IDRAK", FbDbType.Integer)).Value = obj.IdRak == 0 ? null : obj.IdRak.ToString(); ;
                    (Cmd.Parameters.AddWithValue("NAMA", FbDbType.VarChar)).Value = obj.Nama;
                    (Cmd.Parameters.AddWithValue("NAMAJENIS", FbDbType.VarChar)).Value = obj.NamaJenis;
                    (Cmd.Parameters.AddWithValue("NAMAMERK", FbDbType.VarChar)).Value = obj.NamaMerk;
                    (Cmd.Parameters.AddWithValue("NAMAMOTIF", FbDbType.VarChar)).Value = obj.NamaMotif;
                    (Cmd.Parameters.AddWithValue("NAMAUKURAN", FbDbType.VarChar)).Value = obj.NamaUkuran;
                    (Cmd.Parameters.AddWithValue("NAMASATUAN", FbDbType.VarChar)).Value = obj.NamaSatuan;
                    (Cmd.Parameters.AddWithValue("NAMARAK", FbDbType.VarChar)).Value = obj.NamaRak;
                    (Cmd.Parameters.AddWithValue("NAMAPRODUSEN", FbDbType.VarChar)).Value = obj.NamaProdusen;
                    (Cmd.Parameters.AddWithValue("NAMASUPPLIER", FbDbType.VarChar)).Value = obj.NamaSupplier;
                    (Cmd.Parameters.AddWithValue("HARGABELI1", FbDbType.Numeric)).Value = obj.HargaBeli1;
                    (Cmd.Parameters.AddWithValue("HARGABELI2", FbDbType.Numeric)).Value = obj.HargaBeli2;
                    (Cmd.Parameters.AddWithValue("HARGAJUAL1", FbDbType.Numeric)).Value = obj.HargaJual1;
                    (Cmd.Parameters.AddWithValue("HARGAJUAL2", FbDbType.Numeric)).Value = obj.HargaJual2;
                    (Cmd.Parameters.AddWithValue("HARGAJUAL3", FbDbType.Numeric)).Value = obj.HargaJual3;
                    (Cmd.Parameters.AddWithValue("BARCODE", FbDbType.VarChar)).Value = obj.Barcode;
                    (Cmd.Parameters.AddWithValue("STATUSUBAHDISKON", FbDbType.SmallInt)).Value = obj.StatusUbahDiskon;
                    (Cmd.Parameters.AddWithValue("STATUSOPENPRICE", FbDbType.SmallInt)).Value = obj.StatusOpenPrice;
                    (Cmd.Parameters.AddWithValue("STATUSSTOKMINUS", FbDbType.SmallInt)).Value = obj.StatusStokMinus;
                    (Cmd.Parameters.AddWithValue("STATUSHARGAJUAL", FbDbType.SmallInt)).Value = obj.StatusHargaJual;
                    (Cmd.Parameters.AddWithValue("STATUSDISKONJUAL", FbDbType.SmallInt)).Value = obj.StatusDiskonJual;
                    (Cmd.Parameters.AddWithValue("STATUSFAVORIT", FbDbType.SmallInt)).Value = obj.StatusFavorit;
                    (Cmd.Parameters.AddWithValue("STATUSJUAL", FbDbType.SmallInt)).Value = obj.StatusJual;
                    (Cmd.Parameters.AddWithValue("STATUSBARANG", FbDbType.SmallInt)).Value = obj.StatusBarang;
                    (Cmd.Parameters.AddWithValue("STATUSPAJAK", FbDbType.SmallInt)).Value = obj.StatusPajak;
                    (Cmd.Parameters.AddWithValue("STATUSKONSINYASI", FbDbType.SmallInt)).Value = obj.StatusKonsinyasi;
                    (Cmd.Parameters.AddWithValue("STATUSAKTIF", FbDbType.SmallInt)).Value = obj.StatusAktif;
                    (Cmd.Parameters.AddWithValue("STATUSJUMLAHMINIMAL", FbDbType.SmallInt)).Value = obj.StatusJumlahMinimal;
                    (Cmd.Parameters.AddWithValue("STATUSKOMISISALES", FbDbType.SmallInt)).Value = obj.StatusKomisiSales;
                    (Cmd.Parameters.AddWithValue("STATUSKOMISIPEGAWAI", FbDbType.SmallInt)).Value = obj.StatusKomisiPegawai;
                    (Cmd.Parameters.AddWithValue("STATUSBARANGSERIAL", FbDbType.SmallInt)).Value = obj.StatusBarangSerial;
                    (Cmd.Parameters.AddWithValue("EXPIRED", FbDbType.Date)).Value = obj.Expired.ToString("yyyy/MM/dd");
                    (Cmd.Parameters.AddWithValue("BERAT", FbDbType.Numeric)).Value = obj.Berat;
                    (Cmd.Parameters.AddWithValue("LEADTIME", FbDbType.SmallInt)).Value = obj.LeadTime;
                    (Cmd.Parameters.AddWithValue("DISKONRP", FbDbType.Numeric)).Value = obj.DiskonRp;
                    (Cmd.Parameters.AddWithValue("DISKONPERSEN", FbDbType.Numeric)).Value = obj.DiskonPersen;
                    (Cmd.Parameters.AddWithValue("KOMISIPEGAWAIRP", FbDbType.Numeric)).Value = obj.KomisiPegawaiRp;
                    (Cmd.Parameters.AddWithValue("KOMISIPEGAWAIPERSEN", FbDbType.Numeric)).Value = obj.KomisiPegawaiPersen;
                    (Cmd.Parameters.AddWithValue("KOMISISALESRP", FbDbType.Numeric)).Value = obj.KomisiSalesRp;
                    (Cmd.Parameters.AddWithValue("KOMISISALESPERSEN", FbDbType.Numeric)).Value = obj.KomisiSalesPersen;
                    (Cmd.Parameters.AddWithValue("JUMLAH", FbDbType.Numeric)).Value = obj.Jumlah;
                    (Cmd.Parameters.AddWithValue("STANDARIKAT", FbDbType.Numeric)).Value = obj.StandarIkat;
                    (Cmd.Parameters.AddWithValue("JUMLAHAWAL", FbDbType.Numeric)).Value = obj.JumlahAwal;
                    (Cmd.Parameters.AddWithValue("JUMLAHMINIMAL", FbDbType.Numeric)).Value = obj.JumlahMinimal;
                    // Foto is converted to a byte array only when present. A missing photo sends a
                    // null FOTO value rather than an empty array.
                    byte[] byteimg = null;
                    if (obj.Foto != null)
                        byteimg = obj.Foto.ToArray();
                    (Cmd.Parameters.AddWithValue("FOTO", FbDbType.Binary)).Value = byteimg;
                    (Cmd.Parameters.AddWithValue("KETERANGAN", FbDbType.VarChar)).Value = obj.Keterangan;
                    (Cmd.Parameters.AddWithValue("AKUNPERSEDIAAN", FbDbType.Char)).Value = obj.AkunPersediaan;
                    (Cmd.Parameters.AddWithValue("AKUNHPP", FbDbType.Char)).Value = obj.AkunHpp;
                    (Cmd.Parameters.AddWithValue("AKUNPENDAPATAN", FbDbType.Char)).Value = obj.AkunPendapatan;
                    (Cmd.Parameters.AddWithValue("AKUNRETURBELI", FbDbType.Char)).Value = obj.AkunReturBeli;
                    (Cmd.Parameters.AddWithValue("AKUNRETURJUAL", FbDbType.Char)).Value = obj.AkunReturJual;
                    (Cmd.Parameters.AddWithValue("PAJAKPERSEN", FbDbType.Char)).Value = obj.PajakPersen;
                    (Cmd.Parameters.AddWithValue("ITEMHARGA", FbDbType.VarChar)).Value = obj.ItemHarga;
                    (Cmd.Parameters.AddWithValue("ITEMDISKON", FbDbType.VarChar)).Value = obj.ItemDiskon;
                    (Cmd.Parameters.AddWithValue("ITEMSATUAN", FbDbType.VarChar)).Value = obj.ItemSatuan;
                    (Cmd.Parameters.AddWithValue("ITEMGUDANG", FbDbType.VarChar)).Value = obj.ItemGudang;
                    (Cmd.Parameters.AddWithValue("ITEMBAHAN", FbDbType.VarChar)).Value = obj.ItemBahan;
                    (Cmd.Parameters.AddWithValue("ITEMMULTIBARCODE", FbDbType.VarChar)).Value = obj.ItemMultiBarcode;
                    (Cmd.Parameters.AddWithValue("ITEMLEVELHARGA", FbDbType.VarChar)).Value = obj.ItemLevelHarga;
                    (Cmd.Parameters.AddWithValue("ITEMSERIAL", FbDbType.VarChar)).Value = obj.ItemSerial;
                    (Cmd.Parameters.AddWithValue("STATUSPOIN", FbDbType.SmallInt)).Value = obj.StatusPoin;
                    (Cmd.Parameters.AddWithValue("NILAIPOIN", FbDbType.Numeric)).Value = obj.NilaiPoin;
                    (Cmd.Parameters.AddWithValue("STATUSUBAHHJBERDASARKANPRESENTASE", FbDbType.Numeric)).Value = obj.StatusUbahHargaJualBerdasarkanPresantase;
                    (Cmd.Parameters.AddWithValue("PERSENUBAHHARGA", FbDbType.Numeric)).Value = obj.PersenUbahHarga;
                    (Cmd.Parameters.AddWithValue("STATUSTIPEUBAHHARGAJUAL", FbDbType.Numeric)).Value = obj.StatusTipeUbahHargaJualPresentase;
                    (Cmd.Parameters.AddWithValue("PEMBULATANPERSENTASE", FbDbType.Numeric)).Value = obj.PembulatanPersentase;
                    (Cmd.Parameters.AddWithValue("STATUSAKTIFKANLEVELHARGA", FbDbType.SmallInt)).Value = obj.StatusAktifkanLevelHarga;
                    // The procedure's outputs are not read, so the only sign of success is that no
                    // exception is thrown.
                    Cmd.ExecuteNonQuery();
                }
                // This is reached only after ExecuteNonQuery returns, so any exception while the
                // parameters are built or the procedure runs skips it.
                Keterangan = "Berhasil";
            }
            catch (Exception ex)
            {
                // The exception message replaces the success text, and the failure does not
                // propagate further.
                Keterangan = ex.Message;
            }
            return Keterangan;
        }
    }
}

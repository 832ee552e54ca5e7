/*
 * Reads item (barang) records from a Firebird database and returns them as entity lists or a
 * DataTable. Each query is built as SQL text with string.Format. The filter helpers turn a
 * comma-separated selection into an " and column in (...)" fragment, and "" or "SEMUA" means no
 * filter. The Dapper queries run on the injected context's connection, while GetAllBarang and
 * GetByBarang use the connection from DBConnection.GetInstance(). GetByBarang first tries to turn
 * the search text into an exact item code through a barcode lookup, then runs a row-limited search
 * and maps each row by hand into BarangDT.
 */
using Dapper;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using MobileService.Helper;
using System.Dynamic;

namespace MobileService.Model.Repository
{
    public partial class BarangJasaRepository : IBarangJasaRepository
    {

        /// <summary>
        /// Supplies the connection used by the Dapper queries in GetAllBarangJasa and
        /// GetByNameBarangJasa.
        /// </summary>
        private IDbContextFbird _context;
        public BarangJasaRepository(IDbContextFbird context)
        {
            _context = context;
        }


        /// <summary>
        /// Calls DBConnection.GetInstance().GetConnection() again on every access. GetByBarang uses
        /// it for both of its commands, independent of _context.
        /// </summary>
        private static FbConnection Conn { get { return DBConnection.GetInstance().GetConnection(); } }
        /// <summary>
        /// Static, so one value is shared by every repository instance. GetByBarang assigns it and
        /// then executes it within the same call.
        /// </summary>
        private static string StrSql;
        /// <summary>
        /// Any nonzero flag, negatives included, gives "Ya", and only 0 gives "Tidak". GetByBarang
        /// uses it for StatusOpenPrice and StatusStokMinus, and a null column there also becomes
        /// "Tidak".
        /// </summary>
        private static string Img(int Id)
        {
            if (Id == 0)
                return "Tidak";
            return "Ya";
        }

        /// <summary>
        /// Returns every item with statusaktif '1', ordered by kode, with its unit name aliased as
        /// satuan so Dapper maps it by column name. Null quantity and prices come back as 0, and
        /// null namajenis or namamerk as '-'. The inner join drops any item whose idsatuan has no
        /// satuanbarang row.
        /// </summary>
        public IList<BarangJasa> GetAllBarangJasa()
        {
            List<BarangJasa> listbarang = new List<BarangJasa>();

            try
            {
                string sql = string.Format(@"select 
                                b.kode, 
                                b.nama, 
                                b.barcode, 
                                cast(coalesce(b.jumlah, 0) as numeric(15,3)) as jumlah,
                                cast(coalesce(b.hargabeli1, 0) as numeric(15,0)) as hargabeli1,
                                cast(coalesce(b.hargajual1, 0) as numeric(15,0)) as hargajual1,
                                coalesce(b.namajenis, '-') namajenis,
                                coalesce(b.namamerk, '-') namamerk,
								b.statushargajual,
                                b.keterangan,
                                sb.nama as satuan  
                            from barang b
                            inner join satuanbarang sb on b.idsatuan = sb.id
                            WHERE statusaktif = '1'
                            order by kode");
                listbarang = _context.Conn.Query<BarangJasa>(sql).ToList();
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception that carries only the original message, so the
                // provider's exception type and stack trace do not reach them.
                throw new Exception(ex.Message);
            }
            return listbarang;
        }

        /// <summary>
        /// Builds a filtered list of active items for a DataTable. Each filter argument that is ""
        /// or "SEMUA" adds nothing to the query. The table gains a jumlahpergudang column only when
        /// a warehouse is selected.
        /// </summary>
        public DataTable GetAllBarang(string JenisBarang, string MerkBarang
            , string KodeGudang, string Rak, 
            string Supplier, string Produsen)
        {
            DataTable dt = new DataTable();
            // Column expression that sums detailgudang.jumlah for the item over the chosen
            // warehouses and falls back to 0 when no row matches. The sum subquery appears twice
            // because the CASE tests it for null first. The trailing comma lets the fragment sit
            // before sb.nama in the select list. For example, "g1, g2" is uppercased and becomes "
            // and g.kodegudang in ('G1', 'G2')" inside both subqueries.
            string _gudang = string.Format(@"case when(
                                    select sum(g.jumlah) from detailgudang g
                                    where g.kodebarang = b.kode
                                    {0}
                                ) is null
                                then 0
                                else (
                                    select sum(g.jumlah) from detailgudang g
                                    where g.kodebarang = b.kode
                                    {0}
                                ) / 1
                                end as jumlahpergudang,", GetGudangBarang(KodeGudang.ToUpper()));
            // An empty warehouse or "SEMUA" in any letter case removes the column entirely. In
            // that case _gudang is built but not used.
            string isGudang = (KodeGudang == "" || KodeGudang.ToUpper() == "SEMUA") ? string.Empty : _gudang;
            // Rak, Supplier and Produsen are passed without uppercasing, so only the exact text
            // "SEMUA" turns their filter off, and "semua" would be looked up as a value.
            string kodeRak = GetRakBarang(Rak);
            string kodeSupplier = GetSupplierBarang(Supplier);
            string kodeProdusen = GetProdusenBarang(Produsen);

            // Placeholders {0} and {1} take the jenis and merk fragments from QueryHelper, {2} the
            // optional warehouse column, and {3} to {5} the rak, supplier and produsen fragments.
            // Each fragment is either empty or starts with " and".
            string sql = string.Format(@"select 
                                b.kode, 
                                b.nama, 
                                b.barcode, 
                                cast(coalesce(b.jumlah, 0) as numeric(15,3)) as jumlah,
                                cast(coalesce(b.hargabeli1, 0) as numeric(15,0)) as hargabeli1,
                                cast(coalesce(b.hargajual1, 0) as numeric(15,0)) as hargajual1,
                                coalesce(b.namajenis, '-') namajenis,
                                coalesce(b.namamerk, '-') namamerk,
								b.statushargajual,
								b.statusopenprice,
                                b.keterangan,
								sb.id as idsatuan,
								{2}
                                sb.nama as satuan
                            from barang b
                            inner join satuanbarang sb on b.idsatuan = sb.id
                            WHERE statusaktif = '1'
							{0} {1} {3} {4} {5}
                            order by kode"
                            , QueryHelper.GetJenisBarang(JenisBarang, "b") 
                            , QueryHelper.GetMerkBarang(MerkBarang, "b")
                            , isGudang
                            , kodeRak
                            , kodeSupplier
                            , kodeProdusen);
            // DbDataAdapter.Fill opens the connection if it is closed and closes it again
            // afterwards. A connection that is already open stays open.
            using (FbDataAdapter da = new FbDataAdapter(sql, DBConnection.GetInstance().GetConnection()))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.Fill(dt);
                da.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Splits the text on commas and trims each entry. Each name goes through GetKodeSupplier,
        /// and each result is uppercased, has its single quotes doubled and is wrapped in quotes. A
        /// null argument reaches the default branch and throws at Split. "A,,B" yields an empty
        /// middle entry that is still converted.
        /// </summary>
        public static string GetSupplierBarang(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    string[] fullJenis = jenis.Split(',').Select(item => item.Trim()).ToArray();
                    List<string> converted = new List<string>();
                    foreach (string splitted in fullJenis)
                    {
                        string convert = GetKodeSupplier(splitted);
                        converted.Add(convert);
                    }
                    fullJenis = converted.ToArray<string>();
                    string concatJenis = "("
                        + string.Join(", ", fullJenis.Select(item => "'"
                        + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and b.kodesupplier in " + concatJenis;
            }
        }

        /// <summary>
        /// Follows the same steps as GetSupplierBarang but converts each entry through GetIDRak and
        /// filters b.idrak. The ids are compared as quoted strings.
        /// </summary>
        public static string GetRakBarang(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    string[] fullJenis = jenis.Split(',').Select(item => item.Trim()).ToArray();
                    List<string> converted = new List<string>();
                    foreach (string splitted in fullJenis)
                    {
                        string convert = GetIDRak(splitted);
                        converted.Add(convert);
                    }
                    fullJenis = converted.ToArray<string>();
                    string concatJenis = "("
                        + string.Join(", ", fullJenis.Select(item => "'"
                        + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and b.idrak in " + concatJenis;
            }
        }

        /// <summary>
        /// Uses the trimmed names as given, without any lookup. They are uppercased and matched
        /// exactly against b.NAMAPRODUSEN, for example "x, y" gives " and b.NAMAPRODUSEN in ('X',
        /// 'Y')".
        /// </summary>
        public static string GetProdusenBarang(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    string[] fullJenis = jenis.Split(',').Select(item => item.Trim()).ToArray();
                    string concatJenis = "("
                        + string.Join(", ", fullJenis.Select(item => "'"
                        + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and b.NAMAPRODUSEN in " + concatJenis;
            }
        }

        /// <summary>
        /// The fragment refers to alias g, so it is only valid inside a subquery over detailgudang
        /// g, as in the jumlahpergudang column of GetAllBarang.
        /// </summary>
        public static string GetGudangBarang(string jenis)
        {
            switch (jenis)
            {
                case "":
                    return string.Empty;
                case "SEMUA":
                    return string.Empty;
                default:
                    string[] fullJenis = jenis.Split(',').Select(item => item.Trim()).ToArray();
                    string concatJenis = "("
                        + string.Join(", ", fullJenis.Select(item => "'"
                        + item.ToUpper().Replace("'", "''") + "'")) + ")";
                    return " and g.kodegudang in " + concatJenis;
            }
        }

        /// <summary>
        /// Matches on barcode, not on name, and returns active items whose uppercased barcode
        /// contains the search text. An empty string gives '%%', which matches every non-null
        /// barcode. A null argument throws at ToUpper.
        /// </summary>
        public IList<BarangJasa> GetByNameBarangJasa(string name)
        {
            List<BarangJasa> listbarang = new List<BarangJasa>();
            try
            {
                string sql = @"select 
									barang.kode, 
									barang.nama, 
									barang.barcode, 
									cast(coalesce(barang.jumlah, 0) as numeric(15,3)) as jumlah,
                                cast(coalesce(barang.hargabeli1, 0) as numeric(15,0)) as hargabeli1,
                                cast(coalesce(barang.hargajual1, 0) as numeric(15,0)) as hargajual1,
									barang.keterangan,
                                satuanbarang.nama as satuan    
								from barang 
                                inner join satuanbarang on barang.idsatuan = satuanbarang.id
								where upper(barang.barcode) like '%{0}%'
                            AND statusaktif = '1'
								order by kode";

                // Single quotes are doubled, so "ab'c" becomes '%AB''C%'. Any % or _ in the input
                // still acts as a LIKE wildcard.
                string strsql = string.Format(@sql, name.ToUpper().Replace("'", "''"));
                listbarang = _context.Conn.Query<BarangJasa>(strsql).ToList();

            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }
            return listbarang;
        }

        /// <summary>
        /// Returns at most ViewData items whose name, kode or barcode contains the search text.
        /// StatusNonAktif true selects STATUSAKTIF '0' rows instead of '1'. When enumPencarian is
        /// "gudang" in any letter case, Jumlah is stock in the chosen warehouse instead of the item
        /// total.
        /// </summary>
        public IList<BarangDT> GetByBarang(string enumPencarian, string Kategori, string Cari, bool StatusNonAktif, int ViewData, string KeteranganMultiSatuan, string DefaultKodeGudang)
        {
            List<BarangDT> barang = new List<BarangDT>();

            string IsAktif = StatusNonAktif ? "0" : "1";            
            try
            {

                if (enumPencarian.ToLower() == "gudang")
                {
                    string converted = string.Empty;
                    // Looks up an exact match first: an active item whose kode equals Cari, or
                    // whose own barcode or detailbarcode barcode equals Cari uppercased. The inner
                    // join on satuanbarang means only barcode rows with a matching unit are found.
                    // If nothing matches, Cari is kept unchanged.
                    if (Cari != string.Empty)
                    {
                        using (FbCommand cmd5 = new FbCommand())
                        {
                            cmd5.Connection = Conn;
                            cmd5.CommandText = @"select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlahorder, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and(cast(b.kode as varchar(100)) = '" + Cari.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "') order by B.nama";
                            using (FbDataReader cmdReader = cmd5.ExecuteReader())
                            {
                                if (cmdReader.Read())
                                {
                                    converted = cmdReader["Kode"] is DBNull ? string.Empty : cmdReader["Kode"].ToString();
                                }
                            }
                        }
                    }
                    // A hit replaces the search text with the item's kode, so a secondary barcode
                    // still finds the item. For example, a scanned code that belongs to kode
                    // "B001" becomes LIKE '%B001%', which can also return "B0010".
                    Cari = converted != string.Empty ? converted : Cari;

                    // When GetKriteria2 returns empty, the warehouse defaults to
                    // DefaultKodeGudang, with null treated as empty. GetKriteria2 is called twice
                    // with the same arguments.
                    string kriteriaGudang = GetKriteria2(enumPencarian, Kategori) == string.Empty ? " and g.kodegudang = '" + (DefaultKodeGudang ?? string.Empty).Replace("'", "''") + "' " : GetKriteria2(enumPencarian, Kategori);

                    // Both Jumlah and KETSATUAN come from scalar subqueries on detailgudang, so
                    // the warehouse criteria must match at most one row per item or Firebird
                    // rejects the query. In this branch the criteria restrict only those
                    // subqueries, not the outer WHERE. KETSATUAN divides stock by each
                    // DETAILSATUAN.NILAI, so 120 with NILAI 12 lists "10" plus the unit name.
                    StrSql = string.Format(@"SELECT FIRST {0} KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN, IDSATUAN
                            , JUMLAHORDER, case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + @") end as Jumlah
                            , (SELECT LIST((CAST( case when(select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + ") is null then 0 else (select g.jumlah from detailgudang g where g.kodebarang = barang.kode " + kriteriaGudang + @") end / DETAILSATUAN.NILAI AS NUMERIC(15,0))) ||' ' || SATUANBARANG.NAMA, ', ') 
								FROM DETAILSATUAN
								INNER JOIN SATUANBARANG
								ON SATUANBARANG.ID = DETAILSATUAN.IDSATUAN
								WHERE KODEBARANG = BARANG.KODE) AS KETSATUAN
                            , JUMLAHMINIMAL, HARGABELI1, HARGABELI2, HARGAJUAL1, HARGAJUAL2, HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE, STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF, JUMLAHAWAL, EXPIRED, NAMAPRODUSEN
                            FROM BARANG
                            WHERE (upper(barang.Nama) LIKE '%{1}%' OR upper(barang.kode) LIKE '%{1}%' OR upper(barang.barcode) LIKE '%{1}%')
                            AND STATUSAKTIF = '{2}' "
                             , ViewData
                             , Cari.ToUpper().Replace("'", "''")
                             , IsAktif);
                }
                else
                {
                    string converted = string.Empty;
                    if (Cari != string.Empty)
                    {
                        using (FbCommand cmd5 = new FbCommand())
                        {
                            cmd5.Connection = Conn;
                            cmd5.CommandText = @"select first 1 b.KODE,b.nama, db.idsatuan as idsatuan,sb.nama as NamaSatuan,b.HargaBeli1, b.jumlahorder, b.jumlah, b.namajenis, b.statusaktif as status, b.statushargajual, b.StatusDiskonJual from detailbarcode db left outer join Barang b  on(b.kode = db.kodebarang) inner join satuanbarang sb on(sb.id = db.idsatuan) where statusaktif = 1 and(cast(b.kode as varchar(100)) = '" + Cari.Replace("'", "''") + "' or UPPER(B.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "' or UPPER(db.Barcode) = '" + Cari.ToUpper().Replace("'", "''") + "') order by B.nama";
                            using (FbDataReader cmdReader = cmd5.ExecuteReader())
                            {
                                if (cmdReader.Read())
                                {
                                    converted = cmdReader["Kode"] is DBNull ? string.Empty : cmdReader["Kode"].ToString();
                                }
                            }
                        }
                    }
                    Cari = converted != string.Empty ? converted : Cari;
                    // Outside the warehouse branch, Jumlah is the item's own BARANG.JUMLAH. The
                    // GetKriteria2 result is appended as {3} to the outer WHERE, so it filters the
                    // items themselves.
                    StrSql = string.Format(@"SELECT FIRST {0} KODE, NAMA, NAMAJENIS, NAMAMERK, NAMASATUAN, IDSATUAN, JUMLAHORDER, JUMLAH
                            , (SELECT LIST((CAST(BARANG.JUMLAH / DETAILSATUAN.NILAI AS NUMERIC(15,0))) ||' ' || SATUANBARANG.NAMA, ', ') 
                                FROM DETAILSATUAN
                                INNER JOIN SATUANBARANG
                                ON SATUANBARANG.ID = DETAILSATUAN.IDSATUAN
                                WHERE KODEBARANG = BARANG.KODE) AS KETSATUAN
                            , JUMLAHMINIMAL, HARGABELI1, HARGABELI2, HARGAJUAL1, HARGAJUAL2, HARGAJUAL3, NAMARAK, NAMASUPPLIER, KETERANGAN, BARCODE, STATUSOPENPRICE, STATUSSTOKMINUS, STATUSAKTIF, JUMLAHAWAL, EXPIRED, NAMAPRODUSEN
                             FROM BARANG
                             WHERE (upper(barang.Nama) LIKE '%{1}%' OR upper(barang.kode) LIKE '%{1}%' OR upper(barang.barcode) LIKE '%{1}%')
                             AND STATUSAKTIF = '{2}' 
                             {3} "
                                   , ViewData
                                   , Cari.ToUpper().Replace("'", "''")
                                   , IsAktif
                                   , GetKriteria2(enumPencarian, Kategori));
                }
                // Runs the query built in either branch. Every column that comes back null is
                // mapped to an empty string, 0, "Tidak" or today's date.
                using (FbCommand cmd = new FbCommand(StrSql, Conn))
                {
                    using (FbDataReader cmdReader = cmd.ExecuteReader())
                    {
                        while (cmdReader.Read())
                        {
                            BarangDT listbrg = new BarangDT();
                            listbrg.Kode = cmdReader["Kode"] is DBNull ? string.Empty : cmdReader["Kode"].ToString();
                            listbrg.Nama = cmdReader["Nama"] is DBNull ? string.Empty : cmdReader["Nama"].ToString();
                            listbrg.NamaJenis = cmdReader["NamaJenis"] is DBNull ? string.Empty : cmdReader["NamaJenis"].ToString();
                            listbrg.NamaMerk = cmdReader["NamaMerk"] is DBNull ? string.Empty : cmdReader["NamaMerk"].ToString();
                            listbrg.NamaSatuan = cmdReader["NamaSatuan"] is DBNull ? string.Empty : cmdReader["NamaSatuan"].ToString();
                            // Both order and stock quantities are parsed from their text form and
                            // rounded to three decimals, so 2.34567 is stored as 2.346.
                            listbrg.JmlOrder = cmdReader["JumlahOrder"] is DBNull ? 0d : Math.Round(double.Parse(cmdReader["JumlahOrder"].ToString()), 3);
                            listbrg.Jumlah = cmdReader["Jumlah"] is DBNull ? 0d : Math.Round(double.Parse(cmdReader["Jumlah"].ToString()), 3);
                            // The KETSATUAN column from the query is not read. When
                            // KeteranganMultiSatuan is "ya" in any letter case, GetKetSatuan is
                            // called once per row with the rounded Jumlah. Otherwise KetSatuan
                            // stays empty, and a null KeteranganMultiSatuan throws here.
                            if (KeteranganMultiSatuan.ToLower() == "ya")
                                listbrg.KetSatuan = GetKetSatuan(listbrg.Kode, listbrg.Jumlah);
                            else
                                listbrg.KetSatuan = string.Empty;

                            listbrg.JumlahMinimal = cmdReader["JumlahMinimal"] is DBNull ? 0d : double.Parse(cmdReader["JumlahMinimal"].ToString());
                            listbrg.HargaBeli1 = cmdReader["HargaBeli1"] is DBNull ? 0d : double.Parse(cmdReader["HargaBeli1"].ToString());
                            listbrg.HargaBeli2 = cmdReader["HargaBeli2"] is DBNull ? 0d : double.Parse(cmdReader["HargaBeli2"].ToString());
                            listbrg.HargaJual1 = cmdReader["HargaJual1"] is DBNull ? 0d : double.Parse(cmdReader["HargaJual1"].ToString());
                            listbrg.HargaJual2 = cmdReader["HargaJual2"] is DBNull ? 0d : double.Parse(cmdReader["HargaJual2"].ToString());
                            listbrg.HargaJual3 = cmdReader["HargaJual3"] is DBNull ? 0d : double.Parse(cmdReader["HargaJual3"].ToString());
                            listbrg.Rak = cmdReader["NamaRak"] is DBNull ? string.Empty : cmdReader["NamaRak"].ToString();
                            listbrg.Supplier = cmdReader["NamaSupplier"] is DBNull ? string.Empty : cmdReader["NamaSupplier"].ToString();
                            listbrg.Keterangan = cmdReader["Keterangan"] is DBNull ? string.Empty : cmdReader["Keterangan"].ToString();
                            listbrg.Barcode = cmdReader["Barcode"] is DBNull ? string.Empty : cmdReader["Barcode"].ToString();
                            // int.Parse requires the flag to be whole-number text, and Img then
                            // reduces it to "Ya" or "Tidak".
                            listbrg.StatusOpenPrice = cmdReader["StatusOpenPrice"] is DBNull ? "Tidak" : Img(int.Parse(cmdReader["StatusOpenPrice"].ToString()));
                            listbrg.StatusStokMinus = cmdReader["StatusStokMinus"] is DBNull ? "Tidak" : Img(int.Parse(cmdReader["StatusStokMinus"].ToString()));
                            listbrg.StatusAktif = cmdReader["StatusAktif"] is DBNull ? 0 : int.Parse(cmdReader["StatusAktif"].ToString());
                            listbrg.JumlahAwal = cmdReader["JumlahAwal"] is DBNull ? 0d : double.Parse(cmdReader["JumlahAwal"].ToString());
                            listbrg.IDSatuan = cmdReader["IDSatuan"] is DBNull ? string.Empty : cmdReader["IDSatuan"].ToString();
                            // A null expiry date is reported as the current date with the time
                            // part removed.
                            listbrg.Expired = cmdReader["Expired"] is DBNull ? System.DateTime.Now.Date : DateTime.Parse(cmdReader["Expired"].ToString());
                            listbrg.NamaProdusen = cmdReader["NAMAPRODUSEN"] is DBNull ? string.Empty : cmdReader["NAMAPRODUSEN"].ToString();
                            barang.Add(listbrg);
                        }
                    }
                }
                return barang;
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }
        }
    }
}

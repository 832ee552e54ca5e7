/*
 * Reads and writes supplier records through the shared Firebird connection MainProgram.Conn. No
 * method here opens or closes that connection, so it must already be open when any of them runs.
 * The list queries read the tampildatasupplier view or the supplier table and map each row into
 * SupplierDT, SupplierInput or ClientJB, turning DBNull into empty strings or fixed defaults.
 * Saving goes through the simpanSupplier stored procedure, while activation, usage checks,
 * name-to-code lookup and debt totals each run a single query. Some queries build SQL text from
 * upper-cased search input with single quotes doubled; others pass values as parameters.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Entity;
using KasirCafe.Helper.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace KasirCafe.Helper.Dao
{
    /// <summary>
    /// Static methods only; the class keeps no state, and every call builds and disposes its own
    /// command and reader.
    /// </summary>
    public class SupplierDao
    {
        /// <summary>
        /// Returns suppliers whose kode or nama contains CariNamaOrKode, matched without regard to
        /// case because both the column and the input are upper-cased. Alamat and Kota add extra
        /// filters only when they are not string.Empty. A null for any of the three text arguments
        /// reaches ToUpper and throws, so callers pass empty strings to mean no filter.
        /// </summary>
        public static List<SupplierDT> GetSupplierAll(string CariNamaOrKode, string Alamat, string Kota, bool StatusNonAktif, string NameSorting, EnumPencarianSort sort)
        {
            // The view's status column is the inverse of the flag: StatusNonAktif true selects
            // status '0' and false selects status '1'.
            int status = 1;
            if (StatusNonAktif)
            {
                status = 0;
            }
            else
            {
                status = 1;
            }
            string Alamat_ = string.Empty;
            string Kota_ = string.Empty;

            // Each filter is appended as an extra AND clause, and single quotes are doubled so the
            // text stays inside the SQL literal. For example, Kota "o'hare" becomes " And
            // upper(NamaKota) like '%O''HARE%' ".
            if (Alamat != string.Empty) Alamat_ = " And upper(Alamat) like '%" + Alamat.ToUpper().Replace("'", "''") + "%' ";
            if (Kota != string.Empty) Kota_ = " And upper(NamaKota) like '%" + Kota.ToUpper().Replace("'", "''") + "%' ";

            // Row counter written to No, so numbering follows the ORDER BY result and not any key.
            int _nomor = 0;

            List<SupplierDT> datas = new List<SupplierDT>();

            using (FbCommand com = new FbCommand())
            {
                int stat = StatusNonAktif == true ? 0 : 1;

                com.CommandType = CommandType.Text;
                com.Connection = MainProgram.Conn;
                // Placeholder {0} is used twice so the same search text is tested against both
                // kode and nama, and {4} is the ORDER BY fragment from SortFilter.
                com.CommandText = string.Format("select kode, nama, alamat, namakota, kodepos, telp, saldohutang, keterangan, status from tampildatasupplier where " +
                                  "(upper(kode) like '%{0}%' or upper(nama) like '%{0}%' ) and status = '{1}' {2} {3} order by {4} ",
                    CariNamaOrKode.ToUpper().Replace("'", "''"), status, Alamat_, Kota_, SortFilter(NameSorting, sort));
                using (FbDataReader dr = com.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Incremented before the row is added, so the first row gets No = 1.
                        _nomor++;
                        datas.Add(new SupplierDT()
                        {
                            No = _nomor,
                            Kode = (dr["Kode"] is DBNull) ? string.Empty : dr["Kode"].ToString(),
                            Nama = (dr["Nama"] is DBNull) ? string.Empty : dr["Nama"].ToString(),
                            Alamat = (dr["Alamat"] is DBNull) ? string.Empty : dr["Alamat"].ToString(),
                            NamaKota = (dr["NamaKota"] is DBNull) ? string.Empty : dr["NamaKota"].ToString(),
                            KodePos = (dr["KodePos"] is DBNull) ? string.Empty : dr["KodePos"].ToString(),
                            Telp = (dr["Telp"] is DBNull) ? string.Empty : dr["Telp"].ToString(),
                            SaldoHutang = Convert.ToDouble((dr["SaldoHutang"] is DBNull) ? "0" : NumberHelper.Separator(double.Parse(dr["SaldoHutang"].ToString()))),
                            Keterangan = (dr["Keterangan"] is DBNull) ? string.Empty : dr["Keterangan"].ToString(),
                        });
                    }
                }
            }
            return datas;
        }

        /// <summary>
        /// Maps a column label to an ORDER BY fragment. The match is exact and case-sensitive, and
        /// any unknown label, including null, falls back to Nama. Any sort value other than
        /// Descending gives asc; for example ("KOTA", Descending) returns " NamaKota desc".
        /// </summary>
        private static string SortFilter(string SortBy, EnumPencarianSort pencarianSort)
        {
            string _value = pencarianSort == EnumPencarianSort.Descending ? "desc" : "asc";
            switch (SortBy)
            {
                case "KODE":
                    return " Kode " + _value;
                case "NAMA":
                    return " Nama " + _value;
                case "ALAMAT":
                    return " Alamat " + _value;
                case "KOTA":
                    return " NamaKota " + _value;
                case "KODE POS":
                    return " KodePos " + _value;
                case "TELP":
                    return " Telp " + _value;
                default:
                    return " Nama " + _value;
            }
        }

        /// <summary>
        /// Returns active suppliers (status '1') whose kode or nama contains cari, optionally
        /// narrowed by city, always ordered by nama. Rows are mapped and numbered the same way as
        /// in GetSupplierAll.
        /// </summary>
        public static List<SupplierDT> GetSpesifikData(string cari, string _Kota, BaseCariSupplier perintah)
        {
            string Kota_ = string.Empty;
            // The city clause is placed after the closing parenthesis of the kode/nama test, so it
            // is ANDed with the whole OR group.
            if (_Kota != string.Empty) Kota_ = "And upper(NamaKota) like '%" + _Kota.ToUpper().Replace("'", "''") + "%' ";
            int _nomor = 0;

            List<SupplierDT> datas = new List<SupplierDT>();

            using (FbCommand com = new FbCommand())
            {
                com.CommandType = CommandType.Text;
                com.Connection = MainProgram.Conn;
                // Argument {0} is the fixed column name nama, {1} the escaped search text used
                // twice, and {2} the optional city clause.
                com.CommandText = string.Format("select * from tampildatasupplier where (upper(kode) " +
                        "like '%{1}%' or upper(nama) like '%{1}%' ) {2} and status='1' order by {0} ", ("nama"), cari.ToUpper().Replace("'", "''"), Kota_);
                using (FbDataReader dr = com.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        _nomor++;
                        datas.Add(new SupplierDT()
                        {
                            No = _nomor,
                            Kode = (dr["Kode"] is DBNull) ? string.Empty : dr["Kode"].ToString(),
                            Nama = (dr["Nama"] is DBNull) ? string.Empty : dr["Nama"].ToString(),
                            Alamat = (dr["Alamat"] is DBNull) ? string.Empty : dr["Alamat"].ToString(),
                            NamaKota = (dr["NamaKota"] is DBNull) ? string.Empty : dr["NamaKota"].ToString(),
                            KodePos = (dr["KodePos"] is DBNull) ? string.Empty : dr["KodePos"].ToString(),
                            Telp = (dr["Telp"] is DBNull) ? string.Empty : dr["Telp"].ToString(),
                            SaldoHutang = Convert.ToDouble((dr["SaldoHutang"] is DBNull) ? "0" : NumberHelper.Separator(double.Parse(dr["SaldoHutang"].ToString()))),
                            Keterangan = (dr["Keterangan"] is DBNull) ? string.Empty : dr["Keterangan"].ToString()
                        });
                    }
                }
            }
            return datas;
        }

        /// <summary>
        /// Loads one active supplier by exact kode for editing, with the kode passed as a parameter
        /// and null treated as an empty string. Only the first row is read, so the list holds zero
        /// or one element.
        /// </summary>
        public static List<SupplierInput> GetUbahSupplier(string cari, BaseCariSupplier perintah)
        {
            List<SupplierInput> Suppliers = new List<SupplierInput>();

            using (FbCommand com = new FbCommand())
            {
                com.CommandType = CommandType.Text;
                com.Connection = MainProgram.Conn;
                com.CommandText = "select * from tampildatasupplier where kode=@Kode and status=1 order by nama ";
                com.Parameters.AddWithValue("@Kode", cari ?? string.Empty);
                using (FbDataReader dr = com.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        SupplierInput Supplier = new SupplierInput();
                        Supplier.Kode = (dr["Kode"] is DBNull) ? string.Empty : dr["Kode"].ToString();
                        Supplier.NamaKota = (dr["NamaKota"] is DBNull) ? string.Empty : dr["NamaKota"].ToString();
                        Supplier.Nama = (dr["Nama"] is DBNull) ? string.Empty : dr["Nama"].ToString();
                        Supplier.Alamat = (dr["Alamat"] is DBNull) ? string.Empty : dr["Alamat"].ToString();
                        Supplier.KodePos = (dr["KodePos"] is DBNull) ? string.Empty : dr["KodePos"].ToString();
                        Supplier.Telp = (dr["Telp"] is DBNull) ? string.Empty : dr["Telp"].ToString();
                        // NoRek defaults to "UMUM" when NULL, while the other text fields default
                        // to an empty string.
                        Supplier.NoRek = (dr["NoRek"] is DBNull) ? "UMUM" : dr["NoRek"].ToString();
                        Supplier.Bank = (dr["Bank"] is DBNull) ? string.Empty : dr["Bank"].ToString();
                        Supplier.NPWP = (dr["NPWP"] is DBNull) ? string.Empty : dr["NPWP"].ToString();
                        Supplier.PKP = (dr["PKP"] is DBNull) ? string.Empty : dr["PKP"].ToString();
                        // A missing TglPKP becomes the current time; otherwise the value's string
                        // form is parsed with DateTime.Parse under the current culture.
                        Supplier.TglPKP = (dr["TglPKP"] is DBNull) ? DateTime.Now : DateTime.Parse(dr["TglPKP"].ToString());
                        // The balance comes from a separate HutangDao.GetSaldoHutang call made
                        // while this reader is still open, not from a column of the view.
                        Supplier.SaldoHutang = HutangDao.GetSaldoHutang(Supplier.Kode);
                        // The image bytes are wrapped in a MemoryStream; Foto stays null when the
                        // column is NULL, and Simpan turns it back into bytes with ToArray.
                        if (!dr["foto"].Equals(DBNull.Value))
                        {
                            byte[] data = (byte[])dr["foto"];
                            MemoryStream ms = new MemoryStream(data);
                            Supplier.Foto = ms;
                        }

                        Supplier.Keterangan = (dr["Keterangan"] is DBNull) ? string.Empty : dr["Keterangan"].ToString();
                        // A missing status is treated as 1.
                        Supplier.Status = (dr["status"] is DBNull) ? 1 : int.Parse(dr["status"].ToString());
                        Suppliers.Add(Supplier);

                    }
                }
            }
            return Suppliers;
        }

        /// <summary>
        /// Sends every field of obj to the simpanSupplier procedure, along with the command code
        /// that StatusHelper.statusCommand derives from perintah, in a single non-query call.
        /// </summary>
        public static void Simpan(SupplierInput obj, BaseTUHL perintah)
        {
            using (FbCommand com = MainProgram.Conn.CreateCommand())
            {
                Byte[] ms = null;
                com.CommandText = "simpanSupplier";
                com.CommandType = CommandType.StoredProcedure;
                // The FbDbType argument only becomes the parameter's initial value, which .Value
                // replaces at once, so each parameter ends up holding the object field.
                com.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode;
                com.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = obj.KodeCabang;
                com.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = obj.KodeUser;
                com.Parameters.AddWithValue("kota", FbDbType.Integer).Value = obj.Kota_;
                com.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = obj.Nama;
                com.Parameters.AddWithValue("alamat", FbDbType.VarChar).Value = obj.Alamat;
                com.Parameters.AddWithValue("kodepos", FbDbType.VarChar).Value = obj.KodePos;
                com.Parameters.AddWithValue("telp", FbDbType.VarChar).Value = obj.Telp;
                com.Parameters.AddWithValue("norek", FbDbType.VarChar).Value = obj.NoRek;
                com.Parameters.AddWithValue("bank", FbDbType.VarChar).Value = obj.Bank;
                com.Parameters.AddWithValue("npwp", FbDbType.VarChar).Value = obj.NPWP;
                com.Parameters.AddWithValue("pkp", FbDbType.VarChar).Value = obj.PKP;
                // The date is sent as text; in a custom .NET format "/" is the culture's date
                // separator, so the exact string depends on the current culture.
                com.Parameters.AddWithValue("tglpkp", FbDbType.Date).Value = obj.TglPKP.ToString("yyyy/MM/dd");
                com.Parameters.AddWithValue("SaldoHutang", FbDbType.Numeric).Value = obj.SaldoHutang;
                // LeadTime is always sent as 0.
                com.Parameters.AddWithValue("LeadTime", FbDbType.Numeric).Value = 0;
                // When there is no image, ms stays null and the foto parameter receives null.
                // ToArray copies the whole stream regardless of its position.
                if (obj.Foto != null)
                    ms = obj.Foto.ToArray();
                com.Parameters.AddWithValue("foto", FbDbType.Binary).Value = ms;
                com.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                com.Parameters.AddWithValue("status", FbDbType.SmallInt).Value = obj.Status;
                com.Parameters.AddWithValue("statusubah", FbDbType.SmallInt).Value = obj.StatusUbah;
                com.Parameters.AddWithValue("perintah", FbDbType.SmallInt).Value = StatusHelper.statusCommand(perintah);
                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes STATUSAKTIF directly on the SUPPLIER table, 1 when StatusAktif is true and 0
        /// otherwise, for every row with that KODE. If no row matches, nothing changes and no error
        /// is raised.
        /// </summary>
        public static void GetNonaktif(string Kode, bool StatusAktif)
        {
            using (FbCommand com = MainProgram.Conn.CreateCommand())
            {
                com.CommandText = "UPDATE SUPPLIER SET STATUSAKTIF = @STATUSAKTIF WHERE (KODE = @KODE)";
                com.CommandType = CommandType.Text;
                com.Parameters.AddWithValue("@KODE", FbDbType.Char).Value = Kode;
                com.Parameters.AddWithValue("@STATUSAKTIF", FbDbType.Char).Value = StatusAktif ? 1 : 0;
                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reports whether the supplier appears in Hutang (excluding KODETRANSAKSI 'HT0001'),
        /// active Pembelian, orderPembelian or active returPembelian. Each branch selects a column
        /// equal to the non-null parameter, so any first row gives true. A supplier whose only
        /// Hutang row is 'HT0001' and who has no other rows gives false.
        /// </summary>
        public static bool GetTransaksiSP(string KodeSupplier)
        {
            bool _hasil = false;
            string sql = "select KodeSupplier from Hutang where KodeSupplier=@KodeSupplier and KODETRANSAKSI <> 'HT0001' " +
                        " union all select KodeSupplier from Pembelian where KodeSupplier=@KodeSupplier and statusaktif = 1 " +
                        " union all select KodeSupplier from orderPembelian where KodeSupplier=@KodeSupplier " +
                        "union all select KodeSupplier from returPembelian where KodeSupplier=@KodeSupplier and statusaktif = 1 ";
            using (FbCommand com = new FbCommand(sql, MainProgram.Conn))
            {
                com.Parameters.AddWithValue("@KodeSupplier", KodeSupplier ?? string.Empty);
                using (FbDataReader FbDr = com.ExecuteReader())
                {
                    if (FbDr.Read())
                    {
                        _hasil = ((FbDr["KodeSupplier"]) is DBNull ? 0 : 1) != 0;
                    }
                }
            }
            return _hasil;
        }

        /// <summary>
        /// Returns the names of active suppliers in whatever order the database yields, since there
        /// is no ORDER BY. "SEMUA" is put first only when passed exactly, and any other
        /// defaultdisplay is ignored. A NULL name becomes an empty string through DBNull.ToString.
        /// </summary>
        public static List<String> GetSupplier(string defaultdisplay = "")
        {
            List<String> ret = new List<String>();
            if (defaultdisplay == "SEMUA")
            {
                ret.Add(defaultdisplay);
            }
            string Sql = "select Nama from supplier where statusaktif=1 ";
            using (FbCommand com = new FbCommand(Sql, MainProgram.Conn))
            {
                using (FbDataReader FbDr = com.ExecuteReader())
                {
                    while (FbDr.Read())
                    {
                        ret.Add(FbDr["Nama"].ToString());
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Searches active suppliers and shapes them as ClientJB. Kode is matched as stored while
        /// nama is upper-cased, and the alamat filter always applies: an empty CariAlamat gives
        /// '%%', which matches any non-null address but drops rows whose alamat is NULL.
        /// </summary>
        public static List<ClientJB> GetCariSupplier(string CariNama, string CariAlamat)
        {
            List<ClientJB> _stock = new List<ClientJB>();

            using (FbCommand com = new FbCommand())
            {
                // The constant columns '' and '0' are never NULL, so JenisPelanggan becomes an
                // empty string rather than "UMUM" and IDJenisPelanggan becomes "0".
                com.CommandText = string.Format("select sp.Kode, sp.Nama, sp.Alamat, " +
                                                "sp.Telp, '' as NamaJenisPelanggan, '0' as idjenispelanggan " +
                                                "from supplier sp where sp.statusaktif=1 and (sp.Kode like '%{0}%' or upper(sp.nama) like '%{0}%') " +
                                                "and upper(sp.alamat) like '%{1}%' order by sp.Nama",
                    CariNama.ToUpper().Replace("'", "''"), CariAlamat.ToUpper().Replace("'", "''"));
                com.Connection = MainProgram.Conn;
                com.CommandType = CommandType.Text;
                using (FbDataReader FbDr = com.ExecuteReader())
                {
                    while (FbDr.Read())
                    {
                        ClientJB obj = new ClientJB();
                        obj.Kode = (FbDr["Kode"] is DBNull) ? string.Empty : FbDr["Kode"].ToString();
                        // ID and Kode both hold the supplier code.
                        obj.ID = (FbDr["Kode"] is DBNull) ? string.Empty : FbDr["Kode"].ToString();
                        obj.Nama = (FbDr["Nama"] is DBNull) ? string.Empty : FbDr["Nama"].ToString();
                        obj.Alamat = (FbDr["Alamat"] is DBNull) ? string.Empty : FbDr["Alamat"].ToString();
                        obj.Telp = (FbDr["Telp"] is DBNull) ? string.Empty : FbDr["Telp"].ToString();
                        obj.JenisPelanggan = (FbDr["namaJenisPelanggan"] is DBNull) ? "UMUM" : FbDr["namaJenisPelanggan"].ToString();
                        obj.IDJenisPelanggan = (FbDr["IDJenisPelanggan"] is DBNull) ? string.Empty : FbDr["IDJenisPelanggan"].ToString();
                        _stock.Add(obj);
                    }
                }
            }
            return _stock;
        }

        /// <summary>
        /// Finds a code by case-insensitive exact name, active or not. The loop keeps the last row
        /// read, so with duplicate names the result is whichever row comes last in unspecified
        /// order; with no match it is an empty string.
        /// </summary>
        public static string GetKodeSupplier(string NamaSupplier)
        {
            string _hasil = String.Empty;
            string sql = "select Kode from supplier where Upper(nama)='" + NamaSupplier.ToUpper().Replace("'", "''") + "' ";
            using (FbCommand com = new FbCommand(sql, MainProgram.Conn))
            {
                using (FbDataReader FbDr = com.ExecuteReader())
                {
                    while (FbDr.Read())
                    {
                        _hasil = (FbDr["Kode"] is DBNull) ? string.Empty : FbDr["Kode"].ToString();
                    }
                }
            }
            return _hasil;
        }

        /// <summary>
        /// True only when StatusAktif's string form is exactly "1"; NULL, any other value, or no
        /// matching row gives false, and with duplicate codes the last row read decides.
        /// </summary>
        public static Boolean GetSupplierStatusAktif(string Kode)
        {
            Boolean _hasil = false;
            string sql = "select StatusAktif from supplier where Kode =@Kode ";
            using (FbCommand com = new FbCommand(sql, MainProgram.Conn))
            {
                com.Parameters.AddWithValue("@Kode", Kode ?? string.Empty);
                using (FbDataReader FbDr = com.ExecuteReader())
                {
                    while (FbDr.Read())
                    {
                        _hasil = ((FbDr["StatusAktif"]) is DBNull ? 0 : (FbDr["StatusAktif"].ToString() == "1" ? 1 : 0)) != 0;
                    }
                }
            }
            return _hasil;
        }

        /// <summary>
        /// Sums each debt detail's JUMLAH times its POSISI, so POSISI sets the direction of each
        /// row. For example, rows (1000, 1) and (400, -1) give 600. With no rows, SUM returns NULL
        /// and the result is 0. Given a payment's NoBukti, only the rows recorded up to that
        /// payment's last row are summed, so the total is the debt as it stood right after it.
        /// </summary>
        public static double GetTotalHutang(string KodeSupplier, string NoBukti = null)
        {
            double _hasil = 0;
            using (FbCommand com = new FbCommand())
            {
                com.CommandText = "SELECT SUM(DP.JUMLAH*DP.POSISI) AS JUMLAH FROM DETAILHUTANG DP " +
                                    "INNER JOIN HUTANG P ON(P.NOMOR = DP.NOMORHUTANG) " +
                                    "WHERE P.KODESUPPLIER = @KodeSupplier";
                // The subquery takes the highest DETAILHUTANG.ID among this supplier's rows with
                // that NoBukti. If NoBukti matches nothing, MAX yields NULL, the comparison is
                // never true, no rows are summed, and the result is 0.
                if (NoBukti != null)
                {
                    com.CommandText += " AND DP.ID <= (SELECT MAX(D.ID) FROM DETAILHUTANG D INNER JOIN HUTANG B ON(B.NOMOR = D.NOMORHUTANG) " +
                                    "WHERE B.KODESUPPLIER = @KodeSupplier AND B.NOBUKTI = @NoBukti)";
                    com.Parameters.AddWithValue("@NoBukti", NoBukti);
                }
                com.Parameters.AddWithValue("@KodeSupplier", KodeSupplier ?? string.Empty);
                com.CommandType = CommandType.Text;
                com.Connection = MainProgram.Conn;
                using (FbDataReader dr = com.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // The sum is parsed from its string form with double.Parse, so it depends
                        // on the current culture's number format.
                        _hasil = (dr["JUMLAH"] is DBNull) ? 0 : double.Parse(dr["JUMLAH"].ToString());
                    }
                }
            }
            return _hasil;
        }
    }

}

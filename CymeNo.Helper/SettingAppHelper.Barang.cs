/*
 * Reads and writes rows of the Firebird setting table through the shared Conn connection, using
 * the key that GetKodeSetting returns for an Enums.KodeSettings value. The flags come in two
 * forms. The private Cek properties are true only when the row exists and its Nilai is not null,
 * while the public Cek properties are true whenever the row exists, whatever Nilai holds. The date
 * properties parse Nilai and fall back to the current time. A serial-number row is split,
 * hex-converted and TripleDES-decrypted to give a trial flag and a version string, and two methods
 * insert a placeholder customer and supplier with code 000000 when they are absent.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using CymeNo.Helper;
using Dapper;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
        /// <summary>
        /// True only when a row for the SPBerlakuUntukSemuaItem key exists and its Nilai is not
        /// null; the stored text is never inspected, so a Nilai of "0" still gives true.
        /// </summary>
        private static bool CekSPBerlakuUntukSemuaItem
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                // GetKodeSetting maps the enum value to the text stored in kodesetting;
                // SaveSetting and UpdateSetting use the same mapping, so rows written there are
                // the rows read here.
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPBerlakuUntukSemuaItem);
                // The if/else is the only statement of this using, so the reader is disposed right
                // after it; only the first matching row is examined, and any later row with the
                // same key is ignored.
                using (FbDataReader read = com.ExecuteReader())
                if (read.Read())
                    jenis = read["NIlai"] is DBNull ? false : true;
                else
                    jenis = false;

                // Disposing the command releases only the command; Conn is left as it was for
                // later calls.
                com.Dispose();
                return jenis;
            }
        }
        /// <summary>
        /// Same non-null test as CekSPBerlakuUntukSemuaItem, applied to the
        /// SPBerlakuUntukSemuaJenisPelanggan key.
        /// </summary>
        private static bool CekSPBerlakuUntukSemuaJenisPelanggan
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPBerlakuUntukSemuaJenisPelanggan);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                    jenis = read["NIlai"] is DBNull ? false : true;
                else
                    jenis = false;

                return jenis;
            }
        }

        /// <summary>
        /// Reports whether SPPeriodePoinAwal holds a non-null value, which is exactly when the
        /// public SPPeriodePoinAwal property below returns a parsed date instead of the current
        /// time.
        /// </summary>
        private static bool CekSPPeriodePoinAwal
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodePoinAwal);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                    jenis = read["NIlai"] is DBNull ? false : true;
                else
                    jenis = false;

                return jenis;
            }
        }

        /// <summary>
        /// Start of the point period. When the row is missing or Nilai is null it returns
        /// DateTime.Now at the moment of the call, so two reads in a row can give slightly
        /// different values.
        /// </summary>
        public static DateTime SPPeriodePoinAwal
        {
            get
            {
                DateTime jenis = DateTime.Now;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodePoinAwal);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    // DateTime.Parse uses the current culture, so the same stored text can give a
                    // different day/month order on machines with other regional settings; text
                    // that does not parse throws FormatException out of the getter.
                    jenis = read["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(read["NIlai"].ToString());
                }
                return jenis;
            }
        }
        /// <summary>
        /// Non-null test for the SPPeriodePoinAkhir key, paired with the date property below in the
        /// same way as the start-date pair.
        /// </summary>
        private static bool CekSPPeriodePoinAkhir
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodePoinAkhir);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                    jenis = read["NIlai"] is DBNull ? false : true;
                else
                    jenis = false;

                return jenis;
            }
        }
        /// <summary>
        /// End of the point period, read and parsed like SPPeriodePoinAwal with the same
        /// DateTime.Now fallback and the same culture-dependent parsing.
        /// </summary>
        public static DateTime SPPeriodePoinAkhir
        {
            get
            {
                // If no row is found the if below is skipped and this initial DateTime.Now is what
                // the caller receives.
                DateTime jenis = DateTime.Now;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodePoinAkhir);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = read["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(read["NIlai"].ToString());
                }
                return jenis;
            }
        }

        /// <summary>
        /// Non-null test for SPPeriodeTukarAwal; true exactly when SPPeriodeTukarAwal below returns
        /// a stored date rather than the current time.
        /// </summary>
        private static bool CekSPPeriodeTukarAwal
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodeTukarAwal);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                    jenis = read["NIlai"] is DBNull ? false : true;
                else
                    jenis = false;

                return jenis;
            }
        }
        /// <summary>
        /// Start of the exchange period, parsed from Nilai with DateTime.Now as the fallback for a
        /// missing row or a null value.
        /// </summary>
        public static DateTime SPPeriodeTukarAwal
        {
            get
            {
                DateTime jenis = DateTime.Now;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodeTukarAwal);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = read["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(read["NIlai"].ToString());
                }
                return jenis;
            }
        }
        /// <summary>
        /// Non-null test for SPPeriodeTukarAkhir, the counterpart of the end-date property that
        /// follows.
        /// </summary>
        private static bool CekSPPeriodeTukarAkhir
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodeTukarAkhir);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                    jenis = read["NIlai"] is DBNull ? false : true;
                else
                    jenis = false;

                return jenis;
            }
        }
        /// <summary>
        /// End of the exchange period; same read, parse and fallback rules as the other three date
        /// properties.
        /// </summary>
        public static DateTime SPPeriodeTukarAkhir
        {
            get
            {
                DateTime jenis = DateTime.Now;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SPPeriodeTukarAkhir);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = read["NIlai"] is DBNull ? DateTime.Now : DateTime.Parse(read["NIlai"].ToString());
                }
                return jenis;
            }
        }
        /// <summary>
        /// Inserts a new setting row and never checks whether the key already exists; changing the
        /// value of an existing row goes through UpdateSetting instead.
        /// </summary>
        public static void SaveSetting(Enums.KodeSettings Kode, string Keterangan, string Nilai)
        {
            try
            {
                FbCommand c = new FbCommand();
                c.CommandText = "INSERT INTO Setting (kodesetting,Keterangan,Nilai) VALUES(@kodesetting,@Keterangan,@NIlai)";
                c.Connection = Conn;
                c.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Kode);
                c.Parameters.Add("@Keterangan", FbDbType.VarChar).Value = Keterangan;
                c.Parameters.Add("@Nilai", FbDbType.VarChar).Value = Nilai;
                c.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Rethrowing as a plain Exception keeps only the message, so the original
                // exception type, inner exception and stack trace do not reach the caller.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Changes Nilai on the row whose key matches. When no row has that key, ExecuteNonQuery
        /// affects zero rows and nothing reports it, so the row has to exist, for example through
        /// SaveSetting, before an update has any effect.
        /// </summary>
        public static void UpdateSetting(Enums.KodeSettings Kode, object Nilai)
        {
            try
            {
                FbCommand c = new FbCommand();
                c.CommandText = "Update setting set Nilai=@Nilai where KodeSetting=@kodesetting ";
                c.Connection = Conn;
                // The object value is bound as VarChar; a date stored this way is later read back
                // through DateTime.Parse, so its text form must be one that parse accepts on the
                // reading machine.
                c.Parameters.Add("@Nilai", FbDbType.VarChar).Value = Nilai;
                c.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Kode);
                c.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns Nilai as text, or "0" both when the row is missing and when Nilai is null, so
        /// callers cannot tell either case from a stored "0".
        /// </summary>
        public static string GetNilaiSetting(Enums.KodeSettings kode)
        {
            string nilai = "0";
            FbCommand com = new FbCommand();
            com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
            com.Connection = Conn;
            com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(kode);
            using (FbDataReader read = com.ExecuteReader())

            if (read.Read())
                nilai = read["NIlai"] is DBNull ? "0" : read["NIlai"].ToString();
            else
                nilai = "0";
            com.Dispose();
            return nilai;
        }
        /// <summary>
        /// Returns true when no serial-number row exists, when decryption yields an empty string,
        /// or when the decrypted text starts with "0"; any other first character returns false.
        /// </summary>
        public static bool GetTrialVersiApp()
        {
            try
            {
                bool Allow = true;
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SerialNumber);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    // A null Nilai becomes an empty string, Split then returns one element, and
                    // words[1] throws IndexOutOfRangeException, which the catch rethrows. A row
                    // that is present but null therefore makes this method throw rather than
                    // return.
                    var xNilai = read["NIlai"] is DBNull ? string.Empty : read["NIlai"].ToString();
                    // The serial needs at least five dash-separated groups; groups after the fifth
                    // are dropped. For example "AB-CD-EF-01-23" becomes "ABCDEF0123".
                    string[] words = xNilai.Split('-');
                    string r = words[0] + words[1] + words[2] + words[3] + words[4];
                    // Both company fields are decrypted with EncryptorHelper, and the two results
                    // become the key text for this class's Decrypt. Changing either stored company
                    // value changes the derived key, so the same serial would no longer decrypt to
                    // the same text.
                    string result = EncryptorHelper.Decrypt(NamaPerusahaan, true);
                    string resultNama = EncryptorHelper.Decrypt(AlamatPerusahaan, true);
                    // The joined groups are converted from hex to a string, and Decrypt treats
                    // that string as Base64; any failure inside Decrypt reaches this line as an
                    // empty string rather than an exception.
                    string resultGenerate = Decrypt(result, resultNama, RexConverterHelper.ConvertHexToString(r), true);
                    // An empty result counts as allowed, so a serial that Decrypt cannot handle
                    // leaves the method returning true.
                    if (resultGenerate == string.Empty)
                        Allow = true;
                    else
                    {
                        // Only the first character is compared: a decrypted value of "0ABC" gives
                        // true and "1ABC" gives false. An empty string never reaches this
                        // Substring call because of the check above.
                        if (resultGenerate.Substring(0, 1) != "0")
                            Allow = false;
                        else
                            Allow = true;
                    }

                }
                else
                    Allow = true;

                return Allow;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Decodes the same serial-number row as GetTrialVersiApp and returns the whole decrypted
        /// text. "0001" is returned only when no row exists, and a null Nilai throws for the same
        /// reason as in GetTrialVersiApp.
        /// </summary>
        public static string GetIDVersiApp()
        {
            try
            {
                string xres = "0001";
                FbCommand com = new FbCommand();
                com.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.SerialNumber);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    var xNilai = read["NIlai"] is DBNull ? string.Empty : read["NIlai"].ToString();
                    string[] words = xNilai.Split('-');
                    string r = words[0] + words[1] + words[2] + words[3] + words[4];
                    string result = EncryptorHelper.Decrypt(NamaPerusahaan, true);
                    string resultNama = EncryptorHelper.Decrypt(AlamatPerusahaan, true);
                    string resultGenerate = Decrypt(result, resultNama, RexConverterHelper.ConvertHexToString(r), true);
                    // When Decrypt fails, xres becomes an empty string instead of keeping "0001",
                    // so a serial that is present but cannot be decrypted yields an empty id.
                    xres = resultGenerate;


                }
                return xres;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Decrypts Base64 TripleDES ciphertext in ECB mode with PKCS7 padding. The key text is the
        /// two name arguments joined with no separator, so ("AB","C") and ("A","BC") produce the
        /// same key. Inside this method the NamaPerusahaan parameter hides the class member of the
        /// same name.
        /// </summary>
        public static string Decrypt(string NamaPerusahaan, string alamatperusahaan, string cipherString, bool useHashing)
        {
            try
            {
                byte[] keyArray;
                // Text that is not valid Base64 throws FormatException here, and the catch below
                // turns it into an empty string.
                byte[] toEncryptArray = Convert.FromBase64String(cipherString);
                string Key = NamaPerusahaan + alamatperusahaan;

                // Without hashing, the raw UTF-8 bytes become the key, so the joined text must
                // encode to exactly 16 or 24 bytes; any other length makes the key assignment
                // throw and the method return an empty string.
                if (useHashing)
                {
                    System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new
                        System.Security.Cryptography.MD5CryptoServiceProvider();
                    // MD5 always yields 16 bytes, which TripleDES takes as a two-key key in which
                    // the first 8 bytes are reused as the third key.
                    keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Key));
                    hashmd5.Clear();
                }
                else
                    keyArray = System.Text.Encoding.UTF8.GetBytes(Key);
                System.Security.Cryptography.TripleDESCryptoServiceProvider tdes = new
                System.Security.Cryptography.TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                // ECB decrypts each 8-byte block on its own, so no IV is set or needed.
                tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
                tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                System.Security.Cryptography.ICryptoTransform cTransform = tdes.CreateDecryptor();
                // TransformFinalBlock also strips the PKCS7 padding. A wrong key normally leaves
                // padding that fails validation, and the resulting CryptographicException is
                // caught below.
                byte[] resultArray = cTransform.TransformFinalBlock(
                                     toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                // The decrypted bytes are read back as UTF-8 text, matching how the key text was
                // encoded.
                return System.Text.Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception)
            {
                // Every failure, from bad Base64 through a wrong key size to invalid padding,
                // collapses to an empty string, which the serial-number methods treat as a
                // distinct outcome.
                return string.Empty;
            }
        }

        /// <summary>
        /// Counts kartustok rows whose NOMOR is not null and whose kodetransaksi differs from
        /// 'BR0001'. Rows with a NULL kodetransaksi are also left out, because a comparison with
        /// NULL is not true in SQL. The count is returned as a double.
        /// </summary>
        public static double GetJmlTransaksi(string NamaTabel)
        {
            try
            {
                double double_result = 0;
                FbCommand com = new FbCommand();
                com.CommandText = string.Format("SELECT Count(NOMOR) AS jmltransaksi from kartustok where kodetransaksi <> 'BR0001' ", NamaTabel);
                com.Connection = Conn;
                using (FbDataReader read = com.ExecuteReader())
                if (read.Read())
                {
                    // The count is parsed to double through its text form; with no rows the count
                    // is 0, not NULL.
                    var double_val = read["jmltransaksi"] is DBNull ? 0 : double.Parse(read["jmltransaksi"].ToString());
                    double_result = double_val;
                }

                com.Dispose();
                return double_result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Makes sure a customer row with code 000000 exists. The insert runs only when the lookup
        /// finds nothing, so repeated calls after the first insert change nothing.
        /// </summary>
        public static void GetCekPelangganDefault()
        {
            try
            {
                var exist = true;

                using (FbCommand fb = new FbCommand())
                {
                    fb.Connection = Conn;
                    fb.CommandText = "select kode from pelanggan where kode='000000' ";
                    // A missing row sets exist to false; a found row keeps it true, since the
                    // lookup filters on a non-null kode.
                    using (FbDataReader read = fb.ExecuteReader())
                        if (read.Read())
                            exist = read["Kode"] is DBNull ? false : true;
                        else
                            exist = false;
                }

                if (!exist)
                {
                    using (var com = Conn.CreateCommand())
                    {
                        // IDJENISPELANGGAN is filled by a scalar subquery on JENISPELANGGAN with
                        // STATUSDEFAULT = 1. That subquery must return at most one row or the
                        // insert fails, and when no type matches the column receives NULL.
                        com.CommandText = "INSERT INTO PELANGGAN " +
                                         "(KODE, IDJENISPELANGGAN, NAMA, ALAMAT, KOTA_, KODEPOS, TELP, NOREK, BANK, NPWP, PKP, TGLPKP, SALDOPIUTANG, MAXSALDOPIUTANG, NOMORKARTU, TGLTERBIT, TGLEXPIRED, FOTO, KETERANGAN, STATUSAKTIF) " +
                                         "VALUES('000000', (SELECT ID FROM JENISPELANGGAN WHERE STATUSDEFAULT = 1), 'UMUM', '', '', '', '', '', '', '', '', '2019/01/01', 0, 0, '00.00000', '2019/01/01', '2019/01/01', NULL, '', 1) ";
                        com.CommandType = System.Data.CommandType.Text;
                        com.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Supplier counterpart of GetCekPelangganDefault: it checks for code 000000 first and
        /// inserts the row only when it is absent.
        /// </summary>
        public static void GetCekSupplierDefault()
        {
            try
            {
                var exist = true;

                using (FbCommand fb = new FbCommand())
                {
                    fb.Connection = Conn;
                    fb.CommandText = "select kode from supplier where kode='000000' ";
                    using (FbDataReader read = fb.ExecuteReader())
                        if (read.Read())
                            exist = read["Kode"] is DBNull ? false : true;
                        else
                            exist = false;
                }

                if (!exist)
                {
                    using (var com = Conn.CreateCommand())
                    {
                        // Unlike the customer insert there is no customer-type lookup, and
                        // SALDOHUTANG takes the place of the receivable columns, so this insert
                        // depends on no other table.
                        com.CommandText = "INSERT INTO" +
                                         " SUPPLIER" +
                                         " (KODE, NAMA, ALAMAT, KOTA_, KODEPOS, TELP, NOREK, BANK, NPWP, PKP, TGLPKP, SALDOHUTANG, FOTO, KETERANGAN, STATUSAKTIF)" +
                                         " VALUES" +
                                         " ('000000', 'UMUM', '', '', '', '', '', '', '', '', '2019/01/01', 0, NULL, '', 1) ";
                        com.CommandType = System.Data.CommandType.Text;
                        com.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Public flag that is true as soon as the BarangTampilHargaPokok row exists, even when
        /// Nilai is null or "0". UpdateSetting cannot turn it off; only the absence of the row
        /// does.
        /// </summary>
        public static bool CekBarangTampilHargaPokok
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilHargaPokok);
                // The reader's value is never read; Read() returning a row is the whole test.
                using (FbDataReader read = com.ExecuteReader())
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                com.Dispose();
                return jenis;
            }
        }

        /// <summary>
        /// Row-existence flag for BarangTampilModeBarang, following the same rule as
        /// CekBarangTampilHargaPokok: the stored Nilai has no effect.
        /// </summary>
        public static bool CekBarangTampilModeBarang
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilModeBarang);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }

        /// <summary>
        /// True whenever a BarangPeringatanStokMinimal row exists, regardless of its Nilai.
        /// </summary>
        public static bool CekBarangPeringatanStokMinimal
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangPeringatanStokMinimal);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }

        /// <summary>
        /// Existence test for BarangTampilkanMultiSatuanPadaPencarian; a stored "0" still reads as
        /// true.
        /// </summary>
        public static bool CekBarangTampilkanMultiSatuanPadaPencarian
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilkanMultiSatuanPadaPencarian);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }

        /// <summary>
        /// Reads the BarangPeringatanExpiredDate key, whose name differs from this property's name;
        /// the result depends only on whether that row exists.
        /// </summary>
        public static bool CekBarangExpiredDate
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangPeringatanExpiredDate);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }

        /// <summary>
        /// Returns only whether the BarangExpiredDateHari row exists; the number stored in it can
        /// be read through GetNilaiSetting, which returns "0" when the row is missing or null.
        /// </summary>
        public static bool CekBarangExpiredHari
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangExpiredDateHari);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }

        /// <summary>
        /// Existence test for BarangTampilkanKeteranganMultiSatuan, with the same rule that Nilai
        /// is ignored.
        /// </summary>
        public static bool CekBarangTampilkanKeteranganMultiSatuan
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilkanKeteranganMultiSatuan);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }

        /// <summary>
        /// True whenever a BarangAktifkanKunciStok row exists, whatever value it holds.
        /// </summary>
        public static bool CekBarangAktifkanKunciStok
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangAktifkanKunciStok);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// Existence test for the BarangTampilkanRakPadaPencarian key.
        /// </summary>
        public static bool CekBarangTampilkanRakPadaPencarian
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilkanRakPadaPencarian);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// Existence test for BarangTampilkanSatuanTerbesarPadaPencarian; the value column is not
        /// inspected.
        /// </summary>
        public static bool CekBarangTampilkanSatuanTerbesarPadaPencarian
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilkanSatuanTerbesarPadaPencarian);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// True when the BarangTampilkanBeratDiPenjualan row exists, regardless of Nilai.
        /// </summary>
        public static bool CekBarangTampilkanBeratDiPenjualan
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilkanBeratDiPenjualan);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// Existence test for BarangTampilkanDataBarangMultiSatuan.
        /// </summary>
        public static bool CekBarangTampilkanDataBarangMultiSatuan
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilkanDataBarangMultiSatuan);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// Existence test for BarangTampilkanSupplierPadaPencarian; a row holding "0" or null still
        /// gives true.
        /// </summary>
        public static bool CekBarangTampilkanSupplierPadaPencarian
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.BarangTampilkanSupplierPadaPencarian);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// Sales-screen flag that is true whenever the PenjualanFocusEnter row exists.
        /// </summary>
        public static bool CekPenjualanFocusEnter
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.PenjualanFocusEnter);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// True when a PenjualanOpsiDiskon row exists; the stored option value is not read here and
        /// can be fetched with GetNilaiSetting.
        /// </summary>
        public static bool CekPenjualanOpsiDiskon
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.PenjualanOpsiDiskon);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// Existence test for the PenjualanJenisPelanggan key, with Nilai ignored as in the other
        /// public flags.
        /// </summary>
        public static bool CekPenjualanJenisPelanggan
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.PenjualanJenisPelanggan);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
        /// <summary>
        /// True whenever a PenjualanJenisBayar row exists; as with every public Cek flag here, each
        /// read runs a fresh query on Conn and nothing is cached.
        /// </summary>
        public static bool CekPenjualanJenisBayar
        {
            get
            {
                bool jenis = false;
                FbCommand com = new FbCommand();
                com.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                com.Connection = Conn;
                com.Parameters.Add("@kodesetting", FbDbType.Char).Value = GetKodeSetting(Enums.KodeSettings.PenjualanJenisBayar);
                FbDataReader read = com.ExecuteReader();
                if (read.Read())
                {
                    jenis = true;
                }
                else
                {
                    jenis = false;
                }
                return jenis;
            }
        }
    }
}

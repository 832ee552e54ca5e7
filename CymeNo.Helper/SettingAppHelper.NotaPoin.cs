/*
 * Reads individual settings from the setting table, one query per property access, with nothing
 * cached between calls. Every getter turns a KodeSettings member into a key through GetKodeSetting
 * and binds it to @kodesetting. It then runs the query on the shared static Conn and looks only at
 * the first row returned. Most settings come in pairs: a private Cek property reports whether a
 * non-null Nilai exists, and a public property returns that value as text, or as a parsed decimal
 * for the two point settings. Each read is a database round trip, and Conn must already be open,
 * because no getter opens or closes it.
 */
using CymeNo.Helper.Enums;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
        /// <summary>
        /// Returns the stored text of the TampilkanKeteranganHemat setting, or an empty string when
        /// no row matches or Nilai is null. Callers therefore cannot tell a missing setting from a
        /// blank one through this property alone.
        /// </summary>
        public static string TampilkanKeteranganHemat
        {
            get
            {
                // Starts empty so that when no row matches, control falls straight through to the
                // return and the empty string is the result.
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                // The stored kodesetting text is whatever GetKodeSetting maps the enum member to,
                // not the member's name. The key is sent as a bound parameter rather than spliced
                // into the SQL text, so its content cannot change the statement.
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanKeteranganHemat));
                // The command only borrows the shared connection. ExecuteReader requires Conn to
                // be open at this point, and nothing here opens it.
                cmd.Connection = Conn;
                // The command and reader are disposed once the value is read, which frees the
                // statement on Conn.
                using (cmd)
                using (FbDataReader dr = cmd.ExecuteReader())
                if (dr.Read())
                {
                    // The query names the column nilai but the reader asks for NIlai. Firebird
                    // reports unquoted names in upper case, so this lookup relies on the reader
                    // matching column names without regard to case. Only the first matching row is
                    // read; any further rows with the same kodesetting are ignored.
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Reports whether the TampilkanSaldoHutangPiutangNota setting has a row with a non-null
        /// Nilai. The content is never examined: a stored empty string or a value such as 0 still
        /// gives true, while a missing row or a null Nilai gives false.
        /// </summary>
        private static bool CekTampilkanSaldoHutangPiutangNota
        {
            get
            {
                // false is the answer for both the missing-row and the null-value case, so only a
                // non-null value can turn it to true.
                bool ret = false;

                FbCommand cmd = new FbCommand();
                // The key goes through the same GetKodeSetting mapping as the public getter of
                // this setting, so both properties always read the same row.
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanSaldoHutangPiutangNota));
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader dr = cmd.ExecuteReader())
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                // Worked case: a Nilai holding an empty string gives true here, while
                // TampilkanSaldoHutangPiutangNota returns an empty string for both that row and a
                // null value. Only this check tells those two apart.
                return ret;
            }
        }

        /// <summary>
        /// Returns the text of TampilkanSaldoHutangPiutangNota exactly as stored, without trimming
        /// or conversion. Interpreting the value, such as treating it as a flag, is left to the
        /// caller.
        /// </summary>
        public static string TampilkanSaldoHutangPiutangNota
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanSaldoHutangPiutangNota));
                cmd.Connection = Conn;
                // The reader is opened on the shared Conn and advanced once, so only the first row
                // for the key is considered.
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // A null Nilai maps to an empty string, so the property never returns null.
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Applies the same presence test as the other Cek properties, here for
        /// TampilkanDepositNotaPenjualan. true means only that a non-null value is stored, whatever
        /// that value says.
        /// </summary>
        private static bool CekTampilkanDepositNotaPenjualan
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanDepositNotaPenjualan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the stored text for TampilkanDepositNotaPenjualan, or an empty string when the
        /// row is missing or Nilai is null.
        /// </summary>
        public static string TampilkanDepositNotaPenjualan
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanDepositNotaPenjualan));
                cmd.Connection = Conn;
                // Both this getter and CekTampilkanDepositNotaPenjualan run their own query, so
                // calling the check and then this property costs two round trips. If the row
                // changes between them, they can see different data.
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for TampilkanPersenDiskonPadaNota: a missing row and a null Nilai both
        /// give false, and every non-null value gives true.
        /// </summary>
        private static bool CekTampilkanPersenDiskonPadaNota
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanPersenDiskonPadaNota));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the TampilkanPersenDiskonPadaNota value as raw text. A numeric or flag meaning
        /// has to be parsed by the caller.
        /// </summary>
        public static string TampilkanPersenDiskonPadaNota
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanPersenDiskonPadaNota));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for TampilkanHargaPadaNotaOrderPenjualan, following the same rule as the
        /// other Cek properties.
        /// </summary>
        private static bool CekTampilkanHargaPadaNotaOrderPenjualan
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanHargaPadaNotaOrderPenjualan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the stored text for TampilkanHargaPadaNotaOrderPenjualan, with an empty string
        /// for a missing row or a null value.
        /// </summary>
        public static string TampilkanHargaPadaNotaOrderPenjualan
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanHargaPadaNotaOrderPenjualan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for TampilkanHargaPadaNotaPenjualan. This key is separate from the
        /// order-note key above, so each setting has its own row.
        /// </summary>
        private static bool CekTampilkanHargaPadaNotaPenjualan
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanHargaPadaNotaPenjualan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the stored text for TampilkanHargaPadaNotaPenjualan, read from the first row
        /// whose kodesetting matches the mapped key.
        /// </summary>
        public static string TampilkanHargaPadaNotaPenjualan
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.TampilkanHargaPadaNotaPenjualan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for AktifkanFiturShift. A stored value that reads as off still counts as
        /// present and gives true.
        /// </summary>
        private static bool CekAktifkanFiturShift
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.AktifkanFiturShift));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the AktifkanFiturShift value as text. Deciding whether that text means on or off
        /// is up to the caller.
        /// </summary>
        public static string AktifkanFiturShift
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.AktifkanFiturShift));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for DefaultHeaderNamaPerusahaan: false when no row exists or Nilai is
        /// null.
        /// </summary>
        private static bool CekDefaultHeaderNamaPerusahaan
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.DefaultHeaderNamaPerusahaan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the stored DefaultHeaderNamaPerusahaan text unchanged, including any surrounding
        /// whitespace, or an empty string when nothing is stored.
        /// </summary>
        public static string DefaultHeaderNamaPerusahaan
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.DefaultHeaderNamaPerusahaan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for DefaultHeaderAlamatPerusahaan, using the same row that
        /// DefaultHeaderAlamatPerusahaan reads.
        /// </summary>
        private static bool CekDefaultHeaderAlamatPerusahaan
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.DefaultHeaderAlamatPerusahaan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the stored DefaultHeaderAlamatPerusahaan text as one string. Any line breaks
        /// saved in Nilai are passed through untouched.
        /// </summary>
        public static string DefaultHeaderAlamatPerusahaan
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.DefaultHeaderAlamatPerusahaan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for the key built from KodeSettings.EmasHarga24K. The property name and
        /// the enum member differ, so renaming either one must keep this mapping intact.
        /// </summary>
        private static bool CekHarga24K
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.EmasHarga24K));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the EmasHarga24K value as text, not as a number. A caller doing arithmetic must
        /// parse it, and an empty result means no row or a null value.
        /// </summary>
        public static string Harga24K
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.EmasHarga24K));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for the EmasSelisih setting.
        /// </summary>
        private static bool CekEmasSelisih
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.EmasSelisih));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the EmasSelisih value as stored text, or an empty string when the row is missing
        /// or Nilai is null.
        /// </summary>
        public static string EmasSelisih
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.EmasSelisih));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for RangeKadarAtas. It checks only that a value exists, not that the value
        /// is numeric.
        /// </summary>
        private static bool CekRangeKadarAtas
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.RangeKadarAtas));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the RangeKadarAtas bound as text. No parsing happens here, and nothing checks it
        /// against RangeKadarBawah, so the ordering of the two bounds rests on the stored data.
        /// </summary>
        public static string RangeKadarAtas
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.RangeKadarAtas));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for RangeKadarBawah.
        /// </summary>
        private static bool CekRangeKadarBawah
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.RangeKadarBawah));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the RangeKadarBawah bound as text, read in a query separate from RangeKadarAtas.
        /// </summary>
        public static string RangeKadarBawah
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.RangeKadarBawah));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for the PrintMode setting; no getter for its value appears in this part of
        /// the class.
        /// </summary>
        private static bool CekPrintMode
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PrintMode));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Presence test for PengaturanBarcodeAktifkanBarcodeCustom. The result depends only on
        /// whether Nilai is null, not on what it says.
        /// </summary>
        private static bool CekPengaturanBarcodeAktifkanBarcodeCustom
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PengaturanBarcodeAktifkanBarcodeCustom));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Presence test for PengaturanBarcodeHurufDepan, reading the same row as the
        /// PengaturanBarcodeHurufDepan getter.
        /// </summary>
        private static bool CekPengaturanBarcodeHurufDepan
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PengaturanBarcodeHurufDepan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the PengaturanBarcodeHurufDepan text exactly as stored, so its length and case
        /// come straight from the database.
        /// </summary>
        public static string PengaturanBarcodeHurufDepan
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PengaturanBarcodeHurufDepan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for PengaturanBarcodeDigit. It does not check that the stored value is a
        /// number.
        /// </summary>
        private static bool CekPengaturanBarcodeDigit
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PengaturanBarcodeDigit));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Presence test for PengaturanBarangAktifkanKodeCustom.
        /// </summary>
        private static bool CekPengaturanBarangAktifkanKodeCustom
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PengaturanBarangAktifkanKodeCustom));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Presence test for PengaturanBarangHurufCustom.
        /// </summary>
        private static bool CekPengaturanBarangHurufCustom
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PengaturanBarangHurufCustom));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the PengaturanBarangHurufCustom text as stored, or an empty string when no value
        /// exists.
        /// </summary>
        public static string PengaturanBarangHurufCustom
        {
            get
            {
                string ret = string.Empty;
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PengaturanBarangHurufCustom));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    ret = dr["NIlai"] is DBNull ? string.Empty : dr["NIlai"].ToString();
                }

                return ret;
            }
        }

        /// <summary>
        /// Presence test for SPSettingPoin.
        /// </summary>
        private static bool CekSPSettingPoin
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.SPSettingPoin));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Presence test for SPHitungPoinBerdasarkan. The stored choice itself is not read here.
        /// </summary>
        private static bool CekSPHitungPoinBerdasarkan
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.SPHitungPoinBerdasarkan));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Presence test for SPHitungSetiapKelipatanFaktur. A true result does not mean the text
        /// will parse as a decimal.
        /// </summary>
        private static bool CekSPHitungSetiapKelipatanFaktur
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.SPHitungSetiapKelipatanFaktur));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns the setting as a decimal. A missing row leaves the initial 0, and a null Nilai
        /// gives 0; any other text is handed to decimal.Parse. Example: a stored 50000 yields
        /// 50000m. Text that is not a number, including an empty string, throws FormatException out
        /// of the getter instead of falling back to 0.
        /// </summary>
        public static decimal SPHitungSetiapKelipatanFaktur
        {
            get
            {
                // new decimal() is 0m, which becomes the result when no row matches the key.
                decimal ret = new decimal();
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.SPHitungSetiapKelipatanFaktur));
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader dr = cmd.ExecuteReader())
                if (dr.Read())
                {
                    // The 0 branch is an int literal widened to decimal. decimal.Parse uses the
                    // current culture's decimal and group separators, so the stored text has to
                    // follow that culture's number format.
                    ret = dr["NIlai"] is DBNull ? 0 : decimal.Parse(dr["NIlai"].ToString());
                }
                return ret;
            }
        }

        /// <summary>
        /// Presence test for SPNilaiPoin. It passes for any non-null text, even text that
        /// SPNilaiPoin will fail to parse.
        /// </summary>
        private static bool CekSPNilaiPoin
        {
            get
            {
                bool ret = false;

                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select Nilai from setting where kodesetting=@kodesetting ";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.SPNilaiPoin));
                cmd.Connection = Conn;
                FbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = dr["NIlai"] is DBNull ? false : true;
                else
                    ret = false;

                return ret;
            }
        }

        /// <summary>
        /// Returns SPNilaiPoin as a decimal, following the same rules as
        /// SPHitungSetiapKelipatanFaktur: 0 for a missing row or a null Nilai, and a parsed value
        /// otherwise.
        /// </summary>
        public static decimal SPNilaiPoin
        {
            get
            {
                // Starts at 0m so that a missing setting yields zero rather than an exception.
                decimal ret = new decimal();
                FbCommand cmd = new FbCommand();
                cmd.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.SPNilaiPoin));
                cmd.Connection = Conn;
                using (cmd)
                using (FbDataReader dr = cmd.ExecuteReader())
                if (dr.Read())
                {
                    // Example: a stored 100 gives 100m, a null gives 0m, and non-numeric text
                    // raises FormatException to the caller.
                    ret = dr["NIlai"] is DBNull ? 0 : decimal.Parse(dr["NIlai"].ToString());
                }
                return ret;
            }
        }
    }
}

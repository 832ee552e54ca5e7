/*
 * Holds the fixed transaction type codes as read-only static properties, each a two-letter area
 * prefix plus four digits. GetKodeTransaksiDB asks the database for a code through the
 * BUATKODETRANSAKSI procedure on the shared connection.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace KasirCafe.Helper
{
    public class KodeTransaksiHelper
    {
        public static string PENJUALANTUNAI { get { return "PJ0001"; } }
        public static string PENJUALANKREDIT { get { return "PJ0002"; } }
        public static string ORDERPENJUALAN { get { return "PJ0003"; } }
        public static string RETURPENJUALAN { get { return "PJ0004"; } }
        public static string PENJUALANMITRA { get { return "PJ0009"; } }

        public static string PEMBELIANTUNAI { get { return "PB0001"; } }
        public static string PEMBELIANKREDIT { get { return "PB0002"; } }
        public static string PEMBELIANMITRA { get { return "PB0007"; } }
        public static string ORDERPEMBELIAN { get { return "PB0003"; } }
        public static string RETURPEMBELAN { get { return "PB0004"; } }

        public static string SALDOAWALBARANG { get { return "BR0001"; } }
        public static string STOKOPNAME { get { return "BR0002"; } }

        public static string SALDOAWALHUTANG { get { return "HT0001"; } }
        /// <summary>
        /// HT0002 and PT0002 are the same literals that NoBukti counts for TAMBAHHUTANG and
        /// TAMBAHPIUTANG, so changing them here needs matching changes there.
        /// </summary>
        public static string HUTANGPIHAKKETIGA { get { return "HT0002"; } }
        public static string PEMBAYARANHUTANG { get { return "HT0003"; } }

        public static string SALDOAWALPIUTANG { get { return "PT0001"; } }
        public static string PIUTANGPIHAKKETIGA { get { return "PT0002"; } }
        public static string PEMBAYARANPIUTANG { get { return "PT0003"; } }

        public static string GetKodeTransaksiDB(string NamaTransaksi)
        {
            string kode = string.Empty;
            using (FbCommand cmd = new FbCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = MainProgram.Conn;

                // The procedure is queried with SELECT, and KODE is read from the first row. No
                // row, or a NULL KODE, leaves the result as an empty string.
                cmd.CommandText = @"SELECT KODE FROM BUATKODETRANSAKSI(@namatransaksi) ";
                cmd.Parameters.AddWithValue("@namatransaksi", NamaTransaksi);
                using(FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kode = reader["KODE"] is DBNull ? string.Empty : reader["KODE"].ToString();
                    }
                }
            }
            return kode;
        }
    }
}

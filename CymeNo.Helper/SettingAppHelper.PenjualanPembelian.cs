/*
 * Reports whether each of many application options is switched on, one static boolean property per
 * KodeSettings member, grouped under the Penjualan, Pembelian and LainLain keys. Every getter
 * turns its enum member into a key string through GetKodeSetting and binds it to @kodesetting. It
 * then runs the same select against the setting table over the shared Conn connection and returns
 * true exactly when the reader yields a row. The nilai column is selected but never read, so only
 * whether a row exists decides the result. Nothing is cached: each property read is a fresh
 * database round trip, and Conn must be open before any getter is used.
 */
using CymeNo.Helper.Enums;
using FirebirdSql.Data.FirebirdClient;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
        /// <summary>
        /// True when the setting table holds a row for the PenjualanBiayaKirim key. This is the one
        /// getter here that wraps its command and reader in using blocks, so both are disposed when
        /// the getter returns or an exception leaves it.
        /// </summary>
        public static bool CekPenjualanBiayaKirim
        {
            get
            {
                // The false set here is only a starting value, because both branches of the Read
                // check below assign the result explicitly.
                bool value = false;

                using (FbCommand command = new FbCommand())
                {
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                // The key goes in as a parameter instead of being concatenated into the SQL text.
                // GetKodeSetting alone decides which string an enum member becomes, so changing
                // that mapping changes which row every getter in this file looks for.
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanBiayaKirim));
                // ExecuteReader needs this connection already open; with a closed connection the
                // ADO.NET provider throws instead of returning a reader, and the exception is not
                // caught here.
                command.Connection = Conn;


                // The reader has its own using block nested inside the command's, so it is closed
                // before the command is disposed.
                using (FbDataReader reader = command.ExecuteReader())
                {
                // Read moves to the first matching row. With no row for the key it returns false.
                // With two rows sharing the key, the first is enough for true, so duplicates never
                // change the answer.
                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                }
                }

                // A database failure in ExecuteReader or Read propagates to the caller instead of
                // turning into false, because there is no catch anywhere on this path.
                return value;
            }
        }


        /// <summary>
        /// Reports whether a row exists for the PenjualanPesanSimpan key. From here on, getters
        /// hold the command and reader in plain locals rather than using blocks.
        /// </summary>
        public static bool CekPenjualanPesanSimpan
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanPesanSimpan));
                // The same shared Conn is assigned in every getter, so all of these options are
                // read through one connection object.
                command.Connection = Conn;


                // Only the presence of a row matters: a row whose nilai is 0, null or any other
                // value still makes this getter return true.
                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True if any setting row carries the PenjualanPesanBarangYgSama key; the column contents
        /// are never inspected, so the stored value cannot switch this off.
        /// </summary>
        public static bool CekPenjualanPesanBarangYgSama
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanPesanBarangYgSama));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                // Read is called once and the reader is not advanced further, so at most the first
                // row is ever seen.
                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Checks for a PenjualanPesanCetakNota row. Because each read queries again, reading this
        /// property twice can give different answers if the setting table changes between the two
        /// reads.
        /// </summary>
        public static bool CekPenjualanPesanCetakNota
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanPesanCetakNota));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Reports whether the PenjualanPesanStokMinimal key exists as a row in the setting table.
        /// </summary>
        public static bool CekPenjualanPesanStokMinimal
        {
            get
            {
                bool value = false;

                // A new command object is built on every property read, so no command state is
                // shared between calls or between properties.
                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanPesanStokMinimal));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// For the PenjualanIzinkanMenambahBarangYgSama key. For this getter to return false, the
        /// row for the key must be absent. Changing its nilai is not enough.
        /// </summary>
        public static bool CekPenjualanIzinkanMenambahBarangYgSama
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanIzinkanMenambahBarangYgSama));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True when a row for PenjualanIzinkanHargaJualLebihKecilHargaBeli exists, whatever its
        /// nilai holds.
        /// </summary>
        public static bool CekPenjualanIzinkanHargaJualLebihKecilHargaBeli
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanIzinkanHargaJualLebihKecilHargaBeli));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Existence check for the PenjualanTampilGambarBarang key. A caller that reads it while
        /// filling many rows in a loop issues one query per read.
        /// </summary>
        public static bool CekPenjualanTampilGambarBarang
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanTampilGambarBarang));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// The result is a bool, not the stored nilai. Any quantity kept in that column for the
        /// PenjualanDefaultJumlahJual key is not available through this property, only the fact
        /// that the row exists.
        /// </summary>
        public static bool CekPenjualanDefaultJumlahJual
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanDefaultJumlahJual));
                command.Connection = Conn;


                // With no row for the key, the result is false. The enum member passed above is
                // the only thing that distinguishes this getter from its neighbours.
                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Reports only whether a PenjualanDecimalPlace row exists. A number stored in nilai for
        /// this key is not returned, so this property cannot tell 0 places from 4.
        /// </summary>
        public static bool CekPenjualanDecimalPlace
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanDecimalPlace));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True when the setting table has a row keyed by
        /// PenjualanTampilkanPesanOrderPenjualanPelangganUmum.
        /// </summary>
        public static bool CekPenjualanTampilkanPesanOrderPenjualanPelangganUmum
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanTampilkanPesanOrderPenjualanPelangganUmum));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Like the other getters, yields row existence for PenjualanModePembayaran rather than
        /// which mode nilai holds. Two different stored modes both give true.
        /// </summary>
        public static bool CekPenjualanModePembayaran
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanModePembayaran));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Checks for a PenjualanIzinkanJumlahNol row. A failure to reach the database surfaces as
        /// an exception, never as a silent false.
        /// </summary>
        public static bool CekPenjualanIzinkanJumlahNol
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanIzinkanJumlahNol));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// Reports whether the PenjualanIzinkanUmumBisaKredit key has a row.
        /// </summary>
        public static bool CekPenjualanIzinkanUmumBisaKredit
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanIzinkanUmumBisaKredit));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True when a row for PenjualanTampilkanPembayaranTunaiSDTotalBayar exists in setting.
        /// </summary>
        public static bool CekPenjualanTampilkanPembayaranTunaiSDTotalBayar
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanTampilkanPembayaranTunaiSDTotalBayar));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }
        /// <summary>
        /// Existence check for the PenjualanIzinkanMengubahJumlahHarga key; nilai is ignored just
        /// as in the other getters.
        /// </summary>
        public static bool CekPenjualanIzinkanMengubahJumlahHarga
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanIzinkanMengubahJumlahHarga));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// Uses the PenjualanAktifkanDeposit key, which is a different member from
        /// PembelianAktifkanDeposit, so the two deposit options are looked up independently.
        /// </summary>
        public static bool CekPenjualanAktifkanDeposit
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanAktifkanDeposit));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// True if a PenjualanBatasiOrderPelanggan row exists. Any limit value kept in nilai is not
        /// returned by this property.
        /// </summary>
        public static bool CekPenjualanBatasiOrderPelanggan
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanBatasiOrderPelanggan));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// Reads the PenjualanReturTotalNol key. The PembelianReturTotalNol getter below uses its
        /// own key, so the two results can differ.
        /// </summary>
        public static bool CekPenjualanReturTotalNol
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanReturTotalNol));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Reports whether the PenjualanTampilkanBarcodeDanNamaBarang key exists.
        /// </summary>
        public static bool CekPenjualanTampilkanBarcodeDanNamaBarang
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanTampilkanBarcodeDanNamaBarang));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True when a row is stored under PenjualanGantiPotongan.
        /// </summary>
        public static bool CekPenjualanGantiPotongan
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanGantiPotongan));
                command.Connection = Conn;


                // The query is synchronous, so the calling thread waits for the database on every
                // read of this property.
                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Existence check for PenjualanDefaultService. A default amount or code kept in nilai, if
        /// any, is not exposed here.
        /// </summary>
        public static bool CekPenjualanDefaultService
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanDefaultService));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }
        

        /// <summary>
        /// Checks for a PenjualanIzinkanTanpaMeja row; this is the last of the Penjualan keys in
        /// this file.
        /// </summary>
        public static bool CekPenjualanIzinkanTanpaMeja
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PenjualanIzinkanTanpaMeja));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// The first of the Pembelian keys: true when a PembelianAktifkanDeposit row exists,
        /// regardless of the Penjualan deposit key.
        /// </summary>
        public static bool CekPembelianAktifkanDeposit
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianAktifkanDeposit));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// Reports whether a row for PembelianTampilanHargaBeli is present in setting.
        /// </summary>
        public static bool CekPembelianTampilanHargaBeli
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianTampilanHargaBeli));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True for a PembelianReturTotalNol row; independent of the Penjualan key with the same
        /// suffix.
        /// </summary>
        public static bool CekPembelianReturTotalNol
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianReturTotalNol));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// Existence check for PembelianOpsiDiskon. A chosen option stored in nilai is not
        /// distinguished, since any row gives true.
        /// </summary>
        public static bool CekPembelianOpsiDiskon
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianOpsiDiskon));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// For PembelianJenisBayar, returns only whether the key has a row, not which payment type
        /// nilai names.
        /// </summary>
        public static bool CekPembelianJenisBayar
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianJenisBayar));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// True when the setting table holds a PembelianSatuanBeli row.
        /// </summary>
        public static bool CekPembelianSatuanBeli
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianSatuanBeli));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Reports whether the PembelianIzinkanHargaBeliLebihBesarHargaJual key exists; it is
        /// separate from the Penjualan price-comparison key above.
        /// </summary>
        public static bool CekPembelianIzinkanHargaBeliLebihBesarHargaJual
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianIzinkanHargaBeliLebihBesarHargaJual));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Checks for a PembelianTampilExpired row.
        /// </summary>
        public static bool CekPembelianTampilExpired
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianTampilExpired));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Uses PembelianModePembayaran, separate from PenjualanModePembayaran, and likewise
        /// returns presence rather than the stored mode.
        /// </summary>
        public static bool CekPembelianModePembayaran
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianModePembayaran));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True when a row exists for PembelianTampilkanPesanHargaBeliBerubah.
        /// </summary>
        public static bool CekPembelianTampilkanPesanHargaBeliBerubah
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianTampilkanPesanHargaBeliBerubah));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Existence check for the PembelianIzinkanMenambahBarangYgSamaBarisBeda key.
        /// </summary>
        public static bool CekPembelianIzinkanMenambahBarangYgSamaBarisBeda
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PembelianIzinkanMenambahBarangYgSamaBarisBeda));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// The first of the LainLain keys: true if a LainLainJenisPajak row exists. A tax type
        /// stored in nilai is not returned.
        /// </summary>
        public static bool CekLainLainJenisPajak
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainJenisPajak));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }

        /// <summary>
        /// Reports only that a LainLainHutangJatuhTempoHari row exists. A day count kept in nilai,
        /// such as 30, is not readable through this property, and a stored 0 still gives true.
        /// </summary>
        public static bool CekLainLainHutangJatuhTempoHari
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainHutangJatuhTempoHari));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Same shape for LainLainPiutangJatuhTempoHari: presence only, with no access to any
        /// number of days stored for the key.
        /// </summary>
        public static bool CekLainLainPiutangJatuhTempoHari
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainPiutangJatuhTempoHari));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True when a row exists for LainLainAktifPeringatanHutang.
        /// </summary>
        public static bool CekLainLainAktifPeringatanHutang
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainAktifPeringatanHutang));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Checks for a LainLainAktifPeringatanPiutang row, independently of the Hutang warning key
        /// above.
        /// </summary>
        public static bool CekLainLainAktifPeringatanPiutang
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainAktifPeringatanPiutang));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Reports whether a LainLainDefaultPpn row exists. Any rate kept in nilai is not returned,
        /// so a stored 0 and a stored 11 both give true.
        /// </summary>
        public static bool CekLainLainDefaultPpn
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainDefaultPpn));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// The key passed is LainLainIzinkanInputSaldo, whose name differs from this property's, so
        /// code looking for a key ending in InputSaldoTransaksi will not find it here.
        /// </summary>
        public static bool CekLainLainIzinkanInputSaldoTransaksi
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainIzinkanInputSaldo));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// True when a LainLainIzinkanKasMinus row is present.
        /// </summary>
        public static bool CekLainLainIzinkanKasMinus
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainIzinkanKasMinus));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Existence check for the LainLainTampilkanSaldoAwalMaster key.
        /// </summary>
        public static bool CekLainLainTampilkanSaldoAwalMaster
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainTampilkanSaldoAwalMaster));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }


        /// <summary>
        /// Checks for a LainLainTanggalLebihBesar row; this is the last getter in this part of the
        /// class.
        /// </summary>
        public static bool CekLainLainTanggalLebihBesar
        {
            get
            {
                bool value = false;

                FbCommand command = new FbCommand();
                command.CommandText = "select nilai from setting where kodesetting=@kodesetting";
                command.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainTanggalLebihBesar));
                command.Connection = Conn;


                FbDataReader reader = command.ExecuteReader();

                // As in every getter here, the first returned row decides true, and an empty
                // result decides false.
                if (reader.Read())
                {
                    value = true;
                }
                else
                {
                    value = false;
                }

                return value;
            }
        }
    }
}

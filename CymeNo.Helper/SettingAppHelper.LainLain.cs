/*
 * Boolean flags read from the setting table. Each property getter runs the same parameterized
 * query against the shared static Conn, keyed by GetKodeSetting of one KodeSettings value, and
 * returns true when a row exists. The nilai column is selected but never read, so a row of any
 * value counts as on and only a missing row counts as off. Each access runs a fresh query with no
 * caching, and Conn must already be open because no getter opens or closes it.
 */
using CymeNo.Helper;
using CymeNo.Helper.Enums;
using FirebirdSql.Data.FirebirdClient;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
		/// <summary>
		/// True when a row exists for LainLainRekamMedisTglKembaliTempoHari. Only the row's
		/// existence is reported, not its nilai.
		/// </summary>
		public static bool CekLainLainRekamMedisTglKembaliTempoHari
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainRekamMedisTglKembaliTempoHari));
				// The command and the reader are both disposed when the getter returns, and Conn
				// is left as it was.
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// Queried afresh on each read, so reading this in a loop costs one database round trip per
		/// access.
		/// </summary>
		public static bool CekLainLainRekamMedisAktifPeringatanTglKembali
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainRekamMedisAktifPeringatanTglKembali));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by LainLainDefaultGudangTukarTambah, and a row yields true whatever its nilai
		/// holds.
		/// </summary>
		public static bool CekLainLainDefaultGudangTukarTambah
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainDefaultGudangTukarTambah));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by LainLainIzinKanTransaksiSaatTutupTransaksi. Since the value is ignored, the
		/// flag reads false only when the row is absent.
		/// </summary>
		public static bool CekLainLainIzinKanTransaksiSaatTutupTransaksi
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainIzinKanTransaksiSaatTutupTransaksi));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by LainLainNotifikasiExpiredDateTerbaru. A failed query or a closed Conn surfaces
		/// as an exception from ExecuteReader, not as false.
		/// </summary>
		public static bool CekLainLainNotifikasiExpiredDateTerbaru
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainNotifikasiExpiredDateTerbaru));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by LainLainModeTutupTransaksi, and here too only the row's existence matters.
		/// </summary>
		public static bool CekLainLainModeTutupTransaksi
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainModeTutupTransaksi));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		public static bool CekLainLainLogKeteranganHapus
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainLogKeteranganHapus));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by LainLainAktifkanPesanBackupTutupAplikasi. Read() moves only to the first row,
		/// so duplicate rows for the key change nothing.
		/// </summary>
		public static bool CekLainLainAktifkanPesanBackupTutupAplikasi
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainAktifkanPesanBackupTutupAplikasi));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by LainLainAutoLoadData, and every read of it queries the database.
		/// </summary>
		public static bool CekLainLainAutoLoadData
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainAutoLoadData));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by LainLainKunciMenuDenganPassword. Only true or false comes back, never any nilai
		/// content.
		/// </summary>
		public static bool CekLainLainKunciMenuDenganPassword
		{
			get
			{
				var result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.LainLainKunciMenuDenganPassword));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		/// <summary>
		/// Keyed by PaketAturHargaJualDariDetailBahan rather than a LainLain key, but it follows
		/// the same row-exists rule.
		/// </summary>
		public static bool CekPaketAturHargaJualDariDetailBahan 
		{ 
			get
			{
				bool result = false;
				var cmd = new FbCommand
				{
					CommandText = "select nilai from setting where kodesetting=@kodesetting",
					Connection = Conn
				};
				cmd.Parameters.AddWithValue("@kodesetting", GetKodeSetting(KodeSettings.PaketAturHargaJualDariDetailBahan));
				using (cmd)
				using (var rdr = cmd.ExecuteReader())
				if (rdr.Read())
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
    }
}

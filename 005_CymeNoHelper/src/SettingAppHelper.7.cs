using CymeNo.Helper;
using CymeNo.Helper.Enums;
using FirebirdSql.Data.FirebirdClient;

namespace CymeNo.Helper
{
    public partial class SettingAppHelper
    {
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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
				var rdr = cmd.ExecuteReader();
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

using System.Data;
using KasirCafe.Helper;
using KasirCafe.Helper.Koneksi;
using Xunit;

namespace Db.Tests
{
    public class KasirCafeDbTests
    {
        [Fact]
        public void KasirCafeConnection_OpensSetupDatabase_AndDecryptsCompanyName()
        {
            Assert.Equal(ConnectionState.Open, DBConnection.GetInstance().GetConnection().State);
            // as MainProgram.NamaPerusahaan reads it
            Assert.Equal("TOKO CONTOH", CymeNo.Helper.EncryptorHelper.Decrypt(SettingAppHelper.NamaPerusahaan, true));
        }
    }
}

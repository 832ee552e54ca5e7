using System.Data;
using Xunit;

namespace Db.Tests
{
    /// <summary>The database that db/setup.sh makes, opened through the programs' own connection code.</summary>
    public class DbTests
    {
        [Fact]
        public void MobileServiceConnection_OpensSetupDatabase_AndReadsEncryptedVersion()
        {
            var conn = MobileService.Model.Context.DBConnection.GetInstance().GetConnection();
            Assert.Equal(ConnectionState.Open, conn.State);
            Assert.Equal("7", CymeNo.Helper.EncryptorHelper.Decrypt(CymeNo.Helper.SettingAppHelper.VersiAplikasi, true));
        }
    }
}

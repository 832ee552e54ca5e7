/*
 * Checks KasirCafe's own database access against the setup database: the shared connection opens,
 * a stored setting decrypts, and the supplier opening-balance query finds a supplier from
 * lowercase address and city fragments.
 */
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using KasirCafe.Helper;
using KasirCafe.Helper.Dao;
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

        [Fact]
        public void SaldoAwalSupplier_ListsOnlyTheSuppliersOfTheGivenAddressAndCity()
        {
            // UPDATE OR INSERT with MATCHING (KODE) makes the seed rerunnable: a second run
            // updates SP9904 instead of failing on a duplicate key.
            using (var cmd = new FbCommand("UPDATE OR INSERT INTO SUPPLIER (KODE, NAMA, ALAMAT, KOTA_) VALUES ('SP9904', 'SUPPLIER UJI', 'JL. MAWAR 1', 'BOGOR') MATCHING (KODE)", DBConnection.GetInstance().GetConnection()))
                cmd.ExecuteNonQuery();
            // Assert.Equal on the whole sequence requires SP9904 to be the only match.
            Assert.Equal(new[] { "SP9904" }, HutangDao.GetSaldoAwalSupplier("", "mawar", "bogor", "KODE", EnumPencarianSort.Ascending).Select(s => s.Kode));
        }
    }
}

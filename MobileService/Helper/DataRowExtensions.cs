/*
 * Reads a decimal column from a DataRow, giving 0 for DBNull instead of throwing.
 */
using System.Data;
using System.Windows.Forms;

namespace MobileService.Helper
{
    public static class DataRowExtensions
    {
        public static decimal GetDecimal(this DataRow row, string columName)
        {
            return row.IsNull(columName) ? 0 : row.Field<decimal>(columName);
        }
    }
}

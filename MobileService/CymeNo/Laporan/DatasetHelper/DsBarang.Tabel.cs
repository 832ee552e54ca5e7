/*
 * Sets up a DataSet named DsBarang whose constructor creates the STOKMINIMAL and HARGABELI tables
 * once and exposes them through get-only properties. It also gives HARGABELI its ten columns,
 * makes both tables produce their own row types, and declares the event types for row changes.
 */
using System.Data;

namespace CymeNo.Laporan.DatasetHelper
{
    // The rest of the typed DataSet DsBarang (its generated part was not in the code): the set, the
    // STOKMINIMAL table's fields and constructor, HARGABELI's column set-up, the rows and row events.
    public partial class DsBarang : ReportDataSet
    {
        /// <summary>
        /// Both table properties are get-only, so this constructor is the only place they are
        /// assigned. Tables that ReportDataSet.Table adds later are added to the same Tables
        /// collection.
        /// </summary>
        public DsBarang()
        {
            DataSetName = "DsBarang";
            // The assignment happens inside Add, so the property and Tables["STOKMINIMAL"] are the
            // same instance; the same holds for HARGABELI below.
            Tables.Add(STOKMINIMAL = new STOKMINIMALDataTable());
            Tables.Add(HARGABELI = new HARGABELIDataTable());
        }

        public STOKMINIMALDataTable STOKMINIMAL { get; }
        public HARGABELIDataTable HARGABELI { get; }

        public partial class STOKMINIMALDataTable : TypedTableBase<STOKMINIMALRow>
        {
            /// <summary>
            /// There is one field per STOKMINIMAL column, and each stays null until it is assigned.
            /// </summary>
            private DataColumn columnNO, columnKODE, columnNAMABARANG, columnJENISBARANG, columnMERKBARANG, columnSATUAN,
                columnHARGABELI, columnHARGAJUAL, columnJUMLAH, columnJMLMINIMAL, columnKETERANGAN, columnTOTAL,
                columnHARGAUMUM, columnHARGARESELLER, columnHARGAGROSIR, columnRAK, columnSUPPLIER;

            public STOKMINIMALDataTable()
            {
                TableName = "STOKMINIMAL";
                InitClass();
            }
        }

        public partial class HARGABELIDataTable
        {
            private void InitClass()
            {
                // The order of these Add calls sets the column order: six text columns, then
                // HARGABELI and JUMLAH as doubles, then RAK and SUPPLIER as text.
                foreach (var name in new[] { "NO", "KODE", "NAMABARANG", "JENISBARANG", "MERKBARANG", "SATUAN" })
                    Columns.Add(name, typeof(string));
                Columns.Add("HARGABELI", typeof(double));
                Columns.Add("JUMLAH", typeof(double));
                Columns.Add("RAK", typeof(string));
                Columns.Add("SUPPLIER", typeof(string));
                // InitVars runs only after every column exists.
                InitVars();
            }

            /// <summary>
            /// Overriding NewRowFromBuilder makes NewRow on this table return an HARGABELIRow, so
            /// its rows can be cast to that type.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new HARGABELIRow(builder);

            /// <summary>
            /// GetRowType reports the same row class that NewRowFromBuilder creates.
            /// </summary>
            protected override System.Type GetRowType() => typeof(HARGABELIRow);
        }

        public class STOKMINIMALRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly gets rows only through
            /// the table.
            /// </summary>
            internal STOKMINIMALRow(DataRowBuilder rb) : base(rb) { }
        }

        public class HARGABELIRow : DataRow
        {
            internal HARGABELIRow(DataRowBuilder rb) : base(rb) { }
        }

        public delegate void STOKMINIMALRowChangeEventHandler(object sender, STOKMINIMALRowChangeEvent e);

        public delegate void HARGABELIRowChangeEventHandler(object sender, HARGABELIRowChangeEvent e);

        public class STOKMINIMALRowChangeEvent : System.EventArgs
        {
            /// <summary>
            /// The row and the action are set once here and are read-only afterwards.
            /// </summary>
            public STOKMINIMALRowChangeEvent(STOKMINIMALRow row, DataRowAction action) { Row = row; Action = action; }
            public STOKMINIMALRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class HARGABELIRowChangeEvent : System.EventArgs
        {
            public HARGABELIRowChangeEvent(HARGABELIRow row, DataRowAction action) { Row = row; Action = action; }
            public HARGABELIRow Row { get; }
            public DataRowAction Action { get; }
        }
    }
}

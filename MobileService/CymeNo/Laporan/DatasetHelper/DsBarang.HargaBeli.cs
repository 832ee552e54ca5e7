using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Xml.Schema;
using System.Runtime.Serialization;

namespace CymeNo.Laporan.DatasetHelper
{
    public partial class DsBarang
    {
        [Serializable]
        [System.Xml.Serialization.XmlSchemaProvider("GetTypedTableSchema")]
        public partial class HARGABELIDataTable : TypedTableBase<HARGABELIRow>
        {
            private DataColumn columnNO;

            private DataColumn columnKODE;

            private DataColumn columnNAMABARANG;

            private DataColumn columnJENISBARANG;

            private DataColumn columnMERKBARANG;

            private DataColumn columnSATUAN;

            private DataColumn columnHARGABELI;

            private DataColumn columnJUMLAH;

            private DataColumn columnRAK;

            private DataColumn columnSUPPLIER;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public HARGABELIDataTable()
            {
                this.TableName = "HARGABELI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal HARGABELIDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected HARGABELIDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn NOColumn => this.columnNO;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn KODEColumn => this.columnKODE;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn NAMABARANGColumn => this.columnNAMABARANG;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn JENISBARANGColumn => this.columnJENISBARANG;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn MERKBARANGColumn => this.columnMERKBARANG;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn SATUANColumn => this.columnSATUAN;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn HARGABELIColumn => this.columnHARGABELI;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn JUMLAHColumn => this.columnJUMLAH;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn RAKColumn => this.columnRAK;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn SUPPLIERColumn => this.columnSUPPLIER;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [Browsable(false)]
            public int Count => this.Rows.Count;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public HARGABELIRow this[int index] =>
                (HARGABELIRow)(this.Rows[index]);

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event HARGABELIRowChangeEventHandler HARGABELIRowChanging;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event HARGABELIRowChangeEventHandler HARGABELIRowChanged;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event HARGABELIRowChangeEventHandler HARGABELIRowDeleting;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event HARGABELIRowChangeEventHandler HARGABELIRowDeleted;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddHARGABELIRow(HARGABELIRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public HARGABELIRow AddHARGABELIRow(
                string NO,
                string KODE,
                string NAMABARANG,
                string JENISBARANG,
                string MERKBARANG,
                string SATUAN,
                double HARGABELI,
                double JUMLAH,
                string RAK,
                string SUPPLIER)
            {
                HARGABELIRow lHargabeliRow =
                    (HARGABELIRow)this.NewRow();
                object[] objArray =
                {
                    NO,
                    KODE,
                    NAMABARANG,
                    JENISBARANG,
                    MERKBARANG,
                    SATUAN,
                    HARGABELI,
                    JUMLAH,
                    RAK,
                    SUPPLIER
                };
                lHargabeliRow.ItemArray = objArray;
                this.Rows.Add(lHargabeliRow);
                return lHargabeliRow;
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override DataTable Clone()
            {
                var lLocalDataTable = (HARGABELIDataTable)base.Clone();
                lLocalDataTable.InitVars();
                return lLocalDataTable;
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override DataTable CreateInstance()
            {
                return new HARGABELIDataTable();
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars()
            {
                this.columnNO = ((DataColumn)(base.Columns["NO"]));
                this.columnKODE = ((DataColumn)(base.Columns["KODE"]));
                this.columnNAMABARANG = ((DataColumn)(base.Columns["NAMABARANG"]));
                this.columnJENISBARANG = ((DataColumn)(base.Columns["JENISBARANG"]));
                this.columnMERKBARANG = ((DataColumn)(base.Columns["MERKBARANG"]));
                this.columnSATUAN = ((DataColumn)(base.Columns["SATUAN"]));
                this.columnHARGABELI = ((DataColumn)(base.Columns["HARGABELI"]));
                this.columnJUMLAH = ((DataColumn)(base.Columns["JUMLAH"]));
                this.columnRAK = ((DataColumn)(base.Columns["RAK"]));
                this.columnSUPPLIER = ((DataColumn)(base.Columns["SUPPLIER"]));
            }
        }
    }
}

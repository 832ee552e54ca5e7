using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

namespace CymeNo.Laporan.DatasetHelper
{
    public partial class DsBarang
    {
        public partial class STOKMINIMALDataTable
        {
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn KODEColumn => columnKODE;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn NAMABARANGColumn => columnNAMABARANG;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn JENISBARANGColumn => columnJENISBARANG;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn MERKBARANGColumn => columnMERKBARANG;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn SATUANColumn => columnSATUAN;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn HARGABELIColumn => columnHARGABELI;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn HARGAJUALColumn => columnHARGAJUAL;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn JUMLAHColumn => columnJUMLAH;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn JMLMINIMALColumn => columnJMLMINIMAL;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn KETERANGANColumn => columnKETERANGAN;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn TOTALColumn => columnTOTAL;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn HARGAUMUMColumn => columnHARGAUMUM;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn HARGARESELLERColumn => columnHARGARESELLER;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn HARGAGROSIRColumn => columnHARGAGROSIR;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn RAKColumn => columnRAK;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public DataColumn SUPPLIERColumn => columnSUPPLIER;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [Browsable(false)]
            public int Count => this.Rows.Count;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public STOKMINIMALRow this[int index] => ((STOKMINIMALRow)(this.Rows[index]));

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event STOKMINIMALRowChangeEventHandler STOKMINIMALRowChanging;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event STOKMINIMALRowChangeEventHandler STOKMINIMALRowChanged;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event STOKMINIMALRowChangeEventHandler STOKMINIMALRowDeleting;

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public event STOKMINIMALRowChangeEventHandler STOKMINIMALRowDeleted;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddSTOKMINIMALRow(STOKMINIMALRow row)
            {
                this.Rows.Add(row);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public STOKMINIMALRow AddSTOKMINIMALRow(
                string NO,
                string KODE,
                string NAMABARANG,
                string JENISBARANG,
                string MERKBARANG,
                string SATUAN,
                decimal HARGABELI,
                decimal HARGAJUAL,
                double JUMLAH,
                double JMLMINIMAL,
                string KETERANGAN,
                decimal TOTAL,
                decimal HARGAUMUM,
                decimal HARGARESELLER,
                decimal HARGAGROSIR,
                string RAK,
                string SUPPLIER)
            {
                STOKMINIMALRow lStokminimalRow =
                    (STOKMINIMALRow)this.NewRow();
                object[] objArray =
                {
                    NO,
                    KODE,
                    NAMABARANG,
                    JENISBARANG,
                    MERKBARANG,
                    SATUAN,
                    HARGABELI,
                    HARGAJUAL,
                    JUMLAH,
                    JMLMINIMAL,
                    KETERANGAN,
                    TOTAL,
                    HARGAUMUM,
                    HARGARESELLER,
                    HARGAGROSIR,
                    RAK,
                    SUPPLIER
                };
                lStokminimalRow.ItemArray = objArray;
                this.Rows.Add(lStokminimalRow);
                return lStokminimalRow;
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override DataTable Clone()
            {
                STOKMINIMALDataTable lLocalDataTable = ((STOKMINIMALDataTable)base.Clone());
                lLocalDataTable.InitVars();
                return lLocalDataTable;
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override DataTable CreateInstance()
            {
                return new STOKMINIMALDataTable();
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars()
            {
                columnNO = (DataColumn)(base.Columns["NO"]);
                columnKODE = (DataColumn)(base.Columns["KODE"]);
                columnNAMABARANG = (DataColumn)(base.Columns["NAMABARANG"]);
                columnJENISBARANG = (DataColumn)(base.Columns["JENISBARANG"]);
                columnMERKBARANG = (DataColumn)(base.Columns["MERKBARANG"]);
                columnSATUAN = (DataColumn)(base.Columns["SATUAN"]);
                columnHARGABELI = (DataColumn)(base.Columns["HARGABELI"]);
                columnHARGAJUAL = (DataColumn)(base.Columns["HARGAJUAL"]);
                columnJUMLAH = (DataColumn)(base.Columns["JUMLAH"]);
                columnJMLMINIMAL = (DataColumn)(base.Columns["JMLMINIMAL"]);
                columnKETERANGAN = (DataColumn)(base.Columns["KETERANGAN"]);
                columnTOTAL = (DataColumn)(base.Columns["TOTAL"]);
                columnHARGAUMUM = (DataColumn)(base.Columns["HARGAUMUM"]);
                columnHARGARESELLER = (DataColumn)(base.Columns["HARGARESELLER"]);
                columnHARGAGROSIR = (DataColumn)(base.Columns["HARGAGROSIR"]);
                columnRAK = (DataColumn)(base.Columns["RAK"]);
                columnSUPPLIER = (DataColumn)(base.Columns["SUPPLIER"]);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass()
            {
                columnNO = new DataColumn("NO", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnNO);
                columnKODE = new DataColumn("KODE", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnKODE);
                columnNAMABARANG = new DataColumn("NAMABARANG", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnNAMABARANG);
                columnJENISBARANG = new DataColumn("JENISBARANG", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnJENISBARANG);
                columnMERKBARANG = new DataColumn("MERKBARANG", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnMERKBARANG);
                columnSATUAN = new DataColumn("SATUAN", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnSATUAN);
                columnHARGABELI = new DataColumn("HARGABELI", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(columnHARGABELI);
                columnHARGAJUAL = new DataColumn("HARGAJUAL", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(columnHARGAJUAL);
                columnJUMLAH = new DataColumn("JUMLAH", typeof(double), null, MappingType.Element);
                base.Columns.Add(columnJUMLAH);
                columnJMLMINIMAL = new DataColumn("JMLMINIMAL", typeof(double), null, MappingType.Element);
                base.Columns.Add(columnJMLMINIMAL);
                columnKETERANGAN = new DataColumn("KETERANGAN", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnKETERANGAN);
                columnTOTAL = new DataColumn("TOTAL", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(columnTOTAL);
                columnHARGAUMUM = new DataColumn("HARGAUMUM", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(columnHARGAUMUM);
                columnHARGARESELLER = new DataColumn("HARGARESELLER", typeof(decimal), null,
                    MappingType.Element);
                base.Columns.Add(columnHARGARESELLER);
                columnHARGAGROSIR = new DataColumn("HARGAGROSIR", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(columnHARGAGROSIR);
                columnRAK = new DataColumn("RAK", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnRAK);
                columnSUPPLIER = new DataColumn("SUPPLIER", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnSUPPLIER);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public STOKMINIMALRow NewSTOKMINIMALRow()
            {
                return ((STOKMINIMALRow)(this.NewRow()));
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new STOKMINIMALRow(builder);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override Type GetRowType()
            {
                return typeof(STOKMINIMALRow);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.STOKMINIMALRowChanged != null))
                {
                    this.STOKMINIMALRowChanged(this, new STOKMINIMALRowChangeEvent(((STOKMINIMALRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.STOKMINIMALRowChanging != null))
                {
                    this.STOKMINIMALRowChanging(this, new STOKMINIMALRowChangeEvent(((STOKMINIMALRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.STOKMINIMALRowDeleted != null))
                {
                    this.STOKMINIMALRowDeleted(this, new STOKMINIMALRowChangeEvent(((STOKMINIMALRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.STOKMINIMALRowDeleting != null))
                {
                    this.STOKMINIMALRowDeleting(this, new STOKMINIMALRowChangeEvent(((STOKMINIMALRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveSTOKMINIMALRow(STOKMINIMALRow row)
            {
                this.Rows.Remove(row);
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs)
            {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                DsBarang ds = new DsBarang();
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "STOKMINIMALDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace))
                {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try
                    {
                        System.Xml.Schema.XmlSchema schema1 = null;
                        dsSchema.Write(s1);
                        System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator();
                        while (schemas.MoveNext())
                        {
                            schema1 = ((System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema1.Write(s2);
                            if ((s1.Length == s2.Length))
                            {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (
                                    ;
                                    ((s1.Position != s1.Length)
                                     && (s1.ReadByte() == s2.ReadByte()));
                                )
                                {
                                    ;
                                }
                                if ((s1.Position == s1.Length))
                                {
                                    return type;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if ((s1 != null))
                        {
                            s1.Close();
                        }
                        if ((s2 != null))
                        {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

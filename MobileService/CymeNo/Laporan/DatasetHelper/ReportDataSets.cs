/*
 * Provides a DataSet base whose Table helper creates a named table the first time a property reads
 * it. The helper builds the table's columns from short "NAME" or "NAME:type" specs, and the report
 * set classes below expose each table through such a property. Because tables appear only when
 * read, Tables holds just the ones read so far, plus any added in a constructor such as
 * DsBarang's. Later reads return the same instance, with the columns it was first built with.
 */
using System;
using System.Data;

namespace CymeNo.Laporan.DatasetHelper
{
    // The report DataSets (their generated parts were not in the code): each table property gives the named
    // table with the columns the repositories write; tables the repositories Fill get their columns from the query.
    public class ReportDataSet : DataSet
    {
        /// <summary>
        /// If the table already exists it is returned unchanged and the column specs are ignored,
        /// so only the first call's specs ever take effect.
        /// </summary>
        protected DataTable Table(string name, params string[] columns)
        {
            if (Tables.Contains(name)) return Tables[name];
            var table = Tables.Add(name);
            foreach (var column in columns)
            {
                // parts[0] is the column name and parts[1] the type; anything after a second colon
                // is ignored.
                var parts = column.Split(':');
                // For example, "KODE" gives string, "JUMLAH:decimal" gives System.Decimal,
                // "TANGGAL:object" gives object, and "TANGGAL:DateTime" is looked up as
                // "System.DateTime".
                var type = parts.Length == 1 ? typeof(string) : parts[1] == "object" ? typeof(object) : Type.GetType("System." + (parts[1] == "double" ? "Double" : parts[1] == "decimal" ? "Decimal" : parts[1]));
                // A name ending in "{n}" expands to five columns numbered 1 to 5, all of the same
                // type. For example, "JUMLAH{n}:decimal" gives JUMLAH1 through JUMLAH5.
                if (parts[0].EndsWith("{n}"))
                    for (int n = 1; n <= 5; n++) table.Columns.Add(parts[0].Replace("{n}", n.ToString()), type);
                else table.Columns.Add(parts[0], type);
            }
            return table;
        }
    }

    public partial class DsBarang
    {
        /// <summary>
        /// These DsBarang tables, like the other ones given no specs here, are created with no
        /// columns at all.
        /// </summary>
        public DataTable BARANGMASUK => Table("BARANGMASUK");
        public DataTable DATABARANG => Table("DATABARANG");
        public DataTable JASAPAKET => Table("JASAPAKET");
        public DataTable STOKOPNAME => Table("STOKOPNAME");
        public DataTable TAMPILDATA1 => Table("TAMPILDATA1");
    }

    public class DsLaporanAkuntansi : ReportDataSet
    {
        /// <summary>
        /// The TANGGALAWAL and TANGGALAKHIR columns are typed object, so they accept a value of any
        /// type.
        /// </summary>
        public DataTable ARUSKAS => Table("ARUSKAS", "KODEAKUN", "NAMAAKUN", "NAMAAKUN2", "KODEAKUN2", "NAMAAKUN3", "JUMLAH:decimal", "KASAWAL:decimal", "KASAKHIR:decimal", "TANGGALAWAL:object", "TANGGALAKHIR:object");
        /// <summary>
        /// Two plain names, three more text names and three "{n}" specs give 5 + 15 = 20 columns.
        /// </summary>
        public DataTable ARUSKASMULTIPERIODE => Table("ARUSKASMULTIPERIODE", "KODEAKUN", "KODEAKUN2", "NAMAAKUN", "NAMAAKUN2", "NAMAAKUN3", "JUMLAH{n}:decimal", "KASAWAL{n}:decimal", "KASAKHIR{n}:decimal");
        /// <summary>
        /// The amount columns here are decimal, while the LABARUGILANGSUNG tables below use double.
        /// </summary>
        public DataTable LABARUGI => Table("LABARUGI", "KODEAKUN", "NAMA", "NAMAINDUK1", "NAMAINDUK2", "KODEAKUNINDUK1", "KODEAKUNINDUK2", "JUMLAH:decimal", "JUMLAHLABAKOTOR:decimal", "JUMLAHLABABERSIH:decimal", "STATUS", "KODE", "KELOMPOK", "PERSEN:decimal", "POSISI:decimal");
        /// <summary>
        /// PERSEN has no type here, so it is a string column; the multi-period table below types it
        /// as double.
        /// </summary>
        public DataTable LABARUGILANGSUNG => Table("LABARUGILANGSUNG", "KODE", "NAMA", "KELOMPOK", "JUMLAH:double", "PERSEN", "POSISI:double");
        public DataTable LABARUGILANGSUNGMULTIPERIODE => Table("LABARUGILANGSUNGMULTIPERIODE", "KODE", "NAMA", "KELOMPOK", "JUMLAH{n}:double", "PERSEN:double", "POSISI:double");
        /// <summary>
        /// Seven plain specs plus three "{n}" specs give 7 + 15 = 22 columns.
        /// </summary>
        public DataTable LABARUGIMULTIPERIODE => Table("LABARUGIMULTIPERIODE", "KODEAKUN", "NAMA", "NAMAINDUK1", "NAMAINDUK2", "KODEAKUNINDUK1", "KODEAKUNINDUK2", "JUMLAH{n}:decimal", "JUMLAHLABAKOTOR{n}:decimal", "JUMLAHLABABERSIH{n}:decimal", "STATUS");
        public DataTable TAMPILNERACA => Table("TAMPILNERACA", "KODEAKUN", "NAMA", "NAMAINDUK1", "NAMAINDUK2", "STATUS", "TOTALJUMLAH:decimal", "KODEAKUNINDUK1", "KODEAKUNINDUK2", "JUMLAH:decimal");
        /// <summary>
        /// STATUS stays text, while JUMLAH1 through JUMLAH5 and TOTALJUMLAH1 through TOTALJUMLAH5
        /// are decimal.
        /// </summary>
        public DataTable TAMPILNERACAMULTIPERIODE => Table("TAMPILNERACAMULTIPERIODE", "KODEAKUN", "NAMA", "NAMAINDUK1", "NAMAINDUK2", "KODEAKUNINDUK1", "KODEAKUNINDUK2", "STATUS", "JUMLAH{n}:decimal", "TOTALJUMLAH{n}:decimal");
    }

    public class DsLaporanData : ReportDataSet
    {
        public DataTable LAPORANDATA => Table("LAPORANDATA", "KODE", "NAMA", "ALAMAT", "SALDO:double");
    }

    public class DsLaporanTransaksi : ReportDataSet
    {
        /// <summary>
        /// The columns are created in the order listed, with SALDO as a double.
        /// </summary>
        public DataTable DAFTARPIUTANG => Table("DAFTARPIUTANG", "ID", "NAMA", "ALAMAT", "SALDO:double");
        public DataTable LABARUGIPERBARANG => Table("LABARUGIPERBARANG");
        public DataTable LABARUGIPERBARANGREKAP2 => Table("LABARUGIPERBARANGREKAP2", "BARANGJASA", "HARGATOTAL:double", "HARGAPOKOK:double", "LABAKOTOR:double", "PENYESUAIAN:double");
        /// <summary>
        /// TANGGAL is typed object, as in the other transaction tables, while the money columns are
        /// double.
        /// </summary>
        public DataTable LABARUGIPERTRANSAKSI => Table("LABARUGIPERTRANSAKSI", "HPP:double", "LABAKOTOR:double", "TANGGAL:object", "NOTRANSAKSI", "NAMAPELANGGAN", "TELP", "ALAMAT", "TOTAL:double", "DISKONTOTAL:double", "BIAYALAIN:double");
        public DataTable LABARUGIPERTRANSAKSIDETAIL => Table("LABARUGIPERTRANSAKSIDETAIL", "HPP:double", "LABAKOTOR:double", "TANGGAL:object", "NOTRANSAKSI", "NAMAPELANGGAN", "TELP", "ALAMAT", "TOTAL:double", "DISKONTOTAL:double", "BIAYALAIN:double", "KODEBARANG", "NAMABARANG", "SATUAN", "HARGAJUAL:double", "DISKON:double", "JUMLAHHARGA:double");
        /// <summary>
        /// Both dates are object columns, while STATUSSELESAI and STATUSAMBIL are text.
        /// </summary>
        public DataTable ORDERPERBARANG => Table("ORDERPERBARANG", "NO", "PELANGGAN", "ALAMAT", "TELP", "TGLORDER:object", "TGLKIRIM:object", "SUBTOTAL:double", "POTONGAN:double", "BIAYALAIN:double", "TOTALHARGA:double", "TOTALBAYAR:double", "KURANGBAYAR:double", "STATUSSELESAI", "KETERANGAN", "BARANGJASA", "JML:double", "HARGAJUAL:double", "DISKON:double", "STATUSAMBIL");
        public DataTable PELANGGAN => Table("PELANGGAN", "KODE", "NAMA", "ALAMAT", "KOTA", "KODEPOS", "TELP", "JENIS", "KETERANGAN", "TOTALPENJUALAN:double");
        public DataTable PEMBAYARANPIUTANG => Table("PEMBAYARANPIUTANG", "TANGGAL:object", "NOBAYAR", "NAMAPELANGGAN", "JMLBAYAR:double", "KETERANGAN");
        public DataTable PENJUALANHARIAN => Table("PENJUALANHARIAN", "TANGGAL:object", "SUBTOTAL:double", "DISKON:double", "RETUR:double", "BIAYALAIN:double");
        public DataTable PENJUALANNOTA => Table("PENJUALANNOTA", "TANGGAL:object", "NOBUKTI", "PELANGGAN", "JENISTRANSAKSI", "SUBTOTAL:double", "POTONGAN:double", "PPN:double", "BIAYALAIN:double", "JENISRETUR", "TOTAL:double");
        public DataTable PENJUALANNOTADETAIL => Table("PENJUALANNOTADETAIL", "NOANAK", "TANGGAL:object", "NOBUKTI", "PELANGGAN", "JENISTRANSAKSI", "SUBTOTAL:double", "POTONGAN:double", "PPN:double", "BIAYALAIN:double", "TOTAL:double", "KODEBARANG", "NAMABARANG", "NAMASATUAN", "HARGAJUAL:double", "DISKON:double", "JUMLAHHARGA:double", "KOMISI:double");
        public DataTable PENJUALANPERBARANG => Table("PENJUALANPERBARANG", "TANGGAL:object", "NOBUKTI", "JUMLAH:double", "HARGAJUAL:double", "DISKONTOTAL:double", "JUMLAHHARGA:double", "NAMABARANG");
        public DataTable PERPUTARANBARANG => Table("PERPUTARANBARANG");
        public DataTable PIUTANGPELANGGAN => Table("PIUTANGPELANGGAN", "TANGGAL:object", "NOBUKTI", "CATATAN", "SALDO:double");
        public DataTable SALES => Table("SALES", "KODE", "NAMA", "TTL", "KOTA", "ALAMAT", "TELP", "GAJI:double", "KETERANGAN");
        public DataTable TAMPILKANBARANGTERLARIS => Table("TAMPILKANBARANGTERLARIS", "NAMA", "JENIS", "MEREK", "JUMLAHJUAL:double", "TOTALJUAL:double", "SATUAN");
    }

    public class DsReportHelper : ReportDataSet
    {
        /// <summary>
        /// TAMPILJURNAL is created with no columns.
        /// </summary>
        public DataTable TAMPILJURNAL => Table("TAMPILJURNAL");
    }
}

namespace CymeNo.Laporan.Grafik
{
    using CymeNo.Laporan.DatasetHelper;

    public class DsGrafik : ReportDataSet
    {
        /// <summary>
        /// The two AKTIVITAS tables have no specs, so they start with no columns.
        /// </summary>
        public DataTable AKTIVITAS_PER_HARI => Table("AKTIVITAS_PER_HARI");
        public DataTable AKTIVITAS_PER_JAM => Table("AKTIVITAS_PER_JAM");
        public DataTable PENJUALAN => Table("PENJUALAN", "NAMABARANG", "TOTALJUAL:double", "TANGGAL:object", "TOTAL:double", "BULAN", "TAHUN");
    }

    public class DsGrafikMultiPeriode : ReportDataSet
    {
        /// <summary>
        /// TANGGAL resolves through "System.DateTime" to a DateTime column, and TOTAL{n} adds
        /// TOTAL1 through TOTAL5 as doubles, for 3 + 5 = 8 columns.
        /// </summary>
        public DataTable MULTI => Table("MULTI", "TANGGAL:DateTime", "BULAN", "TAHUN", "TOTAL{n}:double");
    }
}

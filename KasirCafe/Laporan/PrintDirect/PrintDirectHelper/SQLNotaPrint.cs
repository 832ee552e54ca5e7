/*
 * Builds SQL query text for printed sales, purchase, return, order, payroll, delivery, deposit,
 * debt, cash and stock documents, and for daily recaps. Each public static method takes a document
 * number or a date range, plus a kind from EnumPrintNota, and returns a query string that the
 * caller must run itself; the class holds no state. Text arguments go through EscapeSql before
 * being placed inside single-quoted literals, while dates and integers are formatted straight into
 * the text. Six of the switch-based methods throw on None and return an empty string for kinds
 * they have no branch for, whereas StrSQLRekapSales and StrSQLDeposit never throw.
 */
using System;
using System.Linq;
using static KasirCafe.Laporan.PrintDirect.PrintDirectEnums.EnumPrintNota;
namespace KasirCafe.Laporan.PrintDirect.PrintDirectHelper
{
    public class SQLNotaPrint
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal without ending it,
        /// so O'Neil becomes O''Neil. A null input stays null, and concatenating that null into the
        /// query yields an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Picks one query per document kind, each filtered to the single header whose nomor equals
        /// NoBukti. Kinds with no case here, such as NotaKasMasuk or NotaDepositPelangganSetor,
        /// fall through the switch and return the empty string, and only None throws.
        /// </summary>
        public static string StrSQL(string NoBukti, PrintDirectEnums.EnumPrintNota enumPrint)
        {
            string returnSQL = string.Empty;
            switch (enumPrint)
            {
                // Sales note, one row per detail line. Grouping by dp.id keeps two lines of the
                // same item separate, so each sum() covers just one detail row, and order by dp.id
                // prints the lines in entry order. The left joins keep a sale that has no
                // customer, leaving the customer columns null. Bayar adds cash, credit card and
                // debit card, so 50000 + 20000 + 0 gives 70000.
                case PrintDirectEnums.EnumPrintNota.NotaPenjualan:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah)
                    as Jumlah, pj.uangmukaorder, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal)
                    as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp,
                     pj.biayalain,pj.kredit, pj.tunai, (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar, pj.statuspenjualan, jp.nama as namajenispelanggan,
                     pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pl.kode,
                     dp.catatan, pj.atasnama, pj.ketmeja, pj.servicerp from detailpenjualan dp inner join barang b on(b.kode = dp.kodebarang)
                     inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join penjualan pj on(pj.nomor = dp.nomorpenjualan)
                     left outer join pelanggan pl on(pl.kode= pj.kodepelanggan) left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan)
                     where pj.nomor= '" + EscapeSql(NoBukti) + @"' group by dp.id, pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama,
                     sb.nama, dp.hargajual, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, pj.kartukredit, pj.kartudebit,
                     pj.statuspenjualan, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.uangmukaorder,pl.kode, dp.catatan, pj.atasnama,
                     pj.ketmeja, pj.servicerp order by dp.id ";
                    break;
                // Gold sales note, where Jumlah sums dp.berat and the item name comes from
                // detailbarcodeemas through dp.barcodeemas. There is no dp.id in the group by, so
                // detail lines that agree on every grouped column merge into one row with summed
                // weight and discounts. The customer and customer-type joins here are inner joins,
                // so a sale without a matching pelanggan and jenispelanggan returns no rows.
                case PrintDirectEnums.EnumPrintNota.NotaPenjualanEmas:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, dbe.nama as namabarang, sum(dp.berat)
                    as Jumlah, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal)
                    as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp,
                     pj.biayalain,pj.kredit, pj.tunai, (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar, pj.statuspenjualan, jp.nama as namajenispelanggan,
                     pj.Keterangan, pj.jatuhtempo, pj.tanggal, dp.barcodeemas,
                     dp.kadaremas, dp.ongkos from detailpenjualan dp inner join barang b on(b.kode = dp.kodebarang)
                     inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join penjualan pj on(pj.nomor = dp.nomorpenjualan)
                     inner join pelanggan pl on(pl.kode= pj.kodepelanggan) inner join jenispelanggan jp on(jp.id= pl.idjenispelanggan)
                     inner join detailbarcodeemas dbe on (dbe.barcode=dp.barcodeemas)
                     where pj.nomor= '" + EscapeSql(NoBukti) + @"' group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, dbe.nama,
                     sb.nama, dp.hargajual, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, pj.kartukredit, pj.kartudebit,
                     pj.statuspenjualan, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, dp.barcodeemas,
                     dp.kadaremas, dp.ongkos ";
                    break;
                // Sales return note built from detailreturpenjualan and returpenjualan. kembali
                // and kredit are the constant 0, and both branches of each case give
                // pj.totalharga, so tunai and Bayar always equal the return total. StatusPenjualan
                // is an empty string and the return date also fills jatuhtempo, so the rows carry
                // the same column names as the sales note.
                case PrintDirectEnums.EnumPrintNota.NotaReturPenjualan:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah)
                    as Jumlah, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal)
                    as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp,
                     pj.biayalain,0 as kredit, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as tunai , case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as Bayar, pj.statusretur,
                     '' as StatusPenjualan, jp.nama as namajenispelanggan,
                     pj.Keterangan, pj.tanggal as jatuhtempo, pj.tanggal, b.barcode from detailreturpenjualan dp inner join barang b on(b.kode = dp.kodebarang)
                     inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join returpenjualan pj on(pj.nomor = dp.nomorreturpenjualan)
                     inner join pelanggan pl on(pl.kode= pj.kodepelanggan) inner join jenispelanggan jp on(jp.id= pl.idjenispelanggan)
                     where pj.nomor= '" + EscapeSql(NoBukti) + @"' group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama,
                     sb.nama, dp.hargajual, pj.subtotal, pj.potonganrp, pj.ppnrp, pj.biayalain,
                    jp.nama, pj.Keterangan,pj.statusretur, tunai, bayar, pj.tanggal, b.barcode ";
                    break;
                // Purchase return note, where the supplier is joined under the alias pl so its
                // code, name, address and phone appear as the customer columns. Unlike the other
                // notes, the price column is named hargabeli2, not hargajual. namajenispelanggan
                // and StatusPenjualan are empty strings, and tunai and Bayar both resolve to
                // pj.totalharga.
                case PrintDirectEnums.EnumPrintNota.NotaReturPembelian:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah)
                    as Jumlah, sb.nama as satuan, dp.hargabeli2, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal)
                    as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp,
                     pj.biayalain,0 as kredit, case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as tunai , case when pj.statusretur = 1 then pj.totalharga else pj.totalharga end as Bayar, pj.statusretur,
                     '' as StatusPenjualan, '' as namajenispelanggan, pj.Keterangan, pj.tanggal as jatuhtempo, pj.tanggal, b.barcode
                     from detailreturpembelian dp inner join barang b
                     on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join returpembelian pj
                     on(pj.nomor = dp.nomorreturpembelian) inner join supplier pl on(pl.kode = pj.kodesupplier) where pj.nomor = '" + EscapeSql(NoBukti) + @"'
                     group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama,
                     sb.nama, dp.hargabeli2, pj.subtotal, pj.potonganrp, pj.ppnrp, pj.biayalain,
                    pj.Keterangan,pj.statusretur, tunai, bayar, pj.tanggal, b.barcode";
                    break;
                // Purchase note with no group by, so each detailpembelian row comes back as its
                // own line. Purchase values appear under the sales column names: hargabeli as
                // hargajual, pj.kredit as kembali and statuspembelian as statuspenjualan, and the
                // customer type is the constant 'Umum'. The supplier is left-joined, so a purchase
                // without a supplier still prints, with null supplier columns.
                case PrintDirectEnums.EnumPrintNota.NotaPembelian:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp,
                    dp.kodebarang, b.nama as namabarang, dp.jumlah,
                    sb.nama as satuan, dp.hargabeli as hargajual, dp.diskonpersen, 'Umum' as namajenispelanggan,dp.diskonitem, dp.diskontotal,
                    dp.jumlahharga as jumlahharga, pj.subtotal, pj.kredit as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai,
                    (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar, pj.statuspembelian as statuspenjualan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode
                    from detailpembelian dp inner join barang b
                    on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join pembelian pj on(pj.nomor = dp.nomorpembelian)
                    left outer join supplier pl on(pl.kode= pj.kodesupplier)
                    where pj.nomor= '" + EscapeSql(NoBukti) + @"' ";
                    break;
                // Sales order note where Bayar is only pj.tunai and kembali is the constant 0.
                // statusambil is returned as statuspenjualan and jamtargetselesai as
                // tgltargetselesai. The group by has no detail id, so order lines that match on
                // every grouped column are summed into one row.
                case PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah)
                    as Jumlah, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal)
                    as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp,
                     pj.biayalain,pj.kredit, pj.tunai, (pj.tunai) as Bayar, pj.statusambil as statuspenjualan, jp.nama as namajenispelanggan,
                     pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.jamtargetselesai as tgltargetselesai,
                     dp.catatan, pj.atasnama, pj.ketmeja, pj.servicerp from detailorderpenjualan dp inner join barang b
                     on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join orderpenjualan pj
                     on(pj.nomor = dp.nomororderpenjualan) left outer join pelanggan pl on(pl.kode= pj.kodepelanggan)
                     left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan) where pj.nomor= '" + EscapeSql(NoBukti) + @"'
                     group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama,
                     sb.nama, dp.hargajual, pj.subtotal, kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai,
                     pj.statusambil, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.jamtargetselesai, dp.catatan, pj.atasnama,
                     pj.ketmeja, pj.servicerp";
                    break;
                // Purchase order note, one row per detail line with no grouping. It returns
                // statuspenjualan and kembali as 0 and the customer type as the constant 'UMUM'.
                // Bayar is only pj.tunai, and the supplier is left-joined under the alias pl.
                case PrintDirectEnums.EnumPrintNota.NotaOrderPembelian:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp,
                    dp.kodebarang, b.nama as namabarang, 0 as statuspenjualan, dp.jumlah,
                    sb.nama as satuan, dp.hargabeli as hargajual, dp.diskonpersen, dp.diskonitem, dp.diskontotal,
                    dp.jumlahharga as jumlahharga, pj.subtotal, 0 as kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,
                    (pj.tunai) as Bayar, pj.tunai, pj.kredit, pj.statusorder, 'UMUM' as namajenispelanggan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode
                    from detailorderpembelian dp inner join barang b
                    on(b.kode = dp.kodebarang) inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join orderpembelian pj
                    on(pj.nomor = dp.nomororderpembelian) left outer join supplier pl on(pl.kode= pj.kodesupplier)
                    where pj.nomor='" + EscapeSql(NoBukti) + @"' ";
                    break;
                // Payslip, one row per salary component with its amount and DP.POSISI, for the
                // penggajian whose NOMOR equals NoBukti. The inner join to JABATAN means an
                // employee without a matching position yields no rows.
                case PrintDirectEnums.EnumPrintNota.SlipGaji:
                    returnSQL = @"SELECT P.NOBUKTI, PG.NAMA AS NAMAPEGAWAI, J.NAMA AS NAMAJABATAN, P.BULANGAJI, P.MINGGUGAJI, KG.NAMA AS NAMAKOMPONENGAJI, DP.JUMLAH, DP.POSISI
                    FROM DETAILPENGGAJIAN DP INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN)
                    INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI) INNER JOIN JABATAN J ON(J.ID = PG.IDJABATAN)
                    INNER JOIN KOMPONENGAJI KG ON (KG.ID = DP.IDKOMPONEN) WHERE P.NOMOR = '" + EscapeSql(NoBukti) + @"'";
                    break;
                // Returns the same payroll query text as the SlipGaji case, filtered by P.NOMOR;
                // the period sales recap for this kind is built by StrSQLRekap.
                case PrintDirectEnums.EnumPrintNota.RekapPenjualan:
                    returnSQL = @"SELECT P.NOBUKTI, PG.NAMA AS NAMAPEGAWAI, J.NAMA AS NAMAJABATAN, P.BULANGAJI, P.MINGGUGAJI, KG.NAMA AS NAMAKOMPONENGAJI, DP.JUMLAH, DP.POSISI
                    FROM DETAILPENGGAJIAN DP INNER JOIN PENGGAJIAN P ON(P.NOMOR = DP.NOMORPENGGAJIAN)
                    INNER JOIN PEGAWAI PG ON(PG.KODE = P.KODEPEGAWAI) INNER JOIN JABATAN J ON(J.ID = PG.IDJABATAN)
                    INNER JOIN KOMPONENGAJI KG ON (KG.ID = DP.IDKOMPONEN) WHERE P.NOMOR = '" + EscapeSql(NoBukti) + @"'";
                    break;
                // Delivery note for a sale: item name, quantity and unit per detail line, with
                // customer name, address and phone. It only matches a sale with STATUSAKTIF = 1,
                // so an inactive sale gives an empty result.
                case PrintDirectEnums.EnumPrintNota.NotaSuratJalan:
                    returnSQL = @"SELECT P.NOMOR, P.NOBUKTI, P.TANGGAL, PL.NAMA AS NAMAPELANGGAN, PL.ALAMAT, PL.TELP,
                    B.NAMA AS NAMABARANG, DP.JUMLAH, SB.NAMA AS NAMASATUAN, P.KETERANGAN FROM
                    DETAILPENJUALAN DP INNER JOIN PENJUALAN P ON(P.NOMOR = DP.NOMORPENJUALAN)
                    INNER JOIN PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG)
                    INNER JOIN SATUANBARANG SB ON(SB.ID = DP.IDSATUAN) WHERE P.STATUSAKTIF = 1 AND P.NOMOR = '" + EscapeSql(NoBukti) + @"' ";
                    break;
                // Delivery note for a sales order, with the same columns as NotaSuratJalan. There
                // is no STATUSAKTIF filter on ORDERPENJUALAN, and the customer is inner-joined, so
                // an order without a matching customer returns nothing.
                case PrintDirectEnums.EnumPrintNota.NotaSuratJalanOrder:
                    returnSQL = @"SELECT P.NOMOR, P.NOBUKTI, P.TANGGAL, PL.NAMA AS NAMAPELANGGAN, PL.ALAMAT, PL.TELP, B.NAMA AS NAMABARANG, DP.JUMLAH, SB.NAMA AS NAMASATUAN,
                    P.KETERANGAN FROM DETAILORDERPENJUALAN DP INNER JOIN ORDERPENJUALAN P ON(P.NOMOR = DP.NOMORORDERPENJUALAN) INNER JOIN
                    PELANGGAN PL ON(PL.KODE = P.KODEPELANGGAN) INNER JOIN BARANG B ON(B.KODE = DP.KODEBARANG) INNER JOIN
                    SATUANBARANG SB ON(SB.ID = DP.IDSATUAN) WHERE P.NOMOR = '" + EscapeSql(NoBukti) + @"' ";
                    break;
                // None resolves through the using static import of EnumPrintNota; it is the only
                // kind that raises an error rather than yielding an empty string.
                case None:
                    throw new Exception("Not Selected SQL");
            }
            return returnSQL;
        }

        /// <summary>
        /// Kitchen or bar ticket query: the same note as StrSQL, plus a filter on b.idmerk equal to
        /// idGroupPrinter as a quoted literal, so each printer group gets only its own items. It
        /// also selects pj.statuskategoriorder in place of pj.servicerp. Only NotaPenjualan and
        /// NotaOrderPenjualan have branches, and other kinds except None return the empty string.
        /// </summary>
        public static string StrSQLMenu(string NoBukti, int? NoUrutPesananBaru, int idGroupPrinter, PrintDirectEnums.EnumPrintNota enumPrint)
        {
            // An order-round filter is added only when NoUrutPesananBaru is non-zero, so 3 becomes
            // " and dp.statustambahmenu='3'". A null value does not equal 0, so it yields " and
            // dp.statustambahmenu=''".
            string appendWhereStatusTambahMenu = (NoUrutPesananBaru == 0) ? string.Empty : $" and dp.statustambahmenu='{NoUrutPesananBaru}'";
            string returnSQL = string.Empty;
            switch (enumPrint)
            {
                // This branch builds appendWhereStatusTambahMenu but does not put it in the query,
                // so it returns every sales line of the group regardless of NoUrutPesananBaru.
                // Grouping and ordering by dp.id keep one row per line in entry order.
                case PrintDirectEnums.EnumPrintNota.NotaPenjualan:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah)
                    as Jumlah, pj.uangmukaorder, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal)
                    as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp,
                     pj.biayalain,pj.kredit, pj.tunai, (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar, pj.statuspenjualan, jp.nama as namajenispelanggan,
                     pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pl.kode,
                     dp.catatan, pj.atasnama, pj.ketmeja, pj.statuskategoriorder from detailpenjualan dp inner join barang b on(b.kode = dp.kodebarang)
                     inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join penjualan pj on(pj.nomor = dp.nomorpenjualan)
                     left outer join pelanggan pl on(pl.kode= pj.kodepelanggan) left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan)
                     where pj.nomor= '" + EscapeSql(NoBukti) + "' and b.idmerk='" + idGroupPrinter.ToString() + $@"' group by dp.id, pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama,
                     sb.nama, dp.hargajual, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, pj.kartukredit, pj.kartudebit,
                     pj.statuspenjualan, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.uangmukaorder,pl.kode, dp.catatan, pj.atasnama,
                     pj.ketmeja, pj.statuskategoriorder order by dp.id ";
                    break;
                // Interpolated query where the escaped number, the printer group id and the
                // optional round filter are placed straight into the where clause. With
                // idGroupPrinter 2 and NoUrutPesananBaru 0, the filter ends in "b.idmerk = '2'"
                // with nothing after it.
                case PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan:
                    returnSQL = $@"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, 
                    dp.kodebarang, b.nama as namabarang, sum(dp.jumlah) as Jumlah, 
                    sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, 
                    sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal) as diskontotal, 
                    Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, 
                    pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, 
                    (pj.tunai) as Bayar, pj.statusambil as statuspenjualan, 
                    jp.nama as namajenispelanggan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, 
                    pj.jamtargetselesai as tgltargetselesai, dp.catatan, pj.atasnama, pj.ketmeja, pj.statuskategoriorder 
                    from detailorderpenjualan dp 
                    inner join barang b on(b.kode = dp.kodebarang) 
                    inner join satuanbarang sb on(sb.id = dp.idsatuan) 
                    inner join orderpenjualan pj on(pj.nomor = dp.nomororderpenjualan) 
                    left outer join pelanggan pl on(pl.kode= pj.kodepelanggan) 
                    left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan) 
                    where pj.nomor= '{EscapeSql(NoBukti)}' and b.idmerk = '{idGroupPrinter}' {appendWhereStatusTambahMenu} 
                    group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama, sb.nama, dp.hargajual, 
                    pj.subtotal, kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, 
                    pj.statusambil, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.jamtargetselesai, 
                    dp.catatan, pj.atasnama, pj.ketmeja, pj.statuskategoriorder";
                     break;
                case PrintDirectEnums.EnumPrintNota.None:
                    throw new Exception("Not Selected SQL");
            }
            return returnSQL;
        }

        /// <summary>
        /// Same two queries as StrSQLMenu without the b.idmerk filter, so one ticket covers items
        /// from every printer group. Other kinds except None return the empty string.
        /// </summary>
        public static string StrSQLMenuAll(string NoBukti, int? NoUrutPesananBaru, PrintDirectEnums.EnumPrintNota enumPrint)
        {
            string returnSQL = "";
            // Same rule as in StrSQLMenu: 0 gives no extra condition, any other value, including
            // null, adds a dp.statustambahmenu comparison.
            string appendWhereStatusTambahMenu = (NoUrutPesananBaru == 0) ? string.Empty : $" and dp.statustambahmenu='{NoUrutPesananBaru}'";
            switch (enumPrint)
            {
                // Sales branch identical to the one in StrSQLMenu apart from the printer filter,
                // so the round filter is not applied here either.
                case PrintDirectEnums.EnumPrintNota.NotaPenjualan:
                    returnSQL = @"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, dp.kodebarang, b.nama as namabarang, sum(dp.jumlah)
                    as Jumlah, pj.uangmukaorder, sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal)
                    as diskontotal, Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp,
                     pj.biayalain,pj.kredit, pj.tunai, (pj.tunai + pj.kartukredit + pj.kartudebit) as Bayar, pj.statuspenjualan, jp.nama as namajenispelanggan,
                     pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pl.kode,
                     dp.catatan, pj.atasnama, pj.ketmeja, pj.statuskategoriorder from detailpenjualan dp inner join barang b on(b.kode = dp.kodebarang)
                     inner join satuanbarang sb on(sb.id = dp.idsatuan) inner join penjualan pj on(pj.nomor = dp.nomorpenjualan)
                     left outer join pelanggan pl on(pl.kode= pj.kodepelanggan) left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan)
                     where pj.nomor= '" + EscapeSql(NoBukti) + @"' group by dp.id, pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama,
                     sb.nama, dp.hargajual, pj.subtotal, pj.kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, pj.kartukredit, pj.kartudebit,
                     pj.statuspenjualan, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.uangmukaorder,pl.kode, dp.catatan, pj.atasnama,
                     pj.ketmeja, pj.statuskategoriorder order by dp.id ";
                    break;
                // The where clause joins the escaped number and the round filter by concatenation,
                // then the group by follows. This query text ends with a semicolon, unlike the
                // other queries in this class.
                case PrintDirectEnums.EnumPrintNota.NotaOrderPenjualan:
                    returnSQL = $@"select pj.nomor, pl.kode, pl.nama as namapelanggan, pl.alamat as alamatpelanggan, pl.telp, 
                    dp.kodebarang, b.nama as namabarang, sum(dp.jumlah) as Jumlah, 
                    sb.nama as satuan, dp.hargajual, sum(dp.diskonpersen) as diskonpersen, 
                    sum(dp.diskonitem) as diskonitem, sum(dp.diskontotal) as diskontotal, 
                    Sum(dp.jumlahharga) as jumlahharga, pj.subtotal, 0 as kembali, 
                    pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, 
                    (pj.tunai) as Bayar, pj.statusambil as statuspenjualan, 
                    jp.nama as namajenispelanggan, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, 
                    pj.jamtargetselesai as tgltargetselesai, dp.catatan, pj.atasnama, pj.ketmeja, pj.statuskategoriorder 
                    from detailorderpenjualan dp 
                    inner join barang b on(b.kode = dp.kodebarang) 
                    inner join satuanbarang sb on(sb.id = dp.idsatuan) 
                    inner join orderpenjualan pj on(pj.nomor = dp.nomororderpenjualan) 
                    left outer join pelanggan pl on(pl.kode= pj.kodepelanggan) 
                    left outer join jenispelanggan jp on(jp.id= pl.idjenispelanggan) 
                    where pj.nomor= '" + EscapeSql(NoBukti) + @"' " + appendWhereStatusTambahMenu + $@" 
                    group by pj.nomor, pl.kode, pl.nama, pl.alamat, pl.telp, dp.kodebarang, b.nama, sb.nama, dp.hargajual, 
                    pj.subtotal, kembali, pj.potonganrp, pj.ppnrp, pj.biayalain,pj.kredit, pj.tunai, 
                    pj.statusambil, jp.nama, pj.Keterangan, pj.jatuhtempo, pj.tanggal, b.barcode, pj.jamtargetselesai, 
                    dp.catatan, pj.atasnama, pj.ketmeja, pj.statuskategoriorder;";
                    break;
                case PrintDirectEnums.EnumPrintNota.None:
                    throw new Exception("Not Selected SQL");
            }
            return returnSQL;
        }

        /// <summary>
        /// Builds cash-session queries from a date range and a user. RekapPenjualan uses Date1 and
        /// Date2 and ignores User, while TutupTransaksiKas uses Date1 and User and ignores Date2.
        /// Other kinds except None return the empty string.
        /// </summary>
        public static string StrSQLRekap(DateTime Date1, DateTime Date2, string User, PrintDirectEnums.EnumPrintNota enumPrint)
        {
            string returnSQL = string.Empty;
            switch (enumPrint)
            {
                // The inner UNION ALL gives one row of summed active sales with STATUSPENJUALAN
                // other than 2, plus one row per return STATUSRETUR value. A return row subtracts
                // its total from TUNAI only when STATUSRETUR is 2, and it has 0 for the card and
                // credit columns. The outer TOTAL is the sum of the four payment columns, not the
                // inner TOTAL. For example, cash 500, credit 200, debit 100 and a status-2 return
                // of 50 give TUNAI 450 and TOTAL 750.
                case PrintDirectEnums.EnumPrintNota.RekapPenjualan:
                    returnSQL = @"SELECT SUM(TUNAI) AS TUNAI, SUM(KREDIT) AS KREDIT, SUM(KARTUDEBIT) AS KARTUDEBIT, SUM(KARTUKREDIT) AS KARTUKREDIT,
                    SUM(TUNAI + KREDIT + KARTUDEBIT + KARTUKREDIT) AS TOTAL FROM (SELECT SUM(PENJUALAN.TUNAI) AS TUNAI, SUM(PENJUALAN.KREDIT) AS KREDIT, SUM(PENJUALAN.KARTUDEBIT) AS KARTUDEBIT,
                    SUM(PENJUALAN.KARTUKREDIT) AS KARTUKREDIT, SUM(PENJUALAN.TOTALHARGA) AS TOTAL FROM PENJUALAN WHERE PENJUALAN.STATUSAKTIF = 1
                    AND PENJUALAN.STATUSPENJUALAN <> 2 AND PENJUALAN.TANGGAL BETWEEN '" + Date1.ToString(@"yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString(@"yyyy/MM/dd 23:59:59") + @"'
                    UNION ALL SELECT CASE WHEN RETURPENJUALAN.STATUSRETUR = 2 THEN SUM(RETURPENJUALAN.TOTALHARGA) * -1 ELSE 0 END AS TUNAI, 0 AS KREDIT, 0 AS KARTUDEBIT,
                    0 AS KARTUKREDIT, SUM(RETURPENJUALAN.TOTALHARGA) * -1 AS TOTAL FROM RETURPENJUALAN WHERE RETURPENJUALAN.STATUSAKTIF = 1 AND RETURPENJUALAN.TANGGAL BETWEEN '" + Date1.ToString(@"yyyy/MM/dd 00:00:00") + "' and '" + Date2.ToString(@"yyyy/MM/dd 23:59:59") + @"'
                    GROUP BY RETURPENJUALAN.STATUSRETUR) ";
                    break;
                // Cash closing slip matched on tt.tanggal equal to Date1 to the second and on the
                // escaped user code. selisihkas is counted minus recorded cash, so 1000 counted
                // against 950 recorded gives 50, and sisasaldo is tt.jumlahsebenarnya minus the
                // amount deposited. The two kas joins name the source and target accounts of the
                // linked mutasikas.
                case PrintDirectEnums.EnumPrintNota.TutupTransaksiKas:
                    returnSQL = @"select  pk.jumlahtercatat,pk.jumlahsebenarnya,(pk.jumlahsebenarnya-pk.jumlahtercatat) as selisihkas, tt.jumlahsetor, (tt.jumlahsebenarnya-tt.jumlahsetor) as sisasaldo,k1.nama as NamaKas1,k2.nama NamaKas2
                    from tutuptransaksi tt inner join mutasikas mk on (mk.nomor=tt.nomormutasikas) inner join perhitungankas pk on (pk.nomor=tt.nomorperhitungankas) inner join kas k1 on (k1.kode=mk.kodekas1) inner join kas k2 on(k2.kode=mk.kodekas2)
                                        where tt.tanggal='" + Date1.ToString("yyyy/MM/dd HH:mm:ss") + "' and tt.kodeuser='" + EscapeSql(User) + "'";
                    break;
                case PrintDirectEnums.EnumPrintNota.None:
                    throw new Exception("Not Selected SQL");
            }
            return returnSQL;
        }
        /// <summary>
        /// Per-customer sales totals for one salesperson. Only RekapPenjualan yields a query, and
        /// every other kind, None included, returns the empty string without throwing.
        /// </summary>
        public static string StrSQLRekapSales(DateTime Date1, DateTime Date2, string KodeSales, PrintDirectEnums.EnumPrintNota enumPrint)
        {
            string returnSQL = string.Empty;
            switch (enumPrint)
            {
                // Sums total, cash, credit and order down payment for each customer of the sales
                // code between the start of Date1 and 23:59:59 of Date2. The inner join drops
                // sales without a matching PELANGGAN. In these date formats, '/' and ':' are
                // replaced by the current culture's separators.
                case PrintDirectEnums.EnumPrintNota.RekapPenjualan:
                                    returnSQL = $@"SELECT PL.KODE, PL.NAMA AS NAMAPELANGGAN, PL.ALAMAT,
                    SUM(P.TOTALHARGA) AS TOTALHARGA, SUM(P.TUNAI) AS TUNAI,
                    SUM(P.KREDIT) AS KREDIT, SUM(P.UANGMUKAORDER) AS UANGMUKAORDER FROM PENJUALAN P
                    INNER JOIN PELANGGAN PL ON (PL.KODE=P.KODEPELANGGAN)
                    WHERE P.KODESALES='{EscapeSql(KodeSales)}' AND P.TANGGAL BETWEEN '{Date1.ToString(@"yyyy/MM/dd 00:00:00")}' AND '{Date2.ToString(@"yyyy/MM/dd 23:59:59")}'
                    GROUP BY PL.KODE, PL.NAMA, PL.ALAMAT";
                    break;
                case PrintDirectEnums.EnumPrintNota.TutupTransaksiKas:
                    break;
                case PrintDirectEnums.EnumPrintNota.None:
                    break;
                default:
                    break;
            }
            return returnSQL;
        }

        /// <summary>
        /// Customer deposit receipt; the two kinds build the same query and differ only in the
        /// KODETRANSAKSI literal they match. Any other kind returns the empty string without
        /// throwing.
        /// </summary>
        public static string StrSQLDeposit(string Nomor, PrintDirectEnums.EnumPrintNota enumPrint)
        {
            string returnSQL = string.Empty;
            switch (enumPrint)
            {
                // The correlated subquery gives the customer's balance over all their deposit rows
                // with no date limit, as the sum of JUMLAH * POSISI, with COALESCE turning an
                // empty set into 0. A deposit of 100 at POSISI 1 and a withdrawal of 30 at POSISI
                // -1 give 70.
                case PrintDirectEnums.EnumPrintNota.NotaDepositPelangganSetor:
                    returnSQL = $@"SELECT D.TANGGAL, D.NOBUKTI, PL.NAMA AS NAMAPELANGGAN, PL.alamat,
                    D.KETERANGAN, D.jumlah,
                    (SELECT COALESCE(SUM(JUMLAH * POSISI),0) AS SALDOAKHIR FROM DEPOSIT
                    WHERE KODEPELANGGAN=D.KODEPELANGGAN) FROM DEPOSIT D
                    INNER JOIN PELANGGAN PL ON (PL.KODE=D.KODEPELANGGAN)
                    WHERE D.NOMOR='{EscapeSql(Nomor)}' AND D.KODETRANSAKSI='D00001' ";
                    break;
                // Same columns and balance as the deposit case above; only the transaction code
                // literal differs.
                case PrintDirectEnums.EnumPrintNota.NotaDepositPelangganTarik:
                    returnSQL = $@"SELECT D.TANGGAL, D.NOBUKTI, PL.NAMA AS NAMAPELANGGAN, PL.alamat,
                    D.KETERANGAN, D.jumlah,
                    (SELECT COALESCE(SUM(JUMLAH * POSISI),0) AS SALDOAKHIR FROM DEPOSIT
                    WHERE KODEPELANGGAN=D.KODEPELANGGAN) FROM DEPOSIT D
                    INNER JOIN PELANGGAN PL ON (PL.KODE=D.KODEPELANGGAN)
                    WHERE D.NOMOR='{EscapeSql(Nomor)}' AND D.KODETRANSAKSI='D00002' ";
                    break;
            }
            return returnSQL;
        }
        /// <summary>
        /// Supplier debt payment slip, one row per detailhutang line. Each line's reftransaksi is
        /// left-joined to pembelian, and when no purchase matches, tglBeli shows the text 'Saldo
        /// Awal' in place of the purchase date.
        /// </summary>
        public static string StrSQLHutang(string Nomor)
        {
            var returnSQL = $@"select hutang.nobukti, sp.kode, sp.nama, hutang.tanggal,
            coalesce(cast(p.tanggal as date), 'Saldo Awal') as tglBeli, dh.reftransaksi, dh.jumlah  from hutang
            inner join detailhutang dh on (dh.nomorhutang=hutang.nomor)
            inner join supplier sp on (sp.kode=hutang.kodesupplier)
            left outer join pembelian p on (p.nomor=dh.reftransaksi)
            where hutang.nomor='{EscapeSql(Nomor)}'";
            return returnSQL;
        }
        /// <summary>
        /// Cash receipt query; Judul is escaped and returned as a constant judul column on every
        /// row. Only NotaKasMasuk has a branch, and other kinds except None return the empty
        /// string.
        /// </summary>
        public static string StrSQLKasMasuk(string Nobukti, PrintDirectEnums.EnumPrintNota enumPrint, string Judul)
        {
            string returnSQL = string.Empty;

            switch (enumPrint)
            {
                // One row per detailtransaksikas line, with its account name, note and amount; the
                // header fields and the subtotal as total repeat on every row. The inner join to
                // akun means a line whose kodeakun has no account is left out.
                case PrintDirectEnums.EnumPrintNota.NotaKasMasuk:
                    returnSQL = "select '" + EscapeSql(Judul) + @"' as judul, tk.tanggal, tk.nomor, tk.nobukti, tk.kodekas, k.nama as jeniskas, tk.subtotal as total, 
                    tk.keterangan, tk.kodeuser, a.nama as jenisakun, dtk.catatan, dtk.jumlah From TransaksiKas tk 
                    inner join Kas k on(k.kode = tk.kodekas) inner join detailtransaksikas dtk on(dtk.nomortransaksikas = tk.nomor) 
                    inner join akun a on(a.kode = dtk.kodeakun) where tk.nomor = '" + EscapeSql(Nobukti) + "' ";
                    break;
                case PrintDirectEnums.EnumPrintNota.None:
                    throw new Exception("Not Selected SQL");
            }
            return returnSQL;
        }

        /// <summary>
        /// Stock adjustment slip; both kinds share one query and differ only in the PS.POSISI
        /// filter, '1' for stock in and '-1' for stock out. A document printed under the kind that
        /// does not match its POSISI returns no rows. Other kinds except None return the empty
        /// string.
        /// </summary>
        public static string StrSQLStokMasuk(string Nobukti, PrintDirectEnums.EnumPrintNota enumPrint)
        {
            string returnSQL = string.Empty;
            switch (enumPrint)
            {
                case PrintDirectEnums.EnumPrintNota.NotaStokMasuk:

                    // HARGABELI1 is returned as HPP and HARGABELI2 as HPPTERAKHIR. The inner joins
                    // to GUDANG, AKUN, BARANG and SATUANBARANG mean a line with any of those
                    // missing is left out.
                    returnSQL = $@"SELECT PS.NOBUKTI, PS.TANGGAL, G.NAMA AS NAMAGUDANG, A.NAMA AS NAMAPENYESUAIAN, PS.KETERANGAN,
                    B.NAMA AS NAMABARANG, DPS.JUMLAH, SB.NAMA AS NAMASATUAN, DPS.HARGABELI1 AS HPP,
                    DPS.HARGABELI2 AS HPPTERAKHIR FROM DETAILPENYESUAIANSTOK DPS
                    INNER JOIN PENYESUAIANSTOK PS ON (PS.NOMOR=DPS.NOMORPENYESUAIANSTOK)
                    INNER JOIN GUDANG G ON (G.KODE=PS.KODEGUDANG)
                    INNER JOIN AKUN A ON (A.KODE=PS.AKUNPENYESUAIAN)
                    INNER JOIN BARANG B ON (B.KODE=DPS.KODEBARANG)
                    INNER JOIN SATUANBARANG SB ON (SB.ID=DPS.IDSATUAN)
                    WHERE PS.NOMOR='{EscapeSql(Nobukti)}' AND PS.POSISI='1' ";
                    break;
                case PrintDirectEnums.EnumPrintNota.NotaStokKeluar:
                    // Same query as the stock-in case, but restricted to PS.POSISI '-1'.
                    returnSQL = $@"SELECT PS.NOBUKTI, PS.TANGGAL, G.NAMA AS NAMAGUDANG, A.NAMA AS NAMAPENYESUAIAN, PS.KETERANGAN,
                    B.NAMA AS NAMABARANG, DPS.JUMLAH, SB.NAMA AS NAMASATUAN, DPS.HARGABELI1 AS HPP,
                    DPS.HARGABELI2 AS HPPTERAKHIR FROM DETAILPENYESUAIANSTOK DPS
                    INNER JOIN PENYESUAIANSTOK PS ON (PS.NOMOR=DPS.NOMORPENYESUAIANSTOK)
                    INNER JOIN GUDANG G ON (G.KODE=PS.KODEGUDANG)
                    INNER JOIN AKUN A ON (A.KODE=PS.AKUNPENYESUAIAN)
                    INNER JOIN BARANG B ON (B.KODE=DPS.KODEBARANG)
                    INNER JOIN SATUANBARANG SB ON (SB.ID=DPS.IDSATUAN)
                    WHERE PS.NOMOR='{EscapeSql(Nobukti)}' AND PS.POSISI='-1' ";
                    break;
                case PrintDirectEnums.EnumPrintNota.None:
                    throw new Exception("Not Selected SQL");
            }
            return returnSQL;
        }

    }
}

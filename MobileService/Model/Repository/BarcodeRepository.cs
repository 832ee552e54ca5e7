/*
 * Reads item units, barcodes and selling prices from a Firebird database, with each query opening
 * its command on the connection returned by DBConnection.GetInstance().GetConnection().
 * GetHargaSatuan first calls GetStatusHargaJual to learn the item's pricing mode, then runs the
 * price query matching that mode for the given code and barcode. GetHargaSatuan and GetSatuan
 * catch exceptions and report them in a Pesan with Status "error" and the message in Keterangan,
 * while GetSatuanAndBarcodes and GetStatusHargaJual let exceptions reach the caller.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using MobileService.Model.Entity;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MobileService.Model.Repository
{
    public class BarcodeRepository : IBarcodeRepository
    {
        IDbContextFbird _context;
        public BarcodeRepository(IDbContextFbird context)
        {
            _context = context;
        }
        /// <summary>
        /// Fetches the connection from the DBConnection singleton again on every access;
        /// GetHargaSatuan uses it for its price query.
        /// </summary>
        static FbConnection Conn => DBConnection.GetInstance().GetConnection();

        public DataTable GetSatuanAndBarcodes(string kodeBarang)
        {
            DataTable dt = new DataTable();
            FbConnection conn = DBConnection.GetInstance().GetConnection();

            // Each row pairs a display label with the raw barcode; for example unit name "PCS" and
            // barcode "123" give the label "PCS-123". An item with no barcodes yields an empty
            // table.
            string query = @"
                select sb.nama || '-' || db.barcode as satuan, db.barcode from detailbarcode as db
                inner join satuanbarang as sb on sb.id=db.idsatuan
                where db.kodebarang =@kodeBarang;";

            using (FbCommand cmd = new FbCommand(query, conn))
            {
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Clear();
                cmd.Parameters.Add("kodeBarang", kodeBarang);
                using (FbDataAdapter da = new FbDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// On success, Keterangan holds the price formatted as text. It is "0" when no row matches,
        /// because hargajual starts at zero and is only overwritten by a read row.
        /// </summary>
        public Pesan GetHargaSatuan(string kodeBarang, string barcode)
        {
            Pesan pesan = new Pesan();
            try
            {
                int _hargajual = GetStatusHargaJual(kodeBarang);
                double hargajual = 0;


                string query = "";
                // The status read from barang selects the price source. Mode 1 reads the per-unit
                // price table. Mode 3 reads the customer-type price for the default customer type.
                // Mode 5 reads the quantity-tier price. Mode 4, and any other value including 0
                // for an unknown item, reads hargajual1 from barang.
                switch (_hargajual)
                {
                    case 1:
                        //hargajualsatuan
                        query = @"
                        SELECT DHS.hargajual
                        FROM (
                            SELECT db.kodebarang, db.idsatuan, db.barcode
                            FROM detailbarcode db
                            WHERE db.kodebarang = @kodeBarang AND db.barcode = @barcode
                        ) AS dbar
                        INNER JOIN barang b ON b.kode = dbar.kodebarang
                        inner JOIN detailhargasatuan dhs
                        ON dhs.kodebarang = b.kode
                        AND b.statushargajual = 1
                        and dhs.idsatuan = dbar.idsatuan;";
                        break;

                    // When several price rows exist for the default customer type, the one with
                    // the lowest detail id is taken.
                    case 3:
                        //hargajualpelanggan
                        query = @"
                        SELECT first 1 dhjs.hargajual
                        FROM (
                            SELECT db.kodebarang, db.idsatuan, db.barcode
                            FROM detailbarcode db
                            WHERE db.kodebarang = @kodeBarang AND db.barcode = @barcode
                        ) AS dbar
                        INNER JOIN barang b ON b.kode = dbar.kodebarang
                        inner join detailhargapelangganmultisatuan dhjs
                            on dhjs.kodebarang = dbar.kodebarang
                            and dhjs.idsatuan = dbar.idsatuan
                        inner join jenispelanggan jp on jp.id = dhjs.idjenispelanggan
                        where
                            b.statushargajual = 3
                            and jp.statusdefault = 1
                        order by dhjs.id;";
                        break;

                    case 4:
                        //hargajual1
                        query = @"
                        select b.hargajual1 as hargajual
                        from barang b 
                        where b.kode=@kodeBarang and b.barcode=@barcode";
                        break;

                    // Only the tier whose starting quantity nilaiawal is 0 qualifies; if several
                    // qualify, the lowest id is taken.
                    case 5:
                        //hargajualjumlahsatuan
                        query = @"
                        SELECT first 1 dhjs.hargajual
                        FROM (
                            SELECT db.kodebarang, db.idsatuan, db.barcode
                            FROM detailbarcode db
                            WHERE db.kodebarang = @kodeBarang AND db.barcode = @barcode
                        ) AS dbar
                        INNER JOIN barang b ON b.kode = dbar.kodebarang
                        inner join detailhgjumlahjualsatuan dhjs
                            on dhjs.kodebarang = dbar.kodebarang
                            and dhjs.idsatuan = dbar.idsatuan
                            and b.statushargajual = 5
                            and dhjs.nilaiawal=0
                        order by id;";
                        break;

                    default:
                        // This query matches the barcode against barang itself, so a barcode
                        // recorded only in detailbarcode returns no row and the price stays 0.
                        query = @"
                        select b.hargajual1 as hargajual
                        from barang b 
                        where b.kode=@kodeBarang and b.barcode=@barcode";
                        break;
                }

                using (FbCommand cmd = new FbCommand(query, Conn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Clear();
                    // A null code or barcode is sent as an empty string, so the query still runs
                    // and simply matches nothing.
                    cmd.Parameters.Add("@kodeBarang", kodeBarang ?? "");
                    cmd.Parameters.Add("@barcode", barcode ?? "");
                    // If more than one row comes back, each read overwrites hargajual, so the last
                    // row read wins.
                    using (FbDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        hargajual = r.GetDouble(0);
                    }
                }
                pesan.Status = "Berhasil";
                // The number is formatted with the current culture, so the decimal separator
                // depends on the host's culture settings.
                pesan.Keterangan = hargajual.ToString();

            }
            catch (Exception x)
            {
                pesan.Status = "error";
                pesan.Keterangan = x.Message;
            }

            return pesan;
        }

        public Pesan GetSatuan(string barcode)
        {
            Pesan pesan = new Pesan();

            try
            {
                // "0" is the reply when the barcode is not linked to any unit.
                string satuan = "0";

                string query = @"  select sb.nama as satuan
                from detailbarcode db
                inner join satuanbarang sb on db.idsatuan=sb.id
                where db.barcode=@barcode";

                using (FbCommand cmd = new FbCommand(query, DBConnection.GetInstance().GetConnection()))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@barcode", barcode);
                    FbDataReader r = cmd.ExecuteReader();
                    // If the barcode is linked to several units, the last row read decides the
                    // result.
                    while (r.Read())
                    {
                        satuan = r.GetString(0);
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = satuan;

            }
            catch (Exception x)
            {
                pesan.Status = "error";
                pesan.Keterangan = x.Message;
            }

            return pesan;
        }

        /// <summary>
        /// Returns 0 when no item has this code, which GetHargaSatuan treats like mode 4.
        /// </summary>
        public int GetStatusHargaJual(string kodeBarang)
        {
            int statushargajual = 0;

            string query = @"
                select b.statushargajual
                from barang b
                where b.kode = @kodeBarang";

            using (FbCommand cmd = new FbCommand(query, DBConnection.GetInstance().GetConnection()))
            {
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@kodeBarang", kodeBarang ?? "");
                using (FbDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    // The column is read as a 16-bit integer and widened to int.
                    statushargajual = r.GetInt16(0);
                }
            }

            return statushargajual;
        }
    }
}

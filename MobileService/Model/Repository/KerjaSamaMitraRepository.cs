/*
 * Checks whether a customer code appears in the KERJASAMAMITRA table and reports the answer as
 * text in a Pesan object. On success Status is "Berhasil" and Keterangan is "true" or "false". On
 * any exception Status is "error" and Keterangan holds the exception message.
 */
using FirebirdSql.Data.FirebirdClient;
using MobileService.Model.Context;
using System;
using System.Data;

namespace MobileService.Model.Repository
{
    public class KerjaSamaMitraRepository : IKerjaSamaMitraRepository
    {

        IDbContextFbird _context;
        public KerjaSamaMitraRepository(IDbContextFbird context)
        {
            _context = context;
        }

        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        public Model.Entity.Pesan GetPelangganKerjasama(String KodePelanggan)
        {
            Model.Entity.Pesan pesan = new Model.Entity.Pesan();
            try
            {
                string keterangan = "false";
                using (FbCommand cmd = new FbCommand())
                {
                    cmd.CommandText = "SELECT KODEPELANGGAN FROM KERJASAMAMITRA WHERE KODEPELANGGAN = @KodePelanggan ";
                    // The code is trimmed so that padded input still matches. A null KodePelanggan
                    // throws here, and the catch below turns that into an "error" result.
                    cmd.Parameters.AddWithValue("@KodePelanggan", KodePelanggan.Trim());
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = DBConnection.GetInstance().GetConnection();
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read. Any match gives "true", and no
                        // match leaves "false".
                        if (dr.Read())
                        {
                            keterangan = (dr["KODEPELANGGAN"] is DBNull) ? "false" : "true";
                        }
                    }
                }
                pesan.Status = "Berhasil";
                pesan.Keterangan = keterangan;
            }
            catch (Exception ex)
            {
                pesan.Status = "error";
                pesan.Keterangan = ex.Message;
            }
            return pesan;

        }

    }
}

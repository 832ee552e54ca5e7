/*
 * Reads and writes producer records in the produsen table over the Firebird connection returned by
 * DBConnection. SimpanProdusen sends the whole input object to the simpanProdusen stored
 * procedure, along with a command code built from the perintah text. The search and load methods
 * turn rows into ClientJB or ProdusenInput objects and replace nulls with defaults. The yes/no and
 * code lookups wrap their answer in a Pesan, with Status "Berhasil" or "error". The list-returning
 * methods have no try/catch, so database errors reach the caller.
 */
using MobileService.Model.Context;
using MobileService.Model.Entity;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace MobileService.Model.Repository
{
    public class ProdusenRepository : IProdusenRepository
    {
        IDbContextFbird _context;
        public ProdusenRepository(IDbContextFbird context)
        {
            _context = context;
        }

        private static FbConnection Conn
        {
            get { return DBConnection.GetInstance().GetConnection(); }
        }

        /// <summary>
        /// Returns "Berhasil" on success and otherwise the exception message itself, so callers
        /// must compare the result to "Berhasil" rather than catch exceptions.
        /// </summary>
        public String SimpanProdusen(ProdusenInput obj, String perintah)
        {
            String status;
            try
            {
               
                using (FbCommand command = DBConnection.GetInstance().GetConnection().CreateCommand())
                {
                    byte[] array = null;
                    command.CommandText = "simpanProdusen";
                    command.CommandType = CommandType.StoredProcedure;
                    // The second AddWithValue argument only seeds the parameter. The value sent is
                    // whatever is then assigned to .Value.
                    command.Parameters.AddWithValue("kode", FbDbType.Char).Value = obj.Kode;
                    command.Parameters.AddWithValue("KodeCabang", FbDbType.Char).Value = obj.KodeCabang;
                    command.Parameters.AddWithValue("KodeUser", FbDbType.VarChar).Value = obj.KodeUser;                    
                    // Only kota, nama, alamat and kodepos swap null for an empty string. The other
                    // text fields are passed as they are.
                    command.Parameters.AddWithValue("kota", FbDbType.Integer).Value = (obj.Kota_ ?? "");
                    command.Parameters.AddWithValue("nama", FbDbType.VarChar).Value = (obj.Nama ?? "");
                    command.Parameters.AddWithValue("alamat", FbDbType.VarChar).Value = (obj.Alamat ?? "");
                    command.Parameters.AddWithValue("kodepos", FbDbType.VarChar).Value = (obj.KodePos ?? "");
                    command.Parameters.AddWithValue("telp", FbDbType.VarChar).Value = obj.Telp;
                    command.Parameters.AddWithValue("norek", FbDbType.VarChar).Value = obj.NoRek;
                    command.Parameters.AddWithValue("bank", FbDbType.VarChar).Value = obj.Bank;
                    command.Parameters.AddWithValue("npwp", FbDbType.VarChar).Value = obj.NPWP;
                    command.Parameters.AddWithValue("pkp", FbDbType.VarChar).Value = obj.PKP;
                    // The date goes to the procedure as text. In a .NET custom format the "/" is
                    // replaced by the current culture's date separator, so the exact text depends
                    // on the server's culture.
                    command.Parameters.AddWithValue("tglpkp", FbDbType.Date).Value = obj.TglPKP.ToString("yyyy/MM/dd");
                   
                    // MemoryStream.ToArray copies the whole buffer whatever the stream position
                    // is. With no photo, the array stays null and the parameter is null.
                    if (obj.Foto !=null) { array = obj.Foto.ToArray(); }                    
                    command.Parameters.AddWithValue("foto", FbDbType.Binary).Value = array;
                    command.Parameters.AddWithValue("keterangan", FbDbType.VarChar).Value = obj.Keterangan;
                    command.Parameters.AddWithValue("status", FbDbType.SmallInt).Value = obj.Status;
                    command.Parameters.AddWithValue("statusubah", FbDbType.SmallInt).Value = obj.StatusUbah;
                    // The perintah text is mapped by StatusHelper.statusCommand to the
                    // small-integer code that the procedure receives.
                    command.Parameters.AddWithValue("perintah", FbDbType.SmallInt).Value = Helper.StatusHelper.statusCommand(perintah);
                    command.ExecuteNonQuery();
                }
                status = "Berhasil";
            }
            catch (Exception ex)
            {

                status = ex.Message;
            } return status;
           
        }

        /// <summary>
        /// Searches active producers (statusaktif=1). CariNama matches either the code or the
        /// upper-cased name, and CariAlamat matches the upper-cased address. Both terms are
        /// upper-cased and wrapped in %, so "abc" becomes "%ABC%" and an empty string matches every
        /// row. The code column is compared without upper, so it only matches codes stored in upper
        /// case. A null argument throws.
        /// </summary>
        public IList<ClientJB> GetCariProdusen(String CariNama, String CariAlamat)
        {
            List<ClientJB> data = new List<ClientJB>();


            using (FbCommand command = new FbCommand())
            {
                // The two jenis columns are constant literals, so the rows have the same shape as
                // ClientJB customer results.
                command.CommandText =
                @"select sp.Kode, sp.Nama, sp.Alamat, sp.Telp, '' as NamaJenisProdusen,
                '0' as IDJenisProdusen 
                from produsen sp
                where sp.statusaktif=1 and (sp.Kode like @CariNama or upper(sp.nama) like @CariNama) and upper(sp.alamat) like @CariAlamat
                order by sp.Nama ";
                command.Parameters.AddWithValue("@CariNama", "%" + CariNama.ToUpper() + "%");
                command.Parameters.AddWithValue("@CariAlamat", "%" + CariAlamat.ToUpper() + "%");
                command.Connection = DBConnection.GetInstance().GetConnection();
                command.CommandType = CommandType.Text;
                using (FbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        ClientJB obj = new ClientJB();
                        obj.Kode = dataReader["Kode"] is DBNull ? String.Empty : dataReader["Kode"].ToString();
                        // ID and Kode both come from the Kode column.
                        obj.ID = dataReader["Kode"] is DBNull ? String.Empty : dataReader["Kode"].ToString();
                        obj.Nama = dataReader["Nama"] is DBNull ? String.Empty : dataReader["Nama"].ToString();
                        obj.Alamat = dataReader["Alamat"] is DBNull ? String.Empty : dataReader["Alamat"].ToString();
                        obj.Telp = dataReader["Telp"] is DBNull ? String.Empty : dataReader["Telp"].ToString();
                        // The query returns '' for this column, never NULL, so JenisPelanggan is
                        // set to an empty string.
                        obj.JenisPelanggan = dataReader["namaJenisProdusen"] is DBNull ? "UMUM" : dataReader["namaJenisProdusen"].ToString();
                        obj.IDJenisPelanggan = dataReader["IDJenisProdusen"] is DBNull ? string.Empty : dataReader["IDJenisProdusen"].ToString();
                        data.Add(obj);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Loads one producer by code for editing. Only the first row is read, so the list holds at
        /// most one item and is empty when nothing matches. A null cari is searched as "".
        /// </summary>
        public IList<ProdusenInput> LoadDataUbah(String cari)
        {
            List<ProdusenInput> data = new List<ProdusenInput>();
            using (FbCommand command = new FbCommand())
            {
                command.CommandType = CommandType.Text;
                command.Connection = DBConnection.GetInstance().GetConnection();
                command.CommandText = "select * from produsen where kode=@cari order by nama ";
                command.Parameters.AddWithValue("@cari", cari ?? "");
                using (FbDataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.Read())
                    {
                        ProdusenInput obj = new ProdusenInput();
                        obj.Kode = dataReader["Kode"] is DBNull ? String.Empty : dataReader["Kode"].ToString();
                        // The Kota_ column fills NamaKota, not Kota_.
                        obj.NamaKota = dataReader["Kota_"] is DBNull ? String.Empty : dataReader["Kota_"].ToString();
                        obj.Nama = dataReader["Nama"] is DBNull ? String.Empty : dataReader["Nama"].ToString();
                        obj.Alamat = dataReader["Alamat"] is DBNull ? String.Empty : dataReader["Alamat"].ToString();
                        obj.KodePos = dataReader["KodePos"] is DBNull ? String.Empty : dataReader["KodePos"].ToString();
                        obj.Telp = dataReader["Telp"] is DBNull ? String.Empty : dataReader["Telp"].ToString();
                        obj.NoRek = dataReader["NoRek"] is DBNull ? String.Empty : dataReader["NoRek"].ToString();
                        obj.Bank = dataReader["Bank"] is DBNull ? String.Empty : dataReader["Bank"].ToString();
                        obj.NPWP = dataReader["NPWP"] is DBNull ? String.Empty : dataReader["NPWP"].ToString();
                        obj.PKP = dataReader["PKP"] is DBNull ? String.Empty : dataReader["PKP"].ToString();
                        // A null TglPKP becomes the current time. Otherwise the value is converted
                        // to text and parsed back using the current culture.
                        obj.TglPKP = dataReader["TglPKP"] is DBNull ? DateTime.Now : DateTime.Parse(dataReader["TglPKP"].ToString());

                        // The blob bytes are wrapped in a MemoryStream that starts at position 0,
                        // ready for SimpanProdusen's ToArray. A null blob leaves Foto unset.
                        if (!dataReader["foto"].Equals(DBNull.Value))
                        {
                            byte[] array = (byte[])dataReader["foto"];                            
                            MemoryStream Foto = new MemoryStream(array);
                            obj.Foto = Foto;
                        }
                        obj.Keterangan = dataReader["Keterangan"] is DBNull ? String.Empty : dataReader["Keterangan"].ToString();
                        // A null statusaktif is treated as 1, meaning active.
                        obj.Status = dataReader["statusaktif"] is DBNull ? 1 : int.Parse(dataReader["statusaktif"].ToString());
                        data.Add(obj);
                    }
                }
            }
            return data;
        }
               
        /// <summary>
        /// Reports whether any barang row refers to this producer code, comparing both sides in
        /// upper case. Matched rows cannot have a null kodeprodusen, so any match gives "true" and
        /// none leaves "false".
        /// </summary>
        public Pesan GetTransaksiProdusen(String Kode)
        {
            Pesan pesan1 = new Pesan();
            try
            {
                String keterangan = "false";
                String perintah = "select kodeprodusen from barang where Upper(kodeprodusen)=@Kode ";
                using (FbCommand command = new FbCommand(perintah, DBConnection.GetInstance().GetConnection()))
                {
                    command.Parameters.AddWithValue("@Kode", Kode.ToUpper());
                    using (FbDataReader dataReader = command.ExecuteReader())
                    {
                        // Every row is read and each one overwrites keterangan. The final value is
                        // the same as checking the first row.
                        while (dataReader.Read())
                        {
                            keterangan = (dataReader["Kodeprodusen"] is DBNull) ? "false" : "true";
                        }
                    }
                }
                pesan1.Status = "Berhasil";
                pesan1.Keterangan = keterangan;

            }
            catch (Exception ex)
            {
                pesan1.Status = "error";
                pesan1.Keterangan = ex.Message;
            }
            return pesan1;


        }

        /// <summary>
        /// Returns the names of active producers with no ORDER BY, so the order is whatever the
        /// database gives. A NULL Nama turns into an empty string, because DBNull.ToString returns
        /// String.Empty.
        /// </summary>
        public IList<string> GetNamaProdusenAll()
        {
            List<String> data = new List<String>();

            String sqlstr = "select Nama from Produsen where statusaktif=1 ";
            using (FbCommand command = new FbCommand(sqlstr, DBConnection.GetInstance().GetConnection()))
            {
                using (FbDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        data.Add(dataReader["Nama"].ToString());
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Finds a producer's code by exact name match, ignoring case. If several producers share
        /// the name, the last row read wins. No match still gives Status "Berhasil" with an empty
        /// Keterangan. A null NamaProdusen throws, and the catch reports it as "error".
        /// </summary>
        public Pesan GetKodeProdusen(String NamaProdusen)
        {
            Pesan pesan = new Pesan();
            try
            {
                String keterangan = String.Empty;
                String perintah = "select Kode from Produsen where Upper(nama)=@NamaProdusen ";
                using (FbCommand command = new FbCommand(perintah, DBConnection.GetInstance().GetConnection()))
                {
                    command.Parameters.AddWithValue("@NamaProdusen", NamaProdusen.ToUpper());
                    using (FbDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            keterangan = (dataReader["Kode"] is DBNull) ? String.Empty : dataReader["Kode"].ToString();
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

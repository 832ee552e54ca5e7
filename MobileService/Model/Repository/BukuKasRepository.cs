/*
 * Reads cash-book rows, and the lines behind one cash-book entry, through Dapper on the injected
 * context's Conn. The three list methods turn underscores in their date strings into slashes, ask
 * the shared QueryHelper for the SQL text and map the rows onto BukuKas. The five detail methods
 * run inline SQL filtered by a @nobukti parameter, joining a header table to its line table and
 * lookup tables. Every method starts from an empty list and rethrows any failure as a new
 * Exception that keeps only the message.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using MobileService.Helper;
using MobileService.Model.Context;
using MobileService.Model.Entity;

#endregion

namespace MobileService.Model.Repository
{
    public class BukuKasRepository : IBukuKasRepository
	{
		/// <summary>
		/// Set once by the constructor; every query in the class runs on its Conn, which is neither
		/// opened nor disposed here.
		/// </summary>
		private IDbContextFbird _context;
		/// <summary>
		/// Builds the SQL text for the three list methods only; the detail methods carry their own
		/// SQL.
		/// </summary>
		private QueryHelper queryHelper = new QueryHelper();

		public BukuKasRepository(IDbContextFbird context)
		{
			_context = context;
		}


		public IList<BukuKas> GetAllBukuKas(string tglAwal, string tglAkhir)
		{
			// Underscores become slashes, so a_b_c is passed on as a/b/c. A null argument throws
			// here, outside the try, so it is not rewrapped.
			tglAwal = tglAwal.Replace("_", "/");
			tglAkhir = tglAkhir.Replace("_", "/");
			// Replaced only when the query succeeds; since failures rethrow, an empty result means
			// the query returned no rows.
			List<BukuKas> lsBukuKas = new List<BukuKas>();
			try
			{
				string query = queryHelper.QueryBukuKas(tglAwal, tglAkhir);
				lsBukuKas = _context.Conn.Query<BukuKas>(query).ToList();
			}
			catch (Exception ex)
			{
				// Callers receive a plain Exception: the original type, inner exception and stack
				// trace are not carried over, only the message text.
				throw new Exception(ex.Message);
			}

			return lsBukuKas;
		}

		public IList<BukuKas> GetSaldoAwalBukuKas(string tglAkhir, string namakas)
		{
			// Only the end date is converted; namakas goes to the query builder unchanged.
			tglAkhir = tglAkhir.Replace("_", "/");
			List<BukuKas> lsBukuKas = new List<BukuKas>();
			try
			{
				string query = queryHelper.QueryBukuKasSaldoAwal(tglAkhir, namakas);
				lsBukuKas = _context.Conn.Query<BukuKas>(query).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return lsBukuKas;
		}

		public IList<BukuKas> GetByNameBukuKas(string name, string tglAwal, string tglAkhir)
		{
			tglAwal = tglAwal.Replace("_", "/");
			tglAkhir = tglAkhir.Replace("_", "/");
			List<BukuKas> lsBukuKas = new List<BukuKas>();
			try
			{
				// The name is passed unchanged, unlike the two dates.
				string query = queryHelper.QueryBukuKasByKeterangan(name, tglAwal, tglAkhir);
				lsBukuKas = _context.Conn.Query<BukuKas>(query).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return lsBukuKas;
		}

		public IList<DetailBukuKasDetailKas> GetDetailBukuKasDetailKas(string nobukti)
		{
			List<DetailBukuKasDetailKas> lsBukuKas = new List<DetailBukuKasDetailKas>();
			try
			{
				// Returns one row per detail line, with the header columns repeated on each. The
				// inner joins leave out a header that has no lines or whose account code has no
				// match in akun.
				var query = @"select  tk.nomor, tk.kodetransaksi, tk.kodeuser, tk.nobukti,
								tk.tanggal, tk.subtotal, tk.keterangan,
								dtk.catatan, a.nama from transaksikas tk
							inner join detailtransaksikas dtk on tk.nomor = dtk.nomortransaksikas
							inner join akun a on dtk.kodeakun = a.kode
							where tk.nobukti = @nobukti";
				// Dapper binds the anonymous object's nobukti property to @nobukti and maps
				// columns onto properties by name.
				lsBukuKas = _context.Conn.Query<DetailBukuKasDetailKas>(query, new { nobukti }).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return lsBukuKas;
		}

		public IList<DetailBukuKasDetailPiutang> GetDetailBukuKasDetailPiutang(string nobukti)
		{
			List<DetailBukuKasDetailPiutang> lsBukuKas = new List<DetailBukuKasDetailPiutang>();
			try
			{
				// Same shape for receivables: each detail line carries its own jumlah and posisi,
				// and the customer name comes from pelanggan.
				var query = @"select  p.nomor, p.kodetransaksi, p.nobukti, p.kodeuser,
								p.keterangan, pl.nama, p.tanggal,
								dp.jumlah, dp.posisi  from piutang p
							inner join detailpiutang dp on p.nomor = dp.nomorpiutang
							inner join pelanggan pl on p.kodepelanggan = pl.kode
							where p.nobukti = @nobukti";
				lsBukuKas = _context.Conn.Query<DetailBukuKasDetailPiutang>(query, new { nobukti }).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return lsBukuKas;
		}

		public IList<DetailBukuKasDetailHutang> GetDetailBukuKasDetailHutang(string nobukti)
		{
			List<DetailBukuKasDetailHutang> lsBukuKas = new List<DetailBukuKasDetailHutang>();
			try
			{
				// Same shape for payables, with the name taken from supplier.
				var query = @"select  h.nomor, h.kodetransaksi, h.nobukti, h.kodeuser,
								h.keterangan, s.nama, h.tanggal,
								dh.jumlah, dh.posisi from hutang h
							inner join detailhutang dh on h.nomor = dh.nomorhutang
							inner join supplier s on h.kodesupplier = s.kode
							where h.nobukti = @nobukti";
				lsBukuKas = _context.Conn.Query<DetailBukuKasDetailHutang>(query, new { nobukti }).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return lsBukuKas;
		}

		public IList<DetailBukuKasDetailReturPenjualan> GetDetailBukuKasDetailReturPenjualan(string nobukti)
		{
			List<DetailBukuKasDetailReturPenjualan> lsBukuKas = new List<DetailBukuKasDetailReturPenjualan>();
			try
			{
				// The aliases rename hargajual to harga and the two nama columns to namabarang and
				// satuan, so Dapper's name-based mapping can tell them apart. Header totals repeat
				// on every item row.
				var query = @"select  rp.nomor, rp.kodetransaksi, rp.kodeuser, rp.nobukti,
								rp.keterangan, pl.nama, pl.alamat, rp.tanggal, rp.statusretur,
								drp.jumlah, drp.hargajual as harga, drp.jumlahharga,
								b.nama as namabarang, s.nama as satuan,
								rp.subtotal, rp.potonganrp, rp.ppnrp, rp.biayalain, rp.totalharga from returpenjualan rp
							inner join detailreturpenjualan drp on rp.nomor = drp.nomorreturpenjualan
							inner join pelanggan pl on rp.kodepelanggan = pl.kode
							inner join barang b on drp.kodebarang = b.kode
							inner join satuanbarang s on b.idsatuan = s.id
							where rp.nobukti = @nobukti";
				lsBukuKas = _context.Conn.Query<DetailBukuKasDetailReturPenjualan>(query, new { nobukti }).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return lsBukuKas;
		}

		public IList<DetailBukuKasDetailReturPembelian> GetDetailBukuKasDetailReturPembelian(string nobukti)
		{
			List<DetailBukuKasDetailReturPembelian> lsBukuKas = new List<DetailBukuKasDetailReturPembelian>();
			try
			{
				// Here hargabeli1 is aliased to harga, giving purchase returns the same column
				// names as sales returns.
				var query = @"select  rp.nomor, rp.kodetransaksi, rp.kodeuser, rp.nobukti,
								rp.keterangan, sp.nama, sp.alamat, rp.tanggal, rp.statusretur,
								drp.jumlah, drp.hargabeli1 as harga, drp.jumlahharga,
								b.nama as namabarang, s.nama as satuan,
								rp.subtotal, rp.potonganrp, rp.ppnrp, rp.biayalain, rp.totalharga from returpembelian rp
							inner join detailreturpembelian drp on rp.nomor = drp.nomorreturpembelian
							inner join supplier sp on rp.kodesupplier = sp.kode
							inner join barang b on drp.kodebarang = b.kode
							inner join satuanbarang s on b.idsatuan = s.id
							where rp.nobukti = @nobukti";
				lsBukuKas = _context.Conn.Query<DetailBukuKasDetailReturPembelian>(query, new { nobukti }).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return lsBukuKas;
		}
	}
}

/*
 * Builds the readable description text for each kind of transaction, with one static method per
 * transaction type. Each method returns a fixed phrase plus the party, cash account, item or
 * warehouse name passed in. Customer-side sales methods fall back to
 * MainProgram.DefaultNamaJenisPelanggan, so a blank name and the default name produce the same
 * text. Supplier, cash and stock methods instead drop the name and its connecting word when it is
 * empty. Methods taking an EnumTransaksi choose between two phrasings by mode, and the only shared
 * state read is that default name.
 */
namespace KasirCafe.Helper
{
    public class KetTransaksiHelper
    {
        public static string Penjualan(string NamaPelanggan)
        {
            // Both the empty string and the default customer name produce the default wording,
            // e.g. an empty name gives "Penjualan Kepada " followed by DefaultNamaJenisPelanggan.
            // A null name fails both checks and is concatenated as empty, so the text ends in a
            // space.
            if (NamaPelanggan == MainProgram.DefaultNamaJenisPelanggan || NamaPelanggan == string.Empty) return "Penjualan Kepada " + MainProgram.DefaultNamaJenisPelanggan;
            else return "Penjualan Kepada " + NamaPelanggan;
        }

        public static string PenjualanMitra(string NamaPelanggan)
        {
            if (NamaPelanggan == MainProgram.DefaultNamaJenisPelanggan || NamaPelanggan == string.Empty) return "Penjualan Mitra Kepada " + MainProgram.DefaultNamaJenisPelanggan;
            else return "Penjualan Mitra Kepada " + NamaPelanggan;
        }

        public static string PenjualanEmas(string NamaPelanggan)
        {
            if (NamaPelanggan == MainProgram.DefaultNamaJenisPelanggan || NamaPelanggan == string.Empty) return "Penjualan Barang Kepada " + MainProgram.DefaultNamaJenisPelanggan;
            else return "Penjualan Barang Kepada " + NamaPelanggan;
        }

        public static string TukarTambahEmas(string NamaPelanggan)
        {
            if (NamaPelanggan == MainProgram.DefaultNamaJenisPelanggan || NamaPelanggan == string.Empty) return "Tukar Tambah Barang Kepada " + MainProgram.DefaultNamaJenisPelanggan;
            else return "Tukar Tambah Barang Kepada " + NamaPelanggan;
        }

        public static string OrderPenjualan(string NamaPelanggan)
        {
            if (NamaPelanggan == MainProgram.DefaultNamaJenisPelanggan || NamaPelanggan == string.Empty) return "Order Penjualan Kepada " + MainProgram.DefaultNamaJenisPelanggan;
            else return "Order Penjualan Kepada " + NamaPelanggan;
        }

        /// <summary>
        /// The first argument's meaning depends on the mode. For ReturPerNota it is appended after
        /// "Nomor" as a number. For ReturPerPelanggan it is treated as a customer name with the
        /// default-name fallback. Any other mode ignores it.
        /// </summary>
        public static string ReturPenjualan(string NamaPelanggan, EnumTransaksi transaksi)
        {
            if (transaksi == EnumTransaksi.ReturPerNota)
            {
                return "Retur Penjualan Dengan Nomor " + NamaPelanggan;
            }
            else if (transaksi == EnumTransaksi.ReturPerPelanggan)
            {
                if (NamaPelanggan == MainProgram.DefaultNamaJenisPelanggan || NamaPelanggan == string.Empty) return "Retur Penjualan Dari " + MainProgram.DefaultNamaJenisPelanggan;
                else return "Retur Penjualan Dari " + NamaPelanggan;
            }
            else
            {
                return "Retur Penjualan";
            }
        }

        public static string Pembelian(string NamaSupplier)
        {
            // Unlike the sales methods, supplier names get no default substitution; only the exact
            // empty string removes the "Dari" suffix.
            if (NamaSupplier == string.Empty) return "Pembelian Barang";
            else return "Pembelian Barang Dari " + NamaSupplier;
        }

        public static string PembelianMitra(string NamaSupplier)
        {
            if (NamaSupplier == string.Empty) return "Pembelian Mitra";
            else return "Pembelian Mitra Dari " + NamaSupplier;
        }

        public static string PembayaranMitra(string NamaSupplier)
        {
            if (NamaSupplier == string.Empty) return "Pembayaran Mitra";
            else return "Pembayaran Mitra Dari " + NamaSupplier;
        }

        public static string PembelianEmas(string NamaSupplier)
        {
            if (NamaSupplier == string.Empty) return "Pembelian Emas";
            else return "Pembelian Emas Dari " + NamaSupplier;
        }

        public static string OrderPembelian(string NamaSupplier)
        {
            if (NamaSupplier == string.Empty) return "Order Pembelian";
            else return "Order Pembelian Kepada " + NamaSupplier;
        }

        /// <summary>
        /// Mirrors ReturPenjualan for purchases. ReturPerNota appends the argument as a number, and
        /// ReturPerSupplier appends it as a supplier name when it is non-empty. Every other mode
        /// returns the bare "Retur Pembelian".
        /// </summary>
        public static string ReturPembelian(string NamaSupplier, EnumTransaksi transaksi)
        {
            if (transaksi == EnumTransaksi.ReturPerNota)
            {
                return "Retur Pembelian Dengan Nomor " + NamaSupplier;
            }
            else if (transaksi == EnumTransaksi.ReturPerSupplier)
            {
                // An empty supplier name here yields the same text as the fallback branch below.
                if (NamaSupplier != string.Empty) return "Retur Pembelian Dari " + NamaSupplier;
                else return "Retur Pembelian";
            }
            else
            {
                return "Retur Pembelian";
            }
        }

        public static string Piutang(string NamaPelanggan)
        {
            // The name is joined with "a/n", so a name X gives "Pembayaran Piutang a/n X", while
            // an empty name gives the bare phrase.
            if (NamaPelanggan == string.Empty) return "Pembayaran Piutang";
            else return "Pembayaran Piutang a/n " + NamaPelanggan;
        }

        public static string Hutang(string NamaSupplier)
        {
            if (NamaSupplier == string.Empty) return "Pembayaran Hutang";
            else return "Pembayaran Hutang a/n " + NamaSupplier;
        }

        /// <summary>
        /// The cash and stock-adjustment methods join the name after a comma, e.g. an account named
        /// X gives "Penerimaan, X".
        /// </summary>
        public static string KasMasuk(string NamaKas)
        {
            if (NamaKas == string.Empty) return "Penerimaan";
            else return "Penerimaan, " + NamaKas;
        }

        public static string KasKeluar(string NamaKas)
        {
            if (NamaKas == string.Empty) return "Pengeluaraan";
            else return "Pengeluaraan, " + NamaKas;
        }

        /// <summary>
        /// The detailed text needs both the source and the destination name. If either is empty the
        /// generic phrase is returned, so the text never shows a dangling "Dari" or "Ke".
        /// </summary>
        public static string MutasiKas(string NamaKas1, string NamaKas2)
        {
            if (NamaKas1 == string.Empty || NamaKas2 == string.Empty) return "Mutasi Kas";
            else return "Mutasi Kas, Dari " + NamaKas1 + " Ke " + NamaKas2;
        }

        public static string PenyesuaianStok(string JenisPenyesuaian)
        {
            if (JenisPenyesuaian == string.Empty) return "Penyesuaian Stok";
            else return "Penyesuaian Stok, " + JenisPenyesuaian;
        }

        public static string StokOpname(string NamaBarang)
        {
            if (NamaBarang == string.Empty) return "Stok Opname";
            else return "Stok Opname, " + NamaBarang;
        }

        public static string TambahHutang(string NamaSupplier)
        {
            if (NamaSupplier == string.Empty) return "Hutang";
            else return "Hutang, " + NamaSupplier;
        }

        public static string TambahPiutang(string NamaPelanggan)
        {
            if (NamaPelanggan == string.Empty) return "Piutang";
            else return "Piutang, " + NamaPelanggan;
        }

        /// <summary>
        /// The warehouse transfer methods below follow the same rule as MutasiKas: both names
        /// non-empty gives "..., Dari A Ke B", otherwise only the generic phrase.
        /// </summary>
        public static string MutasiStok(string Gudang1, string Gudang2)
        {
            if (Gudang1 == string.Empty || Gudang2 == string.Empty) return "Mutasi Stok";
            else return "Mutasi Stok, Dari " + Gudang1 + " Ke " + Gudang2;
        }

        public static string MutasiNonItem(string Gudang1, string Gudang2)
        {
            if (Gudang1 == string.Empty || Gudang2 == string.Empty) return "Mutasi Non Item";
            else return "Mutasi Non Item, Dari " + Gudang1 + " Ke " + Gudang2;
        }

        public static string MutasiItemEmas(string Gudang1, string Gudang2)
        {
            if (Gudang1 == string.Empty || Gudang2 == string.Empty) return "Mutasi Item";
            else return "Mutasi Item, Dari " + Gudang1 + " Ke " + Gudang2;
        }



        public static string MutasiStokRusak(string Gudang1, string Gudang2)
        {
            if (Gudang1 == string.Empty || Gudang2 == string.Empty) return "Mutasi Item Rusak";
            else return "Mutasi Item Rusak, Dari " + Gudang1 + " Ke " + Gudang2;
        }

        public static string MutasiStokSelisih(string Gudang1, string Gudang2)
        {
            if (Gudang1 == string.Empty || Gudang2 == string.Empty) return "Mutasi Item Selisih";
            else return "Mutasi Item Selisih, Dari " + Gudang1 + " Ke " + Gudang2;
        }

        /// <summary>
        /// Only TambahKasbon gives the "Pemberian" wording; every other mode is described as "Bayar
        /// Kasbon".
        /// </summary>
        public static string Kasbon(string NamaPegawai, EnumTransaksi ModeForm)
        {
            if (ModeForm == EnumTransaksi.TambahKasbon)
            {
                if (NamaPegawai == string.Empty) return "Pemberian Kasbon";
                else return "Pemberian Kasbon, " + NamaPegawai;
            }
            else
            {
                if (NamaPegawai == string.Empty) return "Bayar Kasbon";
                else return "Bayar Kasbon, " + NamaPegawai;
            }
        }

        /// <summary>
        /// Only DepositSetor gives "Setor Deposit"; any other mode yields "Tarik Deposit".
        /// DepositSupplier below produces identical text, so the description alone does not tell
        /// customer and supplier deposits apart.
        /// </summary>
        public static string Deposit(string NamaPelanggan, EnumTransaksi ModeForm)
        {
            if (ModeForm == EnumTransaksi.DepositSetor)
            {
                if (NamaPelanggan == string.Empty) return "Setor Deposit";
                else return "Setor Deposit, " + NamaPelanggan;
            }
            else
            {
                if (NamaPelanggan == string.Empty) return "Tarik Deposit";
                else return "Tarik Deposit, " + NamaPelanggan;
            }
        }

        public static string DepositSupplier(string NamaSupplier, EnumTransaksi ModeForm)
        {
            if (ModeForm == EnumTransaksi.DepositSetor)
            {
                if (NamaSupplier == string.Empty) return "Setor Deposit";
                else return "Setor Deposit, " + NamaSupplier;
            }
            else
            {
                if (NamaSupplier == string.Empty) return "Tarik Deposit";
                else return "Tarik Deposit, " + NamaSupplier;
            }
        }

        /// <summary>
        /// The payroll texts follow the comma pattern: HitungGaji takes an employee name, while
        /// BayarGaji takes a cash account name.
        /// </summary>
        public static string HitungGaji(string NamaPegawai)
        {
            if (NamaPegawai == string.Empty) return "Hitung Gaji";
            else return "Hitung Gaji, " + NamaPegawai;
        }

        public static string BayarGaji(string NamaKas)
        {
            if (NamaKas == string.Empty) return "Bayar Gaji";
            else return "Bayar Gaji, " + NamaKas;
        }
    }
}

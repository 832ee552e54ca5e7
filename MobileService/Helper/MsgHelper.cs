using System.Windows.Forms;

namespace MobileService.Helper
{
    public static class MsgHelper
    {
        /// <summary>
        /// Menampilkan pesan konfirmasi
        /// </summary>
        /// <returns></returns>
        public static bool MsgKonfirmasi(string prompt)
        {
            return MessageBox.Show(prompt, "Konfirmasi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }        

        /// <summary>
        /// Menampilkan pesan simpan data
        /// </summary>
        public static void MsgSave()
        {
            MessageBox.Show("Data Berhasil Disimpan", "Simpan Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Menampilkan pesan perbaikan data berhasil
        /// </summary>
        public static void MsgPerbaikanData()
        {
            MessageBox.Show("Perbaikan Data Berhasil", "Perbaikan Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Menampilkan pesan yang bersifat peringatan
        /// </summary>
        /// <param name="prompt">Pesan</param>
        public static void MsgWarning(string prompt)
        {
            MessageBox.Show(prompt, "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Menampilkan pesan duplikat
        /// </summary>
        /// <param name="NamaTabel">Nama tabel</param>
        /// <param name="prompt">Nama inputan</param>
        public static void MsgDuplicate(string NamaTabel, string prompt)
        {
            string pesan = "Maaf, Nama {0} '{1}' yang anda masukkan sudah ada.";

            MsgHelper.MsgWarning(string.Format(pesan, NamaTabel, prompt));
        }

        /// <summary>
        /// Menampilkan pesan duplikat data
        /// </summary>
        /// <param name="NamaTabel">Nama tabel</param>
        /// <param name="prompt">Kode inputan</param>
        public static void MsgDuplicateKode(string NamaTabel, string prompt)
        {
            string pesan = "Maaf, {0} '{1}' yang anda masukkan sudah ada.";

            MsgHelper.MsgWarning(string.Format(pesan, NamaTabel, prompt));
        }

        /// <summary>
        /// Menampilkan pesan yang bersifat error
        /// </summary>
        /// <param name="prompt">Pesan</param>
        public static void MsgError(string prompt)
        {
            MessageBox.Show(prompt, "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Menampilkan pesan item yang dipilih
        /// </summary>
        /// <param name="prompt">Nama item</param>
        public static void MsgNotSelected(string prompt)
        {
            MsgHelper.MsgWarning("Maaf '" + prompt + "' belum dipilih!!!");
        }

        /// <summary>
        /// Menampilkan pesan yang bersifat informasi
        /// </summary>
        /// <param name="prompt">Pesan</param>
        public static void MsgInfo(string prompt)
        {
            MessageBox.Show(prompt, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Menampilkan pesan data berhasil dihapus
        /// </summary>
        public static void MsgDelete()
        {
            MessageBox.Show("Data berhasil dihapus", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Menampilkan pesan data default tidak dapat dihapus
        /// </summary>
        public static void MsgDataDefault()
        {
            MessageBox.Show("Maaf data tidak dapat dihapus karena merupakan data Default", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Menampilkan pesan data gagal dihapus
        /// </summary>
        public static void MsgDeleteError()
        {
            MsgWarning("Maaf data gagal dihapus!\nData ini sudah digunakan untuk proses yang lain.");
        }

        /// <summary>
        /// Menampilkan pesan data gagal disimpan
        /// </summary>
        public static void MsgUpdateError()
        {
            MsgWarning("Maaf, Data yang Anda masukkan gagal disimpan!\nSilakan dicoba lagi.");
        }

        /// <summary>
        /// Menampilkan pesan data kosong
        /// </summary>
        /// <param name="prompt">Data</param>
        public static  void MsgDataEmpty(string prompt)
        {
            MsgHelper.MsgWarning("Maaf, Data '" + prompt + "' kosong!");
        }

        /// <summary>
        /// Menandakan field yang harus diisi
        /// </summary>
        /// <param name="prompt">Nama field</param>
        public static void MsgRequire(string prompt)
        {
            MsgHelper.MsgWarning("Maaf, '" + prompt + "' harus diisi!");
        }

        /// <summary>
        /// Menampilkan pesan data tidak ditemukan
        /// </summary>
        public static void MsgNotFound()
        {
            MsgHelper.MsgWarning("Maaf data yang Anda cari tidak ditemukan");
        }

        /// <summary>
        /// Menampilkan pesan range tanggal salah
        /// </summary>
        public static void MsgNotValidRangeTanggal()
        {
            MsgHelper.MsgWarning("Maaf range tanggal salah!!!");
        }
    }
}

/*
 * Shows every user-facing message of the app as a modal Windows Forms message box, so callers pick
 * a helper by purpose instead of repeating captions, buttons and icons. Each method blocks until
 * the user closes the box, and only MsgKonfirmasi reports back which button was pressed. Most
 * warning variants build their text and pass it to MsgWarning, which gives them the same
 * "Peringatan" caption and warning icon.
 */
using System;
using System.Windows.Forms;

namespace KasirCafe.Helper
{
    public static class MsgHelper
    {
        public static bool MsgKonfirmasi(string prompt)
        {

            // Returns true only when the user clicks Yes; clicking No returns false.
            if (MessageBox.Show(prompt, "Konfirmasi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                return true;
            else
                return false;
        }

        public static void MsgSave()
        {
            MessageBox.Show("Data Berhasil Disimpan", "Simpan Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static void MsgPerbaikanData()
        {
            MessageBox.Show("Perbaikan Data Berhasil", "Perbaikan Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static void MsgWarning(string prompt)
        {
            MessageBox.Show(prompt, "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void MsgDuplicate(string NamaTabel, string prompt)
        {
            // {0} is the table label and {1} the entered value, e.g. ("Menu", "Kopi") shows "Maaf,
            // Nama Menu 'Kopi' yang anda masukkan sudah ada."
            string s = "Maaf, Nama {0} '{1}' yang anda masukkan sudah ada.";
            MsgWarning(String.Format(s, NamaTabel, prompt));
        }

        public static void MsgDuplicateKode(string NamaTabel, string prompt)
        {
            // Same as MsgDuplicate but without the word "Nama" before {0}, so the label passed in
            // is shown as it is.
            string s = "Maaf, {0} '{1}' yang anda masukkan sudah ada.";
            MsgWarning(String.Format(s, NamaTabel, prompt));
        }

        public static void MsgError(string prompt)
        {
            // Uses the same caption as MsgWarning but shows the error icon instead of the warning
            // icon.
            MessageBox.Show(prompt, "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MsgNotSelected(string prompt)
        {
            // The prompt is the field name and is quoted in the warning, e.g. "Meja" gives "Maaf
            // 'Meja' belum dipilih!!!".
            MsgWarning("Maaf '" + prompt + "' belum dipilih!!!");
        }

        public static void MsgInfo(string prompt)
        {
            MessageBox.Show(prompt, "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MsgDelete()
        {
            MessageBox.Show("Data berhasil dihapus", "Informasi", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MsgDataDefault()
        {
            MessageBox.Show("Maaf data tidak dapat dihapus karena merupakan data Default", "Peringatan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void MsgDeleteError()
        {
            MsgWarning("Maaf data gagal dihapus!\nData ini sudah digunakan untuk proses yang lain.");
        }

        public static void MsgUpdateError()
        {
            MsgWarning("Maaf, Data yang Anda masukkan gagal disimpan!\nSilakan dicoba lagi.");
        }

        public static void MsgDataEmpty(string prompt)
        {
            MsgWarning("Maaf, Data '" + prompt + "' kosong!");
        }

        public static void MsgRequire(string prompt)
        {
            MsgWarning("Maaf, '" + prompt + "' harus diisi!");
        }

        public static void MsgNotFound()
        {
            MsgWarning("Maaf data yang Anda cari tidak ditemukan");
        }

        public static void MsgNotValidRangeTanggal()
        {
            MsgWarning("Maaf range tanggal salah!!!");
        }
    }
}

using System.Windows.Forms;

namespace KasirCafe.Helper
{
    public class KeyPressHelper
    {
        public static bool IsEnter(KeyEventArgs e) { return e.KeyCode == Keys.Enter; }
        public static bool IsEsc(KeyEventArgs e) { return e.KeyCode == Keys.Escape; }
        public static bool IsShortcutKey(Keys key, KeyEventArgs e) { return e.KeyCode == key; }

        /// <summary>
        /// Moves the focus to the next control, as Tab does.
        /// </summary>
        public static void NextFocus() { SendKeys.Send("{TAB}"); }
    }
}

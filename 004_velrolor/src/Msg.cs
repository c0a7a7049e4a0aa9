using System.Windows.Forms;

namespace velrolor
{
    /// <summary>
    /// Message boxes with the caption the host set through SetMBTitel.
    /// </summary>
    public static class Msg
    {
        private static string sTitel = string.Empty;

        public static void SetMBTitel(string titel)
        {
            sTitel = titel;
        }

        public static void Info(string text) { Info(null, text); }
        public static void Info(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, sTitel, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Fehler(string text) { Fehler(null, text); }
        public static void Fehler(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, sTitel, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Warnung(string text) { Warnung(null, text); }
        public static void Warnung(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, sTitel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool Frage(string text) { return Frage(null, text); }
        public static bool Frage(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, sTitel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}

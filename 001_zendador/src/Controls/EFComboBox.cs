/*
 * Swaps the combo box background to the global focus colour on entering and puts the saved colour
 * back on leaving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zendador.Controls
{
    /// <summary>
    /// ComboBox that shows Global.Fokusfeldfarbe as background while it has the focus.
    /// </summary>
    public class EFComboBox : ComboBox
    {
        /// <summary>
        /// Holds the background from before the focus; null while no focus colour was applied, so
        /// Leave knows whether to restore.
        /// </summary>
        private Color? colorBeforeFocus;

        protected override void OnEnter(EventArgs e)
        {
            if (Global.Fokusfeldfarbe.HasValue)
            {
                colorBeforeFocus = BackColor;
                BackColor = Global.Fokusfeldfarbe.Value;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (colorBeforeFocus.HasValue)
            {
                BackColor = colorBeforeFocus.Value;
                colorBeforeFocus = null;
            }
            base.OnLeave(e);
        }
    }
}

/*
 * Window derived from zendador_wnd that shows a MonthCalendar and is registered as KALENDER.
 */
using System.Windows.Forms;
using pelsaria.DarkMode;

namespace zendador
{
    /// <summary>
    /// control wnd
    /// </summary>
    public partial class Kalender : zendador_wnd
    {

        public Kalender() : base(ZENDADOR_CTRLS.KALENDER, null)
        {
            InitializeComponent();
            // Dark mode is applied after InitializeComponent has built the controls.
            pelsaria.DarkMode.DarkMode.SetDarkMode(this);
        }
    }
}

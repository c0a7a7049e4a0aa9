using System.Drawing;
using System.Windows.Forms;

namespace pelsaria.DarkMode
{
	/// <summary>
	/// The dark colours the host hands over; while dark mode is on, forms and controls take them
	/// when they call SetDarkMode(this).
	/// </summary>
	public static class DarkMode
	{
		public static Color BackColor { get; set; } = Color.FromArgb(32, 32, 32);

		public static Color ForeColor { get; set; } = Color.White;

		public static bool IsDarkModeAktiv { get; private set; }

		public static void SetDarkMode(bool aktiv)
		{
			IsDarkModeAktiv = aktiv;
		}

		public static void SetDarkMode(Control control)
		{
			if (!IsDarkModeAktiv || control == null)
				return;
			control.BackColor = BackColor;
			control.ForeColor = ForeColor;
			foreach (Control child in control.Controls)
				SetDarkMode(child);
		}
	}
}

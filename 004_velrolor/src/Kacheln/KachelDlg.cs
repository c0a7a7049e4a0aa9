using System;
using System.Windows.Forms;

namespace velrolor.Kacheln
{
	/// <summary>
	/// Borderless form whose handle the host embeds as the tile start screen; it holds the
	/// ButtonContainer with the tiles.
	/// </summary>
	public class KachelDlg : Form
	{
		private ButtonContainer buttonContainer;

		public KachelDlg()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;

			buttonContainer = new ButtonContainer();
			buttonContainer.Dock = DockStyle.Fill;
			this.Controls.Add(buttonContainer);

			// Global.Load ran before the container existed, so its tiles are only in the list.
			foreach (BigButton button in Global.Buttons)
			{
				buttonContainer.AddButton(button);
			}
			this.Load += new EventHandler(this.KachelDlg_Load);
		}

		private void KachelDlg_Load(object sender, EventArgs e)
		{
			pelsaria.DarkMode.DarkMode.SetDarkMode(this as Control);
		}
	}

	public static class KachelCtrl
	{
		/// <summary>
		/// Gives the tiles the keyboard focus after the start screen was shown.
		/// </summary>
		public static void ShowVALRITO()
		{
			if (Global.gButtonContainer != null)
				Global.gButtonContainer.Focus();
		}
	}
}

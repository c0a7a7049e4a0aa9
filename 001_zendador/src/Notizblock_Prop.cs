/*
 * Property page for picking the notepad's font: OnInit loads the current font into the font
 * dialog, the button reopens that dialog, and OnOK writes the dialog's font back to the notepad
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Property page of the notepad: the font of its text.
	/// </summary>
	public class Notizblock_Prop : WndPropCtrl
	{
		private GroupBox gb = new GroupBox();
		private Label lblFont = new Label();
		private Button btnFont = new Button();
		private FontDialog fontDlg = new FontDialog();

		public Notizblock_Prop()
		{
			gb.Text = "Schriftart";
			gb.Location = new Point(0, 0);
			gb.Size = new Size(279, 50);
			gb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblFont.Location = new Point(8, 22);
			lblFont.Size = new Size(170, 13);
			btnFont.Text = "Schriftart...";
			btnFont.Location = new Point(184, 16);
			btnFont.Size = new Size(88, 25);
			btnFont.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnFont.Click += new EventHandler(btnFont_Click);
			gb.Controls.Add(lblFont);
			gb.Controls.Add(btnFont);
			Controls.Add(gb);
			Size = new Size(279, 55);
		}

		public override bool OnInit(WndPropDlg propDlg, zendador_wnd wnd)
		{
			base.OnInit(propDlg, wnd);
			SetFont((wnd as Notizblock).txtNotiz.Font);
			return true;
		}

		public override bool OnOK(zendador_wnd wnd)
		{
			(wnd as Notizblock).txtNotiz.Font = fontDlg.Font;
			return true;
		}

		private void SetFont(Font font)
		{
			fontDlg.Font = font;
			// The label reads like "Arial, 9 pt", built from the font name and its size in points.
			lblFont.Text = font.Name + ", " + font.SizeInPoints.ToString() + " pt";
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			if (fontDlg.ShowDialog() == DialogResult.OK)
				SetFont(fontDlg.Font);
		}
	}
}

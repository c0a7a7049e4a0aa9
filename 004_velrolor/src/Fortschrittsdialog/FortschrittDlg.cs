using System;
using System.Drawing;
using System.Windows.Forms;

namespace velrolor.Fortschrittsdialog
{
	/// <summary>
	/// Progress dialog of a long job: description and action lines, up to two bars or a text value,
	/// a turning circle. The host holds it by a HandleTable handle; the setters may come from the
	/// worker thread and run on the dialog's own thread. Ende closes it and frees the handle.
	/// </summary>
	public class FortschrittDlg : Form
	{
		private PictureBox pbKreis;
		private Label lblBeschreibung;
		private Label lblAktion;
		private ColorProgressBar pbFortschritt1;
		private ColorProgressBar pbFortschritt2;
		private Label lblValue;
		private Button btnAbbrechen;
		private Timer timerKreis;

		private readonly Icon[] kreise = { FortschrittResources.kreis, FortschrittResources.kreis2, FortschrittResources.kreis3, FortschrittResources.kreis4, FortschrittResources.kreis5, FortschrittResources.kreis6 };
		private int iKreis;
		private readonly bool bFixSize;
		private string sBeschreibungPrefix = string.Empty;
		private string sBeschreibung;
		private string sAktionPrefix = string.Empty;
		private string sAktion;
		private string sMinValue;
		private string sMaxValue;
		private FunctionDelegate startProcedure;

		/// <summary>
		/// bars: 0 shows only the circle, 1 or 2 progress bars; bText shows a text value under
		/// bar 1.
		/// </summary>
		private FortschrittDlg(string title, string beschreibung, string aktion, bool bShowCancel, bool bFixSize, int bars, bool bText)
		{
			this.bFixSize = bFixSize;
			InitializeComponent(bShowCancel, bars, bText);
			Text = title;
			sBeschreibung = beschreibung;
			sAktion = aktion;
			ShowTexts();
		}

		private void InitializeComponent(bool bShowCancel, int bars, bool bText)
		{
			pbKreis = new PictureBox() { Location = new Point(12, 12), Size = new Size(16, 16), Image = kreise[0].ToBitmap() };
			lblBeschreibung = new Label() { Location = new Point(40, 12), Size = new Size(340, 17), AutoEllipsis = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			lblAktion = new Label() { Location = new Point(40, 36), Size = new Size(340, 17), AutoEllipsis = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			pbFortschritt1 = new ColorProgressBar() { Location = new Point(12, 64), Size = new Size(368, 18), Visible = bars > 0, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			pbFortschritt2 = new ColorProgressBar() { Location = new Point(12, 90), Size = new Size(368, 18), Visible = bars > 1, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			lblValue = new Label() { Location = new Point(12, 90), Size = new Size(368, 17), Visible = bText, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			int y = bars > 1 || bText ? 118 : bars > 0 ? 92 : 62;
			btnAbbrechen = new Button() { Text = "Abbrechen", Location = new Point(305, y), Size = new Size(75, 23), Visible = bShowCancel, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			btnAbbrechen.Click += (s, e) => Close();
			timerKreis = new Timer() { Interval = 150 };
			timerKreis.Tick += (s, e) => pbKreis.Image = kreise[iKreis = (iKreis + 1) % kreise.Length].ToBitmap();

			// The size comes before the controls, so the anchors keep them where they are placed.
			ClientSize = new Size(392, bShowCancel ? y + 35 : y);
			Controls.AddRange(new Control[] { pbKreis, lblBeschreibung, lblAktion, pbFortschritt1, pbFortschritt2, lblValue, btnAbbrechen });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			timerKreis.Start();
			if (startProcedure != null)
				startProcedure();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timerKreis.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Without bFixSize the dialog widens to show a longer line in full.
		/// </summary>
		private void ShowTexts()
		{
			lblBeschreibung.Text = sBeschreibungPrefix + sBeschreibung;
			lblAktion.Text = sAktionPrefix + sAktion;
			if (!bFixSize)
			{
				int breite = Math.Max(TextRenderer.MeasureText(lblBeschreibung.Text, lblBeschreibung.Font).Width, TextRenderer.MeasureText(lblAktion.Text, lblAktion.Font).Width) + 52;
				if (breite > ClientSize.Width)
					ClientSize = new Size(Math.Min(breite, Screen.PrimaryScreen.WorkingArea.Width - 40), ClientSize.Height);
			}
		}

		private static void SetBar(ProgressBar bar, int? min, int? max, int? value)
		{
			if (min.HasValue)
				bar.Minimum = min.Value;
			if (max.HasValue)
				bar.Maximum = max.Value;
			if (value.HasValue)
				bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value.Value));
			bar.Invalidate();
		}

		/// <summary>
		/// Runs action on the dialog's thread; a handle already freed by Ende, or a dialog already
		/// gone after Abbrechen, ignores the call.
		/// </summary>
		private static void Call(int env, Action<FortschrittDlg> action)
		{
			FortschrittDlg dlg = HandleTable.GetEnv(env) as FortschrittDlg;
			if (dlg == null || dlg.IsDisposed)
				return;
			try
			{
				if (dlg.InvokeRequired)
					dlg.Invoke(action, dlg);
				else
					action(dlg);
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
		}

		public static int Start(string title, string beschreibung, string aktion, bool bShowCancel, bool bFixSize)
		{
			return HandleTable.AddEnv(new FortschrittDlg(title, beschreibung, aktion, bShowCancel, bFixSize, 0, false));
		}

		public static int Start(string title, string beschreibung, string aktion, int iMinValue1, int iMaxValue1, int iMinValue2, int iMaxValue2, bool bShowCancel)
		{
			FortschrittDlg dlg = new FortschrittDlg(title, beschreibung, aktion, bShowCancel, true, 2, false);
			SetBar(dlg.pbFortschritt1, iMinValue1, iMaxValue1, iMinValue1);
			SetBar(dlg.pbFortschritt2, iMinValue2, iMaxValue2, iMinValue2);
			return HandleTable.AddEnv(dlg);
		}

		/// <summary>
		/// Progress between two text values (such as account numbers); SetValue shows the current
		/// one, and the bar moves when all three are numbers.
		/// </summary>
		public static int Start(string title, string beschreibung, string aktion, string szMinValue, string szMaxValue, bool bShowCancel)
		{
			FortschrittDlg dlg = new FortschrittDlg(title, beschreibung, aktion, bShowCancel, true, 1, true);
			dlg.sMinValue = szMinValue;
			dlg.sMaxValue = szMaxValue;
			SetBar(dlg.pbFortschritt1, 0, 1000, 0);
			return HandleTable.AddEnv(dlg);
		}

		/// <summary>
		/// Shows the dialog modally over parent and calls start once it is up; returns after Ende or
		/// Abbrechen.
		/// </summary>
		public static void ShowDialog(int env, IntPtr parent, FunctionDelegate start)
		{
			FortschrittDlg dlg = (FortschrittDlg)HandleTable.GetEnv(env);
			dlg.startProcedure = start;
			NativeWindow owner = new NativeWindow();
			if (parent != IntPtr.Zero)
				owner.AssignHandle(parent);
			dlg.ShowDialog(parent != IntPtr.Zero ? owner : null);
			owner.ReleaseHandle();
			dlg.Dispose();
		}

		public static void SetVisible(int env, bool visible)
		{
			Call(env, dlg => dlg.Visible = visible);
		}

		public static void SetTitle(int env, string title)
		{
			Call(env, dlg => dlg.Text = title);
		}

		public static void SetBeschreibungPrefix(int env, string prefix)
		{
			Call(env, dlg => { dlg.sBeschreibungPrefix = prefix; dlg.ShowTexts(); });
		}

		public static void SetBeschreibung(int env, string beschreibung)
		{
			Call(env, dlg => { dlg.sBeschreibung = beschreibung; dlg.ShowTexts(); });
		}

		public static void SetAktionPrefix(int env, string prefix)
		{
			Call(env, dlg => { dlg.sAktionPrefix = prefix; dlg.ShowTexts(); });
		}

		public static void SetAktion(int env, string aktion)
		{
			Call(env, dlg => { dlg.sAktion = aktion; dlg.ShowTexts(); });
		}

		/// <summary>
		/// Closes the dialog (ShowDialog then returns) and frees the handle.
		/// </summary>
		public static void Ende(int env)
		{
			Call(env, dlg =>
			{
				dlg.timerKreis.Stop();
				if (dlg.Modal)
					dlg.Close();
				else
					dlg.Dispose();
			});
			HandleTable.DelEnv(env);
		}

		public static void SetValue(int env, string value)
		{
			Call(env, dlg =>
			{
				dlg.lblValue.Text = value + " (" + dlg.sMinValue + " - " + dlg.sMaxValue + ")";
				decimal min, max, val;
				if (decimal.TryParse(dlg.sMinValue, out min) && decimal.TryParse(dlg.sMaxValue, out max) && decimal.TryParse(value, out val) && max > min)
					SetBar(dlg.pbFortschritt1, null, null, (int)((val - min) * 1000 / (max - min)));
			});
		}

		public static void SetMinValue1(int env, int value)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt1, value, null, null));
		}

		public static void SetMaxValue1(int env, int value)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt1, null, value, null));
		}

		public static void SetValue1(int env, int value)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt1, null, null, value));
		}

		public static void Inc1(int env)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt1, null, null, dlg.pbFortschritt1.Value + 1));
		}

		public static void SetMinValue2(int env, int value)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt2, value, null, null));
		}

		public static void SetMaxValue2(int env, int value)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt2, null, value, null));
		}

		public static void SetValue2(int env, int value)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt2, null, null, value));
		}

		public static void Inc2(int env)
		{
			Call(env, dlg => SetBar(dlg.pbFortschritt2, null, null, dlg.pbFortschritt2.Value + 1));
		}
	}
}

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// PDF, print, preview and mail of one window, on the paper size of the global settings
	/// (sPrintPaperSize) with the orientation, grey scale and margins chosen here.
	/// </summary>
	public class PdfAndPrint : Form
	{
		/// <summary>
		/// PDF pages are drawn at this resolution; at 100 dpi a paper size in hundredths of an
		/// inch is the page in pixels.
		/// </summary>
		private const int iDpi = 100;

		private zendador_wnd wnd;
		private CheckBox cbQuerformat = new CheckBox();
		private CheckBox cbGraustufen = new CheckBox();
		private NumericUpDown numLinks = new NumericUpDown();
		private NumericUpDown numRechts = new NumericUpDown();
		private NumericUpDown numOben = new NumericUpDown();
		private NumericUpDown numUnten = new NumericUpDown();

		public PdfAndPrint(zendador_wnd wnd)
		{
			this.wnd = wnd;
			Text = "PDF & Druck - " + wnd.lblTitle.Text;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(330, 175);

			GroupBox gbSeite = new GroupBox();
			gbSeite.Text = "Seite";
			gbSeite.SetBounds(8, 8, 150, 70);
			cbQuerformat.Text = "Querformat";
			cbQuerformat.SetBounds(10, 20, 130, 20);
			cbGraustufen.Text = "Graustufen";
			cbGraustufen.SetBounds(10, 42, 130, 20);
			gbSeite.Controls.Add(cbQuerformat);
			gbSeite.Controls.Add(cbGraustufen);
			Controls.Add(gbSeite);

			GroupBox gbRand = new GroupBox();
			gbRand.Text = "Ränder (mm)";
			gbRand.SetBounds(166, 8, 156, 70);
			AddRand(gbRand, "L:", numLinks, 8, 18);
			AddRand(gbRand, "R:", numRechts, 80, 18);
			AddRand(gbRand, "O:", numOben, 8, 42);
			AddRand(gbRand, "U:", numUnten, 80, 42);
			Controls.Add(gbRand);

			AddButton("PDF speichern...", 8, 90, btnPDF_Click);
			AddButton("Drucken...", 166, 90, btnPrint_Click);
			AddButton("Vorschau...", 8, 120, btnPreview_Click);
			AddButton("Per E-Mail senden", 166, 120, btnMail_Click);
			Button btnClose = AddButton("Schließen", 166, 148, delegate { Close(); });
			btnClose.Height = 22;
			CancelButton = btnClose;
			pelsaria.DarkMode.DarkMode.SetDarkMode(this);
		}

		private void AddRand(GroupBox gb, string text, NumericUpDown num, int x, int y)
		{
			Label lbl = new Label();
			lbl.Text = text;
			lbl.SetBounds(x, y + 3, 20, 13);
			num.SetBounds(x + 20, y, 44, 20);
			num.Maximum = 100;
			num.Value = 10;
			gb.Controls.Add(lbl);
			gb.Controls.Add(num);
		}

		private Button AddButton(string text, int x, int y, EventHandler click)
		{
			Button btn = new Button();
			btn.Text = text;
			btn.SetBounds(x, y, 156, 25);
			btn.Click += click;
			Controls.Add(btn);
			return btn;
		}

		/// <summary>
		/// The default printer's paper of that name, else A4 (also without any printer, so the
		/// PDF can still be made).
		/// </summary>
		public PaperSize GetPaperSize()
		{
			try
			{
				foreach (PaperSize ps in new PrinterSettings().PaperSizes)
				{
					if (ps.PaperName.CompareTo(global.grundeinstellungen.sPrintPaperSize) == 0)
						return ps;
				}
			}
			catch (InvalidPrinterException)
			{
			}
			return new PaperSize("A4", 827, 1169);
		}

		public bool ExportPDF(string file)
		{
			PaperSize ps = GetPaperSize();
			return wnd.ExportPDF(file, cbQuerformat.Checked, (int)numLinks.Value, (int)numRechts.Value, (int)numOben.Value, (int)numUnten.Value, ps.Width * iDpi / 100, ps.Height * iDpi / 100, iDpi);
		}

		/// <summary>
		/// The host names a temporary file (GET_TMP_PDF_PATH), the PDF is written there and the
		/// host mails it (SEND_PDF_MAIL with the same path). No path means no mail.
		/// </summary>
		public bool SendMail()
		{
			StringBuilder path = new StringBuilder(260);
			ZENDADOR_MSG.Send(ZENDADOR_MSGS.GET_TMP_PDF_PATH, path);
			if (path.Length == 0 || !ExportPDF(path.ToString()))
				return false;
			ZENDADOR_MSG.Send(ZENDADOR_MSGS.SEND_PDF_MAIL, path);
			return true;
		}

		private void btnPDF_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "PDF-Dateien (*.pdf)|*.pdf";
			dlg.FileName = wnd.lblTitle.Text + ".pdf";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				ExportPDF(dlg.FileName);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			wnd.Print(cbQuerformat.Checked, cbGraustufen.Checked, (int)numLinks.Value, (int)numRechts.Value, (int)numOben.Value, (int)numUnten.Value, GetPaperSize());
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			PrintPreviewDialog dlg = new PrintPreviewDialog();
			dlg.Document = wnd.PrintPreview(cbQuerformat.Checked, cbGraustufen.Checked, (int)numLinks.Value, (int)numRechts.Value, (int)numOben.Value, (int)numUnten.Value, GetPaperSize());
			dlg.ShowDialog(this);
		}

		private void btnMail_Click(object sender, EventArgs e)
		{
			SendMail();
		}
	}
}

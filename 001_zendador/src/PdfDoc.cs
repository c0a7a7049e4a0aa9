using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace zendador
{
	/// <summary>
	/// A PDF file written page by page: each page is drawn with GDI+ (Graphics) on a bitmap of
	/// the page's resolution at dpi and stored as an image filling a PDF page of the same size
	/// (PDFsharp). Rect is the area inside the margins, Size its size; Dispose writes the file.
	/// </summary>
	public class PdfDoc : IDisposable
	{
		private string file;
		private int dpi;
		private Size page;
		private PdfDocument doc = new PdfDocument();
		private Bitmap bmp;

		public Graphics Graphics { get; private set; }
		public Rectangle Rect { get; private set; }
		public Size Size { get { return Rect.Size; } }

		/// <summary>
		/// The resolution is the upright page in pixels (826 x 1169 at 100 dpi is A4); landscape
		/// swaps it. Margins are in millimetres.
		/// </summary>
		public PdfDoc(string file, bool bQuer, int iResolutionWidth, int iResolutionHeight, int iDpi, int iLinksMM, int iRechtsMM, int iTopMM, int iBottomMM)
		{
			this.file = file;
			dpi = iDpi;
			page = bQuer ? new Size(iResolutionHeight, iResolutionWidth) : new Size(iResolutionWidth, iResolutionHeight);
			int l = MmToPixel(iLinksMM);
			int t = MmToPixel(iTopMM);
			Rect = new Rectangle(l, t, page.Width - l - MmToPixel(iRechtsMM), page.Height - t - MmToPixel(iBottomMM));
			StartPage();
		}

		private int MmToPixel(int mm)
		{
			return (int)(mm * dpi / 25.4);
		}

		private void StartPage()
		{
			bmp = new Bitmap(page.Width, page.Height);
			bmp.SetResolution(dpi, dpi);
			Graphics = Graphics.FromImage(bmp);
			Graphics.Clear(Color.White);
		}

		private void EndPage()
		{
			Graphics.Dispose();
			using (MemoryStream ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Png);
				ms.Position = 0;
				PdfPage p = doc.AddPage();
				p.Width = XUnit.FromInch(page.Width / (double)dpi);
				p.Height = XUnit.FromInch(page.Height / (double)dpi);
				using (XGraphics xg = XGraphics.FromPdfPage(p))
				using (XImage img = XImage.FromStream(ms))
				{
					xg.DrawImage(img, 0, 0, p.Width.Point, p.Height.Point);
				}
			}
			bmp.Dispose();
		}

		public void NewPage()
		{
			EndPage();
			StartPage();
		}

		public void Dispose()
		{
			if (doc == null)
				return;
			EndPage();
			doc.Save(file);
			doc.Dispose();
			doc = null;
		}

		/// <summary>
		/// An empty metafile framing rect (in pixels at dpi) to record a drawing into, which is
		/// then scaled onto a page.
		/// </summary>
		public static Metafile GetMetaRange(Rectangle rect, int dpi)
		{
			using (Bitmap b = new Bitmap(1, 1))
			{
				b.SetResolution(dpi, dpi);
				using (Graphics g = Graphics.FromImage(b))
				{
					IntPtr hdc = g.GetHdc();
					try
					{
						return new Metafile(hdc, rect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
					}
					finally
					{
						g.ReleaseHdc(hdc);
					}
				}
			}
		}
	}
}

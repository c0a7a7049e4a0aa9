// Stand-in for the commercial WPViewPDF viewer library: the document behind the viewer.
// Reads with PdfPig, edits and saves with PDFsharp, renders pages with Debian's pdftoppm
// (poppler-utils).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf.IO;
using UglyToad.PdfPig.Content;

namespace WPViewPDF
{
    /// <summary>
    /// Keeps an open PDF as a byte array, reads it through a PdfPig document that is opened lazily
    /// from those bytes and dropped each time Set replaces them, which also raises Version so that
    /// cached page images go stale. Each page edit goes through PDFsharp: Edited opens the bytes
    /// for modification, runs the change and saves new bytes, which Set then installs. Drawing
    /// objects wait in Objects and are drawn by WithObjects into a copy used when saving and
    /// rendering, until ApplyObjects writes them into the pages and empties the list. Page indexes
    /// arrive 0-based and become 1-based for PdfPig and pdftoppm.
    /// </summary>
    internal class DrawObject
    {
        public TPDFDrawObjectRec Rec;
        public string Text;
        public string Font;
    }

    internal class PdfData
    {
        private byte[] data;
        private UglyToad.PdfPig.PdfDocument pig;

        /// <summary>
        /// Drawing objects not yet written into the pages.
        /// </summary>
        internal readonly List<DrawObject> Objects = new List<DrawObject>();

        /// <summary>
        /// Raised with every change of the pages or the drawing objects.
        /// </summary>
        internal int Version { get; private set; }

        static PdfData()
        {
            // PDFsharp finds no system fonts off Windows; its fail-safe resolver brings its own.
            if (GlobalFontSettings.FontResolver == null && System.Environment.OSVersion.Platform == PlatformID.Unix)
            {
                GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            }
        }

        public bool Loaded => data != null;

        public int PageCount => data == null ? 0 : Pig.NumberOfPages;

        private UglyToad.PdfPig.PdfDocument Pig => pig ?? (pig = UglyToad.PdfPig.PdfDocument.Open(data));

        public Page GetPage(int index) => Pig.GetPage(index + 1);

        /// <summary>
        /// A file that can't be read throws; one that is no PDF gives false.
        /// </summary>
        public bool Load(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            try
            {
                UglyToad.PdfPig.PdfDocument.Open(bytes).Dispose();
                Set(bytes);
                Objects.Clear();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void Changed()
        {
            Version++;
        }

        private void Set(byte[] bytes)
        {
            pig?.Dispose();
            pig = null;
            data = bytes;
            Changed();
        }

        /// <summary>
        /// Runs one change on the pages through PDFsharp; false when there is no document or the
        /// change fails.
        /// </summary>
        public bool Edit(Action<PdfSharp.Pdf.PdfDocument> edit)
        {
            if (data == null)
            {
                return false;
            }
            try
            {
                Set(Edited(data, edit));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static byte[] Edited(byte[] bytes, Action<PdfSharp.Pdf.PdfDocument> edit)
        {
            using (MemoryStream input = new MemoryStream(bytes))
            using (MemoryStream output = new MemoryStream())
            {
                PdfSharp.Pdf.PdfDocument doc = PdfReader.Open(input, PdfDocumentOpenMode.Modify);
                edit(doc);
                doc.Save(output, false);
                return output.ToArray();
            }
        }

        /// <summary>
        /// The document as it would be saved: the pages with the drawing objects on them.
        /// </summary>
        public byte[] WithObjects()
        {
            if (Objects.Count == 0)
            {
                return data;
            }
            return Edited(data, doc =>
            {
                foreach (DrawObject o in Objects)
                {
                    Draw(doc, o);
                }
            });
        }

        public void ApplyObjects()
        {
            if (Objects.Count > 0)
            {
                Set(WithObjects());
                Objects.Clear();
            }
        }

        public bool SaveTo(string path)
        {
            if (data == null || string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                File.WriteAllBytes(path, WithObjects());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool AppendFile(string path)
        {
            return Edit(doc =>
            {
                using (PdfSharp.Pdf.PdfDocument source = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                {
                    foreach (PdfSharp.Pdf.PdfPage page in source.Pages)
                    {
                        doc.AddPage(page);
                    }
                }
            });
        }

        /// <summary>
        /// Appends an A4 page whose content is the given content-stream text.
        /// </summary>
        public bool AppendPage(string contents)
        {
            return Edit(doc =>
            {
                PdfSharp.Pdf.PdfPage page = doc.AddPage();
                page.Width = XUnit.FromPoint(595);
                page.Height = XUnit.FromPoint(842);
                page.Contents.CreateSingleContent().Stream.Value = Encoding.ASCII.GetBytes(contents);
            });
        }

        /// <summary>
        /// Puts a picture under or over one page (0-based), at the top left corner, in its own size.
        /// </summary>
        public bool Stamp(int index, Image picture, float widthPt, float heightPt, bool under)
        {
            using (MemoryStream png = new MemoryStream())
            {
                picture.Save(png, ImageFormat.Png);
                png.Position = 0;
                return Edit(doc =>
                {
                    using (XGraphics gfx = XGraphics.FromPdfPage(doc.Pages[index], under ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append))
                    using (XImage image = XImage.FromStream(png))
                    {
                        gfx.DrawImage(image, 0, 0, widthPt, heightPt);
                    }
                });
            }
        }

        private static XColor Colour(uint colorref, int alpha = 255)
        {
            return XColor.FromArgb(alpha, (int)(colorref & 0xFF), (int)((colorref >> 8) & 0xFF), (int)((colorref >> 16) & 0xFF));
        }

        private static void Draw(PdfSharp.Pdf.PdfDocument doc, DrawObject o)
        {
            TPDFDrawObjectRec r = o.Rec;
            PdfSharp.Pdf.PdfPage page = doc.Pages[r.PageNo];
            double top = (r.CreateOptions & 0x10000) != 0 ? page.Height.Point - r.y - r.h : r.y;
            XRect rect = new XRect(r.x, top, r.w, r.h);
            using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            {
                if (r.grtyp == 100)
                {
                    if (r.Angle != 0)
                    {
                        // the text runs along the box, turned counter-clockwise about its lower left corner
                        gfx.TranslateTransform(rect.X, rect.Bottom);
                        gfx.RotateTransform(-r.Angle);
                        rect = new XRect(0, 0, rect.Height, rect.Width);
                    }
                    XFont font = new XFont(string.IsNullOrEmpty(o.Font) ? "Arial" : o.Font, (r.FontSize == 0 ? 1200 : r.FontSize) / 100.0);
                    XStringFormat format = (r.ObjectOptions & 2048) != 0 ? XStringFormats.TopRight : (r.ObjectOptions & 4) != 0 ? XStringFormats.TopCenter : XStringFormats.TopLeft;
                    gfx.DrawString(o.Text ?? string.Empty, font, new XSolidBrush(Colour(r.ColorText)), rect, format);
                }
                else if (r.grtyp == 20)
                {
                    using (XImage image = XImage.FromFile(o.Text))
                    {
                        gfx.DrawImage(image, rect);
                    }
                }
                else
                {
                    XPen pen = new XPen(Colour(r.ColorPen), r.PenWidth == 0 ? 1 : r.PenWidth / 1000.0);
                    XBrush brush = (r.ObjectOptions & 16) != 0 ? new XSolidBrush(Colour((uint)r.ColorBrush, r.Alpha == 0 ? 255 : r.Alpha * 255 / 100)) : null;
                    if (r.grtyp == 2 || r.grtyp == 3)
                    {
                        gfx.DrawEllipse(pen, brush, rect);
                    }
                    else
                    {
                        gfx.DrawRectangle(pen, brush, rect);
                    }
                }
            }
        }

        public IReadOnlyList<EmbeddedFile> Attachments()
        {
            if (data != null && Pig.Advanced.TryGetEmbeddedFiles(out IReadOnlyList<EmbeddedFile> files))
            {
                return files;
            }
            return new EmbeddedFile[0];
        }

        /// <summary>
        /// The words of a page with their boxes, in points from the upper left corner of the page
        /// as shown (rotated), one HTML span a word.
        /// </summary>
        public string PositionedText(int index)
        {
            Page page = GetPage(index);
            double height = page.Height;
            StringBuilder html = new StringBuilder();
            foreach (Word word in page.GetWords())
            {
                var box = word.BoundingBox;
                html.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                    "<span style=\"position:absolute;left:{0:0.##}pt;top:{1:0.##}pt;width:{2:0.##}pt;height:{3:0.##}pt\">{4}</span>\r\n",
                    box.Left, height - box.Top, box.Width, box.Height, System.Net.WebUtility.HtmlEncode(word.Text));
            }
            return html.ToString();
        }

        /// <summary>
        /// Renders one page (0-based) to a PNG file with pdftoppm; args gives the resolution or size.
        /// </summary>
        public bool RenderPng(int index, string args, string pngPath)
        {
            string pdf = Path.GetTempFileName();
            string prefix = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                File.WriteAllBytes(pdf, WithObjects());
                ProcessStartInfo start = new ProcessStartInfo("pdftoppm", string.Format("-png -singlefile -f {0} -l {0} {1} \"{2}\" \"{3}\"", index + 1, args, pdf, prefix))
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                };
                using (Process process = Process.Start(start))
                {
                    process.StandardError.ReadToEnd();
                    process.WaitForExit();
                }
                if (!File.Exists(prefix + ".png"))
                {
                    return false;
                }
                if (File.Exists(pngPath))
                {
                    File.Delete(pngPath);
                }
                File.Move(prefix + ".png", pngPath);
                return true;
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        public Bitmap Render(int index, int dpi)
        {
            string png = Path.GetTempFileName();
            try
            {
                if (!RenderPng(index, "-r " + dpi, png))
                {
                    return null;
                }
                using (Bitmap file = new Bitmap(png))
                {
                    return new Bitmap(file);
                }
            }
            finally
            {
                File.Delete(png);
            }
        }
    }
}

/*
 * Runs one PDF job per process through the WPViewPDF viewer, chosen by the number in the first
 * argument. PDF_LOAD prints the page count and any embedded invoice XML, then renders each page to
 * a PNG and prints its rotation, sizes, Base64 page text and Base64 file name; PDF_STAMP merges a
 * metafile under or over one page and saves the result. Options come from appSettings through
 * ConfigSettings, and tracing is gated by the EnvSettings switch. Console lines read "tag value",
 * tag 1 for data and 0 for errors or the end marker; the exit code is 1 on success, 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WPViewPDF;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using pelsaria.Belege.skaproc.Properties;

namespace pelsaria.Belege.skaproc
{
	public class Operations
	{
		/// <summary>
		/// Member names are used verbatim through ToString as appSettings keys, so renaming a
		/// member changes the key read from the configuration file.
		/// </summary>
		private enum SettingKeys
		{
			omitbase64log,
			savepicture,
			showpicture,
			scale,
			exportsize,
			baseline,
			loghtml,
			writeimage,
			consolecomplete,
			savexml,
			disable_shade
		}
		/// <summary>
		/// Attachment names that ExtractXml searches for in this order; NONE is what it reports
		/// when none of them is embedded.
		/// </summary>
		private class Filenames
		{
			public const string NONE = "none";
			public const string ZUGFeRD10 = "zugferd-invoice.xml";
			public const string ZUGFeRD20 = "factur-x.xml";
			public const string XRechnung = "xrechnung.xml";
		}
		/// <summary>
		/// Selects which pair GetScale hands back: the page size reported by the viewer (PDF) or
		/// the caller's OCR target size (OcrSize).
		/// </summary>
		private enum Scale
		{
            PDF,
            OcrSize,
        }
        /// <summary>
        /// Control that paints one page through the viewer's print-to-device-context commands;
        /// NewLoadPDF uses it with DrawToBitmap only when the writeimage setting is false.
        /// </summary>
        private class PDFPictureBox : System.Windows.Forms.PictureBox
        {
            public PDFPictureBox(WPViewPDF.PDFViewer viewer, Size bitmapSize, uint iDrawingPage, int iRotation)
            {
                this.viewer = viewer;
                this.bitmapSize = bitmapSize;
                this.iDrawingPage = iDrawingPage;
                this.iRotation = iRotation;

                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

                this.BackColor = Color.White;
                // Quarter turns lay the page sideways, so a 1000×1400 bitmap size with rotation
                // 270 gives a 1400×1000 control.
                if (iRotation == 90 || iRotation == 270)
                {
                    this.Size = new Size(bitmapSize.Height, bitmapSize.Width);
                }
                else
                {
                    this.Size = bitmapSize;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Rendering errors are traced at Error level and not rethrown, so one bad paint
                // does not end DrawToBitmap with an exception.
                try
                {
                    IntPtr hDC = e.Graphics.GetHdc();
                    PrintHDC(this.iDrawingPage, hDC, -this.Size.Width, -this.Size.Height);
                    e.Graphics.ReleaseHdc();
                }
                catch (Exception ex)
                {
                    if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
                    {
                        Trace.WriteLine(ex.ToString());
                    }
                }
            }
            /// <summary>
            /// The extent and page number are set first because COMPDF_PRINT_HDC draws using the
            /// values the earlier commands left in the viewer; a result of zero or more counts as
            /// success.
            /// </summary>
            public bool PrintHDC(uint PageNO, IntPtr DC, int ResXorW, int ResYorH)
            {
                viewer.Command((uint)CommandMessages.COMPDF_SETPRINTER_IMAGEX, ResXorW);
                viewer.Command((uint)CommandMessages.COMPDF_SETPRINTER_IMAGEY, ResYorH);
                viewer.Command((uint)CommandMessages.COMPDF_SET_PRINTER_PAGE_NO, PageNO);
                return viewer.Command((uint)CommandMessages.COMPDF_PRINT_HDC, DC) >= 0;
            }

            private WPViewPDF.PDFViewer viewer;
            private Size bitmapSize;
            private uint iDrawingPage;
            private int iRotation;
        }

        /// <summary>
        /// Every page image written by NewLoadPDF gets this extension, because the outext argument
        /// is overwritten with it.
        /// </summary>
        private const string DefaultOutext = ".png";
        /// <summary>
        /// Value nBaseline falls back to when the baseline setting does not parse as an integer.
        /// </summary>
        private const int BaselineDefault = 2;
		/// <summary>
		/// Threshold for informational traces: they appear only when the switch level is Info or
		/// Verbose.
		/// </summary>
		private static TraceLevel TraceOperations = TraceLevel.Info;
        /// <summary>
        /// License name, key and number that GetViewer passes to ViewerStart for every viewer it
        /// creates.
        /// </summary>
        private const string gsLicenseName = "YOUR-LICENSE-NAME";
        private const string gsLicense = "YOUR-LICENSE-KEY";
        private const int glLicenseNumber = 0;
        /// <summary>
        /// External decoder command handed to each viewer through COMPDF_SETIMAGDECODER; its {dll},
        /// {in} and {out} tokens are passed as written, nothing in this code replaces them.
        /// </summary>
        private const string gsJBig = "{dll}jbig2dec.exe {in} -o {out}";

        /// <summary>
        /// When true, WriteConsole only collects lines in a StringBuilder and the caller prints the
        /// whole block at the end; when false each line goes to stdout at once. Each operation sets
        /// it from the consolecomplete setting.
        /// </summary>
        private bool ConsoleComplete { get; set; }

        /// <summary>
        /// Traces the command line at Info level, then runs DoOp; only IOException is caught here,
        /// since DoOp handles every other exception itself.
        /// </summary>
        [STAThread]
		static void Main(string[] args)
		{
            // IntPtr.Size is 8 in a 64-bit process, giving wPDFViewPlus05x64.dll there and
            // wPDFViewPlus05.dll otherwise, both from the application directory; this runs before
            // DoOp creates any viewer.
            WPViewPDF.PDFViewer.SetDLLName(AppDomain.CurrentDomain.BaseDirectory + "wPDFViewPlus05" + (IntPtr.Size == 8 ? "x64.dll" : ".dll"));
            if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Info)
            {
                StringBuilder traceData = new StringBuilder();
                DateTime now = DateTime.Now;
                traceData.AppendLine("=====================================");
                traceData.AppendLine("skaproc.exe");
                traceData.AppendLine("=====================================");
                traceData.AppendFormat("Neuer Aufruf: {0} {1}", now.ToShortDateString(), now.ToShortTimeString());
                traceData.AppendLine();
                traceData.AppendLine(Assembly.GetExecutingAssembly().GetName().FullName);
                traceData.AppendLine("Kommandozeile:");
                for (int i = 0; i != args.Length; i++)
                {
                    traceData.AppendLine(string.Format("{0}: {1}", i, args[i]));
                }
                Trace.WriteLine(traceData.ToString());
            }
            try
            {
                Operations ops = new Operations();
                ops.DoOp(args);
            }
            catch (System.IO.IOException ioenex)
            {
                Console.WriteLine("ERROR: {0}", ioenex.Message);
            }
        }

		/// <summary>
		/// Parses param[0] as the Operation number and dispatches to it. A bad number, a missing
		/// argument index or any failure inside an operation lands in the catch, goes to stderr and
		/// leaves exit code 0; a number matching neither case leaves the exit code untouched.
		/// </summary>
		public void DoOp(string[] param)
		{
			if (EnvSettings.TraceSkaproc.Level >= Operations.TraceOperations)
			{
				Trace.WriteLine(EnvSettings.TraceSkaproc.Attributes);
			}
			try
			{
				Operation operation = (Operation)int.Parse(param[0]);
				switch (operation)
				{
					case Operation.PDF_LOAD:
						// After the operation number PDF_LOAD needs file, OCR width, OCR height,
						// output directory, file name and extension; with fewer, the usage text is
						// printed under tag 0 and the exit code is 0.
						if (param.Length < 7)
						{
							StringBuilder sw = new StringBuilder();
							WriteConsole(sw, Const.s0, Resources.PDFLOAD_PARAMS, string.Empty);
							Environment.ExitCode = 0;
							return;
						}
						// Widths and heights go through int.Parse, so non-numeric sizes throw into
						// the catch below.
						Environment.ExitCode = (this.NewLoadPDF(param[1], int.Parse(param[2]), int.Parse(param[3]), param[4], param[5], param[6]) ? 1 : 0);
						return;
					case Operation.PDF_STAMP:
						if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Verbose)
						{
							Trace.WriteLine("----Stamp----");
						}
						// Arguments are PDF path, metafile path, zero-based page index, save path,
						// and true for underlay or false for overlay; bool.Parse accepts only true
						// or false in any case.
						Environment.ExitCode = (this.StampPDF(param[1], new Metafile(param[2]), int.Parse(param[3]), param[4], bool.Parse(param[5])) ? 1 : 0);
						break;
				}
			}
			catch (Exception ex)
			{
				WriteError(ex, string.Empty);
				if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
				{
					Trace.WriteLine(ex);
				}
				Environment.ExitCode = 0;
			}
		}

		/// <summary>
		/// Opens the file with its associated program through the shell; a failure is written to
		/// both stdout and stderr and returned as false, never thrown.
		/// </summary>
		private bool ShowFile(string path)
		{
			bool result;
			try
			{
				result = (Process.Start(new ProcessStartInfo(path)
				{
					UseShellExecute = true,
					Verb = "open",
					WindowStyle = ProcessWindowStyle.Normal
				}) != null);
			}
			catch (Exception e)
			{
				WriteException(Console.Out, e);
				WriteException(Console.Error, e);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Writes type, message and source, then the file name and fusion log for assembly-load
		/// failures, the HRESULT for external errors as eight hex digits (ErrorCode -1 prints
		/// hr=FFFFFFFF), each ex.Data entry and the current directory.
		/// </summary>
		private void WriteException(TextWriter tw, Exception ex)
		{
			tw.WriteLine(ex.GetType().ToString());
			tw.WriteLine(ex.Message);
			tw.WriteLine(ex.Source);
			FileLoadException fileloadex = ex as FileLoadException;
			if (fileloadex != null)
			{
				tw.WriteLine(fileloadex.FileName);
				tw.WriteLine(fileloadex.FusionLog);
			}
			ExternalException extex = ex as ExternalException;
			if (extex != null)
			{
				tw.WriteLine(string.Format("hr={0:X8}", extex.ErrorCode));
			}
			foreach (object msg in ex.Data)
			{
				tw.WriteLine(msg);
			}
			tw.WriteLine(string.Format("CurrentDirectory: {0}", Environment.CurrentDirectory));
		}

		/// <summary>
		/// Traces "tag value (hint)", or "tag (hint)" when value is empty, and only when the switch
		/// level reaches Info.
		/// </summary>
		private void Log(string tag, string value, string hint)
		{
			if (EnvSettings.TraceSkaproc.Level >= Operations.TraceOperations)
			{
				StringBuilder sb = new StringBuilder();
				if (!string.IsNullOrEmpty(value))
				{
					sb.AppendLine(string.Format("{0} {1} ({2})", tag, value, hint));
				}
				else
				{
					sb.AppendLine(string.Format("{0} ({1})", tag, hint));
				}
				Trace.WriteLine(sb.ToString());
			}
		}

		/// <summary>
		/// Emits "tag value", or the bare tag when value is empty and exportEmpty is false, to
		/// stdout unless ConsoleComplete and to sw when one is given. The trace copy shows
		/// "&lt;omitted&gt;" instead of the value when omitlog is set, which keeps long Base64 text
		/// out of the log.
		/// </summary>
		private void WriteConsole(StringBuilder sw, string tag, string value, string hint, bool omitlog = false, bool exportEmpty = false)
		{
			// The non-short-circuit | evaluates both sides; with exportEmpty an empty value still
			// yields "1 " with a trailing space rather than the bare tag.
			if (!string.IsNullOrEmpty(value) | exportEmpty)
			{
				string text = string.Format("{0} {1}", tag, value);
				if (!ConsoleComplete) { Output.WriteLine(text); };
                if (sw != null) { sw.AppendLine(text); };
			}
			else
			{
				if (!ConsoleComplete) { Output.WriteLine(tag); };
                if (sw != null) { sw.AppendLine(tag); };
            }
            if (!ConsoleComplete) { Output.Flush(); };
            Log(tag, (omitlog ? "<omitted>" : value), hint);
		}

		/// <summary>
		/// Writes an already assembled block unconditionally; the operations use it to print the
		/// collected ConsoleComplete output or a closing error line.
		/// </summary>
		private void WriteConsole(string text)
		{
			Output.WriteLine(text);
			Output.Flush();
		}

		/// <summary>
		/// Always writes the hint and the exception details to stderr, whatever the trace settings;
		/// at Error level the same details, prefixed by type and hint, also go to the trace.
		/// </summary>
		private void WriteError(Exception ex, string hint)
		{
			Error.WriteLine(hint);
			WriteException(Error, ex);
			Error.Flush();
			if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
			{
				StringBuilder sb = new StringBuilder();
				StringWriter sw = new StringWriter(sb);
				sb.AppendFormat("{0} ({1})", ex.GetType().ToString(), hint);
				sb.AppendLine();
				WriteException(sw, ex);
				sw.Flush();
				sw.Close();
				sw.Dispose();
				Trace.WriteLine(sb.ToString());
			}
		}

		/// <summary>
		/// Console streams are looked up on every access, so a redirection made with Console.SetOut
		/// or SetError applies to all later writes.
		/// </summary>
		private static TextWriter Output
		{
			get
			{
				return Console.Out;
			}
		}

		private static TextWriter Error
		{
			get
			{
				return Console.Error;
			}
		}

		/// <summary>
		/// Picks the path from which of outdir and outfilename are given. With outdir "C:\out",
		/// outfilename "inv", i 2 and ".png" the result is "C:\out\inv.2.png"; without outfilename
		/// a random name replaces "inv"; without outdir the temp folder is used.
		/// </summary>
		private string MakeFilename(string outdir, string outfilename, int i, string outext)
		{
			// An empty or null extension falls back to .png.
			outext = (!string.IsNullOrEmpty(outext) ? outext : Operations.DefaultOutext);
			string result;
			bool outfnempty = string.IsNullOrEmpty(outfilename);
			bool outdirempty = string.IsNullOrEmpty(outdir);
			if (outfnempty && !outdirempty)
			{
				result = Path.Combine(outdir, string.Format("{0}.{1}{2}", Path.GetRandomFileName(), i, outext));
			}
			else if (!outfnempty && outdirempty)
			{
				// Path.GetTempPath ends with a directory separator, so plain concatenation gives a
				// valid path.
				result = Path.GetTempPath() + string.Format("{0}.{1}{2}", outfilename, i, outext);
			}
			else if (outfnempty && outdirempty)
			{
				// With neither value given there is no page index; each call relies on a fresh
				// random name to stay distinct.
				result = Path.GetTempPath() + Path.GetRandomFileName() + outext;
			}
			else
			{
				result = Path.Combine(outdir, string.Format("{0}.{1}{2}", outfilename, i, outext));
			}
			return result;
		}

		/// <summary>
		/// Copies the file into savefilepath under the same name; File.Copy without overwrite
		/// throws when the target already exists, and inside the page loop that ends the run with
		/// false.
		/// </summary>
		private string SaveFile(string path, string savefilepath)
		{
			string filename = Path.GetFileName(path);
			string destination = Path.Combine(savefilepath, filename);
			File.Copy(path, destination);
			return destination;
		}

		private void Swap<T>(ref T a, ref T b)
		{
			T t = a;
			a = b;
			b = t;
		}

		/// <summary>
		/// The incoming width and height are ignored; for example OcrSize with OCR 1200×1700 and
		/// page 595×842 sets 1200×1700, PDF sets 595×842.
		/// </summary>
		private void GetScale(Operations.Scale DoExportSize, ref int width, ref int height, int ocrwidth, int ocrheight, int pagewidth, int pageheight)
		{
			switch (DoExportSize)
			{
				case Operations.Scale.PDF:
					width = pagewidth;
					height = pageheight;
					break;
				case Operations.Scale.OcrSize:
					width = ocrwidth;
					height = ocrheight;
					break;
			}
		}

		/// <summary>
		/// Tries the three names in Filenames order and stops at the first attachment found,
		/// decoding its bytes as UTF-8 into xml. With no match xml becomes "-1" and "none" is
		/// returned, and that "-1" is later Base64-encoded and printed like real XML.
		/// </summary>
		private string ExtractXml(PDFViewer viewer, ref string xml)
		{
			System.IO.MemoryStream ms = null;
			if (ZugferdHelper.ExtractZugferd(viewer, Filenames.ZUGFeRD10, out ms))
			{
				xml = Encoding.UTF8.GetString(ms.ToArray());
				return Filenames.ZUGFeRD10;
			}
			else if (ZugferdHelper.ExtractZugferd(viewer, Filenames.ZUGFeRD20, out ms))
			{
				xml = Encoding.UTF8.GetString(ms.ToArray());
				return Filenames.ZUGFeRD20;
			}
			else if (ZugferdHelper.ExtractZugferd(viewer, Filenames.XRechnung, out ms))
			{
				xml = Encoding.UTF8.GetString(ms.ToArray());
				return Filenames.XRechnung;
			}
			xml = "-1";
			return Filenames.NONE;
		}

		/// <summary>
		/// Lädt die PDF-Datei, exportiert jede Seite als Bitmap und gibt Seitentext und eingebettete Rechnungs-XML auf der Konsole aus
		/// </summary>
		/// <param name="file">Dateiname mit Pfad der PDF-Datei, ins Bitmap verpackt werden sollte</param>
		/// <param name="ocrwidth">Breite des Zielbitmaps (Ausgabe erfolgt im gekippten Zustand oder nicht)</param>
		/// <param name="ocrheight">Höhe des Zielbitmaps (Ausgabe erfolgt im gekippten Zustand oder nicht)</param>
		/// <param name="outdir">Ausgabeverzeichnis der Zielbitmaps. Der Ausgabename wird mit Random-Stringart und einer laufenden Nummer erzeugt. Gibt es keine Ordner, wird TEMPpath verwendet
		/// Ein HTM-File wird mit gleichem Aufbau wie beim Bitmap erzeugt.</param>
		/// <param name="outfilename">Ausgabename der Zielbitmaps. Ist ein outdir angegeben, wird er mit laufender Nummer statt Random-String geschrieben. Ist kein outdir angegeben, wird outfielname mit laufender Nummer geschrieben.</param>
		/// <param name="outext">Erweiterung des Ausgabedateinamens. Wird nicht verwendet, es wird immer .png geschrieben</param>
		/// <returns>true, wenn es so läuft wie gewünscht, ansonsten false</returns>
		private bool NewLoadPDF(string file, int ocrwidth, int ocrheight, string outdir, string outfilename, string outext)
		{
			bool flag = false;
			// showpicture must equal "true" in any case; then every rendered page is opened with
			// ShowFile.
			string show = ConfigSettings.GetSetting(SettingKeys.showpicture.ToString());
			flag = (string.Compare(show, bool.TrueString, true) == 0);
			//Zusatzparameter, die aus den Application Settings kommen (app.config)
			string savepicture = ConfigSettings.GetSetting(SettingKeys.savepicture.ToString());
			bool saveimage = !string.IsNullOrEmpty(savepicture); // ist der Pfad nicht leer - soll er geschrieben werden
			string htmlLog = ConfigSettings.GetSetting(SettingKeys.loghtml.ToString());
			// loghtml enabled writes each page's text as an .htm file next to the image and traces
			// it.
			bool htmLog = string.Compare(htmlLog, bool.TrueString, true) == 0;

			string savexml = ConfigSettings.GetSetting(SettingKeys.savexml.ToString());
			// A non-empty savexml names a folder that receives the extracted invoice XML.
			bool xmlwrite = !string.IsNullOrEmpty(savexml);

			// The scale key sets the rendered bitmap size (default OcrSize) and the exportsize key
			// sets the size printed to the console (default PDF); an unparsable value falls back
			// to that default, and Enum.TryParse also accepts the numbers 0 and 1.
			Scale DoExportSize = Scale.OcrSize;
			string exportScale = ConfigSettings.GetSetting(SettingKeys.scale.ToString());
			if (!string.IsNullOrEmpty(exportScale))
			{
				if (!Enum.TryParse(exportScale, true, out DoExportSize))
					DoExportSize = Scale.OcrSize;
			}
			Scale DoExportBaseline = Scale.PDF;
			string exportBaseline = ConfigSettings.GetSetting(SettingKeys.exportsize.ToString());
			if (!string.IsNullOrEmpty(exportBaseline))
			{
				if (!Enum.TryParse(exportBaseline, true, out DoExportBaseline))
					DoExportBaseline = Scale.PDF;
			}
			// Only an integer baseline setting enables the text option; for "3",
			// COMPDF_GetTextSetOptions is sent with 3 before each page's text is read, while empty
			// or non-numeric text leaves it off.
			string baseline = ConfigSettings.GetSetting(SettingKeys.baseline.ToString());
			bool doBaseline = !string.IsNullOrEmpty(baseline);
			int nBaseline = BaselineDefault;
			if (!int.TryParse(baseline, out nBaseline))
			{
				doBaseline = false;
				nBaseline = BaselineDefault;
			}
			bool disableShadeCommand = !!false;
			// Any non-zero integer enables the shade command; zero, empty or non-numeric text
			// leaves it off.
			string disableShade = ConfigSettings.GetSetting(SettingKeys.disable_shade.ToString());
			if (!string.IsNullOrEmpty(disableShade))
			{
				int i = 0;
				if (int.TryParse(disableShade, out i))
				{
					disableShadeCommand = (i != 0);
                }
			}
			
			// The outext argument is discarded here, so every image is a .png.
			outext = Operations.DefaultOutext;

            // A savepicture folder that cannot be created only turns copying off; the run
            // continues.
            if (saveimage)
			{
				try
				{
					if (!Directory.Exists(savepicture))
					{
						Directory.CreateDirectory(savepicture);
					}
				}
				catch (Exception ex)
				{
					if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendFormat("savepicture: Verzeichnis existiert nicht und lässt sich nicht anlegen: {0}", savepicture);
						sb.AppendLine();
						sb.Append(ex.ToString());
						sb.AppendLine();
						Trace.WriteLine(sb.ToString());
					}
					saveimage = false;
				}
			}
			// As with savepicture, an uncreatable savexml folder turns XML saving off instead of
			// failing.
			if (xmlwrite)
			{
				try
				{
					if (!Directory.Exists(savexml))
					{
						Directory.CreateDirectory(savexml);
					}
				}
				catch (Exception ex)
				{
					if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendFormat("savexml: Verzeichnis existiert nicht und lässt sich nicht anlegen: {0}", savexml);
						sb.AppendLine();
						sb.Append(ex.ToString());
						sb.AppendLine();
						Trace.WriteLine(sb.ToString());
					}
					xmlwrite = false;
				}
			}

			string logbase64 = ConfigSettings.GetSetting(SettingKeys.omitbase64log.ToString());
			// omitbase64log equal to "true" in any case hides the per-page Base64 text in the
			// trace, not on the console.
			bool omitbase64log = string.Compare(logbase64, bool.TrueString, true) == 0;

			// Collected output is the default here; only the literal "false" in any case switches
			// to printing line by line.
			ConsoleComplete = true;
			string console = ConfigSettings.GetSetting(SettingKeys.consolecomplete.ToString());
			if (string.Compare(console, bool.FalseString, true) == 0)
			{
				ConsoleComplete = false;
			}

			//Zusatzvariablen, die für den Ablauf benötigt werden
			StringBuilder sw = new StringBuilder();
			// Declared outside the try so the finally block can dispose it on every early return.
			PDFViewer pdfViewer = null;
			try
			{
				int iTotalPages;
				try
				{
					// GetViewer returns null on failure, so reading PageCount then throws and is
					// reported here under tag 0 with a false result.
					pdfViewer = GetViewer(file);
					iTotalPages = pdfViewer.PageCount;
					// The first data line is "1 <page count>", for example "1 3".
					WriteConsole(sw, "1", iTotalPages.ToString(), "iPages");
				}
				catch (Exception ex)
				{
					WriteConsole(sw, Const.s0, ex.Message, string.Empty);
					WriteError(ex, string.Empty);
					if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
					{
						Trace.WriteLine(ex.ToString());
					}
					return false;
				}

				string attachment = string.Empty;
				// Prints the attachment name and then its Base64 text; with no invoice the lines
				// are "1 none" and the Base64 of "-1".
				string strFilename = ExtractXml(pdfViewer, ref attachment);
				WriteConsole(sw, "1", strFilename, "filename");
				string strbase64encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(attachment), Base64FormattingOptions.None);
				WriteConsole(sw, "1", strbase64encoded, "xml");

                // writeimage is on unless the setting equals "false" in any case; on means the
                // viewer writes the PNG itself, off means painting through PDFPictureBox.
                string regwrite = ConfigSettings.GetSetting(SettingKeys.writeimage.ToString());
                bool bWriteImage = true;
                if (!string.IsNullOrEmpty(regwrite))
                {
                    bWriteImage = (string.Compare(regwrite, false.ToString(), true) != 0);
                }


                if (xmlwrite)
                {
					// The XML file uses page index 0 and the savexml folder; File.AppendAllText
					// appends when that file already exists, so a repeated run with the same
					// outfilename makes it grow.
					string xmlfilename = MakeFilename(savexml, outfilename, 0, ".xml");
					if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
					{
                       Trace.WriteLine($"XML-File={{{xmlfilename}}}");
					}
					File.AppendAllText(xmlfilename, attachment);
				}
				if (disableShadeCommand)
				{
					// Sent once before the page loop, before any page is rendered.
					pdfViewer.Command(Const.COMPDF_DisableShadeCommand, 1);
				}
				for (int i = 0; i < iTotalPages; i++)
				{
					try
					{
						int iPageRotation = pdfViewer.Command((int)WPViewPDF.CommandMessages.COMPDF_GetPageRotation, i);
						// Odd quarter turns count as sideways: 90 gives 1 and 270 gives 3, while 0
						// and 180 are even; a negative value such as -90 gives -1 in C# and is not
						// treated as sideways.
						bool bToggled = Math.Round((double)iPageRotation / 90f) % 2 == 1;
						int iPageWidth = pdfViewer.Command((int)WPViewPDF.CommandMessages.COMPDF_GETPAGEX, i);
						int iPageHeight = pdfViewer.Command((int)WPViewPDF.CommandMessages.COMPDF_GETPAGEY, i);
						// For example a 595×842 page with rotation 90 becomes 842×595, and OCR
						// 1200×1700 becomes 1700×1200 for this page only.
						if (bToggled)
						{
							// Tauscht die Abmessungen der PDF
							Swap(ref iPageWidth, ref iPageHeight);
							// Tauscht die Abmessungen des Rückgabebitmaps
							Swap(ref ocrheight, ref ocrwidth);
						}
						if (doBaseline)
						{
							// Sent before every page's text read rather than once, so each
							// GetPageTextW call runs with it set.
							pdfViewer.Command(Const.COMPDF_GetTextSetOptions, (int)nBaseline);
						}
						string xyhtm = string.Empty;
						// A failed text read is only traced; the page goes on with empty text,
						// which is still printed because the page-text line is written with
						// exportEmpty.
						try
						{
							int ii = i;
							//natives Lesen des Textes, der benötigt wird für das Highlighting:
							xyhtm = pdfViewer.GetPageTextW(ii, Const.sXyhtm);
						}
						catch (Exception ex)
						{
							if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
							{
								Trace.WriteLine(ex);
							}
						}

						// Base64 keeps the multi-line markup on a single console line.
						string strbase64encodedXYHTM = Convert.ToBase64String(Encoding.UTF8.GetBytes(xyhtm), Base64FormattingOptions.None);
						//Entwicklungszwecke - logt die HTML
						if (htmLog)
						{
							Log(Const.s1, xyhtm, Const.sXyhtm);
							// The .htm name follows the image pattern, for example name.0.htm for
							// page 0.
							string htmfilename = MakeFilename(outdir, outfilename, i, ".htm");
							if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
							{
                                Trace.WriteLine($"HTML-Log={{{htmfilename}}}");
							}
							File.AppendAllText(htmfilename, xyhtm);
							if (saveimage)
							{
								SaveFile(htmfilename, savepicture);
							}
						}
						// The name ends in .png; a directory that is missing and cannot be created
						// ends the whole run with false.
						string filename = MakeFilename(outdir, outfilename, i, outext);
						try
						{
							string dir = Path.GetDirectoryName(filename);
							if (!Directory.Exists(dir))
							{
								Directory.CreateDirectory(dir);
							}
						}
						catch (Exception ex)
						{
							WriteConsole(sw, Const.s0, ex.Message, "bmp.Save(path)");
							WriteError(ex, "bmp.Save(path)");
							return false;
						}
						int iPageWidthOrg = 0;
						int iPageHeightOrg = 0;
						int iExportWidth = 0;
						int iExportHeight = 0;
						// Each page gets two sizes: the export pair from the exportsize setting is
						// only printed, the page pair from the scale setting sizes the bitmap.
						// With defaults, a 595×842 page and OCR 1200×1700 print 595;842 and render
						// 1200×1700.
						GetScale(DoExportBaseline, ref iExportWidth, ref iExportHeight, ocrwidth, ocrheight, iPageWidth, iPageHeight);
						GetScale(DoExportSize, ref iPageWidthOrg, ref iPageHeightOrg, ocrwidth, ocrheight, iPageWidth, iPageHeight);
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("-----Abmessungen/Anfang-----");
						sb.AppendFormat("Abmessungen PDF (vor Skalierung): {0}/{1}", iPageWidth, iPageHeight);
						sb.AppendLine();
						sb.AppendFormat("Abmessungen OCR-Size (quasi nach Skalierung): {0}/{1}", ocrwidth, ocrheight);
						sb.AppendLine();
						sb.AppendLine("-----Export-Abmessungen (Rückmeldung)-----");
						sb.AppendFormat("Skalierungsart: {0}", DoExportBaseline.ToString());
						sb.AppendLine();
						sb.AppendFormat("Abmessungen: {0}/{1}", iExportWidth, iExportHeight);
						sb.AppendLine();
						sb.AppendLine("-----Bitmap-Abmessungen-----");
						sb.AppendFormat("Skalierungsart: {0}", DoExportSize.ToString());
						sb.AppendLine();
						sb.AppendFormat("Abmessungen: {0}/{1}", iPageWidthOrg, iPageHeightOrg);
						sb.AppendLine();
						sb.AppendLine("-----Abmessungen/Ende-----");
						if (EnvSettings.TraceSkaproc.Level >= TraceOperations)
						{
							Trace.WriteLine(sb.ToString());
						}

						if (bWriteImage)
                        {
							// Only one dimension goes to the viewer: the width for sideways pages,
							// the height otherwise.
							pdfViewer.WriteBitmap(i, BitmapFormat.BITMAP_PNG24_MEM, filename, 200, 0,
							bToggled ? iPageWidthOrg : iPageHeightOrg,
							0);
						}
						else
						{
                            // The control swaps its own size for rotation 90 or 270, then is drawn
                            // into a bitmap of the unswapped size.
                            PDFPictureBox picbox = new PDFPictureBox(pdfViewer, new System.Drawing.Size(iPageWidthOrg, iPageHeightOrg), (uint)i, iPageRotation);
                            Bitmap bmp = new Bitmap(iPageWidthOrg, iPageHeightOrg, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                            picbox.DrawToBitmap(bmp, new Rectangle(0, 0, iPageWidthOrg, iPageHeightOrg));

							if (bToggled)
							{
								// Rotation 90 turns the bitmap by 90 degrees; every other sideways
								// rotation turns it by 270.
								if (iPageRotation == 90)
								{
									bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
								}
								else
								{
									bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
								}
							}

							try
							{
								bmp.Save(filename);
							}
							catch (Exception ex)
							{
								WriteConsole(sw, Const.s0, ex.Message, "bmp.Save(path)");
								WriteError(ex, "bmp.Save(path)");
								return false;
							}
							picbox.Dispose();
							bmp.Dispose();
						}
						// Per-page lines follow in this order: rotation, sideways flag 1 or 0,
						// "width;height" of the export size, Base64 page text and Base64 file
						// name; a 595×842 page at rotation 90 with the PDF export size gives "1
						// 90", "1 1", "1 842;595".
						WriteConsole(sw, Const.s1, iPageRotation.ToString(), "iPageRotation");
						WriteConsole(sw, Const.s1, (bToggled ? Const.s1 : Const.s0), "bToggled");
						string iExportParam = iExportWidth.ToString() + ";" + iExportHeight.ToString();
						WriteConsole(sw, Const.s1, iExportParam, string.Format("Breite/Höhe (Export: {0}; Skalierung: {1} {2}/{3}) ", DoExportBaseline.ToString(), DoExportSize.ToString(), iPageWidthOrg, iPageHeightOrg));
						WriteConsole(sw, Const.s1, strbase64encodedXYHTM, Const.sXyhtm, omitbase64log, true);
						string strbase64encodedFilename = Convert.ToBase64String(Encoding.UTF8.GetBytes(filename), Base64FormattingOptions.None);
						WriteConsole(sw, Const.s1, strbase64encodedFilename, "Dateiname");
						if (flag)
						{
							ShowFile(filename);
						}
						// The copy is made after the file name has been printed, so a failing copy
						// still ends the run with false.
						if (saveimage)
						{
							SaveFile(filename, savepicture);
						}
						if (bToggled)
						{
							// Tauscht die Abmessungen des Rückgabebitmaps für die nächste Seite zurück
							Swap(ref ocrheight, ref ocrwidth);
						}
					}
					catch (Exception ex)
					{
						// A failure on any page prints its message under tag 0 and skips the
						// remaining pages; with ConsoleComplete the lines collected so far are not
						// printed.
						WriteConsole(sw, Const.s0, ex.Message, "Exception");
						WriteError(ex, "Exception");
						return false;
					}
					System.GC.Collect();
				}
				// The end marker "0 end" is the last line; with ConsoleComplete the whole block is
				// printed only here.
				WriteConsole(sw, Const.s0, "end", "Ende");
				pdfViewer.Dispose();
				// Cleared after disposal so the finally block does not dispose the viewer a second
				// time.
				pdfViewer = null;
				if (ConsoleComplete) { WriteConsole(sw.ToString()); };
				if (EnvSettings.TraceSkaproc.Level >= Operations.TraceOperations)
				{
					Trace.WriteLine(sw.ToString());
				}
				return true;
			}
			catch (Exception ex)
			{
				// Errors outside the page loop print the single line "0 0" when output is
				// collected.
				if (ConsoleComplete)
                {
                    string formattedoutput = string.Format("{0} {1}", Const.s0, 0);
                    WriteConsole(formattedoutput);
				}
                if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
				{
					Trace.WriteLine(ex);
				}
				return false;
			}
			finally
			{
				if (pdfViewer != null)
				{
					pdfViewer.Dispose();
				}
			}
		}
		/// <summary>
		/// Loads the PDF, merges the metafile onto page iPage, zero-based here and sent one-based
		/// as text, and saves to save_path. Failures throw and are reported by DoOp, so a normal
		/// return is true. Unlike NewLoadPDF, collected output is used only when consolecomplete is
		/// literally true; an empty setting prints line by line.
		/// </summary>
		private bool StampPDF(string file, Metafile meta, int iPage, string save_path, bool bUnder)
		{
			string sConsole = ConfigSettings.GetSetting(SettingKeys.consolecomplete.ToString());
			bool bConsole = true;
			ConsoleComplete = (string.Compare(sConsole, bConsole.ToString(), true) == 0);
			PDFViewer pdfViewer = null;
			try
			{
				pdfViewer = GetViewer(file);
				int iRet = pdfViewer.CommandStrEx(
						bUnder ? (int)CommandMessages.COMPDF_MERGE_HBITMAP_UNDERLAY : (int)CommandMessages.COMPDF_MERGE_HBITMAP_OVERLAY,
						(iPage+1).ToString(),
						(long)meta.GetHenhmetafile()); // whole: an int cuts a 64-bit handle
				if (iRet >= 0)
				{
					// Saving is attempted only when the merge returned zero or more.
					if(pdfViewer.CommandStr((int)CommandMessages.COMPDF_SAVE_AS, save_path) >= 0)
					{
						StringBuilder sb = new StringBuilder();
						// The value is empty, so the console line is just "1"; "StampPDF" appears
						// only in the trace.
						WriteConsole(sb, Const.s1, string.Empty, "StampPDF");
						if (ConsoleComplete) { WriteConsole(sb.ToString()); };
						bConsole = true;
					}
					else
					{
						throw new Exception("Fehler beim Speichern der gestempelten Datei.");
					}
				}
				else
				{
					throw new Exception("Fehler beim Stempeln.");
				}
			}
			finally
			{
				if (pdfViewer != null)
				{
					pdfViewer.Dispose();
				}
			}
			return bConsole;
		}
		/// <summary>
		/// Starts a licensed viewer, sets the external image decoder and loads a copy of the file;
		/// any failure is traced and yields null, so callers see the error only when they use the
		/// result.
		/// </summary>
		private static WPViewPDF.PDFViewer GetViewer(string file)
		{
			try
			{
                PDFViewer pdfViewer = new PDFViewer();
                pdfViewer.ViewerStart(gsLicenseName, gsLicense, glLicenseNumber);
                pdfViewer.CommandStr((int)CommandMessages.COMPDF_SETIMAGDECODER, gsJBig);
				pdfViewer.LoadFromFileAsCopy(file);
                return pdfViewer;
			}
			catch (Exception ex)
			{
				if (EnvSettings.TraceSkaproc.Level >= TraceLevel.Error)
				{
					Trace.WriteLine(ex.ToString());
				}
				return null;
			}
		}
	}
	/// <summary>
	/// Finds an embedded file by name, ignoring case, and reads its bytes into a MemoryStream
	/// through the viewer's attachment commands.
	/// </summary>
	public class ZugferdHelper
	{
		/// <summary>
		/// Adds every attachment name to attachments, even after a match, and returns the index of
		/// the first case-insensitive match or -1; the caller's list grows by the attachment count
		/// on each call.
		/// </summary>
		protected internal static int GetZugFeRDIndex(PDFViewer pdfViewer, List<string> attachments, string attchmentName)
		{
			int embeddedFilesCount = pdfViewer.Command((int)CommandMessages.COMPDF_ATTACHMENT_GETCOUNT);
			int index = -1;
			for (int i = 0; i != embeddedFilesCount; i++)
			{
				string name = pdfViewer.CommandGetStr((int)CommandMessages.COMPDF_ATTACHMENT_GETNAME, "", i);
				attachments.Add(name);
				if (index < 0)
				{
					if (string.Compare(name,attchmentName, true) == 0)
					{
						index = i;
					}
				}
			}
			return index;
		}
		protected internal static System.IO.MemoryStream ExtractAttachment(PDFViewer pdfViewer, int index)
		{
			// The index is checked first so -1 never reaches the viewer; GetMemory reads the
			// buffer filled by the preceding COMPDF_ATTACHMENT_GET_MEM, so the two calls keep this
			// order.
			if (index >= 0 && pdfViewer.Command((int)CommandMessages.COMPDF_ATTACHMENT_GET_MEM, index) > 0)
			{
                System.IO.MemoryStream ms = new MemoryStream(pdfViewer.GetMemory());
                return ms;
			}
			return null;
		}
        /// <summary>
        /// MemoryStream.ToArray copies the whole buffer regardless of the stream position.
        /// </summary>
        protected internal static string ExtractXml(System.IO.MemoryStream memory)
        {
            return System.Text.Encoding.UTF8.GetString(memory.ToArray());
		}
		/// <summary>
		/// Returns true only when the named attachment exists and its bytes were read, with memory
		/// then holding them; a miss returns false with memory null, and exceptions are swallowed
		/// into false.
		/// </summary>
		public static bool ExtractZugferd(PDFViewer pdfViewer, string xmlFileName, out System.IO.MemoryStream memory)
        {
			memory = null;
			try
			{
				List<string> attachments = new List<string>();
				int index = GetZugFeRDIndex(pdfViewer, attachments, xmlFileName);
				if (index >= 0)
				{
					memory = ExtractAttachment(pdfViewer, index);
					if (memory != null)
					{
                        string xml = System.Text.Encoding.UTF8.GetString(memory.ToArray());
                        return true;
					}
				}
				return false;
			}
			catch (Exception)
			{
			}
            return false;
        }
	}
}

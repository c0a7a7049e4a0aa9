// Stand-in for the native host program (stubs/host): the jobs that show the bridge's forms over the
// host's main window and answer their window messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static host.Native;

namespace host
{
	internal static unsafe partial class Jobs
	{
		/// <summary>
		/// A window of the host's own for the dialogs it opens (IWin32Window of the main window).
		/// </summary>
		private static NativeWindow Owner(HostWindow host)
		{
			NativeWindow owner = new NativeWindow();
			owner.AssignHandle(host.Handle);
			return owner;
		}

		/// <summary>Fills the caller's UTF-16 buffer (a StringBuilder under SendMessageW).</summary>
		private static void WriteText(IntPtr buffer, string text)
		{
			Marshal.Copy((text + "\0").ToCharArray(), 0, buffer, text.Length + 1);
		}

		/// <summary>onlineinfo INFOLIST.xml VERSION SERIAL: the notices due for this version.</summary>
		public static Action OnlineInfo(HostWindow host, string[] a)
		{
			Module1.OnlineInfo(host.Hwnd, int.Parse(a[1]), A(a[0]), int.Parse(a[2]), true);
			Console.WriteLine("OnlineInfo: fertig");
			return null;
		}

		/// <summary>
		/// autoupdate UPDATELIST.xml VERSION: the newer updates (the host calls velrolor's AutoUpdate),
		/// then whether a new major version is out.
		/// </summary>
		public static Action AutoUpdate(HostWindow host, string[] a)
		{
			NativeWindow owner = Owner(host);
			string file = velrolor.AutoUpdate.AutoUpdate.Show(owner, a[0], int.Parse(a[1]), true);
			owner.ReleaseHandle();
			Console.WriteLine("AutoUpdate.Show: '{0}'", file);
			Console.WriteLine("IsJahresVersionVerfuegbar: " + Module1.IsJahresVersionVerfuegbar());
			Module1.WaitForAutoUpdate();
			return null;
		}

		private delegate uint ThreadProc(IntPtr param);
		[DllImport("win32stub")]
		private static extern IntPtr CreateThread(IntPtr attributes, UIntPtr stackSize, ThreadProc proc, IntPtr param, uint flags, out uint threadId);
		[DllImport("win32stub")]
		private static extern void Sleep(uint milliseconds);
		private static ThreadProc worker;

		/// <summary>
		/// progress TITLE STEPS.txt: the host's worker thread runs one step per line under the
		/// progress dialog (the dialog resumes the suspended thread once it is shown).
		/// </summary>
		public static Action Progress(HostWindow host, string[] a)
		{
			List<string> steps = Lines(a[1]);
			int env = Module1.Start(host.Hwnd, A(a[0]), A(Path.GetFileName(a[1])), A(steps.FirstOrDefault()), 0, steps.Count, 0, 100, true);
			worker = p =>
			{
				for (int i = 0; i < steps.Count; i++)
				{
					Module1.SetAktion(env, A(steps[i]));
					Module1.SetValue1(env, i + 1);
					for (int j = 0; j < 10; j++)
					{
						Module1.Inc2(env);
						Sleep(20);
					}
					Module1.SetValue2(env, 0);
					Console.WriteLine("Schritt {0}/{1}: {2}", i + 1, steps.Count, steps[i]);
				}
				Module1.Ende(env);
				return 0;
			};
			uint id;
			IntPtr thread = CreateThread(IntPtr.Zero, UIntPtr.Zero, worker, IntPtr.Zero, 4 /*CREATE_SUSPENDED*/, out id);
			Module1.ShowDialog(env, host.Hwnd, (uint)thread.ToInt64());
			Console.WriteLine("ShowDialog: zurück");
			return null;
		}

		/// <summary>
		/// tiles LAYOUT.xml: the tiles start screen; a tile's command comes back as WM_COMMAND.
		/// </summary>
		public static Action Tiles(HostWindow host, string[] a)
		{
			Array ids = Enum.GetValues(typeof(velrolor.Kacheln.Kacheln.KachelMenuID));
			// The host's menu command of each tile function: 1000 + its number.
			foreach (velrolor.Kacheln.Kacheln.KachelMenuID id in ids)
				Module1.AddKachelMenuId(id, 1000 + (int)id);
			host.Messages[HostWindow.WMA_CHECKCOMMAND] = (w, l) => (IntPtr)(Enum.IsDefined(typeof(velrolor.Kacheln.Kacheln.KachelMenuID), l.ToInt32() - 1000) ? 1 : 0);
			host.Messages[HostWindow.WM_COMMAND] = (w, l) =>
			{
				Console.WriteLine("WM_COMMAND {0}: {1}", w, (velrolor.Kacheln.Kacheln.KachelMenuID)(w.ToInt32() - 1000));
				return IntPtr.Zero;
			};
			Module1.SetMainWindow(host.Hwnd, (int)HostWindow.WMA_CHECKCOMMAND);
			int env = Module1.CreateKacheln();
			HWND__* hwnd = Module1.InitKacheln(env, A(a[0]));
			Console.WriteLine("InitKacheln: Fenster 0x{0:X}", (long)hwnd);
			Module1.ShowKacheln(env);
			Module1.ResizeKacheln(env, host.ClientSize.Width, host.ClientSize.Height);
			host.Resize += delegate { Module1.ResizeKacheln(env, host.ClientSize.Width, host.ClientSize.Height); };
			return delegate
			{
				Module1.DestroyKacheln(env, A(a[0]));
				Module1.ReleaseKacheln(env);
				Console.WriteLine("DestroyKacheln: " + a[0]);
				Console.WriteLine(File.ReadAllText(a[0]));
			};
		}

		/// <summary>webview URL: a web page in the program's web view.</summary>
		public static Action WebView(HostWindow host, string[] a)
		{
			int env = Module1.CreateWebViewEnv();
			Module1.SetWebViewSource(env, A(a[0]));
			Module1.ShowWebView(env);
			Module1.ResizeWebView(env, host.ClientSize.Width, host.ClientSize.Height);
			Module1.RefreshWebView(env);
			velrolor.WebViewForm form = (velrolor.WebViewForm)velrolor.HandleTable.GetEnv(env);
			Console.WriteLine("ShowWebView: {0} ({1}x{2})", form.Source, form.ClientSize.Width, form.ClientSize.Height);
			return delegate
			{
				Module1.CloseWebView(env);
				Console.WriteLine("CloseWebView");
			};
		}

		/// <summary>
		/// pdf FILE [CAPTION [COMMAND...]]: the PDF preview in the host's window; each COMMAND (the
		/// host's command id, e.g. 32771 rotate selection) is queried and run.
		/// </summary>
		public static Action Pdf(HostWindow host, string[] a)
		{
			string caption = a.Length > 1 ? a[1] : "pelsaria";
			host.Messages[HostWindow.MSG_PDF] = (w, l) => { WriteText(l, caption); return IntPtr.Zero; };
			int env = Module1.CreatePdfForm();
			HWND__* hwnd = Module1.InitPdfForm(env, (int)HostWindow.MSG_PDF, host.Hwnd, false);
			Console.WriteLine("InitPdfForm: Fenster 0x{0:X}", (long)hwnd);
			Module1.SetPdfReportInfo(env, A(Path.GetFullPath(a[0])), A(AppDomain.CurrentDomain.BaseDirectory), A(Path.GetDirectoryName(Path.GetFullPath(a[0]))), null, 100);
			Module1.ShowPdfForm(env);
			Module1.ResizePdfForm(env, host.ClientSize.Width, host.ClientSize.Height);
			foreach (string cmd in a.Skip(2))
			{
				int id = int.Parse(cmd);
				Console.WriteLine("QueryPdfCommand {0}: {1}", id, Module1.QueryPdfCommand(env, id));
				Module1.ExecutePdfCommand(env, id);
				Console.WriteLine("ExecutePdfCommand {0}", id);
			}
			Module1.RefreshPdfForm(env);
			Console.WriteLine("GetPdfZoom: {0}, IsPdfModified: {1}", Module1.GetPdfZoom(env), Module1.IsPdfModified(env));
			host.Resize += delegate { Module1.ResizePdfForm(env, host.ClientSize.Width, host.ClientSize.Height); };
			return delegate
			{
				Console.WriteLine("IsPdfModified: " + Module1.IsPdfModified(env));
				Module1.DestroyPdfForm(env);
				Module1.ReleaseFormEnv(env);
			};
		}

		/// <summary>
		/// ocr RECEIPT.pdf ER|AR DEBIT CREDIT: the receipt dialog for the host's booking dialog (the
		/// main window). The fields the user takes over come back as a COCRData block; the host books
		/// them: it stamps the receipt with the posting and marks it booked.
		/// </summary>
		public static Action Ocr(HostWindow host, string[] a)
		{
			Module1.OCR_Initialize(A(AppDomain.CurrentDomain.BaseDirectory));
			OCR.OCRParams* ocrParams = (OCR.OCRParams*)Buffer(sizeof(OCR.OCRParams));
			ocrParams->hBucDlg = host.Hwnd;
			ocrParams->szDatei = A(Path.GetFullPath(a[0]));
			ocrParams->belegType = a[1] == "AR" ? 1 : 0;
			ocrParams->uMsgFinished = HostWindow.MSG_OCR;
			host.Messages[HostWindow.MSG_OCR] = (w, l) =>
			{
				OCR.COCRData* data = (OCR.COCRData*)l;
				string belnr = new string(data->belegnr), butext = new string(data->butext);
				Console.WriteLine("Beleg: Typ {0}, Datum {1}, Nr. '{2}', Text '{3}'", data->belegType, data->belegdatum == 0 ? "-" : DateTime.FromOADate(data->belegdatum).ToShortDateString(), belnr, butext);
				Console.WriteLine("Gesamt {0}, Netto {1}, Steuer {2}, Satz {3} {4}, DMS {5}", decimal.FromOACurrency(data->gesamtbetrag), decimal.FromOACurrency(data->nettobetrag),
					decimal.FromOACurrency(data->steuerbetrag), decimal.FromOACurrency(data->mwst), new string(data->waehrung), data->dms);
				Console.WriteLine("Adresse: {0}, {1} {2}, {3} {4}", Str(data->adresse.name), Str(data->adresse.strasse), Str(data->adresse.hausnummer), Str(data->adresse.plz), Str(data->adresse.ort));
				Console.WriteLine("UID {0}, IBAN {1}, Bank {2}", List(&data->ustIds), List(&data->ibans), Str(data->bank.IBAN));
				sbyte* datum = (sbyte*)Buffer(11);
				bool hatDatum = Module1.OCR_DateTime_Parse(datum, 11, A(data->belegdatum == 0 ? string.Empty : DateTime.FromOADate(data->belegdatum).ToString(CultureInfo.CurrentCulture)));
				sbyte* konto = (sbyte*)Buffer(20);
				Put(konto, 20, a[2]);
				Console.WriteLine("OCR_FindZuordnungskonto '{0}': {1} {2}", butext, Module1.OCR_FindZuordnungskonto(konto, 20, A(butext), A(string.Empty)), Str(konto));
				Module1.OCR_FreeDocument(data);
				Module1.OCR_SetStempelData(konto, A(a[3]), A(belnr), hatDatum ? datum : A(string.Empty));
				Console.WriteLine("OCR_Stempeln: " + Module1.OCR_Stempeln(A(Path.GetFullPath(a[0])), false));
				Module1.OCR_SetBelegKontiert();
				return IntPtr.Zero;
			};
			Module1.OCR_CreateDialog(ocrParams, A(@"Software\pelsaria\mail"), decimal.ToOACurrency(20m));
			Console.WriteLine("OCR_CreateDialog: aktiv {0}, Buchungsdialog 0x{1:X}, ER {2}", Module1.OCR_IsBelegkontierungAktiv(), (long)Module1.OCR_GetBucDlg(), Module1.OCR_IsER());
			return delegate
			{
				Console.WriteLine("OCR_CloseDialog: " + Module1.OCR_CloseDialog());
				Module1.OCR_Exit();
			};
		}

		private static string List(OCR.StringList* list)
		{
			List<string> items = new List<string>();
			for (sbyte* item = list->head; item != null; item = *(sbyte**)item)
				items.Add(new string(item + IntPtr.Size));
			return string.Join("; ", items);
		}

		/// <summary>regeditor TITLE BASEKEY [user]: the registry editor over the program's settings.</summary>
		public static Action RegEditor(HostWindow host, string[] a)
		{
			Module1.ShowRegEditor(A(a[0]), A(a[1]), a.Length > 2 && a[2] == "user");
			Console.WriteLine("ShowRegEditor: zurück");
			return null;
		}

		/// <summary>
		/// dbconfig [FLAGS] [mysql-info]: the DB configuration dialog over the host's connection
		/// settings (MySQL on localhost to start with); with OK the values come back.
		/// </summary>
		public static Action DbConfig(HostWindow host, string[] a)
		{
			if (a.Contains("mysql-info"))
				Module1.ShowLibMySQLInfoMsg();
			DBENGINE engine = DBENGINE.DBENGINE_MYSQL;
			ushort port = 3306;
			bool autostart = false;
			sbyte* myHost = Chars(64, "localhost"), myUser = Chars(64, "root"), myPassword = Chars(64, ""), myDb = Chars(64, "fibu");
			sbyte* msHost = Chars(64, ""), msUser = Chars(64, ""), msPassword = Chars(64, ""), msOdbc = Chars(64, ""), msDb = Chars(64, "");
			bool ok = Module1.ShowDBConfigDlg(host.Hwnd, a.Length > 0 && a[0] != "mysql-info" ? int.Parse(a[0]) : 0, &engine, myHost, 64, myUser, 64, myPassword, 64, &port, myDb, 64,
				msHost, 64, msUser, 64, msPassword, 64, msOdbc, 64, msDb, 64, &autostart, true);
			Console.WriteLine("ShowDBConfigDlg: " + ok);
			Console.WriteLine("{0}: MySQL {1}@{2}:{3}/{4}, MSSQL {5}@{6}/{7} (ODBC {8}), Autostart {9}", engine, Str(myUser), Str(myHost), port, Str(myDb),
				Str(msUser), Str(msHost), Str(msDb), Str(msOdbc), autostart);
			return null;
		}

		private static sbyte* Chars(int size, string s)
		{
			sbyte* p = (sbyte*)Buffer(size);
			Put(p, size, s);
			return p;
		}

		/// <summary>
		/// table ROWS.csv TITLE DIR: the table view over a rowset (the host calls 014's
		/// TableFormContainer); the first line names the columns as text:type (Bool, Long, Money,
		/// DateTime, String), a key=value line before it becomes report data.
		/// </summary>
		public static Action Table(HostWindow host, string[] a)
		{
			string[] types = { "Bool", "Long", "", "", "Money", "DateTime", "", "String" };
			host.Messages[HostWindow.MSG_TABLE] = (w, l) => { WriteText(l, a[1]); return IntPtr.Zero; };
			pelsaria.Table.TableFormContainer container = new pelsaria.Table.TableFormContainer();
			IntPtr hwnd = container.Init((int)HostWindow.MSG_TABLE, host.Handle);
			Console.WriteLine("Init: Fenster 0x{0:X}", hwnd.ToInt64());
			List<string> lines = Lines(a[0]);
			while (lines[0].Contains("="))
			{
				string[] kv = lines[0].Split(new[] { '=' }, 2);
				container.SetReportData(kv[0].Trim(), 7, kv[1].Trim());
				lines.RemoveAt(0);
			}
			string[] cols = Split(lines[0], 0);
			pelsaria.Table.Rowset rowset = new pelsaria.Table.Rowset();
			pelsaria.Table.RowsetType type = rowset.CreateRowsetType(cols.Length);
			int[] colTypes = new int[cols.Length];
			for (int c = 0; c < cols.Length; c++)
			{
				string[] ct = cols[c].Split(':');
				colTypes[c] = ct.Length > 1 ? Array.IndexOf(types, ct[1]) : 7;
				type.AddCol(c, "c" + c, ct[0], colTypes[c]);
			}
			foreach (string line in lines.Skip(1))
			{
				string[] f = Split(line, cols.Length);
				pelsaria.Table.Row row = rowset.AddNew();
				for (int c = 0; c < cols.Length; c++)
				{
					switch (colTypes[c])
					{
						case 0: row.SetReportData(c, f[c] == "1" || f[c].ToLower() == "ja"); break;
						case 1: row.SetReportData(c, int.Parse(f[c])); break;
						case 4: row.SetReportData(c, decimal.Parse(f[c], CultureInfo.CurrentCulture)); break;
						case 5: row.SetReportData(c, DateTime.Parse(f[c], CultureInfo.CurrentCulture)); break;
						default: row.SetReportData(c, f[c]); break;
					}
				}
			}
			container.SetRowset(rowset);
			container.SetReportInfo(a[1], a[2]);
			container.Show();
			container.OnSize(host.ClientSize.Width, host.ClientSize.Height);
			Console.WriteLine("Show: {0} Zeilen", rowset.Rows.Count);
			return delegate
			{
				container.OnDestroy();
				Console.WriteLine("OnDestroy");
			};
		}
	}
}

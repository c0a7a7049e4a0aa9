/*
 * xUnit tests that drive the business cockpit end to end: each test calls bcockpit (or, in one
 * test, the bridge's Module1 functions), and HostProc answers every message the cockpit sends back
 * through the stubbed window procedure. Each test gets a fresh instance, so the message log, the
 * refresh log, the box counter, the two answer hooks and the temp folder start empty. Most tests
 * call Start first, which initialises the cockpit, loads the definitions and layout below, shows
 * it and pumps, and only then assert. Dispose tears the cockpit down and restores the stub's
 * previous procedure.
 */
extern alias bridge;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using zendador;
using Module1 = bridge::Module1;
using HWND__ = bridge::HWND__;

namespace Tests
{
	/// <summary>
	/// 001_zendador, the business cockpit, driven like the native host drives it: bcockpit calls
	/// in, window messages out (stubs/win32 delivers them to the handler registered here).
	/// </summary>
	[CollectionDefinition("Zendador", DisableParallelization = true)]
	public class ZendadorCollection
	{
	}

	/// <summary>
	/// The dialog, the window list and the stub's single window procedure are static, so these
	/// tests must not run in parallel.
	/// </summary>
	[Collection("Zendador")]
	public class ZendadorTests : IDisposable
	{
		/// <summary>
		/// Same signature as a Win32 window procedure; the stub calls it with the cockpit's
		/// messages.
		/// </summary>
		delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// Returns the previously installed procedure, which Dispose puts back.
		/// </summary>
		[DllImport("win32stub")] static extern WndProc Win32Stub_SetWndProc(WndProc proc);
		/// <summary>
		/// Tests call this just before asserting on notifications such as CTRL_ADDED, PAGE_DELETED
		/// or ALL_REFRESHED.
		/// </summary>
		[DllImport("win32stub")] static extern int Win32Stub_PumpMessages();

		/// <summary>
		/// The message number given to InitEF; every call into HostProc must carry it, with the
		/// actual ZENDADOR_MSGS code in wParam.
		/// </summary>
		const int iMsg = 0x8123;
		/// <summary>
		/// Static so the delegate handed to native code stays referenced and can't be garbage
		/// collected while the stub still holds its function pointer.
		/// </summary>
		static WndProc proc;
		readonly WndProc oldProc;
		/// <summary>
		/// A fresh folder per test, so saved layouts and backups from one test never reach another.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "zendador_" + Guid.NewGuid().ToString("N"));
		readonly bcockpit cockpit = new bcockpit();
		/// <summary>
		/// Every message code received, in order; tests check for codes with Contains.
		/// </summary>
		readonly List<ZENDADOR_MSGS> messages = new List<ZENDADOR_MSGS>();
		/// <summary>
		/// Copies of each REFRESH_DATA request, used to check which table was asked for and with
		/// which inputs.
		/// </summary>
		readonly List<REFRESH_TABLE_INFO> refreshs = new List<REFRESH_TABLE_INFO>();
		/// <summary>
		/// Raised on each GET_ZENDADOR_NAME; most tests expect 0, while the version box and the
		/// unknown-version load expect 1 or 2.
		/// </summary>
		int iErrBoxes;
		/// <summary>
		/// FillUmsatz by default; tests replace it or set it to null to stop the host from filling
		/// tables.
		/// </summary>
		Action<REFRESH_TABLE_INFO> onRefresh;
		/// <summary>
		/// Answers every code HostProc doesn't handle itself; its return value becomes the window
		/// procedure's result, and null means zero.
		/// </summary>
		Func<ZENDADOR_MSGS, IntPtr, IntPtr> onOther;

		/// <summary>
		/// Five definitions, and the items dialog lists them in this order, so AddToPage(1) is
		/// "Liste" (no chart mapping), AddToPage(2) the notepad and AddToPage(4) "Top 10". cmb7 is
		/// the combo id used with SetCmbEntrys(7, …), and fibu_id 10 is the id the layout's table
		/// refers to.
		/// </summary>
		const string sDefs =
			"<root>" +
			"<VALRITOTable fibu_id='10' valrito_id='3' name='Umsatz' show_last_refresh='-1' auto_refresh='-1' diagramm_data_zuordnung='VT0-VN1' valid_diagramm_types='7'" +
			" columnformat='{name=Monat\\format=TEXT\\align=L\\width=90}{name=Betrag\\format=###,###,##0.00\\align=R\\width=90}' input_boxes='txt5$Jahr;cmb7$Filiale'/>" +
			"<VALRITOTable fibu_id='11' valrito_id='3' name='Liste' auto_refresh='0' diagramm_data_zuordnung='' valid_diagramm_types='0' columnformat='{name=A}' input_boxes=''/>" +
			"<VALRITONotizblock fibu_id='20' valrito_id='2' name='Notizen'/>" +
			"<VALRITOSchwellwerte fibu_id='30' valrito_id='7' name='Schwellwerte'/>" +
			"<VALRITOTable fibu_id='40' valrito_id='11' name='Top 10' auto_refresh='0' diagramm_data_zuordnung='VT0-VN1' valid_diagramm_types='7' columnformat='{name=Kunde}{name=Umsatz}' input_boxes=''/>" +
			"</root>";

		// One page; its tile is split into the table (left) and the notepad (right).
		const string sLayout =
			"<root cx='800' cy='500' page_sel='0' version='1000'>" +
			"<grundeinstellungen startseite='about:blank' performance_mode='-1' mand_reload='-1' cur_mand='1' tab_width='120'/>" +
			"<pages><page id='1' name='Übersicht' handle='100' ctrl='200'/></pages>" +
			"<ctrls>" +
			"<ctrl handle='200' base='401' split='300' parent='100'><split hor='0' distance='390' pnl1_ctrl='201' pbl2_ctrl='202'/></ctrl>" +
			"<ctrl handle='201' base='401' split='0' parent='200'/>" +
			"<ctrl handle='202' base='402' split='0' parent='200'/>" +
			"</ctrls>" +
			"<wnds>" +
			"<wnd type='3' hwnd='401' title='Umsatz' adding=''><data fibuid='10' aktualisierungsdatum='0' fibu_info='2024;Wien' diagramm_type='32770'/></wnd>" +
			"<wnd type='2' hwnd='402' title='Notizen' adding=''><data fibuid='20' aktualisierungsdatum='0' text='Hallo' fontname='DejaVu Sans' fontsize='10' fontstyle='0'/></wnd>" +
			"</wnds>" +
			"</root>";

		/// <summary>
		/// The de-AT culture makes the comma the decimal separator and the dot the thousands
		/// separator, so "1200,5" shows as "1.200,50". The delegate goes into the static field
		/// before it is handed to the stub.
		/// </summary>
		public ZendadorTests()
		{
			Directory.CreateDirectory(dir);
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
			proc = HostProc;
			oldProc = Win32Stub_SetWndProc(proc);
			onRefresh = FillUmsatz;
		}

		/// <summary>
		/// OnDestroy runs while HostProc is still installed, so any message sent during teardown is
		/// still answered. Errors from deleting the folder are ignored.
		/// </summary>
		public void Dispose()
		{
			cockpit.OnDestroy();
			Win32Stub_SetWndProc(oldProc);
			try { Directory.Delete(dir, true); } catch { }
		}

		/// <summary>
		/// Plays the host window: answers the text requests, fills a table on REFRESH_DATA and
		/// closes any message box the cockpit shows (counted as an error).
		/// </summary>
		IntPtr HostProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
		{
			// Every call must carry the number registered through InitEF.
			Assert.Equal(iMsg, (int)msg);
			// The code travels in wParam; lParam is the data for that code (a text buffer, a
			// struct or an id).
			ZENDADOR_MSGS m = (ZENDADOR_MSGS)wParam.ToInt32();
			messages.Add(m);
			switch (m)
			{
				// The test treats this request as the sign that a message box is about to show. It
				// writes the name into the buffer and starts a 200 ms timer that closes any open
				// form whose type name contains "MessageBox", so a modal box can't block the test.
				case ZENDADOR_MSGS.GET_ZENDADOR_NAME:
					iErrBoxes++;
					WriteText(lParam, "Business-Cockpit");
					System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
					t.Tick += delegate
					{
						// The forms are copied out first, because closing a form changes OpenForms
						// while it is being enumerated.
						foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
							if (f.GetType().Name.Contains("MessageBox")) f.Close();
					};
					t.Start();
					return IntPtr.Zero;
				case ZENDADOR_MSGS.REFRESH_DATA:
					// The struct is copied out of the cockpit's memory before the handler runs.
					REFRESH_TABLE_INFO info = Marshal.PtrToStructure<REFRESH_TABLE_INFO>(lParam);
					refreshs.Add(info);
					onRefresh?.Invoke(info);
					return IntPtr.Zero;
			}
			return onOther == null ? IntPtr.Zero : onOther(m, lParam);
		}

		/// <summary>
		/// Writes text.Length + 1 UTF-16 characters into the caller's buffer, including the
		/// terminating zero: "Business-Cockpit" writes 17 characters.
		/// </summary>
		static void WriteText(IntPtr buffer, string text)
		{
			Marshal.Copy((text + "\0").ToCharArray(), 0, buffer, text.Length + 1);
		}

		/// <summary>
		/// Plays the host's answer to REFRESH_DATA: lock and clear the named window, set the
		/// headers and the cells, then unlock. The second header carries fibu_info, so a test can
		/// see which inputs reached the host, for example "Betrag 2024;Wien".
		/// </summary>
		void FillUmsatz(REFRESH_TABLE_INFO info)
		{
			cockpit.LockClearTableCtrl(info.wnd_id);
			cockpit.SetColumnText(0, "Monat");
			cockpit.SetColumnText(1, "Betrag " + info.fibu_info);
			cockpit.SetTableCell(0, 0, "Jänner");
			cockpit.SetTableCell(0, 1, "1200,5");
			cockpit.SetTableCell(1, 0, "Februar");
			cockpit.SetTableCell(1, 1, "800");
			cockpit.UnlockTableCtrl();
		}

		/// <summary>
		/// Single quotes become double quotes so the constants above can be written without
		/// escaping; the backup check applies the same replacement before comparing.
		/// </summary>
		string Write(string name, string text)
		{
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text.Replace('\'', '"'));
			return path;
		}

		/// <summary>
		/// 0x4711 is only a non-zero parent handle for the stub. Because the table has
		/// auto_refresh, LoadXml already sends REFRESH_DATA and runs onRefresh while the file is
		/// loading.
		/// </summary>
		void Start()
		{
			IntPtr h = cockpit.InitEF(iMsg, new IntPtr(0x4711), null);
			Assert.NotEqual(IntPtr.Zero, h);
			cockpit.LoadXml(Write("defs.xml", sDefs), Write("layout.xml", sLayout));
			cockpit.Show();
			Pump();
		}

		/// <summary>
		/// The windows become visible on the cockpit's visibility timer.
		/// </summary>
		static void Pump()
		{
			// About 400 ms of DoEvents in 20 ms steps; a plain Sleep would not let the WinForms
			// timers tick.
			for (DateTime end = DateTime.Now.AddMilliseconds(400); DateTime.Now < end; Thread.Sleep(20))
				Application.DoEvents();
		}

		/// <summary>
		/// The static window list can still hold disposed windows from an earlier load, so only
		/// live ones count; Single fails on zero or on two or more.
		/// </summary>
		static T Wnd<T>() where T : zendador_wnd
		{
			return zendador_wnd.windows.OfType<T>().Single(w => !w.IsDisposed);
		}


		static Diagramm Chart(Table table)
		{
			return table.Controls.OfType<Diagramm>().Single();
		}

		/// <summary>
		/// Samples every second pixel of a 300×200 drawing, at most 150 × 100 = 15000 points, and
		/// counts those that are not white.
		/// </summary>
		static int Inked(Diagramm chart)
		{
			using (Bitmap bmp = new Bitmap(300, 200))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				chart.Draw(g, bmp.Size, true);
				int n = 0;
				for (int x = 0; x < bmp.Width; x += 2)
					for (int y = 0; y < bmp.Height; y += 2)
						if (bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) n++;
				return n;
			}
		}

		/// <summary>
		/// SaveXml should leave the old file's bytes in bkup_layout.xml. The reload then passes
		/// null definitions and must rebuild the same split, title suffix and notepad text.
		/// </summary>
		[Fact]
		public void SaveXml_KeepsTheOldFileAsBackupBesideIt_AndTheLayoutReloads()
		{
			Start();
			string path = Path.Combine(dir, "layout.xml");
			cockpit.AddWindowTitle(Wnd<Table>().id, "2024");
			cockpit.SaveXml(path);
			Assert.Equal(0, iErrBoxes);
			Assert.Equal(sLayout.Replace('\'', '"'), File.ReadAllText(Path.Combine(dir, "bkup_layout.xml")));
			Assert.Contains("Übersicht", File.ReadAllText(path));

			// OnDestroy followed by InitEF again is how a test restarts the cockpit within the
			// same instance.
			cockpit.OnDestroy();
			cockpit.InitEF(iMsg, new IntPtr(0x4711), null);
			cockpit.LoadXml(null, path);
			zendador_page page = ZendaDorDlg.pages.Cast<zendador_page>().Single();
			Table table = Wnd<Table>();
			Assert.Same(table, ((zendador_ctrl)page.ctrl.pSplit.Panel1.Controls[0]).pBase);
			Assert.Equal("Umsatz (2024)", table.lblTitle.Text);
			Assert.Equal("Hallo", Wnd<Notizblock>().txtNotiz.Text);
			Assert.Equal(0, iErrBoxes);
		}

		/// <summary>
		/// No layout.xml exists yet, only its backup, so the single page comes from
		/// bkup_layout.xml.
		/// </summary>
		[Fact]
		public void LoadXml_FallsBackToTheBackup_AndAnUnknownVersionIsNotLoaded()
		{
			IntPtr h = cockpit.InitEF(iMsg, new IntPtr(0x4711), null);
			Write("bkup_layout.xml", sLayout);
			cockpit.LoadXml(Write("defs.xml", sDefs), Path.Combine(dir, "layout.xml"));
			Assert.Single(ZendaDorDlg.pages);

			// Version 1001 is rejected: one box, and no pages are left.
			cockpit.LoadXml(null, Write("v2.xml", sLayout.Replace("version='1000'", "version='1001'")));
			Assert.Equal(1, iErrBoxes);
			Assert.Empty(ZendaDorDlg.pages);

			// The failed file is not overwritten automatically (the question is answered No)...
			cockpit.SaveXml(Path.Combine(dir, "v2.xml"));
			// The save raises a second box (the question), and the file keeps its failed content.
			Assert.Equal(2, iErrBoxes);
			Assert.Contains("Übersicht", File.ReadAllText(Path.Combine(dir, "v2.xml")));
			// ...until the user saves by hand, which asks the host to save.
			cockpit.Show();
			Pump();
			// The button's text holds a menu path and a label separated by '$'; clicking it should
			// send SAVE to the host.
			ZendaDorDlg.dlg.Controls.OfType<XPButton>().Single(b => b.Text == "Hauptmenü$Aktuellen Status speichern").PerformClick();
			Assert.Contains(ZENDADOR_MSGS.SAVE, messages);
			cockpit.SaveXml(Path.Combine(dir, "v2.xml"));
			Assert.Equal(2, iErrBoxes);
			// After the manual save, SaveXml overwrites the file; with no pages loaded, the page
			// name is gone.
			Assert.DoesNotContain("Übersicht", File.ReadAllText(Path.Combine(dir, "v2.xml")));
		}

		/// <summary>
		/// The fifth definition (index 4) must come back as a Top10Table after a save and reload,
		/// not as a plain Table.
		/// </summary>
		[Fact]
		public void Top10Table_IsReloadedAsTop10Table()
		{
			Start();
			zendador_page page = ZendaDorDlg.dlg.AddPage("Top");
			ZendaDorDlg.SelectPage(page);
			zendador_items.CreateItemsDlg();
			ItemsDlg().AddToPage(4);
			Assert.IsType<Top10Table>(page.ctrl.pBase);
			string path = Path.Combine(dir, "layout.xml");
			cockpit.SaveXml(path);
			cockpit.OnDestroy();
			cockpit.InitEF(iMsg, new IntPtr(0x4711), null);
			cockpit.LoadXml(null, path);
			Assert.Single(zendador_wnd.windows.OfType<Top10Table>());
			Assert.Equal(0, iErrBoxes);
		}

		/// <summary>
		/// The tile held by each half of a split tile, first panel then second.
		/// </summary>
		static zendador_ctrl[] Halves(zendador_ctrl ctrl)
		{
			return new[] { (zendador_ctrl)ctrl.pSplit.Panel1.Controls[0], (zendador_ctrl)ctrl.pSplit.Panel2.Controls[0] };
		}

		/// <summary>
		/// Reuses an open items dialog; otherwise CreateItemsDlg returns a handle that is mapped
		/// back to the form.
		/// </summary>
		static zendador_items ItemsDlg()
		{
			return Application.OpenForms.OfType<zendador_items>().SingleOrDefault()
				?? (zendador_items)Control.FromHandle(zendador_items.CreateItemsDlg());
		}

		[Fact]
		public void TableFilledThroughTheApi_FeedsTheChart()
		{
			Start();
			Table table = Wnd<Table>();
			// Pie chart: its slices carry the percentages (Diagramm.cs, float share into decimal).
			Diagramm chart = Chart(table);
			// Hiding the list leaves only the pie itself to be counted, so a table with rows must
			// ink more pixels than an empty one.
			chart.bListeVisible = false;
			chart.type = DIAGRAMM_TYPE.KREISDIAGRAMM;
			int filled = Inked(chart);
			cockpit.LockClearTableCtrl(table.id);
			cockpit.UnlockTableCtrl();
			Assert.Empty(table.list.Items.Cast<ListViewItem>());
			int empty = Inked(chart);
			Assert.True(filled > empty, filled + " <= " + empty);

			// Three columns with a null third header; the amount "10" is shown through the column
			// format as "10,00".
			TableInfo ti = new TableInfo();
			ti.header = new Row("Monat", "Betrag", null);
			ti.AddRow("März", "10", "x");
			cockpit.LockClearTableCtrl(table.id);
			cockpit.SetTableData(ti, table.id);
			Assert.Equal("10,00", table.list.Items[0].SubItems[1].Text);
			Assert.StartsWith("Aktualisiert am", table.Controls.OfType<Label>().Single(l => l != table.lblTitle && l.Text.StartsWith("Aktualisiert")).Text);
			Assert.Equal(0, iErrBoxes);
		}

		/// <summary>
		/// The same fill, done by a host-style caller through the bridge, which uses int handles:
		/// env for the cockpit and ti for a table-info object, each released after use. onRefresh
		/// is set before the load because the load triggers the refresh.
		/// </summary>
		[Fact]
		public unsafe void TableDataThroughTheBridge_FillsTheTableAndStampsItsRefreshTime()
		{
			using (HostMemory m = new HostMemory())
			{
				int env = Module1.ZENDADORInitialize();
				onRefresh = info =>
				{
					int ti = Module1.ZENDADORCreateTableInfo();
					Module1.ZENDADORTableSetColumnText(ti, m.A("Monat"), m.A("Betrag"), m.A("Plan"));
					Module1.ZENDADORTableAddRowData(ti, m.A("März"), m.A("10"), m.A("12"));
					Module1.ZENDADORLockClearTableCtrl(env, info.wnd_id);
					Module1.ZENDADORSetTableData(env, ti, info.wnd_id);
					Module1.ZENDADORRelease(ti);
				};
				Module1.ZENDADORInitEF(env, iMsg, (HWND__*)0x4711, null);
				Module1.ZENDADORLoadXml(env, m.A(Write("defs.xml", sDefs)), m.A(Write("layout.xml", sLayout)));
				Table table = Wnd<Table>();
				Assert.Equal("10,00", table.list.Items[0].SubItems[1].Text);
				// The refresh stamp must be recent, which shows SetTableData ran through the
				// bridge.
				Assert.True(table.last_aktualisierung > DateTime.Now.AddMinutes(-1));
				Module1.ZENDADOROnDestroy(env);
				Module1.ZENDADORRelease(env);
			}
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void LayoutSavedWithoutChanges_KeepsItsSplit()
		{
			Start();
			// 800×500 equals the layout's cx and cy, so a save without changes must keep the split
			// distance of 390.
			cockpit.OnSize(800, 500);
			Pump();
			string path = Path.Combine(dir, "layout.xml");
			cockpit.SaveXml(path);
			XmlDocument saved = new XmlDocument();
			saved.Load(path);
			Assert.Equal("800", saved.DocumentElement.GetAttribute("cx"));
			Assert.Equal("390", ((XmlElement)saved.SelectSingleNode("//split")).GetAttribute("distance"));
			Assert.Equal(0, iErrBoxes);
		}

		/// <summary>
		/// After locking a real table, locking an unknown id must not leave the earlier table as
		/// the target of SetTableCell.
		/// </summary>
		[Fact]
		public void LockClearTableCtrl_WithAnUnknownId_DoesNotFillTheTableLockedBefore()
		{
			Start();
			Table table = Wnd<Table>();
			cockpit.LockClearTableCtrl(table.id);
			cockpit.LockClearTableCtrl(99999);
			cockpit.SetTableCell(0, 0, "fremd");
			cockpit.UnlockTableCtrl();
			Assert.Empty(table.list.Items.Cast<ListViewItem>());
		}

		/// <summary>
		/// "Liste" has an empty chart mapping: no X formats, and its chart stays hidden.
		/// </summary>
		[Fact]
		public void DefinitionWithoutChartMapping_StillMakesATable()
		{
			Start();
			zendador_page page = ZendaDorDlg.dlg.AddPage("Liste");
			ZendaDorDlg.SelectPage(page);
			ItemsDlg().AddToPage(1);
			Table table = Assert.IsType<Table>(page.ctrl.pBase);
			Assert.Empty(table.diagrammfmt.fmtsX);
			Assert.False(Chart(table).Visible);
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void Thresholds_AreFetchedFromTheHost_AndMandantChangeRefreshesAll()
		{
			Start();
			// HOLE_SCHWELLWERT carries the threshold's id in lParam; the answer goes back by
			// calling SetSchwellwert with "99,5", which reads as 99.5 under de-AT.
			onOther = (m, l) =>
			{
				if (m == ZENDADOR_MSGS.HOLE_SCHWELLWERT)
					cockpit.SetSchwellwert(l.ToInt32(), "99,5");
				return IntPtr.Zero;
			};
			// Three kinds of entry: no value, a number and text that isn't a number.
			cockpit.ClearSchwellwerte();
			cockpit.AddSchwellwert(5, "Liquidität");
			cockpit.AddSchwellwert(6, "Kassa", "12,5");
			cockpit.AddSchwellwert(7, "Bank", "kein Wert");
			Schwellwerte sws = new Schwellwerte();
			sws.sws[0].fibu_id = 6;
			// A refresh without fetching must not ask the host; only FIBU_Refresh does.
			sws.RefreshWerte(false);
			Assert.DoesNotContain(ZENDADOR_MSGS.HOLE_SCHWELLWERT, messages);
			sws.sws[0].FIBU_Refresh();
			Assert.Equal(99.5m, sws.sws[0].ampel.GetWert());
			sws.Dispose();

			refreshs.Clear();
			// The layout's current mandant is 1, so switching to 2 refreshes the one auto-refresh
			// table; asking for 2 again returns 0 and refreshes nothing.
			Assert.Equal(1, cockpit.RefreshMandData(2));
			Assert.Single(refreshs);
			Assert.Equal(0, cockpit.RefreshMandData(2));
			cockpit.RefreshAllElements();
			cockpit.Refresh();
			Win32Stub_PumpMessages();
			Assert.Contains(ZENDADOR_MSGS.ALL_REFRESHED, messages);
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void HostCalls_TitleColourCursorComboEntriesAndVersion()
		{
			Start();
			Table table = Wnd<Table>();
			cockpit.AddWindowTitle(table.id, "Q1");
			Assert.Equal("Umsatz (Q1)", table.lblTitle.Text);
			cockpit.SetRgbColor((int)COLOR_ID.PAGE, 10, 20, 30);
			Assert.Equal(Color.FromArgb(10, 20, 30), ZendaDorDlg.dlg.BackColor);
			cockpit.SetCursor(table.id, IntPtr.Zero);
			Assert.Equal(Cursors.Default, table.Cursor);
			// Entries for combo id 7 with index 1 selected; the table's input cmb7 then reports 1,
			// and an id the table doesn't have reports -1.
			cockpit.SetCmbEntrys(7, new[] { "Wien", "Graz" }, 1);
			Assert.Equal(1, cockpit.GetCmbIndexByID(table.id, 7));
			Assert.Equal(-1, cockpit.GetCmbIndexByID(table.id, 8));
			cockpit.SetWindowRefreshNow(table.id);
			Assert.True(table.last_aktualisierung > DateTime.Now.AddMinutes(-1));
			cockpit.SetWndPath(table.id, "$favoriten");
			Assert.Equal(0, iErrBoxes);
			// The version box is the only box expected here.
			cockpit.ShowVersion();
			Assert.Equal(1, iErrBoxes);
		}

		[Fact]
		public void ItemsDialog_ListsTheDefinitions_AndADropFillsAnEmptyPageThenSplitsIt()
		{
			Start();
			Assert.NotEqual(IntPtr.Zero, cockpit.CreateItemsDialog());
			cockpit.ShowItemsDialog();
			zendador_items items = ItemsDlg();
			// The list follows the order of the definitions in sDefs.
			Assert.Equal(new[] { "Umsatz", "Liste", "Notizen", "Schwellwerte", "Top 10" }, items.list.Items.Cast<string>());
			zendador_page page = ZendaDorDlg.dlg.AddPage("Neu");
			ZendaDorDlg.SelectPage(page);
			// On an empty page the first drop fills the tile; the second drop splits it.
			items.AddToPage(2);
			Assert.IsType<Notizblock>(page.ctrl.pBase);
			Assert.True(page.ctrl.pBase.Visible);
			items.AddToPage(1);
			Assert.NotNull(page.ctrl.pSplit);
			Assert.Equal(new[] { "Notizblock", "Table" }, Halves(page.ctrl).Select(c => c.pBase.GetType().Name).OrderBy(n => n));
			Assert.All(Halves(page.ctrl), c => Assert.True(c.pBase.Visible));
			cockpit.CloseItemsDialog();
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is zendador_items);
			Win32Stub_PumpMessages();
			Assert.Contains(ZENDADOR_MSGS.CTRL_ADDED, messages);
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void PagesAndTiles_AddRenameCloseFullScreenDelete()
		{
			Start();
			zendador_page page = ZendaDorDlg.dlg.AddPage("Neu");
			page.SetName("Zahlen");
			Assert.Equal("Zahlen", page.toolStripButton.Text);
			page.toolStripButton.PerformClick();
			// Index 1 because the loaded "Übersicht" page is index 0.
			Assert.Equal(1, ZendaDorDlg.dlg.tabs_ctrl.GetSelection());
			ItemsDlg().AddToPage(2);
			ItemsDlg().AddToPage(1);
			zendador_ctrl top = page.ctrl;
			// The drop splits on the edge nearest the mouse, so either half may hold either window.
			zendador_ctrl notiz = Halves(top).Single(c => c.pBase is Notizblock);
			zendador_ctrl table = Halves(top).Single(c => c.pBase is Table);

			// Full screen moves the window out of its tile into the dialog; leaving full screen
			// puts it back into the same tile.
			table.Controls.OfType<XPButton>().Single(b => b.Text == "Vollbild").PerformClick();
			Assert.Same(ZendaDorDlg.dlg, table.pBase.Parent.Parent);
			AllControls(ZendaDorDlg.dlg).OfType<XPButton>().Single(b => b.Text == "Vollbildmodus$Vollbildmodus verlassen").PerformClick();
			Assert.Same(table, table.pBase.Parent);

			// Closing one half removes the split, and the remaining window moves up into the
			// parent tile.
			top.CloseChildControl(notiz);
			Assert.Null(top.pSplit);
			Assert.IsType<Table>(top.pBase);
			page.CloseChildControl();
			Assert.Null(page.ctrl);
			ZendaDorDlg.dlg.DelPage(page);
			Assert.Single(ZendaDorDlg.pages);
			Win32Stub_PumpMessages();
			Assert.Contains(ZENDADOR_MSGS.PAGE_ADDED, messages);
			Assert.Contains(ZENDADOR_MSGS.CTRL_DELETED, messages);
			Assert.Contains(ZENDADOR_MSGS.PAGE_DELETED, messages);
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void ResetSizeRec_GivesTheTileOnAPageThePageSize()
		{
			Start();
			zendador_page page = ZendaDorDlg.pages.Cast<zendador_page>().Single();
			page.ctrl.Size = new Size(50, 40);
			page.ctrl.ResetSizeRec();
			Assert.Equal(page.Size, page.ctrl.Size);
			zendador_ctrl left = (zendador_ctrl)page.ctrl.pSplit.Panel1.Controls[0];
			Assert.Equal(page.ctrl.pSplit.Panel1.Size, left.Size);
		}


		/// <summary>
		/// InitRewe hands back the dialog itself and swaps in the legacy proxy, which also picks
		/// the legacy property control for the lights.
		/// </summary>
		[Fact]
		public void InitRewe_UsesTheClientSoftwareFlagAndFont()
		{
			Font font = new Font(FontFamily.GenericMonospace, 8);
			ZendaDorDlg dlg = cockpit.InitRewe(iMsg, new IntPtr(0x4711), font);
			try
			{
				Assert.Same(ZendaDorDlg.dlg, dlg);
				Assert.IsType<ZendadorLegacyMessageProxy>(cockpit.ZendadorProxy);
				AmpelnKnr ampeln = new AmpelnKnr();
				bool sizeable;
				int id;
				Assert.IsType<AmpelnKnr_Prop_PELRIRO>(ampeln.GetPropCtrl(out sizeable, out id));
				AmpelKnr ampel = new AmpelKnr();
				ampel.SetKnr("2700");
				ampel.SetBez("Kassa");
				Assert.Equal("Kassa", ampel.Controls[0].Text);

				// GET_SALDO: "account;preview", answered in invariant notation.
				onOther = (m, l) =>
				{
					// The request "2700;0" (account 2700, no preview) is answered "-1234.5"; with
					// preview true the request differs, gets "x" and the result is
					// decimal.MinValue.
					if (m == ZENDADOR_MSGS.GET_SALDO)
						WriteText(l, Marshal.PtrToStringUni(l) == "2700;0" ? "-1234.5" : "x");
					return IntPtr.Zero;
				};
				Assert.Equal(-1234.5m, cockpit.ZendadorProxy.GetSaldo("2700", false));
				Assert.Equal(decimal.MinValue, cockpit.ZendadorProxy.GetSaldo("2700", true));
				ampeln.Dispose();
			}
			finally
			{
				dlg.Dispose();
				// The fresh cockpit with a zero parent runs after the dialog is disposed, so the
				// next test starts from an InitEF state.
				new bcockpit().InitEF(iMsg, IntPtr.Zero, null);
			}
		}

		[Fact]
		public void Dialogs_WindowPropertiesWithInputBoxes_AndColumnFormatCancel()
		{
			Start();
			Table table = Wnd<Table>();
			onOther = (m, l) =>
			{
				// GET_CMB_ENTRYS passes the combo id in lParam. VALIDATE_INPUT passes "id;value":
				// "5;2026" gets "0" and is refused, so GetValues returns null for 2026.
				if (m == ZENDADOR_MSGS.GET_CMB_ENTRYS)
					cockpit.SetCmbEntrys(l.ToInt32(), new[] { "Wien", "Graz" }, 0);
				else if (m == ZENDADOR_MSGS.VALIDATE_INPUT)
					WriteText(l, Marshal.PtrToStringUni(l) == "5;2026" ? "0" : "1");
				return IntPtr.Zero;
			};
			WndPropDlg dlg = new WndPropDlg(table);
			dlg.Show();
			Control Find(string name) => dlg.Controls.Find(name, true).Single();
			CtrlListElements input = AllControls(dlg).OfType<CtrlListElements>().Single();
			// The dialog starts from the table's stored fibu_info, "2024;Wien".
			Assert.Equal("2024;Wien", input.GetValues());
			input.SetValues("2025;Graz");
			Find("txtTitle").Text = "Umsatz neu";
			// Accept writes the title and the new inputs back into the table.
			dlg.AcceptButton.PerformClick();
			Assert.Equal("Umsatz neu", table.lblTitle.Text);
			Assert.Equal("2025;Graz", ((REFRESH_TABLE_INFO)table.fti).fibu_info);
			input.SetValues("2026;Graz");
			Assert.Null(input.GetValues());

			// The format dialog edits cellfmts directly, so the name changes at once, and Cancel
			// must put "Monat" back.
			EditTableFmtDialog fmt = new EditTableFmtDialog(table, table.cellfmts);
			fmt.Show();
			EditCellCtrl cell = AllControls(fmt).OfType<EditCellCtrl>().First();
			AllControls(cell).OfType<TextBox>().First().Text = "Zeitraum";
			Assert.Equal("Zeitraum", table.cellfmts[0].sName);
			fmt.CancelButton.PerformClick();
			Assert.Equal("Monat", table.cellfmts[0].sName);

			Assert.Equal(0, iErrBoxes);
		}

		// Cancel with the button, then with the window's close box: each restores the formats the
		// properties dialog opened with, the chart text switch included.
		[Fact]
		public void ColumnFormatCancelledInThePropertiesDialog_RestoresEveryFieldEachTime()
		{
			Start();
			Table table = Wnd<Table>();
			// Set to false before the dialog opens; after each cancel this field must still be
			// false, next to the name "Monat".
			table.cellfmts[1].bShowTextInDiagramm = false;
			onOther = (m, l) =>
			{
				if (m == ZENDADOR_MSGS.GET_CMB_ENTRYS)
					cockpit.SetCmbEntrys(l.ToInt32(), new[] { "Wien" }, 0);
				return IntPtr.Zero;
			};
			WndPropDlg dlg = new WndPropDlg(table);
			dlg.Show();
			// The edit and the close happen in the timer, which waits until the format dialog
			// shows up in OpenForms; the asserts after PerformClick expect it to be closed
			// already.
			Button btn = (Button)dlg.Controls.Find("btnTableFmt", true).Single();
			// First round cancels with the button, second round closes the window.
			foreach (bool byButton in new[] { true, false })
			{
				using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
				{
					timer.Tick += delegate
					{
						EditTableFmtDialog fmt = Application.OpenForms.OfType<EditTableFmtDialog>().FirstOrDefault();
						if (fmt == null)
							return;
						timer.Stop();
						AllControls(AllControls(fmt).OfType<EditCellCtrl>().First()).OfType<TextBox>().First().Text = "Zeitraum";
						if (byButton)
							fmt.CancelButton.PerformClick();
						else
							fmt.Close();
					};
					timer.Start();
					btn.PerformClick();
				}
				Assert.Equal("Monat", table.cellfmts[0].sName);
				Assert.False(table.cellfmts[1].bShowTextInDiagramm);
			}
			dlg.Close();
			Assert.Equal(0, iErrBoxes);
		}

		/// <summary>
		/// The column format uses backslashes between tags, so a backslash inside the name must
		/// survive saving, and the align=L tag after it must still read back as Left.
		/// </summary>
		[Fact]
		public void ColumnNameWithABackslash_KeepsItAndTheTagsAfterItThroughSaveAndLoad()
		{
			Start();
			Wnd<Table>().cellfmts[0].sName = "Soll\\Ist";
			string path = Path.Combine(dir, "saved.xml");
			cockpit.SaveXml(path);
			cockpit.OnDestroy();
			// Without the host fill, the reload's auto refresh can't set the headers again and
			// overwrite the loaded name.
			onRefresh = null;
			cockpit.InitEF(iMsg, new IntPtr(0x4711), null);
			cockpit.LoadXml(Path.Combine(dir, "defs.xml"), path);
			TableCell cell = Wnd<Table>().cellfmts[0];
			Assert.Equal("Soll\\Ist", cell.sName);
			Assert.Equal(HorizontalAlignment.Left, cell.align);
		}

		/// <summary>
		/// Depth first, each control before its children.
		/// </summary>
		static IEnumerable<Control> AllControls(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child;
				foreach (Control grand in AllControls(child))
					yield return grand;
			}
		}

		[Fact]
		public void Pdf_OfATableWidget_AndMailedThroughTheHost()
		{
			Start();
			Table table = Wnd<Table>();
			PdfAndPrint dlg = new PdfAndPrint(table);
			string file = Path.Combine(dir, "umsatz.pdf");
			Assert.True(dlg.ExportPDF(file));
			using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
			{
				Assert.Equal(1, doc.PageCount);
				// An A4 page is 210 mm wide, compared to whole millimetres.
				Assert.Equal(210, doc.Pages[0].Width.Millimeter, 0);
			}

			string mailed = null;
			// The host supplies the temp path for the PDF and is then told which file to mail.
			onOther = (m, l) =>
			{
				if (m == ZENDADOR_MSGS.GET_TMP_PDF_PATH)
					WriteText(l, Path.Combine(dir, "mail.pdf"));
				else if (m == ZENDADOR_MSGS.SEND_PDF_MAIL)
					mailed = Marshal.PtrToStringUni(l);
				return IntPtr.Zero;
			};
			Assert.True(dlg.SendMail());
			Assert.Equal(Path.Combine(dir, "mail.pdf"), mailed);
			Assert.StartsWith("%PDF", File.ReadAllText(mailed));
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void ExternTableAndLights_ReadTheirFiles()
		{
			Start();
			ExternTable et = new ExternTable();
			et.file = new FileInfo(Path.Combine(dir, "t.csv"));
			// Semicolon-separated, with a header row that becomes the column titles.
			File.WriteAllText(et.file.FullName, "Konto;Saldo\n2700;15,5\n2800;-3\n", Encoding.UTF8);
			et.encoding_id = Encodings.UTF8;
			et.cTrennzeichen = ';';
			et.OnRefreshButtonClick(false);
			Assert.Equal(new[] { "Konto", "Saldo" }, et.list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
			Assert.Equal("2800", et.list.Items[1].Text);

			ExternAmpeln ea = new ExternAmpeln();
			ea.file = new FileInfo(Path.Combine(dir, "a.txt"));
			// Seven tab-separated lines "K1\t1\t5\t2" … "K7\t7\t5\t2", but only six lights are
			// filled; the sixth has account K6 and value 6.
			File.WriteAllText(ea.file.FullName, string.Join("\n", Enumerable.Range(1, 7).Select(i => "K" + i + "\t" + i + "\t5\t2")), Encoding.Unicode);
			ea.encoding_id = Encodings.Unicode;
			ea.OnRefreshButtonClick(false);
			Assert.Equal(6, ea.ampeln.Count(a => a != null));
			Assert.Equal("K6", ea.ampeln[5].knr);
			Assert.Equal(6m, ea.ampeln[5].ampel.GetWert());
			et.Dispose();
			ea.Dispose();
			Assert.Equal(0, iErrBoxes);
		}

		/// <summary>
		/// The full ARGB of every pixel, stored row by row at y × width + x.
		/// </summary>
		static int[] Pixels(Ampel a)
		{
			using (Bitmap bmp = new Bitmap(120, 122))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				a.Draw(g, new Rectangle(0, 0, 120, 122), false);
				int[] px = new int[bmp.Width * bmp.Height];
				for (int x = 0; x < bmp.Width; x++)
					for (int y = 0; y < bmp.Height; y++)
						px[y * bmp.Width + x] = bmp.GetPixel(x, y).ToArgb();
				return px;
			}
		}

		[Fact]
		public void Ampel_WithoutValue_StaysNotSetWhenTheSignIsReversed()
		{
			Ampel plain = new Ampel();
			Ampel reversed = new Ampel();
			// With no value set, the reversed sign must draw exactly like the plain light.
			reversed.SetVorzeichenUmkehren(true);
			Assert.Equal(Pixels(plain), Pixels(reversed));
			// decimal.MinValue stands for no value, so reversing must not change it.
			reversed.SetWert(decimal.MinValue);
			Assert.Equal(decimal.MinValue, reversed.GetWert());
			plain.Dispose();
			reversed.Dispose();
		}

		[Fact]
		public void ExternAmpelnProperties_EnableTheRowsOfAllLoadedLights()
		{
			Start();
			ExternAmpeln ea = new ExternAmpeln();
			ea.file = new FileInfo(Path.Combine(dir, "a.txt"));
			File.WriteAllText(ea.file.FullName, "K1\t1\t5\t2\nK2\t2\t5\t2\nK3\t3\t5\t2", Encoding.Unicode);
			ea.encoding_id = Encodings.Unicode;
			ea.OnRefreshButtonClick(false);
			ExternAmpeln_Prop prop = new ExternAmpeln_Prop();
			try
			{
				prop.OnInit(null, ea);
				// Three lights were loaded, so the third row is enabled and the fourth is not.
				Assert.True(prop.Controls.Find("txtG3", true).Single().Enabled);
				Assert.False(prop.Controls.Find("txtG4", true).Single().Enabled);
			}
			finally
			{
				prop.Dispose();
				ea.Dispose();
			}
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void ExternTable_ShortRowPrints_AndARefreshDropsTheOldCells()
		{
			Start();
			ExternTable et = new ExternTable();
			et.file = new FileInfo(Path.Combine(dir, "t.csv"));
			// The last row has a single field.
			File.WriteAllText(et.file.FullName, "Konto;Saldo;Text\n2700;15,5;Kassa\n2800\n", Encoding.UTF8);
			et.encoding_id = Encodings.UTF8;
			et.cTrennzeichen = ';';
			try
			{
				et.OnRefreshButtonClick(false);
				et.OnRefreshButtonClick(false);
				// The two data rows hold 3 + 1 = 4 cells; after the second refresh there are still
				// 4, so the first refresh's cells were dropped.
				Assert.Equal(4, et.wert_zuord.Count);
				using (Bitmap bmp = new Bitmap(600, 800))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					Rectangle rec = new Rectangle(0, 0, 600, 800);
					bool more = false;
					et.DrawIt(ref rec, g, ref more);
					// On a 600×800 area everything fits, so no further page is requested.
					Assert.False(more);
				}
			}
			finally
			{
				et.Dispose();
			}
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void ColumnAddedPastTheEnd_GetsHeadersForTheGap_AndTheLayoutSaves()
		{
			Start();
			Table table = Wnd<Table>();
			int before = table.list.Columns.Count;
			cockpit.LockClearTableCtrl(table.id);
			// Row -1 targets the column format, and the index lies two past the last column. With
			// two columns, index 4 becomes "Plan" and the gap columns 2 and 3 are created; column
			// 2 gets the title "Zelle 3", counted from one.
			cockpit.SetTableCell(-1, before + 2, "name=Plan");
			cockpit.UnlockTableCtrl();
			Assert.Equal(before + 3, table.list.Columns.Count);
			Assert.Equal("Plan", table.list.Columns[before + 2].Text);
			Assert.Equal("Zelle " + (before + 1), table.list.Columns[before].Text);
			cockpit.SaveXml(Path.Combine(dir, "layout.xml"));
			Assert.Equal(0, iErrBoxes);
			Assert.Contains("{name=Plan", File.ReadAllText(Path.Combine(dir, "layout.xml")));
		}

		[Fact]
		public void XPButton_PaintedBeforeAnyResize_AndNewImage_ShowsTheNewImage()
		{
			using (XPButton btn = new XPButton())
			using (Bitmap red = new Bitmap(16, 16))
			using (Bitmap blue = new Bitmap(16, 16))
			using (Bitmap shot = new Bitmap(btn.Width, btn.Height))
			{
				// under Mono a new Bitmap reports 0 dpi, which DisableImage can't scale
				red.SetResolution(96, 96);
				// Both images are set one after the other; the centre pixel must show the second
				// one.
				blue.SetResolution(96, 96);
				using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
				using (Graphics g = Graphics.FromImage(blue)) g.Clear(Color.Blue);
				btn.SetButtonImage(red);
				btn.SetButtonImage(blue);
				btn.DrawToBitmap(shot, new Rectangle(0, 0, btn.Width, btn.Height));
				Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(btn.Width / 2, btn.Height / 2).ToArgb());
			}
		}

		[Fact]
		public void Drilldown_ReportsAClickOnATableRowToTheHost()
		{
			Start();
			Table table = Wnd<Table>();
			DRILLDOWN_INFO got = null;
			onOther = (m, l) =>
			{
				if (m == ZENDADOR_MSGS.DRILLDOWN)
					got = Marshal.PtrToStructure<DRILLDOWN_INFO>(l);
				return IntPtr.Zero;
			};
			table.list.Items[1].Selected = true;
			// OnMouseClick is protected on Control, so reflection raises the click on the selected
			// second row as a left click.
			typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(table.list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
			Assert.Equal(DRILLDOWN_ITEMS.TABELLE, got.item);
			Assert.Equal(DRILLDOWN_AKTION.KLICK_L, got.aktion);
			Assert.Equal(table.id, got.wnd_id);
			Assert.Equal(10, got.fibu_id);
			// The row's cells joined by a tab, in display format; properties is the table's
			// fibu_info.
			Assert.Equal("Februar\t800,00", got.item_info);
			Assert.Equal("2024;Wien", got.properties);
		}

		[Fact]
		public void InitEF_CreatesBorderlessFormFilledByTheDialog()
		{
			// InitEF returns the handle of a borderless host form that holds the dialog; OnSize
			// sizes that form, and the dialog fills its client area.
			IntPtr h = cockpit.InitEF(iMsg, new IntPtr(0x4711), null);
			Form frm = (Form)Control.FromHandle(h);
			Assert.Equal(FormBorderStyle.None, frm.FormBorderStyle);
			Assert.Same(frm, ZendaDorDlg.dlg.Parent);
			cockpit.Show();
			cockpit.OnSize(640, 480);
			Assert.Equal(new Size(640, 480), frm.Size);
			Assert.Equal(frm.ClientSize, ZendaDorDlg.dlg.Size);
			cockpit.OnDestroy();
			// OnDestroy disposes the form and clears the static dialog reference.
			Assert.True(frm.IsDisposed);
			Assert.Null(ZendaDorDlg.dlg);
			Assert.Equal(0, iErrBoxes);
		}

		[Fact]
		public void LoadXml_BuildsPagesTilesAndWindows_AndRefreshesTheTableThroughTheHost()
		{
			Start();
			Assert.Equal(0, iErrBoxes);
			zendador_page page = (zendador_page)ZendaDorDlg.pages.Cast<zendador_page>().Single();
			Assert.Equal("Übersicht", page.GetName());
			Assert.NotNull(page.ctrl.pSplit);
			Table table = Wnd<Table>();
			Notizblock notiz = Wnd<Notizblock>();
			Assert.Same(table, ((zendador_ctrl)page.ctrl.pSplit.Panel1.Controls[0]).pBase);
			Assert.Same(notiz, ((zendador_ctrl)page.ctrl.pSplit.Panel2.Controls[0]).pBase);
			Assert.Equal("Hallo", notiz.txtNotiz.Text);

			// auto_refresh: the host was asked (REFRESH_DATA with the table's ids and inputs) and
			// filled the table during the load.
			REFRESH_TABLE_INFO info = refreshs.Single();
			Assert.Equal(10, info.fibu_id);
			Assert.Equal(table.id, info.wnd_id);
			Assert.Equal("2024;Wien", info.fibu_info);
			Assert.Equal("Betrag 2024;Wien", table.list.Columns[1].Text);
			Assert.Equal(2, table.list.Items.Count);
			// "1200,5" from FillUmsatz, formatted with ###,###,##0.00 under de-AT.
			Assert.Equal("1.200,50", table.list.Items[0].SubItems[1].Text);
		}
	}
}

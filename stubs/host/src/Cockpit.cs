// Stand-in for the native host program (stubs/host): the business cockpit (001_zendador) as the host
// embeds it, through the bridge's ZENDADOR* functions and, where the host used COM, bcockpit itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using zendador;

namespace host
{
	/// <summary>
	/// cockpit DEFS.xml LAYOUT.xml DATA.txt: the host's answers come from DATA.txt (see README.md).
	/// </summary>
	internal static unsafe class Cockpit
	{
		[UnmanagedFunctionPointer(CallingConvention.ThisCall)]
		private delegate long GetSaldoFn(IntPtr self, IntPtr knr, byte vorschau);
		[UnmanagedFunctionPointer(CallingConvention.ThisCall)]
		private delegate byte CanAmpelVorschauFn(IntPtr self);

		private static GetSaldoFn getSaldo;
		private static CanAmpelVorschauFn canAmpelVorschau;

		private static int env;
		private static HostWindow hostWindow;
		private static bcockpit cockpit;
		private static string defs, layout;
		private static Dictionary<string, string> werte = new Dictionary<string, string>();
		private static Dictionary<int, string[][]> tabellen = new Dictionary<int, string[][]>();
		private static Dictionary<string, string> salden = new Dictionary<string, string>();

		public static Action Run(HostWindow host, string[] a)
		{
			hostWindow = host;
			defs = a[0];
			layout = a[1];
			Read(a[2]);
			host.Messages[HostWindow.MSG_COCKPIT] = OnMessage;

			env = Module1.ZENDADORInitialize();
			cockpit = (bcockpit)velrolor.HandleTable.GetEnv(env);
			HWND__* hwnd = Module1.ZENDADORInitEF(env, (int)HostWindow.MSG_COCKPIT, host.Hwnd, NativeProxy());
			Console.WriteLine("ZENDADORInitEF: Fenster 0x{0:X}", (long)hwnd);
			cockpit.ClearSchwellwerte();
			foreach (KeyValuePair<string, string> w in werte.Where(w => w.Key.StartsWith("schwellwert ")))
			{
				string[] f = Native.Split(w.Value, 2);
				cockpit.AddSchwellwert(int.Parse(w.Key.Substring(12)), f[0], f[1]);
			}
			Module1.ZENDADORLoadXml(env, Native.A(a[0]), Native.A(layout));
			Module1.ZENDADORShow(env);
			FitToHost();
			string mandant;
			if (werte.TryGetValue("mandant", out mandant))
				Console.WriteLine("ZENDADORRefreshMandData({0}): {1}", mandant, Module1.ZENDADORRefreshMandData(env, int.Parse(mandant)));
			host.Resize += delegate { FitToHost(); };
			return delegate
			{
				Module1.ZENDADORSaveXml(env, Native.A(layout));
				Console.WriteLine("ZENDADORSaveXml: " + layout);
				Module1.ZENDADOROnDestroy(env);
				Module1.ZENDADORRelease(env);
			};
		}

		/// <summary>
		/// The cockpit takes the host window's client area: at the start, on LOAD and on each resize.
		/// </summary>
		private static void FitToHost()
		{
			Module1.ZENDADOROnSize(env, hostWindow.ClientSize.Width, hostWindow.ClientSize.Height);
		}

		/// <summary>
		/// DATA.txt: key=value lines; "tabelle ID=columns|row|row" (three cells ;-separated) answers
		/// REFRESH_DATA of the definition ID, "saldo KNR=amount" the balance requests.
		/// </summary>
		private static void Read(string file)
		{
			werte = Native.Pairs(file);
			foreach (KeyValuePair<string, string> w in werte)
			{
				if (w.Key.StartsWith("tabelle "))
					tabellen[int.Parse(w.Key.Substring(8))] = w.Value.Split('|').Select(r => Native.Split(r, 3)).ToArray();
				else if (w.Key.StartsWith("saldo "))
					salden[w.Key.Substring(6)] = w.Value;
			}
		}

		/// <summary>
		/// The host's native cockpit interface (INativeZendadorProxy): a table of two functions.
		/// </summary>
		private static INativeZendadorProxy* NativeProxy()
		{
			getSaldo = (self, knr, vorschau) =>
			{
				string saldo;
				string konto = Marshal.PtrToStringAnsi(knr);
				Console.WriteLine("GetSaldo({0}, {1})", konto, vorschau != 0);
				return salden.TryGetValue(konto, out saldo) ? Native.CY(saldo) : 0;
			};
			canAmpelVorschau = self => 1;
			IntPtr* vtbl = (IntPtr*)Native.Buffer(2 * IntPtr.Size);
			vtbl[0] = Marshal.GetFunctionPointerForDelegate(getSaldo);
			vtbl[1] = Marshal.GetFunctionPointerForDelegate(canAmpelVorschau);
			INativeZendadorProxy* proxy = (INativeZendadorProxy*)Native.Buffer(sizeof(INativeZendadorProxy));
			proxy->vtbl = (void**)vtbl;
			return proxy;
		}

		private static void WriteText(IntPtr buffer, string text)
		{
			Marshal.Copy((text + "\0").ToCharArray(), 0, buffer, text.Length + 1);
		}

		private static IntPtr OnMessage(IntPtr wParam, IntPtr lParam)
		{
			ZENDADOR_MSGS m = (ZENDADOR_MSGS)wParam.ToInt32();
			string wert;
			switch (m)
			{
				case ZENDADOR_MSGS.REFRESH_DATA:
					REFRESH_TABLE_INFO info = Marshal.PtrToStructure<REFRESH_TABLE_INFO>(lParam);
					Console.WriteLine("REFRESH_DATA: fibu_id {0}, wnd_id {1}, Eingaben '{2}'", info.fibu_id, info.wnd_id, info.fibu_info);
					string[][] tabelle;
					if (tabellen.TryGetValue(info.fibu_id, out tabelle))
					{
						// The table info holds three columns: header row, then the rows.
						int ti = Module1.ZENDADORCreateTableInfo();
						Module1.ZENDADORTableSetColumnText(ti, Native.A(tabelle[0][0]), Native.A(tabelle[0][1]), Native.A(tabelle[0][2]));
						for (int r = 1; r < tabelle.Length; r++)
							Module1.ZENDADORTableAddRowData(ti, Native.A(tabelle[r][0]), Native.A(tabelle[r][1]), Native.A(tabelle[r][2]));
						Module1.ZENDADORLockClearTableCtrl(env, info.wnd_id);
						Module1.ZENDADORSetTableData(env, ti, info.wnd_id);
						Module1.ZENDADORRelease(ti);
					}
					break;
				case ZENDADOR_MSGS.HOLE_SCHWELLWERT:
					Console.WriteLine("HOLE_SCHWELLWERT: " + lParam);
					if (werte.TryGetValue("schwellwert " + lParam, out wert))
						cockpit.SetSchwellwert(lParam.ToInt32(), Native.Split(wert, 2)[1]);
					break;
				case ZENDADOR_MSGS.GET_PATH:
					MESSAGING_BASE mb = Marshal.PtrToStructure<MESSAGING_BASE>(lParam);
					Console.WriteLine("GET_PATH: fibu_id {0}, wnd_id {1}", mb.fibu_id, mb.wnd_id);
					if (werte.TryGetValue("pfad", out wert))
						Module1.ZENDADORSetWndPath(env, mb.wnd_id, Native.A(wert));
					break;
				case ZENDADOR_MSGS.SAVE:
					Console.WriteLine("SAVE");
					Module1.ZENDADORSaveXml(env, Native.A(layout));
					break;
				case ZENDADOR_MSGS.SHOW_ITEMS_DLG:
					Console.WriteLine("SHOW_ITEMS_DLG: Fenster 0x{0:X}", (long)Module1.ZENDADORCreateItemsDialog(env));
					Module1.ZENDADORShowItemsDialog(env);
					break;
				case ZENDADOR_MSGS.LOAD:
					Console.WriteLine("LOAD: " + layout);
					Module1.ZENDADORLoadXml(env, Native.A(defs), Native.A(layout));
					FitToHost();
					break;
				case ZENDADOR_MSGS.GET_ZENDADOR_NAME:
					WriteText(lParam, werte.TryGetValue("name", out wert) ? wert : "Business-Cockpit");
					break;
				case ZENDADOR_MSGS.VALIDATE_INPUT:
					// "id;value": 100000 asks for an account, which the host knows by its balance.
					string[] f = Marshal.PtrToStringUni(lParam).Split(new[] { ';' }, 2);
					bool gueltig = f[0] == "100000" ? salden.ContainsKey(f[1]) : f[1].Trim().Length > 0;
					Console.WriteLine("VALIDATE_INPUT: {0} '{1}': {2}", f[0], f[1], gueltig);
					WriteText(lParam, gueltig ? "1" : "0");
					break;
				case ZENDADOR_MSGS.GET_CMB_ENTRYS:
					Console.WriteLine("GET_CMB_ENTRYS: " + lParam);
					if (werte.TryGetValue("auswahl " + lParam, out wert))
						cockpit.SetCmbEntrys(lParam.ToInt32(), Native.Split(wert, 0), 0);
					break;
				case ZENDADOR_MSGS.GET_TMP_PDF_PATH:
					WriteText(lParam, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cockpit.pdf"));
					break;
				case ZENDADOR_MSGS.SEND_PDF_MAIL:
					Console.WriteLine("SEND_PDF_MAIL: " + Marshal.PtrToStringUni(lParam));
					break;
				case ZENDADOR_MSGS.DRILLDOWN:
					DRILLDOWN_INFO dd = Marshal.PtrToStructure<DRILLDOWN_INFO>(lParam);
					Console.WriteLine("DRILLDOWN: {0} {1} fibu_id {2} '{3}' '{4}'", dd.item, dd.aktion, dd.fibu_id, dd.titel, dd.item_info);
					break;
				default:
					Console.WriteLine("{0}: {1}", m, lParam);
					break;
			}
			return IntPtr.Zero;
		}
	}
}

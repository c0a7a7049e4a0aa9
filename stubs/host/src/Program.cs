// Stand-in for the native host program (stubs/host) that loads 005_netwr's bridge and calls
// Module1's functions: one sub-command per job, doing only the host's part (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace host
{
	internal static class Program
	{
		private static readonly Dictionary<string, Job> jobs = new Dictionary<string, Job>
		{
			{ "export", Jobs.Export },
			{ "onlineinfo", Jobs.OnlineInfo },
			{ "autoupdate", Jobs.AutoUpdate },
			{ "cockpit", Cockpit.Run },
			{ "lse-xml", Jobs.LseXml },
			{ "lse-transfer", Jobs.LseTransfer },
			{ "mwst", Jobs.MWSt },
			{ "elster", Jobs.Elster },
			{ "dbt", Jobs.Dbt },
			{ "datev-files", Jobs.DatevFiles },
			{ "progress", Jobs.Progress },
			{ "tiles", Jobs.Tiles },
			{ "konfipay-download", Jobs.KonfipayDownload },
			{ "konfipay-upload", Jobs.KonfipayUpload },
			{ "mail", Jobs.Mail },
			{ "pdf", Jobs.Pdf },
			{ "ocr", Jobs.Ocr },
			{ "temp", Jobs.Temp },
			{ "support", Jobs.Support },
			{ "ustid-offline", Jobs.UstIdOffline },
			{ "ustid-online", Jobs.UstIdOnline },
			{ "webview", Jobs.WebView },
			{ "zip", Jobs.Zip },
			{ "zm-error", Jobs.ZmError },
			{ "rechenfeld", Jobs.Rechenfeld },
			{ "regeditor", Jobs.RegEditor },
			{ "sepa-text", Jobs.SepaText },
			{ "appsetting", Jobs.AppSetting },
			{ "merge-config", Jobs.MergeConfig },
			{ "darkmode", Jobs.DarkMode },
			{ "dbconfig", Jobs.DbConfig },
			{ "ebo", Jobs.Ebo },
			{ "inkasso", Jobs.Inkasso },
			{ "camt", Jobs.Camt },
			{ "table", Jobs.Table },
			{ "dms", Jobs.Dms },
			{ "iconcolor", Jobs.IconColor },
		};

		/// <summary>
		/// host.exe [--auto SECONDS] SUB-COMMAND ARGS...
		/// </summary>
		[STAThread]
		private static int Main(string[] args)
		{
			int auto = 0;
			if (args.Length > 1 && args[0] == "--auto")
			{
				auto = int.Parse(args[1]);
				args = args.Skip(2).ToArray();
			}
			Job job;
			if (args.Length == 0 || !jobs.TryGetValue(args[0], out job))
			{
				Console.Error.WriteLine("host.exe [--auto SECONDS] SUB-COMMAND ARGS...: " + string.Join(", ", jobs.Keys));
				return 2;
			}
			Console.OutputEncoding = new System.Text.UTF8Encoding(false);
			Application.EnableVisualStyles();
			// An error in a form's message handling is reported once and the host goes on.
			HashSet<string> reported = new HashSet<string>();
			Application.ThreadException += (s, e) =>
			{
				if (reported.Add(e.Exception.Message))
					Console.WriteLine("Fehler im Fenster: {0}: {1}", e.Exception.GetType().Name, e.Exception.Message);
			};
			HostWindow host = new HostWindow(job, args.Skip(1).ToArray(), auto);
			Application.Run(host);
			return host.ExitCode;
		}
	}
}

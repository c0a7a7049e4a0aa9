// Stand-in for the native host program (stubs/host): the jobs that turn input files into the
// bridge's native strings and records, call Module1 in the host's order and print what comes back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using static host.Native;

namespace host
{
	internal static unsafe partial class Jobs
	{
		/// <summary>
		/// export TYPE EXPORTFILE POSTINGS.csv: optional header lines key=value (ClientNumber,
		/// ConsultantNumber, DVOFiscalYear, FiscalYearBegin, MinDate, MaxDate, SakoAccountLength,
		/// PekoAccountLength), set on each record, and WritePekoFile=1, set on each line, then one
		/// posting line per line date;docno;E|A|U;debit;credit;amount;tax;rate;text;account;company.
		/// Consecutive lines with the same docno form one record with the sum of their amounts; the
		/// last record is flagged as the last.
		/// </summary>
		public static Action Export(HostWindow host, string[] a)
		{
			int envAE = Module1.CreateAccountingExport(A(a[0]));
			Module1.SetExportPath(envAE, A(a[1]));
			List<string> lines = Lines(a[2]);
			Dictionary<string, string> kopf = new Dictionary<string, string>();
			while (lines.Count > 0 && lines[0].Contains("="))
			{
				string[] kv = lines[0].Split(new[] { '=' }, 2);
				kopf[kv[0].Trim()] = kv[1].Trim();
				lines.RemoveAt(0);
			}
			Func<string, double> datum = s => DateTime.Parse(s, CultureInfo.CurrentCulture).ToOADate();
			List<string[]> zeilen = lines.Select(l => Split(l, 11)).ToList();
			int n = 0, envPR = 0, envPH = 0;
			double summe = 0;
			for (int i = 0; i < zeilen.Count; i++)
			{
				string[] f = zeilen[i];
				if (i == 0 || f[1] != zeilen[i - 1][1])
				{
					envPR = Module1.BeginPostingRecord2(envAE);
					envPH = Module1.GetPostingHeader(envPR);
					summe = 0;
					Module1.SetDocumentDate(envPH, datum(f[0]));
					Module1.SetDocumentNumber(envPH, A(f[1]));
					string v;
					if (kopf.TryGetValue("ClientNumber", out v)) Module1.SetClientNumber(envPH, A(v));
					if (kopf.TryGetValue("ConsultantNumber", out v)) Module1.SetConsultantNumber(envPH, A(v));
					if (kopf.TryGetValue("DVOFiscalYear", out v)) Module1.SetDVOFiscalYear(envPH, A(v));
					if (kopf.TryGetValue("FiscalYearBegin", out v)) Module1.SetFiscalYearBegin(envPH, datum(v));
					if (kopf.TryGetValue("MinDate", out v)) Module1.SetMinDate(envPH, datum(v));
					if (kopf.TryGetValue("MaxDate", out v)) Module1.SetMaxDate(envPH, datum(v));
					if (kopf.TryGetValue("SakoAccountLength", out v)) Module1.SetSakoAccountLength(envPH, int.Parse(v));
					if (kopf.TryGetValue("PekoAccountLength", out v)) Module1.SetPekoAccountLength(envPH, int.Parse(v));
				}
				int envPL = Module1.AddPostingLine2(envPR);
				if (kopf.ContainsKey("WritePekoFile")) Module1.SetWritePekoFile(envPL, kopf["WritePekoFile"] == "1");
				switch (f[2])
				{
					case "E":
						Module1.SetPostingTypeRevenue(envPL);
						Module1.SetDebitAccountType(envPL, true, false);
						break;
					case "A":
						Module1.SetPostingTypeExpense(envPL);
						Module1.SetCreditAccountType(envPL, false, true);
						break;
					default:
						Module1.SetPostingTypeTransfer(envPL);
						break;
				}
				Module1.SetDebitAccount(envPL, A(f[3]));
				Module1.SetCreditAccount(envPL, A(f[4]));
				double betrag = double.Parse(f[5], CultureInfo.CurrentCulture);
				summe += betrag;
				Module1.SetPostingAmount(envPL, betrag);
				double steuer = f[6].Length > 0 ? double.Parse(f[6], CultureInfo.CurrentCulture) : 0;
				if (f[2] == "A")
					Module1.SetInputTaxAmount(envPL, steuer);
				else
					Module1.SetTaxAmount(envPL, steuer);
				Module1.SetTaxRate(envPL, f[7].Length > 0 ? double.Parse(f[7], CultureInfo.CurrentCulture) : 0);
				Module1.SetPostingText(envPL, W(f[8]));
				if (f[9].Length > 0)
				{
					Module1.SetAccountNumber(envPL, A(f[9]));
					Module1.SetCompanyName(envPL, A(f[10]));
				}
				if (i + 1 < zeilen.Count && zeilen[i + 1][1] == f[1])
					continue;
				Module1.SetPostingSum(envPH, summe);
				Module1.SetIsLastPosting(envPH, i + 1 == zeilen.Count);
				Console.WriteLine("PostRecord {0} ({1}): {2}", ++n, f[1], Module1.PostRecord(envAE, envPR));
			}
			Module1.ReleaseAccountingExport(envAE);
			foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(a[1]))))
			{
				Console.WriteLine("== " + file);
				Console.WriteLine(File.ReadAllText(file, Encoding.GetEncoding(1252)));
			}
			return null;
		}

		/// <summary>
		/// lse-xml DEST.xml XSD BALANCES.csv MASTER.csv [WORKPLACES.csv] SOFTWARE: balances tag;amount,
		/// master data tag;text (the 133-byte records), workplaces
		/// KZS;ASADR;ASPLZ;ASORT;ASTAET;ASBESCH;ASLOHN;ASINV;ASUMS (the 192-byte records).
		/// </summary>
		public static Action LseXml(HostWindow host, string[] a)
		{
			List<string> salden = Lines(a[2]), stamm = Lines(a[3]);
			List<string> apm = a.Length > 5 ? Lines(a[4]) : new List<string>();
			netwr.LSE.Data* pSalden = (netwr.LSE.Data*)Buffer(133 * salden.Count);
			for (int i = 0; i < salden.Count; i++)
			{
				string[] f = Split(salden[i], 2);
				Put(pSalden[i].tag, 41, f[0]);
				pSalden[i].betrag = CY(f[1]);
			}
			netwr.LSE.Data* pStamm = (netwr.LSE.Data*)Buffer(133 * stamm.Count);
			for (int i = 0; i < stamm.Count; i++)
			{
				string[] f = stamm[i].Split(new[] { ';' }, 2);
				Put(pStamm[i].tag, 41, f[0]);
				Put(pStamm[i].text, 84, f.Length > 1 ? f[1] : string.Empty);
			}
			netwr.LSE.Arbeitsstättenmerkmale* pApm = (netwr.LSE.Arbeitsstättenmerkmale*)Buffer(192 * Math.Max(apm.Count, 1));
			for (int i = 0; i < apm.Count; i++)
			{
				string[] f = Split(apm[i], 9);
				Put(pApm[i].KZS, 10, f[0]);
				Put(pApm[i].ASADR, 91, f[1]);
				Put(pApm[i].ASPLZ, 5, f[2]);
				Put(pApm[i].ASORT, 51, f[3]);
				Put(pApm[i].ASTAET, 7, f[4]);
				pApm[i].ASBESCH = int.Parse(f[5]);
				pApm[i].ASLOHN = CY(f[6]);
				pApm[i].ASINV = CY(f[7]);
				pApm[i].ASUMS = CY(f[8]);
			}
			string xsd = File.Exists(a[1]) ? File.ReadAllText(a[1]) : string.Empty;
			NativeText* pds = Text();
			bool ok = Module1.ExportLseXml(A(a[0]), A(xsd), pSalden, (uint)salden.Count, pStamm, (uint)stamm.Count, pApm, (uint)apm.Count, A(a[a.Length - 1]), pds);
			Console.WriteLine("ExportLseXml: {0} {1}", ok, Read(pds));
			Module1.ReleaseHeap(pds);
			if (File.Exists(a[0]))
				Console.WriteLine(File.ReadAllText(a[0]));
			return null;
		}

		/// <summary>
		/// lse-transfer XML PDF E|K USER PASSWORD: files the list with the statistics office portal.
		/// The host checks the user's short code and S-number first.
		/// </summary>
		public static Action LseTransfer(HostWindow host, string[] a)
		{
			Console.WriteLine("IsValidShortCode({0}): {1}", a[3], Module1.IsValidShortCode(A(a[3])));
			Console.WriteLine("IsValidSNumber({0}): {1}", a[3], Module1.IsValidSNumber(A(a[3])));
			NativeText* pds = Text();
			velrolor.LSE.Meldung meldung = a[2] == "K" ? velrolor.LSE.Meldung.Korrekturmeldung : velrolor.LSE.Meldung.Erstmeldung;
			bool ok = Module1.TransferXmlToPdf(A(a[0]), A(a[1]), meldung, A(a[3]), A(a[4]), false, A(""), A(""), A(""), A(""), A(""), pds);
			Console.WriteLine("TransferXmlToPdf: {0} {1}", ok, Read(pds));
			Module1.ReleaseHeap(pds);
			if (File.Exists(a[1]))
				Console.WriteLine("{0}: {1} Bytes", a[1], new FileInfo(a[1]).Length);
			return null;
		}

		/// <summary>
		/// mwst FILE INFO.txt: the Swiss VAT declaration (eCH-0217) from key=value lines.
		/// </summary>
		public static Action MWSt(HostWindow host, string[] a)
		{
			int map = Module1.CreateInfoMap();
			foreach (KeyValuePair<string, string> p in Pairs(a[1]))
				Module1.AddInfoMapEntry(map, A(p.Key), A(p.Value));
			Console.WriteLine("ExportVatDeclaration: " + Module1.ExportVatDeclaration(A(a[0]), map));
			Module1.ReleaseInfoMap(map);
			if (File.Exists(a[0]))
				Console.WriteLine(File.ReadAllText(a[0]));
			return null;
		}

		/// <summary>
		/// elster PARAMS.txt OUT.xml: the E-Bilanz/ELSTER XML from key=value lines (xsd, main,
		/// namespace, extract, data (file of the field values), version, unterfallart, vorgang,
		/// zeitraum, name, strasse, plz, ort, copyright, ordnrart, stnr); then the install path of the
		/// E-Bilanz program and the hash of the file written.
		/// </summary>
		public static Action Elster(HostWindow host, string[] a)
		{
			Dictionary<string, string> p = Pairs(a[0]);
			Func<string, string> v = k => p.ContainsKey(k) ? p[k] : string.Empty;
			NativeText* pds = Text();
			bool ok = Module1.ExportXml((NativeBuffer*)pds, A(v("xsd")), A(v("main")), A(v("namespace")), W(v("extract")), W(File.ReadAllText(v("data"))), int.Parse(v("version")),
				W(v("unterfallart")), W(v("vorgang")), A(v("zeitraum")), A(v("name")), A(v("strasse")), A(v("plz")), A(v("ort")), W(v("copyright")), W(v("ordnrart")), A(v("stnr")));
			Console.WriteLine("ExportXml: " + ok);
			if (ok)
				File.WriteAllText(a[1], Read(pds));
			Module1.ReleaseHeap(pds);
			NativeText* path = Text();
			try
			{
				Console.WriteLine("TryGetInstallPath: {0} {1}", Module1.TryGetInstallPath(path), Read(path));
			}
			catch (NullReferenceException)
			{
				// The registry has no HKLM\Software\Classes (Windows always has it; Mono's registry not).
				Console.WriteLine("TryGetInstallPath: kein HKLM\\Software\\Classes");
			}
			Module1.ReleaseHeap(path);
			if (ok)
			{
				NativeText* hash = Text();
				Module1.WriteFileHash(hash, A(a[1]));
				Console.WriteLine("WriteFileHash({0}): {1}", a[1], Read(hash));
				Module1.ReleaseHeap(hash);
				Console.WriteLine(File.ReadAllText(a[1]));
			}
			return null;
		}

		/// <summary>
		/// dbt DMSDIR OUTDIR NAME SOFTWARE DESCRIPTION CONSULTANT CLIENT CLIENTNAME: DATEV document
		/// transfer of the receipts in DMSDIR into OUTDIR/NAME.zip.
		/// </summary>
		public static Action Dbt(HostWindow host, string[] a)
		{
			NativeText* zip = Text();
			Module1.BuildZipFilePath(A(a[1]), A(a[2]), zip);
			string zipFile = Read(zip);
			Console.WriteLine("BuildZipFilePath: " + zipFile);
			int env = Module1.CreateDocumentTransfer(A(a[0]));
			bool ok = Module1.GenerateXmlDocument(env, Utf8(a[3]), Utf8(a[4]), int.Parse(a[5]), int.Parse(a[6]), Utf8(a[7]));
			Console.WriteLine("GenerateXmlDocument: " + ok);
			if (ok)
				Console.WriteLine("GenerateZipFile2: " + Module1.GenerateZipFile2(env, A(zipFile)));
			Module1.ReleaseEnv(env);
			Module1.ReleaseHeap(zip);
			if (File.Exists(zipFile))
			{
				using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(zipFile))
				{
					foreach (System.IO.Compression.ZipArchiveEntry e in archive.Entries)
						Console.WriteLine("  {0} ({1} Bytes)", e.FullName, e.Length);
					using (StreamReader r = new StreamReader(archive.GetEntry("document.xml").Open()))
						Console.WriteLine(r.ReadToEnd());
				}
			}
			return null;
		}

		/// <summary>
		/// datev-files DIR: the files of a DATEV export folder, one by one, for zipping and mailing.
		/// </summary>
		public static Action DatevFiles(HostWindow host, string[] a)
		{
			Console.WriteLine("OpenMultipleFiles: " + Module1.OpenMultipleFiles(A(a[0])));
			sbyte* file = (sbyte*)Buffer(260);
			while (Module1.GetNextFile(file) != null)
				Console.WriteLine("GetNextFile: " + Str(file));
			return null;
		}

		/// <summary>
		/// temp TEMPDIR FILENAME DIRNAME: the program's temporary files and folders.
		/// </summary>
		public static Action Temp(HostWindow host, string[] a)
		{
			Module1.SetTempDir(A(a[0]));
			sbyte* file = (sbyte*)Buffer(260), named = (sbyte*)Buffer(260), dir = (sbyte*)Buffer(260), nameddir = (sbyte*)Buffer(260);
			Module1.CreateTmpFile(file);
			Module1.CreateNamedTmpFile(named, A(a[1]));
			Module1.CreateTmpDir(dir);
			Module1.CreateNamedTmpDir(nameddir, A(a[2]));
			Console.WriteLine("CreateTmpFile: " + Str(file));
			Console.WriteLine("CreateNamedTmpFile: " + Str(named));
			Console.WriteLine("CreateTmpDir: " + Str(dir));
			Console.WriteLine("CreateNamedTmpDir: " + Str(nameddir));
			Module1.DeleteTmpFile(file);
			Module1.DeleteTmpDir(dir);
			Console.WriteLine("DeleteTmpFile: {0} existiert: {1}", Str(file), File.Exists(Str(file)));
			Console.WriteLine("DeleteTmpDir: {0} existiert: {1}", Str(dir), Directory.Exists(Str(dir)));
			Module1.ClearTmpData();
			Console.WriteLine("ClearTmpData");
			return null;
		}

		/// <summary>
		/// support NAME SERIAL DB VERSION: the user info file of a support request.
		/// </summary>
		public static Action Support(HostWindow host, string[] a)
		{
			sbyte* path = (sbyte*)Buffer(260);
			Module1.CreateAnwenderInfos(path, A(a[0]), A(a[1]), A(a[2]), A(a[3]));
			Console.WriteLine("CreateAnwenderInfos: " + Str(path));
			if (File.Exists(Str(path)))
				Console.WriteLine(File.ReadAllText(Str(path)));
			Module1.DeleteAnwenderInfos(path);
			Console.WriteLine("DeleteAnwenderInfos: existiert: " + File.Exists(Str(path)));
			return null;
		}

		/// <summary>
		/// zip pack ZIP FILE|DIR... / zip list ZIP / zip unpack ZIP [DIR]: the program's archives.
		/// </summary>
		public static Action Zip(HostWindow host, string[] a)
		{
			int env;
			switch (a[0])
			{
				case "pack":
					env = Module1.CreateArchiv();
					Module1.SetCompressionLevel(env, 9);
					foreach (string f in a.Skip(2))
						Console.WriteLine("{0} {1}: {2}", Directory.Exists(f) ? "AddDirectory" : "AddFile", f, Directory.Exists(f) ? Module1.AddDirectory(env, A(f)) : Module1.AddFile(env, A(f)));
					Console.WriteLine("Packen: " + Module1.Packen(env, A(a[1])));
					break;
				case "list":
					env = Module1.OpenArchiv(A(a[1]), false);
					int count = Module1.GetEntrieCount(env);
					Console.WriteLine("GetEntrieCount: " + count);
					sbyte** names = (sbyte**)Buffer(IntPtr.Size * Math.Max(count, 1));
					for (int i = 0; i < count; i++)
						names[i] = (sbyte*)Buffer(260);
					Module1.GetEntrieNames(env, names, count, 260);
					for (int i = 0; i < count; i++)
						Console.WriteLine("  " + Str(names[i]));
					break;
				default:
					env = Module1.OpenArchiv(A(a[1]), false);
					if (a.Length > 2)
					{
						Console.WriteLine("Entpacken({0}): {1}", a[2], Module1.Entpacken(env, A(a[2])));
					}
					else
					{
						sbyte* dir = (sbyte*)Buffer(260);
						Console.WriteLine("TemporaerEntpacken: {0} {1}", Module1.TemporaerEntpacken(env, dir), Str(dir));
					}
					break;
			}
			Module1.FreeArchiv(env);
			return null;
		}

		/// <summary>
		/// zm-error XML XPATH...: values out of the error XML of a recapitulative statement.
		/// </summary>
		public static Action ZmError(HostWindow host, string[] a)
		{
			int env = Module1.CreateXmlDocEnv(A(a[0]));
			foreach (string xpath in a.Skip(1))
			{
				NativeText* pds = Text();
				Module1.ExtractXmlValue(env, A(xpath), pds);
				Console.WriteLine("{0}: {1}", xpath, Read(pds));
				Module1.ReleaseHeap(pds);
			}
			Module1.ReleaseXmlDoc(env);
			return null;
		}

		/// <summary>
		/// rechenfeld TEXT...: is each text a calculation field?
		/// </summary>
		public static Action Rechenfeld(HostWindow host, string[] a)
		{
			int env = Module1.CreateRegexEnv();
			foreach (string text in a)
				Console.WriteLine("MatchRechenfeld '{0}': {1}", text, Module1.MatchRechenfeld(env, A(text)));
			Module1.FreeRegexEnv(env);
			return null;
		}

		/// <summary>sepa-text TEXT...: only characters SEPA allows?</summary>
		public static Action SepaText(HostWindow host, string[] a)
		{
			foreach (string text in a)
				Console.WriteLine("IsValidSepaText '{0}': {1}", text, Module1.IsValidSepaText(A(text)));
			return null;
		}

		/// <summary>ustid-offline ID...: the country pattern of VAT ids.</summary>
		public static Action UstIdOffline(HostWindow host, string[] a)
		{
			foreach (string id in a)
				Console.WriteLine("CheckUstIdOffline {0}: {1}", id, Module1.CheckUstIdOffline(A(id)));
			return null;
		}

		/// <summary>
		/// ustid-online OWNID ID NAME STREET ZIP CITY: the qualified confirmation request of the German
		/// service (the Swiss check opens the EU's web page in the browser: not from here).
		/// </summary>
		public static Action UstIdOnline(HostWindow host, string[] a)
		{
			NativeText* result = Text(), url = Text(), xml = Text(), ab = Text(), bis = Text();
			sbyte* erg = (sbyte*)Buffer(4);
			int error;
			double datum;
			bool ok = Module1.CheckUstIdOnline(false, A(a[0]), A(a[1]), A(a[2]), A(a[3]), A(a[4]), A(a[5]), result, url, xml,
				false, A(""), A(""), A(""), A(""), A(""), erg, erg + 1, erg + 2, erg + 3, &error, ab, bis, &datum);
			Console.WriteLine("CheckUstIdOnline: " + ok);
			Console.WriteLine("Fehlercode {0}: {1}", error, Read(result));
			Console.WriteLine("Name {0}, Straße {1}, PLZ {2}, Ort {3}", (char)erg[0], (char)erg[1], (char)erg[2], (char)erg[3]);
			Console.WriteLine("gültig ab '{0}' bis '{1}', Datum {2}", Read(ab), Read(bis), DateTime.FromOADate(datum));
			Console.WriteLine("URL: " + Read(url));
			Console.WriteLine(Read(xml));
			return null;
		}

		/// <summary>appsetting KEY...: the settings of the host's .config.</summary>
		public static Action AppSetting(HostWindow host, string[] a)
		{
			foreach (string key in a)
			{
				NativeText* pds = Text();
				Module1.GetAppSetting(A(key), pds);
				Console.WriteLine("GetAppSetting {0}: {1}", key, Read(pds));
				Module1.ReleaseHeap(pds);
			}
			return null;
		}

		/// <summary>merge-config TARGET SOURCE: the settings of SOURCE merged into TARGET.</summary>
		public static Action MergeConfig(HostWindow host, string[] a)
		{
			Console.WriteLine("MergeConfig: " + Module1.MergeConfig(A(a[0]), A(a[1])));
			Console.WriteLine(File.ReadAllText(a[0]));
			return null;
		}

		/// <summary>iconcolor COLOUR: the icon colour of the program's forms (velrolor.IconColor).</summary>
		public static Action IconColor(HostWindow host, string[] a)
		{
			velrolor.IconColor color = (velrolor.IconColor)Enum.Parse(typeof(velrolor.IconColor), a[0]);
			Module1.SetIconColor((int)color);
			Console.WriteLine("SetIconColor: {0}, Blau {1}", velrolor.IconSet.IconColor, velrolor.IconSet.Blue);
			return null;
		}

		/// <summary>
		/// darkmode on|off [BACK FORE]: the dark mode of the program's forms (colours as hex ARGB).
		/// </summary>
		public static Action DarkMode(HostWindow host, string[] a)
		{
			uint back = a.Length > 1 ? uint.Parse(a[1], NumberStyles.HexNumber) : 0xFF202020;
			uint fore = a.Length > 2 ? uint.Parse(a[2], NumberStyles.HexNumber) : 0xFFF0F0F0;
			Module1.ApplyDarkMode(a[0] == "on", back, fore);
			Console.WriteLine("ApplyDarkMode: an {0}, Hintergrund {1}, Schrift {2}", pelsaria.DarkMode.DarkMode.IsDarkModeAktiv,
				pelsaria.DarkMode.DarkMode.BackColor, pelsaria.DarkMode.DarkMode.ForeColor);
			return null;
		}
	}
}

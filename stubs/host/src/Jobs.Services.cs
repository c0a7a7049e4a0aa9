// Stand-in for the native host program (stubs/host): the jobs that reach a service (bank API, mail,
// EBO, debt collection, DMS) or read bank statements, through the bridge or the class the host called.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using static host.Native;

namespace host
{
	internal static unsafe partial class Jobs
	{
		/// <summary>
		/// konfipay-download APIKEY CLIENTID [FILE]: the next camt statement of the bank API.
		/// </summary>
		public static Action KonfipayDownload(HostWindow host, string[] a)
		{
			int env = Module1.CreateKonfipayClient(A(a[0]));
			int xml = 0;
			NativeText* exception = Text();
			bool ok = Module1.DownloadCamtFile(env, A(a[1]), a.Length > 2 ? A(a[2]) : null, &xml, exception);
			Console.WriteLine("DownloadCamtFile: {0} {1}", ok, Read(exception));
			if (ok)
			{
				NativeText* text = Text();
				Console.WriteLine("GetEnvString: " + Module1.GetEnvString(xml, text));
				Console.WriteLine(Read(text));
				Module1.ReleaseHeap(text);
				Module1.ReleaseEnvironment(xml);
			}
			Module1.ReleaseHeap(exception);
			Module1.DisposeKonfipayClient(env);
			return null;
		}

		/// <summary>konfipay-upload APIKEY PAIN.xml: a SEPA payment file to the bank API.</summary>
		public static Action KonfipayUpload(HostWindow host, string[] a)
		{
			int env = Module1.CreateKonfipayClient(A(a[0]));
			NativeText* pid = Text(), exception = Text();
			bool ok = Module1.UploadSepaFile(env, A(File.ReadAllText(a[1])), pid, exception);
			Console.WriteLine("UploadSepaFile: {0} {1}{2}", ok, Read(pid), Read(exception));
			Module1.ReleaseHeap(pid);
			Module1.ReleaseHeap(exception);
			Module1.DisposeKonfipayClient(env);
			return null;
		}

		/// <summary>
		/// mail REGKEY FROM TO SUBJECT TEXTFILE [ATTACHMENT...]: a mail with the mailer the settings
		/// under HKCU\REGKEY name (the settings dialog asks for them when there are none).
		/// </summary>
		public static Action Mail(HostWindow host, string[] a)
		{
			Module1.SetMBTitel(A("pelsaria"));
			int env = Module1.CreateMailerBySettings(A(a[0]), true);
			Module1.SetParent(env, host.Hwnd);
			Module1.SetDialog(env, false);
			Module1.SetSender(env, A(a[1]));
			Module1.AddTo(env, A(a[2]));
			Module1.SetBetreff(env, A(a[3]));
			Module1.SetText(env, A(File.ReadAllText(a[4])));
			foreach (string file in a.Skip(5))
				Console.WriteLine("AddAttachment {0}: {1}", file, Module1.AddAttachment(env, A(file)));
			Console.WriteLine("CanSendMulti: " + Module1.CanSendMulti(env));
			bool ok = Module1.Send(env);
			int error = Module1.GetMailError(env);
			sbyte* message = (sbyte*)Buffer(512);
			Module1.GetErrorMessage(env, message, 512, error, true);
			Console.WriteLine("Send: {0}, Fehler {1}: {2}", ok, error, Str(message));
			if (!ok)
				Console.WriteLine("GetMAPIError: " + Module1.GetMAPIError(env));
			Module1.ClearMailContent(env);
			Module1.DeleteEnv(env);
			return null;
		}

		/// <summary>
		/// ebo USER PASSWORD mappings|values FILE.csv|FILE.xlsx: account mappings (account;taxonomy
		/// id;text) or taxonomy values (taxonomy id;amount) to the EBO service (the host calls 008's
		/// client); an .xlsx file goes up as the file, first sheet, columns in the same order.
		/// </summary>
		public static Action Ebo(HostWindow host, string[] a)
		{
			pelsaria.EBO.EboWCFService.EboWebserviceClient client = new pelsaria.EBO.EboWCFService.EboWebserviceClient();
			client.ClientCredentials.UserName.UserName = a[0];
			client.ClientCredentials.UserName.Password = a[1];
			bool xlsx = a[3].EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase);
			List<string[]> rows = xlsx ? null : Lines(a[3]).Select(l => Split(l, 3)).ToList();
			try
			{
				string[] answer = xlsx
					? (a[2] == "values"
						? client.uploadTaxonomyValuesFile(File.ReadAllBytes(a[3]), Path.GetFileName(a[3]), 0, 0, 1)
						: client.uploadMappingsFile(File.ReadAllBytes(a[3]), Path.GetFileName(a[3]), 0, 1, 0, 2))
					: a[2] == "values"
					? client.uploadTaxonomyValues(rows.Select(r => new pelsaria.EBO.EboWCFService.taxonomyValueObject { taxonomyId = r[0], taxonomyValue = decimal.Parse(r[1], CultureInfo.CurrentCulture) }).ToArray())
					: client.uploadMappings(rows.Select(r => new pelsaria.EBO.EboWCFService.mappingObject { accountNumber = r[0], taxonomyId = r[1], description = r[2] }).ToArray());
				foreach (string line in answer)
					Console.WriteLine(line);
			}
			catch (System.ServiceModel.FaultException ex)
			{
				Console.WriteLine("Fehler: " + ex.Reason);
			}
			return null;
		}

		/// <summary>
		/// inkasso KANZLEI DATABASE USER PASSWORD CASE.txt: a debt collection case to the OnlineAkte
		/// service (velrolor.Inkasso.Helper): login, client, file, claim, court state. CASE.txt holds
		/// key=value lines (mandant.*, akte.*, gegner.*, forderung.*).
		/// </summary>
		public static Action Inkasso(HostWindow host, string[] a)
		{
			Module1.DeleteInkassoService();
			int proxy = Module1.CreateWebServiceProxy();
			Console.WriteLine("CreateWebServiceProxy: " + proxy);
			Module1.ReleaseWebServiceProxy(proxy);
			Dictionary<string, string> p = Pairs(a[4]);
			Func<string, string> v = k => p.ContainsKey(k) ? p[k] : string.Empty;
			string kanzlei = a[0], db = a[1], user = a[2], pw = a[3], fehler;
			bool login = velrolor.Inkasso.Helper.CheckLogin(kanzlei, db, 0, user, pw, out fehler, false, "", "", "", "", "");
			Console.WriteLine("CheckLogin: {0} {1}", login, fehler);
			if (!login)
				return null;
			int mandant = velrolor.Inkasso.Helper.CreateMandant(kanzlei, db, 0, user, pw, v("mandant.anrede"), v("mandant.titel"), v("mandant.vorname"), v("mandant.name"), v("mandant.zusatz"),
				v("mandant.rechtsform"), v("mandant.strasse"), v("mandant.plz"), v("mandant.ort"), v("mandant.land"), v("mandant.telefon"), v("mandant.mobil"), v("mandant.fax"), v("mandant.email"),
				v("mandant.blz"), v("mandant.bank"), v("mandant.konto"), v("mandant.iban"), v("mandant.bic"), v("mandant.kontoinhaber"), out fehler, false, "", "", "", "", "");
			Console.WriteLine("CreateMandant: {0} {1}", mandant, fehler);
			int gegner;
			int akte = velrolor.Inkasso.Helper.AddAkteForMandant(kanzlei, db, 0, user, pw, mandant, v("akte.rubrum"), v("akte.wegen"), v("akte.referat"), v("akte.sachbearbeiter"), v("akte.notizen"), 1,
				v("gegner.anrede"), v("gegner.titel"), v("gegner.vorname"), v("gegner.name"), v("gegner.zusatz"), v("gegner.strasse"), v("gegner.plz"), v("gegner.ort"), v("gegner.land"), v("gegner.rechtsform"),
				null, v("gegner.telefon"), v("gegner.fax"), v("gegner.email"), v("gegner.briefanrede"), v("gegner.kundennr"), v("akte.wert"), out fehler, out gegner, false, "", "", "", "", "");
			Console.WriteLine("AddAkteForMandant: Akte {0}, Gegner {1} {2}", akte, gegner, fehler);
			velrolor.Inkasso.Helper helper = new velrolor.Inkasso.Helper();
			DateTime datum = DateTime.Parse(v("forderung.datum"), CultureInfo.CurrentCulture);
			int forderung = helper.AddForderung(kanzlei, db, 0, user, pw, akte, v("forderung.text"), v("forderung.rechnungsnr"), v("forderung.betrag"), datum.ToOADate(), 0, v("forderung.zins"),
				datum.AddDays(30).ToOADate(), out fehler, false, "", "", "", "", "");
			Console.WriteLine("AddForderung: {0} {1}", forderung, fehler);
			Console.WriteLine("IsAkteBeiGericht: {0} {1}", helper.IsAkteBeiGericht(kanzlei, db, 0, user, pw, akte, out fehler, false, "", "", "", "", ""), fehler);
			Module1.DeleteInkassoService();
			return null;
		}

		private static int buchungen;

		/// <summary>The host's insert callback: one ZAHLUNG record per booking.</summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void InsertFn(byte* zahlung, void* cookie);
		private static InsertFn insert;

		/// <summary>
		/// camt FILE [valuta] [camt54]: the bookings of a camt.052/053/054 statement (or a zip of
		/// them) as the host's payment records.
		/// </summary>
		public static Action Camt(HostWindow host, string[] a)
		{
			insert = (z, cookie) =>
			{
				buchungen++;
				Console.WriteLine("ZAHLUNG {0}: {1} am {2}, {3} ({4} {5}) an/von {6} ({7} {8}), Konto {9} {10}, '{11}', {12}+{13}+{14}", buchungen,
					Field(z, 0, 15), Field(z, 59, 9), Field(z, 217, 28), Field(z, 110, 34), Field(z, 257, 35), Field(z, 189, 28), Field(z, 25, 34), Field(z, 304, 35),
					Field(z, 245, 12), Field(z, 100, 10), Field(z, 339, 141), Field(z, 1241, 5), Field(z, 1246, 4), Field(z, 1250, 5));
			};
			NativeText* meldung = Text();
			bool ok = Module1.ImportCamtFile(A(a[0]), a.Contains("valuta") ? 1 : 0, a.Contains("camt54"),
				(delegate* unmanaged[Cdecl]<ZAHLUNG*, void*, void>)Marshal.GetFunctionPointerForDelegate(insert), null, meldung);
			Console.WriteLine("ImportCamtFile: {0}, {1} Buchungen {2}", ok, buchungen, Read(meldung));
			Module1.ReleaseHeap(meldung);
			return null;
		}

		/// <summary>
		/// dms TYPE ARCHIVE USER PASSWORD SEARCH: a document search in the DMS (002's DmsHelper).
		/// </summary>
		public static Action Dms(HostWindow host, string[] a)
		{
			PririVel.CLR.DmsHelper dms = PririVel.CLR.DmsHelper.Instance;
			PririVel.CLR.DmsTyp typ = (PririVel.CLR.DmsTyp)Enum.Parse(typeof(PririVel.CLR.DmsTyp), a[0]);
			string meldung = string.Empty, name = string.Empty;
			Console.WriteLine("DmsInit {0}: {1}", typ, dms.DmsInit(typ));
			Console.WriteLine("CreateConnection: " + dms.CreateConnection(A(a[1]), A(a[2]), A(a[3])));
			Console.WriteLine("ConnectionExits: " + dms.ConnectionExits());
			Console.WriteLine("GetDmsVersion: {0} {1}", dms.GetDmsVersion(ref name), name);
			Console.WriteLine("SearchForDocuments '{0}': {1}", a[4], dms.SearchForDocuments(A(a[4])));
			dms.GetLastStatusMessage(ref meldung);
			Console.WriteLine(meldung);
			Console.WriteLine("DestroyConnection: " + dms.DestroyConnection());
			return null;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using velrolor;
using velrolor.Fortschrittsdialog;
using velrolor.Inkasso;
using velrolor.Kacheln;
using velrolor.LSE;
using velrolor.LSE.v202203;
using velrolor.MySQL;
using velrolor.RegExpression;
using pelsaria.Inkasso;
using Arbeitsstättenmerkmale = netwr.LSE.Arbeitsstättenmerkmale;
using Data = netwr.LSE.Data;
using LseMeldung = velrolor.LSE.Meldung;
using MWStAbrechnung = netwr.MWStAbrechnung;

internal partial class Module1
{
	/// <summary>
	/// Turns a date string into month and year digits, e.g. a value parsed as 1 March 2022 gives
	/// "032022". Parsing follows the current culture, and unparsable or empty input yields "".
	/// </summary>
	internal static string ParseMonthYear(string input)
	{
		DateTime date;
		if (DateTime.TryParse(input, out date))
		{
			return date.ToString("MMyyyy");
		}
		return string.Empty;
	}

	/// <summary>
	/// Reads a native array of cnt fixed-size key/value records, each 133 bytes long. The key is a
	/// NUL-terminated string at offset 0 and the value one at offset 49. Keys are matched exactly
	/// and case-sensitively, and a key that matches nothing is ignored. If a key appears more than
	/// once, the last record with it wins.
	/// </summary>
	internal unsafe static void FillIdentificationData(saldenliste sl, Data* daten, uint cnt, sbyte* szSoftware)
	{
		sl.Identifikationsmerkmale.SOFTWARE = new string(szSoftware);
		if (cnt > 0u)
		{
			byte* ptr = (byte*)daten + 49;
			uint num = cnt;
			do
			{
				string text = string.Empty;
				// A value whose first byte is NUL counts as empty, so numeric fields below fall
				// back to 0 rather than parsing "".
				if (*ptr != 0)
				{
					text = new string((sbyte*)ptr);
				}
				string a = new string((sbyte*)(ptr - 49));
				if (string.Compare("JAHR", a) == 0)
				{
					// The year is stored with an "LSE" prefix, e.g. value "2022" becomes
					// "LSE2022".
					sl.Identifikationsmerkmale.JAHR = "LSE" + text;
				}
				if (string.Compare("KZZ", a) == 0)
				{
					sl.Identifikationsmerkmale.KZZ = text;
				}
				if (string.Compare("FBNR", a) == 0)
				{
					sl.Identifikationsmerkmale.FBNR = text;
				}
				if (string.Compare("UID", a) == 0)
				{
					sl.Identifikationsmerkmale.UID = text;
				}
				if (string.Compare("WEBSABE", a) == 0)
				{
					sl.Identifikationsmerkmale.WEBSABE = text;
				}
				if (string.Compare("WEBTEL", a) == 0)
				{
					sl.Identifikationsmerkmale.WEBTEL = text;
				}
				if (string.Compare("WEBMAIL", a) == 0)
				{
					sl.Identifikationsmerkmale.WEBMAIL = text;
				}
				if (string.Compare("DRITTM", a) == 0)
				{
					sl.Identifikationsmerkmale.DRITTM = text;
				}
				if (string.Compare("UEBUID", a) == 0)
				{
					sl.Identifikationsmerkmale.UEBUID = text;
				}
				if (string.Compare("RID", a) == 0)
				{
					sl.Identifikationsmerkmale.RID = text;
				}
				if (string.Compare("UEBPERS", a) == 0)
				{
					sl.Identifikationsmerkmale.UEBPERS = text;
				}
				if (string.Compare("UEBTEL", a) == 0)
				{
					sl.Identifikationsmerkmale.UEBTEL = text;
				}
				if (string.Compare("UEBMAIL", a) == 0)
				{
					sl.Identifikationsmerkmale.UEBMAIL = text;
				}
				if (string.Compare("F1", a) == 0)
				{
					sl.Identifikationsmerkmale.F1 = text;
				}
				if (string.Compare("ADRESSE", a) == 0)
				{
					sl.Identifikationsmerkmale.ADRESSE = text;
				}
				if (string.Compare("PLZ", a) == 0)
				{
					sl.Identifikationsmerkmale.PLZ = text;
				}
				if (string.Compare("ORT", a) == 0)
				{
					sl.Identifikationsmerkmale.ORT = text;
				}
				if (string.Compare("BZRBEG", a) == 0)
				{
					sl.Identifikationsmerkmale.BZRBEG = Module1.ParseMonthYear(text);
				}
				if (string.Compare("BZRENDE", a) == 0)
				{
					sl.Identifikationsmerkmale.BZRENDE = Module1.ParseMonthYear(text);
				}
				if (string.Compare("HTBJLSE", a) == 0)
				{
					sl.Identifikationsmerkmale.HTBJLSE = text;
				}
				if (string.Compare("SBI", a) == 0)
				{
					int num3;
					if (string.IsNullOrEmpty(text))
					{
						num3 = 0;
					}
					else
					{
						// Convert.ToInt32 throws on non-numeric text such as "12a". The exception
						// stops the loop, so later records are never read. ExportLseXml catches it
						// and reports the export as failed.
						num3 = Convert.ToInt32(text);
					}
					sl.Zusatzmerkmale.SBI = num3;
				}
				if (string.Compare("SBW", a) == 0)
				{
					int num4;
					if (string.IsNullOrEmpty(text))
					{
						num4 = 0;
					}
					else
					{
						num4 = Convert.ToInt32(text);
					}
					sl.Zusatzmerkmale.SBW = num4;
				}
				if (string.Compare("USBI", a) == 0)
				{
					int num5;
					if (string.IsNullOrEmpty(text))
					{
						num5 = 0;
					}
					else
					{
						num5 = Convert.ToInt32(text);
					}
					sl.Zusatzmerkmale.USBI = num5;
				}
				if (string.Compare("TEILZ", a) == 0)
				{
					int num6;
					if (string.IsNullOrEmpty(text))
					{
						num6 = 0;
					}
					else
					{
						num6 = Convert.ToInt32(text);
					}
					sl.Zusatzmerkmale.TEILZ = num6;
				}
				if (string.Compare("VZE", a) == 0)
				{
					int num7;
					if (string.IsNullOrEmpty(text))
					{
						num7 = 0;
					}
					else
					{
						num7 = Convert.ToInt32(text);
					}
					sl.Zusatzmerkmale.VZE = num7;
				}
				if (string.Compare("ARBSTD", a) == 0)
				{
					int num8;
					if (string.IsNullOrEmpty(text))
					{
						num8 = 0;
					}
					else
					{
						num8 = Convert.ToInt32(text);
					}
					sl.Zusatzmerkmale.ARBSTD = num8;
				}
				// Advance to the next 133-byte record; the value pointer stays 49 bytes into it.
				ptr += 133;
				num -= 1u;
			}
			while (num > 0u);
		}
	}

	/// <summary>
	/// Reads cntApm native workplace records, each 192 bytes long. ptr sits 101 bytes into the
	/// record, so the field offsets from the record start are: KZS 0, ASADR 10, ASPLZ 101, ASORT
	/// 106, ASTAET 157, ASBESCH (int) 164, ASLOHN 168, ASINV 176, ASUMS 184.
	/// </summary>
	internal unsafe static void FillWorkplaces(saldenliste sl, Arbeitsstättenmerkmale* apm, uint cntApm)
	{
		if (cntApm == 0u)
		{
			// With no workplaces only the "N" flag is set; ARBANZ and the Arbeitsstaette array
			// stay unset.
			sl.Arbeitsstaettenmerkmale.ARB = "N";
		}
		else
		{
			sl.Arbeitsstaettenmerkmale.ARB = "J";
			sl.Arbeitsstaettenmerkmale.ARBANZ = (int)cntApm;
			sl.Arbeitsstaettenmerkmale.ARBANZSpecified = true;
			List<ArbeitsstaettenmerkmaleArbeitsstaette> list = new List<ArbeitsstaettenmerkmaleArbeitsstaette>();
			if (cntApm > 0u)
			{
				byte* ptr = (byte*)apm + 101;
				uint num = cntApm;
				for (;;)
				{
					ArbeitsstaettenmerkmaleArbeitsstaette arbeitsstaettenmerkmaleArbeitsstaette = new ArbeitsstaettenmerkmaleArbeitsstaette();
					arbeitsstaettenmerkmaleArbeitsstaette.KZS = new string((sbyte*)(ptr - 101));
					arbeitsstaettenmerkmaleArbeitsstaette.ASADR = new string((sbyte*)(ptr - 91));
					arbeitsstaettenmerkmaleArbeitsstaette.ASPLZ = new string((sbyte*)ptr);
					arbeitsstaettenmerkmaleArbeitsstaette.ASORT = new string((sbyte*)(ptr + 5));
					arbeitsstaettenmerkmaleArbeitsstaette.ASTAET = new string((sbyte*)(ptr + 56));
					arbeitsstaettenmerkmaleArbeitsstaette.ASBESCH = *(int*)(ptr + 63);
					// The amounts are OLE currency values, i.e. 64-bit integers scaled by 10000.
					// For example, 12345000 becomes 1234.5.
					arbeitsstaettenmerkmaleArbeitsstaette.ASUMS = decimal.FromOACurrency(*(long*)(ptr + 83));
					// Only ASUMS needs its Specified flag set so the serializer emits it.
					arbeitsstaettenmerkmaleArbeitsstaette.ASUMSSpecified = true;
					arbeitsstaettenmerkmaleArbeitsstaette.ASLOHN = decimal.FromOACurrency(*(long*)(ptr + 67));
					arbeitsstaettenmerkmaleArbeitsstaette.ASINV = decimal.FromOACurrency(*(long*)(ptr + 75));
					list.Add(arbeitsstaettenmerkmaleArbeitsstaette);
					ptr += 192;
					num -= 1u;
					if (num <= 0u)
					{
						break;
					}
				}
			}
			sl.Arbeitsstaettenmerkmale.Arbeitsstaette = list.ToArray();
		}
	}

	/// <summary>
	/// Returns false without writing anything when either the balances or the master data are null
	/// or have zero entries. Otherwise it returns true only if the writer reports no error text.
	/// That error text is handed back through pdsResult.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal unsafe static bool ExportLseXml(sbyte* szXmlDestPath, sbyte* szXsdContent, Data* salden, uint cntSalden, Data* stamm, uint cntStamm, Arbeitsstättenmerkmale* apm, uint cntApm, sbyte* szSoftware, NativeText* pdsResult)
	{
		bool result = false;
		saldenliste saldenliste = new saldenliste();
		if (salden == null)
		{
			return result;
		}
		if (cntSalden == 0u)
		{
			return result;
		}
		if (stamm == null)
		{
			return result;
		}
		if (cntStamm == 0u)
		{
			return result;
		}
		try
		{
			// Fill order matters only for tracing. A failure in one step skips the later ones, and
			// no XML is written.
			Module1.ImportAmounts(saldenliste, salden, cntSalden);
			Module1.FillIdentificationData(saldenliste, stamm, cntStamm, szSoftware);
			Module1.FillWorkplaces(saldenliste, apm, cntApm);
		}
		catch (Exception value)
		{
			Trace.WriteLine(value);
			Module1.MarshalString(value.Message, pdsResult);
			return result;
		}
		string text = LseHelper.Write2022_03(saldenliste, new string(szXmlDestPath), new string(szXsdContent));
		result = string.IsNullOrEmpty(text);
		if (!result)
		{
			Module1.MarshalString(text, pdsResult);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal unsafe static bool IsValidShortCode(sbyte* szInput)
	{
		// The pattern is not anchored, so any input that contains the code passes. For example,
		// "xA12345y" matches.
		return new Regex("([A-Z]{1}[0-9]{5})").IsMatch(new string(szInput));
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal unsafe static bool IsValidSNumber(sbyte* szInput)
	{
		// The pattern is not anchored: it matches if the S-number appears anywhere in the input,
		// and the last character may be a digit or a capital letter.
		return new Regex("([S])([0-9]{3})([A-Z]{1})([0-9]{3})([0-9]{1}|[A-Z]{1})").IsMatch(new string(szInput));
	}

	/// <summary>
	/// Returns true when the web service call reports no error text; otherwise that text is copied
	/// into pdsResult.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal unsafe static bool TransferXmlToPdf(sbyte* xmlSrcFilePath, sbyte* pdfDstFilePath, LseMeldung lseMeldung, sbyte* user, sbyte* password, [MarshalAs(UnmanagedType.I1)] bool useProxy, sbyte* proxyUser, sbyte* proxyPassword, sbyte* proxyDomain, sbyte* proxyPort, sbyte* proxyAddress, NativeText* pdsResult)
	{
		bool result;
		string text = WebserviceHelper.Transfer(new string(xmlSrcFilePath), new string(pdfDstFilePath), lseMeldung, new string(user), new string(password), useProxy, new string(proxyUser), new string(proxyPassword), new string(proxyDomain), new string(proxyPort), new string(proxyAddress));
		result = string.IsNullOrEmpty(text);
		if (!result)
		{
			Module1.MarshalString(text, pdsResult);
		}
		return result;
	}

	internal static void AddXmlElement(XmlDocument dokument, string knotenName, string inhalt, XmlNode elternKnoten, XmlNamespaceManager Namespaces, string nameSpace)
	{
		XmlElement xmlElement = dokument.CreateElement(nameSpace, knotenName, Namespaces.LookupNamespace(nameSpace));
		xmlElement.InnerText = inhalt;
		elternKnoten.AppendChild(xmlElement);
	}

	internal static void AddSendingApplication(XmlDocument doc, MWStAbrechnung.MWStInfo mwstInfo, XmlElement nInfodaten)
	{
		XmlElement xmlElement = doc.CreateElement(mwstInfo.CHNS0217, "sendingApplication", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
		nInfodaten.AppendChild(xmlElement);
		Module1.ErstelleKnotenSenderEmpfaenger(doc, mwstInfo, "manufacturer", xmlElement);
		Module1.ErstelleKnotenSenderEmpfaenger(doc, mwstInfo, "product", xmlElement);
		Module1.ErstelleKnotenSenderEmpfaenger(doc, mwstInfo, "productVersion", xmlElement);
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool AddTurnoverComputation(XmlDocument doc, MWStAbrechnung.MWStInfo mwstInfo, XmlElement nUmsatz)
	{
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "totalConsideration", nUmsatz);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "suppliesToForeignCountries", nUmsatz);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "suppliesAbroad", nUmsatz);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "transferNotificationProcedure", nUmsatz);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "suppliesExemptFromTax", nUmsatz);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "reductionOfConsideration", nUmsatz);
		Module1.ErstelleKnotenUmsaetze(doc, mwstInfo, nUmsatz);
		return true;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool AddSuppliesPerTaxRate(XmlDocument doc, MWStAbrechnung.MWStInfo mwstInfo, string umsatzBetrag, string steuerSatz, XmlElement parent, [MarshalAs(UnmanagedType.I1)] bool bezugsSteuer)
	{
		// An empty amount writes no element at all, yet the method still reports true.
		if (!string.IsNullOrEmpty(umsatzBetrag))
		{
			string localName = "suppliesPerTaxRate";
			if (bezugsSteuer)
			{
				localName = "acquisitionTax";
			}
			XmlElement xmlElement = doc.CreateElement(mwstInfo.CHNS0217, localName, mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
			parent.AppendChild(xmlElement);
			Module1.AddXmlElement(doc, "taxRate", steuerSatz, xmlElement, mwstInfo.Namespaces, mwstInfo.CHNS0217);
			Module1.AddXmlElement(doc, "turnover", umsatzBetrag, xmlElement, mwstInfo.Namespaces, mwstInfo.CHNS0217);
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool AddEffectiveReportingMethod(XmlDocument doc, MWStAbrechnung.MWStInfo mwstInfo, XmlElement nUSt)
	{
		// The gross-or-net indicator is always written as "1".
		Module1.AddXmlElement(doc, "grossOrNet", "1", nUSt, mwstInfo.Namespaces, mwstInfo.CHNS0217);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "opted", nUSt);
		// Each call pairs a base-amount key and a tax key from the info map with its rate. The
		// last two pass no rate and the flag true, so they are written as acquisition tax.
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG303", "USt303", "8.1", nUSt, false);
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG313", "USt313", "2.6", nUSt, false);
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG343", "USt343", "3.8", nUSt, false);
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG302", "USt302", "7.7", nUSt, false);
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG312", "USt312", "2.5", nUSt, false);
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG342", "USt342", "3.7", nUSt, false);
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG383", "USt383", "", nUSt, true);
		Module1.ErstelleKnotenZahl(doc, mwstInfo, "BMG382", "USt382", "", nUSt, true);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "inputTaxMaterialAndServices", nUSt);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "inputTaxInvestments", nUSt);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "subsequentInputTaxDeduction", nUSt);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "inputTaxCorrections", nUSt);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "inputTaxReductions", nUSt);
		return true;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool WriteVatDeclaration(MWStAbrechnung.MWStInfo mwstInfo)
	{
		XmlDocument xmlDocument = new XmlDocument();
		XmlDeclaration newChild = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
		xmlDocument.AppendChild(newChild);
		// The prefixes must be registered before any element is created, because every
		// CreateElement looks its namespace URI up here.
		mwstInfo.Namespaces.AddNamespace(mwstInfo.CHNS0217, "http://www.ech.ch/xmlns/eCH-0217/1");
		mwstInfo.Namespaces.AddNamespace(mwstInfo.CHNS0097, "http://www.ech.ch/xmlns/eCH-0097/3");
		mwstInfo.Namespaces.AddNamespace(mwstInfo.CHNS0058, "http://www.ech.ch/xmlns/eCH-0058/5");
		XmlNode xmlNode = xmlDocument.CreateElement(mwstInfo.CHNS0217, "VATDeclaration", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
		// Children are appended in the order the declaration expects: general information,
		// turnover computation, effective reporting method, then the refund and input-tax
		// correction parts.
		xmlDocument.AppendChild(xmlNode);
		XmlElement xmlElement = xmlDocument.CreateElement(mwstInfo.CHNS0217, "generalInformation", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
		Module1.EstAbrechnungMWStInfodaten(xmlDocument, mwstInfo, xmlElement);
		xmlNode.AppendChild(xmlElement);
		XmlElement xmlElement2 = xmlDocument.CreateElement(mwstInfo.CHNS0217, "turnoverComputation", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
		Module1.AddTurnoverComputation(xmlDocument, mwstInfo, xmlElement2);
		xmlNode.AppendChild(xmlElement2);
		XmlElement xmlElement3 = xmlDocument.CreateElement(mwstInfo.CHNS0217, "effectiveReportingMethod", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
		Module1.AddEffectiveReportingMethod(xmlDocument, mwstInfo, xmlElement3);
		xmlNode.AppendChild(xmlElement3);
		Module1.EstAbrechnungMWStAntragErstattung(xmlDocument, mwstInfo, xmlNode);
		Module1.EstAbrechnungMWStAntragVorsteuerkorrektur(xmlDocument, mwstInfo, xmlNode);
		xmlDocument.Save(mwstInfo.fileNameExport);
		return true;
	}

	internal static int CreateInfoMap()
	{
		return HandleTable.AddEnv(new Dictionary<string, string>());
	}

	/// <summary>
	/// Dictionary.Add throws if the same key is added twice to one map.
	/// </summary>
	internal unsafe static void AddInfoMapEntry(int mapInfo, sbyte* szKey, sbyte* szValue)
	{
		((Dictionary<string, string>)HandleTable.GetEnv(mapInfo)).Add(new string(szKey), new string(szValue));
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal unsafe static bool ExportVatDeclaration(sbyte* szExportDatei, int envMapInfo)
	{
		return Module1.WriteVatDeclaration(new MWStAbrechnung.MWStInfo
		{
			infoMap = (Dictionary<string, string>)HandleTable.GetEnv(envMapInfo),
			fileNameExport = new string(szExportDatei)
		});
	}

	/// <summary>
	/// Drops the map handle; the handle must not be used afterwards.
	/// </summary>
	internal static void ReleaseInfoMap(int env)
	{
		HandleTable.DelEnv(env);
	}

	internal static int CreateRegexEnv()
	{
		return RegExpression.CreateRegex();
	}

	internal static void FreeRegexEnv(int env)
	{
		RegExpression.FreeRegex(env);
	}

#if false // MarshalString(string, NativeBuffer*) stands in Module1.ExportCamtDatevElster.cs
	/// <summary>
	/// The string is converted to ANSI, copied into the native buffer, and the temporary HGlobal
	/// memory is freed right away. A null or empty string leaves the target untouched.
	/// </summary>
	internal unsafe static void MarshalString(string s, NativeBuffer* sResult)
	{
		if (s != null && !string.IsNullOrEmpty(s))
		{
			sbyte* ptr = (sbyte*)Marshal.StringToHGlobalAnsi(s).ToPointer();
			if (ptr != null)
			{
				Module1.AssignCString(sResult, ptr);
			}
			IntPtr value = new IntPtr((void*)ptr);
			Marshal.FreeHGlobal(value);
		}
	}
#endif

	internal unsafe static void MarshalString(string s, NativeText* pResult)
	{
		if (s != null && !string.IsNullOrEmpty(s))
		{
			sbyte* ptr2 = (sbyte*)Marshal.StringToHGlobalAnsi(s).ToPointer();
			if (ptr2 != null)
			{
				sbyte* ptr3 = ptr2;
				// The length is counted up to the terminating NUL, so text with an embedded NUL is
				// cut short there.
				if (*ptr2 != 0)
				{
					do
					{
						ptr3 += 1;
					}
					while (*ptr3 != 0);
				}
				int num = (int)(ptr3 - ptr2);
				Module1.AssignText(pResult, ptr2, (uint)num);
			}
			Marshal.FreeHGlobal(new IntPtr(ptr2));
		}
	}

	[return: MarshalAs(UnmanagedType.I1)]
	internal unsafe static bool MatchRechenfeld(int env, sbyte* szText)
	{
		return RegExpression.GetRegex(env).CreateRechenfeldRegex(new string(szText));
	}

	internal static void ShowLibMySQLInfoMsg()
	{
		ConfigDlg.ShowLibMySQLInfoMsg();
	}

	internal static int CreateWebServiceProxy()
	{
		return HandleTable.AddEnv(new WebServiceProxy());
	}

	internal static void ReleaseWebServiceProxy(int env)
	{
		HandleTable.DelEnv(env);
	}

	internal unsafe static void ClearBuffer(std.u* buffer)
	{
		// The text and stream parts start 104 bytes into the buffer.
		std.u* text = (std.u*)((byte*)buffer + 104);
		Module1.FreeText(text);
		Module1.DestroyStream((Stream*)text);
	}

	/// <summary>
	/// Size (offset 16) and capacity (offset 20) are zeroed before Tidy so that it sees an empty
	/// inline string and frees nothing.
	/// </summary>
	internal unsafe static NativeBuffer* InitString(NativeBuffer* target)
	{
		*(int*)((byte*)target + 16) = 0;
		*(int*)((byte*)target + 20) = 0;
		Module1.Tidy(target, false, 0u);
		return target;
	}

	internal unsafe static NativeBuffer* InitStringCopy(NativeBuffer* target, NativeBuffer* source)
	{
		*(int*)((byte*)target + 16) = 0;
		*(int*)((byte*)target + 20) = 0;
		Module1.Tidy(target, false, 0u);
		Module1.MoveString(target, source);
		return target;
	}

	/// <summary>
	/// Steps the read pointer back one character and optionally stores meta there. If the stream
	/// flag 2 (offset 60) is set, a different character may not overwrite the previous one, and -1
	/// is returned. At the start of the buffer it also returns -1. When meta is -1 the result is 0.
	/// </summary>
	internal unsafe static int PutBackChar(std.aa* stream, int meta)
	{
		StreamBuffer* buffer = (StreamBuffer*)stream;
		if (Module1.GetReadPointer(buffer) != null && Module1.GetReadPointer(buffer) > Module1.GetReadBegin(buffer))
		{
			if (meta != -1)
			{
				sbyte* previous = Module1.GetReadPointer(buffer) - 1;
				if ((sbyte)meta != *previous && (*(int*)((byte*)stream + 60) & 2) != 0)
				{
					return -1;
				}
			}
			Module1.BumpReadPointer(buffer, -1);
			if (meta != -1)
			{
				*Module1.GetReadPointer(buffer) = (sbyte)meta;
			}
			return (meta != -1) ? meta : 0;
		}
		return -1;
	}

	internal unsafe static int GetChar(std.aa* stream)
	{
		StreamBuffer* buffer = (StreamBuffer*)stream;
		if (Module1.GetReadPointer(buffer) == null)
		{
			return -1;
		}
		if (Module1.GetReadPointer(buffer) < Module1.GetReadEnd(buffer))
		{
			return (byte)(*Module1.GetReadPointer(buffer));
		}
		// When the read area is used up and flag 4 is clear, the read end is moved up to the
		// high-water mark at offset 56. That mark is first raised to the write pointer, so written
		// but unread data becomes readable.
		if ((*(int*)((byte*)stream + 60) & 4) == 0 && Module1.GetWritePointer(buffer) != null)
		{
			if (Module1.GetWritePointer(buffer) > Module1.GetReadPointer(buffer) || (uint)(*(int*)((byte*)stream + 56)) > (uint)Module1.GetReadPointer(buffer))
			{
				if ((uint)(*(int*)((byte*)stream + 56)) < (uint)Module1.GetWritePointer(buffer))
				{
					*(int*)((byte*)stream + 56) = (int)Module1.GetWritePointer(buffer);
				}
				Module1.SetReadArea(buffer, Module1.GetReadBegin(buffer), Module1.GetReadPointer(buffer), (sbyte*)(*(int*)((byte*)stream + 56)));
				return (byte)(*Module1.GetReadPointer(buffer));
			}
		}
		return -1;
	}

	/// <summary>
	/// A capacity below 16 (offset 20) means the characters sit inline in the object. In that case
	/// size+1 bytes are copied, including the terminator. For larger strings the heap pointer is
	/// taken over and cleared in the source, so only the target owns it. The source is then reset
	/// to empty.
	/// </summary>
	internal unsafe static void MoveString(NativeBuffer* target, NativeBuffer* source)
	{
		if ((uint)(*(int*)((byte*)source + 20)) < 16u)
		{
			uint size = (uint)(*(int*)((byte*)source + 16) + 1);
			if (size != 0u)
			{
				Module1.memmove(target, source, size);
			}
		}
		else
		{
			if (target != null)
			{
				*(int*)target = *(int*)source;
			}
			*(int*)source = 0;
		}
		*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
		Module1.Tidy(source, false, 0u);
	}

	internal unsafe static void ResetStreamBuffer(std.aa* stream)
	{
		StreamBuffer* buffer = (StreamBuffer*)stream;
		// Flag 1 means the stream owns its buffer, so only then is it deleted. The flag is cleared
		// afterwards, together with the read area, the write area and the high-water mark.
		if ((*(int*)((byte*)stream + 60) & 1) != 0)
		{
			if (Module1.GetWritePointer(buffer) != null)
			{
				Module1.GetWriteEnd(buffer);
			}
			else
			{
				Module1.GetReadEnd(buffer);
			}
			Module1.GetReadBegin(buffer);
			Module1.delete(Module1.GetReadBegin(buffer));
		}
		Module1.SetReadArea(buffer, null, null, null);
		Module1.SetWriteArea(buffer, null, null);
		*(int*)((byte*)stream + 56) = 0;
		*(int*)((byte*)stream + 60) = *(int*)((byte*)stream + 60) & -2;
	}

	internal unsafe static NativeBuffer* InitStringFromBuffer(NativeBuffer* target, sbyte* text, uint count)
	{
		*(int*)((byte*)target + 16) = 0;
		*(int*)((byte*)target + 20) = 0;
		Module1.Tidy(target, false, 0u);
		Module1.AssignCString(target, text, count);
		return target;
	}

	/// <summary>
	/// Maps open-mode bits to stream flags. Without bit 1 flag 4 is set, and without bit 2 flag 2
	/// is set. Bit 8 passes through as 8, and bit 4 becomes 16. For example, mode 1 gives 2 and
	/// mode 3 gives 0.
	/// </summary>
	internal unsafe static int MapOpenMode(std.aa* stream, int mode)
	{
		int num = 0;
		int num2;
		if ((mode & 1) != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 4;
		}
		num = num2;
		if ((mode & 2) == 0)
		{
			num |= 2;
		}
		if ((mode & 8) != 0)
		{
			num |= 8;
		}
		if ((mode & 4) != 0)
		{
			num |= 16;
		}
		return num;
	}

	internal unsafe static int StartFix(HWND__* parent, sbyte* title, sbyte* beschreibung, sbyte* aktion, [MarshalAs(UnmanagedType.I1)] bool bShowCancel, [MarshalAs(UnmanagedType.I1)] bool bFixSize)
	{
		return FortschrittDlg.Start(new string(title), new string(beschreibung), new string(aktion), bShowCancel, bFixSize);
	}

	internal unsafe static int Start(HWND__* parent, sbyte* title, sbyte* beschreibung, sbyte* aktion, int iMinValue1, int iMaxValue1, int iMinValue2, int iMaxValue2, [MarshalAs(UnmanagedType.I1)] bool bShowCancel)
	{
		return FortschrittDlg.Start(new string(title), new string(beschreibung), new string(aktion), iMinValue1, iMaxValue1, iMinValue2, iMaxValue2, bShowCancel);
	}

	internal unsafe static int TextStart(HWND__* parent, sbyte* title, sbyte* beschreibung, sbyte* aktion, sbyte* szMinValue, sbyte* szMaxValue, [MarshalAs(UnmanagedType.I1)] bool bShowCancel)
	{
		return FortschrittDlg.Start(new string(title), new string(beschreibung), new string(aktion), new string(szMinValue), new string(szMaxValue), bShowCancel);
	}

	internal unsafe static void ShowDialog(int iEnv, HWND__* parent, uint thread)
	{
		// The dialog calls ResumeThread as its start procedure, which resumes the given native
		// thread once the dialog is running.
		ResumeThreadHelper resumeThreadHelper = new ResumeThreadHelper((void*)thread);
		FunctionDelegate startProcedure = resumeThreadHelper.ResumeThread;
		FortschrittDlg.ShowDialog(iEnv, new IntPtr(parent), startProcedure);
	}

	internal static void SetVisible(int iEnv, [MarshalAs(UnmanagedType.I1)] bool visible)
	{
		FortschrittDlg.SetVisible(iEnv, visible);
	}

	internal unsafe static void SetTitle(int iEnv, sbyte* title)
	{
		FortschrittDlg.SetTitle(iEnv, new string(title));
	}

	internal unsafe static void SetBeschreibungPrefix(int iEnv, sbyte* prefix)
	{
		FortschrittDlg.SetBeschreibungPrefix(iEnv, new string(prefix));
	}

	internal unsafe static void SetBeschreibung(int iEnv, sbyte* beschreibung)
	{
		FortschrittDlg.SetBeschreibung(iEnv, new string(beschreibung));
	}

	internal unsafe static void SetAktionPrefix(int iEnv, sbyte* prefix)
	{
		FortschrittDlg.SetAktionPrefix(iEnv, new string(prefix));
	}

	internal unsafe static void SetAktion(int iEnv, sbyte* aktion)
	{
		FortschrittDlg.SetAktion(iEnv, new string(aktion));
	}

	internal static void Ende(int iEnv)
	{
		FortschrittDlg.Ende(iEnv);
	}

	internal unsafe static void SetValue(int iEnv, sbyte* value)
	{
		FortschrittDlg.SetValue(iEnv, new string(value));
	}

	internal static void SetMinValue1(int iEnv, int value)
	{
		FortschrittDlg.SetMinValue1(iEnv, value);
	}

	internal static void SetMaxValue1(int iEnv, int value)
	{
		FortschrittDlg.SetMaxValue1(iEnv, value);
	}

	internal static void SetValue1(int iEnv, int value)
	{
		FortschrittDlg.SetValue1(iEnv, value);
	}

	internal static void Inc1(int iEnv)
	{
		FortschrittDlg.Inc1(iEnv);
	}

	internal static void SetMinValue2(int iEnv, int value)
	{
		FortschrittDlg.SetMinValue2(iEnv, value);
	}

	internal static void SetMaxValue2(int iEnv, int value)
	{
		FortschrittDlg.SetMaxValue2(iEnv, value);
	}

	internal static void SetValue2(int iEnv, int value)
	{
		FortschrittDlg.SetValue2(iEnv, value);
	}

	internal static void Inc2(int iEnv)
	{
		FortschrittDlg.Inc2(iEnv);
	}

	internal static void SetIconColor(int iconColor)
	{
		IconSet.SetIconColor((IconColor)iconColor);
	}

	internal static void DeleteInkassoService()
	{
		new Helper();
		Helper.DeleteService();
	}

	internal unsafe static void SetMainWindow(HWND__* hMainWnd, int lWMA_CHECKCOMMAND)
	{
		Global.hMainWnd = new IntPtr(hMainWnd);
		Global.iWMA_CHECKCOMMAND = (uint)lWMA_CHECKCOMMAND;
	}

	internal static void AddKachelMenuId(Kacheln.KachelMenuID id, int iMenuID)
	{
		Global.AddMenuID(id, iMenuID);
	}

	/// <summary>
	/// The handle returned here addresses the same object in the Init, Show, Resize and Destroy
	/// calls until it is released.
	/// </summary>
	internal static int CreateKacheln()
	{
		return HandleTable.AddEnv(new Kacheln());
	}

	internal unsafe static HWND__* InitKacheln(int env, sbyte* szPath)
	{
		IntPtr intPtr = ((Kacheln)HandleTable.GetEnv(env)).Init(new string(szPath));
		return (HWND__*)((void*)intPtr);
	}

	internal static void ShowKacheln(int env)
	{
		((Kacheln)HandleTable.GetEnv(env)).Show();
	}

	internal static void ResizeKacheln(int env, int cx, int cy)
	{
		((Kacheln)HandleTable.GetEnv(env)).OnSize(cx, cy);
	}

	internal unsafe static void DestroyKacheln(int env, sbyte* szPath)
	{
		((Kacheln)HandleTable.GetEnv(env)).OnDestroy(new string(szPath));
	}

	internal static void ReleaseKacheln(int env)
	{
		HandleTable.DelEnv(env);
	}
}

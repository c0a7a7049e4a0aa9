using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using pelsaria.Eric.Xml;
using pelsaria.Belege.skaocr;

internal partial class Module1
{
	#region native memory and strings
	/// <summary>
	/// Native memory of the bridge: AllocBridgeMemory allocates, FreeBridgeMemory frees (null is ignored). Everything the bridge
	/// allocates for the host (strings of the OCR records, string buffers) goes through this pair.
	/// </summary>
	internal unsafe static void* AllocBridgeMemory(uint size)
	{
		return Marshal.AllocHGlobal((int)size).ToPointer();
	}

	internal unsafe static void FreeBridgeMemory(void* p)
	{
		Marshal.FreeHGlobal(new IntPtr(p));
	}

	/// <summary>
	/// Stores len bytes of text and a terminating zero in the host's dynamic string. The text gets a
	/// private heap of its own; the previous one is released first (ReleaseHeap).
	/// </summary>
	internal unsafe static void AssignText(NativeText* pds, sbyte* text, uint len)
	{
		ReleaseHeap(pds);
		void* heap = HeapCreate(0u, 0u, 0u);
		sbyte* block = (sbyte*)HeapAlloc(heap, 0u, len + 1u);
		Buffer.MemoryCopy(text, block, len + 1u, len);
		block[len] = 0;
		*(int*)pds = (int)heap;
		*((int*)pds + 1) = (int)block;
	}

	/// <summary>
	/// Stores len UTF-16 characters in the host's dynamic string, converted to its ANSI text.
	/// </summary>
	internal unsafe static void psarWstrput(NativeBuffer* pds, char* wstr, uint len)
	{
		IntPtr p = Marshal.StringToHGlobalAnsi(new string(wstr, 0, (int)len));
		sbyte* text = (sbyte*)p.ToPointer();
		sbyte* end = text;
		while (*end != 0)
		{
			end += 1;
		}
		AssignText((NativeText*)pds, text, (uint)(end - text));
		Marshal.FreeHGlobal(p);
	}

	/// <summary>
	/// Resets a native string to empty (size newsize, inline room of 15). With built set, a text
	/// held outside (cap 16 or more) is freed, its first newsize bytes kept inline.
	/// </summary>
	internal unsafe static void TidyString(std.NativeBuffer* e, [MarshalAs(UnmanagedType.U1)] bool built, uint newsize)
	{
		if (built && e->cap >= 16u)
		{
			sbyte* ptr = e->ptr;
			if (newsize > 0u)
			{
				Buffer.MemoryCopy(ptr, e, 16, newsize);
			}
			FreeBridgeMemory(ptr);
		}
		e->cap = 15u;
		e->size = newsize;
		((sbyte*)e)[newsize] = 0;
	}

	internal unsafe static void Tidy(NativeBuffer* e, [MarshalAs(UnmanagedType.U1)] bool built, uint newsize)
	{
		TidyString((std.NativeBuffer*)e, built, newsize);
	}

	/// <summary>
	/// Makes room for count characters and returns where the text goes: inline up to 15, else in a
	/// block of the bridge (the old text is not kept).
	/// </summary>
	internal unsafe static sbyte* GrowString(std.NativeBuffer* e, uint count)
	{
		if (count > e->cap)
		{
			TidyString(e, true, 0u);
			if (count >= 16u)
			{
				e->ptr = (sbyte*)AllocBridgeMemory(count + 1u);
				e->cap = count;
			}
		}
		return e->cap >= 16u ? e->ptr : (sbyte*)e;
	}

	/// <summary>
	/// Assigns count characters from _Ptr; a pointer into the string's own text is assigned as a
	/// part of it (AssignString).
	/// </summary>
	internal unsafe static std.NativeBuffer* AssignCString(std.NativeBuffer* e, sbyte* _Ptr, uint count)
	{
		if (PointsIntoString(e, _Ptr))
		{
			return AssignString(e, e, (uint)(_Ptr - (e->cap >= 16u ? e->ptr : (sbyte*)e)), count);
		}
		sbyte* text = GrowString(e, count);
		Buffer.MemoryCopy(_Ptr, text, count, count);
		e->size = count;
		text[count] = 0;
		return e;
	}

	internal unsafe static NativeBuffer* AssignCString(NativeBuffer* e, sbyte* _Ptr, uint count)
	{
		return (NativeBuffer*)AssignCString((std.NativeBuffer*)e, _Ptr, count);
	}

	/// <summary>
	/// Assigns at most count characters of _Right from position pos on.
	/// </summary>
	internal unsafe static std.NativeBuffer* AssignString(std.NativeBuffer* e, std.NativeBuffer* _Right, uint pos, uint count)
	{
		if (_Right->size < pos)
		{
			throw new ArgumentOutOfRangeException("pos");
		}
		uint num = Math.Min(_Right->size - pos, count);
		sbyte* source = (_Right->cap >= 16u ? _Right->ptr : (sbyte*)_Right) + pos;
		if (e == _Right)
		{
			memmove(source - pos, source, num);
			e->size = num;
			(source - pos)[num] = 0;
			return e;
		}
		sbyte* text = GrowString(e, num);
		Buffer.MemoryCopy(source, text, num, num);
		e->size = num;
		text[num] = 0;
		return e;
	}

	/// <summary>
	/// The string part of a native string stream is freed; the stream itself is destroyed by
	/// DestroyStream.
	/// </summary>
	internal unsafe static void FreeText(std.u* text)
	{
		TidyString((std.NativeBuffer*)text, true, 0u);
	}

	internal unsafe static void DestroyStream(Stream* stream)
	{
		ReleaseStream(stream);
	}

	/// <summary>
	/// Reads a zero-terminated UTF-8 text and cuts it to maxLength characters.
	/// </summary>
	internal unsafe static string GetTruncatedUtf8SzString(sbyte* sz, int maxLength)
	{
		int len = 0;
		while (sz[len] != 0)
		{
			len++;
		}
		string s = new string(sz, 0, len, Encoding.UTF8);
		return s.Length > maxLength ? s.Substring(0, maxLength) : s;
	}

	private static ResourceManager strings;

	/// <summary>
	/// The text of the bridge's string table entry id (Strings.resx).
	/// </summary>
	internal static string GetStringTableText(uint id)
	{
		if (strings == null)
		{
			strings = new ResourceManager("netwr.Strings", typeof(Module1).Assembly);
		}
		return strings.GetString(id.ToString(CultureInfo.InvariantCulture));
	}
	/// <summary>
	/// Appends text to the list at its empty link last: a new GlobalAlloc item holding the link to
	/// the next item (none yet) and the text; the count goes up.
	/// </summary>
	internal unsafe static void AppendStringListItemAt(OCR.StringList* list, sbyte** last, sbyte* text)
	{
		int len = 0;
		while (text[len] != 0)
		{
			len++;
		}
		sbyte* item = (sbyte*)GlobalAlloc(0x40u, (uint)(sizeof(sbyte*) + len + 1));
		Buffer.MemoryCopy(text, item + sizeof(sbyte*), len + 1, len + 1);
		*last = item;
		list->count++;
	}
	#endregion

	#region native stream buffer
	// The read and write areas of a native stream buffer (x86): pointers to the first-position
	// pointers at 12 (read) and 16 (write), to the next-position pointers at 28 and 32 and to the
	// counts at 44 and 48.
	internal unsafe static sbyte* GetReadBegin(StreamBuffer* b) { return **(sbyte***)((byte*)b + 12); }
	internal unsafe static sbyte* GetReadPointer(StreamBuffer* b) { return **(sbyte***)((byte*)b + 28); }
	internal unsafe static sbyte* GetReadEnd(StreamBuffer* b) { return **(sbyte***)((byte*)b + 28) + **(int**)((byte*)b + 44); }
	internal unsafe static sbyte* GetWritePointer(StreamBuffer* b) { return **(sbyte***)((byte*)b + 32); }
	internal unsafe static sbyte* GetWriteEnd(StreamBuffer* b) { return **(sbyte***)((byte*)b + 32) + **(int**)((byte*)b + 48); }

	internal unsafe static void SetReadArea(StreamBuffer* b, sbyte* first, sbyte* next, sbyte* last)
	{
		**(sbyte***)((byte*)b + 12) = first;
		**(sbyte***)((byte*)b + 28) = next;
		**(int**)((byte*)b + 44) = (int)(last - next);
	}

	internal unsafe static void SetWriteArea(StreamBuffer* b, sbyte* first, sbyte* last)
	{
		**(sbyte***)((byte*)b + 16) = first;
		**(sbyte***)((byte*)b + 32) = first;
		**(int**)((byte*)b + 48) = (int)(last - first);
	}

	internal unsafe static void BumpReadPointer(StreamBuffer* b, int offset)
	{
		**(int**)((byte*)b + 44) -= offset;
		**(sbyte***)((byte*)b + 28) += offset;
	}
	#endregion

	#region E-Bilanz / ELSTER
	/// <summary>
	/// Builds the ELSTER XML of mainElement from the XSD file: the field values come from xml (its
	/// Feld elements in extractNamespace), the Vorsatz from the header arguments. The XML is handed
	/// back in pdsXml; false (with the reason traced) when it could not be built.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExportXml(NativeBuffer* pdsXml, string xsdFileName, string mainElement, string ns, string extractNamespace, string xml, int version, string unterfallart, string vorgang, string zeitraum, string absName, string absStr, string absPlz, string absOrt, string copyright, string ordNrArt, string elsterSteuernummer)
	{
		try
		{
			if (netwr.EBilanz.EnvSettings.TraceEBilanz.Level >= TraceLevel.Info)
			{
				Trace.WriteLine(string.Format("ExportXml: {0} {1} {2} version {3}", xsdFileName, mainElement, ns, version));
			}
			XmlCreateInfo createInfo = new XmlCreateInfo();
			createInfo.ExtractInfo(xml, extractNamespace);
			EricVorsatzdaten vorsatzDaten = EricVorsatzdaten.Create(unterfallart, vorgang, zeitraum, absName, absStr, absPlz, absOrt, copyright, ordNrArt, elsterSteuernummer);
			XmlDocument doc;
			using (StreamReader srXsd = new StreamReader(xsdFileName))
			{
				doc = TraverseHelper.Traverse(srXsd, mainElement, ns, new CreateInfoHelper(createInfo), EricHelper.CreateVorsatzE50, vorsatzDaten);
			}
			MarshalString(doc.OuterXml, pdsXml);
			return true;
		}
		catch (Exception ex)
		{
			if (netwr.EBilanz.EnvSettings.TraceEBilanz.Level >= TraceLevel.Error)
			{
				Trace.WriteLine(ex);
			}
		}
		return false;
	}
	#endregion

	#region Swiss VAT declaration (eCH-0217)
	// The info map holds the declaration's values under the names of their elements; the amounts of
	// the tax rates under BMGnnn (turnover) and UStnnn (tax) with the form's code nnn.

	/// <summary>
	/// Writes the element name in the eCH-0058 namespace (sender data) with the map's value.
	/// </summary>
	internal static void ErstelleKnotenSenderEmpfaenger(XmlDocument doc, netwr.MWStAbrechnung.MWStInfo mwstInfo, string name, XmlElement parent)
	{
		string value;
		mwstInfo.infoMap.TryGetValue(name, out value);
		Module1.AddXmlElement(doc, name, value ?? string.Empty, parent, mwstInfo.Namespaces, mwstInfo.CHNS0058);
	}

	/// <summary>
	/// Writes the element name with the map's value; true when the map holds a value for it, false
	/// (and nothing written) when not.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool ErstelleKnotenTrueFalse(XmlDocument doc, netwr.MWStAbrechnung.MWStInfo mwstInfo, string name, XmlNode parent)
	{
		string value;
		if (!mwstInfo.infoMap.TryGetValue(name, out value) || string.IsNullOrEmpty(value))
		{
			return false;
		}
		Module1.AddXmlElement(doc, name, value, parent, mwstInfo.Namespaces, mwstInfo.CHNS0217);
		return true;
	}

	/// <summary>
	/// The turnover of one tax rate: the amount under keyBmg at steuerSatz. Where no rate is given
	/// (acquisition tax), it follows from the tax under keyUSt and the amount, e.g. 81 on 1000 is 8.1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool ErstelleKnotenZahl(XmlDocument doc, netwr.MWStAbrechnung.MWStInfo mwstInfo, string keyBmg, string keyUSt, string steuerSatz, XmlElement parent, [MarshalAs(UnmanagedType.I1)] bool bezugsSteuer)
	{
		string umsatz;
		string steuer;
		mwstInfo.infoMap.TryGetValue(keyBmg, out umsatz);
		if (string.IsNullOrEmpty(steuerSatz) && !string.IsNullOrEmpty(umsatz) && mwstInfo.infoMap.TryGetValue(keyUSt, out steuer))
		{
			decimal satz = decimal.Parse(steuer, CultureInfo.InvariantCulture) * 100m / decimal.Parse(umsatz, CultureInfo.InvariantCulture);
			steuerSatz = Math.Round(satz, 2).ToString("0.##", CultureInfo.InvariantCulture);
		}
		return Module1.AddSuppliesPerTaxRate(doc, mwstInfo, umsatz, steuerSatz, parent, bezugsSteuer);
	}

	/// <summary>
	/// The deductions from the total turnover that the map holds: various deductions (amount and
	/// description).
	/// </summary>
	internal static void ErstelleKnotenUmsaetze(XmlDocument doc, netwr.MWStAbrechnung.MWStInfo mwstInfo, XmlElement nUmsatz)
	{
		string betrag;
		if (mwstInfo.infoMap.TryGetValue("amountVariousDeduction", out betrag) && !string.IsNullOrEmpty(betrag))
		{
			XmlElement xmlElement = doc.CreateElement(mwstInfo.CHNS0217, "variousDeduction", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
			nUmsatz.AppendChild(xmlElement);
			Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "amountVariousDeduction", xmlElement);
			Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "descriptionVariousDeduction", xmlElement);
		}
	}

	/// <summary>
	/// The general information: the UID (eCH-0097), the company, the time of writing, the period,
	/// the kind of submission and the sending application.
	/// </summary>
	internal static void EstAbrechnungMWStInfodaten(XmlDocument doc, netwr.MWStAbrechnung.MWStInfo mwstInfo, XmlElement nInfodaten)
	{
		string value;
		XmlElement uid = doc.CreateElement(mwstInfo.CHNS0217, "uid", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
		nInfodaten.AppendChild(uid);
		mwstInfo.infoMap.TryGetValue("uidOrganisationIdCategorie", out value);
		Module1.AddXmlElement(doc, "uidOrganisationIdCategorie", value ?? "CHE", uid, mwstInfo.Namespaces, mwstInfo.CHNS0097);
		mwstInfo.infoMap.TryGetValue("uidOrganisationId", out value);
		Module1.AddXmlElement(doc, "uidOrganisationId", value ?? string.Empty, uid, mwstInfo.Namespaces, mwstInfo.CHNS0097);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "organisationName", nInfodaten);
		Module1.AddXmlElement(doc, "generationTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), nInfodaten, mwstInfo.Namespaces, mwstInfo.CHNS0217);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "reportingPeriodFrom", nInfodaten);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "reportingPeriodTill", nInfodaten);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "typeOfSubmission", nInfodaten);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "formOfReporting", nInfodaten);
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "businessReferenceId", nInfodaten);
		Module1.AddSendingApplication(doc, mwstInfo, nInfodaten);
	}

	/// <summary>
	/// The tax payable, negative for a refund claim.
	/// </summary>
	internal static void EstAbrechnungMWStAntragErstattung(XmlDocument doc, netwr.MWStAbrechnung.MWStInfo mwstInfo, XmlNode nAbrechnung)
	{
		Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "payableTax", nAbrechnung);
	}

	/// <summary>
	/// The other flows of funds that reduce the input tax (subsidies, donations), when the map holds
	/// one of them.
	/// </summary>
	internal static void EstAbrechnungMWStAntragVorsteuerkorrektur(XmlDocument doc, netwr.MWStAbrechnung.MWStInfo mwstInfo, XmlNode nAbrechnung)
	{
		if (mwstInfo.infoMap.ContainsKey("subsidies") || mwstInfo.infoMap.ContainsKey("donations"))
		{
			XmlElement xmlElement = doc.CreateElement(mwstInfo.CHNS0217, "otherFlowsOfFunds", mwstInfo.Namespaces.LookupNamespace(mwstInfo.CHNS0217));
			nAbrechnung.AppendChild(xmlElement);
			Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "subsidies", xmlElement);
			Module1.ErstelleKnotenTrueFalse(doc, mwstInfo, "donations", xmlElement);
		}
	}
	#endregion

	#region receipt OCR
	/// <summary>
	/// The window of the receipt dialog while it is open.
	/// </summary>
	internal unsafe static HWND__* ghBelKtoBelege;

	/// <summary>
	/// The message the host's booking dialog takes the recognised fields with (OCRParams).
	/// </summary>
	internal static uint guOcrMsg;

	/// <summary>
	/// Opens the receipt dialog for the host's booking dialog on the receipt OCRParams names; the
	/// default tax rate comes as CY.
	/// </summary>
	internal unsafe static void ShowOcrDialog(OCR.OCRParams* ocrParams, sbyte* email_regkey, long defaultSteuersatz)
	{
		guOcrMsg = ocrParams->uMsgFinished;
		BelegeOCRInterface ocrInterface = new BelegeOCRInterface(ocrParams->hBucDlg, decimal.FromOACurrency(defaultSteuersatz));
		string datei = ocrParams->szDatei != null ? new string(ocrParams->szDatei) : null;
		EFMainfrmForm form = iskaocr.ShowMainfrm(ocrInterface, new IntPtr(ocrParams->hBucDlg), (BelegType)ocrParams->belegType, datei);
		ghBelKtoBelege = (HWND__*)form.Handle.ToPointer();
	}

	/// <summary>
	/// Posts the recognised fields to the booking dialog as a COCRData block (lParam; wParam 0);
	/// the host releases it with OCR_FreeDocument. Of the addresses and bank data the first go into
	/// the block's records, all of the lists into its string lists.
	/// </summary>
	internal unsafe static void FinishDocument(Word[] words, HWND__* hBucDlg, BelegType type, DateTime belegdatum, decimal gesamtbetrag, string waehrung, decimal mwst, List<string> ustIds, List<string> knrs, List<string> blzs, List<string> ibans, string belegnr, [MarshalAs(UnmanagedType.U1)] bool dms, string butext, List<string> plzs, List<OCRAdress> adressen, List<string> ucis, List<string> e2eids, List<string> sepaMandate, decimal nettobetrag, decimal steuerbetrag)
	{
		OCR.COCRData* data = (OCR.COCRData*)GlobalAlloc(0x40u, (uint)sizeof(OCR.COCRData));
		data->belegType = (int)type;
		data->belegdatum = belegdatum == DateTime.MinValue ? 0.0 : belegdatum.ToOADate();
		data->gesamtbetrag = decimal.ToOACurrency(gesamtbetrag);
		data->nettobetrag = decimal.ToOACurrency(nettobetrag);
		data->steuerbetrag = decimal.ToOACurrency(steuerbetrag);
		data->mwst = decimal.ToOACurrency(mwst);
		netstrncpy_s(data->waehrung, 4u, waehrung, 3u);
		netstrncpy_s(data->belegnr, 41u, belegnr, 40u);
		netstrncpy_s(data->butext, 61u, butext, 60u);
		data->dms = dms ? (byte)1 : (byte)0;
		AppendStringList(&data->ustIds, ustIds);
		AppendStringList(&data->knrs, knrs);
		AppendStringList(&data->blzs, blzs);
		AppendStringList(&data->ibans, ibans);
		AppendStringList(&data->plzs, plzs);
		AppendStringList(&data->ucis, ucis);
		AppendStringList(&data->e2eids, e2eids);
		AppendStringList(&data->sepaMandate, sepaMandate);
		InitAddressRecord(&data->adresse);
		if (adressen.Count > 0)
		{
			BelegeOCRInterface.SetCOCRAdress(&data->adresse, adressen[0]);
		}
		BelegeOCRInterface.SetCOCRBank(&data->bank, new OCRBank { Knr = knrs.FirstOrDefault(), Blz = blzs.FirstOrDefault(), IBAN = ibans.FirstOrDefault() });
		PostMessageA(hBucDlg, guOcrMsg, 0u, (int)data);
	}

	internal unsafe static void AppendStringList(OCR.StringList* list, List<string> texts)
	{
		foreach (string text in texts)
		{
			IntPtr p = Marshal.StringToHGlobalAnsi(text);
			AppendStringListItem(list, (sbyte*)p.ToPointer());
			Marshal.FreeHGlobal(p);
		}
	}

	/// <summary>
	/// Releases a COCRData block the booking dialog got from FinishDocument.
	/// </summary>
	internal unsafe static void OCR_FreeDocument(OCR.COCRData* data)
	{
		FreeStringList(&data->ustIds);
		FreeStringList(&data->knrs);
		FreeStringList(&data->blzs);
		FreeStringList(&data->ibans);
		FreeStringList(&data->plzs);
		FreeStringList(&data->ucis);
		FreeStringList(&data->e2eids);
		FreeStringList(&data->sepaMandate);
		FreeAddressRecord(&data->adresse);
		FreeBankRecord(&data->bank);
		GlobalFree(data);
	}
	#endregion

	#region host settings
	/// <summary>
	/// The focus field colour the host keeps in its settings (section "Einstellungen", value
	/// "Fokusfeldfarbe"), red in the low byte; 0 when none is set.
	/// </summary>
	internal unsafe static int GetFokusfeldFarbe()
	{
		IntPtr section = Marshal.StringToHGlobalAnsi("Einstellungen");
		IntPtr key = Marshal.StringToHGlobalAnsi("Fokusfeldfarbe");
		int farbe = (int)EFGetRegIntA((sbyte*)section, (sbyte*)key, 0, null);
		Marshal.FreeHGlobal(key);
		Marshal.FreeHGlobal(section);
		return farbe;
	}
	#endregion

	#region RALBETO amounts
	// The amounts of a posting, which every export format writes; the host passes them as double
	// like the discounts (the cast to decimal throws for NaN or infinity).
	internal static void SetPostingAmount(int envPL, double dVal)
	{
		((SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL)).PostingAmount = (decimal)dVal;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingLine.PostingAmount=(Decimal){0};", dVal)); }
	}

	internal static void SetTaxAmount(int envPL, double dVal)
	{
		((SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL)).TaxAmount = (decimal)dVal;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingLine.TaxAmount=(Decimal){0};", dVal)); }
	}

	internal static void SetInputTaxAmount(int envPL, double dVal)
	{
		((SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL)).InputTaxAmount = (decimal)dVal;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingLine.InputTaxAmount=(Decimal){0};", dVal)); }
	}

	internal static void SetTaxRate(int envPL, double dVal)
	{
		((SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL)).TaxRate = (decimal)dVal;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingLine.TaxRate=(Decimal){0};", dVal)); }
	}

	internal static void SetPostingSum(int envPH, double dVal)
	{
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).PostingSum = (decimal)dVal;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingHeader.PostingSum=(Decimal){0};", dVal)); }
	}

	internal static void SetUnpaidItemAmount(int envPH, double dVal)
	{
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).UnpaidItemAmount = (decimal)dVal;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingHeader.UnpaidItemAmount=(Decimal){0};", dVal)); }
	}
	#endregion

	#region RALBETO header values
	// The header values the formats write (DATEV CSV's header, DVO's header and total row, IGEL,
	// Win1A-Fibu's "EA" mode), set one by one as the other header setters.
	internal unsafe static void SetClientNumber(int envPH, sbyte* szMandant)
	{
		var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
		string _ = new string(szMandant);
		postingHeader.ClientNumber = _;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.ClientNumber=\"{_}\";"); }
	}

	internal unsafe static void SetConsultantNumber(int envPH, sbyte* szBerater)
	{
		var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
		string _ = new string(szBerater);
		postingHeader.ConsultantNumber = _;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.ConsultantNumber=\"{_}\";"); }
	}

	internal unsafe static void SetDVOFiscalYear(int envPH, sbyte* szWj)
	{
		var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
		string _ = new string(szWj);
		postingHeader.DVOFiscalYear = _;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.DVOFiscalYear=\"{_}\";"); }
	}

	internal static void SetFiscalYearBegin(int envPH, double wjbeginn)
	{
		var oADate = DateTime.FromOADate(wjbeginn);
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).FiscalYearBegin = oADate;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.FiscalYearBegin = new DateTime({oADate.Year},{oADate.Month},{oADate.Day});"); }
	}

	internal static void SetMinDate(int envPH, double datumvon)
	{
		var oADate = DateTime.FromOADate(datumvon);
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).MinDate = oADate;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.MinDate = new DateTime({oADate.Year},{oADate.Month},{oADate.Day});"); }
	}

	internal static void SetMaxDate(int envPH, double datumbis)
	{
		var oADate = DateTime.FromOADate(datumbis);
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).MaxDate = oADate;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.MaxDate = new DateTime({oADate.Year},{oADate.Month},{oADate.Day});"); }
	}

	internal static void SetSakoAccountLength(int envPH, int laenge)
	{
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).SakoAccountLength = laenge;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.SakoAccountLength={laenge};"); }
	}

	internal static void SetPekoAccountLength(int envPH, int laenge)
	{
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).PekoAccountLength = laenge;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.PekoAccountLength={laenge};"); }
	}

	internal static void SetIsLastPosting(int envPH, [MarshalAs(UnmanagedType.U1)] bool bLast)
	{
		((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).IsLastPosting = bLast;
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.IsLastPosting={bLast.ToString().ToLowerInvariant()};"); }
	}
	#endregion

	#region bridges the host calls that had none
	/// <summary>
	/// Creates the cockpit form as the host's child window (bcockpit.InitEF): its requests go to
	/// hwndReceiver as message iCockpitMsg, balances are asked through the host's native proxy.
	/// </summary>
	unsafe internal static HWND__* ZENDADORInitEF(int env, int iCockpitMsg, HWND__* hwndReceiver, INativeZendadorProxy* pNativeZendador)
	{
		return (HWND__*)((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).InitEF(iCockpitMsg, new IntPtr(hwndReceiver), new netwr.ZendadorProxy(pNativeZendador)).ToPointer();
	}

	/// <summary>
	/// Creates the PDF form of the container (Init) as the host's child window; its requests go to
	/// hwndReceiver as message iPdfMsg.
	/// </summary>
	unsafe internal static HWND__* InitPdfForm(int env, int iPdfMsg, HWND__* hwndReceiver, [MarshalAs(UnmanagedType.U1)] bool bFormular)
	{
		return (HWND__*)((pelsaria.PDF.PdfFormContainer)velrolor.HandleTable.GetEnv(env)).Init(iPdfMsg, new IntPtr(hwndReceiver), bFormular, null, null).ToPointer();
	}

	/// <summary>
	/// Shows the DB configuration dialog over the host's connection settings. With OK the dialog's
	/// values go back into the host's variables (each text cut to fit its buffer) and true is
	/// returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ShowDBConfigDlg(HWND__* hParent, int flags, DBENGINE* engine, sbyte* mysql_host, uint mysql_host_size, sbyte* mysql_user, uint mysql_user_size, sbyte* mysql_password, uint mysql_password_size, ushort* mysql_port, sbyte* mysql_db, uint mysql_db_size, sbyte* mssql_host, uint mssql_host_size, sbyte* mssql_user, uint mssql_user_size, sbyte* mssql_password, uint mssql_password_size, sbyte* mssql_odbc, uint mssql_odbc_size, sbyte* mssql_db, uint mssql_db_size, bool* bAutostart, [MarshalAs(UnmanagedType.U1)] bool bMySQLPresent)
	{
		DBConfigDlg dlg = new DBConfigDlg();
		dlg.flags = (CONNECTSQL_FLAGS.CONNECTSQL_FLAGS)flags;
		dlg.engine = engine;
		dlg.mysql_host = mysql_host;
		dlg.mysql_host_size = mysql_host_size;
		dlg.mysql_user = mysql_user;
		dlg.mysql_user_size = mysql_user_size;
		dlg.mysql_password = mysql_password;
		dlg.mysql_password_size = mysql_password_size;
		dlg.mysql_port = mysql_port;
		dlg.mysql_db = mysql_db;
		dlg.mysql_db_size = mysql_db_size;
		dlg.mssql_host = mssql_host;
		dlg.mssql_host_size = mssql_host_size;
		dlg.mssql_user = mssql_user;
		dlg.mssql_user_size = mssql_user_size;
		dlg.mssql_password = mssql_password;
		dlg.mssql_password_size = mssql_password_size;
		dlg.mssql_odbc = mssql_odbc;
		dlg.mssql_odbc_size = mssql_odbc_size;
		dlg.mssql_db = mssql_db;
		dlg.mssql_db_size = mssql_db_size;
		dlg.bAutostart = bAutostart;
		dlg.bMySQLPresent = bMySQLPresent;
		NativeWindow owner = new NativeWindow();
		owner.AssignHandle(new IntPtr(hParent));
		bool ok = dlg.ShowDialog(owner) == DialogResult.OK;
		owner.ReleaseHandle();
		if (ok)
		{
			switch (dlg.data.engine)
			{
				case velrolor.MySQL.DBConfig.Engine.MySQL:
					*engine = DBENGINE.DBENGINE_MYSQL;
					break;
				case velrolor.MySQL.DBConfig.Engine.MSSQL:
					*engine = DBENGINE.DBENGINE_MSSQL;
					break;
				default:
					*engine = DBENGINE.DBENGINE_BTRIEVE;
					break;
			}
			netstrncpy_s(mysql_host, mysql_host_size, dlg.data.mysql_host ?? string.Empty, mysql_host_size - 1u);
			netstrncpy_s(mysql_user, mysql_user_size, dlg.data.mysql_user ?? string.Empty, mysql_user_size - 1u);
			netstrncpy_s(mysql_password, mysql_password_size, dlg.data.mysql_password ?? string.Empty, mysql_password_size - 1u);
			*mysql_port = dlg.data.mysql_port;
			netstrncpy_s(mysql_db, mysql_db_size, dlg.data.mysql_db ?? string.Empty, mysql_db_size - 1u);
			netstrncpy_s(mssql_host, mssql_host_size, dlg.data.mssql_host ?? string.Empty, mssql_host_size - 1u);
			netstrncpy_s(mssql_user, mssql_user_size, dlg.data.mssql_user ?? string.Empty, mssql_user_size - 1u);
			netstrncpy_s(mssql_password, mssql_password_size, dlg.data.mssql_password ?? string.Empty, mssql_password_size - 1u);
			netstrncpy_s(mssql_odbc, mssql_odbc_size, dlg.data.mssql_odbc ?? string.Empty, mssql_odbc_size - 1u);
			netstrncpy_s(mssql_db, mssql_db_size, dlg.data.mssql_db ?? string.Empty, mssql_db_size - 1u);
			*bAutostart = dlg.data.bAutostart;
		}
		return ok;
	}
	#endregion
}

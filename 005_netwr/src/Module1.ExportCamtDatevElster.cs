using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
#if false // declared in Module1.cs
	[DllImport("kernel32.dll", EntryPoint = "HeapDestroy", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity()]
	internal static extern unsafe int HeapDestroy(void* p0);

	[DllImport("kernel32.dll", EntryPoint = "HeapFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity()]
	internal static extern unsafe int HeapFree(void* p0, uint p1, void* p2);

	[DllImport("msvcrt.dll", EntryPoint = "strncpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity()]
	internal static extern unsafe int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);
#endif

	/// <summary>
	/// Every setter below resolves envPL through the handle table and casts it to cPostingLine. A
	/// handle of another type makes the cast throw.
	/// </summary>
	internal static void SetDiscountInPercent(int envPL, double dVal)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.DiscountInPercent2 = (decimal)dVal;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			// Only this trace uses the configured NumberFormat, so the decimal separator in the
			// log matches the export culture.
			System.Diagnostics.Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingLine.DiscountInPercent2={0};", dVal));
		}
	}

	internal static void SetDiscountPaymentPeriod(int envPL, int lVal)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.DiscountPaymentPeriod2 = lVal;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.DiscountPaymentPeriod2={0};", lVal));
		}
	}

	internal static unsafe void SetCessionComment(int envPL, sbyte* szVal)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		// sbyte* is read as a null-terminated string in the system ANSI code page. The char*
		// setters read UTF-16 instead.
		String strVal = new String(szVal);
		postingLine.CessionComment = strVal;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.CessionComment=\"{0}\";", strVal));
		}
	}

	internal static void SetNetPosting(int envPL, [MarshalAs(UnmanagedType.U1)] bool bNetto)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.NetPosting = bNetto;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			bool bLocal = bNetto;
			// The bool is lowercased so the trace line reads like source code, giving "true" or
			// "false".
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.NetPosting={0};", bLocal.ToString().ToLowerInvariant()));
		}
	}

	internal static unsafe void SetTaxCode(int envPL, char* bsTaxCode)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		String strVal = new String(bsTaxCode);
		postingLine.TaxCode = strVal;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.TaxCode=\"{0}\";", strVal));
		}
	}

	internal static void SetPostingTypeExpense(int envPL)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.PostingType = SolleMex.Schema.PostType.ExpensePosting;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine("postingLine.PostingType=PostType.ExpensePosting;");
		}
	}

	internal static void SetPostingTypeRevenue(int envPL)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.PostingType = SolleMex.Schema.PostType.RevenuePosting;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine("postingLine.PostingType=PostType.RevenuePosting;");
		}
	}

	internal static void SetPostingTypeTransfer(int envPL)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.PostingType = SolleMex.Schema.PostType.TransferPosting;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine("postingLine.PostingType=PostType.TransferPosting;");
		}
	}

	internal static void SetCreditNote(int envPL, [MarshalAs(UnmanagedType.U1)] bool bGutschrift)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.IsCreditNote = bGutschrift;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			bool bLocal = bGutschrift;
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.IsCreditNote={0};", bLocal.ToString().ToLowerInvariant()));
		}
	}

	internal static void SetUnpaidItemTypeNone(int envPL)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.UnpaidItemType = SolleMex.Schema.UnpaidItemType.None;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine("postingLine.UnpaidItemType=UnpaidItemType.None;");
		}
	}

	internal static void SetUnpaidItemTypeClearing(int envPL)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.UnpaidItemType = SolleMex.Schema.UnpaidItemType.Clearing;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine("postingLine.UnpaidItemType=UnpaidItemType.Clearing;");
		}
	}

	internal static void SetUnpaidItemTypeCreation(int envPL)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.UnpaidItemType = SolleMex.Schema.UnpaidItemType.Creation;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine("postingLine.UnpaidItemType=UnpaidItemType.Creation;");
		}
	}

	internal static void SetEGPosting(int envPL, [MarshalAs(UnmanagedType.U1)] bool bEG)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.IsEGPosting = bEG;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			bool bLocal = bEG;
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.IsEGPosting={0};", bLocal.ToString().ToLowerInvariant()));
		}
	}

	internal static void SetMiscellaneousService(int envPL, [MarshalAs(UnmanagedType.U1)] bool bSonstigeLeistung)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.MiscellaneousService = bSonstigeLeistung;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			bool bLocal = bSonstigeLeistung;
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.MiscellaneoudService={0};", bLocal.ToString().ToLowerInvariant()));
		}
	}

	internal static void SetTriangularTrade(int envPL, [MarshalAs(UnmanagedType.U1)] bool bDreieck)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		postingLine.TriangularTrade = bDreieck;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			bool bLocal = bDreieck;
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.TriangularTrade={0};", bLocal.ToString().ToLowerInvariant()));
		}
	}


	internal static unsafe void SetPostingText(int envPL, char* bsText)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		String strVal = new String(bsText);
		postingLine.PostingText = strVal;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("postingLine.PostingText=\"{0}\";", strVal));
		}
	}

	/// <summary>
	/// Adds a new field to the posting line and returns its handle-table id. That id is the one
	/// SetAdditionalFieldName and SetAdditionalFieldValue expect.
	/// </summary>
	internal static int AddAdditionalExportField2(int envPL)
	{
		SolleMex.Schema.cPostingLine postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
		SolleMex.Schema.cAdditionalExportField additionalExportField = postingLine.AddAdditionalExportField();
		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine("cAdditionalExportField additionalExportField= postingLine.AddAdditionalExportField();");
		}

		return velrolor.HandleTable.AddEnv(additionalExportField);
	}

	internal static unsafe void SetAdditionalFieldName(int envAEF, char* bsName)
	{
		SolleMex.Schema.cAdditionalExportField additionalExportField = (SolleMex.Schema.cAdditionalExportField)velrolor.HandleTable.GetEnv(envAEF);
		String strVal = new String(bsName);
		additionalExportField.FieldName = strVal;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("additionalExportField.Name= \"{0}\";", strVal));
		}
	}

	internal static unsafe void SetAdditionalFieldValue(int envAEF, char* bsValue)
	{
		SolleMex.Schema.cAdditionalExportField additionalExportField = (SolleMex.Schema.cAdditionalExportField)velrolor.HandleTable.GetEnv(envAEF);
		String strVal = new String(bsValue);
		additionalExportField.FieldValue = strVal;

		if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("additionalExportField.Value= \"{0}\";", strVal));
		}
	}

	/// <summary>
	/// This converts the managed string to ANSI and copies at most maxCount bytes into szOut, whose
	/// capacity is size bytes. A null input returns null and leaves szOut unchanged; otherwise
	/// szOut is returned. The temporary ANSI block is always freed.
	/// </summary>
	internal static unsafe sbyte* netstrncpy_s(sbyte* szOut, uint size, string @in, uint maxCount)
	{
		if (@in == null)
		{
			return null;
		}

		IntPtr ptr = Marshal.StringToHGlobalAnsi(@in);
		sbyte* p2 = (sbyte*)ptr.ToPointer();

		if (p2 != null)
		{
			strncpy_s(szOut, size, p2, maxCount);
		}

		Marshal.FreeHGlobal(ptr);

		return szOut;
	}

	/// <summary>
	/// Swaps the two Acct structs by value through a copy. Both pointers must be valid, and they
	/// may point to the same struct.
	/// </summary>
	internal static unsafe void SwapAcct(pelsaria.CAMT.Acct* _Left, pelsaria.CAMT.Acct* _Right)
	{
		pelsaria.CAMT.Acct _Tmp = *_Left;
		*_Left = *_Right;
		*_Right = _Tmp;
	}

	/// <summary>
	/// Imports a camt.052/053/054 file, plain XML or a ZIP of such files. Each booking reaches the
	/// host as a ZAHLUNG record through pfnInsert, together with pCookie; a message for the user
	/// comes back in pdsMeldung. useDate is a pelsaria.CAMT.UseDate.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ImportCamtFile(sbyte* szFileName, int useDate, [MarshalAs(UnmanagedType.U1)] bool noSkipCamt54, delegate* unmanaged[Cdecl]<ZAHLUNG*, void*, void> pfnInsert, void* pCookie, NativeText* pdsMeldung)
	{
		String meldung = String.Empty;
		Camt.ImportHelper importHelper = new Camt.ImportHelper(pCookie, pfnInsert, (pelsaria.CAMT.UseDate)useDate);

		bool result = new Camt.Importer().ImportFile(new String(szFileName), importHelper.Insert, ref meldung, noSkipCamt54);

		MarshalString(meldung, pdsMeldung);
		return result;
	}

	internal static void ApplyDarkMode([MarshalAs(UnmanagedType.U1)] bool useDarkMode, uint backColor, uint foreColor)
	{
		// The uint values are reinterpreted as ARGB. An alpha byte of 0 gives a fully transparent
		// colour.
		pelsaria.DarkMode.DarkMode.BackColor = System.Drawing.Color.FromArgb((int)backColor);
		pelsaria.DarkMode.DarkMode.ForeColor = System.Drawing.Color.FromArgb((int)foreColor);

		// The colours are assigned before SetDarkMode so that switching the mode already uses
		// them.
		pelsaria.DarkMode.DarkMode.SetDarkMode(useDarkMode);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool OpenMultipleFiles(sbyte* szDirectory)
	{
		String strDirectory = new String(szDirectory);
		bool retVall = velrolor.DatevZipAndMail.DatevZipAndMail.OpenMultipleFiles(strDirectory);

		return (retVall);
	}

	/// <summary>
	/// Returns null once the file list from OpenMultipleFiles runs out; otherwise returns szFile
	/// filled with the next name.
	/// </summary>
	internal static unsafe sbyte* GetNextFile(sbyte* szFile)
	{
		string szSecondFile = velrolor.DatevZipAndMail.DatevZipAndMail.GetNextFile();
		if (szSecondFile == null)
		{
			return null;
		}

		// 260 is the capacity assumed for szFile. The caller must supply a buffer at least that
		// large.
		return netstrcpy_s(szFile, 260, szSecondFile);
	}

	/// <summary>
	/// The ".zip" extension is appended to the file name without checking its characters. For
	/// outDir "C:\out" and fileName "abc" the result is "C:\out\abc.zip". The output directory is
	/// created after the path is written; CreateDirectory does nothing if the directory already
	/// exists.
	/// </summary>
	internal static unsafe void BuildZipFilePath(sbyte* outDir, sbyte* fileName, NativeText* pdsZipFilename)
	{
		String strOutDir = new String(outDir);
		String strCleanedFileName;

		String strFileName = new String(fileName);
		strCleanedFileName = ".zip";

		String strResZipFile = System.IO.Path.Combine(strOutDir, strFileName + strCleanedFileName);

		MarshalString(strResZipFile, (NativeBuffer*)pdsZipFilename);

		_ = System.IO.Directory.CreateDirectory(strOutDir);
	}

	/// <summary>
	/// Returns a handle-table id for a new DocumentTransfer. The caller must pass it to ReleaseEnv
	/// when finished so the table entry is removed.
	/// </summary>
	internal static unsafe int CreateDocumentTransfer(sbyte* szDmsBaseDir)
	{
		String strDms = new String(szDmsBaseDir);
		return velrolor.HandleTable.AddEnv(new pelsaria.DBT.DocumentTransfer(strDms));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GenerateXmlDocument(int env, sbyte* szSoftwareName, sbyte* szDescription, int consultantNumber, int clientNumber, sbyte* szClientName)
	{
		String strSoftwareName;
		String strClientName;
		String strDescription = GetTruncatedUtf8SzString(szDescription, 255);
		strClientName = GetTruncatedUtf8SzString(szClientName, 36);
		strSoftwareName = GetTruncatedUtf8SzString(szSoftwareName, 40);

		return ((pelsaria.DBT.DocumentTransfer)velrolor.HandleTable.GetEnv(env)).GenerateXml(strSoftwareName, strDescription, consultantNumber, clientNumber, strClientName);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GenerateZipFile2(int env, sbyte* szZipFileName)
	{
		return ((pelsaria.DBT.DocumentTransfer)velrolor.HandleTable.GetEnv(env)).GenerateZipFile(new String(szZipFileName));
	}

	internal static void ReleaseEnv(int env)
	{
		velrolor.HandleTable.DelEnv(env);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetInstallPath(NativeText* pdsPath)
	{
		object Res;
		// Keys are opened under HKLM\Software and never disposed. A missing "Classes" key throws
		// rather than returning false.
		Microsoft.Win32.RegistryKey taxctrl = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software");

		Microsoft.Win32.RegistryKey kc = taxctrl.OpenSubKey("Classes").OpenSubKey(".taxctrl");
		if (kc == null)
		{
			return false;
		}

		if (pdsPath != null)
		{
			Microsoft.Win32.RegistryKey k = taxctrl.OpenSubKey("pelsaria E-Bilanz");
			if (k != null)
			{
				Res = k.GetValue("Path");
				if (Res != null)
				{
					MarshalString(Res.ToString(), (NativeBuffer*)pdsPath);
				}
			}
		}

		return true;
	}

	internal static unsafe void MarshalString(String s, NativeBuffer* pResult)
	{
		if (s == null)
		{
			return;
		}

		// Null and empty strings leave the target buffer unchanged. The caller keeps whatever the
		// buffer held before, not an empty string.
		if (String.IsNullOrEmpty(s))
		{
			return;
		}

		// The string is copied to a null-terminated UTF-16 block. Its length is found by scanning
		// for the terminating zero char. For "abc" pend stops 3 chars past p2, so 3 is passed to
		// psarWstrput.
		IntPtr ptr = Marshal.StringToHGlobalUni(s);
		char* p2 = (char*)ptr.ToPointer();

		if (p2 != null)
		{
			char* pend = p2;

			if (*((short*)p2) != 0)
			{
				do
				{
					pend += 1;
				} while (*((short*)pend) != 0);
			}

			psarWstrput(pResult, p2, (uint)(pend - p2));
		}

		// The HGlobal block is freed on every path after the copy, so psarWstrput must copy the
		// chars rather than keep the pointer.
		IntPtr p3 = new IntPtr(p2);
		Marshal.FreeHGlobal(p3);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExportXml(NativeBuffer* pdsXml, sbyte* szXsdFileName, sbyte* szMainElement, sbyte* szNamespace, char* wszExtractNamespace, char* wszXml, int version, char* wszUnterfallart, char* wszVorgang, sbyte* zeitraum, sbyte* absName, sbyte* absStr, sbyte* absPlz, sbyte* absOrt, char* copyright, char* ordNrArt, sbyte* szElsterSteuernummer)
	{
		return ExportXml(pdsXml, new String(szXsdFileName), new String(szMainElement), new String(szNamespace), new String(wszExtractNamespace), new String(wszXml), version, new String(wszUnterfallart), new String(wszVorgang), new String(zeitraum), new String(absName), new String(absStr), new String(absPlz), new String(absOrt), new String(copyright), new String(ordNrArt), new String(szElsterSteuernummer));
	}

	/// <summary>
	/// The first 4 bytes of the buffer hold a heap handle and the next 4 bytes a block pointer;
	/// both are read as 32-bit ints, so this layout assumes a 32-bit process. A zero handle means
	/// nothing is allocated, so the call does nothing and is safe to repeat.
	/// </summary>
	internal static unsafe void FreeBuffer(NativeBuffer* p)
	{
		uint handle = (uint)(*((int*)p));
		if (handle != 0)
		{
			// The block is freed before its heap is destroyed. Both fields are then zeroed so that
			// a second call sees handle 0 and skips the free.
			HeapFree((void*)handle, 0, (void*)*((int*)((byte*)p + 4)));
			HeapDestroy((void*)*((int*)p));
			*((int*)((byte*)p + 4)) = 0;
			*((int*)p) = 0;
		}
	}

	/// <summary>
	/// The SHA-256 string of the named file is written into pdsHash. A null or empty result leaves
	/// the buffer untouched.
	/// </summary>
	internal static unsafe void WriteFileHash(NativeText* pdsHash, sbyte* szFileName)
	{
		String strHash = velrolor.FileHash.Sha256(new String(szFileName));
		MarshalString(strHash, (NativeBuffer*)pdsHash);
	}
}

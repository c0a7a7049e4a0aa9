/*
 * Bridges calls from native host code into managed services: a client that downloads and uploads
 * payment files, mailers, a PDF viewer form, an OCR receipt dialog, and temp-file and support-info
 * helpers. Managed objects live in HandleTable and reach the caller as int handles. Each call
 * looks its object up with GetEnv and casts it, so a handle must refer to an object of the
 * expected type. Handles stay registered until the caller releases them through
 * DisposeKonfipayClient or one of the DelEnv wrappers. Strings arrive as sbyte* and return through
 * MarshalString into a NativeText or netstrcpy_s into a caller buffer, and OCR calls skip their
 * work while no main form is open.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Security;
using System.Net.Http;
using pelsaria.Konfipay;
using EnvSettings = pelsaria.Konfipay.EnvSettings;
using velrolor;
using pelsaria.MailHelper;
using System.Windows.Forms;
using System.Diagnostics;
using pelsaria.PDF;
using pelsaria;
using System.Configuration;
using System.Threading;
using System.Runtime.CompilerServices;
using System.IO;
using msclr.interop;
using pelsaria.Belege.skaocr;
using pelsaria.Belege.skaocr.Util;
using pelsaria.Belege.skaocr.Konto;
using pelsaria.Belege.skaocr.XML;
using netwr.SkaOcrBelege;

internal partial class Module1
{
    /// <summary>
    /// Builds one text block from all inner exceptions and hands it to the native side. Type checks
    /// are exact, so subclasses of the two special types only contribute their message. Example:
    /// one HttpRequestException with an inner exception yields three lines: the outer message, the
    /// inner message and string-table text 102.
    /// </summary>
    internal unsafe static void WriteExceptionDetails(System.AggregateException ex, NativeText* pdsHinweis)
    {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (Exception current in ex.InnerExceptions)
        {
            stringBuilder.AppendLine(current.Message);
            Type type = current.GetType();
            if (type == typeof(HttpRequestException))
            {
                HttpRequestException ex2 = (current as HttpRequestException);
                if (ex2.InnerException != null)
                {
                    stringBuilder.AppendLine(ex2.InnerException.Message);
                }
                stringBuilder.AppendLine(GetStringTableText(102u));
            }
            // For a FileUploadException the message appears twice, once from the generic line
            // above and once here, followed by string-table text 103.
            if (type == typeof(FileUploadException))
            {
                FileUploadException ex3 = (current as FileUploadException);
                stringBuilder.AppendLine(ex3.Message);
                stringBuilder.AppendLine(GetStringTableText(103u));
            }
        }
        Module1.MarshalString(stringBuilder.ToString(), pdsHinweis);
    }
    /// <summary>
    /// The API's base address comes from the setting "konfipay.baseaddress". The caller must
    /// release the client with DisposeKonfipayClient.
    /// </summary>
    unsafe internal static int CreateKonfipayClient(sbyte* szApiKey)
    {
        string baseAddress = ConfigurationManager.AppSettings["konfipay.baseaddress"];
        return HandleTable.AddEnv(new KonfipayClient(baseAddress, new string(szApiKey)));
    }
    /// <summary>
    /// Disposes the client if the handle still resolves to one, then always removes the handle, so
    /// a stale or empty entry is also cleared.
    /// </summary>
    internal static void DisposeKonfipayClient(int env)
    {
        KonfipayClient konfipayClient = (KonfipayClient)HandleTable.GetEnv(env);
        if (konfipayClient != null)
        {
            konfipayClient.Dispose();
        }
        HandleTable.DelEnv(env);
    }
	/// <summary>
	/// Blocks until the download task finishes, writes the text to szFileName when one is given,
	/// and registers the text as a new handle in *file for GetEnvString. Returns false for an
	/// unknown client handle or any failure, with the failure text in pdsException.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool DownloadCamtFile(int env, sbyte* szCID, sbyte* szFileName, int* file, NativeText* pdsException)
	{
		KonfipayClient konfipayClient = null;
		string text = null;
		Task<string> camtFile = null;
		try
		{
			konfipayClient = (KonfipayClient)HandleTable.GetEnv(env);
			if (konfipayClient == null)
			{
				return false;
			}
			text = string.Empty;
			camtFile = TaskHelper.GetCamtFile(konfipayClient, new string(szCID));
			// Waiting on the task turns any fault into an AggregateException, which the first
			// catch handles.
			Task.WaitAll(new Task[]
			{
				camtFile
			});
			text = camtFile.Result;
			if (EnvSettings.TraceKonfipay.Level >= TraceLevel.Info)
			{
				Trace.WriteLine(text);
			}
			// A null pointer or an empty string means no file is written; the text is still
			// returned through the handle.
			if (szFileName != null && *szFileName != 0)
			{
				System.IO.File.WriteAllText(new string(szFileName), text);
			}
			*file = HandleTable.AddEnv(text);
			return true;
		}
		catch (AggregateException ex)
		{
			// Flattening merges nested aggregates into one list of inner exceptions, so
			// WriteExceptionDetails sees every leaf exception.
			AggregateException ex2 = ex.Flatten();
			if (EnvSettings.TraceKonfipay.Level >= TraceLevel.Error)
			{
				Trace.WriteLine(ex2.ToString());
			}
			Module1.WriteExceptionDetails(ex2, pdsException);
		}
		catch (Exception ex3)
		{
			if (EnvSettings.TraceKonfipay.Level >= TraceLevel.Error)
			{
				Trace.WriteLine(ex3.ToString());
			}
			Module1.MarshalString(ex3.ToString(), pdsException);
			return false;
		}
		return false;
	}
	internal static void ReleaseEnvironment(int env)
	{
		HandleTable.DelEnv(env);
	}
	/// <summary>
	/// Expects a handle that holds a string, such as the one DownloadCamtFile returns; a handle to
	/// another type makes the cast throw. Returns false for a null or empty string and leaves
	/// pdsXml untouched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool GetEnvString(int xml, NativeText* pdsXml)
	{
		string s = (string)HandleTable.GetEnv(xml);
		if (string.IsNullOrEmpty(s))
		{
			return false;
		}
		Module1.MarshalString(s, pdsXml);
		return true;
	}
	/// <summary>
	/// Uploads the XML text, then takes the last '/'-separated segment of the response as the
	/// process id. The call succeeds only when that segment is as long as a GUID in its default
	/// format, 36 characters. For example, a response of the form a/b/ followed by 36 characters
	/// yields those 36 characters in pdsPID; a shorter last segment returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool UploadSepaFile(int env, sbyte* szXml, NativeText* pdsPID, NativeText* pdsException)
	{
		KonfipayClient konfipayClient = null;
		string text = null;
		Task<string> task = null;
		string text2 = null;
		try
		{
			konfipayClient = (KonfipayClient)HandleTable.GetEnv(env);
			if (konfipayClient == null)
			{
				return false;
			}
			text2 = new string(szXml);
			if (EnvSettings.TraceKonfipay.Level >= TraceLevel.Info)
			{
				Trace.WriteLine(text2);
			}
			text = string.Empty;
			task = konfipayClient.UploadSepaFile(text2);
			Task.WaitAll(new Task[]
			{
				task
			});
			text = task.Result;
			if (EnvSettings.TraceKonfipay.Level >= TraceLevel.Info)
			{
				Trace.WriteLine(text);
			}
			char[] separator = new char[]
			{
				'/'
			};
			string[] array = text.Split(separator);
			int num = array.Length;
			if (num > 0)
			{
				string text3 = array[num - 1];
				if (text3.Length == Guid.NewGuid().ToString().Length)
				{
					Module1.MarshalString(text3, pdsPID);
					return true;
				}
			}
			else
			{
				Module1.MarshalString(text, pdsPID);
			}
			return false;
		}
		catch (AggregateException ex)
		{
			AggregateException ex2 = ex.Flatten();
			if (EnvSettings.TraceKonfipay.Level >= TraceLevel.Error)
			{
				Trace.WriteLine(ex2.ToString());
			}
			Module1.WriteExceptionDetails(ex2, pdsException);
		}
		catch (Exception ex3)
		{
			if (EnvSettings.TraceKonfipay.Level >= TraceLevel.Error)
			{
				Trace.WriteLine(ex3.ToString());
			}
			Module1.MarshalString(ex3.ToString(), pdsException);
			return false;
		}
		return false;
	}
	internal static void DeleteEnv(int env)
	{
		HandleTable.DelEnv(env);
	}
	/// <summary>
	/// The methods below expect a handle to an object that implements IErrorHandling, normally a
	/// mailer from CreateMailerBySettings.
	/// </summary>
	internal static int GetMAPIError(int env)
	{
		return (int)((IErrorHandling)HandleTable.GetEnv(env)).GetMAPIError();
	}
	/// <summary>
	/// Registers the stored exception as a new handle, which the caller must release like any
	/// other.
	/// </summary>
	internal static int GetException(int env)
	{
		return HandleTable.AddEnv(((IErrorHandling)HandleTable.GetEnv(env)).GetException());
	}
	/// <summary>
	/// Copies the message for the given MailError into the caller's buffer of buffersize bytes.
	/// </summary>
	unsafe internal static void GetErrorMessage(int env, sbyte* szErrMsg, uint buffersize, int error, [MarshalAs(UnmanagedType.I1)] bool bSending)
	{
		string errorMessage = ((IErrorHandling)HandleTable.GetEnv(env)).GetErrorMessage((MailError)error, bSending);
		Module1.netstrcpy_s(szErrMsg, buffersize, errorMessage);
	}
	internal static int GetMailError(int env)
	{
		return (int)((IErrorHandling)HandleTable.GetEnv(env)).GetMailError();
	}
	/// <summary>
	/// Shows nothing while the mail error is Aborted or Aborting. Errors are always shown. A
	/// success message needs both bShowErfolg and the mailer's own ShowErfolg. Example: error OK
	/// with bShowErfolg false shows nothing, while CouldNotSendMail shows a Fehler box regardless
	/// of the flags.
	/// </summary>
	internal static void ShowErrorMessage(int env, [MarshalAs(UnmanagedType.I1)] bool bShowErfolg, [MarshalAs(UnmanagedType.I1)] bool bSending)
	{
		IErrorHandling errorHandling = (IErrorHandling)HandleTable.GetEnv(env);
		MailError mailError = errorHandling.GetMailError();
		bool flag = mailError == MailError.OK;
		if (bShowErfolg || !flag)
		{
			if (mailError != MailError.Aborted && mailError != MailError.Aborting)
			{
				string text = errorHandling.GetErrorMessage(mailError, bSending);
				if (flag)
				{
					if (((IMailer)HandleTable.GetEnv(env)).ShowErfolg)
					{
						Msg.Info(text);
					}
				}
				else
				{
					Msg.Fehler(text);
				}
			}
		}
	}
	/// <summary>
	/// Returns false when the mailer identifier matches either of the two names below exactly; the
	/// comparison is case-sensitive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool CanSendMulti(int env)
	{
		string identifier = ((IMailer)HandleTable.GetEnv(env)).Identifier;
		return 0 != string.Compare(identifier, "MAPI") && 0 != string.Compare(identifier, "Outlook");
	}
	unsafe internal static int CreateMailerBySettings(sbyte* registrykey, [MarshalAs(UnmanagedType.I1)] bool bShowSettingsIfRequired)
	{
		return HandleTable.AddEnv(pelsaria.MailHelper.UI.skamail.Mailer.CreateMailerBySettings(new string(registrykey), bShowSettingsIfRequired));
	}
	unsafe internal static void SetParent(int env, HWND__* parent)
	{
		Mailer mailer = (Mailer)HandleTable.GetEnv(env);
		mailer.SetParent(new IntPtr(parent));
	}
	internal static void SetDialog(int env, [MarshalAs(UnmanagedType.I1)] bool dialog)
	{
		((Mailer)HandleTable.GetEnv(env)).SetDialog(dialog);
	}
	unsafe internal static void SetSender(int env, sbyte* sender)
	{
		((Mailer)HandleTable.GetEnv(env)).SetSender(new string(sender));
	}
	unsafe internal static void AddTo(int env, sbyte* to)
	{
		((Mailer)HandleTable.GetEnv(env)).AddTo(new string(to));
	}
	unsafe internal static void AddCc(int env, sbyte* cc)
	{
		((Mailer)HandleTable.GetEnv(env)).AddCc(new string(cc));
	}
	unsafe internal static void AddBcc(int env, sbyte* bcc)
	{
		((Mailer)HandleTable.GetEnv(env)).AddBcc(new string(bcc));
	}
	unsafe internal static void SetBetreff(int env, sbyte* betreff)
	{
		((Mailer)HandleTable.GetEnv(env)).SetBetreff(new string(betreff));
	}
	unsafe internal static void SetText(int env, sbyte* text)
	{
		((Mailer)HandleTable.GetEnv(env)).SetText(new string(text));
	}
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool AddAttachment(int env, sbyte* file)
	{
		return ((Mailer)HandleTable.GetEnv(env)).AddAttachment(new string(file));
	}
	internal static void SetLesebestaetigung(int env, [MarshalAs(UnmanagedType.I1)] bool lesebestaetigung)
	{
		((Mailer)HandleTable.GetEnv(env)).SetLesebestaetigung(lesebestaetigung);
	}
	/// <summary>
	/// Send failures are not thrown to the native side. They are stored on the mailer as an
	/// exception and as CouldNotSendMail, so GetMailError, GetErrorMessage and ShowErrorMessage
	/// report them afterwards. The token can never be cancelled.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool Send(int env)
	{
		Mailer mailer = (Mailer)HandleTable.GetEnv(env);
		try
		{
			CancellationToken cancellationToken = new CancellationToken(false);
			return mailer.Send(cancellationToken);
		}
		catch (Exception ex)
		{
			mailer.SetException(ex);
			mailer.SetMailError(MailError.CouldNotSendMail, ex.Message);
			return false;
		}
	}
	/// <summary>
	/// Unlike Send, exceptions from Connect are not caught here and reach the caller.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool Connect(int env, [MarshalAs(UnmanagedType.I1)] bool bInteractive)
	{
		Mailer mailer = (Mailer)HandleTable.GetEnv(env);
		return mailer.Connect(bInteractive, CancellationToken.None);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool SendOnly(int env)
	{
		return ((Mailer)HandleTable.GetEnv(env)).SendOnly();
	}
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool Disconnect(int env)
	{
		return ((Mailer)HandleTable.GetEnv(env)).Disconnect();
	}
	internal static void ClearMailContent(int env)
	{
		((Mailer)HandleTable.GetEnv(env)).ClearMailContent();
	}
	unsafe internal static void SetMBTitel(sbyte* szMBTitel)
	{
		Msg.SetMBTitel(new string(szMBTitel));
	}
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool IsXPStyleActivated()
	{
		return Application.RenderWithVisualStyles;
	}
	internal static int CreatePdfForm()
	{
		return HandleTable.AddEnv(new PdfFormContainer());
	}
	internal static void ShowPdfForm(int env)
	{
		((PdfFormContainer)HandleTable.GetEnv(env)).Show();
	}
	/// <summary>
	/// Returns -1 when the handle resolves to null instead of a form.
	/// </summary>
	internal static int GetPdfZoom(int env)
	{
		PdfFormContainer pdfFormContainer = (PdfFormContainer)HandleTable.GetEnv(env);
		int result = -1;
		if (pdfFormContainer != null)
		{
			result = pdfFormContainer.GetZoom();
		}
		return result;
	}
	internal static void DestroyPdfForm(int env)
	{
		((PdfFormContainer)HandleTable.GetEnv(env)).OnDestroy();
	}
	internal static void ReleaseFormEnv(int env)
	{
		HandleTable.DelEnv(env);
	}
	internal static void RefreshPdfForm(int env)
	{
		((PdfFormContainer)HandleTable.GetEnv(env)).Refresh();
	}
	internal static void ResizePdfForm(int env, int cx, int cy)
	{
		((PdfFormContainer)HandleTable.GetEnv(env)).OnSize(cx, cy);
	}
	/// <summary>
	/// An empty string for the draw options and destination is treated the same as a null pointer.
	/// Any exception is only written to debug output, so the caller gets no signal that the report
	/// info was not set.
	/// </summary>
	unsafe internal static void SetPdfReportInfo(int env, sbyte* szPath, sbyte* szProgramPath, sbyte* szDestPath, sbyte* szDrawOptions, int nInitialZoom)
	{
		PdfFormContainer pdfFormContainer = (PdfFormContainer)HandleTable.GetEnv(env);
		try
		{
			string drawOptions;
			if (szDrawOptions != null && *szDrawOptions != 0)
			{
				drawOptions = new string(szDrawOptions);
			}
			else
			{
				drawOptions = string.Empty;
			}
			string destPath;
			if (szDestPath != null && *szDestPath != 0)
			{
				destPath = new string(szDestPath);
			}
			else
			{
				destPath = string.Empty;
			}
			string programPath;
			if (szProgramPath != null)
			{
				programPath = new string(szProgramPath);
			}
			else
			{
				programPath = string.Empty;
			}
			string path;
			if (szPath != null)
			{
				path = new string(szPath);
			}
			else
			{
				path = string.Empty;
			}
			pdfFormContainer.SetReportInfo(path, programPath, destPath, drawOptions, nInitialZoom);
		}
		catch (Exception ex)
		{
			System.Diagnostics.Debug.WriteLine(string.Format("pdf.cpp(189) : {0}", ex.Message));
		}
	}
	/// <summary>
	/// cmd is the host's command id, looked up in CommandHelper.Commands; it must be one listed there.
	/// </summary>
	internal static void ExecutePdfCommand(int env, int cmd)
	{
		((PdfFormContainer)HandleTable.GetEnv(env)).OnCommand(Array.Find(CommandHelper.Commands, c => c.cmd == (PdfMDI.Cmd.CMD)cmd).command);
	}
	internal static int QueryPdfCommand(int env, int cmd)
	{
		return ((PdfFormContainer)HandleTable.GetEnv(env)).OnUpdateCommand(Array.Find(CommandHelper.Commands, c => c.cmd == (PdfMDI.Cmd.CMD)cmd).command);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool IsPdfModified(int env)
	{
		return ((PdfFormContainer)HandleTable.GetEnv(env)).IsModified();
	}
	unsafe internal static void ShowRegEditor(sbyte* szTitle, sbyte* szBaseKey, [MarshalAs(UnmanagedType.I1)] bool bUserSpecific)
	{
		new velrolor.RegEditor.EFRegEdit(new string(szTitle), new string(szBaseKey), bUserSpecific).ShowDialog();
	}
	/// <summary>
	/// Reads the first 32 bits of the handle as the address to free; a zero value is skipped.
	/// </summary>
	unsafe internal static void FreeNativeHandle(std.NativeHandle* e)
	{
		uint num = *(uint*)e;
		if (num != 0u)
		{
			Module1.FreeBridgeMemory((void*)num);
		}
	}
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool IsValidSepaText(sbyte* sText)
	{
		return velrolor.SepaMandat.SepaMandat.IsValidChars(new string(sText));
	}
	unsafe internal static void GetAppSetting(sbyte* szKey, NativeText* pdsValue)
	{
		Module1.MarshalString(ConfigurationManager.AppSettings.Get(new string(szKey)), pdsValue);
	}
	/// <summary>
	/// Zeroes the 11 pointer-sized fields so that FreeAddressRecord can pass every one to FreeBridgeMemory. The
	/// count must stay equal in both methods.
	/// </summary>
	unsafe internal static OCR.COCRAdress* InitAddressRecord(OCR.COCRAdress* address)
	{
		void** fields = (void**)address;
		for (int i = 0; i < 11; i++)
		{
			fields[i] = null;
		}
		return address;
	}
	/// <summary>
	/// Frees each of the 11 fields that InitAddressRecord set to null. A field not filled since
	/// then is passed to FreeBridgeMemory as null.
	/// </summary>
	unsafe internal static void FreeAddressRecord(OCR.COCRAdress* address)
	{
		void** fields = (void**)address;
		for (int i = 0; i < 11; i++)
		{
			Module1.FreeBridgeMemory(fields[i]);
		}
	}
	/// <summary>
	/// Frees the first four pointer-sized fields of the bank record.
	/// </summary>
	unsafe internal static void FreeBankRecord(OCR.COCRBank* bank)
	{
		void** fields = (void**)bank;
		for (int i = 0; i < 4; i++)
		{
			Module1.FreeBridgeMemory(fields[i]);
		}
	}
	/// <summary>
	/// The list keeps an int at offset 0 and the head pointer at offset 4. Each node's first
	/// pointer-sized field links to the next node. After freeing all nodes both fields are zeroed,
	/// so the list reads as empty and can be reused.
	/// </summary>
	unsafe internal static void FreeStringList(OCR.StringList* list)
	{
		sbyte** head = (sbyte**)((byte*)list + 4);
		Module1.FreeStringListItems(list, head);
		*(int*)list = 0;
		*(int*)head = 0;
	}
	/// <summary>
	/// Recurses to the end of the chain before freeing, so each node's link is read while the node
	/// is still allocated. For head -&gt; A -&gt; B the frees run B, then A; the innermost call
	/// passes the terminating null to GlobalFree.
	/// </summary>
	unsafe internal static void FreeStringListItems(OCR.StringList* list, sbyte** item)
	{
		sbyte* next = *item;
		if (next != null)
		{
			Module1.FreeStringListItems(list, (sbyte**)next);
		}
		Module1.GlobalFree(*item);
	}
	/// <summary>
	/// Walks the links from the head until one is null and appends there, so the cost grows with
	/// the list length.
	/// </summary>
	unsafe internal static void AppendStringListItem(OCR.StringList* list, sbyte* text)
	{
		sbyte** last = (sbyte**)((byte*)list + 4);
		while (*last != null)
		{
			last = (sbyte**)*last;
		}
		AppendStringListItemAt(list, last, text);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool HasBelegkontierungHandle()
	{
		return ghBelKtoBelege != null;
	}
	/// <summary>
	/// Returns null while no OCR main form exists; otherwise returns the form's booking-dialog
	/// window handle.
	/// </summary>
	unsafe internal static HWND__* GetBucDialogHandle()
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm == null)
		{
			return null;
		}
		return (HWND__*)pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.BuchungsDialog.ToPointer();
	}
	internal static void CloseOcrIfActive()
	{
		iskaocr.CloseIfActive();
	}
	/// <summary>
	/// Order matters: Init runs first, the assignment storage must be set before LoadSakoZuordnung
	/// reads it, and the field words load last. All three XML files are expected in the program
	/// folder passed in.
	/// </summary>
	internal unsafe static void InitializeOcr(sbyte* szProgPfad)
	{
		string progpfad = new string(szProgPfad);
		string sakoLZMAPath = System.IO.Path.Combine(progpfad, "ocrska.xml");
		string userLZMAPath = System.IO.Path.Combine(progpfad, "ocruser.xml");
		string sakoZuordPath = System.IO.Path.Combine(progpfad, "sakozuord.xml");
		iskaocr.Init(new string(szProgPfad));
        iskaocr.SakozuordStorage = new SakozuordStorage(sakoZuordPath);
        iskaocr.LoadSakoZuordnung();
		iskaocr.LoadBezeichner(sakoLZMAPath, userLZMAPath);
	}
	internal static void ExitOcr()
	{
		iskaocr.Exit();
	}
	/// <summary>
	/// Clears the handle whether or not closing succeeded, so HasBelegkontierungHandle reports
	/// false afterwards.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool CloseOcrMainfrm()
	{
		bool result = iskaocr.CloseMainfrm();
		ghBelKtoBelege = null;
		return result;
	}
	internal static void MarkBelegKontiert()
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm != null)
		{
			pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.SetBelegKontiert();
		}
	}
	internal static void ResetMainfrmLocation()
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm != null)
		{
			pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.ResetLocationAndSize();
		}
	}
	unsafe internal static void SetStempelDataValues(sbyte* szSoll, sbyte* szHaben, sbyte* szBelnr, sbyte* szBeldat)
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm != null)
		{
			pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.SetStempelData(new string(szSoll), new string(szHaben), new string(szBelnr), new string(szBeldat));
		}
	}
	/// <summary>
	/// Returns false without stamping while no main form exists.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool StempelMarkers(sbyte* szPath, [MarshalAs(UnmanagedType.I1)] bool bIsSplit)
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm == null)
		{
			return false;
		}
		return pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.StempelMarkersAndMessages(new string(szPath), bIsSplit);
	}
	/// <summary>
	/// Parses and formats with the current culture. On success the short date string is copied into
	/// the caller's buffer; on failure the buffer is left untouched and false is returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool ParseDateToShortDate(sbyte* szOutTTMMYYYY, int buffersize, sbyte* szDate)
	{
		DateTime dateTime = default(DateTime);
		if (DateTime.TryParse(new string(szDate), out dateTime))
		{
			Module1.netstrcpy_s(szOutTTMMYYYY, (uint)buffersize, dateTime.ToShortDateString());
			return true;
		}
		return false;
	}
	unsafe internal static void SetFocusedControlValue(int lControlID, sbyte* szValue)
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm != null)
		{
			pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.SetFocusedControlValueSpliterfassung(lControlID, new string(szValue));
		}
	}
	/// <summary>
	/// If the form has an OCR interface that is not ready to split the current receipt type, the
	/// dialog is not shown. If the form has no interface, the dialog is still shown and gets a null
	/// interface.
	/// </summary>
	internal static void ShowSplitDialog([MarshalAs(UnmanagedType.I1)] bool bShow)
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm != null)
		{
			IOCRInterface ocrInterface = pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.GetOCRInterface();
			if (ocrInterface != null)
			{
				bool bER = pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.BelegType == BelegType.Eingangsrechnung;
                if (!ocrInterface.IsReadyForSplit(bER))
                {
                    return;
                }
            }
			pelsaria.Belege.skaocr.Split.SplitDlg.ShowSplitDlg(pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm, bShow, ocrInterface);
		}
	}
	/// <summary>
	/// Returns true while no main form exists, so callers treat that case as an incoming invoice.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool IsErBeleg()
	{
		return pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm == null || pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.BelegType == BelegType.Eingangsrechnung;
	}
	unsafe internal static void ShowSachkontoZuordnung(sbyte* szText, sbyte* szGegenkonto)
	{
		if (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm != null)
		{
			SachkontozuordnungForm.ShowSachkontozuordnung(new string(szText), new string(szGegenkonto), pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.GetOCRInterface());
		}
	}
	/// <summary>
	/// Copies the account found for the two booking texts into szKonto, limited to konto_size. When
	/// no account is found, it returns false and leaves the buffer untouched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool FindZuordnungskontoValue(sbyte* szKonto, uint konto_size, sbyte* szButxt1, sbyte* szButxt2)
	{
		// The assignments and field words are loaded by OCR_Initialize, so the lookup also works
		// while no receipt dialog is open.
		ITextReplace textreplace = (pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm != null) ? pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.TextReplace : iskaocr.Bezeichner;
		string text = pelsaria.Belege.skaocr.XML.Sakozuord.sakozuord.FindZuordnungskonto(new string(szButxt1), new string(szButxt2), textreplace);
		if (null == text)
		{
			return false;
		}
		Module1.netstrcpy_s(szKonto, konto_size, text);
		return true;
	}
	/// <summary>
	/// Tidies the target and then moves the source into it. The self-assignment guard stops the
	/// tidy from running on the very buffer that would be moved.
	/// </summary>
	unsafe internal static std.NativeBuffer* AssignNativeBuffer(std.NativeBuffer* target, std.NativeBuffer* source)
	{
		if (target != source)
		{
			TidyString(target, true, 0u);
			Module1.MoveString((NativeBuffer*)target, (NativeBuffer*)source);
		}
		return target;
	}
	/// <summary>
	/// Frees the pointer stored in the holder's first field.
	/// </summary>
	unsafe internal static void FreeHandleHolder(msclr.interop.details.HandleHolder* holder)
	{
		Module1.FreeBridgeMemory(*(void**)holder);
	}
    /// <summary>
    /// The OCR_ methods from here on forward one-to-one to the helpers above and add no logic.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    internal static bool OCR_IsBelegkontierungAktiv()
    {
        return Module1.HasBelegkontierungHandle();
    }
    internal unsafe static HWND__* OCR_GetBucDlg()
	{
		return Module1.GetBucDialogHandle();
	}
	internal static void OCR_CloseIfActive()
	{
		Module1.CloseOcrIfActive();
	}
	internal unsafe static void OCR_Initialize(sbyte* szProgPfad)
	{
		Module1.InitializeOcr(szProgPfad);
	}
	internal static void OCR_Exit()
	{
		Module1.ExitOcr();
	}
	internal unsafe static void OCR_CreateDialog(OCR.OCRParams* ocrParams, sbyte* email_regkey, long defaultSteuersatz)
	{
        ShowOcrDialog(ocrParams, email_regkey, defaultSteuersatz);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool OCR_CloseDialog()
	{
		return Module1.CloseOcrMainfrm();
	}
	internal static void OCR_SetBelegKontiert()
	{
		Module1.MarkBelegKontiert();
	}
	internal static void OCR_ResetWindowPositions()
	{
		Module1.ResetMainfrmLocation();
	}
	unsafe internal static void OCR_SetStempelData(sbyte* szSoll, sbyte* szHaben, sbyte* szBelnr, sbyte* szBeldat)
	{
		Module1.SetStempelDataValues(szSoll, szHaben, szBelnr, szBeldat);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool OCR_Stempeln(sbyte* szPath, [MarshalAs(UnmanagedType.I1)] bool bIsSplit)
	{
		return Module1.StempelMarkers(szPath, bIsSplit);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool OCR_DateTime_Parse(sbyte* szOutTTMMYYYY, int buffersize, sbyte* szDate)
	{
		return Module1.ParseDateToShortDate(szOutTTMMYYYY, buffersize, szDate);
	}
	internal static void OCR_ShowSplitDlg([MarshalAs(UnmanagedType.I1)] bool bShow)
	{
		Module1.ShowSplitDialog(bShow);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	internal static bool OCR_IsER()
	{
		return Module1.IsErBeleg();
	}
	unsafe internal static void OCR_ShowSakoZuord(sbyte* szText, sbyte* szGegenkonto)
	{
		Module1.ShowSachkontoZuordnung(szText, szGegenkonto);
	}
	[return: MarshalAs(UnmanagedType.I1)]
	unsafe internal static bool OCR_FindZuordnungskonto(sbyte* szKonto, uint konto_size, sbyte* szButxt1, sbyte* szButxt2)
	{
		return Module1.FindZuordnungskontoValue(szKonto, konto_size, szButxt1, szButxt2);
	}
	unsafe internal static void OCR_SetFocusedControlValueSpliterfassung(int lControlID, sbyte* szValue)
	{
		Module1.SetFocusedControlValue(lControlID, szValue);
	}

	/// <summary>
	/// Copies the path of the created info into szPath, so the caller's buffer must hold at least
	/// 260 bytes.
	/// </summary>
	unsafe internal static void CreateAnwenderInfos(sbyte* szPath, sbyte* szName, sbyte* szSerial, sbyte* szDb, sbyte* szVersion)
	{
		string supportInfos = velrolor.Supportanfrage.Anwenderinfos.CreateAnwenderInfos(new string(szName), new string(szSerial), new string(szDb), new string(szVersion));
		Module1.netstrcpy_s(szPath, 260u, supportInfos);
	}
	unsafe internal static void DeleteAnwenderInfos(sbyte* szPath)
	{
		velrolor.Supportanfrage.Anwenderinfos.DeleteAnwenderInfos(new string(szPath));
	}
	internal static void ClearTmpData()
	{
		velrolor.Temp.Temp.ClearTmpData();
	}
	unsafe internal static void SetTempDir(sbyte* szTempDir)
	{
		velrolor.Temp.Temp.SetTempDir(new string(szTempDir));
	}
	/// <summary>
	/// The caller's buffer must hold at least 260 bytes; a longer path is handled by netstrcpy_s.
	/// </summary>
	unsafe internal static void CreateTmpFile(sbyte* szFile)
	{
		string tmpFile = velrolor.Temp.Temp.GetTmpFile();
		Module1.netstrcpy_s(szFile, 260u, tmpFile);
	}
	/// <summary>
	/// Like CreateTmpFile, but the temp file is created from the given file name, and the same
	/// 260-byte buffer limit applies.
	/// </summary>
	unsafe internal static void CreateNamedTmpFile(sbyte* szFile, sbyte* szFilename)
	{
		string tmpFile = velrolor.Temp.Temp.GetTmpFile(new string(szFilename));
		Module1.netstrcpy_s(szFile, 260u, tmpFile);
	}
}

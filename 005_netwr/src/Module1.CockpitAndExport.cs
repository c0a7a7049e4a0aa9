/*
 * Exposes managed UI and accounting-export objects to a native caller through flat functions that
 * pass integer handles and raw byte-string pointers. Each created object is stored with
 * velrolor.HandleTable.AddEnv, later calls fetch it with GetEnv and cast it to the expected type,
 * and the Release functions drop it with DelEnv. Incoming zero-terminated strings become managed
 * strings through new string(sbyte*). An export is built in order: create it, set its path, begin
 * a posting record, fill its header and lines, then post it. With TraceBmd at Info or higher, each
 * export call also writes a C#-style statement mirroring itself.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

static partial class Module1
{
  #region heap
  internal unsafe static void delete(void* A_0, void* A_1) { }
  #endregion

  internal static void WaitForAutoUpdate()
  {
  }

  /// <summary>
  /// Shows the managed online-info dialog on behalf of a native main window, using that window's
  /// handle as the owner.
  /// </summary>
  internal static unsafe void OnlineInfo(HWND__* hMainWindow, int version, sbyte* szOnlineInfoPath, int iSerial, [MarshalAs(UnmanagedType.U1)] bool bShowAlways)
  {
    NativeWindow o = new NativeWindow();
    // AssignHandle attaches the NativeWindow to the existing native window, so the dialog gets a
    // managed owner without creating a new window.
    o.AssignHandle((IntPtr)hMainWindow);
    velrolor.AutoUpdate.OnlineInfo.Show(o, new string(szOnlineInfoPath), version, iSerial, bShowAlways);
    // Detaching once Show returns leaves the native window to its host; without it, the
    // NativeWindow object would stay attached to a window it does not own.
    o.ReleaseHandle();
  }
  /// <summary>
  /// The one-byte marshalling keeps the result matching a native one-byte boolean on the caller's
  /// side.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsJahresVersionVerfuegbar() { return velrolor.AutoUpdate.AutoUpdate.IsJahresVersionVerfuegbar; }

  #region native string
  /// <summary>
  /// Size and capacity are zeroed before TidyString, so it starts from an empty buffer state
  /// instead of whatever bytes the memory at e held. AssignString then gets offset 0 and the full
  /// unsigned range as the count.
  /// </summary>
  internal unsafe static std.NativeBuffer* InitStringFrom(std.NativeBuffer* e, std.NativeBuffer* _Right) { e->size = 0; e->cap = 0; TidyString(e, false, 0); AssignString(e, _Right, 0, 0xffffffff); return e; }
  /// <summary>
  /// Passing true to TidyString here, and false during initialisation, is what separates teardown
  /// from setting up an empty buffer.
  /// </summary>
  internal unsafe static void DestroyString(std.NativeBuffer* e) { TidyString(e, true, 0); }
  /// <summary>
  /// The block is two 32-bit slots: the first holds a heap handle and the second a block allocated
  /// from it, as ReleaseHeap reads them. Zeroing both marks "no heap", which ReleaseHeap checks
  /// before freeing anything.
  /// </summary>
  internal unsafe static NativeText* InitPrivateHeap(NativeText* e) { *(int*)e = 0; *((int*)e + 1) = 0; return e; }
  internal unsafe static void DisposePrivateHeap(NativeText* e) { ReleaseHeap(e); }
  /// <summary>
  /// Counts bytes up to the terminating zero and forwards that length. For "abc" the scan stops at
  /// offset 3, so l is 3. The empty string needs its own branch because the do-while steps past the
  /// first byte before testing it, which would read beyond the terminator.
  /// </summary>
  internal static unsafe std.NativeBuffer* AssignCString(std.NativeBuffer* e, sbyte* _Ptr) { uint l; if (*_Ptr == 0) { l = 0; } else { sbyte* _Scan = _Ptr; do { _Scan++; } while (*_Scan != 0); l = (uint)(_Scan - _Ptr); } return AssignCString(e, _Ptr, l); }
  internal static unsafe void ReleaseHeap(NativeText* e)
  {
    // A zero heap handle in the first slot means nothing was allocated, so a block that was only
    // initialised, or was already released, is left alone.
    uint hh = *(uint*)e;
    if (hh != 0)
    {
      // The block in the second slot is freed before its heap is destroyed, because HeapDestroy
      // invalidates every block in that heap.
      HeapFree((void*)hh, 0, (void*)*((int*)e + 1));
      HeapDestroy((void*)*(int*)e);
      *((int*)e + 1) = 0;
      *(int*)e = 0;
    }
  }
  /// <summary>
  /// Tells whether _Ptr points at a character already held in the buffer. With a capacity of 16 or
  /// more the characters live at e-&gt;ptr; below that they are stored inline starting at e itself.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool PointsIntoString(std.NativeBuffer* e, sbyte* _Ptr)
  {
    if (_Ptr != null)
    {
      // The lower bound is the start of the live characters, chosen by the same capacity test as
      // the upper bound.
      if ((nuint)_Ptr >= (nuint)(e->cap >= 16 ? e->ptr : (sbyte*)e))
      {
        // The range is half-open. With ptr 0x1000, capacity 31 and size 5, addresses 0x1000
        // through 0x1004 give true and 0x1005 gives false.
        if ((nuint)_Ptr < (nuint)(e->size + (e->cap >= 16 ? e->ptr : (sbyte*)e))) { return true; }
      }
    }
    // A null pointer and any address outside the characters both end here.
    return false;
  }
  #endregion

  #region ZENDADOR
  /// <summary>
  /// Creates the cockpit and applies the host's focus colour and icon colour before registering it,
  /// so the settings are in place before any later call reaches it through the returned handle.
  /// </summary>
  internal static int ZENDADORInitialize()
  {
    var c = new zendador.bcockpit();
    int c2 = GetFokusfeldFarbe();
    // The colour arrives packed with red in the low byte, then green, then blue; for example, low
    // three bytes 40 80 FF (hex) give red 0x40, green 0x80, blue 0xFF. It is applied only when the
    // host has set one (a value above zero); otherwise the existing focus colour is kept.
    if (c2 > 0) { zendador.Controls.Global.Fokusfeldfarbe = Color.FromArgb(c2 & 0xFF, (c2 >> 8) & 0xFF, (c2 >> 16) & 0xFF); }
    // The cast moves the numeric value of velrolor's icon colour into zendador's enum, so the two
    // enums must number their colours alike.
    zendador.IconSet.SetIconColor((zendador.IconColor)velrolor.IconSet.IconColor);
    // The cockpit object is handed back as an integer handle. Every ZENDADOR call below looks it up
    // with GetEnv, and it stays registered until ZENDADORRelease removes it.
    return velrolor.HandleTable.AddEnv(c);
  }
  /// <summary>
  /// Each one-line wrapper below fetches the handle and casts it to bcockpit. A handle that belongs
  /// to another object type, such as a TableInfo, throws InvalidCastException instead of reaching
  /// the cockpit.
  /// </summary>
  internal static int ZENDADORRefreshMandData(int env, int mandant) { return ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).RefreshMandData(mandant); }
  /// <summary>
  /// Both paths are converted from native strings and passed to LoadXml in the order definitions,
  /// then the cockpit's own data.
  /// </summary>
  internal unsafe static void ZENDADORLoadXml(int env, sbyte* szDefs, sbyte* szZendaDor) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).LoadXml(new string(szDefs), new string(szZendaDor)); }
  internal unsafe static void ZENDADORSaveXml(int env, sbyte* szZendaDor) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).SaveXml(new string(szZendaDor)); }
  internal static void ZENDADORShow(int env) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).Show(); }
  internal static void ZENDADORRefresh(int env) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).Refresh(); }
  internal static void ZENDADOROnSize(int env, int cx, int cy) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).OnSize(cx, cy); }
  internal static void ZENDADORLockClearTableCtrl(int env, int wnd_id) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).LockClearTableCtrl(wnd_id); }
  internal static void ZENDADORUnlockTableCtrl(int env) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).UnlockTableCtrl(); }
  internal unsafe static void ZENDADORAddWindowTitle(int env, int wnd_id, sbyte* szAddTitle) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).AddWindowTitle(wnd_id, new string(szAddTitle)); }
  internal unsafe static void ZENDADORSetWndPath(int env, int wnd_id, sbyte* path) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).SetWndPath(wnd_id, new string(path)); }
  /// <summary>
  /// The IntPtr from CreateItemsDialog is turned into an HWND__ pointer so the native caller
  /// receives a plain window handle.
  /// </summary>
  internal unsafe static HWND__* ZENDADORCreateItemsDialog(int env) { return (HWND__*)((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).CreateItemsDialog().ToPointer(); }
  internal static void ZENDADORShowItemsDialog(int env) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).ShowItemsDialog(); }
  internal static void ZENDADOROnDestroy(int env) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).OnDestroy(); }
  /// <summary>
  /// After DelEnv the handle must not reach any other ZENDADOR function. The cockpit's OnDestroy is
  /// a separate call and is not made here.
  /// </summary>
  internal static void ZENDADORRelease(int env) { velrolor.HandleTable.DelEnv(env); }
  /// <summary>
  /// TableInfo objects go into the same handle table as cockpits, so table handles and cockpit
  /// handles come from one number space.
  /// </summary>
  internal static int ZENDADORCreateTableInfo() { return velrolor.HandleTable.AddEnv(new zendador.TableInfo()); }
  internal unsafe static void ZENDADORTableSetColumnText(int env, sbyte* header, sbyte* val1, sbyte* val2)
  {
    // The env here must be a handle from ZENDADORCreateTableInfo, not a cockpit handle.
    var o = (zendador.TableInfo)velrolor.HandleTable.GetEnv(env);
    // Setting the column texts replaces the header fields in place; rows are appended separately
    // through ZENDADORTableAddRowData.
    o.header.header = new string(header);
    o.header.val1 = new string(val1);
    o.header.val2 = new string(val2);
  }

  /// <summary>
  /// Each call appends one row of three texts to the TableInfo. The rows and header set here take
  /// effect on the cockpit only through ZENDADORSetTableData.
  /// </summary>
  internal unsafe static void ZENDADORTableAddRowData(int env, sbyte* header, sbyte* val1, sbyte* val2) { ((zendador.TableInfo)velrolor.HandleTable.GetEnv(env)).AddRow(new string(header), new string(val1), new string(val2)); }
  /// <summary>
  /// Two handles are resolved: env must be a cockpit and tableinfo a TableInfo. The TableInfo
  /// handle stays registered after this call.
  /// </summary>
  internal static void ZENDADORSetTableData(int env, int tableinfo, int wnd_id) { ((zendador.bcockpit)velrolor.HandleTable.GetEnv(env)).SetTableData((zendador.TableInfo)velrolor.HandleTable.GetEnv(tableinfo), wnd_id); }
  #endregion

  /// <summary>
  /// Converts a managed string to ANSI bytes in temporary unmanaged memory, copies them into the
  /// caller's buffer of size bytes with strcpy_s, then frees the temporary copy.
  /// </summary>
  internal unsafe static sbyte* netstrcpy_s(sbyte* szOut, uint size, string in_)
  {
    if (in_ == null) { return null; } //Fehler
    IntPtr p = Marshal.StringToHGlobalAnsi(in_);
    sbyte* in__ = (sbyte*)p.ToPointer();
    // The copy is skipped if the conversion yields no pointer. FreeHGlobal below still runs in
    // either case, so the temporary memory never stays allocated.
    if (in__ != null) { strcpy_s(szOut, size, in__); }
    Marshal.FreeHGlobal(p);
    return szOut; //0=Fehler sonst String
  }

  #region RALBETO
  /// <summary>
  /// Initialize is called with the type string before the export is registered, so any handle the
  /// caller receives refers to an initialised export.
  /// </summary>
  internal unsafe static int CreateAccountingExport(sbyte* szType)
  {
    string _1 = new string(szType);
    var AccountingExport = new SolleMex.AccountingExport();
    AccountingExport.Initialize(_1);
    int e2 = velrolor.HandleTable.AddEnv(AccountingExport);
    // The trace starts with a comment line stamped with the current time and then writes the
    // statements that rebuild this export, so the trace reads like a C# script of the session.
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
    {
      DateTime m = DateTime.Now;
      Trace.WriteLine($"// SolleMex: {m}");
      Trace.WriteLine("AccountingExport accountingExport = new AccountingExport();");
      Trace.WriteLine($"accountingExport.Initialize(\"{_1}\");");
    }
    return e2;
  }
  internal static void ReleaseAccountingExport(int env) { velrolor.HandleTable.DelEnv(env); }
  /// <summary>
  /// The path is stored on the export as given; the trace line shows it as a verbatim string in a
  /// trailing comment.
  /// </summary>
  internal unsafe static void SetExportPath(int envAE, sbyte* szPath)
  {
    var accountingExport = (SolleMex.AccountingExport)velrolor.HandleTable.GetEnv(envAE);
    string _1 = new string(szPath);
    accountingExport.ExportPath = _1;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"accountingExport.ExportPath=exportPath; // @\"{_1}\""); }
  }
  /// <summary>
  /// Starts a posting record on the export and returns a new handle for it; this handle feeds
  /// GetPostingHeader, AddPostingLine2 and PostRecord.
  /// </summary>
  internal static int BeginPostingRecord2(int envAE)
  {
    var postingRecord = ((SolleMex.AccountingExport)velrolor.HandleTable.GetEnv(envAE)).BeginPostingRecord();
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
    {
      // A blank line and an opening brace begin a block in the trace. PostRecord writes the
      // closing brace, so each traced record is one block when every begun record is posted.
      Trace.WriteLine(string.Empty);
      Trace.WriteLine("{");
      Trace.WriteLine("cPostingRecord postingRecord = accountingExport.BeginPostingRecord();");
    }
    return velrolor.HandleTable.AddEnv(postingRecord);
  }
  /// <summary>
  /// Submits a filled record to its export and returns Post's result as a one-byte boolean.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool PostRecord(int envAE, int envPR)
  {
    var accountingExport = (SolleMex.AccountingExport)velrolor.HandleTable.GetEnv(envAE);
    var postingRecord = (SolleMex.Schema.cPostingRecord)velrolor.HandleTable.GetEnv(envPR);
    // The trace lines are written before Post runs, so they appear even when Post returns false or
    // throws.
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info)
    {
      Trace.WriteLine("accountingExport.Post(postingRecord);");
      Trace.WriteLine("}");
    }
    return accountingExport.Post(postingRecord);
  }
  /// <summary>
  /// Each call adds another line to the record and registers it under a new handle, so a record
  /// with three lines costs three handles.
  /// </summary>
  internal static int AddPostingLine2(int envPR)
  {
    var postingLine = ((SolleMex.Schema.cPostingRecord)velrolor.HandleTable.GetEnv(envPR)).AddPostingLine();
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine("cPostingLine postingLine = postingRecord.AddPostingLine();"); }
    return velrolor.HandleTable.AddEnv(postingLine);
  }
  /// <summary>
  /// Registers the record's header under a new handle; each call adds another entry to the handle
  /// table.
  /// </summary>
  internal static int GetPostingHeader(int envPR)
  {
    var postingHeader = ((SolleMex.Schema.cPostingRecord)velrolor.HandleTable.GetEnv(envPR)).PostingHeader;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine("cPostingHeader postingHeader = postingRecord.PostingHeader;"); }
    return velrolor.HandleTable.AddEnv(postingHeader);
  }
  /// <summary>
  /// The native date is an OLE Automation date: whole days count from the OLE epoch and the
  /// fraction is the time of day, so a value ending in .5 carries midday.
  /// </summary>
  internal static void SetDocumentDate(int envPH, double belegdatum)
  {
    var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
    // FromOADate throws ArgumentException for values outside the range it accepts, and the header
    // is then left unchanged.
    var oADate = DateTime.FromOADate(belegdatum);
    DateTime oADate2 = oADate;
    postingHeader.DocumentDate = oADate;
    // Only year, month and day go into the trace, so any time of day stored in DocumentDate does
    // not show there.
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.DocumentDate = new DateTime({oADate2.Year},{oADate2.Month},{oADate2.Day});"); }
  }
  internal unsafe static void SetDocumentNumber(int envPH, sbyte* szBelegnr)
  {
    var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
    string _ = new string(szBelegnr);
    postingHeader.DocumentNumber = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.DocumentNumber =\"{_}\";"); }
  }
  /// <summary>
  /// Like the other header setters, the handle must come from GetPostingHeader; a posting-line
  /// handle fails the cast.
  /// </summary>
  internal unsafe static void SetDocumentNumberRange(int envPH, sbyte* szBelegkreis)
  {
    var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
    string _ = new string(szBelegkreis);
    postingHeader.DocumentNumberRange = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.DocumentNumberRange = \"{_}\";"); }
  }
  internal unsafe static void SetForeignDocumentNumber(int envPH, sbyte* szOpbelegnr)
  {
    var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
    string _ = new string(szOpbelegnr);
    postingHeader.ForeignDocumentNumber = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.ForeignDocumentNumber=\"{_}\";"); }
  }
  /// <summary>
  /// The day count is stored as given, including zero or negative values.
  /// </summary>
  internal static void SetNetPaymentPeriod(int envPH, int zahltage)
  {
    ((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).NetPaymentPeriod = zahltage;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.NetPaymentPerions={zahltage};"); }
  }
  /// <summary>
  /// Sets the header's first discount percentage from a native double.
  /// </summary>
  internal static void SetDiscountInPercent1(int envPH, double dSkonto)
  {
    var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
    // The explicit double-to-decimal conversion throws OverflowException for NaN, infinity or
    // values beyond decimal's range, so the header is only changed for finite values.
    decimal discountInPercent = (decimal)dSkonto;
    postingHeader.DiscountInPercent1 = discountInPercent;
    // The number is formatted with the NumberFormat of EnvSettings.CI, so the decimal separator in
    // the trace follows that culture, not the thread's.
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingHeader.DiscountInPercent1=(Decimal){0};", new object[] { dSkonto })); }
  }
  /// <summary>
  /// Same conversion and trace formatting as SetDiscountInPercent1, applied to the second discount
  /// percentage.
  /// </summary>
  internal static void SetDiscountInPercent2(int envPH, double dSkonto)
  {
    var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
    decimal discountInPercent = (decimal)dSkonto;
    postingHeader.DiscountInPercent2 = discountInPercent;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingHeader.DiscountInPercent2=(Decimal){0};", new object[] { dSkonto })); }
  }
  /// <summary>
  /// The first discount's day count; SetDiscountPaymentPeriod2 below holds the second.
  /// </summary>
  internal static void SetDiscountPaymentPeriod1(int envPH, int skontotage)
  {
    ((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).DiscountPaymentPeriod1 = skontotage;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.DiscountPaymentPeriod1={skontotage};"); }
  }
  internal static void SetDiscountPaymentPeriod2(int envPH, int skontotage)
  {
    ((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).DiscountPaymentPeriod2 = skontotage;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.DiscountPaymentPeriod2={skontotage};"); }
  }
  internal static void SetReverseCharge(int envPH, [MarshalAs(UnmanagedType.U1)] bool bReverseCharge)
  {
    ((SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH)).ReverseCharge = bReverseCharge;
    // bool.ToString gives "True" or "False"; lowering it makes the trace show C# literals true or
    // false.
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.ReverseCharge={bReverseCharge.ToString().ToLowerInvariant()};"); }
  }
  internal unsafe static void SetUnpaidItemNumber(int envPH, sbyte* szOpbelegnr)
  {
    var postingHeader = (SolleMex.Schema.cPostingHeader)velrolor.HandleTable.GetEnv(envPH);
    string _ = new string(szOpbelegnr);
    postingHeader.UnpaidItemNumber = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingHeader.UnpaidItemNumber={_};"); }
  }
  /// <summary>
  /// The posting-line setters from here on need a handle from AddPostingLine2; a header or record
  /// handle fails the cast.
  /// </summary>
  internal unsafe static void SetTaxCountry(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.TaxCountry = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.TaxCountry=\"{_}\";"); }
  }
  internal unsafe static void SetDebitAccount(int envPL, sbyte* szSoll)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szSoll);
    postingLine.DebitAccount = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.DebitAccount=\"{_}\";"); }
  }
  internal unsafe static void SetCreditAccount(int envPL, sbyte* szHaben)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szHaben);
    postingLine.CreditAccount = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.CreditAccount=\"{_}\";"); }
  }
  /// <summary>
  /// Chooses the debit account type from two flags with bDebi taking precedence. For example,
  /// (true, true) gives DebtorAccount, (false, true) gives CreditorAccount and (false, false) gives
  /// ImpersonalAccount.
  /// </summary>
  internal static void SetDebitAccountType(int envPL, [MarshalAs(UnmanagedType.U1)] bool bDebi, [MarshalAs(UnmanagedType.U1)] bool bKred)
  {
    var p = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    if (bDebi)
    {
      p.DebitAccountType = SolleMex.Schema.AccountType.DebtorAccount;
      if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.DebitAccountType=AccountType.DebtorAccount;"); }
    }
    else
    {
      if (bKred)
      {
        p.DebitAccountType = SolleMex.Schema.AccountType.CreditorAccount;
        if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.DebitAccountType=AccountType.CreditorAccount;"); }
      }
      else
      {
        p.DebitAccountType = SolleMex.Schema.AccountType.ImpersonalAccount;
        if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.DebitAccountType=AccountType.ImpersonalAccount;"); }
      }
    }
  }
  /// <summary>
  /// Same precedence as SetDebitAccountType, applied to the credit side: bDebi wins, then bKred,
  /// and neither gives ImpersonalAccount.
  /// </summary>
  internal static void SetCreditAccountType(int envPL, [MarshalAs(UnmanagedType.U1)] bool bDebi, [MarshalAs(UnmanagedType.U1)] bool bKred)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    if (bDebi)
    {
      postingLine.CreditAccountType = SolleMex.Schema.AccountType.DebtorAccount;
      if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.CreditAccountType=AccountType.DebtorAccount;"); }
    }
    else
    {
      if (bKred)
      {
        postingLine.CreditAccountType = SolleMex.Schema.AccountType.CreditorAccount;
        if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.CreditAccountType=AccountType.CreditorAccount;"); }
      }
      else
      {
        postingLine.CreditAccountType = SolleMex.Schema.AccountType.ImpersonalAccount;
        if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.CreditAccountType=AccountType.ImpersonalAccount;"); }
      }
    }
  }
  /// <summary>
  /// The flag is stored on the line as given and traced as a lowercase C# literal, like
  /// ReverseCharge.
  /// </summary>
  internal static void SetWritePekoFile(int envPL, [MarshalAs(UnmanagedType.U1)] bool bWritePekoFile)
  {
    ((SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL)).WritePekoFile = bWritePekoFile;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.WritePekoFile={bWritePekoFile.ToString().ToLowerInvariant()};"); }
  }
  internal unsafe static void SetAccountNumber(int envPL, sbyte* szKnr)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szKnr);
    postingLine.AccountNumber = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.AccountNumber=\"{_}\";"); }
  }
  /// <summary>
  /// The street text is stored in the line's Adress property as the value arrives.
  /// </summary>
  internal unsafe static void SetAddress(int envPL, sbyte* szStrasse)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szStrasse);
    postingLine.Adress = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.Adress=\"{_}\";"); }
  }
  internal unsafe static void SetCity(int envPL, sbyte* szOrt)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szOrt);
    postingLine.City = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.City=\"{_}\";"); }
  }
  internal unsafe static void SetPostalCode(int envPL, sbyte* szPLZ)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szPLZ);
    postingLine.PostalCode = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.PostalCode=\"{_}\";"); }
  }
  internal unsafe static void SetCountry(int envPL, sbyte* szLand)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szLand);
    postingLine.Country = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.Country=\"{_}\";"); }
  }
  internal unsafe static void SetCompanyName(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.CompanyName = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.CompanyName=\"{_}\";"); }
  }
  /// <summary>
  /// Each bank detail from here on is stored as the raw text received, without checking its format.
  /// </summary>
  internal unsafe static void SetBankAccountNumber(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.BankAccountNumber = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.BankAccountNumber=\"{_}\";"); }
  }
  internal unsafe static void SetNationalBic(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.NationalBIC = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.NationalBIC=\"{_}\";"); }
  }
  internal unsafe static void SetIban(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.IBAN = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.IBAN=\"{_}\";"); }
  }
  internal unsafe static void SetInternationalBic(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.InternationalBIC = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.InternationalBIC=\"{_}\";"); }
  }
  internal unsafe static void SetTitle2(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.Title = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.Title=\"{_}\";"); }
  }
  internal unsafe static void SetContactPerson(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.ContactPerson = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.ContactPerson=\"{_}\";"); }
  }
  internal unsafe static void SetEmail(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.EMail = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.EMail=\"{_}\";"); }
  }
  internal unsafe static void SetPhoneNumber(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.PhoneNumber = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.PhoneNumber=\"{_}\";"); }
  }
  /// <summary>
  /// The fax text is stored on the line as given; the trace statement follows the same pattern as
  /// the other string setters.
  /// </summary>
  internal unsafe static void SetFax(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.Fax = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.Fay=\"{_}\";"); }
  }
  /// <summary>
  /// The text is stored as given in PersonalAccount_VIT on the line.
  /// </summary>
  internal unsafe static void SetPersonalAccountVit(int envPL, sbyte* szVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    string _ = new string(szVal);
    postingLine.PersonalAccount_VIT = _;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.PersonalAccou8nt_VIT=\"{_}\";"); }
  }
  /// <summary>
  /// The line's own net payment period, kept separately from the header's value set by
  /// SetNetPaymentPeriod.
  /// </summary>
  internal static void SetLineNetPaymentPeriod(int envPL, int lVal)
  {
    ((SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL)).NetPaymentPeriod = lVal;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.NetPaymentPeriod={lVal};"); }
  }
  /// <summary>
  /// Uses the same double-to-decimal conversion as the header setters, so NaN, infinity or too
  /// large a value throws before the line is changed.
  /// </summary>
  internal static void SetLineDiscountInPercent1(int envPL, double dVal)
  {
    var postingLine = (SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL);
    decimal discountInPercent = (decimal)dVal;
    postingLine.DiscountInPercent1 = discountInPercent;
    // Formatted with EnvSettings.CI like the header variants; unlike them, the traced statement
    // has no (Decimal) cast.
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine(string.Format(netwr.Bmd.EnvSettings.CI.NumberFormat, "postingLine.DiscountInPercent1={0};", new object[] { dVal })); }
  }
  /// <summary>
  /// The line's first discount day count, separate from the header's DiscountPaymentPeriod1.
  /// </summary>
  internal static void SetLineDiscountPaymentPeriod1(int envPL, int lVal)
  {
    ((SolleMex.Schema.cPostingLine)velrolor.HandleTable.GetEnv(envPL)).DiscountPaymentPeriod1 = lVal;
    if (netwr.Bmd.EnvSettings.TraceBmd.Level >= TraceLevel.Info) { Trace.WriteLine($"postingLine.DiscountPaymentPeriod1={lVal};"); }
  }
  #endregion
}

/*
 * Drives the bridge functions of Module1 the way the native host does, and checks what the bridge
 * writes to export files, XML and host text blocks, and how it calls back into a native proxy
 * vtable, the receipt dialog and a host worker thread. Managed strings become native ANSI, UTF-16
 * and UTF-8 buffers, and text blocks are 8-byte host blocks. Every buffer made by A, W, Utf8 and
 * NewText is recorded in native and stays valid until Dispose frees it, so a test can read back
 * what the bridge wrote at any later step. The constructor switches the thread to de-AT, whose
 * decimal comma lets the asserts tell culture-formatted output from culture-invariant output.
 */
extern alias bridge;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using Xunit;
using Module1 = bridge::Module1;
using NativeText = bridge::NativeText;
using NativeBuffer = bridge::NativeBuffer;
using HWND__ = bridge::HWND__;
using INativeZendadorProxy = bridge::INativeZendadorProxy;
using CMD = bridge::PdfMDI.Cmd.CMD;
using OCRParams = bridge::OCR.OCRParams;
using ZendadorProxy = bridge::netwr.ZendadorProxy;

// 005_netwr: the bridge functions of Module1 called the way the native host calls them, with native
// strings made with Marshal and the host's dynamic string (NativeText) as an 8-byte block. netwr is
// referenced under the alias "bridge": its global types (Stream, Command, ...) would otherwise hide
// same-named types in the other test files.
[Collection("Velrolor")]
public unsafe class NetwrTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh temp folder, and
    /// Dispose deletes it with everything inside.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "netwr_" + Guid.NewGuid().ToString("N"));
    private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
    /// <summary>
    /// Owns every HGlobal block handed to the bridge. Freeing them only in Dispose keeps each
    /// pointer valid for the whole test, including text blocks that are read back after later
    /// calls.
    /// </summary>
    private readonly List<IntPtr> native = new List<IntPtr>();

    public NetwrTests()
    {
        Directory.CreateDirectory(dir);
        // de-AT writes 120 as "120,00". The CSV assert expects that comma, while other asserts
        // expect "-120.00" and "8.1", so those outputs must not follow the thread culture.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
    }

    public void Dispose()
    {
        Thread.CurrentThread.CurrentCulture = oldCulture;
        // This frees the strings and the 8-byte blocks themselves. The text held inside a block
        // belongs to the bridge, and the tests release it with ReleaseHeap.
        native.ForEach(Marshal.FreeHGlobal);
        Directory.Delete(dir, true);
    }

    private sbyte* A(string s)
    {
        IntPtr p = Marshal.StringToHGlobalAnsi(s);
        native.Add(p);
        return (sbyte*)p;
    }

    private char* W(string s)
    {
        IntPtr p = Marshal.StringToHGlobalUni(s);
        native.Add(p);
        return (char*)p;
    }

    private sbyte* Utf8(string s)
    {
        // The terminator is encoded along with the text, so bytes.Length covers it. For example,
        // "ü" becomes two bytes plus the zero, three in all.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s + "\0");
        IntPtr p = Marshal.AllocHGlobal(bytes.Length);
        native.Add(p);
        Marshal.Copy(bytes, 0, p, bytes.Length);
        return (sbyte*)p;
    }

    private NativeText* NewText()
    {
        IntPtr p = Marshal.AllocHGlobal(8);
        native.Add(p);
        // The block is initialised before any bridge call receives it. It must be 8 bytes because
        // Read and the release asserts address it as two 32-bit ints.
        Module1.InitPrivateHeap((NativeText*)p);
        return (NativeText*)p;
    }

    // The text block's address sits in the second 32-bit field.
    private static string Read(NativeText* pds)
    {
        // The int is widened through long to a pointer and read as a zero-terminated ANSI string,
        // which works only while the block address fits in 32 bits.
        return new string((sbyte*)(long)((int*)pds)[1]);
    }

    // One revenue record posted through the bridge as the host posts it; header sets more header values.
    private string[] ExportRecord(string type, Action<int> header)
    {
        string path = Path.Combine(dir, type + ".txt");
        // Every other handle is derived from the export handle. ReleaseAccountingExport is called
        // only after PostRecord has written the file.
        int envAE = Module1.CreateAccountingExport(A(type));
        Module1.SetExportPath(envAE, A(path));
        int envPR = Module1.BeginPostingRecord2(envAE);
        int envPH = Module1.GetPostingHeader(envPR);
        // Dates cross the bridge as OLE Automation doubles.
        Module1.SetDocumentDate(envPH, new DateTime(2024, 3, 15).ToOADate());
        Module1.SetDocumentNumber(envPH, A("R-100"));
        // This runs after the fixed header values and before the posting line is added, so a
        // caller can add header fields that the format writes into the file's first line.
        header(envPH);
        int envPL = Module1.AddPostingLine2(envPR);
        Module1.SetPostingTypeRevenue(envPL);
        Module1.SetDebitAccount(envPL, A("20001"));
        Module1.SetDebitAccountType(envPL, true, false);
        Module1.SetCreditAccount(envPL, A("4000"));
        Module1.SetAccountNumber(envPL, A("20001"));
        Module1.SetCompanyName(envPL, A("Muster GmbH"));
        Module1.SetPostingAmount(envPL, 120.0);
        Module1.SetTaxAmount(envPL, 20.0);
        Module1.SetTaxRate(envPL, 20.0);
        Module1.SetPostingText(envPL, W("Erlös"));

        Assert.True(Module1.PostRecord(envAE, envPR));
        Module1.ReleaseAccountingExport(envAE);
        return File.ReadAllLines(path, System.Text.Encoding.Default);
    }

    [Fact]
    public void AccountingExportPostsARecordThroughTheBridge()
    {
        string[] lines = ExportRecord("DATEV CSV", envPH => { });
        // The asserts treat the last of the three lines as the posting. It starts with the amount
        // in de-AT form, 120,00, then "S", and it carries the UTF-16 posting text and the ANSI
        // document number.
        Assert.Equal(3, lines.Length);
        Assert.StartsWith("120,00;\"S\"", lines[2]);
        Assert.Contains("\"Erlös\"", lines[2]);
        Assert.Contains("\"R-100\"", lines[2]);
    }

    // Slip: no bridge function set the header values the formats write, nor flagged the last record.
    [Fact]
    public void AccountingExportWritesTheHeaderValuesThroughTheBridge()
    {
        string[] datev = ExportRecord("DATEV CSV", envPH =>
        {
            Module1.SetConsultantNumber(envPH, A("1234"));
            Module1.SetClientNumber(envPH, A("56"));
            Module1.SetFiscalYearBegin(envPH, new DateTime(2024, 1, 1).ToOADate());
            Module1.SetSakoAccountLength(envPH, 4);
            Module1.SetMinDate(envPH, new DateTime(2024, 3, 1).ToOADate());
            Module1.SetMaxDate(envPH, new DateTime(2024, 3, 31).ToOADate());
        });
        // Expected order in the first line: consultant 1234, client 56, fiscal year begin as
        // yyyyMMdd (20240101), account length 4, then the min and max dates 20240301 and 20240331.
        Assert.Contains(";1234;56;20240101;4;20240301;20240331;", datev[0]);

        string[] dvo = ExportRecord("DVO", envPH =>
        {
            Module1.SetClientNumber(envPH, A("56"));
            Module1.SetDVOFiscalYear(envPH, A("2024"));
            Module1.SetFiscalYearBegin(envPH, new DateTime(2024, 1, 1).ToOADate());
            Module1.SetSakoAccountLength(envPH, 4);
            Module1.SetPekoAccountLength(envPH, 5);
            Module1.SetIsLastPosting(envPH, true);
        });
        // The first DVO line holds client, fiscal year, begin date as dd.MM.yyyy, the two account
        // lengths, then the currency.
        Assert.Equal("1,56,2024,01.01.2024,4,5,EUR", dvo[0]);
        // With SetIsLastPosting(true) the file is expected to end in a closing line. Its -120.00
        // is the posted 120 negated and written with a point despite de-AT.
        Assert.Equal("111,-120.00", dvo[dvo.Length - 1]);
    }

    // Slip: ReleaseHeap passed the ints of the text as heap handle and block unconverted.
    [Fact]
    public void TheHostsTextIsFilledAndReleased()
    {
        NativeText* pds = NewText();
        // The expected result is Path.Combine(dir, "belege.zip"): the folder and name joined, with
        // .zip appended, written into the host block.
        Module1.BuildZipFilePath(A(dir), A("belege"), pds);
        Assert.Equal(Path.Combine(dir, "belege.zip"), Read(pds));

        // Writing a second string into the same block replaces what it held.
        Module1.MarshalString("zweiter Text", pds);
        Assert.Equal("zweiter Text", Read(pds));

        // After release both fields must be zero. The second ReleaseHeap on the zeroed block must
        // pass without error, so releasing twice is allowed.
        Module1.ReleaseHeap(pds);
        Assert.Equal(0, ((int*)pds)[0]);
        Assert.Equal(0, ((int*)pds)[1]);
        Module1.ReleaseHeap(pds);
    }

    [Fact]
    public void SwissVatDeclarationIsWrittenFromTheInfoMap()
    {
        string file = Path.Combine(dir, "mwst.xml");
        int map = Module1.CreateInfoMap();
        // The map is a flat key/value list filled one entry at a time. It is released only after
        // ExportVatDeclaration has read it.
        foreach (var kv in new Dictionary<string, string>
        {
            { "uidOrganisationId", "123456789" }, { "organisationName", "Muster AG" },
            { "reportingPeriodFrom", "2024-01-01" }, { "reportingPeriodTill", "2024-03-31" },
            { "manufacturer", "pelsaria" }, { "product", "Fibu" }, { "productVersion", "1.0" },
            { "totalConsideration", "11000.00" }, { "BMG303", "10000.00" }, { "USt303", "810.00" },
            { "BMG383", "1000.00" }, { "USt383", "81.00" }, { "inputTaxInvestments", "50.00" },
            { "payableTax", "841.00" }
        })
        {
            Module1.AddInfoMapEntry(map, A(kv.Key), A(kv.Value));
        }

        Assert.True(Module1.ExportVatDeclaration(A(file), map));
        Module1.ReleaseInfoMap(map);

        var doc = new XmlDocument();
        doc.Load(file);
        var ns = new XmlNamespaceManager(doc.NameTable);
        // The three prefixes map the declaration, UID and sender namespaces of the eCH standards
        // used in the file.
        ns.AddNamespace("v", "http://www.ech.ch/xmlns/eCH-0217/1");
        ns.AddNamespace("u", "http://www.ech.ch/xmlns/eCH-0097/3");
        ns.AddNamespace("s", "http://www.ech.ch/xmlns/eCH-0058/5");
        Assert.Equal("123456789", doc.SelectSingleNode("/v:VATDeclaration/v:generalInformation/v:uid/u:uidOrganisationId", ns).InnerText);
        Assert.Equal("Fibu", doc.SelectSingleNode("//v:sendingApplication/s:product", ns).InnerText);
        Assert.Equal("11000.00", doc.SelectSingleNode("//v:turnoverComputation/v:totalConsideration", ns).InnerText);
        // No entry in this map asks for supplies abroad, so that element must be left out rather
        // than written empty.
        Assert.Null(doc.SelectSingleNode("//v:suppliesAbroad", ns));
        XmlNode supplies = doc.SelectSingleNode("//v:effectiveReportingMethod/v:suppliesPerTaxRate", ns);
        // Exactly one suppliesPerTaxRate element is expected, at rate 8.1 with the 10000.00
        // turnover of BMG303. The acquisition tax block also shows rate 8.1.
        Assert.Equal("8.1", supplies.SelectSingleNode("v:taxRate", ns).InnerText);
        Assert.Equal("10000.00", supplies.SelectSingleNode("v:turnover", ns).InnerText);
        Assert.Single(doc.SelectNodes("//v:suppliesPerTaxRate", ns).Cast<XmlNode>());
        Assert.Equal("8.1", doc.SelectSingleNode("//v:acquisitionTax/v:taxRate", ns).InnerText);
        Assert.Equal("841.00", doc.SelectSingleNode("/v:VATDeclaration/v:payableTax", ns).InnerText);
    }

    [Fact]
    public void ElsterXmlIsBuiltFromTheSchemaTheFieldsAndTheVorsatz()
    {
        const string Ns = "http://www.elster.example/elsterxml/schema/v11";
        string xsd = Path.Combine(dir, "e.xsd");
        // In this one-element schema, Erklaerung is a sequence holding E0100001, so the export
        // must place input fields onto schema elements by name.
        File.WriteAllText(xsd, @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='" + Ns + @"'>
  <xs:element name='Erklaerung' type='ErklaerungCType'/>
  <xs:complexType name='ErklaerungCType'><xs:sequence>
    <xs:element name='E0100001' type='xs:string'/>
  </xs:sequence></xs:complexType>
</xs:schema>");
        // Field nr 0100001 is expected to become element E0100001, "E" plus the number, with wert
        // as its text.
        string input = "<Daten xmlns='" + Ns + "'><Feld nr='0100001' wert='Muster GmbH' index='1'/></Daten>";
        NativeText* pds = NewText();

        // The host block is passed as a NativeBuffer and receives the result XML. The last
        // argument is expected back under Vorsatz/StNr.
        Assert.True(Module1.ExportXml((NativeBuffer*)pds, A(xsd), A("Erklaerung"), A(Ns), W(Ns), W(input), 1, W("10"), W("send-NoSig"), A("2024"), A("Muster GmbH"), A("Hauptstr. 1"), A("1010"), A("Wien"), W("(C) test"), W("Tax"), A("1234567890")));

        var doc = new XmlDocument();
        doc.LoadXml(Read(pds));
        var ns = new XmlNamespaceManager(doc.NameTable);
        ns.AddNamespace("n", Ns);
        Assert.Equal("Muster GmbH", doc.SelectSingleNode("/n:Erklaerung/n:E0100001", ns).InnerText);
        Assert.Equal("1234567890", doc.SelectSingleNode("/n:Erklaerung/n:Vorsatz/n:StNr", ns).InnerText);
        Module1.ReleaseHeap(pds);

        // A schema path that does not exist makes ExportXml return false. The block released just
        // above is passed again here.
        Assert.False(Module1.ExportXml((NativeBuffer*)pds, A(Path.Combine(dir, "fehlt.xsd")), A("Erklaerung"), A(Ns), W(Ns), W(input), 1, W("10"), W("send-NoSig"), A("2024"), A(""), A(""), A(""), A(""), W(""), W(""), A("")));
    }

    [Fact]
    public void DatevDocumentTransferTakesTheUtf8TextsCutToTheirLengths()
    {
        string dms = Path.Combine(dir, "dms");
        Directory.CreateDirectory(dms);
        File.WriteAllText(Path.Combine(dms, "beleg.pdf"), "%PDF-1.4");
        string zip = Path.Combine(dir, "transfer.zip");
        int env = Module1.CreateDocumentTransfer(A(dms));

        // The description is 12 characters plus 300 x, 312 in all, and must come out as 255 with
        // "März" intact. The 50 ü must come out as 36 ü characters.
        Assert.True(Module1.GenerateXmlDocument(env, A("Fibu"), Utf8("Belege März " + new string('x', 300)), 1234, 56, Utf8(new string('ü', 50))));
        Assert.True(Module1.GenerateZipFile2(env, A(zip)));
        Module1.ReleaseEnv(env);

        XmlDocument doc = new XmlDocument();
        // The zip must hold document.xml at its root, which is where description and clientName
        // are read from.
        using (var archive = System.IO.Compression.ZipFile.OpenRead(zip))
        using (var s = archive.GetEntry("document.xml").Open())
        {
            doc.Load(s);
        }
        string description = doc.GetElementsByTagName("description")[0].InnerText;
        Assert.Equal(255, description.Length);
        Assert.StartsWith("Belege März x", description);
        Assert.Equal(new string('ü', 36), doc.GetElementsByTagName("clientName")[0].InnerText);
    }

    /// <summary>
    /// ThisCall matches native vtable slots, whose first argument is the object pointer. The byte
    /// carries the C++ bool.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
    private delegate long GetSaldoFn(IntPtr self, IntPtr knr, byte vorschau);

    [UnmanagedFunctionPointer(CallingConvention.ThisCall)]
    private delegate byte CanAmpelVorschauFn(IntPtr self);

    [Fact]
    public void CockpitAsksTheHostsNativeProxyForBalances()
    {
        var asked = new List<string>();
        GetSaldoFn getSaldo = (self, knr, vorschau) => { asked.Add(Marshal.PtrToStringAnsi(knr) + ";" + vorschau); return 12345678; };
        CanAmpelVorschauFn canVorschau = self => 1;
        // This is a two-slot vtable on the stack, slot 0 for GetSaldo and slot 1 for
        // CanAmpelVorschau, and the proxy must call through them in this order. The stack memory
        // and the local struct stay valid only because every proxy call happens inside this
        // method.
        IntPtr* vtbl = stackalloc IntPtr[2];
        vtbl[0] = Marshal.GetFunctionPointerForDelegate(getSaldo);
        vtbl[1] = Marshal.GetFunctionPointerForDelegate(canVorschau);
        INativeZendadorProxy native = new INativeZendadorProxy { vtbl = (void**)vtbl };
        var proxy = new ZendadorProxy(&native);

        // The native 12345678 is a fixed-point value with four decimals: 12345678 / 10000 =
        // 1234.5678. true reaches the native side as byte 1, so the call is logged as "2800;1".
        Assert.Equal(1234.5678m, proxy.GetSaldo("2800", true));
        Assert.True(proxy.CanAmpelVorschau());
        Assert.Equal(new[] { "2800;1" }, asked);
        // Keeps both delegates reachable up to here, so their function pointers stay valid through
        // the proxy calls.
        GC.KeepAlive(getSaldo);
        GC.KeepAlive(canVorschau);
    }

    // Slip: the host's command id was used as an index into the one-entry command table.
    [Fact]
    public void PdfCommandsAreLookedUpByTheHostsCommandId()
    {
        int env = Module1.CreatePdfForm();
        Module1.InitPdfForm(env, 0x8001, null, false);
        // The handle table gives back the container behind env, so the test can ask it directly
        // for the expected state.
        var container = (pelsaria.PDF.PdfFormContainer)velrolor.HandleTable.GetEnv(env);

        // The host id CMD_PDFPREVIEW_ROTATE_SELECTION must be translated to
        // COMMAND_ROTATE_SELECTION. The state taken before the command runs is expected to equal
        // the container's state after it.
        int state = Module1.QueryPdfCommand(env, (int)CMD.CMD_PDFPREVIEW_ROTATE_SELECTION);
        Module1.ExecutePdfCommand(env, (int)CMD.CMD_PDFPREVIEW_ROTATE_SELECTION);

        Assert.Equal(container.OnUpdateCommand(pelsaria.PDF.Command.COMMAND_ROTATE_SELECTION), state);
        Module1.DestroyPdfForm(env);
        Module1.ReleaseFormEnv(env);
    }

    [Fact]
    public void ReceiptDialogOpensForTheBookingDialogAndCloses()
    {
        Module1.OCR_Initialize(A(dir));
        // The dialog handle 0x1234 is expected to come back unchanged as BuchungsDialog.
        OCRParams ocrParams = new OCRParams { hBucDlg = (HWND__*)0x1234, szDatei = null, belegType = 1, uMsgFinished = 0x8002 };

        // The default tax rate goes in as OLE currency, 20m becoming 200000 (scaled by 10000), and
        // must come back as 20m.
        Module1.OCR_CreateDialog(&ocrParams, A("Software\\pelsaria\\mail"), decimal.ToOACurrency(20m));

        Assert.True(Module1.OCR_IsBelegkontierungAktiv());
        Assert.False(Module1.OCR_IsER());
        Assert.Equal((IntPtr)0x1234, pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.BuchungsDialog);
        Assert.Equal(20m, pelsaria.Belege.skaocr.EFMainfrmForm.mainfrm.GetOCRInterface().GetDefaultSteuersatz());
        Assert.True(Module1.OCR_CloseDialog());
        Assert.False(Module1.OCR_IsBelegkontierungAktiv());
        Module1.OCR_Exit();
    }

    [Fact]
    public void AssignedAccountIsFoundWithoutTheReceiptDialog()
    {
        // This maps the word Telefon to account 7300, in the folder later handed to
        // OCR_Initialize, and no receipt dialog is opened.
        File.WriteAllText(Path.Combine(dir, "sakozuord.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<root><e wort=\"Telefon\" sako=\"7300\"/></root>");
        Module1.OCR_Initialize(A(dir));
        // 19 spaces plus the terminator make a 20-byte buffer, matching the size 20 passed below.
        // "7300" is written over it with its own terminator, so new string reads exactly "7300".
        sbyte* konto = A(new string(' ', 19));

        // The text only contains the mapped word among others, so a match inside a longer text
        // must be found.
        Assert.True(Module1.OCR_FindZuordnungskonto(konto, 20, A("Telefon März"), A("")));
        Assert.Equal("7300", new string(konto));
        Module1.OCR_Exit();
    }
    private delegate uint ThreadProc(IntPtr param);

    /// <summary>
    /// CreateThread comes from the test's win32stub library, with the Win32 signature.
    /// </summary>
    [DllImport("win32stub")]
    private static extern IntPtr CreateThread(IntPtr attributes, UIntPtr stackSize, ThreadProc proc, IntPtr param, uint flags, out uint id);

    // Slip: ShowDialog handed the host's thread handle on as a number where a pointer is wanted.
    [Fact]
    public void ProgressDialogResumesTheHostsWorkerAndEndsWithIt()
    {
        int env = Module1.Start(null, A("Export"), A("Buchungen"), A("Zeile"), 0, 10, 0, 1, false);
        bool ran = false;
        ThreadProc worker = p =>
        {
            Module1.SetValue1(env, 10);
            ran = true;
            Module1.Ende(env);
            return 0;
        };
        uint id;
        // In Win32, flag 4 is CREATE_SUSPENDED, so the worker must not run until ShowDialog
        // resumes it. It then sets the value to 10 and calls Ende, which should let ShowDialog
        // return.
        IntPtr thread = CreateThread(IntPtr.Zero, UIntPtr.Zero, worker, IntPtr.Zero, 4, out id);

        // The handle goes over as the 32-bit number the host passes. ran being true afterwards
        // shows that ShowDialog returned only after the worker had run.
        Module1.ShowDialog(env, null, (uint)(long)thread);

        Assert.True(ran);
        // Keeps the delegate reachable while native code may still call it.
        GC.KeepAlive(worker);
    }
}

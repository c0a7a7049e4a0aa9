/*
 * Calls the bridge's exported Module1 functions the way the native host does, with ANSI strings,
 * zeroed buffers and native text blocks made through HostMemory and freed when each test is
 * disposed. HostBridgeTests gives each test a unique temp folder, German (Austria) culture and the
 * host's temp root. Jobs that read settings from a .config file run in a separate AppDomain
 * created through InDomain and HostBridgeSettingsJobs, which is unloaded on Dispose.
 * HostBridgeWindowTests replaces the host's window procedure and registry export with managed
 * delegates in stub libraries, so the messages and registry reads the bridge makes can be recorded
 * and checked.
 */
extern alias bridge;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Module1 = bridge::Module1;
using NativeText = bridge::NativeText;
using HWND__ = bridge::HWND__;
using ZAHLUNG = bridge::ZAHLUNG;
using DBENGINE = bridge::DBENGINE;
using Data = bridge::netwr.LSE.Data;
using Arbeitsstättenmerkmale = bridge::netwr.LSE.Arbeitsstättenmerkmale;
using COCRData = bridge::OCR.COCRData;

namespace Tests
{
    /// <summary>
    /// Native strings and records the way the native host hands them to 005_netwr's bridge (netwr
    /// is referenced under the alias "bridge", as in NetwrTests).
    /// </summary>
    internal unsafe class HostMemory : IDisposable
    {
        /// <summary>
        /// Every allocation made by A and Buffer is kept here so Dispose can free it. Pointers
        /// handed out stay valid only until then.
        /// </summary>
        private readonly List<IntPtr> native = new List<IntPtr>();

        public sbyte* A(string s)
        {
            // The string is copied as ANSI and null-terminated, matching the sbyte* strings the
            // bridge expects.
            IntPtr p = Marshal.StringToHGlobalAnsi(s);
            native.Add(p);
            return (sbyte*)p;
        }

        public byte* Buffer(int size)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            native.Add(p);
            // Zero-filling matters: untouched buffers read back as empty strings, and text written
            // by Put gets its terminator from these zeros.
            new Span<byte>((void*)p, size).Clear();
            return (byte*)p;
        }

        public NativeText* Text()
        {
            // Eight zeroed bytes hold the two 32-bit fields of a text descriptor, which the bridge
            // then initialises.
            return Module1.InitPrivateHeap((NativeText*)Buffer(8));
        }

        // The text block's address sits in the second 32-bit field.
        public static string Read(NativeText* pds)
        {
            int block = ((int*)pds)[1];
            // A zero address means no text was ever set, so an empty string comes back instead of
            // a read through a null pointer.
            return block == 0 ? string.Empty : new string((sbyte*)(long)block);
        }

        public static void Put(sbyte* field, string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            // Copies only the UTF-8 bytes without a terminator. The target must be zeroed and one
            // byte longer than the text to stay null-terminated.
            Marshal.Copy(bytes, 0, (IntPtr)field, bytes.Length);
        }

        public void Dispose()
        {
            // Frees each recorded block. Any pointer obtained from this instance must not be used
            // afterwards.
            native.ForEach(Marshal.FreeHGlobal);
        }
    }

    /// <summary>
    /// 005_netwr: the bridge functions of the jobs no other test reaches through the bridge, called
    /// as the native host calls them.
    /// </summary>
    [Collection("Velrolor")]
    public unsafe class HostBridgeTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, so tests cannot see each other's files. Dispose
        /// deletes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "hostbridge_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor changes the culture, so Dispose can restore it.
        /// </summary>
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly HostMemory m = new HostMemory();
        // The host sets the temp folder at its start; velrolor.Temp keeps the process folder it made first.
        private static readonly string tempRoot = Path.Combine(Path.GetTempPath(), "velrolor-temp-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        public HostBridgeTests()
        {
            Directory.CreateDirectory(dir);
            // The tests expect German (Austria) formatting, for example the decimal comma in
            // "120,50".
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
            // Passes the fixed per-process root as an ANSI string, the same value for every test
            // in this process.
            Module1.SetTempDir(m.A(tempRoot));
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = oldCulture;
            m.Dispose();
            // Only tests that called InDomain have a domain to unload.
            if (domain != null)
                AppDomain.Unload(domain);
            // An IOException while deleting is ignored, for example when a file is still held
            // open.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private AppDomain domain;

        /// <summary>
        /// The jobs that read their address from the .config run in an AppDomain whose .config holds
        /// the setting (as in LseTests and VelrolorTests).
        /// </summary>
        private HostBridgeSettingsJobs InDomain(string key, string value)
        {
            // Writes host.config into the test folder with the one setting, then creates the job
            // object inside a new domain. The out parameter keeps the domain for Dispose.
            return TestDomain.Create<HostBridgeSettingsJobs>("hostbridge", TestDomain.AppSetting(Path.Combine(dir, "host.config"), key, value), out domain);
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void InsertFn(byte* zahlung, void* cookie);

        private static string Field(byte* record, int off)
        {
            // Reads a null-terminated ANSI string that starts at byte offset off inside the
            // record.
            return new string((sbyte*)record + off);
        }

        [Fact]
        public void CamtBookingsReachTheHostAsPaymentRecords()
        {
            var bookings = new List<string>();
            // Each callback joins six fields of the record in offset order. The expected string
            // below lists them in that same order.
            InsertFn insert = (z, cookie) => bookings.Add(string.Join("|", Field(z, 0), Field(z, 59), Field(z, 189), Field(z, 25), Field(z, 339), Field(z, 1241)));
            // The pointer is only valid while the delegate is reachable. GC.KeepAlive at the end
            // of the test covers every call made through it.
            var callback = (delegate* unmanaged[Cdecl]<ZAHLUNG*, void*, void>)Marshal.GetFunctionPointerForDelegate(insert);
            NativeText* meldung = m.Text();

            Assert.True(Module1.ImportCamtFile(m.A(Write("camt.xml", CamtTests.Camt053)), 0, false, callback, null, meldung));
            // One booking in the statement gives exactly one record. Its amount text is
            // zero-padded and uses a decimal comma.
            Assert.Equal(new[] { "000001234,50|20240301|Kunde Meier KG|DE89370400440532013000|Rechnung 4711 vom 15.02.2024|NTRF" }, bookings);

            string missing = Path.Combine(dir, "fehlt.xml");
            // A missing file makes the import return false and put a message naming the path into
            // meldung.
            Assert.False(Module1.ImportCamtFile(m.A(missing), 0, false, callback, null, meldung));
            Assert.Contains(missing, HostMemory.Read(meldung));
            // The message text lives in a native block that must be released through the bridge.
            Module1.ReleaseHeap(meldung);
            GC.KeepAlive(insert);
        }

        [Fact]
        public void LseXmlIsNotWrittenWithoutBalances()
        {
            // A zeroed 133-byte record with tag JAHR and value 2023 serves as the single master
            // value.
            var stamm = (Data*)m.Buffer(133);
            HostMemory.Put(stamm->tag, "JAHR");
            HostMemory.Put(stamm->text, "2023");
            string file = Path.Combine(dir, "lse.xml");

            // The balances pointer comes with a count of 0, so the export must fail and create no
            // file.
            Assert.False(Module1.ExportLseXml(m.A(file), m.A(""), (Data*)m.Buffer(133), 0, stamm, 1, (Arbeitsstättenmerkmale*)m.Buffer(192), 0, m.A("Fibu"), m.Text()));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void LseXmlIsNotWrittenWhenAMasterValueIsNoNumber()
        {
            var salden = (Data*)m.Buffer(133);
            // One balance record, so the export gets past the no-balances check.
            HostMemory.Put(salden->tag, "ELAND");
            var stamm = (Data*)m.Buffer(133);
            HostMemory.Put(stamm->tag, "SBI");
            // "12a" cannot be parsed as a number, which must stop the export.
            HostMemory.Put(stamm->text, "12a");
            string file = Path.Combine(dir, "lse.xml");
            NativeText* result = m.Text();

            Assert.False(Module1.ExportLseXml(m.A(file), m.A(""), salden, 1, stamm, 1, (Arbeitsstättenmerkmale*)m.Buffer(192), 0, m.A("Fibu"), result));
            Assert.False(File.Exists(file));
            // The failure must leave a non-empty message in the result text.
            Assert.NotEqual(string.Empty, HostMemory.Read(result));
            Module1.ReleaseHeap(result);
        }
        [Fact]
        public void TempFilesAreMadeInTheProgramsTempDirAndDeleted()
        {
            // Two zeroed 260-byte buffers into which the bridge writes a file path and a folder
            // path.
            sbyte* file = (sbyte*)m.Buffer(260), folder = (sbyte*)m.Buffer(260);

            Module1.CreateNamedTmpFile(file, m.A("beleg.pdf"));
            Module1.CreateTmpDir(folder);

            // The file must be placed under the process temp folder and keep the requested name at
            // its end.
            Assert.StartsWith(velrolor.Temp.Temp.ProcessDir.FullName, new string(file));
            Assert.EndsWith("beleg.pdf", new string(file));
            Assert.True(Directory.Exists(new string(folder)));
            // Deleting must remove the folder that CreateTmpDir made.
            Module1.DeleteTmpDir(folder);
            Assert.False(Directory.Exists(new string(folder)));
        }

        [Fact]
        public void SupportInfoFileIsWrittenAndDeleted()
        {
            sbyte* path = (sbyte*)m.Buffer(260);

            // The bridge writes the created file's path into the buffer. The file is XML with the
            // user name and serial as root attributes.
            Module1.CreateAnwenderInfos(path, m.A("Anna Muster"), m.A("12345"), m.A("MySQL"), m.A("24.10"));

            XElement root = XElement.Load(new string(path));
            Assert.Equal("Anna Muster", root.Attribute("name").Value);
            Assert.Equal("12345", root.Attribute("serial").Value);
            Module1.DeleteAnwenderInfos(path);
            Assert.False(File.Exists(new string(path)));
        }

        [Fact]
        public void ZipArchiveIsPackedAndItsNamesCopiedIntoTheHostsBuffers()
        {
            string zip = Path.Combine(dir, "a.zip");
            // Archives are identified by an integer handle. Each handle is freed with FreeArchiv.
            int env = Module1.CreateArchiv();
            Assert.True(Module1.AddFile(env, m.A(Write("r1.txt", "Rechnung"))));
            Assert.True(Module1.Packen(env, m.A(zip)));
            Module1.FreeArchiv(env);

            env = Module1.OpenArchiv(m.A(zip), true);
            // An array of two name pointers, each pointing at an 8-byte zeroed buffer.
            sbyte** names = (sbyte**)m.Buffer(2 * IntPtr.Size);
            names[0] = (sbyte*)m.Buffer(8);
            names[1] = (sbyte*)m.Buffer(8);
            // Copies up to 2 names of at most 8 bytes each. "r1.txt" needs 7 bytes with its
            // terminator, so it fits.
            Module1.GetEntrieNames(env, names, 2, 8);

            Assert.Equal(1, Module1.GetEntrieCount(env));
            Assert.Equal("r1.txt", new string(names[0]));
            // The archive has one entry, so the second buffer keeps its zeros and reads as empty.
            Assert.Equal(string.Empty, new string(names[1]));
            Module1.FreeArchiv(env);
        }

        [Fact]
        public void ZmErrorValueComesBackInTheHostsText()
        {
            // The document declares a default namespace, but the assertions require the unprefixed
            // paths to find the FEHLER text.
            int env = Module1.CreateXmlDocEnv(m.A("<ERGEBNIS xmlns='http://x'><FEHLER><TEXT>UID ungültig</TEXT></FEHLER></ERGEBNIS>"));
            NativeText* text = m.Text(), none = m.Text();

            Module1.ExtractXmlValue(env, m.A("//FEHLER/TEXT"), text);
            // A path that matches nothing must leave the text empty instead of failing.
            Module1.ExtractXmlValue(env, m.A("//NICHTDA"), none);

            Assert.Equal("UID ungültig", HostMemory.Read(text));
            Assert.Equal(string.Empty, HostMemory.Read(none));
            Module1.ReleaseXmlDoc(env);
            Module1.ReleaseHeap(text);
        }

        [Fact]
        public void CalculationFieldIsRecognisedThroughItsEnvironment()
        {
            int env = Module1.CreateRegexEnv();

            // A number followed by operators counts as a calculation field. A plain number with a
            // decimal comma does not.
            Assert.True(Module1.MatchRechenfeld(env, m.A("120,50+30*2")));
            Assert.False(Module1.MatchRechenfeld(env, m.A("120,50")));
            Module1.FreeRegexEnv(env);
        }

        [Fact]
        public void SepaTextAllowsOnlyTheSepaCharacters()
        {
            Assert.True(Module1.IsValidSepaText(m.A("Rechnung 12/2024")));
            // "ä" lies outside the SEPA character set, so the whole text is rejected.
            Assert.False(Module1.IsValidSepaText(m.A("Miete Jänner")));
        }

        [Fact]
        public void VatIdOfflineChecksTheCountryPattern()
        {
            // Austrian VAT ids are ATU followed by eight digits. The shorter id has only four and
            // fails.
            Assert.True(Module1.CheckUstIdOffline(m.A("ATU12345678")));
            Assert.False(Module1.CheckUstIdOffline(m.A("ATU1234")));
        }

        [Fact]
        public void ConfigIsMergedAndAMissingSettingLeavesTheHostsTextEmpty()
        {
            string ziel = Write("ziel.config", "<configuration><appSettings><add key='b' value='alt' /></appSettings></configuration>");
            string quelle = Write("quelle.config", "<configuration><appSettings><add key='b' value='neu' /><add key='c' value='3' /></appSettings></configuration>");
            NativeText* value = m.Text();

            // Merging copies settings from quelle into ziel.
            Assert.True(Module1.MergeConfig(m.A(ziel), m.A(quelle)));
            // The key does not exist, so the text must stay empty.
            Module1.GetAppSetting(m.A("hostbridge.gibtsnicht"), value);

            XElement settings = XElement.Load(ziel).Element("appSettings");
            // The existing key b keeps its old value "alt" and the new key c is added: ziel's
            // values win over quelle's.
            Assert.Equal(new[] { "b=alt", "c=3" }, settings.Elements("add").Select(e => e.Attribute("key").Value + "=" + e.Attribute("value").Value));
            Assert.Equal(string.Empty, HostMemory.Read(value));
        }

        [Fact]
        public void DarkModeTakesTheHostsColours()
        {
            try
            {
                // Colours are passed as ARGB integers. 0xFF303030 is opaque with red, green and
                // blue all 0x30.
                Module1.ApplyDarkMode(true, 0xFF303030, 0xFFEEEEEE);

                Assert.True(pelsaria.DarkMode.DarkMode.IsDarkModeAktiv);
                Assert.Equal(Color.FromArgb(0x30, 0x30, 0x30).ToArgb(), pelsaria.DarkMode.DarkMode.BackColor.ToArgb());
                Assert.Equal(Color.FromArgb(0xEE, 0xEE, 0xEE).ToArgb(), pelsaria.DarkMode.DarkMode.ForeColor.ToArgb());
            }
            finally
            {
                // Switching back in finally keeps dark mode from leaking into later tests, because
                // the setting is static.
                Module1.ApplyDarkMode(false, 0xFF202020, 0xFFFFFFFF);
            }
        }

        [Fact]
        public void IconColourComesFromTheHost()
        {
            // The icon colour is shared state, so it is saved here and restored at the end.
            velrolor.IconColor old = velrolor.IconSet.IconColor;
            Module1.SetIconColor((int)velrolor.IconColor.Green);

            Assert.Equal(velrolor.IconColor.Green, velrolor.IconSet.IconColor);
            Module1.SetIconColor((int)old);
        }

        [Fact]
        public void DatevFolderFilesComeOneByOneIntoTheHostsBuffer()
        {
            // The files are written in the order b, then a. The expected list is a, then b, so
            // files must come back in name order.
            Write("b.csv", "b");
            Write("a.csv", "a");
            sbyte* file = (sbyte*)m.Buffer(260);
            var files = new List<string>();

            Assert.True(Module1.OpenMultipleFiles(m.A(dir)));
            // GetNextFile returns null once all files are handed out. Each call overwrites the
            // same buffer, so its text is copied at once.
            while (Module1.GetNextFile(file) != null)
                files.Add(new string(file));

            Assert.Equal(new[] { Path.Combine(dir, "a.csv"), Path.Combine(dir, "b.csv") }, files);
            // A folder that does not exist makes opening fail.
            Assert.False(Module1.OpenMultipleFiles(m.A(Path.Combine(dir, "fehlt"))));
        }

        [Fact]
        public void TilesAreLoadedShownAndSavedForTheHost()
        {
            string path = Path.Combine(dir, "kacheln.xml");
            // A fake window handle and message id. Only the stored message id is checked later.
            Module1.SetMainWindow((HWND__*)0x4711, 0x8004);
            int env = Module1.CreateKacheln();

            Assert.NotEqual(IntPtr.Zero, (IntPtr)Module1.InitKacheln(env, m.A(path)));
            Module1.ShowKacheln(env);
            Module1.ResizeKacheln(env, 800, 600);
            // Destroying with a path saves the tile layout to that file, which the last assertion
            // reads.
            Module1.DestroyKacheln(env, m.A(path));
            Module1.ReleaseKacheln(env);

            Assert.Equal(0x8004u, velrolor.Kacheln.Global.iWMA_CHECKCOMMAND);
            // The saved layout must contain a tile labelled "Buchen".
            Assert.Contains(XElement.Load(path).Elements("kachel"), k => k.Attribute("text").Value == "Buchen");
        }

        [Fact]
        public void WebViewTakesTheHostsSourceAndSize()
        {
            int env = Module1.CreateWebViewEnv();
            Module1.SetWebViewSource(env, m.A("http://127.0.0.1:1/info"));
            Module1.ResizeWebView(env, 640, 480);
            // HandleTable maps the integer handle to the object behind it, here the web view form.
            var form = (velrolor.WebViewForm)velrolor.HandleTable.GetEnv(env);

            Assert.Equal("http://127.0.0.1:1/info", form.Source);
            Assert.Equal(new Size(640, 480), form.ClientSize);
            Module1.CloseWebView(env);
            // Closing removes the handle, so a later lookup returns null.
            Assert.Null(velrolor.HandleTable.GetEnv(env));
        }

        [Fact]
        public void MailIsSentWithTheSettingsUnderTheHostsRegistryKey()
        {
            // A unique key under HKEY_CURRENT_USER holds the mail settings. The finally block
            // deletes the whole key.
            string regkey = @"Software\pelsaria\hostbridge" + Guid.NewGuid().ToString("N");
            using (ChildServer server = new ChildServer("-u -W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:{port}"))
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(regkey))
                {
                    key.SetValue("Typ", "SMTP");
                    key.SetValue("Host", "127.0.0.1");
                    // The port must be stored as a DWORD, like the other numeric setting.
                    key.SetValue("Port", server.Port, Microsoft.Win32.RegistryValueKind.DWord);
                    key.SetValue("SecureSocketOptions", 0, Microsoft.Win32.RegistryValueKind.DWord);
                }
                try
                {
                    // The mailer reads its server settings from the given registry key.
                    int env = Module1.CreateMailerBySettings(m.A(regkey), false);
                    Module1.SetSender(env, m.A("fibu@muster.example"));
                    Module1.AddTo(env, m.A("kunde@meier.example"));
                    Module1.SetBetreff(env, m.A("Saldenliste"));
                    Module1.SetText(env, m.A("anbei"));

                    Assert.True(Module1.Send(env));
                    Assert.Equal(0, Module1.GetMailError(env));
                    Module1.DeleteEnv(env);
                    // Delivery reaches the debugging server asynchronously, so its output is
                    // polled up to 50 times, 100 ms apart, about 5 seconds.
                    for (int i = 0; i < 50 && !server.Output.Contains("Subject: Saldenliste"); i++)
                        Thread.Sleep(100);
                    Assert.Contains("Subject: Saldenliste", server.Output);
                }
                finally
                {
                    Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(regkey, false);
                }
            }
        }

        [Fact]
        public void KonfipayStatementAndUploadComeBackInTheHostsTexts()
        {
            string data = Path.Combine(dir, "konfipay");
            // The stub serves statements from one subfolder per account, here account 4711.
            Directory.CreateDirectory(Path.Combine(data, "4711"));
            File.WriteAllText(Path.Combine(data, "4711", "a.xml"), CamtTests.Camt053);
            string stub = Path.Combine(ChildServer.RepoRoot, "stubs", "konfipay", "konfipay_stub.py");
            using (ChildServer server = new ChildServer($"\"{stub}\" --dir \"{data}\" --api-key k --port {{port}}"))
            {
                // The client is registered directly in the handle table with the stub's address,
                // bypassing any configured address.
                int env = velrolor.HandleTable.AddEnv(new pelsaria.Konfipay.KonfipayClient("http://127.0.0.1:" + server.Port, "k"));
                int xml = 0;
                NativeText* text = m.Text(), pid = m.Text(), exception = m.Text();

                // On success the statement is stored as a new environment, whose handle is written
                // into xml.
                Assert.True(Module1.DownloadCamtFile(env, m.A("4711"), null, &xml, exception));
                // Copies the stored statement text into the host's text block. Afterwards the
                // environment is released on its own.
                Assert.True(Module1.GetEnvString(xml, text));
                Assert.Equal(CamtTests.Camt053, HostMemory.Read(text));
                Module1.ReleaseEnvironment(xml);

                // A minimal credit transfer: one transaction of 10.00 EUR with a matching control
                // sum.
                string pain = "<Document xmlns='urn:iso:std:iso:20022:tech:xsd:pain.001.001.09'><CstmrCdtTrfInitn><GrpHdr><NbOfTxs>1</NbOfTxs><CtrlSum>10.00</CtrlSum></GrpHdr>" +
                    "<PmtInf><CdtTrfTxInf><Amt><InstdAmt Ccy='EUR'>10.00</InstdAmt></Amt></CdtTrfTxInf></PmtInf></CstmrCdtTrfInitn></Document>";
                Assert.True(Module1.UploadSepaFile(env, m.A(pain), pid, exception));
                // The upload must return an id that parses as a Guid.
                Assert.True(Guid.TryParse(HostMemory.Read(pid), out _));
                Module1.DisposeKonfipayClient(env);
            }
        }

        [Fact]
        public void LseListIsFiledAndThePortalsPdfSaved()
        {
            var sl = new velrolor.LSE.v202203.saldenliste();
            sl.Identifikationsmerkmale.JAHR = "LSE2022";
            sl.Identifikationsmerkmale.KZZ = "A12345";
            sl.Identifikationsmerkmale.SOFTWARE = "Test";
            sl.Arbeitsstaettenmerkmale.ARB = "N";
            sl.GuV.UMSATZ.ELAND.betrag = 1234.5m;
            string xml = Path.Combine(dir, "lse.xml"), pdf = Path.Combine(dir, "lse.pdf");
            // An empty string from the writer means the file was written without errors.
            Assert.Equal(string.Empty, velrolor.LSE.LseHelper.Write2022_03(sl, xml, null));

            using (var portal = new LsePortal.LsePortalServer("client-1", "geheim"))
            {
                portal.Start(TestDomain.FreePort());
                // The portal's address reaches the job only through the domain's .config. "True|"
                // means success with an empty message.
                Assert.Equal("True|", InDomain("velrolor.LSE.BaseAddress", portal.BaseAddress).LseTransfer(xml, pdf, "client-1", "geheim"));
            }

            using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                // Spaces are removed from the extracted PDF text, so the checks do not depend on
                // how words are spaced.
                string text = string.Concat(doc.GetPages().Select(p => p.Text)).Replace(" ", "");
                Assert.Contains("Saldenliste-Erstmeldung", text);
                Assert.Contains("GuV/UMSATZ/ELAND:1234.5", text);
            }
        }

        [Fact]
        public void VatIdOnlineAnswerComesBackInTheHostsFields()
        {
            string register = Write("register.xml", "<register><ustid id=\"ATU12345678\" name=\"Muster GmbH\" strasse=\"Hauptstraße 1\" plz=\"1010\" ort=\"Wien\" /></register>");
            using (var server = new UstidOnline.UstidOnlineServer(register))
            {
                server.Start(TestDomain.FreePort());
                // The service address comes from the domain's .config. The first argument is the
                // requester's own id, the second the id being checked.
                string[] answer = InDomain("velrolor.UstidOnline.Url", server.Url).UstIdOnline("DE123456789", "ATU12345678", "Muster GmbH", "Nebenweg 2", "1010", "Wien");

                // Compares ok, error code, message, the four match letters and the date. The date
                // must be today.
                Assert.Equal(new[] { "True", "200", "Die angefragte USt-IdNr. ist gültig. ", "ABAA", DateTime.Today.ToString("yyyy-MM-dd") }, answer.Take(5));
                // The sixth entry is the request URL. It must carry the checked id and the
                // form-encoded company name.
                Assert.Contains("UstId_2=ATU12345678&Firmenname=Muster+GmbH", answer[5]);
            }
        }

        [Fact]
        public void KonfipayClientTakesTheConfiguredAddressAndDownloadsTheStatement()
        {
            string data = Path.Combine(dir, "konfipay");
            Directory.CreateDirectory(Path.Combine(data, "4711"));
            File.WriteAllText(Path.Combine(data, "4711", "a.xml"), CamtTests.Camt053);
            string stub = Path.Combine(ChildServer.RepoRoot, "stubs", "konfipay", "konfipay_stub.py");
            // Here the address comes from the konfipay.baseaddress setting instead of a handle
            // registered by the test.
            using (ChildServer server = new ChildServer($"\"{stub}\" --dir \"{data}\" --api-key k --port {{port}}"))
                Assert.Equal(CamtTests.Camt053, InDomain("konfipay.baseaddress", "http://127.0.0.1:" + server.Port).KonfipayDownload("k", "4711"));
        }

        // The dialog's values go back into the host's buffers, each cut to fit its size.
        [Fact]
        public void DbConfigDialogWritesTheValuesBackIntoTheHostsBuffers()
        {
            DBENGINE engine = DBENGINE.DBENGINE_MYSQL;
            ushort port = 3307;
            bool autostart = true;
            // Nine 32-byte zeroed text buffers for the dialog's text fields.
            sbyte*[] texts = new sbyte*[9];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = (sbyte*)m.Buffer(32);
            HostMemory.Put(texts[0], "localhost");
            HostMemory.Put(texts[1], "root");
            HostMemory.Put(texts[3], "fibu");
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                // ShowDBConfigDlg blocks until its modal dialog closes. The timer keeps running on
                // the message loop and clicks the dialog's accept button once the dialog is open.
                timer.Tick += delegate
                {
                    Form dlg = Application.OpenForms.OfType<bridge::DBConfigDlg>().FirstOrDefault(f => f.Modal);
                    if (dlg != null)
                        dlg.AcceptButton.PerformClick();
                };
                timer.Start();

                // The first text is passed with a size of 6, the others with 32.
                Assert.True(Module1.ShowDBConfigDlg(null, 0, &engine, texts[0], 6, texts[1], 32, texts[2], 32, &port, texts[3], 32,
                    texts[4], 32, texts[5], 32, texts[6], 32, texts[7], 32, texts[8], 32, &autostart, true));
            }

            Assert.Equal(DBENGINE.DBENGINE_MYSQL, engine);
            // With room for 6 bytes, "localhost" is cut to its first 5 characters plus the
            // terminator: "local".
            Assert.Equal("local", new string(texts[0]));
            Assert.Equal("root", new string(texts[1]));
            Assert.Equal("fibu", new string(texts[3]));
            // Values the dialog leaves unchanged come back as they went in.
            Assert.Equal(3307, port);
        }
    }

    /// <summary>
    /// Runs in the AppDomain that HostBridgeTests.InDomain makes: the jobs called as stubs/host calls
    /// them, their results handed back as text.
    /// </summary>
    public unsafe class HostBridgeSettingsJobs : MarshalByRefObject
    {
        // The host's culture (the service's dates are German), as in VelrolorSettingsTests.
        public HostBridgeSettingsJobs()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
        }

        public string LseTransfer(string xml, string pdf, string user, string password)
        {
            using (var m = new HostMemory())
            {
                NativeText* pds = m.Text();
                // The result message goes into pds. ok and the message are returned as
                // "ok|message" for the calling test.
                bool ok = Module1.TransferXmlToPdf(m.A(xml), m.A(pdf), velrolor.LSE.Meldung.Erstmeldung, m.A(user), m.A(password), false, m.A(""), m.A(""), m.A(""), m.A(""), m.A(""), pds);
                string result = ok + "|" + HostMemory.Read(pds);
                Module1.ReleaseHeap(pds);
                return result;
            }
        }

        /// <summary>ok, error code, error text, the four match letters, the date, the URL.</summary>
        public string[] UstIdOnline(string own, string id, string name, string street, string zip, string city)
        {
            using (var m = new HostMemory())
            {
                NativeText* result = m.Text(), url = m.Text(), xml = m.Text(), ab = m.Text(), bis = m.Text();
                // Four bytes, one per match letter. Each letter's pointer is passed separately as
                // erg, erg + 1, erg + 2 and erg + 3.
                sbyte* erg = (sbyte*)m.Buffer(4);
                int error;
                double datum;
                // The date arrives as an OLE Automation date in datum. Error code, letters and
                // texts come back through the other out pointers.
                bool ok = Module1.CheckUstIdOnline(false, m.A(own), m.A(id), m.A(name), m.A(street), m.A(zip), m.A(city), result, url, xml,
                    false, m.A(""), m.A(""), m.A(""), m.A(""), m.A(""), erg, erg + 1, erg + 2, erg + 3, &error, ab, bis, &datum);
                // The letters are put together as one four-character string. The date is converted
                // from its OLE Automation value.
                string[] answer = { ok.ToString(), error.ToString(), HostMemory.Read(result), new string(new[] { (char)erg[0], (char)erg[1], (char)erg[2], (char)erg[3] }),
                    DateTime.FromOADate(datum).ToString("yyyy-MM-dd"), HostMemory.Read(url) };
                Module1.ReleaseHeap(result);
                Module1.ReleaseHeap(url);
                Module1.ReleaseHeap(xml);
                Module1.ReleaseHeap(ab);
                Module1.ReleaseHeap(bis);
                return answer;
            }
        }

        /// <summary>The statement's text, or the exception text when the download fails.</summary>
        public string KonfipayDownload(string apiKey, string account)
        {
            using (var m = new HostMemory())
            {
                // The client takes its address from the domain's .config and only gets the API key
                // from here.
                int env = Module1.CreateKonfipayClient(m.A(apiKey));
                int xml = 0;
                NativeText* text = m.Text(), exception = m.Text();
                // If the download fails, GetEnvString is never called and the exception text is
                // read instead.
                bool ok = Module1.DownloadCamtFile(env, m.A(account), null, &xml, exception) && Module1.GetEnvString(xml, text);
                string result = ok ? HostMemory.Read(text) : "Fehler: " + HostMemory.Read(exception);
                // The environment exists only when the download succeeded in creating one.
                if (xml != 0)
                    Module1.ReleaseEnvironment(xml);
                Module1.ReleaseHeap(text);
                Module1.ReleaseHeap(exception);
                Module1.DisposeKonfipayClient(env);
                return result;
            }
        }
    }

    /// <summary>
    /// 005_netwr: the bridge paths that go through the host's window or its own exports.
    /// </summary>
    [Collection("Zendador")]
    public unsafe class HostBridgeWindowTests : IDisposable
    {
        /// <summary>
        /// Window procedure signature for the stub's message dispatch. The stub returns the
        /// procedure it replaces.
        /// </summary>
        private delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        [DllImport("win32stub")] private static extern WndProc Win32Stub_SetWndProc(WndProc proc);
        [DllImport("win32stub")] private static extern int Win32Stub_PumpMessages();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate uint GetRegInt(IntPtr section, IntPtr key, int def, IntPtr baseKey);
        /// <summary>
        /// Installs the managed callback as the host's registry-integer export. Passing null
        /// removes it again.
        /// </summary>
        [DllImport("host")] private static extern void Host_SetExports(GetRegInt regInt);

        /// <summary>
        /// Native strings for this class. They are freed in Dispose.
        /// </summary>
        private readonly HostMemory m = new HostMemory();

        public void Dispose()
        {
            m.Dispose();
        }

        // Slip: the host's focus colour was applied only when it was not set (<= 0).
        [Fact]
        public void CockpitTakesTheFocusColourTheHostKeeps()
        {
            var asked = new List<string>();
            GetRegInt regInt = (section, key, def, baseKey) =>
            {
                asked.Add(Marshal.PtrToStringAnsi(section) + "\\" + Marshal.PtrToStringAnsi(key));
                // The value is in Windows COLORREF order, with red in the lowest byte: red 0x40,
                // green 0x80, blue 0xFF.
                return 0x00FF8040;
            };
            Host_SetExports(regInt);
            Color? old = zendador.Controls.Global.Fokusfeldfarbe;
            try
            {
                int env = Module1.ZENDADORInitialize();

                // Initialising must read exactly one registry value: the focus colour under
                // Einstellungen.
                Assert.Equal(new[] { "Einstellungen\\Fokusfeldfarbe" }, asked);
                Assert.Equal(Color.FromArgb(0x40, 0x80, 0xFF), zendador.Controls.Global.Fokusfeldfarbe);
                // The handle returned by initialising maps to the cockpit object until it is
                // released.
                Assert.IsType<zendador.bcockpit>(velrolor.HandleTable.GetEnv(env));
                Module1.ZENDADORRelease(env);
                Assert.Null(velrolor.HandleTable.GetEnv(env));
            }
            finally
            {
                // Clears the export, restores the static colour and keeps the delegate alive until
                // the export no longer points at it.
                Host_SetExports(null);
                zendador.Controls.Global.Fokusfeldfarbe = old;
                GC.KeepAlive(regInt);
            }
        }

        // Slip: the address and bank records were read and freed as 32-bit fields.
        [Fact]
        public void ReceiptFieldsArePostedToTheBookingDialogAndFreed()
        {
            var got = new List<string>();
            WndProc proc = (hWnd, msg, wParam, lParam) =>
            {
                // lParam points at the receipt record. The handler must free it with
                // OCR_FreeDocument after reading it.
                var data = (COCRData*)lParam;
                // The first VAT id is read one pointer size past the list's head, alongside the
                // list's count.
                got.Add(string.Join("|", hWnd, msg, new string(data->belegnr), decimal.FromOACurrency(data->gesamtbetrag), new string(data->adresse.name),
                    new string(data->adresse.ort), new string(data->bank.IBAN), new string(data->ustIds.head + IntPtr.Size), data->ustIds.count));
                Module1.OCR_FreeDocument(data);
                return IntPtr.Zero;
            };
            // The previous procedure is kept so finally can put it back.
            WndProc old = Win32Stub_SetWndProc(proc);
            try
            {
                // 0x8005 is 32773 in decimal, the message number the assertion expects.
                Module1.guOcrMsg = 0x8005;
                var adresse = new pelsaria.Belege.skaocr.OCRAdress { name = "Papier KG", ort = "Graz" };
                var none = new List<string>();
                // Posts the record to window 0x1234, which is 4660 in decimal. The total of 60
                // comes back through FromOACurrency as 60.
                Module1.FinishDocument(new pelsaria.Belege.skaocr.Word[0], (HWND__*)0x1234, pelsaria.Belege.skaocr.BelegType.Eingangsrechnung, new DateTime(2024, 3, 18), 60m, "EUR", 20m,
                    new List<string> { "ATU87654321" }, none, none, new List<string> { "AT483200000012345864" }, "RE-117", false, "Büromaterial", none,
                    new List<pelsaria.Belege.skaocr.OCRAdress> { adresse }, none, none, none, 50m, 10m);
                // Delivers the posted message, so the handler runs before the assertion.
                Win32Stub_PumpMessages();
            }
            finally
            {
                Win32Stub_SetWndProc(old);
                GC.KeepAlive(proc);
            }

            // Exactly one message must arrive. It carries the receipt number, total, address, IBAN
            // and one VAT id.
            Assert.Equal(new[] { "4660|32773|RE-117|60|Papier KG|Graz|AT483200000012345864|ATU87654321|1" }, got);
        }
    }
}

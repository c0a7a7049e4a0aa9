/*
 * Runs each job of the library through the class that the host calls: temp folders, VAT ID checks
 * offline and online, support info, online notices, auto update, tiles, icon colour, DB profiles,
 * credit checks and formulas. Each instance sets the thread culture to de-AT and points the Temp
 * class at a process-wide root; Dispose restores the culture, unloads any AppDomain it made and
 * deletes the instance folder. Jobs that read appSettings run through InDomain in a second
 * AppDomain whose .config holds the setting, where VelrolorSettingsTests makes the assertions.
 * HttpsFiles serves download files over HTTPS on the loopback address, and registry values the
 * tests write are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32;
using velrolor;
using velrolor.AutoUpdate;
using velrolor.Kacheln;
using velrolor.MySQL;
using velrolor.UstidOnline;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Both test classes use static state, including HandleTable, Temp, Global, the registry and
    /// the thread culture, so this collection runs its tests one at a time.
    /// </summary>
    [CollectionDefinition("Velrolor", DisableParallelization = true)]
    public class VelrolorCollection { }

    /// <summary>
    /// 004_velrolor: each job through the class that 005_netwr calls. Forms run under Xvfb and are
    /// only shown modeless.
    /// </summary>
    [Collection("Velrolor")]
    public class VelrolorTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "velrolor-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the culture in
        /// force before de-AT is set.
        /// </summary>
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Static and named by process ID, so every instance in the process shares one root, and
        /// Temp's process folder always lies below it.
        /// </summary>
        private static readonly string tempRoot = Path.Combine(Path.GetTempPath(), "velrolor-temp-" + Process.GetCurrentProcess().Id);
        /// <summary>
        /// Path of the settings key under HKCU, used to put registry values back after a test.
        /// </summary>
        private const string settingsKey = "SOFTWARE\\pelsaria\\settings";

        public VelrolorTests()
        {
            Directory.CreateDirectory(dir);
            // de-AT fixes how the dates such as 01.01.2020 in the XML files and the decimal values
            // are formatted and parsed.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
            velrolor.Temp.Temp.SetTempDir(tempRoot);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = oldCulture;
            // domain is set only by InDomain; unloading it releases the second domain and its
            // .config.
            if (domain != null)
                AppDomain.Unload(domain);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Looks only at fields declared on the runtime type itself; the reflection helper in the
        /// other test class walks the base types as well.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// No test calls InDomain more than once, so this field holds every domain that Dispose has
        /// to unload.
        /// </summary>
        private AppDomain domain;

        /// <summary>
        /// The jobs that read appSettings run in an AppDomain whose .config holds the setting.
        /// </summary>
        private VelrolorSettingsTests InDomain(string key, string value)
        {
            // Writes velrolor.config with the one setting, creates the domain from it and returns
            // a proxy. Because VelrolorSettingsTests derives from MarshalByRefObject, calls on the
            // proxy run inside the other domain.
            return TestDomain.Create<VelrolorSettingsTests>("velrolor", TestDomain.AppSetting(Path.Combine(dir, "velrolor.config"), key, value), out domain);
        }

        /// <summary>
        /// Writes directly into dir; unlike MakeFile in the other test class, it creates no
        /// subfolders.
        /// </summary>
        private string Write(string name, string content)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        // ---------- 1. temp files and folders ----------

        [Fact]
        public void Temp_FilesAndFolders_AreMadeBelowTheProcessFolderAndDeleted()
        {
            // GetTmpDir creates a new folder directly under the process folder, while GetTmpFile
            // returns the process folder joined with the given name.
            string tmpDir = velrolor.Temp.Temp.GetTmpDir();
            string tmpFile = velrolor.Temp.Temp.GetTmpFile("daten.txt");
            File.WriteAllText(tmpFile, "x");

            string processDir = velrolor.Temp.Temp.ProcessDir.FullName;
            Assert.StartsWith(tempRoot, processDir);
            Assert.Equal(processDir, Path.GetDirectoryName(tmpDir));
            Assert.True(Directory.Exists(tmpDir));
            Assert.Equal(Path.Combine(processDir, "daten.txt"), tmpFile);

            velrolor.Temp.Temp.DeleteFile(tmpFile);
            velrolor.Temp.Temp.DeleteDir(tmpDir);
            Assert.False(File.Exists(tmpFile));
            Assert.False(Directory.Exists(tmpDir));
        }

        [Fact]
        public void Temp_GetTmpDirWithTakenName_KeepsTheNameInAFreshFolder()
        {
            // When the name is already taken, the second call puts a folder of the same name into
            // a new subfolder, which makes it two levels below the process folder.
            string first = velrolor.Temp.Temp.GetTmpDir("export");
            string second = velrolor.Temp.Temp.GetTmpDir("export");

            Assert.NotEqual(first, second);
            Assert.Equal("export", Path.GetFileName(second));
            Assert.True(Directory.Exists(second));
            Assert.Equal(velrolor.Temp.Temp.ProcessDir.FullName, Path.GetDirectoryName(Path.GetDirectoryName(second)));
        }

        [Fact]
        public void Temp_ProcessFolderCannotBeMade_Throws()
        {
            // Reflection sets the private temp root to a path below an ordinary file and clears
            // the cached process folder. The next GetTmpDir then has to create the folder, and
            // that fails with an IOException.
            FieldInfo tempDirField = typeof(velrolor.Temp.Temp).GetField("m_sTempDir", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo procDirField = typeof(velrolor.Temp.Temp).GetField("procDir", BindingFlags.NonPublic | BindingFlags.Static);
            object oldProcDir = procDirField.GetValue(null);
            string file = Write("keinordner", "x");
            try
            {
                tempDirField.SetValue(null, Path.Combine(file, "tmp"));
                procDirField.SetValue(null, null);
                Assert.ThrowsAny<IOException>(() => velrolor.Temp.Temp.GetTmpDir());
            }
            finally
            {
                // Restoring both fields keeps the failure from spreading to later tests in the
                // process.
                velrolor.Temp.Temp.SetTempDir(tempRoot);
                procDirField.SetValue(null, oldProcDir);
            }
        }

        [Fact]
        public void CheckUstIDOnline_ReplyWithoutAllKeys_ReturnsFalseWithAMessage()
        {
            var check = new CheckUstIDOnline();
            // The reply carries only ErrorCode. Without the remaining keys, ExtractValuesDE
            // returns false and sets a fixed message in Fehler.
            Assert.False(check.ExtractValuesDE("<params><param><value><array><data><value><string>ErrorCode</string></value><value><string>200</string></value></data></array></value></param></params>"));
            Assert.Equal("Die Antwort der Onlineabfrage konnte nicht ausgewertet werden.", check.Fehler);
        }

        [Fact]
        public void CtrlTrennlinie_WidthZero_DoesNotThrow()
        {
            var line = new velrolor.MySQL.CtrlTrennlinie { Size = new Size(450, 1) };
            // Setting the width to 0 and then growing it again must not throw.
            line.Width = 0;
            line.Width = 10;
        }

        [Fact]
        public void Temp_ClearTmpData_DeletesFoldersOfEndedProcessesOnly()
        {
            string own = velrolor.Temp.Temp.ProcessDir.FullName;
            // A process folder next to the test's own, holding a file, which ClearTmpData has to
            // remove while it keeps the running process's folder.
            string dead = Path.Combine(tempRoot, "1234");
            Directory.CreateDirectory(Path.Combine(dead, "1"));
            File.WriteAllText(Path.Combine(dead, "1", "alt.txt"), "x");

            velrolor.Temp.Temp.ClearTmpData();
            // The deletion may finish after ClearTmpData returns, so the test polls up to 100
            // times at 100 ms, 10 s in all.
            for (int i = 0; i < 100 && Directory.Exists(dead); i++)
                Thread.Sleep(100);

            Assert.False(Directory.Exists(dead));
            Assert.True(Directory.Exists(own));
        }

        // ---------- 2. VAT ID offline ----------

        [Fact]
        public void UStIDoffline_ChecksTheCountryPattern()
        {
            // Spaces inside the ID are ignored. With the second argument true, a German ID needs
            // nine digits, so DE plus eight digits fails; with false it passes. CHE plus nine
            // digits fails either way.
            Assert.True(velrolor.UStID.UStIDoffline.IsUStID("ATU12345678", true));
            Assert.True(velrolor.UStID.UStIDoffline.IsUStID("DE 123 456 789", true));
            Assert.False(velrolor.UStID.UStIDoffline.IsUStID("DE12345678", true));
            Assert.True(velrolor.UStID.UStIDoffline.IsUStID("DE12345678", false));
            Assert.False(velrolor.UStID.UStIDoffline.IsUStID("CHE123456789", false));
        }

        // ---------- 3. VAT ID online (stand-in service) ----------

        private UstidOnline.UstidOnlineServer StartUstidService()
        {
            // Two register entries: one valid ID with its address, and one whose validity ran from
            // 2010 to 2015.
            string register = Write("register.xml", "<register>" +
                "<ustid id=\"ATU12345678\" name=\"Muster GmbH\" strasse=\"Hauptstraße 1\" plz=\"1010\" ort=\"Wien\" />" +
                "<ustid id=\"ATU87654321\" name=\"Alt KG\" ort=\"Graz\" gueltig_ab=\"01.01.2010\" gueltig_bis=\"31.12.2015\" />" +
                "</register>");
            var server = new UstidOnline.UstidOnlineServer(register);
            // FreePort releases the port it found, and Start then binds that same number.
            server.Start(TestDomain.FreePort());
            return server;
        }

        [Fact]
        public void CheckUstIDOnline_QualifiedRequest_ReportsEachField()
        {
            using (var server = StartUstidService())
                InDomain("velrolor.UstidOnline.Url", server.Url).UstidQualified();
        }

        [Fact]
        public void CheckUstIDOnline_ExpiredId_IsInvalidWithItsPeriod()
        {
            using (var server = StartUstidService())
                InDomain("velrolor.UstidOnline.Url", server.Url).UstidExpired();
        }

        [Fact]
        public void CheckUstIDOnline_NoServiceOrNoCountry_SaysWhy()
        {
            // The URL points at a freshly found port with no listener, so the request fails to
            // connect.
            InDomain("velrolor.UstidOnline.Url", "http://127.0.0.1:" + TestDomain.FreePort() + "/evatrRPC").UstidNoService();
        }

        // ---------- 4. support info ----------

        [Fact]
        public void Anwenderinfos_WritesTheXmlAndDeletesIt()
        {
            // Writes Anwenderinformationen.xml with the name, serial, DB and version as attributes
            // of the root element and returns its path.
            string path = velrolor.Supportanfrage.Anwenderinfos.CreateAnwenderInfos("Muster GmbH", "4711", "MySQL", "2305");

            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            Assert.Equal("Anwenderinformationen.xml", Path.GetFileName(path));
            Assert.Equal("Muster GmbH", doc.DocumentElement.GetAttribute("name"));
            Assert.Equal("4711", doc.DocumentElement.GetAttribute("serial"));
            Assert.Equal("MySQL", doc.DocumentElement.GetAttribute("db"));
            Assert.Equal("2305", doc.DocumentElement.GetAttribute("version"));

            velrolor.Supportanfrage.Anwenderinfos.DeleteAnwenderInfos(path);
            Assert.False(File.Exists(path));
        }

        // ---------- 5. online notices ----------

        [Fact]
        public void OnlineInfo_TakesNoticesOfTheVersionThatAreDue()
        {
            // Only notice 1 counts: its von–bis range contains 2305 and its date has passed.
            // Notice 2's range ends at 2299, and notice 3 is dated 2099.
            string file = Write("efinfo.xml", "<root>" +
                "<info id=\"1\" titel=\"Aktion\" von=\"2300\" bis=\"2399\" text=\"t\" datum=\"01.01.2020\" />" +
                "<info id=\"2\" titel=\"Alt\" von=\"2200\" bis=\"2299\" text=\"t\" datum=\"01.01.2020\" />" +
                "<info id=\"3\" titel=\"Später\" von=\"2300\" bis=\"2399\" text=\"t\" datum=\"01.01.2099\" />" +
                "</root>");
            // The constructor is private, so it is found and called by reflection; its third
            // argument, 2305, is the version the ranges are checked against.
            ConstructorInfo ctor = typeof(OnlineInfo).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(IWin32Window), typeof(string), typeof(int), typeof(int), typeof(bool) }, null);
            object onlineInfo = ctor.Invoke(new object[] { null, file, 2305, 4711, false });
            ((Task)typeof(OnlineInfo).GetMethod("FetchOnlineInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(onlineInfo, null)).Wait();

            var infos = (List<Info>)Field(onlineInfo, "infos");
            Assert.Equal(new[] { "Aktion" }, infos.Select(i => i.Titel));
        }

        [Fact]
        public void OnlineInfoDlg_DontShowAgain_IsKeptAndShowSkipsTheNotice()
        {
            // Next(99999) gives 0 to 99998, so the ID falls between 900000 and 999998 and the
            // registry value is unlikely to clash with other IDs.
            int id = 900000 + new Random().Next(99999);
            try
            {
                var info = new Info { Id = id, Titel = "Hinweis", Text = "Text", Link = "https://www.pelsaria.example/", Von = 0, Bis = 9999, Datum = DateTime.Today };
                using (var dlg = new OnlineInfoDlg(info))
                {
                    // Ticking the box and closing stores 1 under OnlineInfo\DontShow for this ID.
                    dlg.Show();
                    ((CheckBox)Field(dlg, "cbNichtMehrAnzeigen")).Checked = true;
                    dlg.Close();
                }
                Assert.Equal(1, Reg.GetInt(Reg.Section.OnlineInfo, Reg.Key.DontShow, id.ToString(), 0));

                string file = Write("efinfo.xml", "<root><info id=\"" + id + "\" titel=\"Hinweis\" von=\"0\" bis=\"9999\" text=\"t\" datum=\"01.01.2020\" /></root>");
                OnlineInfo.Show(null, file, 2305, 4711, true); // returns: the only notice is marked
            }
            finally
            {
                // The key may not exist if the dialog never wrote it, hence the null-conditional
                // call.
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(settingsKey + "\\OnlineInfo\\DontShow", true))
                    rk?.DeleteValue(id.ToString(), false);
            }
        }

        // ---------- 6. auto update ----------

        /// <summary>
        /// HTTPS file server on 127.0.0.1 with a throw-away certificate (openssl), for the HTTPS
        /// download helper.
        /// </summary>
        private sealed class HttpsFiles : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; the listener keeps it bound for the
            /// server's whole life.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly X509Certificate2 cert;
            private readonly Dictionary<string, byte[]> files;
            /// <summary>
            /// The global callback in force at construction is kept so that Dispose can put it
            /// back.
            /// </summary>
            private readonly RemoteCertificateValidationCallback oldCallback = ServicePointManager.ServerCertificateValidationCallback;
            public readonly string Url;

            public HttpsFiles(string dir, Dictionary<string, byte[]> files)
            {
                this.files = files;
                string key = Path.Combine(dir, "k.pem"), crt = Path.Combine(dir, "c.pem"), pfx = Path.Combine(dir, "c.pfx");
                Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -subj /CN=127.0.0.1 -days 2 -keyout {key} -out {crt}");
                Run("openssl", $"pkcs12 -export -in {crt} -inkey {key} -out {pfx} -passout pass:x -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
                // The PFX carries both the certificate and its private key, which
                // AuthenticateAsServer needs.
                cert = new X509Certificate2(pfx, "x");
                // Every server certificate is accepted for all requests in this AppDomain until
                // Dispose, so the client trusts the self-signed one.
                ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                listener.Start();
                Url = "https://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
                // A background accept thread does not keep the process alive after a test ends.
                new Thread(Accept) { IsBackground = true }.Start();
            }

            private static void Run(string exe, string args)
            {
                using (var p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardError = true }))
                {
                    // Standard error is read to the end before WaitForExit, so a full pipe cannot
                    // block openssl.
                    p.StandardError.ReadToEnd();
                    p.WaitForExit();
                }
            }

            private void Accept()
            {
                while (true)
                {
                    TcpClient client;
                    // AcceptTcpClient throws once Dispose stops the listener, and that ends the
                    // loop.
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }

            private void Serve(TcpClient client)
            {
                try
                {
                    using (client)
                    using (var ssl = new SslStream(client.GetStream()))
                    {
                        // TLS 1.2 only, with no client certificate and no revocation check.
                        ssl.AuthenticateAsServer(cert, false, SslProtocols.Tls12, false);
                        var reader = new StreamReader(ssl, Encoding.ASCII);
                        string[] request = reader.ReadLine().Split(' ');
                        // The request headers are read and discarded up to the blank line that
                        // ends them.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        byte[] body;
                        // The key is the path without its leading slash: "/setup.exe" looks up
                        // "setup.exe".
                        bool found = files.TryGetValue(request[1].TrimStart('/'), out body);
                        // Content-Length gives the client the body size, and Connection: close
                        // tells it that each connection carries one request.
                        byte[] head = Encoding.ASCII.GetBytes(found
                            ? "HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"
                            : "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        ssl.Write(head, 0, head.Length);
                        // The body is sent only for GET, so a HEAD request gets the size from
                        // Content-Length alone.
                        if (found && request[0] == "GET")
                            ssl.Write(body, 0, body.Length);
                    }
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                listener.Stop();
                ServicePointManager.ServerCertificateValidationCallback = oldCallback;
            }
        }

        /// <summary>
        /// Builds one update entry from an XML element; the bool becomes is_hauptversion 1 or 0.
        /// </summary>
        private static OnlineUpdate Update(int nr, string link, bool hauptversion)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(string.Format("<update nr=\"{0}\" name=\"Update {0}\" link=\"{1}\" releasedat=\"01.03.2024\" info=\"Fehlerbehebungen\" is_hauptversion=\"{2}\" />",
                nr, link, hauptversion ? 1 : 0));
            return new OnlineUpdate(doc.DocumentElement);
        }

        [Fact]
        public void AutoUpdate_ReadsTheListAndKeepsNewerDownloadableUpdates()
        {
            var files = new Dictionary<string, byte[]> { { "setup2310.exe", new byte[100] }, { "setup2401.exe", new byte[200] } };
            using (var server = new HttpsFiles(dir, files))
            {
                string list = Write("efupdate.xml", "<root>" +
                    $"<update nr=\"2301\" name=\"23.01\" link=\"{server.Url}setup2301.exe\" releasedat=\"01.01.2023\" info=\"alt\" />" +
                    $"<update nr=\"2310\" name=\"23.10\" link=\"{server.Url}setup2310.exe\" releasedat=\"01.10.2023\" info=\"Fehlerbehebungen\" is_hauptversion=\"0\" />" +
                    $"<update nr=\"2311\" name=\"23.11\" link=\"{server.Url}fehlt.exe\" releasedat=\"01.11.2023\" info=\"nicht am Server\" />" +
                    $"<update nr=\"2401\" name=\"2024\" link=\"{server.Url}setup2401.exe\" releasedat=\"01.01.2024\" info=\"Jahresversion\" is_hauptversion=\"1\" />" +
                    "</root>");

                // 2301 is not newer than 2305, and 2311's file gives 404 on the server, so only
                // 2310 and 2401 remain. FileSize is the 100 bytes the server reports for
                // setup2310.exe.
                var autoUpdate = new velrolor.AutoUpdate.AutoUpdate(list, 2305);
                autoUpdate.FetchOnlineUpdates();

                Assert.Equal(new[] { 2310, 2401 }, autoUpdate.OnlineUpdates.Keys.OrderBy(k => k));
                Assert.Equal(100, autoUpdate.OnlineUpdates[2310].FileSize);
                Assert.Equal(Protocol.HTTPS, autoUpdate.OnlineUpdates[2401].TransferProtocol);
                // The static flag is set because the kept update 2401 is marked as a major
                // version.
                Assert.True(velrolor.AutoUpdate.AutoUpdate.IsJahresVersionVerfuegbar);
            }
        }

        [Fact]
        public void AutoUpdate_UpdateAlreadyDismissed_ShowsNoDialog()
        {
            object old = Registry.GetValue("HKEY_CURRENT_USER\\" + settingsKey, "AutoUpdateState", null);
            try
            {
                // A stored state of 2310 marks update 2310 as already dismissed, so ShowDialog
                // returns an empty string without showing anything.
                Reg.WriteEFibuInt(Reg.Key.AutoUpdateState, 2310);
                // A null list means nothing is fetched; the update is put straight into
                // OnlineUpdates.
                var autoUpdate = new velrolor.AutoUpdate.AutoUpdate(null, 2305);
                autoUpdate.OnlineUpdates[2310] = Update(2310, "https://127.0.0.1/setup.exe", false);

                Assert.Equal(string.Empty, autoUpdate.ShowDialog(null, false));
            }
            finally
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(settingsKey))
                {
                    // When the value did not exist before, it is deleted, so the key ends up as it
                    // was found.
                    if (old == null) rk.DeleteValue("AutoUpdateState", false);
                    else rk.SetValue("AutoUpdateState", old);
                }
            }
        }

        [Fact]
        public void AutoUpdateDlg_MajorUpdateNeedsTheLicenceTick_CancelStopsTheDownload()
        {
            var autoUpdate = new velrolor.AutoUpdate.AutoUpdate(null, 2305);
            autoUpdate.OnlineUpdates[2401] = Update(2401, "https://127.0.0.1/setup2401.exe", true);
            using (var dlg = new AutoUpdateDlg { AutoUpdate = autoUpdate })
            {
                dlg.Show();
                // A major-version update shows the licence tick box, and the ReadMe button does
                // not close the dialog.
                Assert.True(((CheckBox)Field(dlg, "cbWirklichAbrufen")).Visible);
                Assert.Equal(DialogResult.None, ((Button)Field(dlg, "btnReadMe")).DialogResult);

                var cancel = new CancellationTokenSource();
                // The private token source is replaced by one the test holds, so the cancel can be
                // observed.
                typeof(AutoUpdateDlg).GetField("cancelSource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dlg, cancel);
                ((Button)Field(dlg, "btnCancel")).PerformClick();
                Assert.True(cancel.IsCancellationRequested);
            }
            // The dialog ran without its own modal loop: the messages it left are handled here, or the
            // next modal dialog of this thread would take them and close at once.
            Application.DoEvents();
        }

        [Fact]
        public void HttpHelper_DownloadOverALongerFile_LeavesOnlyTheNewContent()
        {
            // 3000 bytes of known content overwrite a 5000-byte file. The file must then equal the
            // content exactly, so no bytes from the longer old file may remain past 3000.
            byte[] content = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            using (var server = new HttpsFiles(dir, new Dictionary<string, byte[]> { { "setup.exe", content } }))
            {
                string dest = Path.Combine(dir, "setup.exe");
                File.WriteAllBytes(dest, new byte[5000]);
                var loaded = new List<long>();

                // Result blocks until the download task ends.
                bool ok = new HttpHelper().DownloadFile(server.Url + "setup.exe", dest, new LoadedList(loaded), CancellationToken.None).Result;

                Assert.True(ok);
                Assert.Equal(content, File.ReadAllBytes(dest));
                // The last progress report equals the full size, 3000 bytes.
                Assert.Equal(3000, loaded.Last());
            }
        }

        /// <summary>
        /// Records every progress value the download reports, in order.
        /// </summary>
        private class LoadedList : velrolor.AutoUpdate.Helper.IDownloadState
        {
            private readonly List<long> list;
            public LoadedList(List<long> list) { this.list = list; }
            public void Loaded(long loaded) { list.Add(loaded); }
        }

        // ---------- 7. tiles ----------

        private delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Installs a managed procedure as the host window's procedure and returns the one
        /// installed before, which the test puts back in finally.
        /// </summary>
        [DllImport("win32stub")] private static extern WndProc Win32Stub_SetWndProc(WndProc proc);
        [DllImport("win32stub")] private static extern int Win32Stub_PumpMessages();
        /// <summary>
        /// Kept in a static field so the delegate is not collected while native code still holds a
        /// pointer to it.
        /// </summary>
        private static WndProc hostWndProc;

        /// <summary>
        /// Three tiles; in the last one, id 32 and image_id 17 differ, so the saved layout must
        /// keep the id rather than the image.
        /// </summary>
        private const string kachelXml = "<root>" +
            "<kachel id=\"0\" image_id=\"0\" text=\"Buchen\" />" +
            "<kachel id=\"5\" image_id=\"5\" text=\"Kontenblatt\" />" +
            "<kachel id=\"32\" image_id=\"17\" text=\"E-Bilanz\" />" +
            "</root>";

        [Fact]
        public void Kacheln_InitShowSizeDestroy_KeepsTheLayout()
        {
            string path = Write("kacheln.xml", kachelXml);
            var kacheln = new velrolor.Kacheln.Kacheln();

            // Init loads the layout file and returns a nonzero window handle; Show and OnSize lay
            // the tiles out in a 640 × 330 area.
            IntPtr hwnd = kacheln.Init(path);
            kacheln.Show();
            kacheln.OnSize(640, 330);

            Assert.NotEqual(IntPtr.Zero, hwnd);
            Assert.Equal(3, Global.gButtonContainer.Controls.Count);
            Assert.Equal(new[] { "Buchen", "Kontenblatt", "E-Bilanz" }, Global.Buttons.Select(b => b.Text));

            string saved = Path.Combine(dir, "gespeichert.xml");
            // OnDestroy writes the current order of tile IDs to the given file.
            kacheln.OnDestroy(saved);
            XmlDocument doc = new XmlDocument();
            doc.Load(saved);
            Assert.Equal(new[] { "0", "5", "32" }, doc.SelectNodes("/root/kachel/@id").Cast<XmlNode>().Select(n => n.Value));
        }

        [Fact]
        public void ButtonContainer_RightDragOntoAnotherTile_MovesItThere()
        {
            var kacheln = new velrolor.Kacheln.Kacheln();
            kacheln.Init(Write("kacheln.xml", kachelXml));
            kacheln.Show();
            kacheln.OnSize(640, 330);
            // The real cursor is moved, so its position is kept and restored in finally.
            Point cursor = Cursor.Position;
            try
            {
                ButtonContainer container = Global.gButtonContainer;
                BigButton buchen = Global.Buttons[0];
                // Points 75, 75 inside the first and third tiles, converted to screen coordinates.
                Point start = container.PointToScreen(buchen.RealLocation + new Size(75, 75));
                Point ziel = container.PointToScreen(Global.Buttons[2].RealLocation + new Size(75, 75));
                Cursor.Position = start;
                // The drag reads the cursor position, so the test first checks that the move
                // really took effect.
                Assert.Equal(start, Cursor.Position);

                // A right drag of the first tile onto the third moves it to the end, and the other
                // tiles move up one place.
                container.BtnRightMouseDown(buchen, new Point(75, 75));
                Cursor.Position = ziel;
                Assert.Equal(ziel, Cursor.Position);
                container.BtnRightMouseMove(buchen, new Point(75, 75));
                container.BtnRightMouseUp(buchen, new Point(75, 75));

                Assert.Equal(new[] { "Kontenblatt", "E-Bilanz", "Buchen" }, Global.Buttons.Select(b => b.Text));
            }
            finally
            {
                Cursor.Position = cursor;
                kacheln.OnDestroy(Path.Combine(dir, "gespeichert.xml"));
            }
        }

        [Fact]
        public void ButtonContainer_SevenTilesIn4x2Panel_StayInsideThePanel()
        {
            // Seven tiles, ids and images 0 to 6, texts K0 to K6.
            string xml = "<root>" + string.Concat(Enumerable.Range(0, 7).Select(i => "<kachel id=\"" + i + "\" image_id=\"" + i + "\" text=\"K" + i + "\" />")) + "</root>";
            var kacheln = new velrolor.Kacheln.Kacheln();
            kacheln.Init(Write("kacheln.xml", xml));
            kacheln.Show();
            kacheln.OnSize(640, 330);
            try
            {
                ButtonContainer container = Global.gButtonContainer;
                Assert.Equal(7, Global.Buttons.Count);
                // Every tile must be visible and lie fully inside the container's height.
                Assert.All(Global.Buttons, b => Assert.True(b.Visible && b.RealLocation.Y >= 0 && b.RealLocation.Y + b.Height <= container.ClientSize.Height, b.Text + " at " + b.RealLocation));
            }
            finally
            {
                kacheln.OnDestroy(Path.Combine(dir, "gespeichert.xml"));
            }
        }

        [Fact]
        public void Kacheln_MissingFile_GivesTheDefaultTiles()
        {
            // For a layout path with no file, Load falls back to 12 default tiles; the sixth is
            // the sum and balance list, with image 18.
            Global.Load(Path.Combine(dir, "fehlt.xml"));
            Assert.Equal(12, Global.Buttons.Count);
            Assert.Equal(velrolor.Kacheln.Kacheln.KachelMenuID.Summen_und_Saldenliste, Global.Buttons[5].Kachel.id);
            Assert.Equal(18, Global.Buttons[5].Kachel.image_id);
        }

        [Fact]
        public void BigButton_Click_PostsTheMenuCommandOnlyWhenTheHostAllowsIt()
        {
            var commands = new List<long>();
            bool erlaubt = true;
            // The host procedure answers the check message with 1 or 0, depending on erlaubt, and
            // records the wParam of every WM_COMMAND it receives.
            hostWndProc = (h, msg, w, l) =>
            {
                if (msg == 0x8001) return new IntPtr(erlaubt ? 1 : 0);
                if (msg == Win32.WM_COMMAND) commands.Add(w.ToInt64());
                return IntPtr.Zero;
            };
            WndProc old = Win32Stub_SetWndProc(hostWndProc);
            try
            {
                Global.hMainWnd = new IntPtr(0x1234);
                // The check message the tile sends is the number the host procedure tests for
                // above.
                Global.iWMA_CHECKCOMMAND = 0x8001;
                // Maps the tile's menu ID to command 40005, which is the wParam expected in
                // WM_COMMAND.
                Global.AddMenuID(velrolor.Kacheln.Kacheln.KachelMenuID.Kontenblatt, 40005);
                var button = new BigButton(new Global.KachelInfo(velrolor.Kacheln.Kacheln.KachelMenuID.Kontenblatt, 5, "Kontenblatt")) { Size = new Size(150, 150) };
                // OnMouseUp is protected, so it is called by reflection instead of simulating a
                // real click.
                MethodInfo mouseUp = typeof(BigButton).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);

                mouseUp.Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0) });
                erlaubt = false;
                // The second click happens while the host refuses, so only one command may come
                // through.
                mouseUp.Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0) });
                // Commands are posted, not sent, so they reach the host procedure only when the
                // stub pumps its messages.
                Win32Stub_PumpMessages();

                Assert.Equal(new long[] { 40005 }, commands);
            }
            finally
            {
                Win32Stub_SetWndProc(old);
                // Resets the check message to 0, so tile clicks in later tests do not send it.
                Global.iWMA_CHECKCOMMAND = 0;
            }
        }

        // ---------- 8. icon colour ----------

        [Fact]
        public void ColorProgressBar_PaintsTheIconColourAndWhiteWithoutABrush()
        {
            IconColor old = IconSet.IconColor;
            try
            {
                IconSet.SetIconColor(IconColor.Green);
                Assert.Equal(IconColor.Green, IconSet.IconColor);
                using (var bar = new ColorProgressBar { Size = new Size(104, 20), Maximum = 100, Value = 100 })
                using (var bmp = new Bitmap(104, 20))
                {
                    bar.DrawToBitmap(bmp, new Rectangle(0, 0, 104, 20));
                    // With Value at Maximum, the pixel at 10, 10 lies in the filled part and must
                    // have the icon colour green.
                    Assert.Equal(IconSet.Green.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
                }

                // White is painted as well, at half value, and must not throw.
                IconSet.SetIconColor(IconColor.White);
                using (var bar = new ColorProgressBar { Size = new Size(104, 20), Maximum = 100, Value = 50 })
                using (var bmp = new Bitmap(104, 20))
                    bar.DrawToBitmap(bmp, new Rectangle(0, 0, 104, 20));
            }
            finally
            {
                IconSet.SetIconColor(old);
            }
        }

        // ---------- 9. DB connection profiles ----------

        [Fact]
        public void MySQLConfigXml_KeepsProfilesWithEncryptedPasswords()
        {
            string path = Path.Combine(dir, "dbconfig.xml");
            var xml = new MySQLConfigXml(path);
            string name = xml.GetFreeConfigNameRec(DBConfig.Engine.ENG_MYSQL, 0);
            // The first free name for MySQL is "Neue Konfiguration"; once it is taken, the next is
            // "Neue Konfiguration 1".
            xml.Add(DBConfig.Engine.ENG_MYSQL, name, new DBConfig { engine = DBConfig.Engine.ENG_MYSQL, mysql_host = "db1", mysql_user = "fibu", mysql_password = "geheim", mysql_port = 3306, mysql_db = "efibu" });
            xml.Add(DBConfig.Engine.ENG_MSSQL, "Server", new DBConfig { engine = DBConfig.Engine.ENG_MSSQL, mssql_host = "sql1", mssql_user = "sa", mssql_password = "pw", mssql_odbc = "SQL Server", mssql_db = "efibu" });

            Assert.Equal("Neue Konfiguration", name);
            Assert.Equal("Neue Konfiguration 1", xml.GetFreeConfigNameRec(DBConfig.Engine.ENG_MYSQL, 0));
            // The password is stored encrypted; the reloaded profile gives back "geheim".
            Assert.DoesNotContain("geheim", File.ReadAllText(path));

            var reloaded = new MySQLConfigXml(path);
            var config = new DBConfig();
            Assert.True(reloaded.Get(DBConfig.Engine.ENG_MYSQL, name, config));
            Assert.Equal("geheim", config.mysql_password);
            Assert.Equal(3306, config.mysql_port);
            Assert.Equal(new[] { "Server" }, reloaded.GetNames(DBConfig.Engine.ENG_MSSQL));

            // Remove writes the file, as a new instance that reads it finds no MSSQL profiles
            // left.
            Assert.True(reloaded.Remove(DBConfig.Engine.ENG_MSSQL, "Server"));
            Assert.Empty(new MySQLConfigXml(path).GetNames(DBConfig.Engine.ENG_MSSQL));
        }

        // ---------- 10. credit check ----------

        [Fact]
        public void Bonitaet_ChecksAgainstTheRegisterAndRejectsABadBirthDate()
        {
            // The register holds one login, one person rated Gut and one company rated Schlecht;
            // the path goes to the other domain as an appSetting.
            InDomain("pelsaria.Bonitaet.Register", Write("bonitaet.xml", "<register><login name=\"anna\" password=\"pw\" />" +
                "<person nachname=\"Muster\" vorname=\"Max\" geburtsdatum=\"1970-05-01\" plz=\"1010\" bonitaet=\"Gut\" />" +
                "<firma name=\"Alt KG\" plz=\"8010\" bonitaet=\"Schlecht\" /></register>")).Bonitaet();
        }

        // ---------- 11. formula ----------

        [Fact]
        public void Calculator_EvaluatesWithPrecedenceAndSignedOperands()
        {
            // Multiplication binds tighter, 2 + 12 = 14; subtraction works left to right, (8 − 3)
            // − 2 = 3; a sign after an operator belongs to the number, 6 / −2 − 1 = −4; division
            // keeps decimals, 5 / 2 = 2.5.
            Assert.Equal(14m, Calculator.Formula("2 + 3 * 4"));
            Assert.Equal(3m, Calculator.Formula("8-3-2"));
            Assert.Equal(-6m, Calculator.Formula("2*-3"));
            Assert.Equal(-4m, Calculator.Formula("6/-2-1"));
            Assert.Equal(2.5m, Calculator.Formula("5/2"));

            decimal result;
            // An operand that is not a number makes TryFormula return false and set the result to
            // 0.
            Assert.False(Calculator.TryFormula("2*x", out result));
            Assert.Equal(0m, result);
        }
    }

    /// <summary>
    /// Runs in the AppDomain that VelrolorTests.InDomain makes, with the setting in its .config.
    /// </summary>
    public class VelrolorSettingsTests : MarshalByRefObject
    {
        public VelrolorSettingsTests()
        {
            // The second domain gets the same de-AT culture that VelrolorTests' constructor sets.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
        }

        public void UstidQualified()
        {
            var check = new CheckUstIDOnline();
            // Name, town and postcode match the register and give 'A'; the street differs from the
            // register's and gives 'B'. The request goes out as a qualified check.
            bool ok = check.CheckUStIDOnline(Land.Deutschland, "DE123456789", "ATU12345678", "Muster GmbH", "Nebenweg 2", "1010", "Wien", false, "", "", "", "", "");

            Assert.True(ok, check.Fehler);
            Assert.Equal(200, check.ErrorCode);
            Assert.Equal('A', check.ErgName);
            Assert.Equal('A', check.ErgOrt);
            Assert.Equal('A', check.ErgPlz);
            Assert.Equal('B', check.ErgStrasse);
            Assert.True(check.QualifiziertGeprüft);
            Assert.Equal(DateTime.Today, check.Datum.Date);
            Assert.Contains("UstId_2", check.Xml);
            // The query string carries the second ID and the company name, with the space encoded
            // as +.
            Assert.Contains("UstId_2=ATU12345678&Firmenname=Muster+GmbH", check.Url);
        }

        public void UstidExpired()
        {
            var check = new CheckUstIDOnline();
            // The ID's validity ended in 2015, so the check fails with code 204 and names the
            // period in Fehler.
            bool ok = check.CheckUStIDOnline(Land.Deutschland, "DE123456789", "ATU87654321", "", "", "", "", false, "", "", "", "", "");

            Assert.False(ok);
            Assert.Equal(204, check.ErrorCode);
            Assert.Equal("01.01.2010", check.GültigAb);
            Assert.Contains("von 01.01.2010 bis 31.12.2015 gültig", check.Fehler);
        }

        public void UstidNoService()
        {
            var check = new CheckUstIDOnline();
            // No server listens at the configured URL, so the request fails with a general
            // message.
            Assert.False(check.CheckUStIDOnline(Land.Deutschland, "DE123456789", "ATU12345678", "", "", "", "", false, "", "", "", "", ""));
            Assert.StartsWith("Die Onlineabfrage konnte nicht durchgeführt werden", check.Fehler);

            check = new CheckUstIDOnline();
            // For Land.Oesterreich no URL is available, and CheckUStIDOnline says so.
            Assert.False(check.CheckUStIDOnline(Land.Oesterreich, "", "ATU12345678", "", "", "", "", false, "", "", "", "", ""));
            Assert.Equal("Es ist keine Webadresse für die Überprüfung der UStID vorhanden.", check.Fehler);
        }

        public void Bonitaet()
        {
            HttpStatusCode code;
            string result;

            // The person matches the register, giving Gut with status 200; the company gives
            // Schlecht.
            var person = velrolor.Bonitaet.Helper.PruefePerson(out code, out result, "anna", "pw", true, "Muster", "Max", "01.05.1970",
                "Gasse 1", "1010", "Wien", "K1", "A1", false, "", "", "", "", "");
            Assert.Equal(pelsaria.Bonitaet.Search.Bonitaet.Gut, person);
            Assert.Equal(HttpStatusCode.OK, code);

            var firma = velrolor.Bonitaet.Helper.PruefeFirma(out code, out result, "anna", "pw", "Alt KG", "", "", "8010", "Graz", "", "", false, "", "", "", "", "");
            Assert.Equal(pelsaria.Bonitaet.Search.Bonitaet.Schlecht, firma);

            // A birth date that cannot be parsed returns 0 and status code 0 with a message,
            // before any request is made.
            Assert.Equal(0, (int)velrolor.Bonitaet.Helper.PruefePerson(out code, out result, "anna", "pw", true, "Muster", "Max", "kein Datum",
                "", "1010", "Wien", "", "", false, "", "", "", "", ""));
            Assert.Equal((HttpStatusCode)0, code);
            Assert.Equal("Das Geburtsdatum ist kein gültiges Datum.", result);

            // A wrong password gives Unauthorized, and result holds the text Fehlermeldung builds
            // for that code.
            velrolor.Bonitaet.Helper.PruefeFirma(out code, out result, "anna", "falsch", "Alt KG", "", "", "8010", "Graz", "", "", false, "", "", "", "", "");
            Assert.Equal(HttpStatusCode.Unauthorized, code);
            Assert.Equal(velrolor.Bonitaet.Helper.Fehlermeldung(code, null), result);
        }
    }
}

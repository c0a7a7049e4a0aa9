/*
 * Drives the classes that the host's bridge functions call, one job per test, and checks their
 * results, the files they write and the state of their form controls. Each instance gets its own
 * temp folder, made in the constructor and deleted in Dispose, so file tests do not see each
 * other's output. Field reaches private controls by reflection, which lets form tests fill fields
 * and click buttons the way a user would. OnOwnThread runs modal dialogs on a fresh STA thread and
 * rethrows whatever they threw. Registry keys and environment variables that a test changes are
 * put back in finally blocks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using velrolor;
using velrolor.Fortschrittsdialog;
using velrolor.MySQL;
using velrolor.RegEditor;
using velrolor.Zip;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The velrolor classes that 005_netwr's bridge functions call, each job through the class.
    /// Forms run under Xvfb, shown modeless or ended by their own worker.
    /// </summary>
    [Collection("Velrolor")]
    public class VelrolorBridgeTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each instance's folder apart from those of other instances and
        /// from any folder an earlier run left behind.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "velrolorbridge-" + Guid.NewGuid().ToString("N"));

        public VelrolorBridgeTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // A file that is still open can make the recursive delete throw; an IOException here
            // is swallowed so that cleanup does not fail a test that already passed.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Walks from the runtime type up through its base types, because GetField with
        /// BindingFlags.Instance does not return private fields declared on a base class.
        /// ProfilDlg, for example, inherits its controls from ConfigDlg. When no type in the chain
        /// has the field, it throws MissingFieldException carrying the name, rather than a null
        /// reference surfacing later at the cast.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// A modal dialog runs on a thread of its own: under Mono a form answers only the thread
        /// whose message queue it was made on, and earlier tests may have taken the test thread's.
        /// </summary>
        private static void OnOwnThread(Action action)
        {
            // Keeps what the action threw: an exception left unhandled on a background thread
            // would end the whole process instead of failing just this test.
            Exception error = null;
            // IsBackground means a dialog that never closes does not keep the test process alive
            // after the Join below gives up.
            Thread thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } }) { IsBackground = true };
            // Windows Forms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join waits at most 60000 ms, so a dialog that never ends fails the test with this
            // message instead of hanging the run.
            Assert.True(thread.Join(60000), "the dialog did not end");
            // The original exception is passed as the inner exception, so its stack trace survives
            // the rethrow on the test thread.
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>
        /// The name may contain subfolders, as in "quelle/belege/b.txt"; they are created first,
        /// because WriteAllText throws DirectoryNotFoundException for a folder that does not exist.
        /// </summary>
        private string MakeFile(string name, string text)
        {
            string file = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>
        /// The table must hand out nonzero handles (OpenArchive returns 0 for failure), distinct
        /// handles for distinct objects, and null for a deleted handle while other handles keep
        /// their objects.
        /// </summary>
        [Fact]
        public void HandleTable_HandsOutHandlesAndForgetsDeletedOnes()
        {
            object a = new object(), b = new object();
            int ha = HandleTable.AddEnv(a), hb = HandleTable.AddEnv(b);
            Assert.NotEqual(0, ha);
            Assert.NotEqual(ha, hb);
            Assert.Same(a, HandleTable.GetEnv(ha));
            HandleTable.DelEnv(ha);
            Assert.Null(HandleTable.GetEnv(ha));
            Assert.Same(b, HandleTable.GetEnv(hb));
            // hb is deleted as well, so the static table holds no leftover entries for later
            // tests.
            HandleTable.DelEnv(hb);
        }

        [Fact]
        public void Zip_PacksListsAndUnpacks()
        {
            string a = MakeFile("quelle/a.txt", "Alpha");
            MakeFile("quelle/belege/b.txt", "Beta");
            string zip = Path.Combine(dir, "archiv.zip");

            // CreateArchive returns a HandleTable handle, and every later ZipArchive call takes
            // that handle instead of an object.
            int env = ZipArchive.CreateArchive();
            ZipArchive.SetSilent(env);
            ZipArchive.SetCompressionLevel(env, 9);
            Assert.True(ZipArchive.AddFile(env, a));
            // AddDirectory stores the folder's file as belege/b.txt, relative to the parent of the
            // added folder, while AddFile puts a.txt at the root; the entry names asserted after
            // reopening show both.
            Assert.True(ZipArchive.AddDirectory(env, Path.Combine(dir, "quelle", "belege")));
            // For a path with no file, AddFile returns false instead of throwing, and the archive
            // still packs its other entries.
            Assert.False(ZipArchive.AddFile(env, Path.Combine(dir, "fehlt.txt")));
            Assert.True(ZipArchive.Packen(env, zip));
            ZipArchive.FreeArchive(env);

            env = ZipArchive.OpenArchive(zip, true);
            Assert.Equal(2, ZipArchive.GetEntrieCount(env));
            // Entry names use forward slashes and keep the order in which the entries were added.
            Assert.Equal(new[] { "a.txt", "belege/b.txt" }, ZipArchive.GetEntrieNames(env));
            string ziel = Path.Combine(dir, "ziel");
            Assert.True(ZipArchive.Entpacken(env, ziel));
            Assert.Equal("Beta", File.ReadAllText(Path.Combine(ziel, "belege", "b.txt")));
            string einzeln = Path.Combine(dir, "einzeln");
            // The entry is asked for with a backslash but stored with a slash, so the lookup
            // accepts either separator. The entry's folder is recreated below the target: the only
            // file in einzeln is einzeln/belege/b.txt.
            Assert.True(ZipArchive.EntpackeDatei(env, "belege\\b.txt", einzeln));
            Assert.Equal(new[] { Path.Combine(einzeln, "belege", "b.txt") }, Directory.GetFiles(einzeln, "*", SearchOption.AllDirectories));
            // An entry name the archive does not contain returns false.
            Assert.False(ZipArchive.EntpackeDatei(env, "fehlt.txt", einzeln));
            // With no target folder, Entpacken writes next to the archive: a.txt appears in dir,
            // the folder that holds archiv.zip.
            Assert.True(ZipArchive.Entpacken(env));
            Assert.Equal("Alpha", File.ReadAllText(Path.Combine(dir, "a.txt")));
            // TemporaerEntpacken returns a new folder from the Temp class, which the test removes
            // through the same class.
            string tmp = ZipArchive.TemporaerEntpacken(env);
            Assert.Equal("Beta", File.ReadAllText(Path.Combine(tmp, "belege", "b.txt")));
            velrolor.Temp.Temp.DeleteDir(tmp);
            ZipArchive.FreeArchive(env);

            // An archive packed into its own file keeps its entries and takes the new one.
            env = ZipArchive.OpenArchive(zip, true);
            // The archive was opened from zip and is now packed back into that same file.
            Assert.True(ZipArchive.AddFile(env, MakeFile("c.txt", "Gamma")));
            Assert.True(ZipArchive.Packen(env, zip));
            Assert.Equal(new[] { "a.txt", "belege/b.txt", "c.txt" }, ZipArchive.GetEntrieNames(env));
            ZipArchive.FreeArchive(env);
        }

        [Fact]
        public void Zip_NoArchiveFailsToOpen()
        {
            string text = MakeFile("camt.xml", "<Document/>");
            // A file that is not an archive gives the failure handle 0 rather than an exception.
            Assert.Equal(0, ZipArchive.OpenArchive(text, true));
            // 005's CAMT importer reads a plain XML file when ZipDatei throws.
            Assert.ThrowsAny<Exception>(() => new ZipDatei(text, true));
        }

        /// <summary>
        /// The document declares a default namespace, yet the paths have no prefix, so Extract must
        /// match element names without regard to that namespace. It supports positions, predicates
        /// and attributes; a position past the last element gives null, not an empty string.
        /// </summary>
        [Fact]
        public void ZmErrorHandling_ReadsValuesByPath()
        {
            string file = MakeFile("zm-fehler.xml",
                "<?xml version=\"1.0\"?><ERGEBNIS xmlns=\"http://example.org/zm\"><INFO>2 Fehler</INFO>" +
                "<FEHLER ZEILE=\"3\"><CODE>Z01</CODE><TEXT>UID ungültig</TEXT></FEHLER>" +
                "<FEHLER ZEILE=\"7\"><CODE>Z02</CODE><TEXT>Betrag fehlt</TEXT></FEHLER></ERGEBNIS>");
            // The document goes through HandleTable, just as it does for the bridge, and Extract
            // is then given the object fetched back by its handle.
            int env = HandleTable.AddEnv(velrolor.Zm.ErrorHandling.CreateXmlDoc(file));
            object doc = HandleTable.GetEnv(env);
            Assert.Equal("2 Fehler", velrolor.Zm.ErrorHandling.Extract(doc, "/ERGEBNIS/INFO"));
            Assert.Equal("Betrag fehlt", velrolor.Zm.ErrorHandling.Extract(doc, "/ERGEBNIS/FEHLER[2]/TEXT"));
            // The predicate selects the FEHLER whose CODE is Z01, and that element's ZEILE
            // attribute is "3".
            Assert.Equal("3", velrolor.Zm.ErrorHandling.Extract(doc, "/ERGEBNIS/FEHLER[CODE='Z01']/@ZEILE"));
            Assert.Null(velrolor.Zm.ErrorHandling.Extract(doc, "/ERGEBNIS/FEHLER[3]/TEXT"));
            HandleTable.DelEnv(env);

            // CreateXmlDoc also accepts XML text instead of a path, and the relative path "A/B" is
            // resolved from the document node.
            object text = velrolor.Zm.ErrorHandling.CreateXmlDoc("<A><B>x</B></A>");
            Assert.Equal("x", velrolor.Zm.ErrorHandling.Extract(text, "A/B"));
        }

        /// <summary>
        /// CreateRechenfeldRegex returns true only for a calculation: numbers, optionally with a
        /// decimal comma, joined by operators, with spaces around allowed and a sign allowed after
        /// an operator. A lone number, text mixed with a sum, or a trailing operator gives false.
        /// </summary>
        [Fact]
        public void RegExpression_MatchesCalculationFields()
        {
            int env = velrolor.RegExpression.RegExpression.CreateRegex();
            velrolor.RegExpression.RegExpression regex = velrolor.RegExpression.RegExpression.GetRegex(env);
            Assert.True(regex.CreateRechenfeldRegex("120,50+30*2"));
            Assert.True(regex.CreateRechenfeldRegex(" 100 / -4 "));
            Assert.False(regex.CreateRechenfeldRegex("120,50"));
            Assert.False(regex.CreateRechenfeldRegex("Miete 3+4"));
            Assert.False(regex.CreateRechenfeldRegex("12+"));
            // FreeRegex also removes the handle from HandleTable, as the null lookup that follows
            // shows.
            velrolor.RegExpression.RegExpression.FreeRegex(env);
            Assert.Null(HandleTable.GetEnv(env));
        }

        /// <summary>
        /// Letters, digits, the space and / - ? : ( ) . , ' + pass, and so does the empty string;
        /// an umlaut or &amp; fails the whole text.
        /// </summary>
        [Fact]
        public void SepaMandat_AcceptsOnlyTheSepaCharacterSet()
        {
            Assert.True(velrolor.SepaMandat.SepaMandat.IsValidChars("Miete 03/2024 Rg.-Nr. (4711) +'?:,"));
            Assert.True(velrolor.SepaMandat.SepaMandat.IsValidChars(""));
            Assert.False(velrolor.SepaMandat.SepaMandat.IsValidChars("Müller"));
            Assert.False(velrolor.SepaMandat.SepaMandat.IsValidChars("A & B"));
        }

        [Fact]
        public void FileHash_IsSha256OfTheFile()
        {
            // WriteAllText writes "abc" as UTF-8 without a byte order mark, so the hash is taken
            // over exactly three bytes and returned as lowercase hex.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", FileHash.Sha256(MakeFile("abc.txt", "abc")));
        }

        /// <summary>
        /// The source supplies keys and sections that the target lacks, but never replaces a value
        /// the target already has. Server keeps "mein-server" and is not duplicated, Timeout
        /// arrives, and the whole system.diagnostics section is copied. A source path with no file
        /// makes MergeConfig return false.
        /// </summary>
        [Fact]
        public void XmlConfigMerge_AddsNewSettingsAndKeepsTheTargetsValues()
        {
            string ziel = MakeFile("ziel.config",
                "<configuration><appSettings><add key=\"Server\" value=\"mein-server\"/></appSettings></configuration>");
            string quelle = MakeFile("quelle.config",
                "<configuration><appSettings><add key=\"Server\" value=\"standard\"/><add key=\"Timeout\" value=\"30\"/></appSettings>" +
                "<system.diagnostics><switches><add name=\"TraceLse\" value=\"0\"/></switches></system.diagnostics></configuration>");

            Assert.True(XmlConfigMerge.MergeConfig(ziel, quelle));
            XmlDocument doc = new XmlDocument();
            doc.Load(ziel);
            Assert.Equal("mein-server", doc.SelectSingleNode("//appSettings/add[@key='Server']/@value").Value);
            Assert.Equal("30", doc.SelectSingleNode("//appSettings/add[@key='Timeout']/@value").Value);
            Assert.Equal("0", doc.SelectSingleNode("//switches/add[@name='TraceLse']/@value").Value);
            Assert.Single(doc.SelectNodes("//appSettings/add[@key='Server']").Cast<XmlNode>());

            Assert.False(XmlConfigMerge.MergeConfig(ziel, Path.Combine(dir, "fehlt.config")));
        }

        [Fact]
        public void DatevZipAndMail_HandsOutTheFolderFilesInOrder()
        {
            string b = MakeFile("datev/EXTF_Buchungen.csv", "x");
            string a = MakeFile("datev/EXTF_Stammdaten.csv", "y");
            // OpenMultipleFiles keeps the folder's file list in static state, and each GetNextFile
            // call hands out the next full path, then null once the list is used up.
            Assert.True(velrolor.DatevZipAndMail.DatevZipAndMail.OpenMultipleFiles(Path.Combine(dir, "datev")));
            Assert.Equal(b, velrolor.DatevZipAndMail.DatevZipAndMail.GetNextFile());
            Assert.Equal(a, velrolor.DatevZipAndMail.DatevZipAndMail.GetNextFile());
            Assert.Null(velrolor.DatevZipAndMail.DatevZipAndMail.GetNextFile());
            // A folder that does not exist makes OpenMultipleFiles return false.
            Assert.False(velrolor.DatevZipAndMail.DatevZipAndMail.OpenMultipleFiles(Path.Combine(dir, "fehlt")));
        }
            [Fact]
        public void EFRegEdit_ChangesAddsAndDeletesValues()
        {
            // A GUID under HKCU keeps the key unique per run; the finally block below deletes the
            // whole tree.
            string root = "Software\\VelrolorBridgeTests-" + Guid.NewGuid().ToString("N");
            string key = root + "\\Einstellungen";
            // The fixture is a string value Pfad on the key and a subkey Drucker holding an int
            // value, which the registry stores as a DWORD.
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(key))
            {
                k.SetValue("Pfad", "C:\\alt");
                using (RegistryKey sub = k.CreateSubKey("Drucker"))
                    sub.SetValue("Kopien", 1);
            }
            try
            {
                using (EFRegEdit dlg = new EFRegEdit("Einstellungen bearbeiten", key, true))
                {
                    // The dialog is shown modeless, so the test keeps control and works the
                    // controls directly through Field.
                    dlg.Show();
                    TreeView tv = Field<TreeView>(dlg, "tvKeys");
                    ListView lv = Field<ListView>(dlg, "lvValues");
                    TextBox txtName = Field<TextBox>(dlg, "txtName"), txtWert = Field<TextBox>(dlg, "txtWert");
                    // Mono's registry keeps key names in lower case.
                    Assert.Equal("Drucker", tv.Nodes[0].Nodes[0].Text, ignoreCase: true);
                    // Each row lists the value's name, its kind and its data, in that order.
                    Assert.Equal(new[] { "Pfad", "String", "C:\\alt" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));

                    // Selecting a row loads its name into txtName, which is what the following
                    // save edits.
                    lv.Items[0].Selected = true;
                    Assert.Equal("Pfad", txtName.Text);
                    txtWert.Text = "D:\\neu";
                    // Saving writes txtWert to the value currently named in the dialog.
                    Field<Button>(dlg, "btnSpeichern").PerformClick();

                    // Neu starts a new value; its kind comes from cmbTyp, so "42" is stored as a
                    // DWORD and read back as the int 42.
                    Field<Button>(dlg, "btnNeu").PerformClick();
                    txtName.Text = "Anzahl";
                    Field<ComboBox>(dlg, "cmbTyp").SelectedItem = RegistryValueKind.DWord;
                    txtWert.Text = "42";
                    Field<Button>(dlg, "btnSpeichern").PerformClick();
                    using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
                    {
                        Assert.Equal("D:\\neu", k.GetValue("Pfad"));
                        Assert.Equal(42, k.GetValue("Anzahl"));
                        Assert.Equal(RegistryValueKind.DWord, k.GetValueKind("Anzahl"));
                    }
                    // After saving, the list shows the key's two values, Pfad and Anzahl.
                    Assert.Equal(2, lv.Items.Count);

                    lv.Items.Cast<ListViewItem>().Single(i => i.Text == "Pfad").Selected = true;
                    Field<Button>(dlg, "btnLoeschen").PerformClick();
                    using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
                        Assert.Null(k.GetValue("Pfad"));

                    // Selecting the subkey node refills the list with that subkey's values, which
                    // here is only Kopien.
                    tv.SelectedNode = tv.Nodes[0].Nodes[0];
                    Assert.Equal("Kopien", lv.Items.Cast<ListViewItem>().Single().Text);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so no test key is left in the registry.
                Registry.CurrentUser.DeleteSubKeyTree(root);
            }
        }

        [Fact]
        public void FortschrittDlg_RunsTheWorkerToItsEnd()
        {
            // ShowDialog is modal and blocks until the dialog ends, so the test runs on its own
            // thread.
            OnOwnThread(RunsTheWorkerToItsEnd);
        }

        /// <summary>
        /// Bar 2 counts the outer loop, and its two Inc2 calls give 2. Bar 1 is set back to 0 after
        /// each inner pass and finally set to 7, so the twelve Inc1 calls per pass leave no trace
        /// in the value that is checked. The worker calls the static setters from a thread that is
        /// not the dialog's.
        /// </summary>
        private static void RunsTheWorkerToItsEnd()
        {
            int env = FortschrittDlg.Start("Buchungen übernehmen", "Muster GmbH", "Lese Daten", 0, 10, 0, 2, true);
            FortschrittDlg dlg = (FortschrittDlg)HandleTable.GetEnv(env);
            int[] werte = null;
            string[] texte = null;
            Thread worker = null;
            // ShowDialog calls this delegate and returns only when the dialog ends. The delegate
            // just starts the worker and returns 0, so the worker's Ende is what closes the
            // dialog.
            FunctionDelegate start = () =>
            {
                worker = new Thread(() =>
                {
                    FortschrittDlg.SetTitle(env, "Übernahme");
                    FortschrittDlg.SetBeschreibungPrefix(env, "Mandant: ");
                    for (int j = 0; j < 2; j++)
                    {
                        FortschrittDlg.Inc2(env);
                        for (int i = 0; i < 12; i++)
                        {
                            FortschrittDlg.SetAktion(env, "Buchung " + i);
                            FortschrittDlg.Inc1(env);
                        }
                        FortschrittDlg.SetValue1(env, 0);
                    }
                    FortschrittDlg.SetValue1(env, 7);
                    // Control values are read through Invoke, on the dialog's own thread, before
                    // Ende disposes it.
                    dlg.Invoke((Action)(() =>
                    {
                        werte = new[] { Field<ProgressBar>(dlg, "pbFortschritt1").Value, Field<ProgressBar>(dlg, "pbFortschritt2").Value };
                        texte = new[] { dlg.Text, Field<Label>(dlg, "lblBeschreibung").Text, Field<Label>(dlg, "lblAktion").Text };
                    }));
                    // Ende closes and disposes the dialog and removes its handle; both are
                    // asserted after ShowDialog returns.
                    FortschrittDlg.Ende(env);
                    // Calls after the end are dropped.
                    FortschrittDlg.Inc1(env);
                });
                worker.Start();
                return 0u;
            };
            FortschrittDlg.ShowDialog(env, IntPtr.Zero, start);
            // Join makes sure the worker's last call has finished before the assertions run.
            worker.Join();

            Assert.Equal(new[] { 7, 2 }, werte);
            // The description is the prefix set by the worker followed by the description text
            // passed to Start.
            Assert.Equal(new[] { "Übernahme", "Mandant: Muster GmbH", "Buchung 11" }, texte);
            Assert.Null(HandleTable.GetEnv(env));
            Assert.True(dlg.IsDisposed);
        }

        [Fact]
        public void FortschrittDlg_AbbrechenClosesAndTheWorkerGoesOn()
        {
            OnOwnThread(AbbrechenClosesAndTheWorkerGoesOn);
        }

        private static void AbbrechenClosesAndTheWorkerGoesOn()
        {
            // This overload takes the range as strings, 1000 to 2000.
            int env = FortschrittDlg.Start("Export", "Datei", "", "1000", "2000", true);
            FortschrittDlg dlg = (FortschrittDlg)HandleTable.GetEnv(env);
            string wert = null;
            FortschrittDlg.SetValue(env, "1500");
            // The bar shows the offset from the start of the range: 1500 − 1000 = 500. The label
            // shows the value followed by the range in parentheses.
            Assert.Equal(500, Field<ProgressBar>(dlg, "pbFortschritt1").Value);
            wert = Field<Label>(dlg, "lblValue").Text;
            // Clicking Abbrechen from inside the start delegate closes and disposes the dialog, so
            // ShowDialog returns at once.
            FortschrittDlg.ShowDialog(env, IntPtr.Zero, () => { Field<Button>(dlg, "btnAbbrechen").PerformClick(); return 0u; });

            Assert.Equal("1500 (1000 - 2000)", wert);
            Assert.True(dlg.IsDisposed);
            // After the cancel, SetValue on the closed dialog does not throw, and Ende still
            // removes the handle.
            FortschrittDlg.SetValue(env, "1600");
            FortschrittDlg.Ende(env);
            Assert.Null(HandleTable.GetEnv(env));
        }

        /// <summary>
        /// Overriding OnInit makes the dialog start from the DBConfig the test puts in init.
        /// </summary>
        private class ProfilDlg : ConfigDlg
        {
            public DBConfig init;

            public override void OnInit()
            {
                data = init;
            }
        }

        [Fact]
        public void ConfigDlg_SavesAProfileAndLoadsItAgain()
        {
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Under Mono on Linux, ApplicationData follows XDG_CONFIG_HOME, so the profile file
            // lands inside dir; the StartsWith check below confirms this before anything is
            // written.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            try
            {
                string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "pelsaria", "DBConfig.xml");
                Assert.StartsWith(dir, file);
                // bMySQLPresent makes the MySQL option available, so the engine given in init is
                // selected.
                using (ProfilDlg dlg = new ProfilDlg() { init = new DBConfig() { engine = DBConfig.Engine.MySQL, mysql_host = "alt", mysql_port = 3306, bMySQLPresent = true } })
                {
                    dlg.Show();
                    Assert.True(Field<RadioButton>(dlg, "rbMySQL").Checked);
                    Field<ComboBox>(dlg, "cmbConfig").Text = "Büro";
                    Field<TextBox>(dlg, "txtHost").Text = "server1";
                    Field<NumericUpDown>(dlg, "numPort").Value = 3307;
                    Field<TextBox>(dlg, "txtUser").Text = "buchhaltung";
                    Field<TextBox>(dlg, "txtPasswort").Text = "geheim";
                    Field<TextBox>(dlg, "txtDB").Text = "fibu";
                    Field<Button>(dlg, "btnSaveConfig").PerformClick();
                }
                // The saved profile stores the engine as "2" and the profile's name, and does not
                // keep the password as plain text.
                XmlElement conf = (XmlElement)new XmlDocument() { InnerXml = File.ReadAllText(file) }.SelectSingleNode("/root/config");
                Assert.Equal("2", conf.GetAttribute("engine"));
                Assert.Equal("Büro", conf.GetAttribute("name"));
                Assert.NotEqual("geheim", conf.GetAttribute("pwd"));

                using (ProfilDlg dlg = new ProfilDlg() { init = new DBConfig() { engine = DBConfig.Engine.MySQL, mysql_host = "alt", mysql_port = 3306, bMySQLPresent = true } })
                {
                    dlg.Show();
                    ComboBox cmb = Field<ComboBox>(dlg, "cmbConfig");
                    // A fresh dialog lists the last-used entry first and then the saved profile.
                    // Its fields show the init values until the profile is picked, and picking it
                    // loads the saved host.
                    Assert.Equal(new[] { DBConfig.sZuletztVerwendet, "Büro" }, cmb.Items.Cast<string>());
                    Assert.Equal("alt", Field<TextBox>(dlg, "txtHost").Text);
                    cmb.SelectedItem = "Büro";
                    Assert.Equal("server1", Field<TextBox>(dlg, "txtHost").Text);
                    Field<Button>(dlg, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                    Assert.Equal(DBConfig.Engine.ENG_MYSQL, dlg.data.engine);
                    // OK copies every saved field into data, the password included, decrypted
                    // again.
                    Assert.Equal(new object[] { "Büro", "server1", (ushort)3307, "buchhaltung", "geheim", "fibu" },
                        new object[] { dlg.data.mysql_name, dlg.data.mysql_host, dlg.data.mysql_port, dlg.data.mysql_user, dlg.data.mysql_password, dlg.data.mysql_db });
                }

                // Without the MySQL client library a MySQL engine opens as Btrieve.
                using (ProfilDlg dlg = new ProfilDlg() { init = new DBConfig() { engine = DBConfig.Engine.MySQL } })
                {
                    dlg.Show();
                    Assert.True(Field<RadioButton>(dlg, "rbBtr").Checked);
                    // With MySQL not present, the MySQL engine opens as Btrieve and the SQL panel
                    // is disabled.
                    Assert.False(Field<Panel>(dlg, "pnlSql").Enabled);
                }
            }
            finally
            {
                // Passing null, when the variable was not set before, removes it again.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
        }

        [Fact]
        public void WebViewForm_ConstructsAndSizes()
        {
            int env = HandleTable.AddEnv(new WebViewForm());
            WebViewForm form = (WebViewForm)HandleTable.GetEnv(env);
            // OnSize sets the form's client area to the given width and height.
            form.OnSize(640, 480);
            Assert.Equal(new Size(640, 480), form.ClientSize);
            form.Close();
            HandleTable.DelEnv(env);
        }
    }
}

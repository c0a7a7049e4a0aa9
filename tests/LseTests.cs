/*
 * Tests the LSE balance list. A compact string lists its 224 amount positions as a tree, from
 * which the tests derive each position's element path and an XML schema. They fill a saldenliste
 * by reflection and check that LseHelper.Write2022_03 writes every amount to its element and
 * reports schema errors. They file lists through WebserviceHelper.Transfer, which runs in a
 * separate AppDomain whose config sets velrolor.LSE.BaseAddress, against a local portal server or
 * a raw HttpListener. They also feed native records to the bridge's Module1.ExportLseXml. The
 * constructor switches the thread to de-AT, so the expected dot decimals show the output does not
 * follow the thread culture.
 */
extern alias bridge;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using velrolor.LSE;
using velrolor.LSE.v202203;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 004_velrolor/src/LSE: the balance list as 005_netwr fills it (Module1.ImportAmounts writes
    /// sl.GuV.X.Y.betrag for each tag), its XML with schema check, and its filing with the portal
    /// stand-in of stubs/Lse.
    /// </summary>
    public class LseTests : IDisposable
    {
        /// <summary>
        /// Target namespace of both the saldenliste XML and the test schema.
        /// </summary>
        private const string Ns = "https://www.statistik.at";
        private static readonly XNamespace Xs = "http://www.w3.org/2001/XMLSchema";

        /// <summary>
        /// The 224 positions the bridge fills, as element tree in the schema's order.
        /// </summary>
        private const string Positionen =
            "GuV(UMSATZ(ELAND EBERG EPROD EENERGIE EWASSER ELOHN EHBAU ETBAU EBAUNE EUNTER EGH EEH EPROV EREP EVERKEHR EBEHERB EGASTRO EIKT EFINANZ EVERMIET EGRUND EFREIB ESOWIDL EERZIEH EGESUND EKUNST EPERSDL EINTERN ESONSTGV1) " +
            "LBESTAND EEIGEN ESONSTGV4(EGEBRSA ERUECKST EUEBRIG ESUBV ESONSTSP) AMGV5a(AHW ABRENN1 AMATEINS AINTERN1 AMSONSTP) ABEZLGV5b(AUNTER ALOHN AREP1 AMIETGE1 AMIETMA1 AFREMDAK1 ADL AINTERN2 ABEZLSP) " +
            "PPERSA(PLUG(PLOHN(PLOHNSP) PGEHALT(PGEHALTSP) PLEHRLEINK(PLEHRLEINKSP)) PSOZGES(PABF PSOZIAL1 PSOZIAL2 PSONST1 PSONST2 PSOZGESSP)) AABSCHRGES(AABSCHR AABSCHRUML AABSCHRGESSP) " +
            "ASONSTBET(ASTEU ABRENN2 AREP2 AFRACHT AFREMDAK2 AMIETGE2 AMIETMA2 ASONST AINTERN3 ASONSTSP) SBETRE EBETEIL(EBETEILVERB) EZINS1(EZINSVERB) EZINS2(ESONSTVERB) EZUSCHR AFINANZ(AABSCHRFINANZ AVERB AFINANZSP) AZINS(AZINSVERB) " +
            "SFINE SERVORST SEST SENST SONSTST SJAHR SAKAPR SAGEWR SZGEWR GEWVERR SVORJ SGEWINN) " +
            "Bilanzmerkmale(ANVA(ANVAI(ANVAI1(ISOFT1 IKONZESS1) ANVAI2 ANVAI3(ISOFT2 IKONZESS2 IFIRMW) ANVAI4) ANVAII(ANVAII1(IGRUND1 IALTBAU1 IBAU1) ANVAII2(IBUERO1 IRFFN1 IGEBRSA1 IMASCH1) " +
            "ANVAII3(ITRANSP1 IBUERO2 IRFFN2 IGEBRSA2 IMASCH2 IGWG) ANVAII4(IGRUND2 IALTBAU2 IBAU2 IMASCH3 ITRANSP2 IGEBRSA3 IBUERO3 IRFFN3) ANVAII5) ANVAIII(ANVAIII1 ANVAIII2 ANVAIII3 ANVAIII4 ANVAIII5 ANVAIII6)) " +
            "UVB(UVBI(UVBI1(LVJBRENN1 LVJROHST1 LBJBRENN1 LBJROHST1) UVBI2(LVJUNFERT1 LBJUNFERT1) UVBI3(LVJHW1 LVJFERTIG1 LBJHW1 LBJFERTIG1) UVBI4(LVJUNFERT2 LBJUNFERT2) " +
            "UVBI5(LVJBRENN2 LVJROHST2 LVJHW2 LVJUNFERT3 LVJFERTIG2 LBJBRENN2 LBJROHST2 LBJHW2 LBJUNFERT3 LBJFERTIG2) UVBI6) UVBII(UVBII1 UVBII2 UVBII3 UVBII4) UVBIII(UVBIII1 UVBIII2) UVBIV) " +
            "RABGBC AKLST EKPA(EKPAI EKPAII(EKPAII1 EKPAII2) EKPAIII(EKPAIII1 EKPAIII2 EKPAIII3) EKPAIV EKPAV) INVZUS EKPB(EKPB1 EKPB2 EKPB3 EKPB4) EKPC(EKPC1 EKPC2 EKPC3 EKPC4 EKPC5 EKPC6 EKPC7 EKPC8) RABGPD EKPASO)";

        /// <summary>
        /// Per-instance folder for the XML, PDF and config files; the Guid keeps instances apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lse-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body swaps in de-AT, so this holds the
        /// previous culture for Dispose to restore.
        /// </summary>
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        private AppDomain domain;

        public LseTests()
        {
            Directory.CreateDirectory(dir);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = oldCulture;
            if (domain != null)
                AppDomain.Unload(domain);
            // An IOException on delete, such as from a file still open, is ignored so cleanup does
            // not fail the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// One position of the Positionen tree; the root is the only node without a Name.
        /// </summary>
        private class Knoten
        {
            public string Name;
            public List<Knoten> Kinder = new List<Knoten>();
        }

        /// <summary>
        /// Parses Positionen with a stack. A word becomes a child of the node on top and is
        /// remembered as the last one. A "(" pushes that last node so the following words become
        /// its children, and a ")" pops back to its parent. For "A(B C) D" the root gets A and D,
        /// and A gets B and C. The root's children are GuV and Bilanzmerkmale.
        /// </summary>
        private static Knoten Baum()
        {
            var wurzel = new Knoten();
            var offen = new Stack<Knoten>();
            offen.Push(wurzel);
            Knoten letzter = null;
            foreach (Match m in Regex.Matches(Positionen, @"\w+|[()]"))
            {
                if (m.Value == "(")
                    offen.Push(letzter);
                else if (m.Value == ")")
                    offen.Pop();
                else
                    offen.Peek().Kinder.Add(letzter = new Knoten { Name = m.Value });
            }
            return wurzel;
        }

        /// <summary>
        /// Every position below GuV and Bilanzmerkmale with its element path.
        /// </summary>
        private static List<string[]> Pfade()
        {
            // Walks depth-first, parents before children, so the list follows the schema's element
            // order. Requiring a length over one drops only GuV and Bilanzmerkmale themselves.
            // Group nodes carry an amount too and come right before their members, for example
            // GuV/UMSATZ and then GuV/UMSATZ/ELAND.
            var pfade = new List<string[]>();
            void Sammeln(Knoten k, string[] pfad)
            {
                foreach (Knoten kind in k.Kinder)
                {
                    string[] p = pfad.Concat(new[] { kind.Name }).ToArray();
                    if (p.Length > 1)
                        pfade.Add(p);
                    Sammeln(kind, p);
                }
            }
            Sammeln(Baum(), new string[0]);
            return pfade;
        }

        /// <summary>
        /// The schema of the test: the positions in their order, each with a required amount of at
        /// most two decimals; the master data sections are not looked into.
        /// </summary>
        private static string Schema()
        {
            // Builds one element declaration per node, recursing through its children in order.
            // Sequence items default to minOccurs 1, so the writer must emit every position. Only
            // nodes built with betrag true get the required betrag attribute, which keeps it off
            // GuV and Bilanzmerkmale.
            XElement Element(Knoten k, bool betrag)
            {
                var typ = new XElement(Xs + "complexType");
                if (k.Kinder.Count > 0)
                    typ.Add(new XElement(Xs + "sequence", k.Kinder.Select(c => Element(c, true))));
                if (betrag)
                    typ.Add(new XElement(Xs + "attribute", new XAttribute("name", "betrag"), new XAttribute("type", "p:Betrag"), new XAttribute("use", "required")));
                return new XElement(Xs + "element", new XAttribute("name", k.Name), typ);
            }
            // The master data sections get the Merkmale type, whose skip wildcard accepts whatever
            // they contain.
            XElement Merkmale(string name) => new XElement(Xs + "element", new XAttribute("name", name), new XAttribute("type", "p:Merkmale"));

            List<Knoten> teile = Baum().Kinder;
            // Betrag allows at most two fraction digits, so 12.345 fails. The root sequence fixes
            // the section order: Identifikationsmerkmale, GuV, Bilanzmerkmale, Zusatzmerkmale,
            // Arbeitsstaettenmerkmale.
            var schema = new XElement(Xs + "schema", new XAttribute(XNamespace.Xmlns + "xs", Xs.NamespaceName), new XAttribute(XNamespace.Xmlns + "p", Ns),
                new XAttribute("targetNamespace", Ns), new XAttribute("elementFormDefault", "qualified"),
                new XElement(Xs + "simpleType", new XAttribute("name", "Betrag"),
                    new XElement(Xs + "restriction", new XAttribute("base", "xs:decimal"), new XElement(Xs + "fractionDigits", new XAttribute("value", "2")))),
                new XElement(Xs + "complexType", new XAttribute("name", "Merkmale"), new XElement(Xs + "sequence",
                    new XElement(Xs + "any", new XAttribute("processContents", "skip"), new XAttribute("minOccurs", "0"), new XAttribute("maxOccurs", "unbounded")))),
                new XElement(Xs + "element", new XAttribute("name", "saldenliste"), new XElement(Xs + "complexType", new XElement(Xs + "sequence",
                    Merkmale("Identifikationsmerkmale"), Element(teile[0], false), Element(teile[1], false), Merkmale("Zusatzmerkmale"), Merkmale("Arbeitsstaettenmerkmale")))));
            return schema.ToString();
        }

        /// <summary>
        /// Sets one amount the way the bridge does: sl.GuV.UMSATZ.ELAND.betrag = wert.
        /// </summary>
        private static void Setzen(saldenliste sl, string[] pfad, decimal wert)
        {
            // Follows one public property per path name, then sets betrag on the object reached. A
            // misspelt name makes GetProperty return null and the call throw, and each level must
            // already hold an object.
            object o = sl;
            foreach (string name in pfad)
                o = o.GetType().GetProperty(name).GetValue(o);
            o.GetType().GetProperty("betrag").SetValue(o, wert);
        }

        private static saldenliste Liste()
        {
            // Fills the master data the tests rely on; JAHR reappears in the filed PDF.
            var sl = new saldenliste();
            sl.Identifikationsmerkmale.JAHR = "LSE2022";
            sl.Identifikationsmerkmale.KZZ = "A12345";
            sl.Identifikationsmerkmale.SOFTWARE = "Test";
            sl.Arbeitsstaettenmerkmale.ARB = "N";
            return sl;
        }

        // ---------- 1. the XML ----------

        [Fact]
        public void Write2022_03_WritesEveryAmountToItsElement_AndPassesTheSchema()
        {
            List<string[]> pfade = Pfade();
            // The count ties the tree parsed from Positionen to the 224 positions.
            Assert.Equal(224, pfade.Count);
            saldenliste sl = Liste();
            for (int i = 0; i < pfade.Count; i++)
                Setzen(sl, pfade[i], 1000m + i + 0.25m);
            string xml = Path.Combine(dir, "lse.xml");

            // An empty string means the file was written and is valid against the test schema.
            Assert.Equal(string.Empty, LseHelper.Write2022_03(sl, xml, Schema()));

            var doc = new XmlDocument();
            doc.Load(xml);
            var nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("p", Ns);
            for (int i = 0; i < pfade.Count; i++)
            {
                // The XPath is built from the same path, for example
                // /p:saldenliste/p:GuV/p:UMSATZ/p:ELAND, and the failure message names a missing
                // path.
                var e = (XmlElement)doc.SelectSingleNode("/p:saldenliste/p:" + string.Join("/p:", pfade[i]), nsm);
                Assert.True(e != null, string.Join("/", pfade[i]));
                // Although the thread runs under de-AT, the amount is written with a dot; the
                // position at index 3 expects "1003.25".
                Assert.Equal((1000 + i) + ".25", e.GetAttribute("betrag"));
            }
        }

        [Fact]
        public void Write2022_03_ReturnsTheValidatorsMessage_OnAWrongList()
        {
            saldenliste sl = Liste();
            // Three decimals break the Betrag fractionDigits rule.
            sl.GuV.AFINANZ.AVERB.betrag = 12.345m;
            string xml = Path.Combine(dir, "lse.xml");

            string fehler = LseHelper.Write2022_03(sl, xml, Schema());

            // The returned text is the validator's message and names both the attribute and the
            // value. The file exists even though validation failed.
            Assert.Contains("'betrag'", fehler);
            Assert.Contains("12.345", fehler);
            Assert.True(File.Exists(xml));
        }

        // ---------- 2. the filing ----------

        private LseFiling InDomain(string baseAddress)
        {
            // Writes a config whose appSettings hold velrolor.LSE.BaseAddress and starts the
            // domain with it. The domain is stored so Dispose can unload it.
            return TestDomain.Create<LseFiling>("lse", TestDomain.AppSetting(Path.Combine(dir, "lse.config"), "velrolor.LSE.BaseAddress", baseAddress), out domain);
        }

        [Fact]
        public void Transfer_SavesThePdfThePortalMadeOfTheList()
        {
            saldenliste sl = Liste();
            sl.GuV.UMSATZ.ELAND.betrag = 1234.5m;
            sl.Bilanzmerkmale.EKPC.EKPC8.betrag = -17m;
            string xml = Path.Combine(dir, "lse.xml"), pdf = Path.Combine(dir, "lse.pdf");
            // No schema is passed here, and writing must still succeed.
            Assert.Equal(string.Empty, LseHelper.Write2022_03(sl, xml, null));

            // The portal accepts this client id and secret, the same ones Transfer passes.
            using (var portal = new LsePortal.LsePortalServer("client-1", "geheim"))
            {
                portal.Start(TestDomain.FreePort());
                // An empty string from Transfer means the portal accepted the list; the PDF read
                // below is the one it returned.
                Assert.Equal(string.Empty, InDomain(portal.BaseAddress).Transfer(xml, pdf, Meldung.Korrekturmeldung, "client-1", "geheim"));
            }

            using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                // All whitespace is removed before matching, so the checks do not depend on how
                // the PDF lays out its text. Amounts appear as 1234.5 and -17.
                string text = Regex.Replace(string.Concat(doc.GetPages().Select(p => p.Text)), @"\s", "");
                Assert.Contains("Saldenliste-Korrekturmeldung", text);
                Assert.Contains("Identifikationsmerkmale/JAHR:LSE2022", text);
                Assert.Contains("GuV/UMSATZ/ELAND:1234.5", text);
                Assert.Contains("Bilanzmerkmale/EKPC/EKPC8:-17", text);
            }
        }

        [Fact]
        public void Transfer_RejectedFile_ReturnsThePortalsErrorText()
        {
            string xml = Path.Combine(dir, "rechnung.xml"), pdf = Path.Combine(dir, "lse.pdf");
            // A well-formed XML file whose root is not saldenliste.
            File.WriteAllText(xml, "<rechnung><betrag>1</betrag></rechnung>");

            using (var portal = new LsePortal.LsePortalServer("client-1", "geheim"))
            {
                portal.Start(TestDomain.FreePort());
                // The portal's error text comes back verbatim, and no PDF is written.
                Assert.Equal("Die Datei ist keine Saldenliste (Wurzelelement rechnung).",
                    InDomain(portal.BaseAddress).Transfer(xml, pdf, Meldung.Erstmeldung, "client-1", "geheim"));
            }
            Assert.False(File.Exists(pdf));
        }

        [Fact]
        public void Transfer_ErrorStatusWithoutHtml_IsNoSuccess()
        {
            string xml = Path.Combine(dir, "lse.xml"), pdf = Path.Combine(dir, "lse.pdf");
            File.WriteAllText(xml, "<saldenliste/>");
            int port = TestDomain.FreePort();
            using (var listener = new System.Net.HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // Answers exactly one request with 502 and a plain-text body rather than HTML. It
                // runs as a background thread, so a request that never arrives does not keep the
                // process alive.
                var answer = new Thread(() =>
                {
                    var ctx = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("Bad Gateway");
                    ctx.Response.StatusCode = 502;
                    ctx.Response.ContentType = "text/plain";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }) { IsBackground = true };
                answer.Start();
                // Any non-empty return counts as failure here; the exact text is not fixed.
                Assert.NotEqual(string.Empty, InDomain("http://127.0.0.1:" + port).Transfer(xml, pdf, Meldung.Erstmeldung, "client-1", "geheim"));
            }
            Assert.False(File.Exists(pdf));
        }

        // ---------- 3. the list as the bridge fills it ----------

        private static IntPtr Native(int size, params (int offset, string text)[] texts)
        {
            // AllocHGlobal leaves memory uninitialised, so the block is zeroed first. Texts are
            // then copied as ASCII at their offsets, and the zero bytes after them end each
            // string. The caller frees the block.
            IntPtr p = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, p, size);
            foreach (var t in texts)
            {
                byte[] b = Encoding.ASCII.GetBytes(t.text);
                Marshal.Copy(b, 0, p + t.offset, b.Length);
            }
            return p;
        }

        [Fact]
        public unsafe void ExportLseXml_WritesTheNumberOfWorkplaces()
        {
            string xml = Path.Combine(dir, "lse.xml");
            IntPtr salden = Native(133, (0, "ELAND")), stamm = Native(133, (0, "JAHR"), (49, "2022")), apm = Native(2 * 192, (0, "1"), (192, "2"));
            // pfad gets one extra byte for the terminating zero, and xsd is a single zero byte, an
            // empty string.
            IntPtr pfad = Native(xml.Length + 1, (0, xml)), xsd = Native(1), software = Native(5, (0, "Test"));
            // The 64-bit value 12345000 comes out as the ELAND amount 1234.5, so the bridge
            // divides the stored number by 10000.
            Marshal.WriteInt64(salden, 41, 12345000);
            try
            {
                Assert.True(bridge::Module1.ExportLseXml((sbyte*)pfad, (sbyte*)xsd, (bridge::netwr.LSE.Data*)salden, 1, (bridge::netwr.LSE.Data*)stamm, 1,
                    (bridge::netwr.LSE.Arbeitsstättenmerkmale*)apm, 2, (sbyte*)software, null));
            }
            finally
            {
                // All six blocks are freed even when the call throws.
                foreach (IntPtr p in new[] { salden, stamm, apm, pfad, xsd, software })
                    Marshal.FreeHGlobal(p);
            }

            var doc = new XmlDocument();
            doc.Load(xml);
            var nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("p", Ns);
            Assert.Equal("1234.5", ((XmlElement)doc.SelectSingleNode("/p:saldenliste/p:GuV/p:UMSATZ/p:ELAND", nsm)).GetAttribute("betrag"));
            // ARBANZ and the number of Arbeitsstaette elements both follow the record count of 2
            // passed in.
            Assert.Equal("2", doc.SelectSingleNode("/p:saldenliste/p:Arbeitsstaettenmerkmale/p:ARBANZ", nsm)?.InnerText);
            Assert.Equal(2, doc.SelectNodes("/p:saldenliste/p:Arbeitsstaettenmerkmale/p:Arbeitsstaette", nsm).Count);
        }
    }

    /// <summary>
    /// Runs in the AppDomain that LseTests.InDomain makes, with velrolor.LSE.BaseAddress in its .config.
    /// </summary>
    public class LseFiling : MarshalByRefObject
    {
        /// <summary>
        /// Runs inside the separate domain, so WebserviceHelper reads BaseAddress from that
        /// domain's config.
        /// </summary>
        public string Transfer(string xml, string pdf, Meldung meldung, string clientId, string clientSecret)
        {
            return WebserviceHelper.Transfer(xml, pdf, meldung, clientId, clientSecret, false, "", "", "", "", "");
        }
    }
}

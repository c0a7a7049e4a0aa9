using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using System.Xml.Linq;
using pelsaria.EBO.EboWCFService;
using Stubs.Ebo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the client in an AppDomain whose .config is the shipped pelsaria.EBO.dll.config with the
    /// endpoint address pointed at the stand-in's port.
    /// </summary>
    public class EboRunner : MarshalByRefObject
    {
        /// <summary>
        /// Each call builds a new client with user-name credentials; "pw" matches the password the
        /// tests register for anna.
        /// </summary>
        public EboWebserviceClient Client(string user, string password)
        {
            var client = new EboWebserviceClient();
            client.ClientCredentials.UserName.UserName = user;
            client.ClientCredentials.UserName.Password = password;
            return client;
        }

        public string[] UploadMappings(string user, mappingObject[] mappings)
        {
            return Client(user, "pw").uploadMappings(mappings);
        }

        /// <summary>A FaultException&lt;T&gt; cannot cross the AppDomain under Mono, so the fault is named here.</summary>
        public string FaultOnUpload(string user)
        {
            try
            {
                // An empty array is enough because only the fault matters. If no fault comes, null
                // is returned and the assertion on the fault text fails.
                UploadMappings(user, new mappingObject[0]);
                return null;
            }
            catch (FaultException<UserNotFoundException> e)
            {
                return "UserNotFoundException: " + e.Message;
            }
        }

        public string[] UploadMappingsFile(byte[] xlsx)
        {
            return Client("anna", "pw").uploadMappingsFile(xlsx, "mappings.xlsx", 1, 2, 1, 0);
        }

        public string[] UploadMappingValuesFileV2(byte[] xlsx)
        {
            return Client("anna", "pw").uploadMappingValuesFileV2(xlsx, "werte.xlsx", 0, 0, 1, 2, true, true);
        }

        public string[] UploadTaxonomyValues(taxonomyValueObject[] values)
        {
            return Client("anna", "pw").uploadTaxonomyValues(values);
        }

        public string UploadBilanzUndGuvStructure(byte[] xlsx)
        {
            return Client("anna", "pw").uploadBilanzUndGuvStructure(xlsx);
        }
    }

    public class EboTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so each test gets its own service, port,
        /// config file and domain.
        /// </summary>
        private readonly EboService service = new EboService();
        private readonly AppDomain domain;
        private readonly EboRunner runner;

        public EboTests()
        {
            int port = TestDomain.FreePort();
            service.AddUser("anna", "pw");
            service.Start(port);

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            XDocument config = XDocument.Load(Path.Combine(dir, "pelsaria.EBO.dll.config"));
            // Single throws if the config holds no endpoint or more than one, so the address
            // cannot silently go to the wrong one or to none.
            config.Descendants("endpoint").Single().SetAttributeValue("address", service.Url);
            // Naming the file by port keeps instances from overwriting each other's config.
            string configFile = Path.Combine(Path.GetTempPath(), "ebo-" + port + ".config");
            config.Save(configFile);
            // runner is a proxy into the new domain, and the client built there reads its endpoint
            // from configFile; domain is kept for Unload.
            runner = TestDomain.Create<EboRunner>("ebo", configFile, out domain);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            service.Dispose();
        }

        /// <summary>A minimal XLSX with one sheet per array; numbers as numbers, the rest as inline text.</summary>
        private static byte[] Xlsx(params object[][][] sheets)
        {
            // Writes only workbook.xml, its relationships and one worksheet per array; strings
            // become inline strings, so no shared-string part is needed.
            XNamespace s = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            XNamespace pr = "http://schemas.openxmlformats.org/package/2006/relationships";
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create))
            {
                Action<string, XElement> add = (name, root) => { using (var w = new StreamWriter(zip.CreateEntry(name).Open(), Encoding.UTF8)) w.Write(root.ToString()); };
                // Sheet i is named "T" + i with sheetId i + 1, and its relationship "rId" + i
                // points to worksheets/sheet{i}.xml.
                add("xl/workbook.xml", new XElement(s + "workbook", new XAttribute(XNamespace.Xmlns + "r", r), new XElement(s + "sheets",
                    sheets.Select((_, i) => new XElement(s + "sheet", new XAttribute("name", "T" + i), new XAttribute("sheetId", i + 1), new XAttribute(r + "id", "rId" + i))))));
                add("xl/_rels/workbook.xml.rels", new XElement(pr + "Relationships", sheets.Select((_, i) => new XElement(pr + "Relationship",
                    new XAttribute("Id", "rId" + i), new XAttribute("Type", r.NamespaceName + "/worksheet"), new XAttribute("Target", "worksheets/sheet" + i + ".xml")))));
                // A cell's reference is 'A' + x plus y + 1, so the third value of the second row
                // is "C2". Numbers use the invariant culture, so 1234.5 keeps its dot.
                for (int i = 0; i < sheets.Length; i++)
                    add("xl/worksheets/sheet" + i + ".xml", new XElement(s + "worksheet", new XElement(s + "sheetData", sheets[i].Select((row, y) => new XElement(s + "row",
                        row.Select((v, x) => new XElement(s + "c", new XAttribute("r", (char)('A' + x) + (y + 1).ToString()),
                            v is string ? (object)new XAttribute("t", "inlineStr") : null,
                            v is string ? new XElement(s + "is", new XElement(s + "t", v)) : new XElement(s + "v", Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))))))));
            }
            // The archive writes its central directory when it is disposed, so the bytes are read
            // only after the using block; ToArray still works on the closed MemoryStream.
            return ms.ToArray();
        }

        [Fact]
        public void UploadMappings_Objects_OneLinePerRow()
        {
            // The second mapping has only an account number and is expected to come back as
            // rejected row 2. The service still records the call as a single upload under
            // "anna/Mappings".
            string[] answer = runner.UploadMappings("anna", new[]
            {
                new mappingObject { accountNumber = "4000", taxonomyId = "de-gaap-ci:is.netIncome.regular.operatingTC.grossTradingProfit.totalOutput.netSales", description = "Erlöse" },
                new mappingObject { accountNumber = "4100" },
            });
            Assert.Equal(new[] { "4000 -> de-gaap-ci:is.netIncome.regular.operatingTC.grossTradingProfit.totalOutput.netSales (Erlöse)", "Zeile 2 abgelehnt: unvollständig." }, answer);
            Assert.Single(service.Uploads["anna/Mappings"]);
        }

        [Fact]
        public void UploadMappingsFile_ReadsSheetAndColumnsGiven()
        {
            // The first sheet holds only "leer"; the data sits on the second sheet as name,
            // account number and taxonomy id, and the answer shows each row as number, taxonomy id
            // and name.
            byte[] xlsx = Xlsx(new[] { new object[] { "leer" } },
                new[] { new object[] { "Kasse", 2700, "de-gaap-ci:bs.ass.currAss.cashEquiv.cash" }, new object[] { "Bank", 2800, "de-gaap-ci:bs.ass.currAss.cashEquiv.bank" } });
            Assert.Equal(new[] { "2700 -> de-gaap-ci:bs.ass.currAss.cashEquiv.cash (Kasse)", "2800 -> de-gaap-ci:bs.ass.currAss.cashEquiv.bank (Bank)" },
                runner.UploadMappingsFile(xlsx));
        }

        [Fact]
        public void UploadMappingValuesFileV2_SendsBanzAndPrevYear()
        {
            // The text "viel" stands where an amount is due, so row 2 is expected to be rejected.
            // The numeric 1234.5 is expected to be echoed as written.
            byte[] xlsx = Xlsx(new[] { new object[] { "4000", 1234.5, "Erlöse" }, new object[] { "4100", "viel" } });
            string[] answer = runner.UploadMappingValuesFileV2(xlsx);
            Assert.Equal(new[] { "4000: 1234.5 (Erlöse)", "Zeile 2 abgelehnt: 'viel' ist kein Betrag." }, answer);
            // The recorded upload key is expected to include BAnz and Vorjahr.
            Assert.Single(service.Uploads["anna/MappingValues/BAnz/Vorjahr"]);
        }

        [Fact]
        public void UploadTaxonomyValues_Objects()
        {
            Assert.Equal(new[] { "de-gaap-ci:bs.ass: 100.25" },
                runner.UploadTaxonomyValues(new[] { new taxonomyValueObject { taxonomyId = "de-gaap-ci:bs.ass", taxonomyValue = 100.25m } }));
        }

        [Fact]
        public void UploadBilanzUndGuvStructure_File()
        {
            // The three rows are expected to be reported as 3 positions.
            byte[] xlsx = Xlsx(new[] { new object[] { "Aktiva" }, new object[] { "A. Anlagevermögen" }, new object[] { "B. Umlaufvermögen" } });
            Assert.Equal("3 Positionen der Bilanz- und GuV-Struktur übernommen.", runner.UploadBilanzUndGuvStructure(xlsx));
        }

        [Fact]
        public void UnknownUser_ComesBackAsUserNotFoundFault()
        {
            // The service's fault reaches the client as FaultException<UserNotFoundException>,
            // with the service's message inside.
            Assert.Equal("UserNotFoundException: Benutzer bert ist nicht bekannt.", runner.FaultOnUpload("bert"));
        }

        [Fact]
        public void EachFaultHasItsOwnAction()
        {
            // This reads only the client-side contract: each fault of each operation must have the
            // fixed prefix followed by its detail type's name as its action.
            foreach (OperationDescription op in ContractDescription.GetContract(typeof(EboWebservice)).Operations)
                foreach (FaultDescription f in op.Faults)
                    Assert.Equal("http://report-hub.example/" + f.DetailType.Name, f.Action);
        }
    }
}

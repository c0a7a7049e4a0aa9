// Stand-in for the EBO web service (SOAP 1.1, namespace http://ws.report-hub.example/) that the client
// pelsaria.EBO.EboWCFService.EboWebserviceClient (008) calls. It listens on 127.0.0.1 only, knows the
// user from HTTP basic authentication, parses the uploaded objects or the XLSX file (sheet and
// column numbers counted from 0), keeps what it accepted per user and answers one line per row;
// an unknown user, a wrong password, a disabled or unconfirmed user and an unreadable file come
// back as the service's faults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.Ebo
{
    public class EboService : IDisposable
    {
        private static readonly XNamespace Ns = "http://ws.report-hub.example/";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Sheet = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace Rel = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly XNamespace DocRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        private class Fault : Exception
        {
            public readonly string Type;
            public Fault(string type, string message) : base(message) { Type = type; }
        }

        private readonly HttpListener listener = new HttpListener();
        // user -> password and state ("" or "disabled" or "unconfirmed")
        private readonly Dictionary<string, string[]> users = new Dictionary<string, string[]>();
        /// <summary>What each user's uploads left: key "user/kind", one entry per accepted row.</summary>
        public readonly Dictionary<string, List<string>> Uploads = new Dictionary<string, List<string>>();

        public string Url { get; private set; }

        public void AddUser(string user, string password, string state = "")
        {
            users[user] = new[] { password, state };
        }

        public void Start(int port)
        {
            Url = "http://127.0.0.1:" + port + "/EboWebservice";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                XElement body;
                string auth = ctx.Request.Headers["Authorization"];
                if (auth == null || !auth.StartsWith("Basic "))
                {
                    ctx.Response.StatusCode = 401;
                    ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"EBO\"");
                    ctx.Response.Close();
                    continue;
                }
                try
                {
                    string[] login = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2);
                    XElement call = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    lock (this) body = Handle(login[0], login[1], call);
                    ctx.Response.StatusCode = 200;
                }
                catch (Exception ex)
                {
                    var fault = ex as Fault ?? new Fault("FileProcessingException", ex.Message);
                    body = new XElement(Soap + "Fault", new XElement("faultcode", "S:Server"), new XElement("faultstring", fault.Message),
                        new XElement("detail", new XElement(Ns + fault.Type, new XElement("message", fault.Message))));
                    ctx.Response.StatusCode = 500;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "S", Soap), new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting));
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private static string Text(XElement parent, string name)
        {
            XElement e = parent.Element(name);
            return e == null ? "" : e.Value.Trim();
        }

        private static int Number(XElement call, string name)
        {
            return int.Parse(Text(call, name), CultureInfo.InvariantCulture);
        }

        private XElement Handle(string user, string password, XElement call)
        {
            string[] account;
            if (!users.TryGetValue(user, out account))
                throw new Fault("UserNotFoundException", "Benutzer " + user + " ist nicht bekannt.");
            if (account[0] != password)
                throw new Fault("AccessDeniedException", "Zugriff verweigert: Kennwort falsch.");
            if (account[1] == "disabled")
                throw new Fault("UserDisabledException", "Benutzer " + user + " ist gesperrt.");
            if (account[1] == "unconfirmed")
                throw new Fault("UserConfirmationNeededException", "Benutzer " + user + " muss seine Anmeldung noch bestätigen.");

            string op = call.Name.LocalName;
            bool file = op.Contains("File");
            string kind = op.Replace("upload", "").Replace("File", "").Replace("V2", "");
            if (Text(call, "isBanz") == "true") kind += "/BAnz";
            if (Text(call, "isPrevYear") == "true") kind += "/Vorjahr";
            var lines = new List<string>();
            string key = user + "/" + kind;
            if (!Uploads.ContainsKey(key)) Uploads[key] = new List<string>();

            if (kind == "BilanzUndGuvStructure")
            {
                List<string[]> rows = ReadSheet(Convert.FromBase64String(Text(call, "file")), 0);
                foreach (string[] row in rows.Where(r => r.Any(c => c != "")))
                    Uploads[key].Add(string.Join(" | ", row));
                return Answer(op, new XElement("return", Uploads[key].Count + " Positionen der Bilanz- und GuV-Struktur übernommen."));
            }

            // each row as (key, value, description)
            var items = new List<string[]>();
            if (file)
            {
                List<string[]> rows = ReadSheet(Convert.FromBase64String(Text(call, "file")), Number(call, "sheetNoWithinXlsxFile"));
                Func<string[], string, string> cell = (r, col) => call.Element(col) == null || Number(call, col) >= r.Length ? "" : r[Number(call, col)];
                foreach (string[] r in rows)
                {
                    if (kind.StartsWith("Mappings"))
                        items.Add(new[] { cell(r, "columnNoForAccountNumbers"), cell(r, "columnNoForTaxonomyIds"), cell(r, "columnNoForDescription") });
                    else if (kind.StartsWith("MappingValues"))
                        items.Add(new[] { cell(r, "columnNoForAccountNumbers"), cell(r, "columnNoForAccountValues"), cell(r, "columnNoForDescription") });
                    else
                        items.Add(new[] { cell(r, "columnNoForTaxonomyIds"), cell(r, "columnNoForTaxonomyValues"), "" });
                }
            }
            else
            {
                foreach (XElement o in call.Elements())
                {
                    if (o.Name.LocalName == "mappings")
                        items.Add(new[] { Text(o, "accountNumber"), Text(o, "taxonomyId"), Text(o, "description") });
                    else if (o.Name.LocalName == "accounts")
                        items.Add(new[] { Text(o, "accountNumber"), Text(o, "accountValue"), Text(o, "description") });
                    else if (o.Name.LocalName == "taxonomies")
                        items.Add(new[] { Text(o, "taxonomyId"), Text(o, "taxonomyValue"), "" });
                }
            }

            var answer = new List<XElement>();
            for (int i = 0; i < items.Count; i++)
            {
                string[] it = items[i];
                decimal value;
                string line;
                if (it[0] == "" && it[1] == "")
                    continue;
                if (it[0] == "" || it[1] == "")
                    line = "Zeile " + (i + 1) + " abgelehnt: unvollständig.";
                else if (kind.StartsWith("Mappings"))
                    line = it[0] + " -> " + it[1] + (it[2] == "" ? "" : " (" + it[2] + ")");
                else if (!decimal.TryParse(it[1], NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                    line = "Zeile " + (i + 1) + " abgelehnt: '" + it[1] + "' ist kein Betrag.";
                else
                    line = it[0] + ": " + value.ToString(CultureInfo.InvariantCulture) + (it[2] == "" ? "" : " (" + it[2] + ")");
                if (!line.StartsWith("Zeile "))
                    Uploads[key].Add(line);
                answer.Add(new XElement("return", line));
            }
            return Answer(op, answer);
        }

        private static XElement Answer(string op, object content)
        {
            return new XElement(Ns + (op + "Response"), new XAttribute(XNamespace.Xmlns + "ns2", Ns), content);
        }

        /// <summary>Reads the sheet's cells as text, rows and columns by position.</summary>
        private static List<string[]> ReadSheet(byte[] xlsx, int sheetNo)
        {
            using (var zip = new ZipArchive(new MemoryStream(xlsx), ZipArchiveMode.Read))
            {
                Func<string, XDocument> part = name =>
                {
                    ZipArchiveEntry e = zip.GetEntry(name);
                    if (e == null) return null;
                    using (Stream s = e.Open()) return XDocument.Load(s);
                };
                XElement sheet = part("xl/workbook.xml").Descendants(Sheet + "sheet").ElementAtOrDefault(sheetNo);
                if (sheet == null)
                    throw new Fault("FileProcessingException", "Tabellenblatt " + sheetNo + " fehlt in der Datei.");
                string relId = (string)sheet.Attribute(DocRel + "id");
                string target = (string)part("xl/_rels/workbook.xml.rels").Root.Elements(Rel + "Relationship").First(r => (string)r.Attribute("Id") == relId).Attribute("Target");
                XDocument shared = part("xl/sharedStrings.xml");
                List<string> strings = shared == null ? new List<string>() : shared.Root.Elements(Sheet + "si").Select(si => string.Concat(si.Descendants(Sheet + "t").Select(t => t.Value))).ToList();
                var rows = new List<string[]>();
                foreach (XElement row in part("xl/" + target.TrimStart('/').Replace("xl/", "")).Descendants(Sheet + "row"))
                {
                    var cells = new List<string>();
                    foreach (XElement c in row.Elements(Sheet + "c"))
                    {
                        string r = (string)c.Attribute("r");
                        int col = r.TakeWhile(char.IsLetter).Aggregate(0, (n, ch) => n * 26 + (char.ToUpperInvariant(ch) - 'A' + 1)) - 1;
                        while (cells.Count < col) cells.Add("");
                        string t = (string)c.Attribute("t");
                        string v = (string)c.Element(Sheet + "v") ?? "";
                        cells.Add(t == "s" ? strings[int.Parse(v)] : t == "inlineStr" ? string.Concat(c.Descendants(Sheet + "t").Select(x => x.Value)) : v);
                    }
                    rows.Add(cells.ToArray());
                }
                return rows;
            }
        }
    }
}

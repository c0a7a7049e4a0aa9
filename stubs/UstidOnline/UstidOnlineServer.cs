// Stand-in for the German VAT-ID confirmation service (XML-RPC over HTTP GET) that
// velrolor.UstidOnline.CheckUstIDOnline calls; the real one cannot be reached from here.
// It listens on 127.0.0.1 only and checks each request against a register file:
//   <register><ustid id="ATU12345678" name="..." strasse="..." plz="..." ort="..." gueltig_ab="dd.MM.yyyy" gueltig_bis="dd.MM.yyyy" /></register>
// and answers in the service's reply format (one array of key and value strings per param).
// Run: mono UstidOnline.exe register.xml [port]; the client's appSetting velrolor.UstidOnline.Url
// then points at http://127.0.0.1:port/evatrRPC.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace UstidOnline
{
    public class UstidOnlineServer : IDisposable
    {
        private static readonly string[] euLaender = { "AT", "BE", "BG", "CY", "CZ", "DE", "DK", "EE", "EL", "ES", "FI", "FR", "HR", "HU", "IE", "IT", "LT", "LU", "LV", "MT", "NL", "PL", "PT", "RO", "SE", "SI", "SK", "XI" };

        private readonly string registerPath;
        private readonly HttpListener listener = new HttpListener();
        private Thread thread;

        public string Url { get; private set; }

        public UstidOnlineServer(string registerPath)
        {
            this.registerPath = registerPath;
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Start(int port)
        {
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Url = string.Format("http://127.0.0.1:{0}/evatrRPC", port);
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes(Antwort(Parameter(ctx.Request.Url.Query)));
                ctx.Response.ContentType = "text/xml; charset=UTF-8";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        private static Dictionary<string, string> Parameter(string query)
        {
            var p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string teil in query.TrimStart('?').Split('&'))
            {
                int i = teil.IndexOf('=');
                if (i > 0)
                    p[teil.Substring(0, i)] = Uri.UnescapeDataString(teil.Substring(i + 1).Replace('+', ' ')).Trim();
            }
            return p;
        }

        /// <summary>
        /// Evaluates one request: own and foreign id, then the register entry and, for a qualified
        /// request, name, town, postcode and street (A = matches, B = differs, C = not asked).
        /// </summary>
        public string Antwort(Dictionary<string, string> p)
        {
            string Get(string k) { string v; return p.TryGetValue(k, out v) ? v : string.Empty; }
            string eigene = Get("UstId_1").ToUpperInvariant(), fremde = Get("UstId_2").ToUpperInvariant();
            var r = new Dictionary<string, string> {
                { "UstId_1", eigene }, { "UstId_2", fremde }, { "Firmenname", Get("Firmenname") }, { "Ort", Get("Ort") },
                { "PLZ", Get("PLZ") }, { "Strasse", Get("Strasse") }, { "Druck", "nein" },
                { "Erg_Name", "" }, { "Erg_Ort", "" }, { "Erg_PLZ", "" }, { "Erg_Str", "" },
                { "Gueltig_ab", "" }, { "Gueltig_bis", "" },
                { "Datum", DateTime.Now.ToString("dd.MM.yyyy") }, { "Uhrzeit", DateTime.Now.ToString("HH:mm:ss") } };

            r["ErrorCode"] = Pruefen(eigene, fremde, r, p).ToString();
            return Xml(r);
        }

        private int Pruefen(string eigene, string fremde, Dictionary<string, string> r, Dictionary<string, string> p)
        {
            if (eigene.Length == 0 || fremde.Length == 0)
                return 215;
            if (!Regex.IsMatch(eigene, "^DE[0-9]{9}$"))
                return 214;
            if (!Regex.IsMatch(fremde, "^[0-9A-Z+*]+$"))
                return 211;
            if (fremde.StartsWith("DE"))
                return 213;
            if (Array.IndexOf(euLaender, fremde.Substring(0, Math.Min(2, fremde.Length))) < 0)
                return 212;
            if (fremde.Length < 4 || fremde.Length > 14)
                return 209;

            // Validity comes only from the local register file, which is read again for each
            // request. The real service instead asks the database of the member state that issued
            // the ID, so its answers depend on that state's data.
            XmlDocument register = new XmlDocument();
            try
            {
                register.Load(registerPath);
            }
            catch (Exception)
            {
                return 999;
            }
            XmlElement eintrag = null;
            foreach (XmlElement e in register.DocumentElement.GetElementsByTagName("ustid"))
                if (string.Equals(e.GetAttribute("id"), fremde, StringComparison.OrdinalIgnoreCase))
                    eintrag = e;
            if (eintrag == null)
                return 201;

            DateTime heute = DateTime.Today, ab, bis;
            string sAb = eintrag.GetAttribute("gueltig_ab"), sBis = eintrag.GetAttribute("gueltig_bis");
            if (DateTime.TryParseExact(sAb, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out ab) && ab > heute)
            {
                r["Gueltig_ab"] = sAb;
                return 203;
            }
            if (DateTime.TryParseExact(sBis, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out bis) && bis < heute)
            {
                r["Gueltig_ab"] = sAb;
                r["Gueltig_bis"] = sBis;
                return 204;
            }

            // A qualified request needs company name and town; without them it is a simple one.
            if (r["Firmenname"].Length == 0 || r["Ort"].Length == 0)
                return r["Firmenname"].Length + r["Ort"].Length + r["PLZ"].Length + r["Strasse"].Length > 0 ? 216 : 200;

            r["Erg_Name"] = Vergleich(r["Firmenname"], eintrag.GetAttribute("name"));
            r["Erg_Ort"] = Vergleich(r["Ort"], eintrag.GetAttribute("ort"));
            r["Erg_PLZ"] = Vergleich(r["PLZ"], eintrag.GetAttribute("plz"));
            r["Erg_Str"] = Vergleich(r["Strasse"], eintrag.GetAttribute("strasse"));
            return 200;
        }

        private static string Vergleich(string angefragt, string registriert)
        {
            if (angefragt.Length == 0)
                return "C";
            return string.Equals(Regex.Replace(angefragt, @"\s+", " "), Regex.Replace(registriert.Trim(), @"\s+", " "), StringComparison.OrdinalIgnoreCase) ? "A" : "B";
        }

        private static string Xml(Dictionary<string, string> r)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement pars = doc.CreateElement("params");
            doc.AppendChild(pars);
            foreach (var kv in r)
            {
                XmlElement data = doc.CreateElement("data");
                foreach (string s in new[] { kv.Key, kv.Value })
                {
                    XmlElement value = doc.CreateElement("value");
                    value.AppendChild(doc.CreateElement("string")).InnerText = s;
                    data.AppendChild(value);
                }
                XmlElement array = doc.CreateElement("array");
                array.AppendChild(data);
                XmlElement outer = doc.CreateElement("value");
                outer.AppendChild(array);
                pars.AppendChild(doc.CreateElement("param")).AppendChild(outer);
            }
            return doc.OuterXml;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: UstidOnline.exe register.xml [port]");
                Environment.Exit(2);
            }
            using (var server = new UstidOnlineServer(args[0]))
            {
                server.Start(args.Length > 1 ? int.Parse(args[1]) : FreePort());
                Console.WriteLine(server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

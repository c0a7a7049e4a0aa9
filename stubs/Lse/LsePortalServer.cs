// Stand-in for the statistics office's portal that takes the LSE balance list ("saldenliste")
// from velrolor.LSE.Webservice; the real one cannot be reached from here.
// It listens on 127.0.0.1 only and takes PUT .../sendSaldenliste with Basic auth
// (clientId:clientSecret), the header "status" (E or K, the first letter of velrolor.LSE.Meldung)
// and the XML base64-encoded as body. A list it can read is answered with a PDF of what it
// received (base64 as body); anything else with an HTML page holding <div id="error_message">.
// Run: mono LsePortal.exe clientId clientSecret [port]; the client's appSetting
// velrolor.LSE.BaseAddress then points at the printed http://127.0.0.1:port.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace LsePortal
{
    public class LsePortalServer : IDisposable
    {
        private const string Ns = "https://www.statistik.at";

        private static readonly Dictionary<string, string> meldungen = new Dictionary<string, string> { { "E", "Erstmeldung" }, { "K", "Korrekturmeldung" } };

        private readonly string clientId;
        private readonly string clientSecret;
        private readonly HttpListener listener = new HttpListener();
        private Thread thread;

        public string BaseAddress { get; private set; }

        static LsePortalServer()
        {
            // PDFsharp finds no system fonts off Windows; its fail-safe resolver brings its own.
            if (GlobalFontSettings.FontResolver == null && Environment.OSVersion.Platform == PlatformID.Unix)
                GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }

        public LsePortalServer(string clientId, string clientSecret)
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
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
            BaseAddress = string.Format("http://127.0.0.1:{0}", port);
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
                try
                {
                    string body;
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    Answer(ctx.Response, 200, "text/plain; charset=utf-8", Convert.ToBase64String(Accept(ctx.Request, body)));
                }
                catch (PortalException ex)
                {
                    Answer(ctx.Response, ex.Status, "text/html; charset=utf-8", ErrorPage(ex.Message));
                }
                catch (Exception ex)
                {
                    Answer(ctx.Response, 500, "text/html; charset=utf-8", ErrorPage(ex.Message));
                }
            }
        }

        private static void Answer(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private static string ErrorPage(string message)
        {
            return "<!DOCTYPE html>\n<html><head><title>Saldenliste</title></head><body>\n<h1>Die Saldenliste wurde nicht angenommen</h1>\n<div id=\"error_message\">"
                + WebUtility.HtmlEncode(message) + "</div>\n</body></html>";
        }

        private class PortalException : Exception
        {
            public int Status { get; }

            public PortalException(int status, string message) : base(message)
            {
                Status = status;
            }
        }

        /// <summary>
        /// Checks one request and returns the PDF made from the list it holds.
        /// </summary>
        private byte[] Accept(HttpListenerRequest request, string body)
        {
            if (request.HttpMethod != "PUT" || !request.Url.AbsolutePath.EndsWith("/sendSaldenliste"))
                throw new PortalException(404, "Unbekannte Anfrage: " + request.HttpMethod + " " + request.Url.AbsolutePath);

            string auth = request.Headers["Authorization"] ?? string.Empty;
            string credentials = null;
            if (auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                try { credentials = Encoding.ASCII.GetString(Convert.FromBase64String(auth.Substring(6).Trim())); }
                catch (FormatException) { }
            }
            if (credentials != clientId + ":" + clientSecret)
                throw new PortalException(401, "Anmeldung fehlgeschlagen: Client-ID oder Client-Secret ist falsch.");

            string status = request.Headers["status"];
            if (status == null || !meldungen.ContainsKey(status))
                throw new PortalException(400, "Unbekannter Status der Meldung: '" + status + "'.");

            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim())));
            }
            catch (Exception ex) when (ex is FormatException || ex is XmlException)
            {
                throw new PortalException(400, "Die Datei ist keine lesbare Saldenliste: " + ex.Message);
            }
            if (doc.DocumentElement.LocalName != "saldenliste" || doc.DocumentElement.NamespaceURI != Ns)
                throw new PortalException(400, "Die Datei ist keine Saldenliste (Wurzelelement " + doc.DocumentElement.Name + ").");

            var lines = new List<string> { "Saldenliste - " + meldungen[status], "Client-ID: " + clientId, "Eingang: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture), "" };
            foreach (XmlNode section in doc.DocumentElement.ChildNodes)
            {
                if (section is XmlElement)
                    Lines((XmlElement)section, section.LocalName, lines);
            }
            return Pdf(lines);
        }

        /// <summary>
        /// One line per value: text of the master data, every amount other than 0 with its path.
        /// </summary>
        private static void Lines(XmlElement e, string path, List<string> lines)
        {
            string betrag = e.GetAttribute("betrag");
            if (betrag.Length > 0 && decimal.Parse(betrag, CultureInfo.InvariantCulture) != 0m)
                lines.Add(path + ": " + betrag);
            bool hasChildren = false;
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n is XmlElement)
                {
                    hasChildren = true;
                    Lines((XmlElement)n, path + "/" + n.LocalName, lines);
                }
            }
            if (!hasChildren && betrag.Length == 0 && e.InnerText.Length > 0)
                lines.Add(path + ": " + e.InnerText);
        }

        private static byte[] Pdf(List<string> lines)
        {
            var pdf = new PdfDocument();
            pdf.Info.Title = lines[0];
            var font = new XFont("Arial", 9);
            PdfPage page = null;
            XGraphics gfx = null;
            double y = 0;
            foreach (string line in lines)
            {
                if (page == null || y > page.Height.Point - 40)
                {
                    gfx?.Dispose();
                    page = pdf.AddPage();
                    gfx = XGraphics.FromPdfPage(page);
                    y = 40;
                }
                gfx.DrawString(line, font, XBrushes.Black, 40, y);
                y += 13;
            }
            gfx.Dispose();
            using (var ms = new MemoryStream())
            {
                pdf.Save(ms);
                return ms.ToArray();
            }
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: LsePortal.exe clientId clientSecret [port]");
                Environment.Exit(2);
            }
            using (var server = new LsePortalServer(args[0], args[1]))
            {
                server.Start(args.Length > 2 ? int.Parse(args[2]) : FreePort());
                Console.WriteLine(server.BaseAddress);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

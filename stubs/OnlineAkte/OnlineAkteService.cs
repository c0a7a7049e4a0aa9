// Stand-in for the OnlineAkte web service of the debt-collection office (SOAP 1.1, namespace
// https://www.onlinefile.example/OnlineAkte/WebSvc/), which the client pelsaria.Inkasso.WebServiceProxy
// (010) calls. It listens on 127.0.0.1 only, keeps clients, files and claims in memory from the
// calls it receives and answers from that state; a call with an unknown login is refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.OnlineAkte
{
    public class OnlineAkteService : IDisposable
    {
        private static readonly XNamespace Ns = "https://www.onlinefile.example/OnlineAkte/WebSvc/";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        public class Akte
        {
            public int Nr;
            public int Mandant;
            public int GegnerNr;
            public XElement Daten;
            public bool BeiGericht;
            public List<XElement> Forderungen = new List<XElement>();
        }

        private readonly HttpListener listener = new HttpListener();
        // key: Kanzlei + "/" + User, value: password
        private readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        public readonly Dictionary<int, XElement> Mandanten = new Dictionary<int, XElement>();
        public readonly Dictionary<int, Akte> Akten = new Dictionary<int, Akte>();
        private int nextBetNr = 1;
        private int nextForderungNr = 1;

        public string Url { get; private set; }

        public void AddAccount(string kanzlei, string user, string password)
        {
            accounts[kanzlei + "/" + user] = password;
        }

        /// <summary>The court's side: marks a file as handed to court.</summary>
        public void SetBeiGericht(int akte)
        {
            lock (this) Akten[akte].BeiGericht = true;
        }

        public void Start(int port)
        {
            Url = "http://127.0.0.1:" + port + "/OnlineAkte/WebSvc.asmx";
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
                string reply;
                int status = 200;
                try
                {
                    XElement call = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    XElement result;
                    lock (this) result = Handle(call);
                    reply = new XElement(Soap + "Envelope", new XElement(Soap + "Body", result)).ToString(SaveOptions.DisableFormatting);
                }
                catch (Exception ex)
                {
                    status = 500;
                    reply = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Soap + "Fault",
                        new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message)))).ToString();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private static string Text(XElement parent, string name)
        {
            XElement e = parent.Element(Ns + name);
            return e == null ? null : e.Value;
        }

        private XElement Handle(XElement call)
        {
            string op = call.Name.LocalName;
            var answer = new XElement(Ns + (op + "Response"));
            XElement login = call.Element(Ns + "login");
            string password;
            if (login == null || !accounts.TryGetValue(Text(login, "Kanzlei") + "/" + Text(login, "User"), out password) || password != Text(login, "Password"))
            {
                answer.Add(new XElement(Ns + (op + "Result"), op == "CheckLogin" || op == "IsAkteBeiGericht" ? "false" : "0"),
                    new XElement(Ns + "fehler", "Anmeldung fehlgeschlagen: Benutzer oder Kennwort falsch."));
                return answer;
            }
            string fehler = string.Empty;
            object result;
            Akte akte = null;
            switch (op)
            {
                case "CheckLogin":
                    result = true;
                    break;
                case "CreateMandant":
                    result = nextBetNr;
                    call.Element(Ns + "mandant").SetElementValue(Ns + "BetNr", nextBetNr);
                    Mandanten[nextBetNr++] = call;
                    break;
                case "AddAkteForMandant":
                    int mandant = int.Parse(Text(call, "mandant"));
                    if (!Mandanten.ContainsKey(mandant))
                    {
                        result = 0;
                        fehler = "Mandant " + mandant + " nicht gefunden.";
                        break;
                    }
                    akte = new Akte { Nr = Akten.Count + 1, Mandant = mandant, GegnerNr = nextBetNr++, Daten = call };
                    Akten[akte.Nr] = akte;
                    result = akte.Nr;
                    break;
                case "AddForderung":
                case "IsAkteBeiGericht":
                    Akte a;
                    if (!Akten.TryGetValue(int.Parse(Text(call, "akte")), out a))
                    {
                        result = op == "IsAkteBeiGericht" ? (object)false : 0;
                        fehler = "Akte " + Text(call, "akte") + " nicht gefunden.";
                    }
                    else if (op == "IsAkteBeiGericht")
                    {
                        result = a.BeiGericht;
                    }
                    else
                    {
                        a.Forderungen.Add(call);
                        result = nextForderungNr++;
                    }
                    break;
                default:
                    throw new InvalidOperationException("Unbekannte Methode " + op);
            }
            answer.Add(new XElement(Ns + (op + "Result"), result is bool ? ((bool)result ? "true" : "false") : result),
                new XElement(Ns + "fehler", fehler));
            if (op == "AddAkteForMandant")
            {
                answer.Add(new XElement(Ns + "gegnerNr", akte == null ? 0 : akte.GegnerNr));
            }
            return answer;
        }
    }
}

/*
 * Checks the OnlineAkte client path of velrolor.Inkasso.Helper end to end against an in-process
 * OnlineAkteService. The constructor does the setup. It starts the service on a free port with one
 * account and rewrites the single endpoint address of the shipped client config to the service
 * URL. It saves that copy to the temp folder and loads InkassoOnlineAkteRunner into a new
 * AppDomain that uses it. Each test calls the runner across the domain boundary, then reads what
 * the service recorded (Mandanten, Akten, Forderungen) as XML in the Ns namespace. xUnit builds a
 * fresh instance per test, so every test gets its own service, port and domain. Dispose unloads
 * the domain before it disposes the service.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Stubs.OnlineAkte;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs velrolor.Inkasso.Helper (and so the OnlineAkte client) in an AppDomain whose .config is the shipped pelsaria.Inkasso.OnlineAkte.dll.config
    /// with the endpoint address pointed at the stand-in's port.
    /// </summary>
    public class InkassoOnlineAkteRunner : MarshalByRefObject
    {
        /// <summary>
        /// Both sides share these values. The test class registers this account with the service,
        /// so calls that pass Pwd log in, and CheckLogin with any other password is refused.
        /// </summary>
        public const string Kanzlei = "K1", Db = "DB", User = "anna", Pwd = "geheim";

        public bool CheckLogin(string pwd, out string fehler)
        {
            return velrolor.Inkasso.Helper.CheckLogin(Kanzlei, Db, 0, User, pwd, out fehler, false, "", "", "", "", "");
        }

        public int CreateMandant(out string fehler)
        {
            return velrolor.Inkasso.Helper.CreateMandant(Kanzlei, Db, 0, User, Pwd, "Firma", "", "", "Muster GmbH", "", "GmbH", "Hauptstr. 1", "1010", "Wien", "AT",
                "01 1234", "", "", "office@muster.example", "", "Bank", "", "AT611904300234573201", "BKAUATWW", "Muster GmbH", out fehler,
                false, "", "", "", "", "");
        }

        public int AddAkte(int mandant, string wert, out string fehler, out int gegnerNr)
        {
            // Sets the culture of the thread running in the runner's domain, so amount strings are
            // read in the Austrian format with a decimal comma: "1.234,50" reaches the service as
            // 1234.50.
            CultureInfo.CurrentCulture = new CultureInfo("de-AT");
            return velrolor.Inkasso.Helper.AddAkteForMandant(Kanzlei, Db, 0, User, Pwd, mandant, "Muster ./. Schuldner", "Rechnung", "R1", "SB", "", 1,
                "Herr", "", "Hans", "Schuldner", "", "Gasse 2", "8010", "Graz", "AT", "", new DateTime(1970, 5, 1), "", "", "",
                "Sehr geehrter Herr Schuldner", "K-17", wert, out fehler, out gegnerNr, false, "", "", "", "", "");
        }

        public int AddForderung(int akte, string betrag, out string fehler)
        {
            // Uses the same culture as AddAkte, so "99,90" and the rate "4,5" arrive as 99.90 and
            // 4.5. Both dates are passed as OLE Automation values, and the first one is what the
            // service stores as fDate.
            CultureInfo.CurrentCulture = new CultureInfo("de-AT");
            return new velrolor.Inkasso.Helper().AddForderung(Kanzlei, Db, 0, User, Pwd, akte, "Warenlieferung", "RE-2024-7", betrag, new DateTime(2024, 3, 1).ToOADate(), 1,
                "4,5", new DateTime(2024, 4, 1).ToOADate(), out fehler, false, "", "", "", "", "");
        }

        public bool IsAkteBeiGericht(int akte, out string fehler)
        {
            return new velrolor.Inkasso.Helper().IsAkteBeiGericht(Kanzlei, Db, 0, User, Pwd, akte, out fehler, false, "", "", "", "", "");
        }
    }

    public class InkassoOnlineAkteTests : IDisposable
    {
        /// <summary>
        /// Namespace of the request XML the service records; every element lookup in the tests has
        /// to use it.
        /// </summary>
        private static readonly XNamespace Ns = "https://www.onlinefile.example/OnlineAkte/WebSvc/";
        private readonly OnlineAkteService service = new OnlineAkteService();
        private readonly AppDomain domain;
        private readonly InkassoOnlineAkteRunner client;

        public InkassoOnlineAkteTests()
        {
            int port = TestDomain.FreePort();
            service.AddAccount(InkassoOnlineAkteRunner.Kanzlei, InkassoOnlineAkteRunner.User, InkassoOnlineAkteRunner.Pwd);
            service.Start(port);

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            XDocument config = XDocument.Load(Path.Combine(dir, "pelsaria.Inkasso.OnlineAkte.dll.config"));
            // Single throws unless the config holds exactly one endpoint element. Only its address
            // changes; the rest of the shipped binding stays as it is.
            config.Descendants("endpoint").Single().SetAttributeValue("address", service.Url);
            // The port in the file name keeps the configs of separate test instances apart.
            string configFile = Path.Combine(Path.GetTempPath(), "inkasso-" + port + ".config");
            config.Save(configFile);
            // The saved file becomes the new domain's configuration, which is how the client
            // inside it finds the service; domain is kept so Dispose can unload it.
            client = TestDomain.Create<InkassoOnlineAkteRunner>("inkasso", configFile, out domain);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            service.Dispose();
        }

        [Fact]
        public void CheckLogin_RightPassword_IsAccepted()
        {
            string fehler;
            Assert.True(client.CheckLogin(InkassoOnlineAkteRunner.Pwd, out fehler));
            // On success the reason comes back as an empty string, not null.
            Assert.Equal("", fehler);
        }

        [Fact]
        public void CheckLogin_WrongPassword_IsRefusedWithReason()
        {
            string fehler;
            Assert.False(client.CheckLogin("falsch", out fehler));
            Assert.Contains("Anmeldung fehlgeschlagen", fehler);
        }

        [Fact]
        public void CreateMandant_SendsTheClient()
        {
            string fehler;
            int nr = client.CreateMandant(out fehler);
            Assert.True(nr > 0, fehler);
            // The returned number keys the recorded request. The name sits inside its nested
            // mandant element, while the IBAN is a direct child of the request.
            XElement mandant = service.Mandanten[nr].Element(Ns + "mandant");
            Assert.Equal("Muster GmbH", mandant.Element(Ns + "Name").Value);
            Assert.Equal("AT611904300234573201", service.Mandanten[nr].Element(Ns + "iban").Value);
        }

        [Fact]
        public void AddAkteForMandant_AddsFileWithDebtor_ValueInCurrentCulture()
        {
            string fehler;
            int mandant = client.CreateMandant(out fehler);
            int gegnerNr;
            // A de-AT amount with a thousands dot and a decimal comma; the checks below expect it
            // in invariant form.
            int akte = client.AddAkte(mandant, "1.234,50", out fehler, out gegnerNr);
            Assert.True(akte > 0, fehler);
            // The debtor number handed back to the caller matches the one the service stored with
            // the file.
            Assert.Equal(service.Akten[akte].GegnerNr, gegnerNr);
            XElement sent = service.Akten[akte].Daten;
            Assert.Equal("1234.50", sent.Element(Ns + "akte").Element(Ns + "Wert").Value);
            Assert.Equal("Ja", sent.Element(Ns + "akte").Element(Ns + "Vstab").Value);
            Assert.Equal("Schuldner", sent.Element(Ns + "gegner").Element(Ns + "Name").Value);
        }

        [Fact]
        public void AddAkteForMandant_UnknownClient_ReturnsZeroWithReason()
        {
            string fehler;
            int gegnerNr;
            // No client was created on this fresh service, so number 99 is unknown and the call
            // yields 0 and a reason instead of throwing.
            Assert.Equal(0, client.AddAkte(99, "", out fehler, out gegnerNr));
            Assert.Contains("nicht gefunden", fehler);
        }

        [Fact]
        public void AddForderung_AddsClaimToFile()
        {
            string fehler;
            int gegnerNr;
            int akte = client.AddAkte(client.CreateMandant(out fehler), "", out fehler, out gegnerNr);
            Assert.True(client.AddForderung(akte, "99,90", out fehler) > 0, fehler);
            XElement claim = service.Akten[akte].Forderungen.Single();
            Assert.Equal("99.90", claim.Element(Ns + "fBetrag").Value);
            Assert.Equal("4.5", claim.Element(Ns + "fZins").Value);
            Assert.StartsWith("2024-03-01", claim.Element(Ns + "fDate").Value);
        }

        [Fact]
        public void AddForderung_BadAmount_ReturnsZeroWithReasonAndSendsNothing()
        {
            string fehler;
            int gegnerNr;
            int akte = client.AddAkte(client.CreateMandant(out fehler), "", out fehler, out gegnerNr);
            // A non-numeric amount gives 0 and a reason. The empty Forderungen list shows the
            // claim is refused before any request reaches the service.
            Assert.Equal(0, client.AddForderung(akte, "neunzig", out fehler));
            Assert.NotEqual("", fehler);
            Assert.Empty(service.Akten[akte].Forderungen);
        }

        [Fact]
        public void IsAkteBeiGericht_ReportsTheFilesState()
        {
            string fehler;
            int gegnerNr;
            int akte = client.AddAkte(client.CreateMandant(out fehler), "", out fehler, out gegnerNr);
            Assert.False(client.IsAkteBeiGericht(akte, out fehler));
            // Changes the file's state on the service side only, so the next call shows the client
            // asks the service each time.
            service.SetBeiGericht(akte);
            Assert.True(client.IsAkteBeiGericht(akte, out fehler));
            // A number that was never assigned also yields false; only the reason tells it apart
            // from a file that is simply not at court.
            Assert.False(client.IsAkteBeiGericht(akte + 1, out fehler));
            Assert.Contains("nicht gefunden", fehler);
        }
    }
}

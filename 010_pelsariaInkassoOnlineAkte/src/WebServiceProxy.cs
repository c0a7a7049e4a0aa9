/*
 * Wraps the generated SOAP client so that each service call takes flat arguments, and builds the
 * LoginData and parameter objects from them. Any exception becomes a result of false or 0, with
 * its message in Fehler. The parameterless constructor creates the client from configuration. The
 * other constructor also replaces the process-wide default web proxy before any call is made. Each
 * public method builds a fresh LoginData through Login, so no login state is kept between calls.
 */
using System;
using System.Net;
using pelsaria.Inkasso.OnlineAkte;
using velrolor;

namespace pelsaria.Inkasso
{
    /// <summary>
    /// Client of the OnlineAkte web service; the address comes from the endpoint
    /// "OnlineAkte.WebSvcSoap" of the program's .config. Every call returns false/0 with the
    /// reason in Fehler when the service refuses it or cannot be reached.
    /// </summary>
    public class WebServiceProxy
    {
        /// <summary>
        /// Created once in the constructor and reused for every call of this instance.
        /// </summary>
        private WebSvcSoapClient client;

        public WebServiceProxy()
        {
            client = new WebSvcSoapClient();
        }

        /// <summary>
        /// The proxy becomes the default web proxy, which the binding uses (Mono does not honour
        /// the binding's own ProxyAddress); with no proxy address the default stays as it is.
        /// </summary>
        public WebServiceProxy(string user, string pwd, string domain, string address, string port)
            : this()
        {
            // useProxy is passed as true, so a null result comes only from an empty address. A
            // port that is not a number makes int.Parse throw out of the constructor, outside the
            // calls' error handling.
            WebProxy proxy = WebProxyHelper.GetProxy(true, user, pwd, domain, port, address);
            if (proxy != null)
            {
                // WebRequest.DefaultWebProxy is static, so this setting also reaches every other
                // web request of the process, not only this client.
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        private static LoginData Login(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort)
        {
            // LoginTyp is cast without a check, 0 giving Kanzlei and 1 Mandant; other numbers are
            // not rejected here.
            return new LoginData { Kanzlei = Kanzlei, Database = Datenbank, LoginType = (eLoginType)LoginTyp, User = Benutzer, Password = Passwort };
        }

        public bool CheckLogin(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort, out string Fehler)
        {
            try
            {
                // On success the service sets Fehler through its out parameter. On an exception
                // the catch sets it, so Fehler is assigned on every path.
                return client.CheckLogin(Login(Kanzlei, Datenbank, LoginTyp, Benutzer, Passwort), out Fehler);
            }
            catch (Exception ex)
            {
                Fehler = ex.Message;
                return false;
            }
        }

        public int CreateMandant(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort,
            string Anrede, string Titel, string Vorname, string Name, string Zusatz, string Rechtsform, string Strasse, string PLZ, string Ort, string Land, string Telefon, string Mobil, string Fax, string Email,
            string BLZ, string Bank, string Konto, string IBAN, string BIC, string Kontoinhaber,
            out string Fehler)
        {
            // Built before the try. Zusatz, Rechtsform and Land are not part of ParamBet and
            // travel as separate arguments.
            var mandant = new ParamBet { Anrede = Anrede, Titel = Titel, Vorname = Vorname, Name = Name, Strasse = Strasse, Plz = PLZ, Ort = Ort, TelGesch = Telefon, Mobil = Mobil, Telefax = Fax, Email = Email };
            try
            {
                return client.CreateMandant(Login(Kanzlei, Datenbank, LoginTyp, Benutzer, Passwort), mandant, Zusatz, Rechtsform, Land,
                    BLZ, Bank, Konto, IBAN, BIC, Kontoinhaber, out Fehler);
            }
            catch (Exception ex)
            {
                Fehler = ex.Message;
                // A caller recognises failure by 0 together with a text in Fehler.
                return 0;
            }
        }

        /// <summary>
        /// Returns the new file's number; GegnerNr is the number the service gave the debtor.
        /// </summary>
        public int AddAkteForMandant(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort, int Mandant,
            string Rubrum, string Wegen, string Referat, string Sachbearbeiter, string Notizen, short? VStAb,
            string Anrede, string Titel, string Vorname, string Name, string Zusatz, string Strasse, string PLZ, string Ort, string Land, string Rechtsform,
            DateTime? GebDat, string Telefon, string Telefax, string Email, string BriefAnrede,
            string Kundennr, string sWert,
            out string Fehler, out int GegnerNr)
        {
            // Assigned first, so it stays 0 when parsing sWert or the call throws.
            GegnerNr = 0;
            try
            {
                // VStAb is cast unchecked (0 Nein, 1 Ja, null stays null). An empty or null sWert
                // means no value. Otherwise decimal.Parse uses the current culture: "1.234,50"
                // under German culture gives 1234.50. Unparsable text ends in the catch with the
                // parse message in Fehler.
                var akte = new ParamAkte { Rubrum = Rubrum, Wegen = Wegen, Referat = Referat, SB = Sachbearbeiter, Notizen = Notizen, Vstab = (eVstab?)VStAb,
                    Wert = string.IsNullOrEmpty(sWert) ? (decimal?)null : decimal.Parse(sWert) };
                var gegner = new ParamBet { Anrede = Anrede, Titel = Titel, Vorname = Vorname, Name = Name, Strasse = Strasse, Plz = PLZ, Ort = Ort, TelGesch = Telefon, Telefax = Telefax, Email = Email };
                return client.AddAkteForMandant(Login(Kanzlei, Datenbank, LoginTyp, Benutzer, Passwort), Mandant, akte, gegner, Zusatz, Land, Rechtsform,
                    GebDat, BriefAnrede, Kundennr, out Fehler, out GegnerNr);
            }
            catch (Exception ex)
            {
                Fehler = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// The amounts come as text in the current culture, the dates as OLE automation dates.
        /// </summary>
        public int AddForderung(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort,
            int Akte, string FText, string RechnungsNr, string sFBetrag, double FDate, int ArtForderung, string sFZins, double ZinsBeginn,
            out string Fehler)
        {
            try
            {
                // sFBetrag must hold a number, or the parse throws into the catch. An empty sFZins
                // becomes 0m. ZinsBeginn is converted even then, and an OLE value outside
                // FromOADate's range also ends in the catch.
                return client.AddForderung(Login(Kanzlei, Datenbank, LoginTyp, Benutzer, Passwort), Akte, FText, RechnungsNr,
                    decimal.Parse(sFBetrag), DateTime.FromOADate(FDate), ArtForderung,
                    string.IsNullOrEmpty(sFZins) ? 0m : decimal.Parse(sFZins), DateTime.FromOADate(ZinsBeginn), out Fehler);
            }
            catch (Exception ex)
            {
                Fehler = ex.Message;
                return 0;
            }
        }

        public bool IsAkteBeiGericht(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort,
            int Akte, out string Fehler)
        {
            try
            {
                return client.IsAkteBeiGericht(Login(Kanzlei, Datenbank, LoginTyp, Benutzer, Passwort), Akte, out Fehler);
            }
            catch (Exception ex)
            {
                Fehler = ex.Message;
                // A false here differs from the answer "not at court" only by the text in Fehler.
                return false;
            }
        }
    }
}

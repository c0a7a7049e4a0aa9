// Stand-in for pelsaria.Bonitaet.Search, the client of an outside credit bureau that cannot be had.
// It answers from a local register, an XML file named by the appSetting "pelsaria.Bonitaet.Register":
//   <register>
//     <login name="..." password="..." />
//     <person nachname="..." vorname="..." geburtsdatum="yyyy-MM-dd" plz="..." typ="Personenbezogen" bonitaet="Gut" />
//     <firma name="..." registernummer="..." plz="..." bonitaet="Mittel" />
//   </register>
// Attributes left out of an entry match any input. The proxy settings are accepted and not used.
using System;
using System.Configuration;
using System.Net;
using System.Xml;

namespace pelsaria.Bonitaet
{
    public class Search
    {
        public enum Type
        {
            Personenbezogen,
            Firmenbezogen
        }

        public enum Bonitaet
        {
            Unbekannt,
            Gut,
            Mittel,
            Schlecht
        }

        public const string csRegisterSetting = "pelsaria.Bonitaet.Register";

        public static string Fehlermeldung(HttpStatusCode code, HttpWebResponse hwr)
        {
            string text;
            switch (code)
            {
                case HttpStatusCode.OK: text = "Die Auskunft wurde erteilt."; break;
                case HttpStatusCode.BadRequest: text = "Die Anfrage ist unvollständig."; break;
                case HttpStatusCode.Unauthorized: text = "Benutzername oder Passwort sind falsch."; break;
                case HttpStatusCode.NotFound: text = "Zu diesen Angaben liegt keine Auskunft vor."; break;
                case HttpStatusCode.ServiceUnavailable: text = "Der Auskunftsdienst ist nicht erreichbar."; break;
                default: text = string.Format("Die Auskunft ist mit dem Status {0} fehlgeschlagen.", (int)code); break;
            }
            if (hwr != null && !string.IsNullOrEmpty(hwr.StatusDescription))
                text += " (" + hwr.StatusDescription + ")";
            return text;
        }

        public static Bonitaet PruefePerson(out HttpStatusCode code, out string result, string login, string password, Type type,
            string nachname, string vorname, DateTime? geburtsdatum, string strasse, string plz, string ort, string kundennr, string aktenzeichen,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            string[,] kriterien = {
                { "nachname", nachname }, { "vorname", vorname },
                { "geburtsdatum", geburtsdatum.HasValue ? geburtsdatum.Value.ToString("yyyy-MM-dd") : null },
                { "plz", plz }, { "typ", type.ToString() } };
            return Pruefe(out code, out result, login, password, "person", nachname, plz, ort, kriterien);
        }

        public static Bonitaet PruefeFirma(out HttpStatusCode code, out string result, string login, string password,
            string name, string registernummer, string strasse, string plz, string ort, string kundennr, string aktenzeichen,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            string[,] kriterien = { { "name", name }, { "registernummer", registernummer }, { "plz", plz } };
            return Pruefe(out code, out result, login, password, "firma", name, plz, ort, kriterien);
        }

        private static Bonitaet Pruefe(out HttpStatusCode code, out string result, string login, string password,
            string element, string name, string plz, string ort, string[,] kriterien)
        {
            XmlDocument register = new XmlDocument();
            try
            {
                register.Load(ConfigurationManager.AppSettings[csRegisterSetting]);
            }
            catch (Exception)
            {
                return Antwort(HttpStatusCode.ServiceUnavailable, Bonitaet.Unbekannt, out code, out result);
            }

            XmlElement zugang = register.DocumentElement["login"];
            if (zugang == null || string.IsNullOrEmpty(login) || zugang.GetAttribute("name") != login || zugang.GetAttribute("password") != password)
                return Antwort(HttpStatusCode.Unauthorized, Bonitaet.Unbekannt, out code, out result);

            if (string.IsNullOrWhiteSpace(name) || (string.IsNullOrWhiteSpace(plz) && string.IsNullOrWhiteSpace(ort)))
                return Antwort(HttpStatusCode.BadRequest, Bonitaet.Unbekannt, out code, out result);

            foreach (XmlElement eintrag in register.DocumentElement.GetElementsByTagName(element))
            {
                bool passt = true;
                for (int i = 0; i < kriterien.GetLength(0) && passt; i++)
                {
                    string soll = eintrag.GetAttribute(kriterien[i, 0]);
                    passt = soll.Length == 0 || string.Equals(soll.Trim(), (kriterien[i, 1] ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
                }
                if (passt)
                {
                    Bonitaet bonitaet = (Bonitaet)Enum.Parse(typeof(Bonitaet), eintrag.GetAttribute("bonitaet"), true);
                    Antwort(HttpStatusCode.OK, bonitaet, out code, out result);
                    result = string.Format("Bonität von {0}: {1}", name.Trim(), bonitaet);
                    return bonitaet;
                }
            }
            return Antwort(HttpStatusCode.NotFound, Bonitaet.Unbekannt, out code, out result);
        }

        private static Bonitaet Antwort(HttpStatusCode status, Bonitaet bonitaet, out HttpStatusCode code, out string result)
        {
            code = status;
            result = Fehlermeldung(status, null);
            return bonitaet;
        }
    }
}

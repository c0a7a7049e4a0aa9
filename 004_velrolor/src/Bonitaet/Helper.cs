/*
 * Forwards person and company credit checks and error-message lookups to pelsaria.Bonitaet.Search,
 * converting a birth date string to a nullable DateTime and a bool to a search type on the way.
 * The methods keep no state. Results and HTTP status normally come back through Search's out
 * parameters, but when the date fails to parse, the helper fills them itself.
 */
using velrolor.Properties;
using pelsaria.Bonitaet;
using System;
using System.Net;

namespace velrolor.Bonitaet
{
    /// <summary>
    /// Thin static facade over pelsaria.Bonitaet.Search that maps the caller's flat parameters onto
    /// the search calls.
    /// </summary>
    public class Helper
    {
        public static string Fehlermeldung(HttpStatusCode code, HttpWebResponse hwr)
        {
            return Search.Fehlermeldung(code, hwr);
        }

        public static Search.Bonitaet PruefePerson(out HttpStatusCode code, out string result, string login, string password,
            bool einzelunternehmer, string nachname, string vorname, string geburtsdatum,
            string strasse, string plz, string ort, string kundennr, string aktenzeichen,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            // dt stays null when geburtsdatum is null or empty, so the search then runs without a
            // birth date.
            DateTime? dt = null;
            if (!string.IsNullOrEmpty(geburtsdatum))
            {
                try
                {
                    // DateTime.Parse reads the string with the current culture's date format.
                    dt = DateTime.Parse(geburtsdatum);
                }
                catch
                {
                    // For a date that does not parse, Search is never called: code becomes 0 (no
                    // real HTTP status), result carries the Resources.Datum text, and the return
                    // value is the enum's zero value.
                    code = 0;
                    result = Resources.Datum;
                    return 0;
                }
            }
            // einzelunternehmer true selects Search.Type.Personenbezogen, false selects
            // Firmenbezogen.
            return Search.PruefePerson(out code, out result, login, password, einzelunternehmer ? Search.Type.Personenbezogen : Search.Type.Firmenbezogen,
                nachname, vorname, dt, strasse, plz, ort, kundennr, aktenzeichen, bUseProxy, proxyUserName, proxyPassword, proxyDomain, proxyAddress, proxyPort);
        }

        public static Search.Bonitaet PruefeFirma(out HttpStatusCode code, out string result, string login, string password,
            string name, string registernummer,
            string strasse, string plz, string ort, string kundennr, string aktenzeichen,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            // Passes every argument through unchanged; there is no local validation here.
            return Search.PruefeFirma(out code, out result, login, password,
                name, registernummer, strasse, plz, ort, kundennr, aktenzeichen, bUseProxy, proxyUserName, proxyPassword, proxyDomain, proxyAddress, proxyPort);
        }
    }
}

/*
 * Confirms a VAT identification number online and turns the reply into properties that callers
 * read afterwards. CheckUStIDOnline dispatches on the caller's own country. For Germany it builds
 * an encoded query string, downloads the XML-RPC reply and checks for empty, HTML or marker
 * responses. ExtractValuesDE then pulls fixed keys out of the XML, and ErgebnisAuswerten maps the
 * codes to messages and flags. For Switzerland it copies the number to the clipboard and opens a
 * web page in the browser. Every other country only gets an error text. Results stay in the
 * instance's properties, so a later call overwrites them, or leaves some of them from an earlier
 * call.
 */
using velrolor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace velrolor.UstidOnline
{
    public class CheckUstIDOnline
    {
        /// <summary>
        /// Any exception from opening or reading the stream is swallowed and yields an empty
        /// string, which CheckUStID_DE treats as a connection failure; a null proxy keeps the
        /// WebClient default.
        /// </summary>
        private static string Download(string uri, System.Net.WebProxy proxy)
        {
            string result = string.Empty;
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                try
                {
                    if(proxy != null)
                    {
                        wc.Proxy = proxy;
                    }
                    System.IO.Stream st = wc.OpenRead(uri);
                    System.IO.StreamReader sr = new System.IO.StreamReader(st);

                    result = sr.ReadToEnd();
                    st.Close();
                    sr.Close();
                }
                catch
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Trims the ends first, then escapes only the four characters that would break query
        /// syntax and turns spaces into '+'; all other characters, including non-ASCII ones, are
        /// appended as they are.
        /// </summary>
        private static string Encode(string s)
        {
            var result = new System.Text.StringBuilder();

            s = s.Trim();
            foreach (char c in s) {
                switch(c) {
                    case '&':
                    case '+':
                    case '%':
                    case '=':
                        // The hex code has no padding, which is fine because all four characters
                        // are above 0x0F: '&' (38) gives "%26", '+' gives "%2B", '%' gives "%25"
                        // and '=' gives "%3D", so "A & B" encodes as "A+%26+B".
                        result.AppendFormat("%{0:X}", Convert.ToInt16(c));
                        break;
                    case ' ':
                        // wegen http-Standard werden in der Abfrage ' ' in '+' umgesetzt
                        result.Append('+');
                        break;
                    default:
                        result.Append(c);
                        break;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Finds the data element whose first value string equals the key and returns the text of
        /// its second value; if no such element exists, SelectSingleNode returns null and InnerText
        /// throws, which ExtractValuesDE catches.
        /// </summary>
        private static string GetValueDE(System.Xml.XmlDocument doc, string key)
        {
            string xPathExpr = string.Format("//data[value[1]/string=\"{0}\"]/value[2]/string", key);
            return doc.SelectSingleNode(xPathExpr).InnerText;
        }

        /// <summary>
        /// Any parse failure or missing key stops filling the dictionary partway; the method then
        /// sets Fehler to a failure message and returns false without calling ErgebnisAuswerten.
        /// </summary>
        public bool ExtractValuesDE(string sURLSource)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(); 

            try
            {
                System.Xml.XmlDocument doc = new XmlDocument();
                doc.LoadXml(sURLSource);

                // All sixteen keys must be present in the reply. Meanwhile Fehler collects a
                // tab-separated dump of every pair, which ErgebnisAuswerten replaces with the code
                // message on a normal return.
                string[] keys = { "UstId_1", "ErrorCode", "UstId_2", "Druck", "Erg_PLZ", "Ort", "Datum", "PLZ", "Erg_Ort", "Uhrzeit", "Erg_Name", "Gueltig_ab", "Gueltig_bis", "Strasse", "Firmenname", "Erg_Str" };
                StringBuilder fehlerText = new StringBuilder();
                foreach (string key in keys)
                {
                    string value = GetValueDE(doc, key);
                    values.Add(key, value);
                    fehlerText.AppendFormat("{0}:\t{1}{2}", key, value, Environment.NewLine);
                }
                Fehler = fehlerText.ToString();
            }
            catch
            {
                Fehler = "Die Antwort der Onlineabfrage konnte nicht ausgewertet werden.";
                return false;
            }

            // Ergebnis auswerten
            var result = this.ErgebnisAuswerten(values);

            return result;
        }

        /// <summary>
        /// Set from the reply by ErgebnisAuswerten. Each Erg character holds the first letter of
        /// the service's field result, 'A' to 'D', or a space when the field was empty.
        /// </summary>
        public int ErrorCode { get; private set; }
        public Char ErgName { get; private set; }
        public Char ErgStrasse { get; private set; }
        public Char ErgPlz { get; private set; }
        public Char ErgOrt { get; private set; }
        
        public string GültigAb { get; private set; }
        public string GültigBis { get; private set; }
        public string Fehler { get; private set; }

        /// <summary>
        /// True only when both the company name and the city came back as 'A'; street and postcode
        /// do not affect it.
        /// </summary>
        public bool QualifiziertGeprüft { get; private set; }

        /// <summary>
        /// Xml and Url are stored only when a German reply passes the empty, HTML and marker
        /// checks.
        /// </summary>
        public string Xml { get; private set; }
        public string Url { get; private set; }

        /// <summary>
        /// Keeps its previous value, initially the default DateTime, whenever the reply lacks a
        /// date or a time.
        /// </summary>
        public DateTime Datum { get; private set; }

        /// <summary>
        /// Copies the number to the clipboard, where Clipboard.SetText throws for null or empty
        /// text, and opens the URI through the shell; the true result means only that the page was
        /// opened, not that the number is valid, and Fehler is not set.
        /// </summary>
        private bool CheckUStID_ATCH(string sURI, string sUStID)
        {
            Clipboard.SetText(sUStID);
            Process.Start(new ProcessStartInfo(sURI) { UseShellExecute = true, Verb = "open" });
            return true;
        }

        /// <summary>
        /// Opens the VIES start page in German so the user can paste the number by hand.
        /// </summary>
        private bool CheckUStID_CH(string sUStID)
        {
            var sURI = "https://ec.europa.eu/taxation_customs/vies/vieshome.do?selectedLanguage=de";
            return this.CheckUStID_ATCH(sURI, sUStID);
        }

        private bool CheckUStID_DE(string eigeneUStID, string ustID, string name, string strasse, string plz, string ort, bool useProxy, string proxyUser, string proxyPassword, string proxyDomain, string proxyPort, string proxyAddress)
        {
            string sURI;
            // The appSetting velrolor.UstidOnline.Url can point at another address of the service.
            string sService = EnvSettings.GetAppSetting("velrolor.UstidOnline.Url");
            if (string.IsNullOrEmpty(sService))
                sService = "https://evatr.bff-online.de/evatrRPC";
            // Placeholder {6} is the service address; the query order UstId_1, UstId_2,
            // Firmenname, Ort, PLZ, Strasse differs from the argument order, so adding a field
            // means matching both lists.
            sURI = string.Format("{6}?UstId_1={0}&UstId_2={1}&Firmenname={2}&Ort={3}&PLZ={4}&Strasse={5}", Encode(eigeneUStID), Encode(ustID), Encode(name), Encode(ort), Encode(plz), Encode(strasse), sService);

            // The helper receives the proxy settings in the order user, password, domain, port,
            // address.
            var proxy = WebProxyHelper.GetProxy(useProxy, proxyUser, proxyPassword, proxyDomain, proxyPort, proxyAddress);
            string sURLSource = Download(sURI, proxy);

		    // At Info or Verbose level the full query, including the company data, and the raw
		    // reply go to the trace output.
		    if (EnvSettings.TraceUStID.Level >= TraceLevel.Info)
		    {
		        Trace.WriteLine(sURI);
		        Trace.WriteLine(sURLSource);
		    }

            // An empty or whitespace-only reply, including the empty string Download returns after
            // any exception, is reported as a connectivity problem.
            if (! (sURLSource.Trim().Length > 0))
            {
                this.Fehler = "Die Onlineabfrage konnte nicht durchgeführt werden - bitte stellen Sie sicher, dass die Anwendung freien Internetzugang besitzt und nicht durch eine Firewall blockiert wird.";
                return false;
            }

            // An HTML page instead of XML is passed through whole as the error text.
            if (sURLSource.Contains("<!DOCTYPE html"))
            {
                Fehler = sURLSource;
                return false;
            }

            // A reply equal to this exact string returns false without touching Fehler, so the
            // caller sees whatever message an earlier call left.
            if (sURLSource.CompareTo("^^!^^*^^!^^*^^!^^*^^!^^") == 0)
            {
                return false;
            }

            this.Xml = sURLSource;
            this.Url = sURI;

            return this.ExtractValuesDE(sURLSource);
        }

        /// <summary>
        /// Used for every country other than Germany and Switzerland.
        /// </summary>
        private bool CheckUstID_Rest()
        {
            this.Fehler = "Es ist keine Webadresse für die Überprüfung der UStID vorhanden.";
            return false;
        }

        /// <summary>
        /// The service is chosen by firmenLand, the caller's own country, not by the prefix of
        /// sUStID. Proxy arguments arrive as address, port, user, password, domain and are
        /// reordered for CheckUStID_DE.
        /// </summary>
        public bool CheckUStIDOnline(Land firmenLand, string sEigeneUStID, string sUStID, string sName, string sStrasse, string sPLZ, string sOrt, bool bUseProxy, string sProxyAddress, string sProxyPort, string sProxyUser, string sProxyPassword, string sProxyDomain)
        {
		    // Runs on every call before any country branch, so the Swiss and fallback paths go
		    // through it as well.
		    pelsaria.TlsHelper.TlsHelper.InitTlsSettings();
		    switch(firmenLand)
            {
                case Land.Deutschland:
                    return this.CheckUStID_DE(sEigeneUStID, sUStID, sName, sStrasse, sPLZ, sOrt, bUseProxy, sProxyUser, sProxyPassword, sProxyDomain, sProxyPort, sProxyAddress);
                case Land.Schweiz:
                    return this.CheckUStID_CH(sUStID);
                default:
                    return this.CheckUstID_Rest();
            }
        }

        /// <summary>
        /// 'A' returns true and leaves sFehler unchanged; 'B', 'C' and 'D' write a field-specific
        /// message and return false; any other character, including the space used for an empty
        /// field, returns false without a message.
        /// </summary>
        private bool FehlerCodeFeldAuswerten(char cErg, string sFeldname, ref string sFehler)
        {
            bool result = false;

            switch (cErg)
            {
                case 'A':
                    result = true;
                    break;
                case 'B':
                    sFehler = sFeldname + " stimmt nicht überein.";
                    break;
                case 'C':
                    sFehler = sFeldname + " nicht angefragt.";
                    break;
                case 'D':
                    sFehler = sFeldname + " vom EU-Mitgliedsstaat nicht mitgeteilt.";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only 200, 216, 218 and 219 return true; 223 keeps result false. GültigAb and GültigBis
        /// appear only in the texts for 203 and 204.
        /// </summary>
        public static bool FehlercodeAuswerten(long errorCode, out string Fehler, String GültigAb, string GültigBis)
        {
            bool result = false;

            switch (errorCode)
            {
                case 200:
                    Fehler = "Die angefragte USt-IdNr. ist gültig. ";
                    result = true;
                    break;
                case 201:
                    Fehler = "Die angefragte USt-IdNr. ist ungültig.";
                    break;
                case 202:
                    Fehler = "Die angefragte USt-IdNr. ist ungültig. Sie ist nicht in der Unternehmerdatei des betreffenden EU-Mitgliedstaates registriert. Hinweis: Ihr Geschäftspartner kann seine gültige USt-IdNr. bei der für ihn zuständigen Finanzbehörde in Erfahrung bringen. Möglicherweise muss er einen Antrag stellen, damit seine USt-IdNr. in die Datenbank aufgenommen wird.";
                    break;
                case 203:
                    Fehler = string.Format("Die angefragte USt-IdNr. ist ungültig. Sie ist erst ab dem {0} gültig.", GültigAb);
                    break;
                case 204:
                    Fehler = string.Format("Die angefragte USt-IdNr. ist ungültig. Sie war im Zeitraum von {0} bis {1} gültig.", GültigAb, GültigBis);
                    break;
                case 205:
                    Fehler = "Ihre Anfrage kann derzeit durch den angefragten EU-Mitgliedstaat oder aus anderen Gründen nicht beantwortet werden. Bitte versuchen Sie es später noch einmal. Bei wiederholten Problemen wenden Sie sich bitte an das Bundeszentralamt für Steuern - Dienstsitz Saarlouis.";
                    break;
                case 206:
                    Fehler = "Ihre deutsche USt-IdNr. ist ungültig. Eine Bestätigungsanfrage ist daher nicht möglich. Den Grund hierfür können Sie beim Bundeszentralamt für Steuern - Dienstsitz Saarlouis - erfragen.";
                    break;
                case 207:
                    Fehler = "Ihnen wurde die deutsche USt-IdNr. ausschliesslich zu Zwecken der Besteuerung des innergemeinschaftlichen Erwerbs erteilt. Sie sind somit nicht berechtigt, Bestätigungsanfragen zu stellen.";
                    break;
                case 208:
                    Fehler = "Für die von Ihnen angefragte USt-IdNr. läuft gerade eine Anfrage von einem anderen Nutzer. Eine Bearbeitung ist daher nicht möglich. Bitte versuchen Sie es später noch einmal.";
                    break;
                case 209:
                    Fehler = "Die angefragte USt-IdNr. ist ungültig. Sie entspricht nicht dem Aufbau der für diesen EU-Mitgliedstaat gilt.";
                    break;
                case 210:
                    Fehler = "Die angefragte USt-IdNr. ist ungültig. Sie entspricht nicht den Prüfziffernregeln die für diesen EU-Mitgliedstaat gelten.";
                    break;
                case 211:
                    Fehler = "Die angefragte USt-IdNr. ist ungültig. Sie enthält unzulässige Zeichen (wie z.B. Leerzeichen oder Punkt oder Bindestrich usw.).";
                    break;
                case 212:
                    Fehler = "Die angefragte USt-IdNr. ist ungültig. Sie enthält ein unzulässiges Länderkennzeichen.";
                    break;
                case 213:
                    Fehler = "Die Abfrage einer deutschen USt-IdNr. ist nicht möglich.";
                    break;
                case 214:
                    Fehler = "Ihre deutsche USt-IdNr. ist fehlerhaft. Sie beginnt mit 'DE' gefolgt von 9 Ziffern.";
                    break;
                case 215:
                    Fehler = "Ihre Anfrage enthält nicht alle notwendigen Angaben für eine einfache Bestätigungsanfrage (Ihre deutsche USt-IdNr. und die ausl. USt-IdNr.). Ihre Anfrage kann deshalb nicht bearbeitet werden.";
                    break;
                case 216:
                    Fehler = "Ihre Anfrage enthält nicht alle notwendigen Angaben für eine qualifizierte Bestätigungsanfrage (Ihre deutsche USt-IdNr., die ausl. USt-IdNr., Firmenname einschl. Rechtsform und Ort). Es wurde eine einfache Bestätigungsanfrage durchgeführt mit folgenden Ergebnis: Die angefragte USt-IdNr. ist gültig.";
                    result = true;
                    break;
                case 217:
                    Fehler = "Bei der Verarbeitung der Daten aus dem angefragten EU-Mitgliedstaat ist ein Fehler aufgetreten. Ihre Anfrage kann deshalb nicht bearbeitet werden.";
                    break;
                case 218:
                    Fehler = "Eine qualifizierte Bestätigung ist zur Zeit nicht möglich. Es wurde eine einfache Bestätigungsanfrage mit folgendem Ergebnis durchgeführt: Die angefragte USt-IdNr. ist gültig.";
                    result = true;
                    break;
                case 219:
                    Fehler = "Bei der Durchführung der qualifizierten Bestätigungsanfrage ist ein Fehler aufgetreten. Es wurde eine einfache Bestätigungsanfrage mit folgendem Ergebnis durchgeführt: Die angefragte USt-IdNr. ist gültig.";
                    result = true;
                    break;
                case 220:
                    Fehler = "Bei der Anforderung der amtlichen Bestätigungsmitteilung ist ein Fehler aufgetreten. Sie werden kein Schreiben erhalten.";
                    break;
                case 221:
                    Fehler = "Die Anfragedaten enthalten nicht alle notwendigen Parameter oder einen ungültigen Datentyp. Weitere Informationen erhalten Sie bei den Hinweisen zum Schnittstelle - Aufruf.";
                    break;
                case 223:
                    Fehler = "Die angefragte USt-IdNr. ist gültig. Die Druckfunktion steht nicht mehr zur Verfügung, da der Nachweis gem. UStAE zu § 18e.1 zu führen ist. ";
                    break;
                case 999:
                    Fehler = "Eine Bearbeitung Ihrer Anfrage ist zurzeit nicht möglich. Bitte versuchen Sie es später noch einmal.";
                    break;
                default:
                    // Unlisted codes get a generic text with the number, for example 0 when the
                    // reply's ErrorCode could not be parsed.
                    Fehler = string.Format("Es ist der Fehler Nr. {0} aufgetregen", errorCode);
                    break;
            }

            return result;
        }

        private bool ErgebnisAuswerten(Dictionary<string, string> resultset)
        {
            int iFehlerCode;

            // If parsing fails, iFehlerCode becomes 0 and the later assignment still sets
            // ErrorCode to 0, which FehlercodeAuswerten reports through its default branch as
            // error 0 with result false.
            if (  int.TryParse(resultset["ErrorCode"], out iFehlerCode))
            {
                this.ErrorCode = iFehlerCode;
            }
            GültigAb = resultset["Gueltig_ab"];
            GültigBis = resultset["Gueltig_bis"];

            char cErgName = ' ';
            char cErgOrt = ' ';
            char cErgStrasse = ' ';
            char cErgPLZ = ' ';
            string sDatum = string.Empty;
            string sUhrzeit = string.Empty;

            // Only the first character of each field result is kept, so "A" gives 'A'; an empty
            // field stays a space. The indexers cannot miss a key, because ExtractValuesDE adds
            // all of them before calling.
            if (resultset["Erg_Name"].Length > 0)
                cErgName = resultset["Erg_Name"][0];
            if (resultset["Erg_Ort"].Length > 0)
                cErgOrt = resultset["Erg_Ort"][0];
            if (resultset["Erg_Str"].Length > 0)
                cErgStrasse = resultset["Erg_Str"][0];
            if (resultset["Erg_PLZ"].Length > 0)
                cErgPLZ = resultset["Erg_PLZ"][0];
            if (resultset["Datum"].Length > 0)
                sDatum = resultset["Datum"];
            if (resultset["Uhrzeit"].Length > 0)
                sUhrzeit = resultset["Uhrzeit"];

            // Both parts must be non-empty. The date is parsed with the current culture and the
            // time as a TimeSpan, so "14:30:00" adds 14 hours 30 minutes. A parse failure throws
            // out of this method and also out of ExtractValuesDE, because the call there sits
            // outside its try.
            if ((! string.IsNullOrEmpty(sDatum)) && (! string.IsNullOrEmpty(sUhrzeit)))
            {
                DateTime dDatum = DateTime.Parse(sDatum);
                TimeSpan tSpanUhr = TimeSpan.Parse(sUhrzeit);
                this.Datum = dDatum.Add(tSpanUhr);
            }

            this.ErrorCode = iFehlerCode;
            this.ErgName = cErgName;
            this.ErgOrt = cErgOrt;
            this.ErgStrasse = cErgStrasse;
            this.ErgPlz = cErgPLZ;

            string sFehler = string.Empty;

            bool bOrt = this.FehlerCodeFeldAuswerten(cErgOrt, "Ort", ref sFehler);
            string sFehlerName = string.Empty;
            bool bName = this.FehlerCodeFeldAuswerten(cErgName, "Firmenname", ref sFehlerName);
            string sFehlerStr = string.Empty;
            bool bStrasse = this.FehlerCodeFeldAuswerten(cErgStrasse, "Strasse", ref sFehlerStr);
            string sFehlerPLZ = string.Empty;
            bool bPLZ = this.FehlerCodeFeldAuswerten(cErgPLZ, "PLZ", ref sFehlerPLZ);

            // A name and city both marked 'A' count as a qualified confirmation; any other
            // combination clears the flag.
            if (bName && bOrt)
            {
                this.QualifiziertGeprüft = true;
            }
            else
            {
                this.QualifiziertGeprüft = false;
            }
            

            // The out parameter replaces sFehler, so Fehler ends up holding the message for the
            // overall error code, and that code alone decides the return value.
            bool ergebnis = FehlercodeAuswerten(this.ErrorCode, out sFehler, this.GültigAb, this.GültigBis);
            this.Fehler = sFehler;

            return ergebnis;
        }
    }
}

/*
 * Wraps calls to pelsaria.Inkasso's WebServiceProxy: a login check, creating a Mandant, adding an
 * Akte with its Gegner, adding a Forderung, and asking whether an Akte is at court. All methods
 * share one static proxy, built lazily by whichever call first finds it null. The proxy settings
 * of that first call stay in force until DeleteService clears the field, so later calls' proxy
 * arguments have no effect. Each method presets its out values first, so they are defined even
 * when the service is not called.
 */
using pelsaria.Inkasso;
using System;

namespace velrolor.Inkasso
{
    public class Helper
    {
        /// <summary>
        /// Set by the first call that finds it null and reused by every later call, whether static
        /// or instance, until DeleteService.
        /// </summary>
        private static WebServiceProxy p;

        /// <summary>
        /// Dropping the reference makes the next call build a fresh proxy, which is the only way
        /// for changed proxy settings to take effect.
        /// </summary>
        public static void DeleteService()
        {
            p = null;
        }

        public static bool CheckLogin(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort, out string Fehler,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            Fehler = string.Empty;
            // A proxy is built only when none exists; bUseProxy picks the constructor taking the
            // five proxy settings, otherwise the parameterless one.
            if (p == null)
            {
                if (bUseProxy)
                {
                    p = new WebServiceProxy(proxyUserName, proxyPassword, proxyDomain, proxyAddress, proxyPort);
                }
                else
                {
                    p = new WebServiceProxy();
                }
            }
            // Short-circuits to false without contacting the service if p is null; otherwise
            // returns the service result, with Fehler filled by the service.
            return p != null && p.CheckLogin(Kanzlei, Datenbank,
                LoginTyp, Benutzer, Passwort, out Fehler);
        }

        public static int CreateMandant(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort,
            string Anrede, string Titel, string Vorname, string Name, string Zusatz, string Rechtsform, string Strasse, string PLZ, string Ort, string Land, string Telefon, string Mobil, string Fax, string Email,
            string BLZ, string Bank, string Konto, string IBAN, string BIC, string Kontoinhaber,
            out string Fehler,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            Fehler = string.Empty;
            if (p == null)
            {
                if (bUseProxy)
                {
                    p = new WebServiceProxy(proxyUserName, proxyPassword, proxyDomain, proxyAddress, proxyPort);
                }
                else
                {
                    p = new WebServiceProxy();
                }
            }
            if (p != null)
            {
                return p.CreateMandant(Kanzlei, Datenbank,
                    LoginTyp, Benutzer, Passwort, Anrede, Titel, Vorname, Name, Zusatz, Rechtsform, Strasse, PLZ, Ort, Land, Telefon, Mobil, Fax, Email,
                    BLZ, Bank, Konto, IBAN, BIC, Kontoinhaber, out Fehler);
            }
            // Reached only when no proxy exists; Fehler then stays empty, so 0 with an empty
            // Fehler means the service was not called.
            return 0;
        }

        public static int AddAkteForMandant(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort, int Mandant,
            string Rubrum, string Wegen, string Referat, string Sachbearbeiter, string Notizen, short? VStAb,
            string Anrede, string Titel, string Vorname, string Name, string Zusatz, string Strasse, string PLZ, string Ort, string Land, string Rechtsform,
            DateTime? GebDat, string Telefon, string Telefax, string Email, string BriefAnrede,
            string Kundennr, string sWert,
            out string Fehler, out int GegnerNr,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            Fehler = string.Empty;
            // GegnerNr is preset to 0 because an out parameter must be assigned on every path,
            // including the one that skips the service.
            GegnerNr = 0;
            if (p == null)
            {
                if (bUseProxy)
                {
                    p = new WebServiceProxy(proxyUserName, proxyPassword, proxyDomain, proxyAddress, proxyPort);
                }
                else
                {
                    p = new WebServiceProxy();
                }
            }

            if (p != null)
            {
                return p.AddAkteForMandant(Kanzlei, Datenbank,
                    LoginTyp, Benutzer, Passwort, Mandant, Rubrum, Wegen, Referat, Sachbearbeiter, Notizen, VStAb,
                    Anrede, Titel, Vorname, Name, Zusatz, Strasse, PLZ, Ort, Land, Rechtsform,
                    GebDat, Telefon, Telefax, Email, BriefAnrede,
                    Kundennr, sWert, out Fehler, out GegnerNr);
            }
            return 0;
        }

        /// <summary>
        /// Unlike the methods above, this one and IsAkteBeiGericht are instance methods, so callers
        /// need a Helper object, yet they still use the shared static proxy.
        /// </summary>
        public int AddForderung(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort,
            int Akte, string FText, string RechnungsNr, string sFBetrag, double FDate, int ArtForderung, string sFZins, double ZinsBeginn,
            out string Fehler,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            Fehler = string.Empty;
            if (p == null)
            {
                if (bUseProxy)
                {
                    p = new WebServiceProxy(proxyUserName, proxyPassword, proxyDomain, proxyAddress, proxyPort);
                }
                else
                {
                    p = new WebServiceProxy();
                }
            }

            if (p != null)
            {
                // Amounts and interest arrive as strings (sFBetrag, sFZins) and dates as doubles
                // (FDate, ZinsBeginn); they are passed to the service without conversion.
                return p.AddForderung(Kanzlei, Datenbank, LoginTyp, Benutzer, Passwort,
                    Akte, FText, RechnungsNr, sFBetrag, FDate, ArtForderung, sFZins, ZinsBeginn, out Fehler);
            }

            return 0;
        }

        public bool IsAkteBeiGericht(string Kanzlei, string Datenbank, int LoginTyp, string Benutzer, string Passwort,
            int Akte,
            out string Fehler,
            bool bUseProxy, string proxyUserName, string proxyPassword, string proxyDomain, string proxyAddress, string proxyPort)
        {
            Fehler = string.Empty;
            if (p == null)
            {
                if (bUseProxy)
                {
                    p = new WebServiceProxy(proxyUserName, proxyPassword, proxyDomain, proxyAddress, proxyPort);
                }
                else
                {
                    p = new WebServiceProxy();
                }
            }

            // As in CheckLogin, a null proxy yields false and leaves Fehler empty.
            return (p != null && p.IsAkteBeiGericht(Kanzlei, Datenbank, LoginTyp,
                Benutzer, Passwort, Akte, out Fehler));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;

namespace pelsaria.Belege.skaocr
{
    public enum BelegType
    {
        Eingangsrechnung,
        Ausgangsrechnung
    }

    /// <summary>
    /// The host's own settings for the dialog, kept with its IOCRInterface.
    /// </summary>
    public interface ISettings
    {
    }

    /// <summary>
    /// The host's side of the dialog: it is asked before a receipt opens and gets the recognised
    /// fields when the user takes them over.
    /// </summary>
    public interface IOCRInterface
    {
        ISettings Settings { get; set; }

        bool OnOpenDocument(string datei);

        void OnFinishedDocument(BelegType type, Word[] words, string path, string xml, IOCRData ocrdata);

        void OnPostFinishedDocument(BelegType type, Word[] words, string path, string xml, IOCRData ocrdata);

        void OnLeaveDocument();

        void OnClosing();

        void OnImageCollectionErrorText(List<string> errortext);

        void OnNewBelegnr(ref string tib);

        void OnBankverbindung(List<OCRBank> banken);

        decimal GetDefaultSteuersatz();

        string GetKreditorString(string name);

        string GetDebitorString(string name);

        string NLSTranslate(string Begriff);

        bool IsReadyForSplit(bool bER);
    }

    /// <summary>
    /// The recognised fields of one receipt. Amounts not found are 0, a date not found is
    /// DateTime.MinValue, texts not found are null.
    /// </summary>
    public interface IOCRData
    {
        DateTime Belegdatum { get; }
        decimal Gesamtbetrag { get; }
        decimal Nettobetrag { get; }
        decimal Steuerbetrag { get; }
        /// <summary>
        /// The tax rate in percent.
        /// </summary>
        decimal MWSt { get; }
        string Waehrung { get; }
        string Belegnr { get; }
        string Butext { get; }
        /// <summary>
        /// The user asks the host to file the receipt in its DMS.
        /// </summary>
        bool DMS { get; }
        List<string> UStIds { get; }
        List<string> Knrs { get; }
        List<string> Blzs { get; }
        List<string> Ibans { get; }
        List<string> Plzs { get; }
        List<OCRAdress> Adressen { get; }
        /// <summary>
        /// SEPA creditor identifiers.
        /// </summary>
        List<string> Ucis { get; }
        List<string> E2eids { get; }
        List<string> SepaMandate { get; }
    }

    public class OCRData : IOCRData
    {
        public DateTime Belegdatum { get; set; } = DateTime.MinValue;
        public decimal Gesamtbetrag { get; set; }
        public decimal Nettobetrag { get; set; }
        public decimal Steuerbetrag { get; set; }
        public decimal MWSt { get; set; }
        public string Waehrung { get; set; }
        public string Belegnr { get; set; }
        public string Butext { get; set; }
        public bool DMS { get; set; }
        public List<string> UStIds { get; } = new List<string>();
        public List<string> Knrs { get; } = new List<string>();
        public List<string> Blzs { get; } = new List<string>();
        public List<string> Ibans { get; } = new List<string>();
        public List<string> Plzs { get; } = new List<string>();
        public List<OCRAdress> Adressen { get; } = new List<OCRAdress>();
        public List<string> Ucis { get; } = new List<string>();
        public List<string> E2eids { get; } = new List<string>();
        public List<string> SepaMandate { get; } = new List<string>();
        public List<OCRBank> Banken { get; } = new List<OCRBank>();
    }

    /// <summary>
    /// One word of a page as skaproc reports it: its box in points from the top left corner.
    /// </summary>
    public class Word
    {
        public string Text { get; set; }
        /// <summary>
        /// 0-based.
        /// </summary>
        public int Page { get; set; }
        public RectangleF Rect { get; set; }
    }

    public class OCRBank
    {
        public string Knr { get; set; }
        public string Blz { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
    }

    public class OCRAdress
    {
        public string name;
        public string postfach;
        public string strasse;
        public string hausnummer;
        public string plz;
        public string ort;
        public string land;
        public string tel;
        public string fax;
        public string email;
        public string homepage;
    }

    /// <summary>
    /// Evens out the spelling of a text before texts are compared (booking texts against the
    /// account assignments).
    /// </summary>
    public interface ITextReplace
    {
        string Replace(string text);
    }
}

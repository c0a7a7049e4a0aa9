/*
 * Tests the receipt dialog end to end and tests its recognition rules directly. The constructor
 * gives each test a fresh temporary folder and the de-AT culture, initialises iskaocr from the
 * test binary folder and loads its label files. Dispose closes any open main form, restores the
 * culture and deletes the folder. The dialog tests draw a receipt PDF with PDFsharp, open it
 * through iskaocr.ShowMainfrm and read the fields back from the form and from the recording host.
 * The rule tests feed hand-laid words straight into Erkennung. The assignment tests install a
 * recording storage before LoadSakoZuordnung.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using pelsaria.Belege.skaocr;
using pelsaria.Belege.skaocr.Konto;
using pelsaria.Belege.skaocr.Spezialcontrols;
using pelsaria.Belege.skaocr.Split;
using pelsaria.Belege.skaocr.Util;
using pelsaria.Belege.skaocr.XML;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using Xunit;

/// <summary>
/// The receipt dialog as 005 drives it: skaproc (003) renders and reads a receipt PDF made here,
/// the fields go to a recording IOCRInterface, the booking is stamped onto the PDF.
/// </summary>
public class SkaocrTests : IDisposable
{
    /// <summary>
    /// The receipt lines, drawn top down by MakeReceipt. Amounts and dates use the comma decimals
    /// and day-first order of de-AT, and the asserts expect these exact values: 120,00 net plus
    /// 24,00 tax at 20 % gives 144,00.
    /// </summary>
    private static readonly string[] Beleg =
    {
        "Muster Handel GmbH",
        "Hauptstraße 12",
        "1010 Wien",
        "Tel: +43 1 234567",
        "Rechnung Nr. RE-2024-0815",
        "Rechnungsdatum: 12.03.2024",
        "Büromaterial\t120,00",
        "Summe netto\t120,00 EUR",
        "zzgl. 20 % USt\t24,00 EUR",
        "Gesamtbetrag\t144,00 EUR",
        "IBAN: AT61 1904 3002 3457 3201 BIC: BKAUATWWXXX",
        "UID: ATU12345678",
    };

    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own folder, and Dispose
    /// deletes it with its contents.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "skaocrtest" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Read before the constructor switches the thread to de-AT, so that Dispose can restore it.
    /// </summary>
    private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

    public SkaocrTests()
    {
        Directory.CreateDirectory(dir);
        // The recognised values and the expected texts depend on de-AT number and date formats, so
        // the culture is set before any receipt is read.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        // Init and LoadBezeichner both use the test output folder, so ocrska.xml and ocruser.xml
        // have to be present there.
        iskaocr.Init(bin);
        iskaocr.LoadBezeichner(Path.Combine(bin, "ocrska.xml"), Path.Combine(bin, "ocruser.xml"));
    }

    public void Dispose()
    {
        // Undoes the constructor's steps in reverse order: it closes any main form a test left
        // open, then restores the culture, then removes the folder.
        iskaocr.CloseMainfrm();
        Thread.CurrentThread.CurrentCulture = culture;
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Records host callbacks. Each callback whose order matters appends a short tag to Calls, and
    /// the others keep the arguments the asserts inspect. The class answers 20 as the default tax
    /// rate, returns names and terms unchanged and always reports that it is ready for a split.
    /// </summary>
    private class RecordingOcr : IOCRInterface
    {
        public List<string> Calls = new List<string>();
        public IOCRData Data;
        public Word[] Words;
        public List<string> Errors;
        public List<OCRBank> Banken;

        public ISettings Settings { get; set; }
        public bool OnOpenDocument(string datei) { Calls.Add("open"); return true; }
        /// <summary>
        /// Overwrites the data and words on every finish, so the asserts read whatever the latest
        /// Finish handed over.
        /// </summary>
        public void OnFinishedDocument(BelegType type, Word[] words, string path, string xml, IOCRData ocrdata) { Calls.Add("finished " + type); Data = ocrdata; Words = words; }
        public void OnPostFinishedDocument(BelegType type, Word[] words, string path, string xml, IOCRData ocrdata) { Calls.Add("post"); }
        public void OnLeaveDocument() { Calls.Add("leave"); }
        public void OnClosing() { Calls.Add("closing"); }
        public void OnImageCollectionErrorText(List<string> errortext) { Errors = errortext; }
        /// <summary>
        /// Logs the receipt number it receives, so the order in Calls shows the number arriving
        /// before the finished document.
        /// </summary>
        public void OnNewBelegnr(ref string tib) { Calls.Add("belegnr " + tib); }
        public void OnBankverbindung(List<OCRBank> banken) { Banken = banken; }
        public decimal GetDefaultSteuersatz() { return 20m; }
        public string GetKreditorString(string name) { return name; }
        public string GetDebitorString(string name) { return name; }
        public string NLSTranslate(string Begriff) { return Begriff; }
        public bool IsReadyForSplit(bool bER) { return true; }
    }

    /// <summary>
    /// Records assignment-storage events. Load always yields the single mapping Telefon to 7300.
    /// Every callback appends an event, so a test can tell a kept assignment (add, then ok) from a
    /// cancelled one.
    /// </summary>
    private class RecordingStorage : ISakoZuordungStorage
    {
        public List<string> Events = new List<string>();
        public Dictionary<string, string> Load() { return new Dictionary<string, string> { { "Telefon", "7300" } }; }
        public void OnExit() { Events.Add("exit"); }
        public void OnOK() { Events.Add("ok"); }
        public void OnCancel() { Events.Add("cancel"); }
        public void OnAdd(string schlagwort, string text) { Events.Add("add " + schlagwort + "->" + text); }
        public void OnDelete(string schlagwort) { Events.Add("delete " + schlagwort); }
    }

    /// <summary>
    /// An A4 receipt with PDFsharp; a tab puts the rest of a line in a column at the right.
    /// </summary>
    private string MakeReceipt(string[] lines)
    {
        // XFont needs a font resolver. The failsafe resolver is set once per process and stays in
        // place for later receipts.
        if (GlobalFontSettings.FontResolver == null)
        {
            GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }
        // Every call writes to the same path, so a second receipt made in one test replaces the
        // first.
        string path = Path.Combine(dir, "beleg.pdf");
        using (PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument())
        {
            PdfSharp.Pdf.PdfPage page = doc.AddPage();
            page.Width = XUnit.FromPoint(595);
            page.Height = XUnit.FromPoint(842);
            using (XGraphics gfx = XGraphics.FromPdfPage(page))
            {
                XFont font = new XFont("Arial", 11);
                double y = 200;
                foreach (string line in lines)
                {
                    string[] parts = line.Split('\t');
                    gfx.DrawString(parts[0], font, XBrushes.Black, 60, y);
                    if (parts.Length > 1)
                    {
                        gfx.DrawString(parts[1], font, XBrushes.Black, 400, y);
                    }
                    y += 18;
                }
            }
            doc.Save(path);
        }
        return path;
    }

    /// <summary>
    /// Searches the whole control tree by name; Single fails the test if the field is missing or if
    /// its name occurs twice.
    /// </summary>
    private static CtlTextBox Feld(Form form, string name)
    {
        return (CtlTextBox)form.Controls.Find(name, true).Single();
    }

    [Fact]
    public void DialogShowsTheRecognisedFieldsAndHandsThemToTheHost()
    {
        RecordingOcr ocr = new RecordingOcr();
        string pdf = MakeReceipt(Beleg);

        // The host handle is passed through unchanged, which the BuchungsDialog assert confirms.
        EFMainfrmForm form = iskaocr.ShowMainfrm(ocr, new IntPtr(4711), BelegType.Eingangsrechnung, pdf);

        Assert.Same(form, EFMainfrmForm.mainfrm);
        Assert.Equal(new IntPtr(4711), form.BuchungsDialog);
        // The amount field shows the figure without its currency, the IBAN appears with its spaces
        // removed, and the BIC reaches the host through OnBankverbindung.
        Assert.Equal("144,00", Feld(form, "Gesamtbetrag").Text);
        Assert.True(Feld(form, "Gesamtbetrag").Checked);
        Assert.Equal("12.03.2024", Feld(form, "Belegdatum").Text);
        Assert.Equal("AT611904300234573201", Feld(form, "Iban").Text);
        Assert.Equal("ATU12345678", Feld(form, "UStId").Text);
        Assert.Equal("Muster Handel GmbH", Feld(form, "Partner").Text);
        Assert.Equal("BKAUATWWXXX", Assert.Single(ocr.Banken).BIC);

        Feld(form, "Butext").Text = "Büromaterial März";
        form.Finish();

        // The number read after Rechnung Nr. reaches the host through OnNewBelegnr before the
        // finished and post calls.
        Assert.Equal(new[] { "open", "belegnr RE-2024-0815", "finished Eingangsrechnung", "post" }, ocr.Calls);
        IOCRData d = ocr.Data;
        Assert.Equal(144.00m, d.Gesamtbetrag);
        Assert.Equal(120.00m, d.Nettobetrag);
        Assert.Equal(24.00m, d.Steuerbetrag);
        Assert.Equal(20m, d.MWSt);
        Assert.Equal("EUR", d.Waehrung);
        Assert.Equal(new DateTime(2024, 3, 12), d.Belegdatum);
        Assert.Equal("RE-2024-0815", d.Belegnr);
        Assert.Equal("Büromaterial März", d.Butext);
        // The IBAN AT61 1904 3002 3457 3201 splits into the five-digit bank code 19043 and the
        // account 00234573201, which is shown without its leading zeros.
        Assert.Equal(new[] { "19043" }, d.Blzs);
        Assert.Equal(new[] { "234573201" }, d.Knrs);
        Assert.Equal(new[] { "1010" }, d.Plzs);
        // The address is assembled from the lines below the sender name: street and house number,
        // postcode and town, then the phone number.
        OCRAdress a = d.Adressen[0];
        Assert.Equal(new[] { "Hauptstraße", "12", "1010", "Wien", "+43 1 234567" }, new[] { a.strasse, a.hausnummer, a.plz, a.ort, a.tel });
        Assert.Contains(ocr.Words, w => w.Text == "ATU12345678" && w.Page == 0);

        // Once the host has booked it, the receipt is not taken over again.
        form.SetBelegKontiert();
        form.Finish();
        // Assert.Single with a value counts the matching entries, so a second post from this
        // Finish would fail here.
        Assert.Single(ocr.Calls, "post");

        Assert.True(iskaocr.CloseMainfrm());
        Assert.Null(EFMainfrmForm.mainfrm);
        // Closing adds leave, then closing, after the four entries from the first Finish and
        // clears the static mainfrm.
        Assert.Equal(new[] { "leave", "closing" }, ocr.Calls.Skip(4));
    }

    [Fact]
    public void SkaprocErrorOnAMissingPdfGoesToTheHost()
    {
        RecordingOcr ocr = new RecordingOcr();
        // The form is built directly rather than through ShowMainfrm, so no document has been
        // opened before the failing OpenDocument call.
        EFMainfrmForm form = new EFMainfrmForm(ocr, IntPtr.Zero, BelegType.Ausgangsrechnung);

        Assert.False(form.OpenDocument(Path.Combine(dir, "fehlt.pdf")));
        // The error text reaches the host through OnImageCollectionErrorText, and the amount field
        // stays empty.
        Assert.NotEmpty(ocr.Errors);
        Assert.Equal(string.Empty, Feld(form, "Gesamtbetrag").Text);
    }

    [Fact]
    public void StampPutsTheBookingOnThePdf()
    {
        string pdf = MakeReceipt(Beleg);
        EFMainfrmForm form = iskaocr.ShowMainfrm(new RecordingOcr(), IntPtr.Zero, BelegType.Eingangsrechnung, pdf);
        // The receipt text is black and does not reach the top right quarter, so the count before
        // stamping is zero.
        Assert.Equal(0, BluePixelsTopRight(pdf));

        // StempelMarkersAndMessages writes into the same file, because the second pixel count
        // reads the same path and finds the stamp.
        form.SetStempelData("7600", "33000", "RE-2024-0815", "12.03.2024");
        Assert.True(form.StempelMarkersAndMessages(pdf, false));

        // the stamp stands at the top right, in dark blue, over the unchanged page text
        Assert.True(BluePixelsTopRight(pdf) > 200);
        using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
        {
            Assert.Contains("Gesamtbetrag", doc.GetPage(1).Text);
        }
    }

    /// <summary>
    /// Renders the first page with pdftoppm at 72 dpi, so one pixel equals one point. It then
    /// counts the pixels in the right half and top quarter whose blue exceeds 100 while red and
    /// green stay below 60. With -singlefile the image is written as prefix.png, and the file is
    /// deleted afterwards so each call renders afresh.
    /// </summary>
    private int BluePixelsTopRight(string pdf)
    {
        string prefix = Path.Combine(dir, "seite");
        using (Process p = Process.Start(new ProcessStartInfo("pdftoppm", string.Format("-png -r 72 -singlefile \"{0}\" \"{1}\"", pdf, prefix)) { UseShellExecute = false }))
        {
            // The exit code is not checked; if no image was written, the Bitmap constructor
            // throws.
            p.WaitForExit();
        }
        int n = 0;
        using (Bitmap bmp = new Bitmap(prefix + ".png"))
        {
            for (int x = bmp.Width / 2; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height / 4; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    n += (c.B > 100 && c.R < 60 && c.G < 60) ? 1 : 0;
                }
            }
        }
        File.Delete(prefix + ".png");
        return n;
    }

    [Fact]
    public void AssignmentIsRememberedAndFoundAgain()
    {
        RecordingStorage storage = new RecordingStorage();
        // The storage must be set before LoadSakoZuordnung, which takes the Telefon to 7300
        // mapping from Load.
        iskaocr.SakozuordStorage = storage;
        iskaocr.LoadSakoZuordnung();

        SachkontozuordnungForm form = SachkontozuordnungForm.ShowSachkontozuordnung("Büromaterial", "7600", new RecordingOcr());
        // Add followed by OnOK shows up in the storage as add, then ok.
        form.Add("Büromaterial", "7600");
        form.OnOK();

        // the keyword and the booking text are evened out (ü -> ue) and compared without case
        Assert.Equal("7600", Sakozuord.sakozuord.FindZuordnungskonto("Lieferung BUEROMATERIAL", null, iskaocr.Bezeichner));
        // The first text holds no keyword, so the match comes from the second text: Telefon März
        // yields the loaded 7300.
        Assert.Equal("7300", Sakozuord.sakozuord.FindZuordnungskonto("Rechnung", "Telefon März", iskaocr.Bezeichner));
        // No keyword in either text gives null, and an empty second text is accepted.
        Assert.Null(Sakozuord.sakozuord.FindZuordnungskonto("Miete", "", iskaocr.Bezeichner));
        Assert.Equal(new[] { "add Büromaterial->7600", "ok" }, storage.Events);
    }

    [Fact]
    public void CancelledAssignmentIsNotKept()
    {
        iskaocr.SakozuordStorage = new RecordingStorage();
        iskaocr.LoadSakoZuordnung();

        // A null host is accepted by the assignment form.
        SachkontozuordnungForm form = SachkontozuordnungForm.ShowSachkontozuordnung("Miete", "7400", null);
        form.Add("Miete", "7400");
        form.Delete("Telefon");
        form.OnCancel();

        // After OnCancel neither the add nor the delete takes effect: Miete finds nothing and
        // Telefon still maps to 7300. Null texts and a null label set are accepted.
        Assert.Null(Sakozuord.sakozuord.FindZuordnungskonto("Miete Mai", null, null));
        Assert.Equal("7300", Sakozuord.sakozuord.FindZuordnungskonto("Telefon", null, null));
    }

    [Fact]
    public void SplitLinesTakeTheHostsValuesAndShowWhatIsLeft()
    {
        EFMainfrmForm form = iskaocr.ShowMainfrm(new RecordingOcr(), IntPtr.Zero, BelegType.Eingangsrechnung, MakeReceipt(Beleg));
        SplitDlg split = SplitDlg.ShowSplitDlg(form, true, form.GetOCRInterface());

        // Values for the main form's split entry go into the named column of the open split
        // dialog.
        form.SetFocusedControlValueSpliterfassung((int)SplitDlg.Spalte.Konto, "7600");
        form.SetFocusedControlValueSpliterfassung((int)SplitDlg.Spalte.Betrag, "100,00");

        SplitZeile zeile = Assert.Single(split.Zeilen);
        Assert.Equal("7600", zeile.Konto);
        // Rest is the total minus the entered amounts: 144,00 - 100,00 = 44,00.
        Assert.Equal(44.00m, split.Rest);
    }

    // Rules, on page text without skaproc: one word per box, a line per row.

    private static List<Word> Seite(params string[] zeilen)
    {
        // Lays words out left to right at 6 units per character with a 4-unit gap, each row 20
        // units below the last, starting at y 100. For example, Brot 3,60 gives boxes starting at
        // x 50 and x 78.
        List<Word> words = new List<Word>();
        for (int z = 0; z < zeilen.Length; z++)
        {
            float x = 50;
            foreach (string w in zeilen[z].Split(' '))
            {
                words.Add(new Word { Text = w, Page = 0, Rect = new RectangleF(x, 100 + z * 20, w.Length * 6, 12) });
                x += w.Length * 6 + 4;
            }
        }
        return words;
    }

    private static Erkennung Erkenne(string xml, params string[] zeilen)
    {
        // Runs recognition with iskaocr.Bezeichner, the given embedded XML or null, and 20 as the
        // default tax rate.
        Erkennung e = new Erkennung(iskaocr.Bezeichner);
        e.Erkenne(Seite(zeilen), xml, 20m);
        return e;
    }

    [Fact]
    public void IbanNeedsValidCheckDigitsAndVatIdsAreCheckedOffline()
    {
        OCRData d = Erkenne(null,
            "IBAN DE89 3704 0044 0532 0130 00 BIC COBADEFFXXX",
            "Konto AT61 1904 3002 3457 3202",
            "USt-IdNr. DE 123 456 789 FN 12345",
            "UID ATU1234567").Data;

        // AT61 ... 3202 differs from the valid AT61 ... 3201 only in its last digit, and it is not
        // taken. The German IBAN gives bank code 37040044 and account 532013000. Only the spaced
        // German VAT id is kept, joined as DE123456789, and ATU1234567 is not.
        Assert.Equal(new[] { "DE89370400440532013000" }, d.Ibans);
        Assert.Equal("COBADEFFXXX", d.Banken[0].BIC);
        Assert.Equal(new[] { "37040044" }, d.Blzs);
        Assert.Equal(new[] { "532013000" }, d.Knrs);
        Assert.Equal(new[] { "DE123456789" }, d.UStIds);
    }

    [Fact]
    public void NetLineIsNoTotalAndTaxRateComesFromItsLine()
    {
        OCRData d = Erkenne(null,
            "Summe netto 1.234,50",
            "MwSt 10 % 123,45",
            "Gesamtbetrag inkl. MwSt € 1.357,95").Data;

        // The netto line is not read as the total. The total is 1.234,50 + 123,45 = 1.357,95, the
        // rate 10 comes from the MwSt line, and the € sign gives EUR.
        Assert.Equal(1357.95m, d.Gesamtbetrag);
        Assert.Equal(1234.50m, d.Nettobetrag);
        Assert.Equal(123.45m, d.Steuerbetrag);
        Assert.Equal(10m, d.MWSt);
        Assert.Equal("EUR", d.Waehrung);
    }

    [Fact]
    public void TotalAloneIsSplitWithTheDefaultRate()
    {
        Erkennung e = Erkenne(null, "Kassenbon 17.05.24", "Brot 3,60", "Total 12,00");

        // With only a total, net and tax are derived at the default 20 %: 12,00 / 1,2 = 10,00 net
        // and 2,00 tax. The two-digit year 24 reads as 2024, and Gefunden holds no Nettobetrag
        // entry for the derived net.
        Assert.Equal(12.00m, e.Data.Gesamtbetrag);
        Assert.Equal(20m, e.Data.MWSt);
        Assert.Equal(10.00m, e.Data.Nettobetrag);
        Assert.Equal(2.00m, e.Data.Steuerbetrag);
        Assert.Equal(new DateTime(2024, 5, 17), e.Data.Belegdatum);
        Assert.False(e.Gefunden.ContainsKey("Nettobetrag"));
    }

    [Fact]
    public void OneLineSenderAndSepaDataAreFound()
    {
        OCRData d = Erkenne(null,
            "Stadtwerke Musterstadt · Postfach 1234 · D-80331 München",
            "Mandatsreferenz: MR-778899",
            "Gläubiger-ID: DE98ZZZ09999999999",
            "Gläubiger-ID: DE99ZZZ09999999999").Data;

        // One line split at middle dots gives the name, post box, postcode, town and the country
        // from the D- prefix. Of the two creditor ids only the first is kept.
        OCRAdress a = Assert.Single(d.Adressen);
        Assert.Equal(new[] { "Stadtwerke Musterstadt", "1234", "80331", "München", "DE" }, new[] { a.name, a.postfach, a.plz, a.ort, a.land });
        Assert.Equal(new[] { "MR-778899" }, d.SepaMandate);
        Assert.Equal(new[] { "DE98ZZZ09999999999" }, d.Ucis);
    }

    [Fact]
    public void EmbeddedInvoiceXmlWinsOverThePageText()
    {
        string xml = @"<rsm:CrossIndustryInvoice xmlns:rsm='urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100'
 xmlns:ram='urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100'
 xmlns:udt='urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100'>
 <rsm:ExchangedDocumentContext><ram:GuidelineSpecifiedDocumentContextParameter><ram:ID>urn:factur-x.eu:1p0:basic</ram:ID></ram:GuidelineSpecifiedDocumentContextParameter></rsm:ExchangedDocumentContext>
 <rsm:ExchangedDocument><ram:ID>FX-100</ram:ID><ram:IssueDateTime><udt:DateTimeString format='102'>20240401</udt:DateTimeString></ram:IssueDateTime></rsm:ExchangedDocument>
 <rsm:SupplyChainTradeTransaction><ram:ApplicableHeaderTradeAgreement><ram:SellerTradeParty><ram:Name>Lieferant AG</ram:Name>
  <ram:PostalTradeAddress><ram:PostcodeCode>4020</ram:PostcodeCode><ram:LineOne>Hafenstraße 1</ram:LineOne><ram:CityName>Linz</ram:CityName><ram:CountryID>AT</ram:CountryID></ram:PostalTradeAddress>
  <ram:SpecifiedTaxRegistration><ram:ID schemeID='VA'>ATU87654321</ram:ID></ram:SpecifiedTaxRegistration></ram:SellerTradeParty></ram:ApplicableHeaderTradeAgreement>
 <ram:ApplicableHeaderTradeSettlement><ram:InvoiceCurrencyCode>EUR</ram:InvoiceCurrencyCode>
  <ram:SpecifiedTradeSettlementPaymentMeans><ram:PayeePartyCreditorFinancialAccount><ram:IBANID>AT611904300234573201</ram:IBANID></ram:PayeePartyCreditorFinancialAccount></ram:SpecifiedTradeSettlementPaymentMeans>
  <ram:ApplicableTradeTax><ram:RateApplicablePercent>20</ram:RateApplicablePercent></ram:ApplicableTradeTax>
  <ram:SpecifiedTradeSettlementHeaderMonetarySummation><ram:TaxBasisTotalAmount>100.00</ram:TaxBasisTotalAmount><ram:TaxTotalAmount currencyID='EUR'>20.00</ram:TaxTotalAmount><ram:GrandTotalAmount>120.00</ram:GrandTotalAmount></ram:SpecifiedTradeSettlementHeaderMonetarySummation>
 </ram:ApplicableHeaderTradeSettlement></rsm:SupplyChainTradeTransaction></rsm:CrossIndustryInvoice>";

        // The page text shows number 99 and 119,99, yet every asserted value comes from the XML,
        // including the date 20240401 in format 102. Gefunden maps Gesamtbetrag to null.
        Erkennung e = Erkenne(xml, "Rechnung Nr. 99", "Gesamtbetrag 119,99");

        Assert.Equal("FX-100", e.Data.Belegnr);
        Assert.Equal(new DateTime(2024, 4, 1), e.Data.Belegdatum);
        Assert.Equal(new[] { 120.00m, 100.00m, 20.00m, 20m }, new[] { e.Data.Gesamtbetrag, e.Data.Nettobetrag, e.Data.Steuerbetrag, e.Data.MWSt });
        Assert.Equal(new[] { "ATU87654321" }, e.Data.UStIds);
        Assert.Equal(new[] { "AT611904300234573201" }, e.Data.Ibans);
        Assert.Equal(new[] { "Lieferant AG", "Hafenstraße 1", "4020", "Linz", "AT" }, new[] { e.Data.Adressen[0].name, e.Data.Adressen[0].strasse, e.Data.Adressen[0].plz, e.Data.Adressen[0].ort, e.Data.Adressen[0].land });
        Assert.Null(e.Gefunden["Gesamtbetrag"]);
    }
}

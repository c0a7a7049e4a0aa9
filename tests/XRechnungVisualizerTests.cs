/*
 * Drives the visualizer form as a user would, but through reflection: tests write paths into its
 * private text boxes, click its private buttons, and read the results back from its fields. They
 * then check the PDF text with PdfPig, the attachment files written to the temp folder, and the
 * paths logged by a recording xdg-open script. The static constructor sets up that script and PATH
 * once. Each instance gets a fresh input folder, an emptied log and a newly shown form, and
 * Dispose deletes whatever the form wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using pelsaria.XRechnungVisualizer;
using UglyToad.PdfPig;
using Xunit;

// "Anzeigen", "Anhänge ermitteln" and "Öffnen" of the XRechnung visualizer, clicked on the shown form.
// Opening a file goes through Process.Start, which Mono hands to xdg-open: the tests put a recording
// xdg-open first on PATH, so no viewer is launched.
public class XRechnungVisualizerTests : IDisposable
{
    /// <summary>
    /// Shared by every test in the class. The instance constructor deletes it, so Opened only
    /// counts lines logged by the current test.
    /// </summary>
    private static readonly string openLog = Path.Combine(Path.GetTempPath(), "xrv_open_" + Guid.NewGuid().ToString("N") + ".log");
    private readonly string dir = Path.Combine(Path.GetTempPath(), "xrv_" + Guid.NewGuid().ToString("N"));
    private readonly VisualizerForm form;

    static XRechnungVisualizerTests()
    {
        // The static constructor runs once per class, so all tests share this one script and the
        // PATH change.
        string bin = Path.Combine(Path.GetTempPath(), "xrv_bin_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(bin);
        string opener = Path.Combine(bin, "xdg-open");
        // Appends the script's first argument as one line to the log, so each opened file adds
        // exactly one line.
        File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> '" + openLog + "'\n");
        // File.WriteAllText gives no execute bit, so chmod runs and is waited for before any test
        // can start the script.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x " + opener) { UseShellExecute = false }).WaitForExit();
        // Placed ahead of the inherited PATH, so processes started later by this one find the
        // recorder before any real xdg-open.
        Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
    }

    public XRechnungVisualizerTests()
    {
        Directory.CreateDirectory(dir);
        File.Delete(openLog);
        form = new VisualizerForm(string.Empty);
        // Button.PerformClick only raises Click on a button that can be selected, which needs a
        // visible form.
        form.Show();
    }

    public void Dispose()
    {
        // Extracted attachments go to the temp root, not into dir, so they must be deleted one by
        // one. An empty txtDstFile, as after the error test, is skipped. This has to run before
        // form.Dispose because it reads the form's controls.
        foreach (string written in Control<ListBox>("listAttachments").Items.Cast<string>().Append(Control<TextBox>("txtDstFile").Text).Where(f => f != string.Empty))
        {
            File.Delete(written);
        }
        form.Dispose();
        Directory.Delete(dir, true);
    }

    private const string Namespaces =
        " xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\"" +
        " xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\"";

    /// <summary>
    /// The role string supplies both the opening and the closing tag name, so callers choose
    /// supplier or customer.
    /// </summary>
    private static string Party(string role, string name, string street, string zip, string city, string vatId)
    {
        return "<cac:" + role + "><cac:Party><cac:PostalAddress><cbc:StreetName>" + street + "</cbc:StreetName><cbc:CityName>" + city +
            "</cbc:CityName><cbc:PostalZone>" + zip + "</cbc:PostalZone><cac:Country><cbc:IdentificationCode>DE</cbc:IdentificationCode></cac:Country></cac:PostalAddress>" +
            "<cac:PartyTaxScheme><cbc:CompanyID>" + vatId + "</cbc:CompanyID><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:PartyTaxScheme>" +
            "<cac:PartyLegalEntity><cbc:RegistrationName>" + name + "</cbc:RegistrationName></cac:PartyLegalEntity></cac:Party></cac:" + role + ">";
    }

    /// <summary>
    /// Only places the values and computes nothing, so callers must pass consistent numbers. For
    /// example, 200.00 at 19 % gives 38.00 tax and 238.00 gross. The tax goes into both TaxTotal
    /// and TaxSubtotal, net into LineExtension and TaxExclusive, and gross into TaxInclusive and
    /// Payable.
    /// </summary>
    private static string Totals(string net, string percent, string tax, string gross)
    {
        return "<cac:TaxTotal><cbc:TaxAmount currencyID=\"EUR\">" + tax + "</cbc:TaxAmount><cac:TaxSubtotal><cbc:TaxableAmount currencyID=\"EUR\">" + net +
            "</cbc:TaxableAmount><cbc:TaxAmount currencyID=\"EUR\">" + tax + "</cbc:TaxAmount><cac:TaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>" + percent +
            "</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:TaxCategory></cac:TaxSubtotal></cac:TaxTotal>" +
            "<cac:LegalMonetaryTotal><cbc:LineExtensionAmount currencyID=\"EUR\">" + net + "</cbc:LineExtensionAmount><cbc:TaxExclusiveAmount currencyID=\"EUR\">" + net +
            "</cbc:TaxExclusiveAmount><cbc:TaxInclusiveAmount currencyID=\"EUR\">" + gross + "</cbc:TaxInclusiveAmount><cbc:PayableAmount currencyID=\"EUR\">" + gross +
            "</cbc:PayableAmount></cac:LegalMonetaryTotal>";
    }

    /// <summary>
    /// kind and quantityName let one helper build both InvoiceLine with InvoicedQuantity and
    /// CreditNoteLine with CreditedQuantity. The line ID is always 1.
    /// </summary>
    private static string Line(string kind, string quantityName, string quantity, string name, string percent, string price, string net)
    {
        return "<cac:" + kind + "><cbc:ID>1</cbc:ID><cbc:" + quantityName + " unitCode=\"HUR\">" + quantity + "</cbc:" + quantityName + "><cbc:LineExtensionAmount currencyID=\"EUR\">" + net +
            "</cbc:LineExtensionAmount><cac:Item><cbc:Name>" + name + "</cbc:Name><cac:ClassifiedTaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>" + percent +
            "</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:ClassifiedTaxCategory></cac:Item><cac:Price><cbc:PriceAmount currencyID=\"EUR\">" + price +
            "</cbc:PriceAmount></cac:Price></cac:" + kind + ">";
    }

    /// <summary>
    /// The content is Base64-encoded into the element. The filename attribute is the name the
    /// extraction test expects to find in the temp folder.
    /// </summary>
    private static string Attachment(string id, string description, string filename, byte[] content)
    {
        return "<cac:AdditionalDocumentReference><cbc:ID>" + id + "</cbc:ID><cbc:DocumentDescription>" + description + "</cbc:DocumentDescription><cac:Attachment>" +
            "<cbc:EmbeddedDocumentBinaryObject mimeCode=\"application/octet-stream\" filename=\"" + filename + "\">" + Convert.ToBase64String(content) +
            "</cbc:EmbeddedDocumentBinaryObject></cac:Attachment></cac:AdditionalDocumentReference>";
    }

    /// <summary>
    /// Compared byte for byte with the extracted file, so this content must not change between
    /// writing and checking.
    /// </summary>
    private static readonly byte[] timesheet = Encoding.UTF8.GetBytes("Datum;Stunden\r\n2024-04-30;2\r\n");
    /// <summary>
    /// Holds each of the 256 byte values once, so the round trip is checked on non-text content
    /// too.
    /// </summary>
    private static readonly byte[] scan = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();

    // An invoice over 2 hours at 100.00 plus 19 % tax, with two attachments.
    private string WriteInvoice()
    {
        string path = Path.Combine(dir, "rechnung.xml");
        // The root uses a ubl prefix, while the credit note uses a default namespace, so both
        // forms are covered. A1 comes before A2, which is the list order the extraction test
        // asserts.
        File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ubl:Invoice xmlns:ubl=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\"" + Namespaces + ">" +
            "<cbc:ID>RE-2024-0815</cbc:ID><cbc:IssueDate>2024-05-02</cbc:IssueDate><cbc:DueDate>2024-06-01</cbc:DueDate><cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>" +
            "<cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode><cbc:BuyerReference>04011000-12345-67</cbc:BuyerReference>" +
            Attachment("A1", "Stundenzettel", "stunden.csv", timesheet) + Attachment("A2", "Scan", "scan.bin", scan) +
            Party("AccountingSupplierParty", "Muster GmbH", "Hauptstraße 1", "10115", "Berlin", "DE123456789") +
            Party("AccountingCustomerParty", "Kunde AG", "Domplatz 2", "50667", "Köln", "DE987654321") +
            Totals("200.00", "19", "38.00", "238.00") + Line("InvoiceLine", "InvoicedQuantity", "2", "Beratung", "19", "100.00", "200.00") + "</ubl:Invoice>");
        return path;
    }

    // A credit note over 1 hour at 50.00 plus 7 % tax.
    private string WriteCreditNote()
    {
        string path = Path.Combine(dir, "gutschrift.xml");
        // Has no DueDate, BuyerReference or attachments, so only the invoice test checks those
        // values.
        File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><CreditNote xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2\"" + Namespaces + ">" +
            "<cbc:ID>GS-2024-0007</cbc:ID><cbc:IssueDate>2024-05-10</cbc:IssueDate><cbc:CreditNoteTypeCode>381</cbc:CreditNoteTypeCode>" +
            "<cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>" +
            Party("AccountingSupplierParty", "Muster GmbH", "Hauptstraße 1", "10115", "Berlin", "DE123456789") +
            Party("AccountingCustomerParty", "Kunde AG", "Domplatz 2", "50667", "Köln", "DE987654321") +
            Totals("50.00", "7", "3.50", "53.50") + Line("CreditNoteLine", "CreditedQuantity", "1", "Gutschrift Beratung", "7", "50.00", "50.00") + "</CreditNote>");
        return path;
    }

    private T Control<T>(string name)
    {
        // GetField returns null for an unknown name, which makes GetValue throw. A field of
        // another type makes the cast throw.
        return (T)typeof(VisualizerForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    private void Click(string button)
    {
        Control<Button>(button).PerformClick();
    }

    private static string[] Opened(int count)
    {
        // Polls every 100 ms, at most 50 times (about 5 s), until the log has count lines. With
        // count 2 and one line logged, it keeps waiting.
        for (int i = 0; i < 50 && (!File.Exists(openLog) || File.ReadAllLines(openLog).Length < count); i++)
        {
            Thread.Sleep(100);
        }
        // Returns whatever is there, even fewer lines than count, so the assertion shows the gap
        // instead of the test hanging.
        return File.Exists(openLog) ? File.ReadAllLines(openLog) : new string[0];
    }

    private static string PdfText(string path)
    {
        using (PdfDocument pdf = PdfDocument.Open(path))
        {
            // Words are joined with newlines, so a value that contains a space would not match;
            // the checks therefore use single words.
            return string.Join("\n", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        }
    }

    [Fact]
    public void Anzeigen_InvoiceBecomesPdfWithItsNumbersAndIsOpened()
    {
        Control<TextBox>("txtFile").Text = WriteInvoice();
        Click("btnTransformFile");

        // The PDF path is read back from the form, so the test does not depend on where the form
        // writes it.
        string pdf = Control<TextBox>("txtDstFile").Text;
        string text = PdfText(pdf);
        foreach (string value in new[] { "Rechnung", "RE-2024-0815", "2024-05-02", "2024-06-01", "04011000-12345-67", "Muster", "Kunde", "DE987654321", "Beratung", "100.00", "200.00", "38.00", "238.00" })
        {
            Assert.Contains(value, text);
        }
        // Exactly one logged line, equal to the PDF path, means the PDF was opened once and
        // nothing else was.
        Assert.Equal(new[] { pdf }, Opened(1));
    }

    [Fact]
    public void Anzeigen_CreditNoteUsesItsOwnLinesAndTitle()
    {
        Control<TextBox>("txtFile").Text = WriteCreditNote();
        Click("btnTransformFile");

        string text = PdfText(Control<TextBox>("txtDstFile").Text);
        // "381" is the credit note's type code, which the invoice does not contain.
        foreach (string value in new[] { "Gutschrift", "GS-2024-0007", "381", "50.00", "3.50", "53.50" })
        {
            Assert.Contains(value, text);
        }
    }

    [Fact]
    public void Anzeigen_KonzepteAusgebenNamesTheBusinessTerms()
    {
        Control<TextBox>("txtFile").Text = WriteInvoice();
        // Must be checked before the click, since the PDF is built during it.
        Control<CheckBox>("chkDisplayNodes").Checked = true;
        Click("btnTransformFile");

        Assert.Contains("[BT-1]", PdfText(Control<TextBox>("txtDstFile").Text));
    }

    [Fact]
    public void AnhaengeErmitteln_WritesBothAttachmentsToTempAndListsThem()
    {
        Control<TextBox>("txtFile").Text = WriteInvoice();
        Click("btnExtractAttachments");

        ListBox list = Control<ListBox>("listAttachments");
        // Checks both the location (temp root, named by the filename attributes) and the order of
        // the document references.
        Assert.Equal(new[] { Path.Combine(Path.GetTempPath(), "stunden.csv"), Path.Combine(Path.GetTempPath(), "scan.bin") }, list.Items.Cast<string>());
        Assert.Equal(timesheet, File.ReadAllBytes((string)list.Items[0]));
        Assert.Equal(scan, File.ReadAllBytes((string)list.Items[1]));
    }

    [Fact]
    public void AnhaengeErmitteln_FileThatIsNotXmlListsNothing()
    {
        string path = Path.Combine(dir, "beleg.pdf");
        // The .pdf extension and non-XML content give the extraction something that is not an
        // invoice.
        File.WriteAllText(path, "%PDF-1.4 keine Rechnung");
        Control<TextBox>("txtFile").Text = path;
        Click("btnExtractAttachments");

        Assert.Empty(Control<ListBox>("listAttachments").Items);
    }

    [Fact]
    public void Oeffnen_OpensEveryListedAttachment()
    {
        Control<TextBox>("txtFile").Text = WriteInvoice();
        Click("btnExtractAttachments");
        Click("btnOpen");

        // each file is opened by its own process, so the order in which they report is free
        Assert.Equal(Control<ListBox>("listAttachments").Items.Cast<string>().OrderBy(f => f), Opened(2).OrderBy(f => f));
    }

    [Fact]
    public void Anzeigen_FileThatIsNotXmlShowsTheErrorMessage()
    {
        string path = Path.Combine(dir, "rechnung.xml");
        File.WriteAllText(path, "Das ist keine Rechnung.");
        Control<TextBox>("txtFile").Text = path;

        // The message box is modal: a timer on the same thread reads and closes it. Messages that
        // earlier forms of this thread left are handled first, or the box would take them and close.
        Application.DoEvents();
        // Stays null if no message box is ever found, which makes the assertion below fail.
        string message = null;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Looks up the box by its type name and reads its text from a private field, because
            // the shown form has no public handle to it.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box != null)
            {
                message = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                box.Close();
            }
        };
        timer.Start();
        // Click blocks while the modal box runs its own message loop. That loop keeps dispatching
        // the timer's Tick, and once the box is closed, Click returns.
        Click("btnTransformFile");
        timer.Dispose();

        Assert.Contains("System.Xml.XmlException", message);
        // After the failure no destination path is set, which also keeps Dispose from deleting
        // anything.
        Assert.Equal(string.Empty, Control<TextBox>("txtDstFile").Text);
    }
}

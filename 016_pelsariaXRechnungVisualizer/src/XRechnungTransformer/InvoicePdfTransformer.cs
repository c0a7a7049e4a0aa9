/*
 * Renders a UBL invoice as a plain PDF listing. Transform loads the XML, checks the root name,
 * then feeds the nested Sheet label/value fields, line rows, tax rows and totals. Sheet moves down
 * the page and starts a new page when the bottom margin is passed. Value walks cac paths to a cbc
 * leaf and yields null for anything missing, and Sheet.Field skips null values, so absent elements
 * leave no line. Subclasses change only the root name, the quantity element and the title.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace pelsaria.XRechnungTransformer
{
    /// <summary>
    /// Writes a UBL invoice (XRechnung) as PDF: number, dates, seller, buyer, lines, tax and totals.
    /// With PrintNodes each label names its business term (BT-/BG-) of EN 16931.
    /// </summary>
    public class InvoicePdfTransformer : ITransformer
    {
        /// <summary>
        /// Virtual so that a subclass can report another kind; Method and Output stay fixed.
        /// </summary>
        public virtual ContentType ContentType { get { return ContentType.Invoice; } }
        public TransformMethod Method { get { return TransformMethod.CompiledType; } }
        public OutputType Output { get { return OutputType.Pdf; } }

        /// <summary>
        /// Root element; the lines and the type code are named after it.
        /// </summary>
        protected virtual string DocumentName { get { return "Invoice"; } }
        /// <summary>
        /// Read on every line for the quantity; credit-note lines use CreditedQuantity instead.
        /// </summary>
        protected virtual string QuantityName { get { return "InvoicedQuantity"; } }
        protected virtual string Title { get { return "Rechnung"; } }

        public void Transform(TransformContext context)
        {
            // Load errors are not caught here and leave Transform.
            XElement root = XDocument.Load(context.SrcFile).Root;
            // Only the local name is compared. The child lookups still require the UBL cac/cbc
            // namespaces.
            if (root.Name.LocalName != this.DocumentName)
            {
                // For example, a credit note given to this transformer yields "Das Dokument ist
                // keine UBL-Rechnung (CreditNote)."
                throw new XmlException(string.Format("Das Dokument ist keine UBL-{0} ({1}).", this.Title, root.Name.LocalName));
            }

            PdfDocument document = new PdfDocument();
            document.Info.Title = context.DisplayFilename;
            document.Info.Creator = context.ProductName;
            // No page exists yet; the first NextLine call creates it.
            Sheet sheet = new Sheet(document, context.PrintNodes);

            // On a fresh sheet the first NextLine raises y from 0 to 14, finds no page, adds one
            // and resets y to 50. The second NextLine moves y to 64, where the title is drawn.
            sheet.Heading(this.Title, null);
            sheet.Field("Datei", null, context.DisplayFilename);
            sheet.Field("Nummer", "BT-1", Value(root, "ID"));
            sheet.Field("Datum", "BT-2", Value(root, "IssueDate"));
            sheet.Field("Art", "BT-3", Value(root, this.DocumentName + "TypeCode"));
            sheet.Field("Fällig am", "BT-9", Value(root, "DueDate"));
            sheet.Field("Währung", "BT-5", Value(root, "DocumentCurrencyCode"));
            sheet.Field("Käuferreferenz", "BT-10", Value(root, "BuyerReference"));
            sheet.Field("Zahlungsbedingungen", "BT-20", Value(root, "PaymentTerms", "Note"));

            // The six terms follow the order Party reads them: name, street, postcode, city,
            // country, VAT ID.
            Party(sheet, "Verkäufer", "BG-4", root.Element(Ubl.Cac + "AccountingSupplierParty"), "BT-27", "BT-35", "BT-38", "BT-37", "BT-40", "BT-31");
            Party(sheet, "Käufer", "BG-7", root.Element(Ubl.Cac + "AccountingCustomerParty"), "BT-44", "BT-50", "BT-53", "BT-52", "BT-55", "BT-48");

            sheet.Heading("Positionen", "BG-25");
            // Rows may hold at most six cells, one for each Columns offset.
            sheet.Row(true, "Pos.", "Bezeichnung", "Menge", "Einzelpreis", "USt %", "Netto");
            foreach (XElement line in root.Elements(Ubl.Cac + this.DocumentName + "Line"))
            {
                XElement quantity = line.Element(Ubl.Cbc + this.QuantityName);
                // A missing quantity element gives a cell of a single space. Otherwise "3" with
                // unitCode "C62" shows as "3 C62".
                sheet.Row(false, Value(line, "ID"), Value(line, "Item", "Name"),
                    quantity?.Value + " " + (string)quantity?.Attribute("unitCode"),
                    Value(line, "Price", "PriceAmount"), Value(line, "Item", "ClassifiedTaxCategory", "Percent"),
                    Value(line, "LineExtensionAmount"));
            }

            sheet.Heading("Umsatzsteuer", "BG-23");
            sheet.Row(true, "", "Kategorie", "Satz %", "Basis", "", "Steuer");
            // Subtotals of every TaxTotal element are listed, one row each.
            foreach (XElement subtotal in root.Elements(Ubl.Cac + "TaxTotal").Elements(Ubl.Cac + "TaxSubtotal"))
            {
                sheet.Row(false, "", Value(subtotal, "TaxCategory", "ID"), Value(subtotal, "TaxCategory", "Percent"),
                    Value(subtotal, "TaxableAmount"), "", Value(subtotal, "TaxAmount"));
            }

            // If the element is missing, totals is null and every field below is skipped.
            XElement totals = root.Element(Ubl.Cac + "LegalMonetaryTotal");
            sheet.Heading("Summen", "BG-22");
            sheet.Field("Summe Positionen", "BT-106", Value(totals, "LineExtensionAmount"));
            sheet.Field("Gesamt netto", "BT-109", Value(totals, "TaxExclusiveAmount"));
            // Only the first TaxTotal's TaxAmount is shown.
            sheet.Field("Umsatzsteuer", "BT-110", Value(root, "TaxTotal", "TaxAmount"));
            sheet.Field("Gesamt brutto", "BT-112", Value(totals, "TaxInclusiveAmount"));
            sheet.Field("Vorauszahlung", "BT-113", Value(totals, "PrepaidAmount"));
            sheet.Field("Zahlbetrag", "BT-115", Value(totals, "PayableAmount"));
            // Disposes the last page's graphics before the document is saved.
            sheet.Close();

            // The PDF goes to the temp folder under the source's base name, so "R-17.xml" becomes
            // "R-17.pdf" there.
            context.Result = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(context.SrcFile) + ".pdf");
            document.Save(context.Result);
        }

        /// <summary>
        /// party may be null; the heading is still written and every field is then skipped. terms
        /// needs at least six entries.
        /// </summary>
        private static void Party(Sheet sheet, string title, string group, XElement party, params string[] terms)
        {
            // Steps into cac:Party so the paths below start at the party itself.
            party = party?.Element(Ubl.Cac + "Party");
            sheet.Heading(title, group);
            sheet.Field("Name", terms[0], Value(party, "PartyLegalEntity", "RegistrationName"));
            sheet.Field("Straße", terms[1], Value(party, "PostalAddress", "StreetName"));
            sheet.Field("PLZ", terms[2], Value(party, "PostalAddress", "PostalZone"));
            sheet.Field("Ort", terms[3], Value(party, "PostalAddress", "CityName"));
            sheet.Field("Land", terms[4], Value(party, "PostalAddress", "Country", "IdentificationCode"));
            sheet.Field("USt-IdNr.", terms[5], Value(party, "PartyTaxScheme", "CompanyID"));
        }

        /// <summary>
        /// The text of the cbc element at the end of a path of cac elements, or null.
        /// </summary>
        private static string Value(XElement element, params string[] path)
        {
            // Follows all but the last segment as cac children and stops as soon as one is
            // missing. ("PostalAddress","Country","IdentificationCode") walks two cac levels, then
            // reads cbc:IdentificationCode.
            for (int i = 0; i < path.Length - 1 && element != null; i++)
            {
                element = element.Element(Ubl.Cac + path[i]);
            }
            // With one segment the loop does not run and the cbc child of the element itself is
            // read. An empty path would index -1.
            return element?.Element(Ubl.Cbc + path[path.Length - 1])?.Value;
        }

        /// <summary>
        /// Writes lines of text down A4 pages.
        /// </summary>
        private class Sheet
        {
            private const double Margin = 50;
            private const double LineHeight = 14;
            private const double ValueColumn = 150;
            /// <summary>
            /// Offsets from the margin, so the sixth cell starts at 50 + 440 = 490 points.
            /// </summary>
            private static readonly double[] Columns = { 0, 30, 250, 320, 390, 440 };

            private readonly PdfDocument document;
            private readonly bool printNodes;
            private readonly XFont font = new XFont("Arial", 9);
            private readonly XFont bold = new XFont("Arial", 9, XFontStyleEx.Bold);
            private PdfPage page;
            private XGraphics gfx;
            private double y;

            /// <summary>
            /// Runs before the first instance exists, so the resolver is in place before the XFont
            /// fields are created.
            /// </summary>
            static Sheet()
            {
                // Linux/Mono has no Windows fonts: the fonts come from the PDFsharp package, unless
                // another part of the process has set a resolver already.
                if (GlobalFontSettings.FontResolver == null && Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    GlobalFontSettings.FontResolver = new FailsafeFontResolver();
                }
            }

            public Sheet(PdfDocument document, bool printNodes)
            {
                this.document = document;
                this.printNodes = printNodes;
            }

            public void Heading(string text, string term)
            {
                NextLine();
                NextLine();
                Write(this.bold, 0, Term(text, term));
            }

            public void Field(string label, string term, string value)
            {
                // A null value prints nothing, not even the label; an empty string still prints
                // the label.
                if (value == null)
                {
                    return;
                }
                NextLine();
                Write(this.font, 0, Term(label, term) + ":");
                Write(this.font, ValueColumn, value);
            }

            public void Row(bool header, params string[] cells)
            {
                NextLine();
                for (int i = 0; i < cells.Length; i++)
                {
                    // A row with fewer cells leaves the remaining columns blank.
                    Write(header ? this.bold : this.font, Columns[i], cells[i]);
                }
            }

            public void Close()
            {
                // The null check covers a sheet on which nothing was written.
                this.gfx?.Dispose();
            }

            private string Term(string text, string term)
            {
                // With PrintNodes, "Nummer" becomes "Nummer [BT-1]"; a null term never gets
                // brackets.
                return this.printNodes && term != null ? text + " [" + term + "]" : text;
            }

            private void Write(XFont font, double x, string text)
            {
                this.gfx.DrawString(text ?? string.Empty, font, XBrushes.Black, Margin + x, this.y);
            }

            private void NextLine()
            {
                // On an 842-point page, lines continue while y ≤ 792, which fits 54 lines from y =
                // 50.
                this.y += LineHeight;
                if (this.page == null || this.y > this.page.Height.Point - Margin)
                {
                    // Disposed before the page switch, because the old graphics are not drawn on
                    // again.
                    this.gfx?.Dispose();
                    this.page = this.document.AddPage();
                    this.gfx = XGraphics.FromPdfPage(this.page);
                    this.y = Margin;
                }
            }
        }
    }
}

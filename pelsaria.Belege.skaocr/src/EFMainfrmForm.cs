/*
 * A Windows Forms dialog that takes a receipt through open, correct, hand over and stamp.
 * OpenDocument drops the previous document through LeaveDocument, has skaproc render the pages
 * into a fresh temp folder, runs Erkennung over all words and any XML, and fills the fields and
 * the first page. Finish sends GetData's merge of the edited fields and the recognition data to
 * the host until SetBelegKontiert blocks it. SetStempelData stores the booking that
 * StempelMarkersAndMessages later stamps. The static mainfrm marks the live instance, and Beende,
 * reached through OnFormClosed or Schliessen, tears it down once and clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pelsaria.Belege.skaocr.Spezialcontrols;
using pelsaria.Belege.skaocr.Split;
using pelsaria.Belege.skaocr.Util;

namespace pelsaria.Belege.skaocr
{
    /// <summary>
    /// The receipt dialog: shows the pages of a receipt PDF (rendered by skaproc) beside the
    /// fields recognised on it, hands them to the host's IOCRInterface, and stamps the booking the
    /// host made onto the PDF. There is one at a time, in mainfrm.
    /// </summary>
    public class EFMainfrmForm : Form
    {
        /// <summary>
        /// Set in the constructor and cleared only by Beende; Schliessen and Beende compare it with
        /// this, so teardown runs once per dialog.
        /// </summary>
        public static EFMainfrmForm mainfrm;

        /// <summary>
        /// Each row holds a key and a label passed through T. The key names the CtlTextBox and
        /// indexes felder, beschriftungen and the values in ZeigeFelder and GetData, so a renamed
        /// key must match everywhere. The row order is the field order in the table.
        /// </summary>
        private static readonly string[,] feldnamen =
        {
            { "Belegdatum", "Belegdatum" }, { "Belegnr", "Beleg-Nr." }, { "Gesamtbetrag", "Gesamtbetrag" },
            { "Nettobetrag", "Nettobetrag" }, { "Steuerbetrag", "Steuerbetrag" }, { "MWSt", "Steuersatz %" },
            { "Waehrung", "Währung" }, { "Partner", "Kreditor" }, { "Adresse", "Adresse" }, { "UStId", "UID-Nummer" },
            { "Iban", "IBAN" }, { "Mandat", "SEPA-Mandat" }, { "Glaeubiger", "Gläubiger-ID" }, { "Butext", "Buchungstext" },
        };

        private readonly IOCRInterface ocrInterface;
        private readonly IntPtr buchungsDialog;
        private readonly Dictionary<string, CtlTextBox> felder = new Dictionary<string, CtlTextBox>();
        private readonly Dictionary<string, Label> beschriftungen = new Dictionary<string, Label>();
        private readonly PictureBox bild = new PictureBox();
        private readonly Label seitenAnzeige = new Label();
        private readonly Label status = new Label();
        private readonly ComboBox belegart = new ComboBox();
        private readonly CheckBox dms = new CheckBox();
        private readonly Button uebernehmen = new Button();
        /// <summary>
        /// Path of the open PDF, or null when none is open. LeaveDocument tells the host only when
        /// it is set, and StempelMarkersAndMessages compares against it.
        /// </summary>
        private string datei;
        /// <summary>
        /// Holds skaproc's output for the current document, including the page images;
        /// LeaveDocument deletes it recursively.
        /// </summary>
        private string arbeitsordner;
        /// <summary>
        /// Null while no document is loaded or after a failed load; Finish, ZeigeSeite and
        /// StempelMarkersAndMessages check it.
        /// </summary>
        private SkaprocErgebnis ergebnis;
        private Erkennung erkennung;
        /// <summary>
        /// Zero-based index of the page on screen, also used by Bild_Paint.
        /// </summary>
        private int seite;
        /// <summary>
        /// Set by SetBelegKontiert and reset by each successful OpenDocument; while true, Finish
        /// does nothing.
        /// </summary>
        private bool kontiert;
        /// <summary>
        /// Soll, Haben, Beleg-Nr. and Belegdatum in that order. The four entries stay null until
        /// SetStempelData runs, so the stamp would show the labels with empty values.
        /// </summary>
        private string[] stempel = new string[4];

        public EFMainfrmForm(IOCRInterface ocrInterface, IntPtr buchungsDialog, BelegType belegType)
        {
            // Assigned before InitializeComponent because T and Beschrifte, which run during it
            // and the BelegType setter, use the host.
            this.ocrInterface = ocrInterface;
            this.buchungsDialog = buchungsDialog;
            mainfrm = this;
            InitializeComponent();
            // Must follow InitializeComponent: the setter selects an item in belegart, which only
            // then has its items. The selection fires Beschrifte, which labels the partner field.
            BelegType = belegType;
            Rectangle fenster = iskaocr.Einstellungen.Fenster;
            // An empty rectangle means no saved position, as left by ResetLocationAndSize, so the
            // CenterScreen set in InitializeComponent stays.
            if (!fenster.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = fenster;
            }
        }

        private string T(string begriff)
        {
            // Without a host the term is shown untranslated.
            return ocrInterface != null ? ocrInterface.NLSTranslate(begriff) : begriff;
        }

        /// <summary>
        /// Builds the layout in code. The left side holds the page image with the &lt; and &gt;
        /// buttons, whose out-of-range indexes ZeigeSeite ignores. The right side holds a
        /// two-column table with belegart, one label and textbox per feldnamen row (Adresse
        /// read-only), the DMS box, the button row and the status line. The splitter is placed
        /// last, after the size is set, so the right panel gets about 420 pixels; FixedPanel.Panel2
        /// keeps that width when the window is resized.
        /// </summary>
        private void InitializeComponent()
        {
            Text = T("Belegerfassung");
            Size = new Size(1000, 720);
            StartPosition = FormStartPosition.CenterScreen;

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel2 };
            bild.Dock = DockStyle.Fill;
            bild.SizeMode = PictureBoxSizeMode.Zoom;
            bild.BackColor = Color.Gray;
            bild.Paint += Bild_Paint;
            FlowLayoutPanel blaettern = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            Button zurueck = new Button { Text = "<", Width = 32 };
            Button vor = new Button { Text = ">", Width = 32 };
            zurueck.Click += (s, e) => ZeigeSeite(seite - 1);
            vor.Click += (s, e) => ZeigeSeite(seite + 1);
            seitenAnzeige.AutoSize = true;
            seitenAnzeige.Padding = new Padding(0, 6, 0, 0);
            blaettern.Controls.AddRange(new Control[] { zurueck, vor, seitenAnzeige });
            split.Panel1.Controls.Add(bild);
            split.Panel1.Controls.Add(blaettern);

            TableLayoutPanel tabelle = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(4) };
            tabelle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            tabelle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            belegart.DropDownStyle = ComboBoxStyle.DropDownList;
            belegart.Items.AddRange(new object[] { T("Eingangsrechnung"), T("Ausgangsrechnung") });
            belegart.SelectedIndexChanged += (s, e) => Beschrifte();
            belegart.Dock = DockStyle.Fill;
            tabelle.Controls.Add(new Label { Text = T("Belegart"), AutoSize = true, Anchor = AnchorStyles.Left });
            tabelle.Controls.Add(belegart);
            for (int i = 0; i < feldnamen.GetLength(0); i++)
            {
                Label label = new Label { Text = T(feldnamen[i, 1]), AutoSize = true, Anchor = AnchorStyles.Left };
                CtlTextBox feld = new CtlTextBox { Dock = DockStyle.Fill, Name = feldnamen[i, 0] };
                feld.ReadOnly = feldnamen[i, 0] == "Adresse";
                beschriftungen.Add(feldnamen[i, 0], label);
                felder.Add(feldnamen[i, 0], feld);
                tabelle.Controls.Add(label);
                tabelle.Controls.Add(feld);
            }
            dms.Text = T("Beleg im DMS ablegen");
            dms.AutoSize = true;
            tabelle.Controls.Add(new Label());
            tabelle.Controls.Add(dms);

            FlowLayoutPanel knoepfe = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 64, FlowDirection = FlowDirection.LeftToRight };
            Button oeffnen = new Button { Text = T("Öffnen..."), AutoSize = true };
            uebernehmen.Text = T("Übernehmen");
            uebernehmen.AutoSize = true;
            Button aufteilen = new Button { Text = T("Aufteilen..."), AutoSize = true };
            Button zuordnung = new Button { Text = T("Sachkontozuordnung..."), AutoSize = true };
            Button schliessen = new Button { Text = T("Schließen"), AutoSize = true };
            oeffnen.Click += Oeffnen_Click;
            uebernehmen.Click += (s, e) => Finish();
            aufteilen.Click += (s, e) => SplitDlg.ShowSplitDlg(this, true, ocrInterface);
            zuordnung.Click += (s, e) => Konto.SachkontozuordnungForm.ShowSachkontozuordnung(felder["Butext"].Text, string.Empty, ocrInterface);
            schliessen.Click += (s, e) => Close();
            knoepfe.Controls.AddRange(new Control[] { oeffnen, uebernehmen, aufteilen, zuordnung, schliessen });
            status.Dock = DockStyle.Bottom;
            status.Height = 22;
            split.Panel2.Controls.Add(tabelle);
            split.Panel2.Controls.Add(knoepfe);
            split.Panel2.Controls.Add(status);
            Controls.Add(split);
            split.SplitterDistance = ClientSize.Width - 420;
        }

        /// <summary>
        /// The handle of the host's booking dialog this dialog works for.
        /// </summary>
        public IntPtr BuchungsDialog
        {
            get { return buchungsDialog; }
        }

        public BelegType BelegType
        {
            // Math.Max turns an unselected combo, index -1, into 0. The combo order,
            // Eingangsrechnung then Ausgangsrechnung, is read as BelegType values 0 and 1.
            get { return (BelegType)Math.Max(0, belegart.SelectedIndex); }
            // The value must be 0 or 1, since the combo has two items.
            set { belegart.SelectedIndex = (int)value; }
        }

        public ITextReplace TextReplace
        {
            get { return iskaocr.Bezeichner; }
        }

        public IOCRInterface GetOCRInterface()
        {
            return ocrInterface;
        }

        public SplitDlg SplitDialog { get; set; }

        private void Beschrifte()
        {
            string partner = BelegType == BelegType.Eingangsrechnung ? T("Kreditor") : T("Debitor");
            // Incoming invoices label the partner Kreditor, outgoing ones Debitor. The host may
            // replace the term, and without a host or on a null reply the translated term stays.
            beschriftungen["Partner"].Text = BelegType == BelegType.Eingangsrechnung ? ocrInterface?.GetKreditorString(partner) ?? partner : ocrInterface?.GetDebitorString(partner) ?? partner;
        }

        private void Oeffnen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "PDF (*.pdf)|*.pdf" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OpenDocument(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Asks the host, has skaproc render the receipt and read its text, recognises the fields
        /// and shows them. skaproc's error lines go to the host.
        /// </summary>
        public bool OpenDocument(string pfad)
        {
            // A host veto returns before LeaveDocument, so the current document stays open.
            if (ocrInterface != null && !ocrInterface.OnOpenDocument(pfad))
            {
                return false;
            }
            // Releases the previous image and temp folder before loading, so after a failed load
            // no document is open at all.
            LeaveDocument();
            // A random name under temp\skaocr gives every load its own folder.
            arbeitsordner = Path.Combine(Path.GetTempPath(), "skaocr", Path.GetRandomFileName());
            Directory.CreateDirectory(arbeitsordner);
            Cursor = Cursors.WaitCursor;
            try
            {
                // The wait cursor is reset in finally, but an exception from Load is not caught
                // here and reaches the caller.
                ergebnis = Skaproc.Load(pfad, iskaocr.Einstellungen.OcrBreite, iskaocr.Einstellungen.OcrHoehe, arbeitsordner, Path.GetFileNameWithoutExtension(pfad));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (!ergebnis.OK)
            {
                if (ocrInterface != null)
                {
                    ocrInterface.OnImageCollectionErrorText(ergebnis.Fehler);
                }
                status.Text = string.Join(" ", ergebnis.Fehler);
                // Kept null so paging, painting and Finish ignore the failed document.
                ergebnis = null;
                return false;
            }
            // Set only after success; uebernehmen is enabled again after an earlier
            // SetBelegKontiert.
            datei = pfad;
            kontiert = false;
            uebernehmen.Enabled = true;
            // A new Erkennung per document, since ZeigeFelder, GetData and Bild_Paint later read
            // its Gefunden and Data.
            erkennung = new Erkennung(iskaocr.Bezeichner);
            // Words from all pages, flattened in page order. The default tax rate comes from the
            // host, or 0 without one.
            OCRData data = erkennung.Erkenne(ergebnis.Seiten.SelectMany(s => s.Words).ToList(), ergebnis.Xml, ocrInterface != null ? ocrInterface.GetDefaultSteuersatz() : 0m);
            if (ocrInterface != null)
            {
                string belegnr = data.Belegnr;
                // The host may change the receipt number through ref; it is written back before
                // the fields are shown.
                ocrInterface.OnNewBelegnr(ref belegnr);
                data.Belegnr = belegnr;
                // Bank connections reach the host only when any were found.
                if (data.Banken.Count > 0)
                {
                    ocrInterface.OnBankverbindung(data.Banken);
                }
            }
            ZeigeFelder(data);
            ZeigeSeite(0);
            Text = T("Belegerfassung") + " - " + Path.GetFileName(pfad);
            // Shows XmlName when skaproc returned XML; otherwise the line is cleared.
            status.Text = ergebnis.Xml != null ? ergebnis.XmlName : string.Empty;
            return true;
        }

        private void ZeigeFelder(OCRData data)
        {
            // Only the first address is shown; GetData takes the others from the recognition data.
            OCRAdress adresse = data.Adressen.FirstOrDefault();
            // DateTime.MinValue means no date and shows as empty. Amounts use N2 in the current
            // culture, which Betrag parses back, and MWSt uses "0.##", so 19 shows "19" and 7.5
            // "7.5". Adresse joins street and number, then postcode and town, and skips empty
            // halves, e.g. "Hauptstr 5, 12345 Ort" or only "12345 Ort". Lists joined with "; " are
            // split again by Liste.
            Dictionary<string, string> werte = new Dictionary<string, string>
            {
                { "Belegdatum", data.Belegdatum == DateTime.MinValue ? string.Empty : data.Belegdatum.ToShortDateString() },
                { "Belegnr", data.Belegnr }, { "Gesamtbetrag", data.Gesamtbetrag.ToString("N2") },
                { "Nettobetrag", data.Nettobetrag.ToString("N2") }, { "Steuerbetrag", data.Steuerbetrag.ToString("N2") },
                { "MWSt", data.MWSt.ToString("0.##") }, { "Waehrung", data.Waehrung }, { "Partner", adresse?.name },
                { "Adresse", adresse == null ? null : string.Join(", ", new string[] { string.Join(" ", adresse.strasse, adresse.hausnummer).Trim(), string.Join(" ", adresse.plz, adresse.ort).Trim() }.Where(s => s.Length > 0)) },
                { "UStId", string.Join("; ", data.UStIds) }, { "Iban", string.Join("; ", data.Ibans) },
                { "Mandat", string.Join("; ", data.SepaMandate) }, { "Glaeubiger", string.Join("; ", data.Ucis) }, { "Butext", data.Butext },
            };
            foreach (KeyValuePair<string, string> w in werte)
            {
                felder[w.Key].Text = w.Value ?? string.Empty;
                // The mark shows whether recognition found the key; Partner uses Adresse's entry
                // because the name comes from the address.
                felder[w.Key].SetChecked(erkennung.Gefunden.ContainsKey(w.Key == "Partner" ? "Adresse" : w.Key));
            }
            // The DMS choice starts unchecked for each document.
            dms.Checked = false;
        }

        private static List<string> Liste(string text)
        {
            // "DE1 ; ;DE2" gives ["DE1", "DE2"], and empty text gives an empty list.
            return text.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        private static decimal Betrag(string text)
        {
            // Empty or unparsable text leaves d at 0, so the amount becomes 0.
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d);
            return d;
        }

        /// <summary>
        /// The fields as they stand in the dialog now (the user's corrections win); what the dialog
        /// does not show comes from the recognition.
        /// </summary>
        public OCRData GetData()
        {
            OCRData r = new OCRData();
            // Without recognition an empty OCRData is used, so the copies below add nothing.
            OCRData e = (erkennung != null) ? erkennung.Data : new OCRData();
            // A date that doesn't parse becomes DateTime.MinValue, which ZeigeFelder shows as
            // empty.
            r.Belegdatum = DateTime.TryParse(felder["Belegdatum"].Text, out DateTime d) ? d : DateTime.MinValue;
            r.Belegnr = felder["Belegnr"].Text;
            r.Gesamtbetrag = Betrag(felder["Gesamtbetrag"].Text);
            r.Nettobetrag = Betrag(felder["Nettobetrag"].Text);
            r.Steuerbetrag = Betrag(felder["Steuerbetrag"].Text);
            r.MWSt = Betrag(felder["MWSt"].Text);
            r.Waehrung = felder["Waehrung"].Text;
            r.Butext = felder["Butext"].Text;
            r.DMS = dms.Checked;
            r.UStIds.AddRange(Liste(felder["UStId"].Text));
            r.Ibans.AddRange(Liste(felder["Iban"].Text));
            r.SepaMandate.AddRange(Liste(felder["Mandat"].Text));
            r.Ucis.AddRange(Liste(felder["Glaeubiger"].Text));
            // These lists have no field in the dialog and are copied from the recognition as
            // found.
            r.Knrs.AddRange(e.Knrs);
            r.Blzs.AddRange(e.Blzs);
            r.Plzs.AddRange(e.Plzs);
            r.E2eids.AddRange(e.E2eids);
            r.Banken.AddRange(e.Banken);
            r.Adressen.AddRange(e.Adressen);
            string partner = felder["Partner"].Text.Trim();
            if (partner.Length > 0)
            {
                // With no recognised address, a new empty one carries the typed name.
                if (r.Adressen.Count == 0)
                {
                    r.Adressen.Add(new OCRAdress());
                }
                // The address objects are shared with erkennung.Data, so the name also changes
                // there.
                r.Adressen[0].name = partner;
            }
            return r;
        }

        /// <summary>
        /// Takes the fields over: hands them with the receipt's words to the host, until the host
        /// has booked the receipt.
        /// </summary>
        public void Finish()
        {
            // Does nothing without a document or host, or once the receipt is booked.
            if (ergebnis == null || ocrInterface == null || kontiert)
            {
                return;
            }
            OCRData data = GetData();
            Word[] words = ergebnis.Seiten.SelectMany(s => s.Words).ToArray();
            // Both calls get the same arguments, in this order.
            ocrInterface.OnFinishedDocument(BelegType, words, datei, ergebnis.Xml, data);
            ocrInterface.OnPostFinishedDocument(BelegType, words, datei, ergebnis.Xml, data);
            status.Text = T("Übernommen");
        }

        /// <summary>
        /// The host has booked the receipt: it can't be taken over again.
        /// </summary>
        public void SetBelegKontiert()
        {
            kontiert = true;
            uebernehmen.Enabled = false;
            status.Text = T("Beleg kontiert");
        }

        public void ResetLocationAndSize()
        {
            // Restores the normal state first, so the size and location below take effect.
            WindowState = FormWindowState.Normal;
            Size = new Size(1000, 720);
            Rectangle screen = Screen.FromControl(this).WorkingArea;
            // Centres on the screen the dialog is on: in a 1920x1040 working area at 0,0 the
            // 1000x720 window goes to 460,160.
            Location = new Point(screen.Left + (screen.Width - Width) / 2, screen.Top + (screen.Height - Height) / 2);
            // The empty rectangle is saved, so the next constructor keeps CenterScreen.
            iskaocr.Einstellungen.Fenster = Rectangle.Empty;
            iskaocr.Einstellungen.Save();
        }

        /// <summary>
        /// The booking that StempelMarkersAndMessages puts on the receipt.
        /// </summary>
        public void SetStempelData(string soll, string haben, string belnr, string beldat)
        {
            // StempelMarkersAndMessages reads index 0 to 3 as Soll, Haben, Beleg-Nr. and
            // Belegdatum.
            stempel = new string[] { soll, haben, belnr, beldat };
        }

        /// <summary>
        /// Stamps the booking (and with isSplit the split lines) at the top right of the first page
        /// of the PDF at path, through skaproc's stamp job; the outcome shows in the status line.
        /// </summary>
        public bool StempelMarkersAndMessages(string path, bool isSplit)
        {
            List<string> zeilen = new List<string>
            {
                T("Soll") + ": " + stempel[0], T("Haben") + ": " + stempel[1],
                T("Beleg-Nr.") + ": " + stempel[2], T("Belegdatum") + ": " + stempel[3],
            };
            if (isSplit && SplitDialog != null)
            {
                // Each split line reads "Konto  Betrag  Text" with two spaces and the amount in
                // N2; TrimEnd removes trailing spaces when Text is empty.
                zeilen.AddRange(SplitDialog.Zeilen.Select(z => string.Format("{0}  {1:N2}  {2}", z.Konto, z.Betrag, z.Text).TrimEnd()));
            }
            // The first page's size is known only for the open document; any other path gets a
            // fixed 595 by 842.
            SizeF groesse = (ergebnis != null && ergebnis.Seiten.Count > 0 && path == datei) ? ergebnis.Seiten[0].Groesse : new SizeF(595, 842);
            string emf = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".emf");
            List<string> fehler = new List<string>();
            bool ok;
            try
            {
                EmfStempel.Schreibe(emf, groesse, zeilen, Color.DarkBlue);
                ok = Skaproc.Stamp(path, emf, 0, path, false, fehler);
            }
            finally
            {
                // The EMF file is removed even when writing or stamping throws; such an exception
                // reaches the caller before the status line is set.
                File.Delete(emf);
            }
            status.Text = ok ? T("Beleg gestempelt") : T("Stempeln fehlgeschlagen") + " " + string.Join(" ", fehler);
            return ok;
        }

        public void SetFocusedControlValueSpliterfassung(int id, string value)
        {
            // Forwards only while a split dialog exists and is not disposed.
            if (SplitDialog != null && !SplitDialog.IsDisposed)
            {
                SplitDialog.SetFocusedControlValue(id, value);
            }
        }

        private void ZeigeSeite(int nummer)
        {
            // Ignores indexes outside the pages, so paging stops at the first and the last page.
            if (ergebnis == null || nummer < 0 || nummer >= ergebnis.Seiten.Count)
            {
                return;
            }
            seite = nummer;
            Image alt = bild.Image;
            // Loads from an in-memory copy of the bytes, so the page file is not held open and
            // LeaveDocument can delete the work folder.
            bild.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(ergebnis.Seiten[nummer].Bild)));
            // The old image is disposed only after the replacement is set, so the box never shows
            // a disposed image.
            alt?.Dispose();
            // Index 1 of 5 pages shows "Seite 2/5".
            seitenAnzeige.Text = string.Format("{0} {1}/{2}", T("Seite"), nummer + 1, ergebnis.Seiten.Count);
        }

        /// <summary>
        /// Frames the lines the fields were found on.
        /// </summary>
        private void Bild_Paint(object sender, PaintEventArgs e)
        {
            // A width of 0 would divide by zero in f.
            if (bild.Image == null || erkennung == null || ergebnis.Seiten[seite].Groesse.Width <= 0)
            {
                return;
            }
            // Repeats the Zoom layout of the box: a 600x800 box with a 1240x1754 image gives zoom
            // 0.456, a drawn width of 565.6 and x0 17.2, y0 0.
            float zoom = Math.Min((float)bild.ClientSize.Width / bild.Image.Width, (float)bild.ClientSize.Height / bild.Image.Height);
            float x0 = (bild.ClientSize.Width - bild.Image.Width * zoom) / 2, y0 = (bild.ClientSize.Height - bild.Image.Height * zoom) / 2;
            // Converts Rect, read in Groesse units, to screen pixels: with Groesse width 595, f =
            // 0.456 * 1240 / 595, about 0.95.
            float f = zoom * bild.Image.Width / ergebnis.Seiten[seite].Groesse.Width;
            using (Pen pen = new Pen(Color.OrangeRed, 2))
            {
                // Distinct frames a Zeile found for several fields only once; each frame is
                // widened by 2 pixels on every side.
                foreach (Zeile z in erkennung.Gefunden.Values.Where(z => z != null && z.Page == seite).Distinct())
                {
                    e.Graphics.DrawRectangle(pen, x0 + z.Rect.X * f - 2, y0 + z.Rect.Y * f - 2, z.Rect.Width * f + 4, z.Rect.Height * f + 4);
                }
            }
        }

        private void LeaveDocument()
        {
            // The host hears of leaving only when a document was open.
            if (datei != null && ocrInterface != null)
            {
                ocrInterface.OnLeaveDocument();
            }
            datei = null;
            ergebnis = null;
            erkennung = null;
            if (bild.Image != null)
            {
                // The image is disposed before the folder holding its file is deleted.
                bild.Image.Dispose();
                bild.Image = null;
            }
            if (arbeitsordner != null && Directory.Exists(arbeitsordner))
            {
                Directory.Delete(arbeitsordner, true);
            }
            arbeitsordner = null;
        }

        /// <summary>
        /// Closes the dialog, also one that was never shown or whose close message went nowhere
        /// (sent from another thread than its own).
        /// </summary>
        public void Schliessen()
        {
            if (Visible)
            {
                // Closing runs OnFormClosed and so Beende, which clears mainfrm; the check below
                // then skips.
                Close();
            }
            // Still set when the dialog was hidden or the close had no effect, so the teardown
            // runs directly here.
            if (mainfrm == this)
            {
                Beende();
                Dispose();
            }
        }

        private void Beende()
        {
            // A second call finds mainfrm cleared and returns.
            if (mainfrm != this)
            {
                return;
            }
            if (SplitDialog != null && !SplitDialog.IsDisposed)
            {
                SplitDialog.Dispose();
            }
            // Runs after disposing the split dialog and before OnClosing, so the host hears of
            // leaving the document before closing.
            LeaveDocument();
            if (ocrInterface != null)
            {
                ocrInterface.OnClosing();
            }
            mainfrm = null;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Only the normal state is saved; a maximized or minimized window leaves the
            // previously saved bounds in place.
            if (WindowState == FormWindowState.Normal)
            {
                iskaocr.Einstellungen.Fenster = Bounds;
                iskaocr.Einstellungen.Save();
            }
            Beende();
            base.OnFormClosed(e);
        }
    }
}

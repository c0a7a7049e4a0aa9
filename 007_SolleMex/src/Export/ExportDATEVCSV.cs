/*
 * Turns posting records into semicolon-separated rows in two files: booking rows at ExportPath,
 * and address rows in a companion file beside it whose name adds "_Peko". Post handles one record.
 * It lets WritePersonalAccountToFile write the companion file, then writes one booking row per
 * posting line. Either file gets two header lines, a line of fixed and header values and a
 * column-name line, only if it was absent beforehand. Rows are concatenated in fixed column order:
 * createStringField quotes text, deleteCharacters keeps only numerals, and createNumber formats
 * amounts with a decimal comma. Accounts already written are carried from line to line in
 * UsedPersonalAccounts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolleMex.Schema;

namespace SolleMex.Export
{
    /// <summary>
    /// Implements IAccountingExport for the two-file export. Apart from two constants, ExportPath
    /// is the only member that holds data, so each Post call works from the record passed in and
    /// from whatever files already exist on disk.
    /// </summary>
    public class ExportDATEVCSV : IAccountingExport
    {
        private const string fmtDate = "dd.MM.yyyy";
        /// <summary>
        /// The format has no group separator and at least one digit before the decimal point, with
        /// exactly two decimals. For example, 0.5 becomes "0,50" and 1234.5 becomes "1234,50". The
        /// decimal separator is always a comma, whatever the current thread culture is.
        /// </summary>
        private const string fmtAmount = "#########0.00";

        /// <summary>
        /// Full path of the booking file. Post checks it for existence on every call to decide
        /// whether to write the header lines, and WritePersonalAccountToFile derives the companion
        /// file's name from it on every call.
        /// </summary>
        public string ExportPath { get; set; }

        public void Initialize()
        {

        }

        /// <summary>
        /// Writes one posting record. The address rows go to the companion file first, then every
        /// posting line becomes one row in the file at ExportPath. A record with no posting lines
        /// writes nothing to either file. Exceptions from file access, or from a null string passed
        /// to deleteCharacters, are not caught here and reach the caller.
        /// </summary>
        public bool Post(cPostingRecord postingRecord)
        {
            bool blnRet = true;
            cPostingLine postinLine;
            string strLine = string.Empty;

            bool fileExists = false;

            // Existence is read at entry, before WritePersonalAccountToFile runs and before the
            // writer is opened, so the result reflects the file as it was before this call. The
            // companion file has a different name, so writing it cannot change this result.
            fileExists = File.Exists(ExportPath);

            if (postingRecord.NoOfPostingLines > 0)
            {
                // The companion file is finished before the main file is opened. If an exception
                // happens there, Post stops before any booking row of this record is written.
                WritePersonalAccountToFile(postingRecord);

                // The writer comes from Functions.GetFileStream with its flag set to true. It is
                // disposed when the block ends, which is after every row of this record has been
                // handed to it.
                using (StreamWriter sw = Functions.GetFileStream(ExportPath, true))
                {
                    // Header lines go out only when the file was absent at entry. A file started
                    // by an earlier call is therefore not given a second header.
                    if (fileExists == false)
                    {
                        // First header line. Text constants are quoted through createStringField,
                        // numbers are written as they stand, and empty bare fields are just a
                        // semicolon. The order of the appends is the column order of the line, so
                        // a field can only be added or removed at its exact position.
                        strLine = createStringField("EXTF") + ";";
                        strLine = strLine + "510;";
                        strLine = strLine + "21;";
                        strLine = strLine + createStringField("Buchungsstapel") + ";";
                        strLine = strLine + "7;";
                        // Creation timestamp in local time: fourteen digits from year down to
                        // second, then a literal "000", giving seventeen characters with no
                        // separators.
                        strLine = strLine + (DateTime.Now).ToString("yyyyMMddHHmmss") + "000" + ";";
                        strLine = strLine + ";";
                        strLine = strLine + createStringField("SV") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        // Consultant and client numbers keep only their numerals, for example "12
                        // 345-6" becomes "123456". Both must be non-null, because deleteCharacters
                        // reads their Length.
                        strLine = strLine + deleteCharacters(postingRecord.PostingHeader.ConsultantNumber) + ";";
                        strLine = strLine + deleteCharacters(postingRecord.PostingHeader.ClientNumber) + ";";
                        // Header dates use yyyyMMdd, eight digits with no separators. MinDate and
                        // MaxDate are taken from PostingHeader as given; they are not computed
                        // from the posting lines here.
                        strLine = strLine + postingRecord.PostingHeader.FiscalYearBegin.ToString("yyyyMMdd") + ";";
                        strLine = strLine + postingRecord.PostingHeader.SakoAccountLength.ToString() + ";";
                        strLine = strLine + postingRecord.PostingHeader.MinDate.ToString("yyyyMMdd") + ";";
                        strLine = strLine + postingRecord.PostingHeader.MaxDate.ToString("yyyyMMdd") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + "1;";
                        strLine = strLine + "0;";
                        strLine = strLine + "0;";
                        strLine = strLine + createStringField("EUR") + ";";
                        strLine = strLine + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";";
                        strLine = strLine + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";";
                        strLine = strLine + ";";
                        strLine = strLine + createStringField("") + ";";
                        // Last field of the first header line. No semicolon follows it, unlike the
                        // column-name line and the data rows, which all end with a trailing
                        // semicolon.
                        strLine = strLine + createStringField("");
                        sw.WriteLine(strLine);

                        // Column-name line. Every label ends in a semicolon, including the last,
                        // and the loop below writes its values in exactly this order, so the nth
                        // value of a row belongs under the nth label. Adding a column means adding
                        // a label here and a value at the same position in the row builder.
                        strLine = "";
                        strLine = strLine + "Umsatz (ohne Soll/Haben-Kz);";
                        strLine = strLine + "Soll/Haben-Kennzeichen;";
                        strLine = strLine + "WKZ Umsatz;";
                        strLine = strLine + "Kurs;";
                        strLine = strLine + "Basis -Umsatz;";
                        strLine = strLine + "WKZ Basis - Umsatz;";
                        strLine = strLine + "Konto;";
                        strLine = strLine + "Gegenkonto (ohne BU-Schlüssel);";
                        strLine = strLine + "BU -Schlüssel;";
                        strLine = strLine + "Belegdatum;";
                        strLine = strLine + "Belegfeld 1;";
                        strLine = strLine + "Belegfeld 2;";
                        strLine = strLine + "Skonto;";
                        strLine = strLine + "Buchungstext;";
                        strLine = strLine + "Postensperre;";
                        strLine = strLine + "Diverse Adressnummer;";
                        strLine = strLine + "Geschäftspartnerbank;";
                        strLine = strLine + "Sachverhalt;";
                        strLine = strLine + "Zinssperre;";
                        strLine = strLine + "Beleglink;";
                        strLine = strLine + "Beleginfo - Art 1;";
                        strLine = strLine + "Beleginfo - Inhalt 1;";
                        strLine = strLine + "Beleginfo - Art 2;";
                        strLine = strLine + "Beleginfo - Inhalt 2;";
                        strLine = strLine + "Beleginfo - Art 3;";
                        strLine = strLine + "Beleginfo - Inhalt 3;";
                        strLine = strLine + "Beleginfo - Art 4;";
                        strLine = strLine + "Beleginfo - Inhalt 4;";
                        strLine = strLine + "Beleginfo - Art 5;";
                        strLine = strLine + "Beleginfo - Inhalt 5;";
                        strLine = strLine + "Beleginfo - Art 6;";
                        strLine = strLine + "Beleginfo - Inhalt 6;";
                        strLine = strLine + "Beleginfo - Art 7;";
                        strLine = strLine + "Beleginfo - Inhalt 7;";
                        strLine = strLine + "Beleginfo - Art 8;";
                        strLine = strLine + "Beleginfo - Inhalt 8;";
                        strLine = strLine + "KOST1 -Kostenstelle;";
                        strLine = strLine + "KOST2 -Kostenstelle;";
                        strLine = strLine + "KOST -Menge;";
                        strLine = strLine + "EU-Land u. UStID;";
                        strLine = strLine + "EU -Steuersatz;";
                        strLine = strLine + "Abw.Versteuerungsart;";
                        strLine = strLine + "Sachverhalt L + L;";
                        strLine = strLine + "Funktionsergänzung L + L;";
                        strLine = strLine + "BU 49 Hauptfunktionstyp;";
                        strLine = strLine + "BU 49 Hauptfunktionsnummer;";
                        strLine = strLine + "BU 49 Funktionsergänzung;";
                        strLine = strLine + "Zusatzinformation - Art 1;";
                        strLine = strLine + "Zusatzinformation- Inhalt 1;";
                        strLine = strLine + "Zusatzinformation - Art 2;";
                        strLine = strLine + "Zusatzinformation- Inhalt 2;";
                        strLine = strLine + "Zusatzinformation - Art 3;";
                        strLine = strLine + "Zusatzinformation- Inhalt 3;";
                        strLine = strLine + "Zusatzinformation - Art 4;";
                        strLine = strLine + "Zusatzinformation- Inhalt 4;";
                        strLine = strLine + "Zusatzinformation - Art 5;";
                        strLine = strLine + "Zusatzinformation- Inhalt 5;";
                        strLine = strLine + "Zusatzinformation - Art 6;";
                        strLine = strLine + "Zusatzinformation- Inhalt 6;";
                        strLine = strLine + "Zusatzinformation - Art 7;";
                        strLine = strLine + "Zusatzinformation- Inhalt 7;";
                        strLine = strLine + "Zusatzinformation - Art 8;";
                        strLine = strLine + "Zusatzinformation- Inhalt 8;";
                        strLine = strLine + "Zusatzinformation - Art 9;";
                        strLine = strLine + "Zusatzinformation- Inhalt 9;";
                        strLine = strLine + "Zusatzinformation - Art 10;";
                        strLine = strLine + "Zusatzinformation- Inhalt 10;";
                        strLine = strLine + "Zusatzinformation - Art 11;";
                        strLine = strLine + "Zusatzinformation- Inhalt 11;";
                        strLine = strLine + "Zusatzinformation - Art 12;";
                        strLine = strLine + "Zusatzinformation- Inhalt 12;";
                        strLine = strLine + "Zusatzinformation - Art 13;";
                        strLine = strLine + "Zusatzinformation- Inhalt 13;";
                        strLine = strLine + "Zusatzinformation - Art 14;";
                        strLine = strLine + "Zusatzinformation- Inhalt 14;";
                        strLine = strLine + "Zusatzinformation - Art 15;";
                        strLine = strLine + "Zusatzinformation- Inhalt 15;";
                        strLine = strLine + "Zusatzinformation - Art 16;";
                        strLine = strLine + "Zusatzinformation- Inhalt 16;";
                        strLine = strLine + "Zusatzinformation - Art 17;";
                        strLine = strLine + "Zusatzinformation- Inhalt 17;";
                        strLine = strLine + "Zusatzinformation - Art 18;";
                        strLine = strLine + "Zusatzinformation- Inhalt 18;";
                        strLine = strLine + "Zusatzinformation - Art 19;";
                        strLine = strLine + "Zusatzinformation- Inhalt 19;";
                        strLine = strLine + "Zusatzinformation - Art 20;";
                        strLine = strLine + "Zusatzinformation- Inhalt 20;";
                        strLine = strLine + "Stück;";
                        strLine = strLine + "Gewicht;";
                        strLine = strLine + "Zahlweise;";
                        strLine = strLine + "Forderungsart;";
                        strLine = strLine + "Veranlagungsjahr;";
                        strLine = strLine + "Zugeordnete Fälligkeit;";
                        strLine = strLine + "Skontotyp;";
                        strLine = strLine + "Auftragsnummer;";
                        strLine = strLine + "Buchungstyp;";
                        strLine = strLine + "Ust -Schlüssel(Anzahlungen);";
                        strLine = strLine + "EU -Land(Anzahlungen);";
                        strLine = strLine + "Sachverhalt L + L(Anzahlungen);";
                        strLine = strLine + "EU -Steuersatz(Anzahlungen);";
                        strLine = strLine + "Erlöskonto (Anzahlungen);";
                        strLine = strLine + "Herkunft -Kz;";
                        strLine = strLine + "Leerfeld;";
                        strLine = strLine + "KOST -Datum;";
                        strLine = strLine + "Mandatsreferenz;";
                        strLine = strLine + "Skontosperre;";
                        strLine = strLine + "Gesellschaftername;";
                        strLine = strLine + "Beteiligtennummer;";
                        strLine = strLine + "Identifikationsnummer;";
                        strLine = strLine + "Zeichnernummer;";
                        strLine = strLine + "Postensperre bis;";
                        strLine = strLine + "Bezeichnung SoBil - Sachverhalt;";
                        strLine = strLine + "Kennzeichen SoBil - Buchung;";
                        strLine = strLine + "Festschreibung;";
                        strLine = strLine + "Leistungsdatum;";
                        sw.WriteLine(strLine);

                    }

                    // One row per posting line, in index order from 0 up to NoOfPostingLines minus
                    // one. All rows go through the same open writer, after the header lines if
                    // this call wrote them.
                    for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                    {
                        postinLine = postingRecord.GetPostingLine(i);

                        strLine = string.Empty;

                        string strSKZ = string.Empty;
                        string strKonto = string.Empty;
                        string strGegenkonto = string.Empty;

                        // Only a strictly positive amount gets "S"; zero and negative amounts get
                        // "H". For example, 250 is written as "250,00" with "S", and 0 as "0,00"
                        // with "H".
                        if (postinLine.PostingAmount > 0)
                        {
                            strSKZ = "S";
                        }
                        else
                        {
                            strSKZ = "H";
                        }
                        // force debit and credit account
                        strKonto = deleteCharacters(postinLine.DebitAccount);
                        // An additional field named "Konto" or "Gegenkonto" replaces the account
                        // only when its value is non-empty; a null or empty value keeps
                        // DebitAccount or CreditAccount. Either way only numerals survive, so
                        // "1200-A" is written as "1200". DebitAccount and CreditAccount are
                        // filtered even when an override follows, so neither may be null.
                        if (!string.IsNullOrEmpty(postinLine.GetAdditionalFieldValue("Konto")))
                        {
                            strKonto = deleteCharacters(postinLine.GetAdditionalFieldValue("Konto"));
                        }
                        strGegenkonto = deleteCharacters(postinLine.CreditAccount);
                        if (!string.IsNullOrEmpty(postinLine.GetAdditionalFieldValue("Gegenkonto")))
                        {
                            strGegenkonto = deleteCharacters(postinLine.GetAdditionalFieldValue("Gegenkonto"));
                        }

                        // Written without a sign, because the S/H flag above carries it. For
                        // example, -1234.5 is written as "1234,50" with the flag "H".
                        strLine = strLine + createNumber(Math.Abs(postinLine.PostingAmount), DecimalPlaces: 2) + ";";
                        strLine = strLine + createStringField(strSKZ) + ";";
                        // Text-type columns that stay empty are written as a quoted empty string,
                        // two double quotes, while numeric and date-type columns that stay empty
                        // have nothing between their semicolons. Keep that distinction when
                        // changing a column; the trailing comments name some of the bare ones.
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";"; // KURS 
                        strLine = strLine + ";"; // Basis-Betrag
                        strLine = strLine + createStringField("") + ";";
                        // Both account columns are bare, not quoted. An account value with no
                        // numerals leaves its field empty.
                        strLine = strLine + strKonto + ";";
                        strLine = strLine + strGegenkonto + ";";
                        // TaxCode is written as it stands, neither quoted nor filtered; if it is
                        // null, concatenation writes nothing.
                        strLine = strLine + postinLine.TaxCode + ";";
                        // Only the day and month of the document date are written, two digits each
                        // as ddMM, with no year and no separator.
                        strLine = strLine + postingRecord.PostingHeader.DocumentDate.ToString("ddMM") + ";";
                        // Both document numbers come from the record header, so every row of one
                        // record repeats the same two values. createStringField turns null into an
                        // empty quoted field.
                        strLine = strLine + createStringField(postingRecord.PostingHeader.DocumentNumber) + ";";
                        strLine = strLine + createStringField(postingRecord.PostingHeader.ForeignDocumentNumber) + ";";
                        strLine = strLine + ";"; // Skonto
                        // Posting text is quoted, with any double quote inside it doubled by
                        // createStringField.
                        strLine = strLine + createStringField(postinLine.PostingText) + ";";
                        strLine = strLine + ";"; // Postensperre
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";"; // Gesch.Partnerbank
                        strLine = strLine + ";"; // Sachverhalt
                        strLine = strLine + ";"; // Zinssperre
                        strLine = strLine + createStringField("") + ";"; // Beleglink
                        // Sixteen quoted empty fields, one for each of the eight pairs of
                        // "Beleginfo" columns in the column-name line. The count has to stay
                        // sixteen, or every later column shifts.
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";"; // KOST1
                        strLine = strLine + createStringField("") + ";"; // KOST2
                        strLine = strLine + ";"; // KOST-Menge
                        // VIT goes in full, as a quoted field, into the column labelled "EU-Land
                        // u. UStID"; no leading characters are cut here.
                        strLine = strLine + createStringField(postinLine.VIT) + ";";
                        strLine = strLine + ";"; // EU-Steuersatz
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";"; // Sachverhalt l+L
                        strLine = strLine + ";"; // Funk-ergänzung
                        strLine = strLine + ";"; // Haupttyp
                        strLine = strLine + ";"; // Hauptnummer
                        strLine = strLine + ";"; // Funktionsergänzung
                        // Forty quoted empty fields, one for each of the twenty pairs of
                        // "Zusatzinformation" columns. The count has to stay forty, or every later
                        // column shifts.
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";"; // Stück
                        strLine = strLine + ";"; // Gewicht
                        strLine = strLine + ";"; // Zahlweise
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";"; // Veranlagungsjahr
                        strLine = strLine + ";"; // Zugeordnete Fälligkeit
                        strLine = strLine + ";"; // Skontotyp
                        strLine = strLine + createStringField("") + ";"; // Auftragsnummer
                        strLine = strLine + createStringField("") + ";"; // Buchungstyp
                        strLine = strLine + ";"; // Ust-Schlüssel
                        strLine = strLine + createStringField("") + ";"; // EU-Land
                        strLine = strLine + ";"; // Sachverhalt lL
                        strLine = strLine + ";"; // EU-Steuersatz
                        strLine = strLine + ";"; // Erlöskonto
                        strLine = strLine + createStringField("") + ";"; // Herkunft-Kz
                        strLine = strLine + createStringField("") + ";"; // Leerfeld
                        strLine = strLine + ";"; // Kost-Datum
                        strLine = strLine + createStringField("") + ";"; // Mandatsreferenz
                        strLine = strLine + ";"; // Skontosperre
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";";
                        strLine = strLine + createStringField("") + ";";
                        strLine = strLine + ";";
                        strLine = strLine + ";";
                        // The last column takes the additional field "115 Leistungsdatum" as it
                        // stands: not quoted, not reformatted, and empty when the call returns
                        // null or empty. The trailing semicolon matches the one after the last
                        // label in the column-name line.
                        strLine = strLine + postinLine.GetAdditionalFieldValue("115 Leistungsdatum") + ";";

                        // Each row is handed to the writer as soon as it is built. If an exception
                        // occurs, disposal of the writer still flushes the rows written before it.
                        sw.WriteLine(strLine);
                    }

                }
            }

            // blnRet is never changed, so every call that completes returns true.
            return blnRet;
        }

        public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            bool blnRet = true;
            cPostingLine postingLine;
            string strLine = string.Empty;

            string strWrk = string.Empty;
            // Rebuilt from the carried string on every loop pass; the list itself is not kept
            // between passes.
            List<string> usedPersonalAccounts = new List<string>();
            string strPekoTempFile = string.Empty;
            List<string> collEMail;
            string strEMail = string.Empty;

            postingLine = postingRecord.GetPostingLine(0);

            strLine = string.Empty;

            strLine = string.Empty;

            if (postingLine.WritePekoFile == true)
            {
                // The companion path is ExportPath's directory, a literal backslash, its file name
                // without extension plus "_Peko", and then the original extension. For example,
                // C:\out\batch.csv gives C:\out\batch_Peko.csv.
                strPekoTempFile = System.IO.Path.GetDirectoryName(ExportPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(ExportPath) + "_Peko" + System.IO.Path.GetExtension(ExportPath);

                // Header lines are written only when the companion file does not exist yet; a file
                // that is already present gets no new header.
                if (System.IO.File.Exists(strPekoTempFile) == false)
                {
                    // wenn datei nicht vorhanden: Header schreiben

                    #region PekoHeader

                    strLine = createStringField("EXTF") + ";";
                    // The line begun above follows the same layout as the main file's first header
                    // line, but with different fixed numbers and the category text
                    // "Debitoren/Kreditoren"; the numbers are written as they stand.
                    strLine = strLine + "510;";
                    strLine = strLine + "16;";
                    strLine = strLine + createStringField("Debitoren/Kreditoren") + ";";
                    strLine = strLine + "4;";
                    strLine = strLine + (DateTime.Now).ToString("yyyyMMddHHmmss") + "000" + ";";
                    strLine = strLine + ";";
                    strLine = strLine + createStringField("SV") + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + deleteCharacters(postingRecord.PostingHeader.ConsultantNumber) + ";";
                    strLine = strLine + deleteCharacters(postingRecord.PostingHeader.ClientNumber) + ";";
                    strLine = strLine + postingRecord.PostingHeader.FiscalYearBegin.ToString("yyyyMMdd") + ";";
                    strLine = strLine + postingRecord.PostingHeader.SakoAccountLength.ToString() + ";";
                    // Where the main file's header carries MinDate and MaxDate, this header leaves
                    // both fields bare and empty.
                    strLine = strLine + ";";
                    strLine = strLine + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + ";";
                    strLine = strLine + ";";
                    strLine = strLine + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + ";";
                    strLine = strLine + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + ";";
                    strLine = strLine + ";";
                    strLine = strLine + createStringField("") + ";";
                    strLine = strLine + createStringField("");
                    // The two header lines are built as one string joined by Environment.NewLine,
                    // so the single WriteLine below writes both lines and ends the second.
                    strLine += Environment.NewLine;

                    // Column names for the address rows. Every label except the last is followed
                    // by a semicolon.
                    strLine = strLine + "Konto;";
                    strLine = strLine + "Name (Adressattyp Unternehmen);";
                    strLine = strLine + "Unternehmensgegenstand;";
                    strLine = strLine + "Name (Adressattyp natürl. Person);";
                    strLine = strLine + "Vorname (Adressattyp natürl. Person);";
                    strLine = strLine + "Name (Adressattyp keine Angabe);";
                    strLine = strLine + "Adressattyp;";
                    strLine = strLine + "Kurzbezeichnung;";
                    strLine = strLine + "EU-Land;";
                    strLine = strLine + "EU-UStID;";
                    strLine = strLine + "Anrede;";
                    strLine = strLine + "Titel/Akad. Grad;";
                    strLine = strLine + "Adelstitel;";
                    strLine = strLine + "Namensvorsatz;";
                    strLine = strLine + "Adressart;";
                    strLine = strLine + "Straße;";
                    strLine = strLine + "Postfach;";
                    strLine = strLine + "Postleitzahl;";
                    strLine = strLine + "Ort;";
                    strLine = strLine + "Land;";
                    strLine = strLine + "Versandzusatz;";
                    strLine = strLine + "Adresszusatz;";
                    strLine = strLine + "Abweichende Anrede;";
                    strLine = strLine + "Abw. Zustellbezeichnung 1;";
                    strLine = strLine + "Abw. Zustellbezeichnung 2;";
                    strLine = strLine + "Kennz. Korrespondenzadresse;";
                    strLine = strLine + "Adresse Gültig von;";
                    strLine = strLine + "Adresse Gültig bis;";
                    strLine = strLine + "Telefon;";
                    strLine = strLine + "Bemerkung (Telefon);";
                    strLine = strLine + "Telefon GL;";
                    strLine = strLine + "Bemerkung (Telefon GL);";
                    strLine = strLine + "E-Mail;";
                    strLine = strLine + "Bemerkung (E-Mail);";
                    strLine = strLine + "Internet;";
                    strLine = strLine + "Bemerkung (Internet);";
                    strLine = strLine + "Fax;";
                    strLine = strLine + "Bemerkung (Fax);";
                    strLine = strLine + "Sonstige;";
                    strLine = strLine + "Bemerkung (Sonstige);";
                    strLine = strLine + "Bankleitzahl 1;";
                    strLine = strLine + "Bankbezeichnung 1;";
                    strLine = strLine + "Bank-Kontonummer 1;";
                    strLine = strLine + "Länderkennzeichen 1;";
                    strLine = strLine + "IBAN-Nr. 1;";
                    strLine = strLine + "IBAN1 korrekt;";
                    strLine = strLine + "SWIFT-Code 1;";
                    strLine = strLine + "Abw. Kontoinhaber 1;";
                    strLine = strLine + "Kennz. Hauptbankverb. 1;";
                    strLine = strLine + "Bankverb 1 Gültig von;";
                    strLine = strLine + "Bankverb 1 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 2;";
                    strLine = strLine + "Bankbezeichnung 2;";
                    strLine = strLine + "Bank-Kontonummer 2;";
                    strLine = strLine + "Länderkennzeichen 2;";
                    strLine = strLine + "IBAN-Nr. 2;";
                    strLine = strLine + "IBAN2 korrekt;";
                    strLine = strLine + "SWIFT-Code 2;";
                    strLine = strLine + "Abw. Kontoinhaber 2;";
                    strLine = strLine + "Kennz. Hauptbankverb. 2;";
                    strLine = strLine + "Bankverb 2 Gültig von;";
                    strLine = strLine + "Bankverb 2 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 3;";
                    strLine = strLine + "Bankbezeichnung 3;";
                    strLine = strLine + "Bank-Kontonummer 3;";
                    strLine = strLine + "Länderkennzeichen 3;";
                    strLine = strLine + "IBAN-Nr. 3;";
                    strLine = strLine + "IBAN3 korrekt;";
                    strLine = strLine + "SWIFT-Code 3;";
                    strLine = strLine + "Abw. Kontoinhaber 3;";
                    strLine = strLine + "Kennz. Hauptbankverb. 3;";
                    strLine = strLine + "Bankverb 3 Gültig von;";
                    strLine = strLine + "Bankverb 3 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 4;";
                    strLine = strLine + "Bankbezeichnung 4;";
                    strLine = strLine + "Bank-Kontonummer 4;";
                    strLine = strLine + "Länderkennzeichen 4;";
                    strLine = strLine + "IBAN-Nr. 4;";
                    strLine = strLine + "IBAN4 korrekt;";
                    strLine = strLine + "SWIFT-Code 4;";
                    strLine = strLine + "Abw. Kontoinhaber 4;";
                    strLine = strLine + "Kennz. Hauptbankverb. 4;";
                    strLine = strLine + "Bankverb 4 Gültig von;";
                    strLine = strLine + "Bankverb 4 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 5;";
                    strLine = strLine + "Bankbezeichnung 5;";
                    strLine = strLine + "Bank-Kontonummer 5;";
                    strLine = strLine + "Länderkennzeichen 5;";
                    strLine = strLine + "IBAN-Nr. 5;";
                    strLine = strLine + "IBAN5 korrekt;";
                    strLine = strLine + "SWIFT-Code 5;";
                    strLine = strLine + "Abw. Kontoinhaber 5;";
                    strLine = strLine + "Kennz. Hauptbankverb. 5;";
                    strLine = strLine + "Bankverb 5 Gültig von;";
                    strLine = strLine + "Bankverb 5 Gültig bis;";
                    strLine = strLine + "Leerfeld;";
                    strLine = strLine + "Briefanrede;";
                    strLine = strLine + "Grußformel;";
                    strLine = strLine + "Kundennummer;";
                    strLine = strLine + "Steuernummer;";
                    strLine = strLine + "Sprache;";
                    strLine = strLine + "Ansprechpartner;";
                    strLine = strLine + "Vertreter;";
                    strLine = strLine + "Sachbearbeiter;";
                    strLine = strLine + "Diverse-Konto;";
                    strLine = strLine + "Ausgabeziel;";
                    strLine = strLine + "Währungssteuerung;";
                    strLine = strLine + "Kreditlimit (Debitor);";
                    strLine = strLine + "Zahlungsbedingung;";
                    strLine = strLine + "Fälligkeit in Tagen (Debitor);";
                    strLine = strLine + "Skonto in Prozent (Debitor);";
                    strLine = strLine + "Kreditoren-Ziel 1 Tg.;";
                    strLine = strLine + "Kreditoren-Skonto 1 %;";
                    strLine = strLine + "Kreditoren-Ziel 2 Tg.;";
                    strLine = strLine + "Kreditoren-Skonto 2 %;";
                    strLine = strLine + "Kreditoren-Ziel 3 Brutto Tg.;";
                    strLine = strLine + "Kreditoren-Ziel 4 Tg.;";
                    strLine = strLine + "Kreditoren-Skonto 4 %;";
                    strLine = strLine + "Kreditoren-Ziel 5 Tg.;";
                    strLine = strLine + "Kreditoren-Skonto 5 %;";
                    strLine = strLine + "Mahnung;";
                    strLine = strLine + "Kontoauszug;";
                    strLine = strLine + "Mahntext 1;";
                    strLine = strLine + "Mahntext 2;";
                    strLine = strLine + "Mahntext 3;";
                    strLine = strLine + "Kontoauszugstext;";
                    strLine = strLine + "Mahnlimit Betrag;";
                    strLine = strLine + "Mahnlimit %;";
                    strLine = strLine + "Zinsberechnung;";
                    strLine = strLine + "Mahnzinssatz 1;";
                    strLine = strLine + "Mahnzinssatz 2;";
                    strLine = strLine + "Mahnzinssatz 3;";
                    strLine = strLine + "Lastschrift;";
                    strLine = strLine + "Verfahren;";
                    strLine = strLine + "Mandantenbank;";
                    strLine = strLine + "Zahlungsträger;";
                    strLine = strLine + "Indiv. Feld 1;";
                    strLine = strLine + "Indiv. Feld 2;";
                    strLine = strLine + "Indiv. Feld 3;";
                    strLine = strLine + "Indiv. Feld 4;";
                    strLine = strLine + "Indiv. Feld 5;";
                    strLine = strLine + "Indiv. Feld 6;";
                    strLine = strLine + "Indiv. Feld 7;";
                    strLine = strLine + "Indiv. Feld 8;";
                    strLine = strLine + "Indiv. Feld 9;";
                    strLine = strLine + "Indiv. Feld 10;";
                    strLine = strLine + "Indiv. Feld 11;";
                    strLine = strLine + "Indiv. Feld 12;";
                    strLine = strLine + "Indiv. Feld 13;";
                    strLine = strLine + "Indiv. Feld 14;";
                    strLine = strLine + "Indiv. Feld 15;";
                    strLine = strLine + "Abweichende Anrede (Rechnungsadresse);";
                    strLine = strLine + "Adressart (Rechnungsadresse);";
                    strLine = strLine + "Straße (Rechnungsadresse);";
                    strLine = strLine + "Postfach (Rechnungsadresse);";
                    strLine = strLine + "Postleitzahl (Rechnungsadresse);";
                    strLine = strLine + "Ort (Rechnungsadresse);";
                    strLine = strLine + "Land (Rechnungsadresse);";
                    strLine = strLine + "Versandzusatz (Rechnungsadresse);";
                    strLine = strLine + "Adresszusatz (Rechnungsadresse);";
                    strLine = strLine + "Abw. Zustellbezeichnung 1 (Rechnungsadresse);";
                    strLine = strLine + "Abw. Zustellbezeichnung 2 (Rechnungsadresse);";
                    strLine = strLine + "Adresse Gültig von (Rechnungsadresse);";
                    strLine = strLine + "Adresse Gültig bis (Rechnungsadresse);";
                    strLine = strLine + "Bankleitzahl 6;";
                    strLine = strLine + "Bankbezeichnung 6;";
                    strLine = strLine + "Bank-Kontonummer 6;";
                    strLine = strLine + "Länderkennzeichen 6;";
                    strLine = strLine + "IBAN-Nr. 6;";
                    strLine = strLine + "IBAN6 korrekt;";
                    strLine = strLine + "SWIFT-Code 6;";
                    strLine = strLine + "Abw. Kontoinhaber 6;";
                    strLine = strLine + "Kennz. Hauptbankverb. 6;";
                    strLine = strLine + "Bankverb 6 Gültig von;";
                    strLine = strLine + "Bankverb 6 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 7;";
                    strLine = strLine + "Bankbezeichnung 7;";
                    strLine = strLine + "Bank-Kontonummer 7;";
                    strLine = strLine + "Länderkennzeichen 7;";
                    strLine = strLine + "IBAN-Nr. 7;";
                    strLine = strLine + "IBAN7 korrekt;";
                    strLine = strLine + "SWIFT-Code 7;";
                    strLine = strLine + "Abw. Kontoinhaber 7;";
                    strLine = strLine + "Kennz. Hauptbankverb. 7;";
                    strLine = strLine + "Bankverb 7 Gültig von;";
                    strLine = strLine + "Bankverb 7 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 8;";
                    strLine = strLine + "Bankbezeichnung 8;";
                    strLine = strLine + "Bank-Kontonummer 8;";
                    strLine = strLine + "Länderkennzeichen 8;";
                    strLine = strLine + "IBAN-Nr. 8;";
                    strLine = strLine + "IBAN8 korrekt;";
                    strLine = strLine + "SWIFT-Code 8;";
                    strLine = strLine + "Abw. Kontoinhaber 8;";
                    strLine = strLine + "Kennz. Hauptbankverb. 8;";
                    strLine = strLine + "Bankverb 8 Gültig von;";
                    strLine = strLine + "Bankverb 8 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 9;";
                    strLine = strLine + "Bankbezeichnung 9;";
                    strLine = strLine + "Bank-Kontonummer 9;";
                    strLine = strLine + "Länderkennzeichen 9;";
                    strLine = strLine + "IBAN-Nr. 9;";
                    strLine = strLine + "IBAN9 korrekt;";
                    strLine = strLine + "SWIFT-Code 9;";
                    strLine = strLine + "Abw. Kontoinhaber 9;";
                    strLine = strLine + "Kennz. Hauptbankverb. 9;";
                    strLine = strLine + "Bankverb 9 Gültig von;";
                    strLine = strLine + "Bankverb 9 Gültig bis;";
                    strLine = strLine + "Bankleitzahl 10;";
                    strLine = strLine + "Bankbezeichnung 10;";
                    strLine = strLine + "Bank-Kontonummer 10;";
                    strLine = strLine + "Länderkennzeichen 10;";
                    strLine = strLine + "IBAN-Nr. 10;";
                    strLine = strLine + "IBAN10 korrekt;";
                    strLine = strLine + "SWIFT-Code 10;";
                    strLine = strLine + "Abw. Kontoinhaber 10;";
                    strLine = strLine + "Kennz. Hauptbankverb. 10;";
                    strLine = strLine + "Bankverb 10 Gültig von;";
                    strLine = strLine + "Bankverb 10 Gültig bis;";
                    strLine = strLine + "Nummer Fremdsystem;";
                    strLine = strLine + "Insolvent;";
                    strLine = strLine + "Mandatsreferenz 1;";
                    strLine = strLine + "Mandatsreferenz 2;";
                    strLine = strLine + "Mandatsreferenz 3;";
                    strLine = strLine + "Mandatsreferenz 4;";
                    strLine = strLine + "Mandatsreferenz 5;";
                    strLine = strLine + "Mandatsreferenz 6;";
                    strLine = strLine + "Mandatsreferenz 7;";
                    strLine = strLine + "Mandatsreferenz 8;";
                    strLine = strLine + "Mandatsreferenz 9;";
                    strLine = strLine + "Mandatsreferenz 10;";
                    strLine = strLine + "Verknüpftes OPOS-Konto;";
                    strLine = strLine + "Mahnsperre bis;";
                    strLine = strLine + "Lastschriftsperre bis;";
                    strLine = strLine + "Zahlungssperre bis;";
                    strLine = strLine + "Gebührenberechnung;";
                    strLine = strLine + "Mahngebühr 1;";
                    strLine = strLine + "Mahngebühr 2;";
                    strLine = strLine + "Mahngebühr 3;";
                    strLine = strLine + "Pauschalenberechnung;";
                    strLine = strLine + "Verzugspauschale 1;";
                    strLine = strLine + "Verzugspauschale 2;";
                    // The last label has no trailing semicolon. Data rows instead end with a
                    // semicolon after their last value, which leaves an empty final field, so the
                    // field counts of rows and labels still match.
                    strLine = strLine + "Verzugspauschale 3";
                    #endregion

                    // Opened and disposed for the header alone, before any row; the rows below
                    // open the file again, one at a time.
                    using (StreamWriter sw = Functions.GetFileStream(strPekoTempFile, true))
                    {
                        sw.WriteLine(strLine);
                    }
                }


                for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                {
                    strWrk = postingLine.UsedPersonalAccounts;
                    postingLine = postingRecord.GetPostingLine(i);
                    postingLine.UsedPersonalAccounts = strWrk;

                    strLine = string.Empty;

                    // The duplicate check uses the raw AccountNumber, before numerals are
                    // filtered. For example, starting from an empty string, Split gives one empty
                    // entry; account "1000" is new, so the list becomes ";1000" and a row follows,
                    // while a later line with "1000" finds it and is skipped. UsedPersonalAccounts
                    // must not be null, since Split is called on it.
                    usedPersonalAccounts = postingLine.UsedPersonalAccounts.Split(new char[] { ';' }).ToList();
                    if (!usedPersonalAccounts.Contains(postingLine.AccountNumber))
                    {
                        usedPersonalAccounts.Add(postingLine.AccountNumber);
                        postingLine.UsedPersonalAccounts = String.Join(";", usedPersonalAccounts);
                    }
                    else
                    {
                        continue;
                    }

                    #region Peko file
                    
                    // Reached by a null account, and by an empty one when the list holds no empty
                    // entry yet. Either value is first added to the list, where String.Join writes
                    // null as empty, and is then skipped here, so no row is written without an
                    // account number.
                    if (string.IsNullOrEmpty(postingLine.AccountNumber))
                    {
                        continue;
                    }

                    // The account column keeps only the numerals of AccountNumber and is not
                    // quoted.
                    strLine = deleteCharacters(postingLine.AccountNumber) + ";";
                    strLine = strLine + createStringField("") + ";";    // Name
                    strLine = strLine + createStringField("") + ";";    // Unternehmensgegenstand
                    strLine = strLine + createStringField("") + ";";    // Name (Pers.)
                    strLine = strLine + createStringField("") + ";";    // Vorname
                    // CompanyName fills the column labelled "Name (Adressattyp keine Angabe)", and
                    // the four name columns before it stay empty. The type column gets a quoted
                    // "0", and the short-name column gets CompanyName.Left(15).
                    strLine = strLine + createStringField(postingLine.CompanyName) + ";";    // Name6Adressattyp
                    strLine = strLine + createStringField("0") + ";";     // Adressattyp
                    strLine = strLine + createStringField(postingLine.CompanyName.Left(15)) + ";";    // Kurzbez
                    // Country is written twice: here in the "EU-Land" column and again below in
                    // the "Land" column of the address.
                    strLine = strLine + createStringField(postingLine.Country) + ";";    // Land
                    // The "EU-UStID" column drops the first two characters of PersonalAccount_VIT,
                    // so "AB12345" becomes "12345" and a two-character value becomes an empty
                    // field. Shorter values are written whole. PersonalAccount_VIT must not be
                    // null, since its Length is read.
                    if (postingLine.PersonalAccount_VIT.Length >= 2)
                    {
                        strLine = strLine + createStringField(postingLine.PersonalAccount_VIT.Substring(2, postingLine.PersonalAccount_VIT.Length - 2)) + ";";    // EU-UStID
                    }
                    else
                    {
                        strLine = strLine + createStringField(postingLine.PersonalAccount_VIT) + ";";    // EU-UStID
                    }
                    strLine = strLine + createStringField("") + ";";    // Anrede
                    strLine = strLine + createStringField("") + ";";    // Titel
                    strLine = strLine + createStringField("") + ";";    // Adelstitel
                    strLine = strLine + createStringField("") + ";";    // Namensvors.
                    strLine = strLine + createStringField("") + ";";    // Adressart
                    // Adress fills the street column. PostalCode and City follow after an empty
                    // "Postfach" field.
                    strLine = strLine + createStringField(postingLine.Adress) + ";";    // Strasse
                    strLine = strLine + createStringField("") + ";";    // Postfach
                    strLine = strLine + createStringField(postingLine.PostalCode) + ";";    // PLZ
                    strLine = strLine + createStringField(postingLine.City) + ";";    // Ort
                    strLine = strLine + createStringField(postingLine.Country) + ";";    // Land
                    strLine = strLine + createStringField("") + ";";    // Versandzusatz
                    strLine = strLine + createStringField("") + ";";    // Adresszusatz
                    strLine = strLine + createStringField("") + ";";    // Abw.Anrede
                    strLine = strLine + createStringField("") + ";";    // Abw.-1
                    strLine = strLine + createStringField("") + ";";    // Abw.-2
                    strLine = strLine + ";";    // Kennz.Korr
                    strLine = strLine + ";";    // Gültigkeitz.-von
                    strLine = strLine + ";";    // Gültigkeitz.-bis
                    strLine = strLine + createStringField(postingLine.PhoneNumber) + ";";    // Tel
                    strLine = strLine + createStringField("") + ";";    // Besoner. Tel
                    strLine = strLine + createStringField("") + ";";    // TelG
                    strLine = strLine + createStringField("") + ";";    // TelG-Besond.
                    // Only the first entry of a semicolon-separated EMail value is written, for
                    // example "first;second" gives "first"; a value without semicolons is used
                    // whole. EMail must not be null, since Split is called on it.
                    collEMail = postingLine.EMail.Split(new char[] { ';' }).ToList();
                    if (collEMail.Count > 0)
                    {
                        strEMail = collEMail.First();
                    }
                    else
                    {
                        strEMail = postingLine.EMail;
                    }
                    strLine = strLine + createStringField(strEMail) + ";"; // EMail
                    strLine = strLine + createStringField("") + ";";    // Besond. EMail
                    strLine = strLine + createStringField("") + ";";    // Internet
                    strLine = strLine + createStringField("") + ";";    // Besond. Internet
                    strLine = strLine + createStringField(postingLine.Fax) + ";"; // Fax
                    strLine = strLine + createStringField("") + ";";    // Besond. Fax
                    strLine = strLine + createStringField("") + ";";    // Sonstige
                    strLine = strLine + createStringField("") + ";";    // Besonderheiten
                    // Only the first bank block is filled: NationalBIC, BankAccountNumber and IBAN
                    // go to BLZ1, Kto1 and IBAN-Nr1. Banks two to ten stay empty, eleven fields
                    // each.
                    strLine = strLine + createStringField(postingLine.NationalBIC) + ";";    // BLZ1
                    strLine = strLine + createStringField("") + ";";    // Bank1
                    strLine = strLine + createStringField(postingLine.BankAccountNumber) + ";";    // Kto1
                    strLine = strLine + createStringField("") + ";";    // Land1
                    strLine = strLine + createStringField(postingLine.IBAN) + ";";    // IBAN-Nr1
                    strLine = strLine + createStringField("") + ";";    // IBANKorrekt1
                    strLine = strLine + createStringField("") + ";";    // SWIFT1
                    strLine = strLine + createStringField("") + ";";    // AbwKto1
                    strLine = strLine + createStringField("") + ";";    // KennzHB1
                    strLine = strLine + ";";    // BVonkor
                    strLine = strLine + ";";    // BVbisKor
                    strLine = strLine + createStringField("") + ";";    // BLZ2
                    strLine = strLine + createStringField("") + ";";    // Bank2
                    strLine = strLine + createStringField("") + ";";    // Kto2
                    strLine = strLine + createStringField("") + ";";    // Land2
                    strLine = strLine + createStringField("") + ";";    // IBAN-Nr2
                    strLine = strLine + createStringField("") + ";";    // IBANKorrekt2
                    strLine = strLine + createStringField("") + ";";    // SWIFT2
                    strLine = strLine + createStringField("") + ";";    // AbwKto2
                    strLine = strLine + createStringField("") + ";";    // KennzHB2
                    strLine = strLine + ";";    // BVonkor2
                    strLine = strLine + ";";    // BVbisKor2
                    strLine = strLine + createStringField("") + ";";    // BLZ3
                    strLine = strLine + createStringField("") + ";";    // Bank3
                    strLine = strLine + createStringField("") + ";";    // Kto3
                    strLine = strLine + createStringField("") + ";";    // Land3
                    strLine = strLine + createStringField("") + ";";    // IBAN-Nr3
                    strLine = strLine + createStringField("") + ";";    // IBANKorrekt3
                    strLine = strLine + createStringField("") + ";";    // SWIFT3
                    strLine = strLine + createStringField("") + ";";    // AbwKto3
                    strLine = strLine + createStringField("") + ";";    // KennzHB3
                    strLine = strLine + ";";    // BVonkor3
                    strLine = strLine + ";";    // BVbisKor3
                    strLine = strLine + createStringField("") + ";";    // BLZ4
                    strLine = strLine + createStringField("") + ";";    // Bank4
                    strLine = strLine + createStringField("") + ";";    // Kto4
                    strLine = strLine + createStringField("") + ";";    // Land4
                    strLine = strLine + createStringField("") + ";";    // IBAN-Nr4
                    strLine = strLine + createStringField("") + ";";    // IBANKorrekt4
                    strLine = strLine + createStringField("") + ";";    // SWIFT4
                    strLine = strLine + createStringField("") + ";";    // AbwKto4
                    strLine = strLine + createStringField("") + ";";    // KennzHB4
                    strLine = strLine + ";";    // BVonkor4
                    strLine = strLine + ";";    // BVbis4
                    strLine = strLine + createStringField("") + ";";    // BLZ5
                    strLine = strLine + createStringField("") + ";";    // Bank5
                    strLine = strLine + createStringField("") + ";";    // Kto5
                    strLine = strLine + createStringField("") + ";";    // Land5
                    strLine = strLine + createStringField("") + ";";    // IBAN-Nr5
                    strLine = strLine + createStringField("") + ";";    // IBANKorrekt5
                    strLine = strLine + createStringField("") + ";";    // SWIFT5
                    strLine = strLine + createStringField("") + ";";    // AbwKt5o
                    strLine = strLine + createStringField("") + ";";    // KennzHB5
                    strLine = strLine + ";";    // BVonkor5
                    strLine = strLine + ";";    // BVbis5
                    strLine = strLine + createStringField("") + ";";    // Leerfeld
                    strLine = strLine + createStringField("") + ";";    // Briefanrede
                    strLine = strLine + createStringField("") + ";";    // Grussformel
                    strLine = strLine + createStringField("") + ";";    // Kundennummer
                    strLine = strLine + createStringField("") + ";";    // Steuernummer
                    strLine = strLine + ";";    // Sprache
                    // ContactPerson is the only line value between the first bank block and the
                    // end of the row; every other column in that stretch is empty.
                    strLine = strLine + createStringField(postingLine.ContactPerson) + ";";    // Ansprechpartner
                    strLine = strLine + createStringField("") + ";";    // Vertreter
                    strLine = strLine + createStringField("") + ";";    // Sachbearbeiter
                    strLine = strLine + ";";    // Diverse
                    strLine = strLine + ";";    // Ausgabeziel
                    strLine = strLine + createStringField("") + ";";    // Wahrung steuern
                    strLine = strLine + ";";    // Kreditlimit
                    strLine = strLine + ";";    // Zahlungsbed
                    strLine = strLine + ";";    // Fwl in Tagen
                    strLine = strLine + ";";    // Skonto in Proz.
                    strLine = strLine + ";";    // Krdit-Ziel1
                    strLine = strLine + ";";    // Skonto1
                    strLine = strLine + ";";    // Ziel2
                    strLine = strLine + ";";    // Kr-Skonto2
                    strLine = strLine + ";";    // Ziel-Brutto
                    strLine = strLine + ";";    // Ziel-4
                    strLine = strLine + ";";    // Skonto-4
                    strLine = strLine + ";";    // Ziel-5
                    strLine = strLine + ";";    // Skonto-5
                    strLine = strLine + ";";    // Mahnung
                    strLine = strLine + ";";    // Kontoauszug
                    strLine = strLine + ";";    // Mahntext1
                    strLine = strLine + ";";    // Mahntext2
                    strLine = strLine + ";";    // Mahntext3
                    strLine = strLine + ";";    // Kontoauszugstext
                    strLine = strLine + ";";    // Mahnlimit
                    strLine = strLine + ";";    // Mahnlimit-%
                    strLine = strLine + ";";    // Zinsberechnung
                    strLine = strLine + ";";    // Mahn-Zinssatz1
                    strLine = strLine + ";";    // Mahn-Zinssatz2
                    strLine = strLine + ";";    // Mahn-Zinssatz3
                    strLine = strLine + createStringField("") + ";";    // Lastschrift
                    strLine = strLine + createStringField("") + ";";    // Verfahren
                    strLine = strLine + ";";    // Mandantenbank
                    strLine = strLine + createStringField("") + ";";    // Zahlungsträger
                    strLine = strLine + createStringField("") + ";";    // Indiv1
                    strLine = strLine + createStringField("") + ";";    // Indiv2
                    strLine = strLine + createStringField("") + ";";    // Indiv3
                    strLine = strLine + createStringField("") + ";";    // Indiv4
                    strLine = strLine + createStringField("") + ";";    // Indiv5
                    strLine = strLine + createStringField("") + ";";    // Indiv6
                    strLine = strLine + createStringField("") + ";";    // Indiv7
                    strLine = strLine + createStringField("") + ";";    // Indiv8
                    strLine = strLine + createStringField("") + ";";    // Indiv9
                    strLine = strLine + createStringField("") + ";";    // Indiv10
                    strLine = strLine + createStringField("") + ";";    // Indiv11
                    strLine = strLine + createStringField("") + ";";    // Indiv12
                    strLine = strLine + createStringField("") + ";";    // Indiv13
                    strLine = strLine + createStringField("") + ";";    // Indiv14
                    strLine = strLine + createStringField("") + ";";    // Indiv15
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Abw. Anrede
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Adress-Artituel
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Strasse
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Postfach
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- PLZ
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Ort
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Land
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Versandzusatz
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Adresszusatz
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Abw.-1
                    strLine = strLine + createStringField("") + ";";    // Rechnungsanschrift- Aaw. Zustellbezeichnung 2
                    strLine = strLine + ";";    // Rechnungsanschrift- Gultigkeitsangabe von
                    strLine = strLine + ";";    // Rechnungsanschrift- Gultigkeitsangabe bis
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. BLZ 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Bezeichnung 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Kontonummer 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Landerkennzeichen 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBANN-Nr 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBAN-korrekt 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. SWIFT-Code 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Abw. Kontoinhaber 6
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Kennz. Hauptbankverb. 6
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 6 Gultig von
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 6 Gultig bis
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. BLZ 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Bezeichnung 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Kontonummer 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Landerkennzeichen 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBANN-Nr 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBAN-korrekt 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. SWIFT-Code 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Abw. Kontoinhaber 7
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Kennz. Hauptbankverb. 7
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 7 Gultig von
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 7 Gultig bis
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. BLZ 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Bezeichnung 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Kontonummer 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Landerkennzeichen 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBANN-Nr 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBAN-korrekt 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. SWIFT-Code 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Abw. Kontoinhaber 8
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Kennz. Hauptbankverb. 8
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 8 Gultig von
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 8 Gultig bis
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. BLZ 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Bezeichnung 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Kontonummer 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Landerkennzeichen 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBANN-Nr 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBAN-korrekt 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. SWIFT-Code 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Abw. Kontoinhaber 9
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Kennz. Hauptbankverb. 9
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 9 Gultig von
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 9 Gultig bis
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. BLZ 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Bezeichnung 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Bank-Kontonummer 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Landerkennzeichen 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBANN-Nr 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. IBAN-korrekt 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. SWIFT-Code 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Abw. Kontoinhaber 10
                    strLine = strLine + createStringField("") + ";";    // weitere Bankverb. Kennz. Hauptbankverb. 10
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 10 Gultig von
                    strLine = strLine + ";";    // weitere Bankverb. Bankverb 10 Gultig bis
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Nummer Fremdsystem
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Insolvent
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 1
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 2
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 3
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 4
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 5
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 6
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 7
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 8
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 9
                    strLine = strLine + createStringField("") + ";";    // Kontobezogene Zahlungsbedingungen Mandatsreferenz 10
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Verknupftes OPOS-Konto
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Mahnsperre bis
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Lastschriftsperre bis
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Zahlungssperre bis
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Gebuhrenberechnung
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Mahngebuhr 1
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Mahngebuhr 2
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Mahngebuhr 3
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Pauschalenberechnung
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Verzugspauschale 1
                    // The last value written belongs under "Verzugspauschale 2". The semicolon
                    // after it leaves the final column, "Verzugspauschale 3", empty.
                    strLine = strLine + ";";    // Kontobezogene Zahlungsbedingungen Verzugspauschale 2

                    // Carriage returns and line feeds anywhere in the finished row become spaces,
                    // so a name or address containing line breaks stays on one row. A "\r\n" pair
                    // becomes two spaces.
                    strLine = strLine.Replace('\r', ' ');
                    strLine = strLine.Replace('\n', ' ');
                    // The companion file is opened and disposed again for each row, so every row
                    // is flushed and the file closed before the next row is built.
                    using (StreamWriter sw = Functions.GetFileStream(strPekoTempFile, true))
                    {
                        sw.WriteLine(strLine);
                    }

                    #endregion
                }

            }

            // blnRet is never changed, so a completed call returns true; Post does not look at the
            // result.
            return blnRet;
        }

        /// <summary>
        /// Wraps a value in double quotes for a text field and doubles every double quote inside
        /// it, so that a quote in the value can't end the field early. Null counts as empty and
        /// gives two quotes. Example: say "hi" becomes "say ""hi""". Being internal static, it can
        /// be called without an instance.
        /// </summary>
        internal static string createStringField(string AString)
        {
            string strRet;
            string strWrk;

            if (AString == null)
            {
                AString = string.Empty;
            }

            strWrk = AString.Replace('"'.ToString(), '"'.ToString() + '"'.ToString());

            strRet = '"' + strWrk + '"';

            return strRet;
        }

        /// <summary>
        /// Keeps only the characters that char.IsNumber accepts, in their original order, and drops
        /// everything else. Example: "DE 12/34" gives "1234", and a value with no numerals gives an
        /// empty string. char.IsNumber also accepts non-ASCII numerals such as superscripts and
        /// fractions, which are kept. A null argument throws, because Length is read.
        /// </summary>
        private string deleteCharacters(string AString)
        {
            string sRet = string.Empty;
            for (int i = 0; i < AString.Length; ++i)
            {
                if (isNumeric(AString.Substring(i, 1)))
                {
                    sRet += AString.Substring(i, 1);
                }
            }
            return sRet;
        }

        /// <summary>
        /// Formats with fmtAmount and then removes every plus and minus sign. A minus is added back
        /// only when Sign is true and the value is negative. For example, -3.456 gives "3,46", or
        /// "-3,46" with Sign set, because the format rounds to two decimals.
        /// </summary>
        private string createNumber(decimal Value, int DecimalPlaces = 0, bool Sign = false)
        {
            string sRet = string.Empty;

            // A new NumberFormatInfo starts from invariant settings, so only the decimal separator
            // changes, to a comma. The custom format rounds decimal midpoints away from zero, for
            // example 2.005 gives "2,01".
            sRet = Value.ToString(fmtAmount, new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," });
            sRet = sRet.Replace("+", "");
            sRet = sRet.Replace("-", "");
            // Sign defaults to false, and Post passes an absolute value, so booking rows never
            // carry a minus from here.
            if (Sign == true)
            {
                if (Value < 0)
                {
                    sRet = "-" + sRet;
                }
            }

            return sRet;
        }

        /// <summary>
        /// True when every character of value satisfies char.IsNumber. Enumerable.All returns true
        /// for an empty sequence, so an empty string counts as numeric; deleteCharacters only ever
        /// passes one character.
        /// </summary>
        private bool isNumeric(string value)
        {
            return value.All(char.IsNumber);
        }

    }
}

/*
 * Reads the fields of a receipt from its OCR words. Zeilen first groups the words of each page
 * into lines, and Erkenne then runs rule passes in a fixed order: amounts, receipt number, date,
 * banks, VAT IDs, addresses, SEPA data and subject. Each pass writes into Data and records in
 * Gefunden the line a field came from. The label words of a field come from Bezeichner; each word
 * is compiled once into a whole-word regex and cached in labels. ERechnung then lays the values of
 * an embedded e-invoice over the page values, and Ergaenze derives the missing amounts last. Data
 * and Gefunden are never cleared, so a second Erkenne call on the same instance adds to the
 * results of the first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;
using System.Xml;
using pelsaria.Belege.skaocr.XML;
using velrolor.UStID;

namespace pelsaria.Belege.skaocr.Util
{
    /// <summary>
    /// One line of a page: its words left to right.
    /// </summary>
    public class Zeile
    {
        public int Page;
        public string Text;
        /// <summary>
        /// Union of the boxes of all words of the line.
        /// </summary>
        public RectangleF Rect;
    }

    /// <summary>
    /// Finds the fields of a receipt with plain rules over the page text: a field's words
    /// (Bezeichner) stand before its value on the same line. The embedded e-invoice XML, when
    /// there is one, gives the exact values and wins.
    /// </summary>
    public class Erkennung
    {
        /// <summary>
        /// Amounts with exactly two decimals, optionally grouped by '.', ',' or apostrophe. The
        /// lookarounds stop a match from starting or ending inside a longer number, so "1234,567"
        /// yields nothing rather than "234,56".
        /// </summary>
        private static readonly Regex betrag = new Regex(@"(?<![\d.,'])-?(?:\d{1,3}(?:[.,']\d{3})+|\d+)[.,]\d{2}(?![\d]|[.,]\d)");
        /// <summary>
        /// One or two digits with up to two decimals before an optional space and '%': "19 %"
        /// captures "19", "7,5%" captures "7,5".
        /// </summary>
        private static readonly Regex prozent = new Regex(@"(?<![\d.,])(\d{1,2}(?:[.,]\d{1,2})?)\s?%");
        /// <summary>
        /// Groups 1 to 3 hold day, month and a four- or two-digit year of the dotted form, with a
        /// space allowed after each dot; groups 4 to 6 hold year, month and day of the ISO form.
        /// </summary>
        private static readonly Regex datum = new Regex(@"(?<!\d)(\d{1,2})\.\s?(\d{1,2})\.\s?(\d{4}|\d{2})(?!\d)|(?<!\d)(\d{4})-(\d{2})-(\d{2})(?!\d)");
        private static readonly Regex waehrung = new Regex(@"(?<![A-Z])(EUR|CHF|USD|GBP)(?![A-Z])|[€$£]");
        /// <summary>
        /// Skips leading spaces, colons, '#' and dots plus an optional "Nr"/"No", then takes a
        /// token that starts with a letter or digit: ": Nr. RE-17/4" captures "RE-17/4".
        /// </summary>
        private static readonly Regex token = new Regex(@"^[\s:#.]*(?:(?:Nr|No)\.?[\s:#.]*)?([A-Za-z0-9][\w\-/.]*)");
        /// <summary>
        /// An optional country prefix with a hyphen, a four- or five-digit postcode, and a town
        /// that starts with a capital letter.
        /// </summary>
        private static readonly Regex plzOrt = new Regex(@"^(?:(?<land>[A-Z]{1,3})-)?(?<plz>\d{4,5})\s+(?<ort>\p{Lu}[\p{L}.\-]*(?:\s+\p{L}[\p{L}.\-]*)*)$");
        /// <summary>
        /// The house number may carry a letter and a range or second number, as in "12a" or
        /// "12-14"; the lazy street part leaves the number whole.
        /// </summary>
        private static readonly Regex strasse = new Regex(@"^(?<str>\p{L}[\p{L}\s.\-]*?)\s*(?<nr>\d+\s?[a-zA-Z]?(?:\s?[-/]\s?\d+[a-zA-Z]?)*)$");
        private static readonly Regex postfach = new Regex(@"^Postfach\s+(?<nr>\d[\d ]*)$", RegexOptions.IgnoreCase);
        /// <summary>
        /// Middle dot, pipe or bullet with whitespace on both sides, or a comma followed by
        /// whitespace.
        /// </summary>
        private static readonly Regex trenner = new Regex(@"\s+[·|•]\s+|,\s+");
        private static readonly Regex email = new Regex(@"[\w.+\-]+@[\w\-]+(?:\.[\w\-]+)+");
        private static readonly Regex homepage = new Regex(@"(?:https?://)?www\.[\w\-]+(?:\.[\w\-]+)+");
        /// <summary>
        /// A plus sign or digit, at least five digits, spaces, slashes, parentheses or hyphens, and
        /// a final digit, so a match is at least seven characters long.
        /// </summary>
        private static readonly Regex telefon = new Regex(@"^[\s:.]*([+\d][\d\s/()\-]{5,}\d)");
        /// <summary>
        /// Eight or eleven characters: six letters, then two and optionally three more letters or
        /// digits.
        /// </summary>
        private static readonly Regex bic = new Regex(@"^[A-Z]{6}[A-Z0-9]{2}(?:[A-Z0-9]{3})?$");
        private static readonly Dictionary<string, string> symbole = new Dictionary<string, string> { { "€", "EUR" }, { "$", "USD" }, { "£", "GBP" } };
        /// <summary>
        /// Postcode prefixes mapped to ISO country codes; any other prefix is kept as written.
        /// </summary>
        private static readonly Dictionary<string, string> laender = new Dictionary<string, string> { { "A", "AT" }, { "D", "DE" }, { "CH", "CH" }, { "FL", "LI" } };

        private readonly Bezeichner bezeichner;
        /// <summary>
        /// Compiled label regexes keyed by label word, shared by all fields.
        /// </summary>
        private readonly Dictionary<string, Regex> labels = new Dictionary<string, Regex>();

        public OCRData Data { get; } = new OCRData();

        /// <summary>
        /// The fields found on the receipt (not computed from others), with the line each stands
        /// on; null for a field taken from the e-invoice XML.
        /// </summary>
        public Dictionary<string, Zeile> Gefunden { get; } = new Dictionary<string, Zeile>();

        public Erkennung(Bezeichner bezeichner)
        {
            // A null argument falls back to a newly constructed Bezeichner.
            this.bezeichner = bezeichner ?? new Bezeichner();
        }

        /// <summary>
        /// The words of each page grouped into lines: a word whose middle lies within the height of
        /// a line's first word belongs to that line.
        /// </summary>
        public static List<Zeile> Zeilen(IEnumerable<Word> words)
        {
            List<Zeile> zeilen = new List<Zeile>();
            foreach (IGrouping<int, Word> seite in words.GroupBy(w => w.Page).OrderBy(g => g.Key))
            {
                // Sorted by top and then by left, so rest[0] is always the topmost remaining word.
                List<Word> rest = seite.OrderBy(w => w.Rect.Top).ThenBy(w => w.Rect.Left).ToList();
                while (rest.Count > 0)
                {
                    Word first = rest[0];
                    // The first word is always part of its own line, because its middle lies
                    // within its own height; each pass therefore removes at least one word and the
                    // loop ends. Example: a first word spanning 100 to 110 takes a word whose top
                    // is 103 and height 10 (middle 108), but not one with top 106 and height 12
                    // (middle 112).
                    List<Word> zeile = rest.Where(w => w.Rect.Top + w.Rect.Height / 2 >= first.Rect.Top && w.Rect.Top + w.Rect.Height / 2 <= first.Rect.Bottom).OrderBy(w => w.Rect.Left).ToList();
                    // Word does not override Equals, so Except removes by reference.
                    rest = rest.Except(zeile).ToList();
                    RectangleF rect = zeile[0].Rect;
                    foreach (Word w in zeile)
                    {
                        rect = RectangleF.Union(rect, w.Rect);
                    }
                    zeilen.Add(new Zeile { Page = seite.Key, Text = string.Join(" ", zeile.Select(w => w.Text)), Rect = rect });
                }
            }
            return zeilen;
        }

        /// <summary>
        /// "1.234,56", "1,234.56", "1'234.56" and "1234,56": the last separator before two digits
        /// is the decimal point.
        /// </summary>
        public static decimal ParseBetrag(string s)
        {
            // Precondition: s is a match of the amount pattern, whose last three characters are a
            // separator and two digits. Every digit before them forms the integer part: "1.234,56"
            // becomes "1234" and then 1234.56.
            string ganz = new string(s.Substring(0, s.Length - 3).Where(char.IsDigit).ToArray());
            decimal d = decimal.Parse((ganz.Length > 0 ? ganz : "0") + "." + s.Substring(s.Length - 2), CultureInfo.InvariantCulture);
            // The sign is read off the original text because the digit filter drops it: "-12,50"
            // parses to 12.50 and returns -12.50.
            return s.StartsWith("-") ? -d : d;
        }

        /// <summary>
        /// ISO 13616: the first four characters moved to the end, letters as 10..35, modulo 97
        /// gives 1.
        /// </summary>
        public static bool IsIban(string iban)
        {
            // Only uppercase letters and digits with no spaces pass; grouped IBANs are joined into
            // one word by Banken before they reach here.
            if (iban.Length < 15 || iban.Length > 34 || !Regex.IsMatch(iban, @"^[A-Z]{2}\d{2}[A-Z0-9]+$"))
            {
                return false;
            }
            // For "DEkk" followed by the account part, the account part, then "DE" and the check
            // digits are checked, with D read as 13 and E as 14.
            return Mod97(iban.Substring(4) + iban.Substring(0, 4)) == 1;
        }

        /// <summary>
        /// SEPA creditor identifier: country, check digits, three characters of business code
        /// (not checked) and the national identifier, checked like an IBAN without the business
        /// code.
        /// </summary>
        public static bool IsGlaeubigerId(string id)
        {
            if (id.Length < 9 || id.Length > 35 || !Regex.IsMatch(id, @"^[A-Z]{2}\d{2}[A-Z0-9]{3}[A-Z0-9]+$"))
            {
                return false;
            }
            // Substring(7) skips country, check digits and the three-character business code; the
            // first four characters go to the end as with an IBAN.
            return Mod97(id.Substring(7) + id.Substring(0, 4)) == 1;
        }

        private static int Mod97(string s)
        {
            // Letters become 10 to 35 on the assumption that they are uppercase, which the
            // callers' patterns ensure. The resulting digit string can be far longer than a long
            // can hold, hence BigInteger.
            string ziffern = string.Concat(s.Select(c => char.IsLetter(c) ? (c - 'A' + 10).ToString() : c.ToString()));
            return (int)(BigInteger.Parse(ziffern) % 97);
        }

        public OCRData Erkenne(List<Word> words, string xml, decimal defaultSteuersatz)
        {
            // Every later pass searches these lines in page order.
            List<Zeile> zeilen = Zeilen(words);
            Betraege(zeilen);
            Belegnummer(zeilen);
            Datum(zeilen);
            Banken(zeilen);
            UStIds(zeilen);
            Adressen(zeilen);
            Sepa(zeilen);
            // The subject is the rest of the first line with a subject word, trimmed of spaces and
            // colons.
            Zeile z = Nach(zeilen, "Betreff", out string betreff);
            Setze("Butext", z, betreff?.Trim(' ', ':'), v => Data.Butext = v);
            // ERechnung runs after all page passes, so its values replace theirs.
            if (!string.IsNullOrEmpty(xml))
            {
                ERechnung(xml);
            }
            // Placed after ERechnung, so a seller taken from the XML, which is inserted at index
            // 0, supplies the name.
            if (Data.Butext == null && Data.Adressen.Count > 0)
            {
                Data.Butext = Data.Adressen[0].name;
            }
            // Runs last, so the derivation uses the final values, those from the XML included.
            Ergaenze(defaultSteuersatz);
            return Data;
        }

        private void Setze<T>(string feld, Zeile zeile, T wert, Action<T> set) where T : class
        {
            // The first value wins: once a field is in Gefunden, later values for it are ignored.
            // Passes that assign Gefunden directly are not held back by this.
            if (wert != null && !Gefunden.ContainsKey(feld))
            {
                set(wert);
                Gefunden[feld] = zeile;
            }
        }

        /// <summary>
        /// Where a word of the field stands as a whole word in the text: the index after it, or -1.
        /// </summary>
        private int Label(string text, string feld)
        {
            // The words are tried in the order Bezeichner gives them, and the first word that
            // matches decides, even if another word stands further left in the text.
            foreach (string wort in bezeichner.Get(feld))
            {
                if (!labels.TryGetValue(wort, out Regex r))
                {
                    // Case-insensitive, and no letter may touch either side, so a shorter word
                    // does not match inside a longer one; a digit may follow directly, as in
                    // "Nr1".
                    r = new Regex(@"(?<!\p{L})" + Regex.Escape(wort) + @"(?!\p{L})", RegexOptions.IgnoreCase);
                    labels.Add(wort, r);
                }
                Match m = r.Match(text);
                if (m.Success)
                {
                    return m.Index + m.Length;
                }
            }
            return -1;
        }

        /// <summary>
        /// The first line that carries a word of the field, and the text after that word.
        /// </summary>
        private Zeile Nach(List<Zeile> zeilen, string feld, out string rest)
        {
            foreach (Zeile z in zeilen)
            {
                int i = Label(z.Text, feld);
                if (i >= 0)
                {
                    // The rest may be empty when the word ends the line.
                    rest = z.Text.Substring(i);
                    return z;
                }
            }
            rest = null;
            return null;
        }

        /// <summary>
        /// The token after a field's word that holds a digit, for each line that has one.
        /// </summary>
        private IEnumerable<Tuple<Zeile, string>> Tokens(List<Zeile> zeilen, string feld)
        {
            foreach (Zeile z in zeilen)
            {
                int i = Label(z.Text, feld);
                if (i < 0)
                {
                    continue;
                }
                Match m = token.Match(z.Text.Substring(i));
                // Trailing punctuation is cut off: "RE-17/4." gives "RE-17/4".
                string t = m.Success ? m.Groups[1].Value.TrimEnd('.', ',', '-', '/') : string.Empty;
                // A token without a digit, such as a word that follows the label, is skipped, and
                // the next labelled line is tried.
                if (t.Any(char.IsDigit))
                {
                    yield return Tuple.Create(z, t);
                }
            }
        }

        /// <summary>
        /// Total, net and tax: the last amount on the last line that carries the field's word. A
        /// line with a net word is no total line ("Summe netto"); a line with a total word is no tax
        /// line ("Gesamtbetrag inkl. MwSt"). The tax rate is the percentage on the tax line. With no
        /// such line at all the largest amount is the total.
        /// </summary>
        private void Betraege(List<Zeile> zeilen)
        {
            Zeile groesste = null;
            decimal max = 0;
            foreach (Zeile z in zeilen)
            {
                // Percentages are blanked first so that a rate like "19,00 %" is not taken for an
                // amount; the rate itself is read from the unchanged text further down.
                string ohneProzent = prozent.Replace(z.Text, " ");
                MatchCollection werte = betrag.Matches(ohneProzent);
                if (werte.Count == 0)
                {
                    continue;
                }
                foreach (Match m in werte)
                {
                    // max starts at 0, so negative amounts never become the fallback total.
                    if (ParseBetrag(m.Value) > max)
                    {
                        max = ParseBetrag(m.Value);
                        groesste = z;
                    }
                }
                decimal wert = ParseBetrag(werte[werte.Count - 1].Value);
                // Net is tested before total and total before tax. A later line with the same
                // field overwrites both the value and its line.
                string feld = (Label(z.Text, "Nettobetrag") >= 0) ? "Nettobetrag" : (Label(z.Text, "Gesamtbetrag") >= 0) ? "Gesamtbetrag" : (Label(z.Text, "Steuerbetrag") >= 0) ? "Steuerbetrag" : null;
                switch (feld)
                {
                    case "Nettobetrag":
                        Data.Nettobetrag = wert;
                        break;
                    case "Gesamtbetrag":
                        Data.Gesamtbetrag = wert;
                        Match w = waehrung.Match(z.Text);
                        if (w.Success)
                        {
                            // A symbol is turned into its ISO code; a code match such as "CHF" is
                            // kept as written.
                            Data.Waehrung = symbole.TryGetValue(w.Value, out string iso) ? iso : w.Value;
                            Gefunden["Waehrung"] = z;
                        }
                        break;
                    case "Steuerbetrag":
                        Data.Steuerbetrag = wert;
                        Match p = prozent.Match(z.Text);
                        if (p.Success)
                        {
                            // Comma rates are read with a point: "7,5" gives 7.5.
                            Data.MWSt = decimal.Parse(p.Groups[1].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
                            Gefunden["MWSt"] = z;
                        }
                        break;
                }
                if (feld != null)
                {
                    Gefunden[feld] = z;
                }
            }
            // The largest amount stands in as total only when no line at all carried a net, total
            // or tax word. Example: unlabelled amounts 12,00 and 119,00 make the total 119.00.
            if (groesste != null && !Gefunden.ContainsKey("Gesamtbetrag") && !Gefunden.ContainsKey("Nettobetrag") && !Gefunden.ContainsKey("Steuerbetrag"))
            {
                Data.Gesamtbetrag = max;
                Gefunden["Gesamtbetrag"] = groesste;
            }
            if (!Gefunden.ContainsKey("Waehrung"))
            {
                // Without a currency on the total line, the first currency anywhere on the receipt
                // is used.
                Zeile z = zeilen.FirstOrDefault(x => waehrung.IsMatch(x.Text));
                if (z != null)
                {
                    string w = waehrung.Match(z.Text).Value;
                    Setze("Waehrung", z, symbole.TryGetValue(w, out string iso) ? iso : w, v => Data.Waehrung = v);
                }
            }
        }

        private void Belegnummer(List<Zeile> zeilen)
        {
            foreach (Tuple<Zeile, string> t in Tokens(zeilen, "Belegnr"))
            {
                // A token that contains a date pattern anywhere is no receipt number; the next
                // labelled line is tried.
                if (!datum.IsMatch(t.Item2))
                {
                    Setze("Belegnr", t.Item1, t.Item2, v => Data.Belegnr = v);
                    return;
                }
            }
        }

        private static DateTime? ParseDatum(Match m)
        {
            try
            {
                if (m.Groups[1].Success)
                {
                    int jahr = int.Parse(m.Groups[3].Value);
                    // Two-digit years are read as 2000 plus the year. The groups are day, month
                    // and year in that order.
                    return new DateTime(jahr < 100 ? 2000 + jahr : jahr, int.Parse(m.Groups[2].Value), int.Parse(m.Groups[1].Value));
                }
                return new DateTime(int.Parse(m.Groups[4].Value), int.Parse(m.Groups[5].Value), int.Parse(m.Groups[6].Value));
            }
            catch (ArgumentOutOfRangeException)
            {
                // An impossible date, such as day 31 in month 2, is rejected here so that the
                // caller can try the next match.
                return null;
            }
        }

        /// <summary>
        /// The date after a date word, else the first date of the receipt.
        /// </summary>
        private void Datum(List<Zeile> zeilen)
        {
            // The first pass reads only the text after a date word; the second reads whole lines
            // from index 0 and takes the first valid date of the receipt.
            foreach (bool mitWort in new bool[] { true, false })
            {
                foreach (Zeile z in zeilen)
                {
                    int i = mitWort ? Label(z.Text, "Belegdatum") : 0;
                    if (i < 0)
                    {
                        continue;
                    }
                    foreach (Match m in datum.Matches(z.Text.Substring(i)))
                    {
                        DateTime? d = ParseDatum(m);
                        if (d.HasValue)
                        {
                            Data.Belegdatum = d.Value;
                            Gefunden["Belegdatum"] = z;
                            return;
                        }
                    }
                }
            }
        }

        private static string[] Woerter(string text)
        {
            // Punctuation is trimmed after empty entries are removed, so a lone ":" becomes an
            // empty word.
            return text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim(':', ';', ',', '(', ')')).ToArray();
        }

        /// <summary>
        /// IBANs may be written in groups: from each word that starts like one, the longest run of
        /// up to nine words that forms a valid IBAN. German and Austrian IBANs carry the bank code
        /// and account number. BICs after their word go to the banks in order.
        /// </summary>
        private void Banken(List<Zeile> zeilen)
        {
            List<string> bics = new List<string>();
            foreach (Zeile z in zeilen)
            {
                string[] w = Woerter(z.Text);
                for (int i = 0; i < w.Length; i++)
                {
                    // Only a word that starts with two capitals and two digits can begin an IBAN.
                    if (!Regex.IsMatch(w[i], @"^[A-Z]{2}\d{2}"))
                    {
                        continue;
                    }
                    string s = string.Empty, iban = null;
                    // The longest valid join wins, and i jumps past the words used. Example: a
                    // German IBAN in groups of four characters spans six words.
                    for (int j = i; j < w.Length && j < i + 9; j++)
                    {
                        s += w[j];
                        if (IsIban(s))
                        {
                            iban = s;
                            i = j;
                        }
                    }
                    // An IBAN found again is skipped, so each bank appears once.
                    if (iban != null && !Data.Ibans.Contains(iban))
                    {
                        OCRBank bank = new OCRBank { IBAN = iban };
                        if (iban.StartsWith("DE") && iban.Length == 22)
                        {
                            // A German IBAN of 22 characters carries the 8-digit bank code at
                            // positions 4 to 11 and the 10-digit account number after it, stored
                            // without leading zeros.
                            bank.Blz = iban.Substring(4, 8);
                            bank.Knr = iban.Substring(12).TrimStart('0');
                        }
                        else if (iban.StartsWith("AT") && iban.Length == 20)
                        {
                            // An Austrian IBAN of 20 characters carries a 5-digit bank code and an
                            // 11-digit account number.
                            bank.Blz = iban.Substring(4, 5);
                            bank.Knr = iban.Substring(9).TrimStart('0');
                        }
                        Data.Banken.Add(bank);
                        Data.Ibans.Add(iban);
                        // Gefunden keeps the line of the first IBAN.
                        Gefunden["Iban"] = Gefunden.ContainsKey("Iban") ? Gefunden["Iban"] : z;
                    }
                }
                int b = Label(z.Text, "Bic");
                if (b >= 0)
                {
                    // Per line with a BIC word, only the first BIC-shaped word after it is taken.
                    bics.AddRange(Woerter(z.Text.Substring(b)).Where(t => bic.IsMatch(t)).Take(1));
                }
            }
            // BICs go to the banks without one in the order both were found; spare BICs are
            // dropped, and banks left over stay without a BIC.
            foreach (OCRBank bank in Data.Banken.Where(x => x.BIC == null))
            {
                if (bics.Count > 0)
                {
                    bank.BIC = bics[0];
                    bics.RemoveAt(0);
                }
            }
            foreach (OCRBank bank in Data.Banken)
            {
                if (bank.Blz != null)
                {
                    Data.Blzs.Add(bank.Blz);
                    Data.Knrs.Add(bank.Knr);
                }
            }
            // Labelled bank codes are added only when they are all digits and not yet known from
            // an IBAN.
            foreach (Tuple<Zeile, string> t in Tokens(zeilen, "Blz").Where(x => x.Item2.All(char.IsDigit) && !Data.Blzs.Contains(x.Item2)))
            {
                Data.Blzs.Add(t.Item2);
            }
            // Account numbers are compared and stored without leading zeros, matching those taken
            // from IBANs.
            foreach (Tuple<Zeile, string> t in Tokens(zeilen, "Knr").Where(x => x.Item2.All(char.IsDigit) && !Data.Knrs.Contains(x.Item2.TrimStart('0'))))
            {
                Data.Knrs.Add(t.Item2.TrimStart('0'));
            }
        }

        /// <summary>
        /// VAT IDs may be written in groups ("DE 123 456 789"): from each word that starts with two
        /// capitals, the first run of up to four words that velrolor's offline check accepts.
        /// </summary>
        private void UStIds(List<Zeile> zeilen)
        {
            foreach (Zeile z in zeilen)
            {
                string[] w = Woerter(z.Text);
                for (int i = 0; i < w.Length; i++)
                {
                    // A word that is itself a valid IBAN is not a VAT ID.
                    if (!Regex.IsMatch(w[i], @"^[A-Z]{2}") || IsIban(w[i]))
                    {
                        continue;
                    }
                    string s = string.Empty;
                    for (int j = i; j < w.Length && j < i + 4; j++)
                    {
                        s += w[j];
                        // The first, shortest join that passes is taken; requiring a digit keeps
                        // plain capitalised words from being tested alone.
                        if (s.Any(char.IsDigit) && UStIDoffline.IsUStID(s, true))
                        {
                            if (!Data.UStIds.Contains(s))
                            {
                                Data.UStIds.Add(s);
                                Gefunden["UStId"] = Gefunden.ContainsKey("UStId") ? Gefunden["UStId"] : z;
                            }
                            // The words used are skipped even when the ID is already known.
                            i = j;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lines are cut into parts at "·", "|" and ", " so that a sender in one line reads like
        /// one in several. A part that is only postcode and town ends an address; the part before
        /// is its street and house number or its PO box, the part before that its name.
        /// </summary>
        private void Adressen(List<Zeile> zeilen)
        {
            // Each part keeps its line, for the page check and for Gefunden. Example: a line "Name
            // · Street 5 · 12345 Town" yields three parts, read like three lines.
            List<Tuple<Zeile, string>> teile = zeilen.SelectMany(z => trenner.Split(z.Text).Select(t => Tuple.Create(z, t.Trim()))).ToList();
            for (int i = 0; i < teile.Count; i++)
            {
                Match m = plzOrt.Match(teile[i].Item2);
                if (!m.Success)
                {
                    continue;
                }
                OCRAdress adresse = new OCRAdress { plz = m.Groups["plz"].Value, ort = m.Groups["ort"].Value };
                if (m.Groups["land"].Success)
                {
                    // The prefix 'A-' becomes AT, for example; any other prefix is kept as
                    // written.
                    adresse.land = laender.TryGetValue(m.Groups["land"].Value, out string land) ? land : m.Groups["land"].Value;
                }
                int n = i - 1;
                // The parts before must stand on the same page, so an address never continues from
                // the previous page.
                if (n >= 0 && teile[n].Item1.Page == teile[i].Item1.Page)
                {
                    Match s = strasse.Match(teile[n].Item2);
                    Match p = postfach.Match(teile[n].Item2);
                    // The PO box is tested first because "Postfach 1234" also fits the street
                    // pattern.
                    if (p.Success)
                    {
                        adresse.postfach = p.Groups["nr"].Value.Trim();
                        n--;
                    }
                    else if (s.Success)
                    {
                        adresse.strasse = s.Groups["str"].Value;
                        adresse.hausnummer = s.Groups["nr"].Value;
                        n--;
                    }
                }
                // A name is taken only when a street or PO box part was found (n below i - 1), and
                // only from a part with a letter on the same page.
                if (n >= 0 && n < i - 1 && teile[n].Item1.Page == teile[i].Item1.Page && teile[n].Item2.Any(char.IsLetter))
                {
                    adresse.name = teile[n].Item2;
                }
                // Postcodes are kept once each, while every match adds an address.
                if (!Data.Plzs.Contains(adresse.plz))
                {
                    Data.Plzs.Add(adresse.plz);
                }
                Data.Adressen.Add(adresse);
                // Gefunden keeps the line of the first address.
                Gefunden["Adresse"] = Gefunden.ContainsKey("Adresse") ? Gefunden["Adresse"] : teile[i].Item1;
            }
            if (Data.Adressen.Count == 0)
            {
                return;
            }
            // Phone, fax, e-mail and homepage of a receipt are the sender's: the first address.
            OCRAdress absender = Data.Adressen[0];
            foreach (Zeile z in zeilen)
            {
                int i;
                Match m;
                // Fax is tested before phone on each line; each field keeps the first number found
                // after its word.
                if (absender.fax == null && (i = Label(z.Text, "Fax")) >= 0 && (m = telefon.Match(z.Text.Substring(i))).Success)
                {
                    absender.fax = m.Groups[1].Value.Trim();
                }
                if (absender.tel == null && (i = Label(z.Text, "Tel")) >= 0 && (m = telefon.Match(z.Text.Substring(i))).Success)
                {
                    absender.tel = m.Groups[1].Value.Trim();
                }
                // E-mail and homepage are searched on every line of the receipt, not only near the
                // address.
                if (absender.email == null && (m = email.Match(z.Text)).Success)
                {
                    absender.email = m.Value;
                }
                if (absender.homepage == null && (m = homepage.Match(z.Text)).Success)
                {
                    absender.homepage = m.Value;
                }
            }
        }

        private void Sepa(List<Zeile> zeilen)
        {
            foreach (Tuple<Zeile, string> t in Tokens(zeilen, "Mandat"))
            {
                // Every labelled mandate token is added, duplicates included; Gefunden ends up
                // with the last line.
                Data.SepaMandate.Add(t.Item2);
                Gefunden["Mandat"] = t.Item1;
            }
            // Only tokens that pass the creditor identifier check are taken.
            foreach (Tuple<Zeile, string> t in Tokens(zeilen, "Glaeubiger").Where(x => IsGlaeubigerId(x.Item2)))
            {
                Data.Ucis.Add(t.Item2);
                Gefunden["Glaeubiger"] = t.Item1;
            }
            foreach (Tuple<Zeile, string> t in Tokens(zeilen, "E2eid"))
            {
                // End-to-end IDs get no entry in Gefunden.
                Data.E2eids.Add(t.Item2);
            }
        }

        /// <summary>
        /// The first element along the path of local names, each step searched among the
        /// descendants of the one before; null if there is none.
        /// </summary>
        private static string Wert(XmlNode node, params string[] pfad)
        {
            foreach (string name in pfad)
            {
                // Each step searches all descendants, not only children, and takes the first in
                // document order; a missing step makes every later step null.
                node = node?.SelectSingleNode(".//*[local-name()='" + name + "']");
            }
            return node?.InnerText.Trim();
        }

        /// <summary>
        /// Factur-X/ZUGFeRD (UN/CEFACT CII) and XRechnung in UBL: what the XML carries replaces
        /// what was read off the page.
        /// </summary>
        private void ERechnung(string xml)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                // XML that cannot be parsed leaves the page values untouched.
                return;
            }
            XmlElement root = doc.DocumentElement;
            // Any other root is read as UBL.
            bool cii = root.LocalName == "CrossIndustryInvoice";
            // Searches only direct children of the root, so the document's own ID and date are
            // found rather than those of nested parties or lines.
            Func<string, string> kind = n => root.SelectSingleNode("*[local-name()='" + n + "']")?.InnerText.Trim();
            string nr = cii ? Wert(root, "ExchangedDocument", "ID") : kind("ID");
            string dat = cii ? Wert(root, "ExchangedDocument", "DateTimeString") : kind("IssueDate");
            string cur = cii ? Wert(root, "InvoiceCurrencyCode") : kind("DocumentCurrencyCode");
            string brutto = cii ? Wert(root, "GrandTotalAmount") : Wert(root, "LegalMonetaryTotal", "TaxInclusiveAmount");
            string netto = cii ? Wert(root, "TaxBasisTotalAmount") : Wert(root, "LegalMonetaryTotal", "TaxExclusiveAmount");
            string steuer = cii ? Wert(root, "TaxTotalAmount") : Wert(root, "TaxTotal", "TaxAmount");
            // With several tax rates, only the first in the document is taken.
            string satz = cii ? Wert(root, "RateApplicablePercent") : Wert(root, "TaxCategory", "Percent");
            string uid = cii ? Wert(root, "SellerTradeParty", "SpecifiedTaxRegistration", "ID") : Wert(root, "AccountingSupplierParty", "PartyTaxScheme", "CompanyID");
            string iban = cii ? Wert(root, "IBANID") : Wert(root, "PayeeFinancialAccount", "ID");
            string bicId = cii ? Wert(root, "BICID") : Wert(root, "FinancialInstitutionBranch", "ID");
            string mandat = cii ? Wert(root, "DirectDebitMandateID") : Wert(root, "PaymentMandate", "ID");
            string uci = cii ? Wert(root, "CreditorReferenceID") : null;
            XmlNode seller = root.SelectSingleNode(cii ? ".//*[local-name()='SellerTradeParty']" : ".//*[local-name()='AccountingSupplierParty']");

            // Amounts use a point as decimal separator; a value that is not a number throws a
            // FormatException, which leaves Erkenne.
            Func<string, decimal> dec = s => decimal.Parse(s, CultureInfo.InvariantCulture);
            // A null line in Gefunden marks a value as taken from the XML; assigning directly
            // overrides anything found on the page.
            if (nr != null) { Data.Belegnr = nr; Gefunden["Belegnr"] = null; }
            // CII dates are written as yyyyMMdd and UBL dates as yyyy-MM-dd; a date that fits
            // neither leaves the page date in place.
            if (dat != null && DateTime.TryParseExact(dat, new string[] { "yyyyMMdd", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)) { Data.Belegdatum = d; Gefunden["Belegdatum"] = null; }
            if (cur != null) { Data.Waehrung = cur; Gefunden["Waehrung"] = null; }
            if (brutto != null) { Data.Gesamtbetrag = dec(brutto); Gefunden["Gesamtbetrag"] = null; }
            if (netto != null) { Data.Nettobetrag = dec(netto); Gefunden["Nettobetrag"] = null; }
            if (steuer != null) { Data.Steuerbetrag = dec(steuer); Gefunden["Steuerbetrag"] = null; }
            if (satz != null) { Data.MWSt = dec(satz); Gefunden["MWSt"] = null; }
            // Values from the XML are inserted at index 0, so they come before the page values.
            if (uid != null && !Data.UStIds.Contains(uid)) { Data.UStIds.Insert(0, uid); Gefunden["UStId"] = null; }
            // Spaces are removed before the check, and the cleaned IBAN is the one stored. Its
            // bank code and account number are not split into Blzs and Knrs.
            if (iban != null && !Data.Ibans.Contains(iban = iban.Replace(" ", string.Empty)))
            {
                Data.Ibans.Insert(0, iban);
                Data.Banken.Insert(0, new OCRBank { IBAN = iban, BIC = bicId });
                Gefunden["Iban"] = null;
            }
            if (mandat != null && !Data.SepaMandate.Contains(mandat)) { Data.SepaMandate.Insert(0, mandat); Gefunden["Mandat"] = null; }
            if (uci != null && !Data.Ucis.Contains(uci)) { Data.Ucis.Insert(0, uci); Gefunden["Glaeubiger"] = null; }
            if (seller != null)
            {
                OCRAdress a = new OCRAdress
                {
                    name = Wert(seller, "RegistrationName") ?? Wert(seller, "Name"),
                    strasse = cii ? Wert(seller, "LineOne") : Wert(seller, "StreetName"),
                    plz = cii ? Wert(seller, "PostcodeCode") : Wert(seller, "PostalZone"),
                    ort = Wert(seller, "CityName"),
                    land = cii ? Wert(seller, "CountryID") : Wert(seller, "IdentificationCode"),
                    email = cii ? Wert(seller, "URIID") : Wert(seller, "ElectronicMail"),
                };
                // The seller becomes Adressen[0]; phone, fax and e-mail found on the page stay
                // with the page's address, which moves to index 1.
                Data.Adressen.Insert(0, a);
                if (a.plz != null && !Data.Plzs.Contains(a.plz))
                {
                    Data.Plzs.Insert(0, a.plz);
                }
                Gefunden["Adresse"] = null;
            }
        }

        /// <summary>
        /// Fills in what follows from what was found: the total from net and tax, the rate from
        /// net and tax; with a total alone, net and tax from the rate (the default rate when none
        /// was found).
        /// </summary>
        private void Ergaenze(decimal defaultSteuersatz)
        {
            // Reached only when both net and tax are known.
            if (Data.Gesamtbetrag == 0 && Data.Nettobetrag != 0 && Data.Steuerbetrag != 0)
            {
                Data.Gesamtbetrag = Data.Nettobetrag + Data.Steuerbetrag;
            }
            if (Data.MWSt == 0 && Data.Nettobetrag != 0 && Data.Steuerbetrag != 0)
            {
                // Rounded to one decimal: tax 19.00 on net 100.00 gives 19.0.
                Data.MWSt = Math.Round(Data.Steuerbetrag * 100 / Data.Nettobetrag, 1);
            }
            // The default rate applies only when neither net nor tax was found, so it can split a
            // bare total.
            if (Data.MWSt == 0 && Data.Steuerbetrag == 0 && Data.Nettobetrag == 0)
            {
                Data.MWSt = defaultSteuersatz;
            }
            if (Data.Gesamtbetrag != 0 && Data.Nettobetrag == 0 && Data.Steuerbetrag == 0)
            {
                // Example: a total of 119.00 at 19 gives net 100.00 and tax 19.00; a total of
                // 10.00 gives net 8.40 and tax 1.60.
                Data.Nettobetrag = Math.Round(Data.Gesamtbetrag * 100 / (100 + Data.MWSt), 2);
                Data.Steuerbetrag = Data.Gesamtbetrag - Data.Nettobetrag;
            }
            else if (Data.Gesamtbetrag != 0 && Data.Nettobetrag == 0)
            {
                // A known tax with a missing net gives net as total minus tax.
                Data.Nettobetrag = Data.Gesamtbetrag - Data.Steuerbetrag;
            }
            else if (Data.Gesamtbetrag != 0 && Data.Steuerbetrag == 0)
            {
                // A known net with a missing tax gives tax as total minus net; with no total,
                // nothing is derived here.
                Data.Steuerbetrag = Data.Gesamtbetrag - Data.Nettobetrag;
            }
        }
    }
}

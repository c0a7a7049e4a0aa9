namespace SolleMex.Export
{
    using SolleMex.Schema;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Implements IAccountingExport by appending plain text rows. It keeps no state between calls
    /// apart from ExportPath, so each Post call checks the file system to decide whether headers
    /// are needed.
    /// </summary>
    public class ExportWin1A_FIBU : IAccountingExport
    {
        /// <summary>
        /// Amount format: always two decimals, at least one integer digit and no group separators,
        /// so 1234.5 becomes 1234.50; the decimal separator follows the current culture.
        /// </summary>
        private const string fmtAmount = "#########0.00";
        /// <summary>
        /// Rate format: up to two decimals with trailing zeros dropped, so 20 stays 20 and 7.5
        /// stays 7.5.
        /// </summary>
        private const string fmtDecimal = "0.##";

        /// <summary>
        /// Target file of the posting rows; WritePersonalAccountToFile derives the personal account
        /// file names from it.
        /// </summary>
        public string ExportPath { get; set; }

        /// <summary>
        /// Nothing to prepare: Post and WritePersonalAccountToFile open and close their own
        /// writers.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Returns true once the record is appended to the file. The headers are written only when
        /// the file did not exist before.
        /// </summary>
        public bool Post(cPostingRecord postingRecord)
        {
            // A failing open or write throws out of this method instead of producing false.
            bool success = false;

            cPostingLine postingLine;
            string text;
            // Captured before any writer is opened, because opening one creates the file; false
            // here means the definition header must precede the first row.
            bool flag = System.IO.File.Exists(this.ExportPath);
            // isDebitSplit and isCreditSplit each test whether all lines share one account on that
            // side.
            bool flag2 = this.isDebitSplit(postingRecord);
            bool flag3 = this.isCreditSplit(postingRecord);
            bool hasCostPostings;
            // When both sides share one account, only the debit flag is kept, so at most one flag
            // is true.
            if (flag2 && flag3)
            {
                flag3 = false;
            }
            if (postingRecord.NoOfPostingLines > 0)
            {
                this.WritePersonalAccountToFile(postingRecord);
            }
            // One append writer serves the whole record; it is closed once the record's last row
            // is written.
            using (System.IO.StreamWriter fileStream = Functions.GetFileStream(this.ExportPath, true))
            {
                // Client number EA selects the shorter EARechnung layout, which has no document
                // number range, unpaid item number, foreign currency fields, payment terms or cost
                // rows; any other value uses the full FiBu layout.
                if (postingRecord.PostingHeader.ClientNumber == "EA")
                {
                    int postingCounter2 = 0;
                    while (postingCounter2 < postingRecord.NoOfPostingLines)
                    {
                        postingLine = postingRecord.GetPostingLine(postingCounter2);
                        text = string.Empty;
                        DateTime documentDate = postingRecord.PostingHeader.DocumentDate;
                        // Definition header for a new file: it names the column order of the
                        // [Buchungen] and [Splitbuchungen] rows that follow the [Daten] marker.
                        if (!flag)
                        {
                            text = "[MANAGER-SOFTWARE - EARechnung - Buchungen,                  Version 002]" + Environment.NewLine + "[Definition]" + Environment.NewLine + "[Buchungen]:Buchungen.Belegdatum;Buchungen.Belegnummer;Buchungen.Buchungstext;Buchungen.SplitNr;.Sollkonto;.Habenkonto;.Betrag;Buchungen.Umsatzsteuersatz;Buchungen.UID;.ISOCode;Buchungen.Dreiecksgeschaeft;Buchungen.auf_ZM_beruecksichtigen;Buchungen.SoLei;.Splitbuchungen;Buchungen.Kauf_einer_Anlage;.AnzahlKoReBuchungen;" + Environment.NewLine + "[Splitbuchungen]:Buchungen.Belegdatum;Buchungen.Belegnummer;Buchungen.Buchungstext;Buchungen.SplitNr;.Sollkonto;.Habenkonto;.Betrag;Buchungen.Umsatzsteuersatz;Buchungen.UID;.ISOCode;Buchungen.Dreiecksgeschaeft;Buchungen.auf_ZM_beruecksichtigen;Buchungen.SoLei;Buchungen.Kauf_einer_Anlage;" + Environment.NewLine + "[Daten]" + Environment.NewLine;
                        }
                        if (postingCounter2 == 0)
                        {
                            text += "[Buchungen]" + Environment.NewLine;
                        }
                        if (postingCounter2 == 1)
                        {
                            text += "[Splitbuchungen]" + Environment.NewLine;
                        }
                        // Date written as day/month/year without leading zeros, so day 5 of month
                        // 3 gives 5/3/ followed by the four-digit year.
                        text = string.Concat(new string[]
                        {
                            text,
                            documentDate.Date.Day.ToString(),
                            "/",
                            documentDate.Date.Month.ToString(),
                            "/",
                            documentDate.Date.Year.ToString()
                        });
                        text += ";" + postingRecord.PostingHeader.DocumentNumber;
                        text += ";" + postingLine.PostingText;
                        // Split number counts from 1 in line order.
                        text += ";" + (postingCounter2 + 1).ToString();
                        text += ";" + postingLine.DebitAccount;
                        text += ";" + postingLine.CreditAccount;
                        text += ";" + postingLine.PostingAmount.ToString(fmtAmount);
                        text += ";" + postingLine.TaxRate.ToString(fmtDecimal);
                        text += ";" + postingLine.VIT;
                        // Currency is fixed to EUR.
                        text += ";EUR";
                        // Triangular trade, the ZM flag and miscellaneous service are each written
                        // as 1 or 0.
                        if (postingLine.TriangularTrade)
                        {
                            text += ";1";
                        }
                        else
                        {
                            text += ";0";
                        }
                        if (postingLine.ZM)
                        {
                            text += ";1";
                        }
                        else
                        {
                            text += ";0";
                        }
                        // The trailing semicolon closes the SoLei column so the tail below can add
                        // the remaining columns.
                        if (postingLine.MiscellaneousService)
                        {
                            text += ";1;";
                        }
                        else
                        {
                            text += ";0;";
                        }
                        // Only the main row has the .Splitbuchungen column, holding the number of
                        // split rows: 2 for a three-line record, empty for a single line.
                        if (postingCounter2 == 0)
                        {
                            if (postingRecord.NoOfPostingLines > 1)
                            {
                                text += (postingRecord.NoOfPostingLines - 1).ToString();
                            }
                            text += ";";
                        }
                        // Empty Kauf_einer_Anlage column, present on every row.
                        text += ";";
                        // The main row adds one more empty column for .AnzahlKoReBuchungen, which
                        // split rows lack.
                        if (postingCounter2 == 0)
                        {
                            text += ";";
                        }
                        fileStream.WriteLine(text);
                        // Re-checked after the write; the open writer has already created the
                        // file, so only the first row of a new file carries the header.
                        flag = System.IO.File.Exists(this.ExportPath);
                        postingCounter2++;
                    }
                }
                else
                {
                    // Set when any line has cost posting lines or a cost center; it decides
                    // whether a [KoRe_Buchungen] section follows the rows.
                    hasCostPostings = false;
                    for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                    {
                        postingLine = postingRecord.GetPostingLine(i);
                        text = string.Empty;
                        DateTime documentDate2 = postingRecord.PostingHeader.DocumentDate;
                        // The full definition header also declares the [KoRe_Buchungen] columns
                        // used by the cost rows written after the loop.
                        if (!flag)
                        {
                            text = "[MANAGER-SOFTWARE-FiBu-Buchungen-Version-002]" + Environment.NewLine + "[Definition]" + Environment.NewLine + "[Buchungen]:Buchungen.Belegkreis;Buchungen.Belegdatum;Buchungen.Belegnummer;Buchungen.OPNummer;Buchungen.Buchungstext;Buchungen.SplitNr;.Sollkonto;.Habenkonto;.Betrag;Buchungen.Umsatzsteuersatz;Buchungen.FremdwaehrungsNr;Buchungen.UID;Buchungen.Fremdwaehrungskurs;.ISOCode;Buchungen.Dreiecksgeschaeft;Buchungen.auf_ZM_beruecksichtigen;.Splitbuchungen;Buchungen.Valutadatum;Buchungen.Zahlungszielnr;Buchungen.Tage1;Buchungen.Skonto1;Buchungen.Tage2;Buchungen.Skonto2;Buchungen.TageNetto;Buchungen.ZZ_Gesetzt;.AnzahlKoReBuchungen;.Betrag_in_Zweitwaehrung;Buchungen.SoLei;" + Environment.NewLine + "[Splitbuchungen]:Buchungen.Belegkreis;Buchungen.Belegdatum;Buchungen.Belegnummer;Buchungen.OPNummer;Buchungen.Buchungstext;Buchungen.SplitNr;.Sollkonto;.Habenkonto;.Betrag;Buchungen.Umsatzsteuersatz;Buchungen.FremdwaehrungsNr;Buchungen.UID;Buchungen.Fremdwaehrungskurs;.ISOCode;Buchungen.Dreiecksgeschaeft;Buchungen.auf_ZM_beruecksichtigen;Buchungen.Valutadatum;Buchungen.Zahlungszielnr;Buchungen.Tage1;Buchungen.Skonto1;Buchungen.Tage2;Buchungen.Skonto2;Buchungen.TageNetto;Buchungen.ZZ_Gesetzt;.Betrag_in_Zweitwaehrung;Buchungen.SoLei; " + Environment.NewLine + "[KoRe_Buchungen]:Kosten_Buchungen.SplitNr;Kosten_Buchungen_Positionen.Betrag;Kosten_Buchungen_Positionen.Fix;Kosten_Buchungen_Positionen.Anmerkung;Kostenstellen.Bezeichnung;Kostentraeger.Bezeichnung; " + Environment.NewLine + "[Daten]" + Environment.NewLine;
                        }
                        if (i == 0)
                        {
                            text += "[Buchungen]" + Environment.NewLine;
                        }
                        if (i == 1)
                        {
                            text += "[Splitbuchungen]" + Environment.NewLine;
                        }
                        // The row starts with the document number range, then the date in the same
                        // day/month/year form as the EA layout.
                        text += postingRecord.PostingHeader.DocumentNumberRange;
                        text = string.Concat(new string[]
                        {
                            text,
                            ";",
                            documentDate2.Date.Day.ToString(),
                            "/",
                            documentDate2.Date.Month.ToString(),
                            "/",
                            documentDate2.Date.Year.ToString()
                        });
                        text += ";" + postingRecord.PostingHeader.DocumentNumber;
                        // Unpaid item number fills the OPNummer column.
                        text += ";" + postingRecord.PostingHeader.UnpaidItemNumber;
                        text += ";" + postingLine.PostingText;
                        text += ";" + (i + 1).ToString();
                        text += ";" + postingLine.DebitAccount;
                        text += ";" + postingLine.CreditAccount;
                        text += ";" + postingLine.PostingAmount.ToString(fmtAmount);
                        text += ";" + postingLine.TaxRate.ToString(fmtDecimal);
                        // Empty foreign currency number column, then the UID, then 0 as the
                        // foreign currency rate.
                        text += ";";
                        text += ";" + postingLine.VIT;
                        text += ";0";
                        text += ";EUR";
                        if (postingLine.TriangularTrade)
                        {
                            text += ";1";
                        }
                        else
                        {
                            text += ";0";
                        }
                        // ZM flag closed with a semicolon; the main row then inserts its split row
                        // count as in the EA layout.
                        if (postingLine.ZM)
                        {
                            text += ";1;";
                        }
                        else
                        {
                            text += ";0;";
                        }
                        if (i == 0)
                        {
                            if (postingRecord.NoOfPostingLines > 1)
                            {
                                text += (postingRecord.NoOfPostingLines - 1).ToString();
                            }
                            text += ";";
                        }
                        // Empty value date and payment term number columns.
                        text += ";";
                        text += ";";
                        // The header's payment terms repeat on every row: days as integers and
                        // discount percentages in the amount format, so 2 percent becomes 2.00.
                        text = text + postingRecord.PostingHeader.DiscountPaymentPeriod1.ToString() + ";";
                        text = text + postingRecord.PostingHeader.DiscountInPercent1.ToString(fmtAmount) + ";";
                        text = text + postingRecord.PostingHeader.DiscountPaymentPeriod2.ToString() + ";";
                        text = text + postingRecord.PostingHeader.DiscountInPercent2.ToString(fmtAmount) + ";";
                        text = text + postingRecord.PostingHeader.NetPaymentPeriod.ToString() + ";";
                        // ZZ_Gesetzt is always 1.
                        text += "1;";
                        // The main row puts its own NoOfCostPostingLines into
                        // .AnzahlKoReBuchungen. Split rows have no such column, so the semicolon
                        // here closes their empty Betrag_in_Zweitwaehrung column instead.
                        if (i == 0)
                        {
                            text = text + postingLine.NoOfCostPostingLines.ToString() + ";";
                        }
                        else
                        {
                            text += ";";
                        }
                        // A cost center alone also counts, since such a line gets one cost row
                        // below.
                        if (postingLine.NoOfCostPostingLines > 0 || !string.IsNullOrEmpty(postingLine.CostCenter))
                        {
                            hasCostPostings = true;
                        }
                        // Closes the next empty column; the main row needs one more because of its
                        // extra count column.
                        text += ";";
                        if (i == 0)
                        {
                            text += ";";
                        }
                        fileStream.WriteLine(text);
                        // Same re-check as in the EA branch, so only the first row of a new file
                        // gets the header.
                        flag = System.IO.File.Exists(this.ExportPath);
                    }
                    // One [KoRe_Buchungen] section per record lists the cost rows of all lines in
                    // line order. Each row points to its line by the same 1-based split number.
                    if (hasCostPostings)
                    {
                        text = "[KoRe_Buchungen]";
                        fileStream.WriteLine(text);
                        for (int j = 0; j < postingRecord.NoOfPostingLines; j++)
                        {
                            postingLine = postingRecord.GetPostingLine(j);
                            if (postingLine.NoOfCostPostingLines > 0)
                            {
                                // Explicit cost posting lines each give split number, amount, fix
                                // flag 1 or 0, note, cost center and cost unit.
                                for (int k = 0; k < postingLine.NoOfCostPostingLines; k++)
                                {
                                    text = string.Empty;
                                    cCostPostingLine costPostingLine = postingLine.GetCostPostingLine(k);
                                    text = text + (j + 1).ToString() + ";";
                                    text = text + costPostingLine.Amount.ToString(fmtAmount) + ";";
                                    if (costPostingLine.FixCosts)
                                    {
                                        text += "1;";
                                    }
                                    else
                                    {
                                        text += "0;";
                                    }
                                    text = text + costPostingLine.Note + ";";
                                    text = text + costPostingLine.CostCenter + ";";
                                    text = text + costPostingLine.CostUnit + ";";
                                    fileStream.WriteLine(text);
                                }
                            }
                            else if (!string.IsNullOrEmpty(postingLine.CostCenter))
                            {
                                text = string.Empty;
                                text = text + (j + 1).ToString() + ";";
                                text = text + postingLine.PostingAmount.ToString(fmtAmount) + ";";
                                text += "1;";
                                text += ";";
                                text = text + postingLine.CostCenter + ";";
                                text += ";";
                                fileStream.WriteLine(text);
                            }
                        }
                    }
                }
            }
            success = true;
            return success;
        }

        public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            bool success = true;
            cPostingLine postingLine = postingRecord.GetPostingLine(0);
            string text = "";
            if (postingLine.WritePekoFile)
            {
                System.IO.Path.GetExtension(this.ExportPath);
                // Sibling paths put _Debitoren or _Kreditoren before the extension, so export.txt
                // gives export_Debitoren.txt and export_Kreditoren.txt in the same folder.
                string text2 = System.IO.Path.GetDirectoryName(this.ExportPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(this.ExportPath) + "_Debitoren" + System.IO.Path.GetExtension(this.ExportPath);
                string text3 = System.IO.Path.GetDirectoryName(this.ExportPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(this.ExportPath) + "_Kreditoren" + System.IO.Path.GetExtension(this.ExportPath);
                // Definition headers. The debtor layout adds four columns after the one-time
                // account flag: dunning, assignment, direct debit reference and signature date.
                // Both declare a [DBKonto] section for the summary account.
                string header_Debitoren = "[MANAGER-SOFTWARE-FiBu-Debitorenkonten-Version-004]" + Environment.NewLine + "[Definition]" + Environment.NewLine + "[Debitorenkonten]:KONTEN.KONTONUMMER;KONTEN.BEZEICHNUNG;KONTEN.FIRMENNAME;KONTEN.ZUSATZ;KONTEN.STRASSE;KONTEN.LAND;KONTEN.PLZ;KONTEN.ORT;KONTEN.EMAILADRESSE;KONTEN.TELEFON;KONTEN.MOBIL;KONTEN.FAX;KONTEN.ANMERKUNG;KONTEN.UID;KONTEN.BUCHUNGSSPERRE;KONTEN.ANSPRECHPARTNER;KONTEN.TAGE1;KONTEN.SKONTO1;KONTEN.TAGE2;KONTEN.SKONTO2;KONTEN.TAGENETTO;KONTEN.BANKKONTONUMMER;Banken.BLZ;KONTEN.IBAN;Banken.BIC;KONTEN.KONTOINHABER_ZEILE1;KONTEN.KONTOINHABER_ZEILE2;Waehrungen.ISOCode;KONTEN.EINZUG;KONTEN.EINZUGVERFAHREN;KONTEN.EINMALKONTO;Konten.mahnen;Konten.zediert;Konten_Zusatz.ReferenzZahlungsempfaenger;Konten_Zusatz.ReferenzUnterzeichnungsdatum;" + Environment.NewLine + "[DBKonto]:Konten.Kontonummer;";
                string header_Kreditoren = "[MANAGER-SOFTWARE-FiBu-Kreditorenkonten-Version-004]" + Environment.NewLine + "[Definition]" + Environment.NewLine + "[Kreditorenkonten]:KONTEN.KONTONUMMER;KONTEN.BEZEICHNUNG;KONTEN.FIRMENNAME;KONTEN.ZUSATZ;KONTEN.STRASSE;KONTEN.LAND;KONTEN.PLZ;KONTEN.ORT;KONTEN.EMAILADRESSE;KONTEN.TELEFON;KONTEN.MOBIL;KONTEN.FAX;KONTEN.ANMERKUNG;KONTEN.UID;KONTEN.BUCHUNGSSPERRE;KONTEN.ANSPRECHPARTNER;KONTEN.TAGE1;KONTEN.SKONTO1;KONTEN.TAGE2;KONTEN.SKONTO2;KONTEN.TAGENETTO;KONTEN.BANKKONTONUMMER;Banken.BLZ;KONTEN.IBAN;Banken.BIC;KONTEN.KONTOINHABER_ZEILE1;KONTEN.KONTOINHABER_ZEILE2;Waehrungen.ISOCode;KONTEN.EINZUG;KONTEN.EINZUGVERFAHREN;KONTEN.EINMALKONTO" + Environment.NewLine + "[DBKonto]:Konten.Kontonummer;";
                for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                {
                    string usedPersonalAccounts = postingLine.UsedPersonalAccounts;
                    postingLine = postingRecord.GetPostingLine(i);
                    postingLine.UsedPersonalAccounts = usedPersonalAccounts;
                    bool isDebtor;
                    bool isCreditor;
                    // Debtor wins when both sides qualify. Each record starts with its own section
                    // marker, so a file holds one marker per account written.
                    if (postingLine.DebitAccountType == AccountType.DebtorAccount || postingLine.CreditAccountType == AccountType.DebtorAccount)
                    {
                        isDebtor = true;
                        isCreditor = false;
                        text = "[Debitorenkonten]" + Environment.NewLine;
                    }
                    else if (postingLine.DebitAccountType == AccountType.CreditorAccount || postingLine.CreditAccountType == AccountType.CreditorAccount)
                    {
                        isDebtor = false;
                        isCreditor = true;
                        text = "[Kreditorenkonten]" + Environment.NewLine;
                    }
                    else
                    {
                        // Neither debtor nor creditor: nothing is written for this line, though
                        // its account number is still added to the list below.
                        isDebtor = false;
                        isCreditor = false;
                    }
                    // Account numbers written so far, separated by semicolons.
                    List<string> usedList = postingLine.UsedPersonalAccounts.Split(new char[]
                    {
                        ';'
                    }).ToList<string>();

                    // Each account is written only once, so a number that repeats across lines or
                    // is already in the incoming list produces a single record.
                    if (!usedList.Contains(postingLine.AccountNumber))
                    {
                        usedList.Add(postingLine.AccountNumber);
                        postingLine.UsedPersonalAccounts = string.Join(";", usedList);
                        text += postingLine.AccountNumber + ";";
                        // Company name, cut to 50 characters, fills both the name and company
                        // columns; the additional line column stays empty.
                        text += StringExtensions.Left(postingLine.CompanyName, 50) + ";";
                        text += StringExtensions.Left(postingLine.CompanyName, 50) + ";";
                        text += ";";
                        text = text + postingLine.Adress + ";";
                        text = text + postingLine.Country + ";";
                        text = text + postingLine.PostalCode + ";";
                        text = text + postingLine.City + ";";
                        // Only the first semicolon-separated address is kept, since an extra
                        // semicolon would shift all later columns.
                        List<string> list2 = postingLine.EMail.Split(new char[]
                        {
                            ';'
                        }).ToList<string>();
                        if (list2.Count > 0)
                        {
                            text = text + list2[0] + ";";
                        }
                        else
                        {
                            text = text + postingLine.EMail + ";";
                        }
                        // Phone cut to 25 characters; mobile stays empty.
                        text += StringExtensions.Left(postingLine.PhoneNumber, 25) + ";";
                        text += ";";
                        text = text + postingLine.Fax + ";";
                        text += ";";
                        // UID of the personal account, then an empty posting block column.
                        text = text + postingLine.PersonalAccount_VIT + ";";
                        text += ";";
                        text = text + postingLine.ContactPerson + ";";
                        // Payment terms come from the posting header and are formatted as in Post.
                        text = text + postingRecord.PostingHeader.DiscountPaymentPeriod1.ToString() + ";";
                        text = text + postingRecord.PostingHeader.DiscountInPercent1.ToString(fmtAmount) + ";";
                        text = text + postingRecord.PostingHeader.DiscountPaymentPeriod2.ToString() + ";";
                        text = text + postingRecord.PostingHeader.DiscountInPercent2.ToString(fmtAmount) + ";";
                        text = text + postingRecord.PostingHeader.NetPaymentPeriod.ToString() + ";";
                        text = text + postingLine.BankAccountNumber + ";";
                        // The national bank code fills the Banken.BLZ column and the IBAN follows;
                        // BIC, both account holder lines and the currency code stay empty.
                        text = text + postingLine.NationalBIC + ";";
                        text = text + postingLine.IBAN + ";";
                        text += ";";
                        text += ";";
                        text += ";";
                        text += ";";
                        // Direct debit flag as 1 or 0, then 0 for the collection method and 0 for
                        // the one-time account.
                        if (postingLine.DirectDebit)
                        {
                            text += "1;";
                        }
                        else
                        {
                            text += "0;";
                        }
                        text += "0;";
                        text += "0;";
                        // Debtor-only columns: dunning 1, assigned 0, then the direct debit
                        // reference and the signature date as day/month/year, left empty when no
                        // date is set.
                        if (isDebtor)
                        {
                            text += "1;";
                            text += "0;";
                            text = text + postingLine.DirectDebitReference + ";";
                            if (postingLine.DirectDebitSignatureDate.HasValue)
                            {
                                text = string.Concat(new string[]
                                {
                                    text,
                                    postingLine.DirectDebitSignatureDate.Value.Date.Day.ToString(),
                                    "/",
                                    postingLine.DirectDebitSignatureDate.Value.Date.Month.ToString(),
                                    "/",
                                    postingLine.DirectDebitSignatureDate.Value.Date.Year.ToString(),
                                    ";"
                                });
                            }
                            else
                            {
                                text += ";";
                            }
                        }
                        // A summary account adds a [DBKonto] section holding that account number
                        // after the record.
                        if (!string.IsNullOrEmpty(postingLine.PekoSummaryAccount))
                        {
                            text = text + Environment.NewLine + "[DBKonto]" + Environment.NewLine + postingLine.PekoSummaryAccount + ";";
                        }
                        // Each file is opened, written and closed per record; the header goes
                        // first only when the file did not exist before this open.
                        if (isDebtor | isCreditor)
                        {
                            if (isDebtor)
                            {
                                bool flag2 = System.IO.File.Exists(text2);
                                using (System.IO.StreamWriter fileStream = Functions.GetFileStream(text2, true))
                                {
                                    if (!flag2)
                                    {
                                        fileStream.WriteLine(header_Debitoren);
                                    }
                                    fileStream.WriteLine(text);
                                }
                            }
                            else if (isCreditor)
                            {
                                bool flag3 = System.IO.File.Exists(text3);
                                using (System.IO.StreamWriter fileStream2 = Functions.GetFileStream(text3, true))
                                {
                                    if (!flag3)
                                    {
                                        fileStream2.WriteLine(header_Kreditoren);
                                    }
                                    fileStream2.WriteLine(text);
                                }
                            }
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// True only when the record has several lines that all share one debit account; a single
        /// line gives false. Each line is compared with the one before, so debit accounts A, A, B
        /// turn the result false at the third line. With zero lines the loop does not run and the
        /// result stays true.
        /// </summary>
        private bool isDebitSplit(cPostingRecord pRecord)
        {
            bool result = true;
            if (pRecord.NoOfPostingLines == 1)
            {
                result = false;
            }
            else
            {
                for (int i = 0; i <= pRecord.NoOfPostingLines - 1; i++)
                {
                    if (i != 0)
                    {
                        if (pRecord.GetPostingLine(i).DebitAccount != pRecord.GetPostingLine(i - 1).DebitAccount)
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same test as isDebitSplit, applied to the credit account.
        /// </summary>
        private bool isCreditSplit(cPostingRecord pRecord)
        {
            bool result = true;
            if (pRecord.NoOfPostingLines == 1)
            {
                result = false;
            }
            else
            {
                for (int i = 0; i <= pRecord.NoOfPostingLines - 1; i++)
                {
                    if (i != 0)
                    {
                        if (pRecord.GetPostingLine(i).CreditAccount != pRecord.GetPostingLine(i - 1).CreditAccount)
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }
    }
}

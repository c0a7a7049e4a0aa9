/*
 * Turns one posting record into rows of a semicolon-separated journal file at ExportPath, and
 * optionally into rows of a companion personal-account file named after it with a "_Peko" suffix.
 * Post first calls WritePersonalAccountToFile, writes a column header if the journal file was
 * absent at the start of the call, then walks the posting lines. For each line it picks a booking
 * code, may swap the debit and credit account numbers, and splits the amount with
 * getPostingAmount. It may also add clearing amounts from later lines and follow the row with a
 * cost-centre row. Each write opens and disposes its own writer, and ExportPath must be set before
 * Post runs.
 */
namespace SolleMex.Export
{
    using SolleMex.Schema;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class ExportBMDNTCS : IAccountingExport
    {
        /// <summary>
        /// Dots in this pattern are literal, so day 5 of month 3 is written as 05.03 followed by
        /// the four-digit year.
        /// </summary>
        private const String fmtDate = "dd.MM.yyyy";
        /// <summary>
        /// At least one integer digit, exactly two decimals and no digit grouping, so 1234.567
        /// becomes "1234.57" and 0.5 becomes "0.50". No format provider is passed, so the decimal
        /// separator follows the current culture.
        /// </summary>
        private const String fmtAmount = "#########0.00";

        /// <summary>
        /// Used both for the journal file and, through its directory, base name and extension, for
        /// the derived "_Peko" file.
        /// </summary>
        public string ExportPath { get; set; }

        /// <summary>
        /// Has no body, so calling it sets up no state, and Post does not depend on it.
        /// </summary>
        public void Initialize()
        {

        }

        /// <summary>
        /// Returns success, which no step reassigns, so any failure while writing surfaces as an
        /// exception rather than as false. Post also changes the posting lines it is given: it
        /// swaps account numbers and, through WritePersonalAccountToFile, overwrites
        /// UsedPersonalAccounts.
        /// </summary>
        public Boolean Post(cPostingRecord postingRecord)
        {
            Boolean success = true;
            cPostingLine postingLine;
            cAdditionalExportField additionalExportField;
            string sLine = string.Empty;
            string sSkr = string.Empty;
            // Checked before WritePersonalAccountToFile runs, but that method writes only to the
            // "_Peko" file, so the flag still reflects whether the journal file existed before
            // this call.
            bool FileExists = File.Exists(ExportPath);
            string sTempAccount = string.Empty;
            string strKST = string.Empty;

            // Export personal accounts
            WritePersonalAccountToFile(postingRecord);

            // Falls Datei nicht existiert, Kopfinformationen schreiben
            if (!FileExists)
            {
                // The two fixed header parts name 29 columns (19 here, 10 on the next line). Every
                // data row below writes exactly those 29 fields in the same order, each ending in
                // a semicolon.
                sLine = "satzart;konto;gkonto;belegnr;extbelegnr;belegdatum;kost;kotraeger;kobetrag;prozent;steuercode;buchcode;betrag;steuer;opbetrag;text;buchsymbol;zesskz;zziel;";
                sLine = sLine + "skontopz;skontotage;skontopz2;skontotage2;valutadatum;uidnr;gegenbuchkz;verbuchkz;ausz-belegnr;skonto;";
                if (postingRecord.NoOfPostingLines > 0)
                {
                    postingLine = postingRecord.GetPostingLine(0);
                    // Called before the field count is read, so the count and the names reflect
                    // the prepared fields.
                    postingLine.PrepareAdditionalFields();
                    if (postingLine.NoOfAdditionalExportFields > 0)
                    {
                        for (int i = 0; i < postingLine.NoOfAdditionalExportFields; i++)
                        {
                            additionalExportField = postingLine.GetAdditionalExportField(i);
                            sLine = sLine + additionalExportField.FieldName + ";";
                        }
                    }
                }

                // Disposing the writer here closes the header before the per-line loop opens its
                // own writers on the same path.
                using (StreamWriter cSteuer = Functions.GetFileStream(ExportPath, true))
                {
                    cSteuer.WriteLine(sLine);
                }
            }

            // Each line produces at most one main row (satzart 0) and, when it has a cost centre,
            // one cost-centre row (satzart 1) right after it.
            for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
            {
                // Only the Ausz-Belegnr branch clears this flag, and it suppresses both the main
                // row and the cost-centre row of the line.
                bool bWriteFile = true;
                postingLine = postingRecord.GetPostingLine(i);
                postingLine.PrepareAdditionalFields();
                sLine = string.Empty;
                // Record type 0 marks a booking row; the cost-centre row built further down starts
                // with 1.
                sLine = sLine + "0;";
                // The booking code is 1 or 2. The branches are tried in a fixed order: the debit
                // account type first, then the credit account type, then the posting type. This is
                // the same order getPostingAmount uses, so the code and the amount signs come from
                // the same case.
                sSkr = "1";
                if (postingLine.DebitAccountType == AccountType.DebtorAccount)   //Sollkonto Debitor
                {
                    sSkr = "1";
                }
                else if (postingLine.DebitAccountType == AccountType.CreditorAccount) //Sollkonto Kreditor
                {
                    if (postingLine.PostingType == PostType.ExpensePosting && postingLine.IsCreditNote)  //bei Aufwand auf Kreditoraccount = Gutschrift
                        sSkr = "2";
                    else
                        sSkr = "1";
                }
                else if (postingLine.CreditAccountType == AccountType.DebtorAccount)
                {
                    // Only the account numbers are swapped, not the account types, so
                    // getPostingAmount still sees the debtor on the credit side. The swap puts the
                    // debtor number into KONTO and is written back into the posting line itself.
                    sTempAccount = postingLine.CreditAccount;
                    postingLine.CreditAccount = postingLine.DebitAccount;
                    postingLine.DebitAccount = sTempAccount;
                    if (postingLine.PostingType == PostType.RevenuePosting)
                        sSkr = "1";
                    else
                        sSkr = "2";
                }
                else if (postingLine.CreditAccountType == AccountType.CreditorAccount)
                {
                    // Credit-side creditor lines are swapped the same way so the creditor number
                    // lands in KONTO, and they always get code 2.
                    sTempAccount = postingLine.CreditAccount;
                    postingLine.CreditAccount = postingLine.DebitAccount;
                    postingLine.DebitAccount = sTempAccount;
                    sSkr = "2";
                }
                else if (postingLine.PostingType == PostType.ExpensePosting)
                {
                    if (postingLine.IsCreditNote)
                    {
                        // An expense credit note with no debtor or creditor on either side is
                        // swapped and coded 2, while a normal expense keeps its order with code 1.
                        sTempAccount = postingLine.CreditAccount;
                        postingLine.CreditAccount = postingLine.DebitAccount;
                        postingLine.DebitAccount = sTempAccount;
                        sSkr = "2";
                    }
                    else
                    {
                        sSkr = "1";
                    }

                }
                else if (postingLine.PostingType == PostType.RevenuePosting)
                {
                    if (postingLine.IsCreditNote)
                    {
                        // Revenue reverses the expense pattern: a credit note keeps its account
                        // order with code 1, while an ordinary revenue line is swapped and coded
                        // 2.
                        sSkr = "1";  //Sollkonto = mit MWST
                    }
                    else
                    {
                        sTempAccount = postingLine.CreditAccount;
                        postingLine.CreditAccount = postingLine.DebitAccount;
                        postingLine.DebitAccount = sTempAccount;
                        sSkr = "2";
                    }
                }
                else
                {
                    // Lines with none of the account types or posting types above keep code 1 and
                    // their original account order.
                    sSkr = "1";
                }

                // Ausgleich eines offenen Postens (Kreditor)
                if (postingLine.DebitAccountType == AccountType.CreditorAccount && postingLine.UnpaidItemType == UnpaidItemType.Clearing && postingLine.PostingType == PostType.ExpensePosting)
                {
                    // Runs after the branch choice and overrides it, so a clearing expense on a
                    // creditor debit account gets code 2 even when it is not a credit note.
                    sSkr = "2";
                }

                // KONTO
                sLine = sLine + deleteCharacters(postingLine.DebitAccount) + ";";
                // GEGENKONTO
                sLine = sLine + deleteCharacters(postingLine.CreditAccount) + ";";
                // BELEGNR
                sLine = sLine + postingRecord.PostingHeader.DocumentNumber + ";";
                // EXTBELEGNR
                sLine = sLine + postingRecord.PostingHeader.ForeignDocumentNumber.Replace(";", ",") + ";";
                // BELEGDATUM
                sLine = sLine + postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ";";
                // KOST Kostenart
                sLine = sLine + ";";
                // KOTRAEGER Kostenträger
                sLine = sLine + ";";
                // KOBETRAG Kostenbetrag
                sLine = sLine + ";";
                // PROZENT Steuersatz
                sLine = sLine + createNumber(postingLine.TaxRate, 3, false) + ";";
                // STEUERCODE Steuercode
                sLine = sLine + postingLine.TaxCode + ";";
                // BUCHCODE
                sLine = sLine + sSkr + ";";
                // Aktuellen Postingamount aufsplitten
                decimal PostingAmount;
                // KONTO and GEGENKONTO above go through deleteCharacters, EXTBELEGNR has
                // semicolons replaced by commas, and BELEGDATUM uses fmtDate, so none of these
                // fields can break the column split.
                PostingAmount = default(decimal);
                decimal GrossAmount;
                GrossAmount = default(decimal);
                decimal NetAmount;
                NetAmount = default(decimal);
                decimal TaxAmount;
                TaxAmount = default(decimal);

                // Only GrossAmount and TaxAmount from this split are written into the row; the
                // other two outputs are not read afterwards.
                getPostingAmount(postingLine, out PostingAmount, out GrossAmount, out NetAmount, out TaxAmount);

                // get unpaid amounts
                decimal UnpaidPostingAmount = 0;
                decimal UnpaidGrossAmount = 0;
                decimal UnpaidNetAmount = 0;
                decimal UnpaidTaxAmount = 0;

                // sum up all unpaid items
                for (int ul = 1; ul < postingRecord.NoOfPostingLines; ul++)
                {
                    decimal unpaidPostingAmount = 0,
                            unpaidGrossAmount = 0,
                            unpaidNetAmount = 0,
                            unpaidTaxAmount = 0;

                    cPostingLine unpaidPostingLine = postingRecord.GetPostingLine(ul);
                    if ((i == 0) && (postingLine.PostingType == PostType.ClearUnpaidAmount) && unpaidPostingLine.UnpaidItemType == UnpaidItemType.Clearing)
                    {
                        if ((unpaidPostingLine.PostingType == PostType.RevenuePosting) || (unpaidPostingLine.PostingType == PostType.ExpensePosting))
                        {

                            getPostingAmount(unpaidPostingLine, out unpaidPostingAmount, out unpaidGrossAmount, out unpaidNetAmount, out unpaidTaxAmount);
                            UnpaidPostingAmount += unpaidPostingAmount;
                            UnpaidGrossAmount += unpaidGrossAmount;
                            UnpaidNetAmount += unpaidNetAmount;
                            UnpaidTaxAmount += unpaidTaxAmount;
                        }
                    }
                }

                GrossAmount = GrossAmount + UnpaidPostingAmount;

                if (Math.Sign(GrossAmount) == Math.Sign(UnpaidPostingAmount))
                {
                    UnpaidPostingAmount = UnpaidPostingAmount * -1;
                }

                // BUCHBETRAG
                sLine = sLine + createNumber(GrossAmount, 2, true) + ";";
                // STEUER
                sLine = sLine + createNumber(TaxAmount, 2, true) + ";";
                // OPRBETRAG
                sLine = sLine + ";";
                // TEXT
                sLine = sLine + postingLine.PostingText.Replace(";", "") + ";";
                // BUCHSYMBOL
                sLine = sLine + postingRecord.PostingHeader.DocumentNumberRange + ";";
                // ZESSKZ
                if (postingLine.PostingType == PostType.RevenuePosting)
                    sLine = sLine + postingLine.CessionComment + ";";
                else
                    sLine = sLine + ";";
                // ZZIEL
                sLine = sLine + " " + postingRecord.PostingHeader.NetPaymentPeriod.ToString() + ";";
                // SKONTOPZ
                sLine = sLine + createNumber(postingRecord.PostingHeader.DiscountInPercent1, 2, false) + ";";
                // SKONTOTAGE
                sLine = sLine + " " + postingRecord.PostingHeader.DiscountPaymentPeriod1.ToString() + ";";
                // SKONTOPZ2
                sLine = sLine + createNumber(postingRecord.PostingHeader.DiscountInPercent2, 2, false) + ";";
                // SKONTOTAGE2
                sLine = sLine + " " + postingRecord.PostingHeader.DiscountPaymentPeriod2.ToString() + ";";
                // VALUTADatum
                sLine = sLine + postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ";";
                // UID-Nummer
                sLine = sLine + postingLine.VIT + ";";
                // GEGENBUCHKZ
                sLine = sLine + "E;";   // Gegenkonto aus Feld Credit-Account in AR oder AP Journalrow
                // VERBUCHKZ
                sLine = sLine + "A;";
                // Ausz-Belegnr
                if (postingLine.PostingType == PostType.ClearUnpaidAmount && !string.IsNullOrEmpty(postingRecord.PostingHeader.UnpaidItemNumber))   //Immer Belegnummer des Zahlungsvorganges
                {
                    // A payment line takes the unpaid item number whenever the header has one,
                    // whatever its own UnpaidItemType is.
                    sLine = sLine + postingRecord.PostingHeader.UnpaidItemNumber + ";";
                }
                else if (postingLine.UnpaidItemType == UnpaidItemType.Clearing && !string.IsNullOrEmpty(postingRecord.PostingHeader.UnpaidItemNumber))
                {
                    if (postingLine.UnpaidItemType == UnpaidItemType.Clearing)  //Alle Rechnungen mit PayCode = True, also offene Posten
                    {
                        if ((postingLine.PostingType == PostType.ExpensePosting) ||
                            (postingLine.PostingType == PostType.RevenuePosting))
                        {
                            if (i != 0)
                            {
                                if (postingRecord.GetPostingLine(0).PostingType == PostType.ClearUnpaidAmount &&
                                    !string.IsNullOrEmpty(postingRecord.PostingHeader.UnpaidItemNumber))
                                {
                                    bWriteFile = false;
                                }
                            }
                            // Clearing invoices that do get written carry the same unpaid item
                            // number as the payment, which links the invoice to it.
                            sLine = sLine + postingRecord.PostingHeader.UnpaidItemNumber + ";";
                        }
                        else
                        {
                            sLine = sLine + ";";
                        }
                    }
                    else  //Alle Rechnungen mit PayCode = False, also Buchungen mit Zahlungsvorgang raus
                    {
                        sLine = sLine + ";";
                    }
                }
                else
                {
                    sLine = sLine + ";";
                }
                // Skonto
                if ((!string.IsNullOrEmpty(postingRecord.PostingHeader.UnpaidItemNumber)) &&
                    (postingLine.UnpaidItemType == UnpaidItemType.Clearing))  //Alle Rechnungen mit PayCode = True, also offene Posten
                {
                    if ((postingLine.PostingType == PostType.ExpensePosting) ||
                            (postingLine.PostingType == PostType.RevenuePosting))
                    {
                        // For clearing invoice lines the Skonto column repeats the gross amount
                        // with its sign, the same value as BUCHBETRAG.
                        sLine = sLine + createNumber(GrossAmount, 2, true) + ";";
                    }
                    else
                    {
                        sLine = sLine + ";";
                    }
                }
                else
                {
                    if ((postingLine.PostingType == PostType.ClearUnpaidAmount) &&
                        (!string.IsNullOrEmpty(postingRecord.PostingHeader.UnpaidItemNumber)) &&
                        (UnpaidPostingAmount != 0))
                    {
                        // Reached by a payment line that is not itself typed as clearing; a zero
                        // total leaves the column empty rather than writing 0.00.
                        sLine = sLine + createNumber(UnpaidPostingAmount, 2, true) + ";";
                    }
                    else
                    {
                        sLine = sLine + ";";
                    }
                }

                if (postingLine.NoOfAdditionalExportFields > 0)
                {
                    for (int j = 0; j < postingLine.NoOfAdditionalExportFields; j++)
                    {
                        additionalExportField = postingLine.GetAdditionalExportField(j);
                        sLine = sLine + additionalExportField.FieldValue + ";";
                    }
                }

                // TaxAmount is changed below only after STEUER was written, so these sign changes
                // affect only the cost amount.
                if (!string.IsNullOrEmpty(postingLine.CostCenter))
                {
                    strKST = string.Empty;
                    if (postingLine.IsCreditNote)
                    {
                        TaxAmount = TaxAmount * -1;

                    }

                    // EG postings and lines with both tax fields set lose their tax entirely.
                    // Otherwise the tax is made to match the sign of GrossAmount; for example,
                    // gross 120 with tax -20 makes the tax 20.
                    if (postingLine.IsEGPosting)
                    {
                        TaxAmount = 0;
                    }
                    else
                    {
                        if ((postingLine.InputTaxAmount != 0) && (postingLine.TaxAmount != 0))
                            TaxAmount = 0;
                        else
                            if (Math.Sign(GrossAmount) != Math.Sign(TaxAmount))
                            TaxAmount = TaxAmount * -1;
                    }

                    decimal Betrag = 0;
                    // If getPostingAmount already reduced the amount below the raw line amount, it
                    // is treated as net. Example: an expense with raw 120 and tax 20 splits to
                    // 100; since 100 is less than 120, Betrag is 100. A creditor-debit line keeps
                    // gross 120, which is not smaller, so Betrag is 120 - 20 = 100.
                    if (Math.Abs(GrossAmount) < Math.Abs(postingLine.PostingAmount))
                    {
                        Betrag = GrossAmount;
                    }
                    else
                    {
                        Betrag = GrossAmount - TaxAmount;
                    }

                    // After "1;" come five empty fields (konto to belegdatum), then kost,
                    // kotraeger and kobetrag, then 20 empty fields for prozent to skonto. This
                    // gives the 29 header columns, followed by the same extra values as the main
                    // row.
                    strKST = "1;" +       // satzart
                        ";;;;;" +       // konto;gkonto;belegnr;extbelegnr;belegdatum
                        postingLine.CostCenter + ";" +     // kost
                        postingLine.CostObject + ";" +    // kotraeger
                        createNumber(Betrag, 2, true) + ";" +    // kobetrag
                        ";;;;;;;;;;;;;;;;;;;;";
                    if (postingLine.NoOfAdditionalExportFields > 0)
                    {
                        for (int j = 0; j < postingLine.NoOfAdditionalExportFields; j++)
                        {
                            additionalExportField = postingLine.GetAdditionalExportField(j);
                            strKST = strKST + additionalExportField.FieldValue + ";";
                        }
                    }
                }
                else
                {
                    strKST = string.Empty;
                }

                // The writer opens even when bWriteFile is false; in that case nothing is written
                // and the cost-centre row is dropped with its main row.
                using (StreamWriter cSteuer = Functions.GetFileStream(ExportPath, true))
                {
                    if (bWriteFile)
                    {
                        cSteuer.WriteLine(sLine);
                        if (!string.IsNullOrEmpty(strKST))
                        {
                            cSteuer.WriteLine(strKST);
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Aufgabe: Postingamounts aufteilen
        /// </summary>
        private void getPostingAmount(cPostingLine pLine, out decimal postingAmount, out decimal grossAmount, out decimal netAmount, out decimal taxAmount)
        {
            // Starts from the line's raw amount and tax and chooses sign and net/gross handling in
            // the same branch order as Post's booking-code choice. It returns the result as
            // grossAmount, while netAmount stays at its default zero in every branch.
            postingAmount = default(decimal);
            grossAmount = default(decimal);
            netAmount = default(decimal);
            taxAmount = default(decimal);
            postingAmount = pLine.PostingAmount;
            taxAmount = pLine.TaxAmount;

            // Falls back to the input tax only when TaxAmount is zero. For example, TaxAmount 0
            // and InputTaxAmount 19 give a tax of 19, and a non-zero TaxAmount always wins.
            if ((pLine.TaxAmount == 0) && (pLine.InputTaxAmount != 0))
                taxAmount = pLine.InputTaxAmount;

            if (pLine.DebitAccountType == AccountType.DebtorAccount)   //Sollkonto Debitor
            {
                postingAmount = pLine.PostingAmount;
                taxAmount = taxAmount;
            }
            else if (pLine.DebitAccountType == AccountType.CreditorAccount) //Sollkonto Kreditor
            {
                postingAmount = pLine.PostingAmount;
                taxAmount = taxAmount;
                // The tax flips for credit notes that are EG postings or have the tax code string
                // "19"; the posting amount keeps its sign in every case here.
                if (pLine.IsEGPosting && pLine.IsCreditNote)
                {
                    taxAmount = taxAmount * -1;
                }
                else
                {
                    if ((pLine.TaxCode == "19") && pLine.IsCreditNote)
                    {
                        taxAmount = taxAmount * -1;
                    }
                }
            }
            else if (pLine.CreditAccountType == AccountType.DebtorAccount)
            {
                // With a debtor on the credit side both amounts are negated, matching the account
                // swap in Post that moved the debtor into KONTO.
                postingAmount = pLine.PostingAmount * -1;
                taxAmount = taxAmount * -1;
            }
            else if (pLine.CreditAccountType == AccountType.CreditorAccount)
            {
                // The amount is always negated, but the tax flips only for EG postings or when
                // both tax fields are non-zero.
                postingAmount = pLine.PostingAmount * -1;

                // Signum Steuerbetrag hängt von einigen verschiedenen Parametern ab
                if (pLine.IsEGPosting)
                {
                    taxAmount = taxAmount * -1;
                }
                else
                {
                    if ((pLine.InputTaxAmount != 0) && (pLine.TaxAmount != 0))
                    {
                        taxAmount = taxAmount * -1;
                    }
                    else
                    {
                        taxAmount = taxAmount;
                    }
                }
            }
            else if (pLine.PostingType == PostType.ExpensePosting)
            {
                if (pLine.IsCreditNote)
                {
                    // Equal, non-zero tax and input tax mark the reverse-charge case, where the
                    // full gross and the tax are both negated.
                    if ((pLine.InputTaxAmount != 0) && (pLine.TaxAmount != 0) &&
                        (pLine.InputTaxAmount == pLine.TaxAmount))
                    {

                        // postingAmount is brutto. Since this is a credit note, the value will have a negative sign
                        postingAmount = pLine.PostingAmount * -1;

                        // Vorsteuer RC hat auch einen negativen Wert, da Gutschrift
                        taxAmount = taxAmount * -1;
                    }
                    else
                    {
                        // postingAmount is brutto. Since this is a credit note, the value will have a negative sign.
                        postingAmount = (pLine.PostingAmount - (taxAmount * -1)) * -1;

                        // The else formula equals -(PostingAmount + tax). For example,
                        // PostingAmount 120 with tax -20 gives -(100) = -100, and the tax keeps
                        // its sign.
                        taxAmount = taxAmount;
                    }
                }
                else
                {
                    // Hier gibt es zwei verschiedene Beträge
                    // Einerseits bezeiht sich der Vorsteuerbetrag auf bereits bezahlte Rechnungen
                    // Aufwanssparten sind nur schwer zu vergleichen, deshalb wurde für den 
                    // Export zuätzlich das Feld TaxAmount eingeführt.
                    // Wichtig ist es festzuhalten, dass taxAmount = InputTax sein muss.

                    // Wenn Betrag + Vorsteuer gebuch wird, dann ist es ein RC Geschäft
                    if ((pLine.InputTaxAmount != 0) && (pLine.TaxAmount != 0) && (pLine.InputTaxAmount == pLine.TaxAmount))
                    {
                        // In the reverse-charge case the gross is kept. Otherwise the tax is
                        // removed, so raw 120 with tax 20 gives 100; this smaller value is what
                        // the cost-centre step later recognises as already net.
                        postingAmount = pLine.PostingAmount;
                        taxAmount = taxAmount;
                    }
                    else
                    {
                        postingAmount = pLine.PostingAmount - taxAmount;   
                        taxAmount = taxAmount;  //War vorher auch so, hier zur Übersichtlichkeit.
                    }
                }
            }
            else if (pLine.PostingType == PostType.RevenuePosting)
            {
                if (pLine.IsCreditNote)
                {
                    // Adds the tax back: raw -120 with tax 20 gives -100. The sign check then
                    // makes the tax -20 to match.
                    postingAmount = pLine.PostingAmount - (taxAmount * -1);

                    // neue Schmiede, da hier bei Gutschriften MWST positiv mitgegeben wird, passt sonst nicht.
                    if (Math.Sign(postingAmount) != Math.Sign(taxAmount))
                    {
                        taxAmount = taxAmount * -1;
                    }
                    taxAmount = taxAmount;
                }
                else
                {
                    // An ordinary revenue line turns negative net: raw 120 with tax 20 gives (120
                    // - 20) * -1 = -100, and the tax becomes -20.
                    postingAmount = (pLine.PostingAmount - taxAmount) * -1;
                    taxAmount = taxAmount * -1;
                }
            }
            else
            {
                // Lines matching no account or posting type pass through unchanged apart from the
                // tax fallback above.
                postingAmount = pLine.PostingAmount;
                taxAmount = taxAmount;
            }

            // The booked amount (BUCHBETRAG) is the amount worked out above; the cost-centre row
            // treats it as net when it is smaller than the line's raw amount.
            grossAmount = postingAmount;
        }

        public Boolean WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            Boolean success = true;
            cPostingLine firstPostingLine;
            cPostingLine postingLine;
            string PekoLine = string.Empty;

            firstPostingLine = postingRecord.GetPostingLine(0);

            PekoLine = string.Empty;

            if (firstPostingLine.WritePekoFile)
            {
                string fileExtension = Path.GetExtension(ExportPath);
                string sPekoFile = Path.GetDirectoryName(ExportPath) + "\\" + Path.GetFileNameWithoutExtension(ExportPath) + "_Peko" + Path.GetExtension(ExportPath);

                // The header is written only when the companion file is missing, so repeated calls
                // append rows under one header.
                if (!File.Exists(sPekoFile))
                {
                    PekoLine = "Konto;Matchcode;Anrede;Vorname;Nachname;Titel;Straße;Postleitzahl;Ort;Land;zu Handen;Telefonnummer;Fax;E-Mail;UID-Nummer;Bankkontonummer;Bankleitzahl;IBAN;SWIFT/BIC;Sammelkonto;Zahlungsziel;SktoProz1;SktoTage1;SktoProz2;SktoTage2;Zessionskennzeichen;";
                    using (StreamWriter sw = Functions.GetFileStream(sPekoFile, true))
                    {
                        sw.WriteLine(PekoLine);
                    }
                }

                postingLine = firstPostingLine;

                for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                {
                    // Kopiere Peko Mitgift, da alle PostingLines diese Information erhalten müssen
                    string strUsedAccounts = postingLine.UsedPersonalAccounts;

                    postingLine = postingRecord.GetPostingLine(i);

                    // Kopiere Peko Mitgift, da alle PostingLines diese Information erhalten müssen
                    postingLine.UsedPersonalAccounts = strUsedAccounts;

                    PekoLine = string.Empty;
                    List<string> lstAccounts = postingLine.UsedPersonalAccounts.Split(';').ToList();

                    if (!lstAccounts.Contains(postingLine.AccountNumber))
                    {
                        lstAccounts.Add(postingLine.AccountNumber);
                        postingLine.UsedPersonalAccounts = string.Join(";", lstAccounts);

                        // An empty account number is added to the list but produces no row.
                        if (!string.IsNullOrEmpty(postingLine.AccountNumber))
                        {
                            PekoLine = PekoLine + deleteCharacters(postingLine.AccountNumber) + ";";                            // Konto
                            PekoLine = PekoLine + postingLine.Matchcode + ";";                                  // Matchcode;

                            string sAnrede = "";
                            // The order matters because the matches are case-sensitive substring
                            // tests: "Herrn und Frau" also contains "Herr", so it has to be tested
                            // first. A salutation matching none of the texts leaves the field
                            // empty.
                            if (postingLine.Salutation.Contains("Herrn und Frau"))
                            {
                                sAnrede = "4";
                            }
                            else if (postingLine.Salutation.Contains("Herr"))
                            {
                                sAnrede = "1";
                            }
                            else if (postingLine.Salutation.Contains("Frau"))
                            {
                                sAnrede = "2";
                            }
                            else if (postingLine.Salutation.Contains("Firma"))
                            {
                                sAnrede = "3";
                            }
                            else if (postingLine.Salutation.Contains("Familie"))
                            {
                                sAnrede = "5";
                            }

                            PekoLine = PekoLine + sAnrede + ";";                                        // Anrede

                            // A company name takes precedence: it goes into the last-name column
                            // with an empty first name. Only without one are the person's first
                            // and last names used, and only if a contact person is set.
                            if (!string.IsNullOrEmpty(postingLine.CompanyName))
                            {
                                PekoLine = PekoLine + ";";                                                      // Vorname
                                PekoLine = PekoLine + postingLine.CompanyName + ";";                    // Firma
                            }
                            else if (!string.IsNullOrEmpty(postingLine.ContactPerson))
                            {
                                PekoLine = PekoLine + postingLine.FirstName + ";";                                                       // Vorname
                                PekoLine = PekoLine + postingLine.LastName + ";";       // Nach Name
                            }
                            else
                            {
                                PekoLine = PekoLine + ";";                                                      // Vorname
                                PekoLine = PekoLine + ";";
                            }

                            PekoLine = PekoLine + postingLine.Title + ";";                          // Titel
                            PekoLine = PekoLine + postingLine.Adress + ";";                         // Straße
                            PekoLine = PekoLine + postingLine.PostalCode + ";";                     // PLZ
                            PekoLine = PekoLine + postingLine.City + ";";                           // Ort
                            PekoLine = PekoLine + postingLine.Country + ";";                        // Land
                            PekoLine = PekoLine + postingLine.ContactPerson + ";";                  //Ansprechpartner
                            PekoLine = PekoLine + postingLine.PhoneNumber + ";";                    // Telefonnummer
                            PekoLine = PekoLine + postingLine.Fax + ";";                            // Fax
                            // Only the text before the first semicolon is kept, because a
                            // semicolon inside the field would shift every later column.
                            List<string> mailAdress = postingLine.EMail.Split(';').ToList();
                            if (mailAdress.Count > 0)
                            {
                                PekoLine = PekoLine + mailAdress[0] + ";";                          // e-Mail          
                            }
                            else
                            {
                                PekoLine = PekoLine + postingLine.EMail + ";";                          // e-Mail          
                            }
                            PekoLine = PekoLine + postingLine.PersonalAccount_VIT + ";";            // VIT-Nummer
                            PekoLine = PekoLine + postingLine.BankAccountNumber + ";";              // Bankkontonummer
                            PekoLine = PekoLine + postingLine.NationalBIC + ";";                    // Bankleitzahl
                            PekoLine = PekoLine + postingLine.IBAN + ";";                           // IBAN
                            PekoLine = PekoLine + postingLine.InternationalBIC + ";";               // SWIFT-BIC
                            PekoLine = PekoLine + postingLine.PekoSummaryAccount + ";";             // Sammelkonto
                            PekoLine = PekoLine + postingLine.NetPaymentPeriod.ToString() + ";";    // Zahlungsziel
                            PekoLine = PekoLine + createNumber(postingLine.DiscountInPercent1, 2, false) + ";";   // SktoProz1
                            PekoLine = PekoLine + postingLine.DiscountPaymentPeriod1.ToString() + ";";            // Skontotage
                            PekoLine = PekoLine + createNumber(postingLine.DiscountInPercent2, 2, false) + ";";   // Proz2
                            PekoLine = PekoLine + postingLine.DiscountPaymentPeriod2.ToString() + ";";            // Skontotage2
                            PekoLine = PekoLine + postingLine.CessionComment + ";";                               //Zessionskennzeichen

                            // Line breaks from multi-line address fields become spaces so each
                            // account stays on one physical row.
                            PekoLine = PekoLine.Replace('\r', ' ');
                            PekoLine = PekoLine.Replace('\n', ' ');

                            using (StreamWriter sw = Functions.GetFileStream(sPekoFile, true))
                            {
                                sw.WriteLine(PekoLine);
                            }
                        }
                    }
                }
            }
            return success;
        }
        /// <summary>
        /// The digits always come from fmtAmount, and any sign is stripped. A minus sign is put
        /// back only when Sign is true and Value is negative, so -2.5 becomes "-2.50" with Sign
        /// true and "2.50" without.
        /// </summary>
        private string createNumber(decimal Value, int DecimalPlaces = 0, Boolean Sign = false)
        {
            String retValue = String.Empty;
            retValue = Value.ToString(fmtAmount);

            retValue = retValue.Replace("+", "");
            retValue = retValue.Replace("-", "");

            if (Sign)
            {
                if (Value < 0)
                    retValue = "-" + retValue;
            }
            return retValue;
        }

        /// <summary>
        /// Keeps only characters that char.IsNumber accepts, so "1200-01" becomes "120001". This is
        /// how account numbers are written in both files.
        /// </summary>
        private string deleteCharacters(string AString)
        {
            string retValue = string.Empty;
            for (int i = 0; i < AString.Length; i++)
            {
                if (isNumeric(AString.Substring(i, 1)))
                    retValue = retValue + AString.Substring(i, 1);
            }
            return retValue;
        }

        /// <summary>
        /// Called here with one-character strings; for an empty string All would return true.
        /// </summary>
        private Boolean isNumeric(string value)
        {
            return value.All(char.IsNumber);
        }
    }
}

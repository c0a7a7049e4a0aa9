/*
 * Turns posting records into fixed-width text lines for an accounting import, and can also write a
 * companion file of personal-account master data. Post first hands the record to
 * WritePersonalAccountToFile, which appends one line for each account number not yet seen to a
 * file named after ExportPath with a _Peko suffix. Post then builds one booking line per posting
 * line. Every field goes through createField, which trims, cuts and pads it to a fixed width, and
 * amounts go through createNumber, which drops the separator and appends a trailing sign. Each
 * finished line ends with an asterisk and is written through a fresh writer from
 * Functions.GetFileStream, so ExportPath must be set before Post is called.
 */
namespace SolleMex.Export
{
    using SolleMex.Schema;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// BMD-Export
    /// </summary>
    public class ExportBMD : IAccountingExport
    {
        /// <summary>
        /// Eight-digit date layout matching the 8-wide date fields. Booking date, document date and
        /// value date are all formatted from the header's DocumentDate, so the three fields always
        /// carry the same value.
        /// </summary>
        private const string fmtDate = "yyyyMMdd";
        /// <summary>
        /// At least one integer digit and exactly two decimals. The # placeholders do not cap the
        /// length, so large values print in full and only the field width cuts them later. The
        /// decimal separator follows the current culture, which is why createNumber strips both
        /// comma and point.
        /// </summary>
        private const string fmtAmount = "#########0.00";

        /// <summary>
        /// Target file of the booking lines and the base for the _Peko file name. It must be set
        /// before Post, since the file writers and the Path calls read it.
        /// </summary>
        public string ExportPath { get; set; }

        /// <summary>
        /// Nothing to set up: the class holds no state besides ExportPath, and each Post call works
        /// only from the record it is given.
        /// </summary>
        public void Initialize()
        {
        }


        /// <summary>
        /// Writes one booking line per posting line, in index order, after the personal-account
        /// lines of the same record. Returns true in every path; failures surface only as
        /// exceptions from the helpers or the writer. While a line is built, accounts and
        /// PostingAmount are overwritten on postingLine, so later steps in the same iteration read
        /// the rewritten values, not the originals.
        /// </summary>
        public bool Post(cPostingRecord postingRecord)
        {

            bool retVal = true;
            cPostingLine postingLine;
            string sLine = string.Empty;
            string swap = string.Empty;

            // external account as BP profile
            WritePersonalAccountToFile(postingRecord);
            // external account as BP profile end

            for (int cnt = 0; cnt < postingRecord.NoOfPostingLines; cnt++)
            {
                // Account fields written below pass through deleteCharacters, so a DebitAccount of
                // 2000-01 becomes 200001 and then 000200001 in the 9-wide zero-padded field.
                postingLine = postingRecord.GetPostingLine(cnt);
                // Cleared for every posting line so each iteration produces its own separate
                // record.
                sLine = string.Empty;

                // Satzart
                sLine += createField("Satzart", "0", 1, "0", AlignText.Right);

                #region Credit and Debit reverse
                // Credit and debit accounts trade places for revenue clearings and for credit
                // notes, unless the inner test excludes the line. The swap has to happen before
                // the account fields are written, because those fields read the swapped
                // properties.
                if ((postingLine.UnpaidItemType == UnpaidItemType.Clearing && postingLine.PostingType == PostType.RevenuePosting)
                    || postingLine.IsCreditNote)
                {
                    // Example: a code-19 credit note with InputTaxAmount -19 keeps its account
                    // order, while the same note with both InputTaxAmount and PostingAmount
                    // non-negative is swapped.
                    if (!(postingLine.TaxCode == "19" && postingLine.IsCreditNote && (postingLine.InputTaxAmount < 0 || postingLine.PostingAmount < 0)))
                    {
                        // Gutschrift
                        swap = postingLine.CreditAccount;
                        postingLine.CreditAccount = postingLine.DebitAccount;
                        postingLine.DebitAccount = swap;
                    }

                }
                else if (postingLine.TaxCode == "19" && postingLine.CreditAccountType == AccountType.CreditorAccount)
                {
                    // Umkehr von Soll auf Haben
                    //Diese Firmen melden ihre Reverse-Charge-Umsätze direkt Ihrem Steuerberater. Es erfolgt kein Besteuerungsverfahren mittels Umsatzsteuer-Voranmeldung(USTF) , daher gibt es beim Debitor kein Debitkonto.
                    // Gegenkonto für Reverse Charge Rechnung
                    swap = postingLine.CreditAccount;
                    // This branch only sees lines that are neither credit notes nor revenue
                    // clearings, because those are caught by the first test. Among them, a code-19
                    // line whose credit side is a creditor account is swapped.
                    postingLine.CreditAccount = postingLine.DebitAccount;
                    postingLine.DebitAccount = swap;
                }
                #endregion

                // Kontonummer
                sLine += createField("Kontonummer", deleteCharacters(postingLine.DebitAccount), 9, "0", AlignText.Right);

                // Buchungsdatum
                sLine += createField("Buchungsdatum", postingRecord.PostingHeader.DocumentDate.ToString(fmtDate), 8, "0", AlignText.Right);

                // Gegenkonto
                sLine += createField("Gegenkonto", deleteCharacters(postingLine.CreditAccount), 9, "0", AlignText.Right);


                // Belegnummer nur numerische Zeichen gefiltern
                if (!isNumeric(postingRecord.PostingHeader.DocumentNumber))
                {
                    // A document number containing any non-digit is reduced to its digits, so
                    // RE-17/5 becomes 175 and then 000000175. isNumeric returns true for an empty
                    // string, so an empty number takes the else branch and is written as nine
                    // zeros.
                    sLine += createField("Belegnummer", deleteCharacters(postingRecord.PostingHeader.DocumentNumber), 9, "0", AlignText.Right);
                }
                else
                {
                    sLine += createField("Belegnummer", postingRecord.PostingHeader.DocumentNumber, 9, "0", AlignText.Right);
                }

                // Belegdatum
                sLine += createField("Belegdatum", postingRecord.PostingHeader.DocumentDate.ToString(fmtDate), 8, "0", AlignText.Right);
                // Kostenstelle
                sLine += createField("Kostenstelle", postingLine.CostCenter, 9, "0", AlignText.Right);
                // Kost_VZ
                sLine += createField("Kost_VZ", string.Empty, 1, " ", AlignText.Right);
                // Kostenträger
                sLine += createField("Kostenträger", postingLine.CostObject, 9, "0", AlignText.Right);
                // "Kostenmenge"
                sLine += createField("Kostenmenge", "+", 18, "0", AlignText.Right);
                // Kostenmenge KZ
                sLine += createField("Kostenmenge KZ", string.Empty, 4, " ", AlignText.Right);
                // Kosten-Variator
                sLine += createField("Kosten-Variator", string.Empty, 5, "0", AlignText.Right);
                // Kosten-Periode   
                sLine += createField("Kosten-Periode", string.Empty, 6, "0", AlignText.Right);
                // Kosten-Monatsteiler
                sLine += createField("Kosten-Monatsteiler", string.Empty, 2, "0", AlignText.Right);

                // Steuerprozentsatz
                sLine += createField("Steuerprozentsatz", createNumber(postingLine.TaxRate, 2), 5, "0", AlignText.Right);

                #region USt-Steuercode / Vorsteuercode Berechnung
                // Only revenue credit notes get a fixed code chosen here: non-EG lines get one
                // code, and EG lines pick between two codes by MiscellaneousService. Expense
                // credit notes and all non-credit lines pass TaxCode through. A one-character code
                // such as 8 becomes 08 in the 2-wide zero-padded field.
                if (postingLine.IsCreditNote)
                {
                    if (postingLine.PostingType == PostType.RevenuePosting)
                    {
                        if (!postingLine.IsEGPosting)
                        {
                            //Gutschrifterlöse 20%
                            sLine += createField("USt-Steuercode", "03", 2, "0", AlignText.Right);
                        }
                        else
                        {
                            if (postingLine.MiscellaneousService == true)
                            {
                                //26.04.2022 für RC Gutschrftserlöse Andere Leistung §19 Abs. 1 UStG
                                sLine += createField("USt-Steuercode", "77", 2, "0", AlignText.Right);
                            }
                            else
                            {
                                //26.04.2022 für Gutschrftserlöse Lieferung von Gegenständen, EX - Lieferung
                                sLine += createField("USt-Steuercode", "07", 2, "0", AlignText.Right);
                            }

                        }


                    }
                    else
                    {
                        //31.03.2022 zurückgerechnete 19% Vorsteuer RC
                        sLine += createField("USt-Steuercode", postingLine.TaxCode, 2, "0", AlignText.Right);
                    }
                }
                else
                {
                    sLine += createField("USt-Steuercode", postingLine.TaxCode, 2, "0", AlignText.Right);
                }
                #endregion

                // EB-Kennzeichen
                sLine += createField("EB-Kennzeichen", string.Empty, 1, "0", AlignText.Right);

                #region Buchungscode
                // The first five tests all yield 2, so their order does not affect the result.
                // Only a line that matches none of them gets 1. The five cases are a revenue
                // clearing, an expense creation, an expense credit note, tax code 19 and tax code
                // 09.
                if (postingLine.UnpaidItemType == UnpaidItemType.Clearing && postingLine.PostingType == PostType.RevenuePosting)
                {
                    // Ausgangsrechnung (Rückzahlung, Skonto, Rabatt)
                    sLine += createField("Buchungscode", "2", 1, "0", AlignText.Right);
                }
                else if (postingLine.UnpaidItemType == UnpaidItemType.Creation && postingLine.PostingType == PostType.ExpensePosting)
                {
                    // Eingangsrechnung (Rückzahlung, Skonto, Rabatt)
                    sLine += createField("Buchungscode", "2", 1, "0", AlignText.Right);
                }
                else if (postingLine.IsCreditNote && postingLine.PostingType == PostType.ExpensePosting)
                {
                    // 18.10.2021- ERP.15676 Gutschrift Vorsteuer Steuerkorrektur da keine ST gerechnet wird
                    sLine += createField("Buchungscode", "2", 1, "0", AlignText.Right);
                }
                else if (postingLine.TaxCode == "19")
                {
                    // 10.12.2019 - Reverse Charge (Steuerschuldnerschaft des Leistungsempfängers gem. § 19 (1b) UStG)
                    sLine += createField("Buchungscode", "2", 1, "0", AlignText.Right);
                }
                else if (postingLine.TaxCode == "09")
                {
                    // 03.03.2021 - Nicht EU
                    sLine += createField("Buchungscode", "2", 1, "0", AlignText.Right);
                }
                else
                {
                    // alle anderen
                    sLine += createField("Buchungscode", "1", 1, "0", AlignText.Right);
                }
                #endregion

                // Net and gross amounts are derived here and feed the sign rules below. For net
                // postings, PostingAmount is the net value and the gross adds TaxAmount, even on
                // expense lines. For gross postings, PostingAmount is the gross value and the net
                // removes the tax.
                decimal PostingAmountWithoutTax = 0, PostingAmountWithTax = 0, TaxValue = 0;
                if (postingLine.NetPosting)
                {
                    PostingAmountWithoutTax = postingLine.PostingAmount;
                    PostingAmountWithTax = postingLine.PostingAmount + postingLine.TaxAmount;
                }
                else
                {
                    // Invoice example: an expense with PostingAmount 120 and InputTaxAmount 20
                    // gives a net of 100.
                    if (!postingLine.IsCreditNote)
                    {
                        if (postingLine.PostingType == PostType.ExpensePosting)
                        {
                            PostingAmountWithoutTax = postingLine.PostingAmount - postingLine.InputTaxAmount;
                        }
                        else
                        {
                            PostingAmountWithoutTax = postingLine.PostingAmount - postingLine.TaxAmount;
                        }
                    }
                    else
                    {
                        // Credit notes add the tax back instead of subtracting it. With
                        // PostingAmount -120 and InputTaxAmount 20, the net is -120 - (-20) =
                        // -100. This relies on the tax being stored with the opposite sign to the
                        // amount: -120 with -20 would give -140.
                        if (postingLine.PostingType == PostType.ExpensePosting)
                        {
                            PostingAmountWithoutTax = postingLine.PostingAmount - (postingLine.InputTaxAmount * -1);
                        }
                        else
                        {
                            PostingAmountWithoutTax = postingLine.PostingAmount - (postingLine.TaxAmount * -1);
                        }
                    }
                    // Gross postings keep PostingAmount as the gross value for both credit notes
                    // and invoices.
                    PostingAmountWithTax = postingLine.PostingAmount;
                }

                // Festlegen Steuerbetrag basierend auf CostType
                if (postingLine.PostingType == PostType.ExpensePosting)
                {
                    // Expense lines take the tax figure from InputTaxAmount. Revenue and transfer
                    // lines take it from TaxAmount, and the switch then zeroes it for transfers.
                    TaxValue = postingLine.InputTaxAmount;
                }
                else
                {
                    TaxValue = postingLine.TaxAmount;
                }

                // Sets the final PostingAmount and aligns the sign of TaxValue by posting type.
                // Expense lines use the net amount and revenue lines use the gross, negated for
                // credit notes in both cases. Any PostType outside the three cases keeps
                // PostingAmount and TaxValue unchanged.
                switch (postingLine.PostingType)
                {
                    //Bei beim BMD Import steht default ST-negativ keine KENNZ 
                    case PostType.ExpensePosting:
                        // Expense credit note: the tax is forced to the sign of the negated net.
                        // For example, a net of -100 with tax -20 gives PostingAmount 100 and
                        // TaxValue 20.
                        if (postingLine.IsCreditNote)
                        {
                            // Buchungsbetrag mit umgekehrtem Vorzeichen
                            postingLine.PostingAmount = PostingAmountWithoutTax * (-1);
                            if (postingLine.PostingAmount > 0)
                            {
                                if (TaxValue < 0)
                                {
                                    TaxValue = TaxValue * (-1);
                                }
                            }
                            else if (TaxValue > 0)
                            {
                                // Reached when the amount is zero or negative, so a zero amount
                                // also forces a non-positive tax.
                                TaxValue = TaxValue * (-1);
                            }
                        }
                        else
                        {
                            postingLine.PostingAmount = PostingAmountWithoutTax;
                            // Expense invoice: only a negative tax on a positive amount is
                            // flipped. A negative amount leaves the tax as it came, whatever its
                            // sign.
                            if (TaxValue < 0 && postingLine.PostingAmount > 0)
                            {
                                TaxValue = TaxValue * (-1);
                            }
                        }
                        break;

                    case PostType.RevenuePosting:
                        // Revenue credit note: the gross is negated, and the tax gets the opposite
                        // sign of the result. For example, gross -120 with tax -20 gives
                        // PostingAmount 120 and TaxValue -20. A zero amount leaves the tax
                        // unchanged.
                        if (postingLine.IsCreditNote)
                        {
                            // lt. BMD Support Gutschrift Ertrags-Konten mit Steuer-Wert KENNZ falsch im Import
                            postingLine.PostingAmount = PostingAmountWithTax * (-1);
                            if (postingLine.PostingAmount < 0 && TaxValue < 0)
                            {
                                TaxValue = TaxValue * (-1);
                            }
                            if (postingLine.PostingAmount > 0 && TaxValue > 0)
                            {
                                TaxValue = TaxValue * (-1);
                            }
                        }
                        else
                        {
                            // Revenue invoice: the tax also gets the opposite sign of the amount.
                            // Gross 120 with tax 20 is written as amount 120 and tax -20, a
                            // negative gross gets a positive tax, and a zero gross leaves the tax
                            // as it is.
                            postingLine.PostingAmount = PostingAmountWithTax;
                            if (postingLine.PostingAmount > 0)
                            {
                                if (TaxValue > 0)
                                {
                                    //11.04.2019-ERP6956
                                    TaxValue = TaxValue * (-1);
                                }
                            }
                            else if (postingLine.PostingAmount < 0)
                            {
                                //11.04.2019-ERP6956
                                if (TaxValue < 0)
                                {
                                    TaxValue = TaxValue * (-1);
                                }
                            }
                        }
                        break;

                    case PostType.TransferPosting:
                        // Transfers carry no tax figure whatever TaxAmount holds, unless the
                        // tax-code rules below assign TaxValue again.
                        TaxValue = 0;
                        break;
                }

                // lt. BMD Support -ERP.16651 ST Kennzeichen ST-Codes bei Credit Notes und Debit Notes
                if (postingLine.TaxCode == "8" || postingLine.TaxCode == "09" || postingLine.TaxCode == "17" || postingLine.TaxCode == "18" || postingLine.TaxCode == "19" || postingLine.TaxCode == "28" || postingLine.TaxCode == "29" || postingLine.TaxCode == "57")
                {
                    //ERP.15003 ST-negativ -8.90 :: Achtung „8” beim ST Code für Credit Notes und „28” useweise für Debit Notes
                    //BMD so lange steuerliter Korrekturposten für Credits negativ, für Debits positiv 

                    if (!postingLine.IsCreditNote)
                    {
                        // For the listed codes, a non-credit line gets the tax with the sign of
                        // the final amount: first made positive, then negated when the amount is
                        // negative. A zero amount leaves it positive. This overrides the per-type
                        // rule above; for example, a revenue invoice of 120 ends with tax +20 here
                        // instead of -20.
                        if (TaxValue < 0)
                        {
                            TaxValue = TaxValue * (-1);
                        }

                        if (postingLine.PostingAmount < 0)
                        {
                            if (TaxValue > 0)
                            {
                                TaxValue = TaxValue * (-1);
                            }
                        }
                    }
                    else if (postingLine.IsCreditNote)
                    {
                        // Credit notes with these codes leave this step with a non-positive tax,
                        // before the code-specific rules below may change it again.
                        if (TaxValue > 0)
                        {
                            TaxValue = TaxValue * (-1);
                        }
                    }

                    // Code 19
                    if (postingLine.TaxCode == "19")
                    {
                        // Code 19 discards the amount chosen in the switch and restarts from the
                        // gross value. The non-credit branch compares it with the raw TaxAmount,
                        // even on expense lines.
                        postingLine.PostingAmount = PostingAmountWithTax;

                        // 19er create Eingang 
                        if (!postingLine.IsCreditNote)
                        {
                            // If gross and TaxAmount share a sign, both are flipped: 119 with 19
                            // becomes amount -119 and tax -19, and -119 with -19 becomes 119 and
                            // 19. Mixed signs or zeros keep the gross amount and the tax from the
                            // previous step.
                            if (postingLine.PostingAmount > 0 && postingLine.TaxAmount > 0)
                            {
                                postingLine.PostingAmount = postingLine.PostingAmount * (-1);
                                TaxValue = postingLine.TaxAmount * (-1);
                            }
                            else if (postingLine.PostingAmount < 0 && postingLine.TaxAmount < 0)
                            {
                                postingLine.PostingAmount = postingLine.PostingAmount * (-1);
                                TaxValue = postingLine.TaxAmount * (-1);
                            }
                        }
                        else// 19er Clearing Eingang Kreditnote
                        {
                            // Code-19 credit note: a negative gross with a negative tax turns the
                            // tax positive. Any other combination keeps the tax from the step
                            // above.
                            if (postingLine.PostingAmount < 0 && TaxValue < 0)
                            {
                                TaxValue = TaxValue * (-1);  //TaxValue > 0
                            }

                        }
                    }

                    // Code 09: whenever TaxAmount and the current PostingAmount are both positive
                    // or both negative, TaxValue becomes the negated TaxAmount. The last two
                    // branches differ only in IsCreditNote, so together they cover every
                    // both-negative case. A zero on either side keeps TaxValue from the earlier
                    // steps. PostingAmount here is the value after the switch, not the raw input.
                    if (postingLine.TaxCode == "09")
                    {
                        //Create
                        if (postingLine.TaxAmount > 0 && postingLine.PostingAmount > 0)
                        {
                            TaxValue = postingLine.TaxAmount * (-1);

                        }
                        else if (postingLine.TaxAmount < 0 && postingLine.PostingAmount < 0 && postingLine.IsCreditNote)
                        {
                            TaxValue = postingLine.TaxAmount * (-1);

                        }//Clearing Liability
                        else if (postingLine.TaxAmount < 0 && postingLine.PostingAmount < 0 && !postingLine.IsCreditNote)
                        {
                            TaxValue = postingLine.TaxAmount * (-1);
                        }
                    }

                }

                //10.12.2019 Buchungsbetrag in CN die positiv sind müssen Buchungsbetrag negativ bei Ausgangsrechnungen kommen !!!
                if (postingLine.UnpaidItemType == UnpaidItemType.Clearing && postingLine.PostingType == PostType.RevenuePosting)
                {
                    //Debitor Haben, Buchungscode 2 Clearing
                    if (postingLine.PostingAmount > 0)
                    {
                        // Revenue clearings are written with a non-positive amount: a positive
                        // result from all the steps above is negated, so 120 becomes -120. This
                        // runs after the tax sign rules, so the tax is not re-aligned to the
                        // flipped amount.
                        postingLine.PostingAmount = postingLine.PostingAmount * (-1);
                    }
                }

                // Buchungsbetrag
                sLine += createField("Buchungsbetrag", createNumber(postingLine.PostingAmount, 2, true), 18, "0", AlignText.Right);

                // Steuer
                sLine += createField("Steuer", createNumber(TaxValue, 2, true), 18, "0", AlignText.Right);

                // Skonto
                decimal skontoAmount = 0;
                if (postingLine.UnpaidItemType == UnpaidItemType.Clearing)
                {
                    skontoAmount = postingLine.PostingAmount * (postingRecord.PostingHeader.DiscountInPercent1 / 100);
                    // die Vorzeichen im BMD sind anders als bei Dynamix
                    if (postingLine.PostingType == PostType.RevenuePosting && skontoAmount < 0)
                    {
                        skontoAmount = skontoAmount * (-1);
                    }
                    if (postingLine.PostingType == PostType.ExpensePosting && skontoAmount > 0)
                    {
                        skontoAmount = skontoAmount * (-1);
                    }
                }
                skontoAmount = 0;
                sLine += createField("Skonto", createNumber(skontoAmount, 2, true), 18, "0", AlignText.Right);


                // OP-Betrag
                if (cnt == 0)
                {
                    // Only the first posting line of a record carries the header's open-item
                    // amount, so it appears once per document. The sign is flipped when that first
                    // line is a credit note: 240 is then written as 24000- after zero padding.
                    if (postingLine.IsCreditNote)
                    {
                        sLine += createField("OP-Betrag", createNumber(postingRecord.PostingHeader.UnpaidItemAmount * (-1), 2, true), 18, "0", AlignText.Right);
                    }
                    else
                    {
                        sLine += createField("OP-Betrag", createNumber(postingRecord.PostingHeader.UnpaidItemAmount, 2, true), 18, "0", AlignText.Right);
                    }
                }
                else
                {
                    // createNumber(0, 2, true) yields 000+, which pads to seventeen zeros and a
                    // plus. That is the same text the fields filled with a bare + produce.
                    sLine += createField("OP-Betrag", createNumber(0, 2, true), 18, "0", AlignText.Right);
                }

                // "Periode"
                sLine += createField("Periode", string.Empty, 2, "0", AlignText.Right);
                // "Kursnummer"
                sLine += createField("Kursnummer", string.Empty, 4, "0", AlignText.Right);
                // "FW-Kurs"
                sLine += createField("FW-Kurs", string.Empty, 13, "0", AlignText.Right);
                // "FW-Faktor"
                sLine += createField("FW-Faktor", string.Empty, 6, "0", AlignText.Right);
                // "FW-Betrag"
                sLine += createField("FW-Betrag", "+", 18, "0", AlignText.Right);
                // "FW-Steuer"
                sLine += createField("FW-Steuer", "+", 18, "0", AlignText.Right);
                // "FW-Skonto"
                sLine += createField("FW-Skonto", "+", 18, "0", AlignText.Right);
                // "FW-OP-Betrag"
                sLine += createField("FW-OP-Betrag", "+", 18, "0", AlignText.Right);

                // Landkennzeichen
                sLine += createField("Landkennzeichen", postingLine.TaxCountry, 4, "0", AlignText.Right);

                // Landkennzeichen-Kurs
                sLine += createField("Landkennzeichen-Kurs", string.Empty, 13, "0", AlignText.Right);

                // Landkennzeichen-Faktor
                sLine += createField("Landkennzeichen-Faktor", string.Empty, 6, "0", AlignText.Right);

                // Buchungstext
                sLine += createField("Buchungstext", postingLine.PostingText, 18, " ", AlignText.Left);

                // Buchungssymbol
                sLine += createField("Buchungssymbol", postingRecord.PostingHeader.DocumentNumberRange, 2, " ", AlignText.Right);

                // Externe Belegnummer
                sLine += createField("Externe Belegnummer", postingRecord.PostingHeader.ForeignDocumentNumber, 12, " ", AlignText.Right);

                // Zessionskennzeichen
                if (postingLine.PostingType == PostType.RevenuePosting)
                {
                    // The cession flag is written only on revenue lines. Expense and transfer
                    // lines get a single blank in its place.
                    sLine += createField("Zessionskennzeichen", postingLine.CessionComment, 1, " ", AlignText.Right);
                }
                else
                {
                    sLine += createField("Zessionskennzeichen", string.Empty, 1, " ", AlignText.Right);
                }


                // Zahlungsziel
                sLine += createField("Zahlungsziel", postingRecord.PostingHeader.NetPaymentPeriod.ToString(), 6, "0", AlignText.Right);

                // Skontoprozentsatz
                sLine += createField("Skontoprozentsatz", createNumber(postingRecord.PostingHeader.DiscountInPercent1, 2), 5, "0", AlignText.Right);

                // Skontotage
                sLine += createField("Skontotage", postingRecord.PostingHeader.DiscountPaymentPeriod1.ToString(), 4, "0", AlignText.Right);

                // Skontoprozentsatz2
                sLine += createField("Skontoprozentsatz2", createNumber(postingRecord.PostingHeader.DiscountInPercent2, 2), 5, "0", AlignText.Right);

                // "Skontotage"
                sLine += createField("Skontotage2", postingRecord.PostingHeader.DiscountPaymentPeriod2.ToString(), 4, "0", AlignText.Right);

                // "Valutadatum"
                sLine += createField("Valutadatum", postingRecord.PostingHeader.DocumentDate.ToString(fmtDate), 8, "0", AlignText.Right);
                // "Wechseldatum"	
                sLine += createField("Wechseldatum", string.Empty, 8, "0", AlignText.Right);
                // "Vertreternummer"	
                sLine += createField("Vertreternummer", string.Empty, 6, "0", AlignText.Right);
                // "Provisionsprozentsatz"
                sLine += createField("Provisionsprozentsatz", "+", 6, "0", AlignText.Right);

                // "Projektkennzeichen"
                sLine += createField("Projektkennzeichen", string.Empty, 2, "0", AlignText.Right);
                // "Projektnummer"
                sLine += createField("Projektnummer", string.Empty, 9, "0", AlignText.Right);

                // "ZM-Art"
                //Nicht - ZM - steuerpflichtige Lieferung 0
                //Lieferung 1
                //Sonstige Leistung 2
                //Dreiecksgeschäft 3
                if (postingLine.TriangularTrade)
                {
                    // Of the listed ZM types, only 3 (for triangular trade) and 0 (for everything
                    // else) are ever written.
                    sLine += createField("ZM-Art", "3", 1, "0", AlignText.Right);
                }
                else
                {
                    sLine += createField("ZM-Art", "0", 1, "0", AlignText.Right);
                }
                // "ZM-Berichtigungskennzeichen"
                sLine += createField("ZM-Berichtigungskennzeichen", string.Empty, 1, "0", AlignText.Right);

                // "Menge"
                sLine += createField("Menge", "+", 18, "0", AlignText.Right);

                // "Benutzer-Nummer"
                sLine += createField("Benutzer-Nummer", string.Empty, 2, "0", AlignText.Right);

                // "Buchungsart"
                sLine += createField("Buchungsart", string.Empty, 2, "0", AlignText.Right);

                // "Buchungskennzeichen"
                sLine += createField("Buchungskennzeichen", string.Empty, 2, "0", AlignText.Right);

                // "Mahnzähler"
                sLine += createField("Mahnzähler", string.Empty, 4, "0", AlignText.Right);

                // "Leistungdatum"
                sLine += createField("Leistungdatum", string.Empty, 8, "0", AlignText.Right);
                // "UVA-Periode"
                sLine += createField("UVA-Periode", string.Empty, 6, "0", AlignText.Right);
                // "Individuelle UID-Nummer"
                sLine += createField("Individuelle UID-Nummer", postingLine.VIT, 15, " ", AlignText.Left);
                // "Steuerart für ungarische UVA"
                sLine += createField("Steuerart für ungarische UVA", string.Empty, 2, "0", AlignText.Right);

                // "Kostkonto"
                sLine += createField("Kostkonto", string.Empty, 9, "0", AlignText.Right);

                // "Zahlbanknummer für Zahlungsverkehr"
                sLine += createField("Zahlbanknummer für Zahlungsverkehr", string.Empty, 2, "0", AlignText.Right);
                // "Teilrechnungs-Bau-Steuercode"
                sLine += createField("Teilrechnungs-Bau-Steuercode", string.Empty, 2, "0", AlignText.Right);
                // "Abstattungsmischcode"
                sLine += createField("Abstattungsmischcode", string.Empty, 1, "0", AlignText.Right);
                // "VSt-Abzugsprozentsatz"	
                sLine += createField("VSt-Abzugsprozentsatz", string.Empty, 4, "0", AlignText.Right);
                // "Mahnsperre Zahlungsverkehr"
                sLine += createField("Mahnsperre Zahlungsverkehr", string.Empty, 1, "0", AlignText.Right);
                // "Steuerkorrektur-Kennzeichen"
                sLine += createField("Steuerkorrektur-Kennzeichen", string.Empty, 1, "0", AlignText.Right);
                // "Gegenbuchungskennzeichen"
                sLine += createField("Gegenbuchungskennzeichen", "E", 1, " ", AlignText.Right);

                sLine += createField("Verbuchungskennzeichen", "A", 1, " ", AlignText.Right);              /* verbuchen */


                // "Sperrcode"
                sLine += createField("Sperrcode", string.Empty, 1, "0", AlignText.Right);

                // The asterisk closes the record after the last fixed-width field. Unlike the
                // personal-account file, these fields are not cleaned of CR and LF, so PostingText
                // and header texts must not contain line breaks if each record is to stay on one
                // line.
                sLine += "*";
                // A writer is obtained and disposed for every single line, so each record is
                // flushed before the next posting line is built. The same flag true is passed here
                // as for the personal-account file.
                using (StreamWriter sw = Functions.GetFileStream(ExportPath, true))
                {
                    sw.WriteLine(sLine);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes master-data lines for the personal accounts of one record into a sibling of
        /// ExportPath with _Peko before the extension. Whether anything is written depends only on
        /// the first posting line's WritePekoFile flag, which then covers every line of the record.
        /// Returns true in every path.
        /// </summary>
        public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            bool retVal = true;
            cPostingLine postingLine;
            string sLine = string.Empty;

            postingLine = postingRecord.GetPostingLine(0);
            sLine = string.Empty;

            // When the first line's flag is false, no file is touched and the method returns at
            // once.
            if (postingLine.WritePekoFile == true)
            {

                string extension = Path.GetExtension(ExportPath);
                // Example: an ExportPath of out\bmd.txt gives out\bmd_Peko.txt. The parts are
                // joined with a literal backslash, not with Path.Combine.
                string PekoPath = Path.GetDirectoryName(ExportPath) + @"\" + Path.GetFileNameWithoutExtension(ExportPath) + "_Peko" + extension;

                for (int cnt = 0; cnt < postingRecord.NoOfPostingLines; cnt++)
                {
                    //remember the already exported accounts
                    string UsedPersonalAccounts = postingLine.UsedPersonalAccounts;

                    postingLine = postingRecord.GetPostingLine(cnt);

                    //get the already exported accounts into postingLine
                    postingLine.UsedPersonalAccounts = UsedPersonalAccounts;

                    sLine = string.Empty;

                    //check if account number is already exported otherwise to the list
                    List<string> alreadyExported = postingLine.UsedPersonalAccounts.Split(';').ToList();

                    // UsedPersonalAccounts must not be null, or Split throws. Matching is exact
                    // text comparison, and AccountNumber is not stripped to digits here, so 20001
                    // and 020001 count as different accounts. Starting from an empty string the
                    // list holds one empty entry, so after 20001 is added it is stored as ;20001.
                    if (!alreadyExported.Contains(postingLine.AccountNumber))
                    {
                        alreadyExported.Add(postingLine.AccountNumber);
                        postingLine.UsedPersonalAccounts = string.Join(";", alreadyExported);

                        //add new personal account to file
                        // Kontonummer
                        sLine += createField("Kontonummer", postingLine.AccountNumber, 9, "0", AlignText.Right);
                        // Name
                        sLine += createField("Name", postingLine.CompanyName, 35, " ", AlignText.Left);
                        // Matchcode
                        sLine += createField("Matchcode", postingLine.Matchcode, 20, " ", AlignText.Left);
                        //Titel
                        sLine += createField("Titel", postingLine.Title, 15, " ", AlignText.Left);
                        // Beruf
                        sLine += createField("Beruf", string.Empty, 35, " ", AlignText.Left);
                        // Straße
                        sLine += createField("Straße", postingLine.Adress, 30, " ", AlignText.Left);
                        // Postleitzahl
                        sLine += createField("Postleitzahl", postingLine.PostalCode, 12, " ", AlignText.Left);
                        // Ort 
                        sLine += createField("Ort", postingLine.City, 20, " ", AlignText.Left);
                        // Postfach 
                        sLine += createField("Postfach", string.Empty, 20, " ", AlignText.Left);
                        // Postfach-PLZ 
                        sLine += createField("Postfach-PLZ", string.Empty, 12, " ", AlignText.Left);
                        // Straßenkennzeichen
                        sLine += createField("Straßenkennzeichen", string.Empty, 4, " ", AlignText.Left);
                        // Staat 
                        sLine += createField("Staat", postingLine.Country, 3, " ", AlignText.Left);
                        // Kontaktperson
                        sLine += createField("Kontaktperson", postingLine.ContactPerson, 30, " ", AlignText.Left);
                        // Telefonnummer 
                        sLine += createField("Telefonnummer", postingLine.PhoneNumber, 18, " ", AlignText.Left);
                        // Telefax 
                        sLine += createField("Telefax", postingLine.Fax, 18, " ", AlignText.Left);
                        // E-Mail 
                        sLine += createField("E-Mail", postingLine.EMail, 50, " ", AlignText.Left);
                        // Internet 
                        sLine += createField("Internet", string.Empty, 35, " ", AlignText.Left);
                        // Bankkonto 
                        sLine += createField("Bankkonto", postingLine.BankAccountNumber, 20, " ", AlignText.Left);
                        // Bankleitzahl 
                        sLine += createField("Bankleitzahl", postingLine.NationalBIC, 12, " ", AlignText.Left);
                        // IBAN 
                        sLine += createField("IBAN", postingLine.IBAN, 34, " ", AlignText.Left);
                        // Swiftcode 
                        sLine += createField("Swiftcode", postingLine.InternationalBIC, 12, " ", AlignText.Left);
                        // Bank- Ländercode 
                        sLine += createField("Bank-Ländercode", string.Empty, 2, " ", AlignText.Left);
                        // UID 
                        sLine += createField("UID", postingLine.PersonalAccount_VIT, 15, " ", AlignText.Left);
                        // Zessionskennzeichen 
                        sLine += createField("Zessionskennzeichen", postingLine.CessionComment, 1, " ", AlignText.Left);
                        // "Datum" 9
                        sLine += createField("Datum", string.Empty, 8, "0", AlignText.Right);
                        // Zahlsperre
                        sLine += createField("Zahlsperre", string.Empty, 2, "0", AlignText.Right);
                        // Zahlspesen
                        sLine += createField("Zahlspesen", string.Empty, 2, "0", AlignText.Right);
                        // "Zahlgrund"	
                        sLine += createField("Zahlgrund", string.Empty, 2, "0", AlignText.Right);
                        // "Zahlumsatzpos"	
                        sLine += createField("Zahlumsatzpos", string.Empty, 4, "0", AlignText.Right);
                        // "Zahlungsüberweisungsart"
                        sLine += createField("Zahlungsüberweisungsart", string.Empty, 2, "0", AlignText.Right);
                        // "Zahlbank"
                        sLine += createField("Zahlbank", string.Empty, 4, "0", AlignText.Right);
                        // "Bankeinzug" 9
                        sLine += createField("Bankeinzug", string.Empty, 4, "0", AlignText.Right);
                        // "Fremdkontonummer" 
                        sLine += createField("Fremdkontonummer", string.Empty, 9, "0", AlignText.Right);
                        // "Ausländer"
                        sLine += createField("Ausländer", string.Empty, 2, "0", AlignText.Right);
                        // "Keine-Steuer"
                        sLine += createField("Keine-Steuer", string.Empty, 2, "0", AlignText.Right);
                        // "Zahlungsziel Netto"
                        sLine += createField("Zahlungsziel Netto", postingLine.NetPaymentPeriod.ToString(), 6, "0", AlignText.Right);
                        //"Skontoprozentsatz 1"	
                        sLine += createField("Skontoprozentsatz 1", createNumber(postingLine.DiscountInPercent1, 2), 5, "0", AlignText.Right);
                        // "Skontoziel 1 in Tagen"
                        sLine += createField("Skontoziel 1 in Tagen", postingLine.DiscountPaymentPeriod1.ToString(), 4, "0", AlignText.Right);
                        //"Skontoprozentsatz 2"	
                        sLine += createField("Skontoprozentsatz 2", createNumber(postingLine.DiscountInPercent2, 2), 5, "0", AlignText.Right);
                        //"Skontoziel 2 in Tagen"
                        sLine += createField("Skontoziel 2 in Tagen", postingLine.DiscountPaymentPeriod2.ToString(), 4, "0", AlignText.Right);
                        // "Kondition 2"	
                        sLine += createField("Kondition 2", string.Empty, 4, "0", AlignText.Right);
                        // "Tol-Proz"	
                        sLine += createField("Tol-Proz", string.Empty, 5, "0", AlignText.Right);
                        // "Mahnsperre"	
                        sLine += createField("Mahnsperre", string.Empty, 2, "0", AlignText.Right);
                        // "Mahnkosten"	
                        sLine += createField("Mahnkosten", string.Empty, 2, "0", AlignText.Right);
                        // "Mahnverbuch-KZ"	
                        sLine += createField("Mahnverbuch-KZ", string.Empty, 2, "0", AlignText.Right);
                        // "Mahndatum"	
                        sLine += createField("Mahndatum", string.Empty, 8, "0", AlignText.Right);

                        // "Mahnformular"	
                        sLine += createField("Mahnformular", string.Empty, 4, "0", AlignText.Right);
                        // "Mahnkontoauszug"	
                        sLine += createField("Mahnkontoauszug", string.Empty, 2, "0", AlignText.Right);
                        // "Bonität"	
                        sLine += createField("Bonität", string.Empty, 4, "0", AlignText.Right);
                        // "Gegenverrechnungs-Konto"	
                        sLine += createField("Gegenverrechnungs-Konto", string.Empty, 9, "0", AlignText.Right);
                        // "Div-Code"	
                        sLine += createField("Div-Code", string.Empty, 2, "0", AlignText.Right);
                        // "Sammelkonto-Kz"	
                        sLine += createField("Sammelkonto-Kz", "0", 2, "0", AlignText.Right);
                        // "Sammelkonto"	
                        sLine += createField("Sammelkonto", postingLine.PekoSummaryAccount, 9, "0", AlignText.Right);
                        // "Rechnungs-Konto"	
                        sLine += createField("Rechnungs-Konto", string.Empty, 9, "0", AlignText.Right);
                        // "UID-Datum"	
                        sLine += createField("UID-Datum", string.Empty, 8, "0", AlignText.Right);
                        // "Firmen-Anrede"	
                        sLine += createField("Firmen-Anrede", string.Empty, 4, "0", AlignText.Right);
                        // "Persönliche Anrede"	
                        sLine += createField("Persönliche Anrede", string.Empty, 4, "0", AlignText.Right);
                        // "Zu Handen"	
                        sLine += createField("Zu Handen", string.Empty, 4, "0", AlignText.Right);
                        // "Brief Anrede"	
                        sLine += createField("Brief Anrede", string.Empty, 4, "0", AlignText.Right);
                        // "Branchen KZ"	
                        sLine += createField("Branchen KZ", string.Empty, 4, "0", AlignText.Right);

                        // "Vertreter1"	
                        sLine += createField("Vertreter1", string.Empty, 6, "0", AlignText.Right);
                        // "Vertreter2"	
                        sLine += createField("Vertreter2", string.Empty, 6, "0", AlignText.Right);
                        // "Versandart"	
                        sLine += createField("Versandart", string.Empty, 4, "0", AlignText.Right);
                        // "Verkaufsgebiet"	
                        sLine += createField("Verkaufsgebiet", string.Empty, 4, "0", AlignText.Right);
                        // "Handelsring"	
                        sLine += createField("Handelsring", string.Empty, 4, "0", AlignText.Right);
                        // "km Entfernung"	
                        sLine += createField("km Entfernung", string.Empty, 4, "0", AlignText.Right);
                        // "Rabatt Code"	
                        sLine += createField("Rabatt Code", string.Empty, 4, "0", AlignText.Right);
                        // "Rabatt"	
                        sLine += createField("Rabatt", string.Empty, 9, "0", AlignText.Right);
                        // "Auftragsstand"	
                        sLine += createField("Auftragsstand", string.Empty, 18, "0", AlignText.Right);
                        // "Kreditlimit"	
                        sLine += createField("Kreditlimit", string.Empty, 18, "0", AlignText.Right);
                        // "Wechsel-Obligo"	
                        sLine += createField("Wechsel-Obligo", string.Empty, 18, "0", AlignText.Right);
                        // "Staaten Nummer"	
                        sLine += createField("Staaten Nummer", string.Empty, 4, "0", AlignText.Right);
                        // "Fipkurz Zahlmodus"	
                        sLine += createField("Fipkurz Zahlmodus", string.Empty, 2, "0", AlignText.Right);
                        // "Varcode1"	
                        sLine += createField("Varcode1", string.Empty, 4, "0", AlignText.Right);
                        // "UmstKonto"	
                        sLine += createField("UmstKonto", string.Empty, 9, "0", AlignText.Right);
                        // Platzhalter da inkonsistens in Dokumentation
                        sLine += createField("Platzhalter", string.Empty, 60, "0", AlignText.Right);
                        // Together the two placeholder fields insert 145 zero characters between
                        // UmstKonto and DL-Code. Changing either width shifts every field that
                        // follows in the line.
                        sLine += createField("Platzhalter", string.Empty, 85, "0", AlignText.Right);
                        // "DL-Code"	
                        sLine += createField("DL-Code", string.Empty, 4, "0", AlignText.Right);
                        // "NTCS-Kontogruppe"	
                        sLine += createField("NTCS-Kontogruppe", string.Empty, 1, "0", AlignText.Right);
                        // "Zweitwährung"	
                        sLine += createField("Zweitwährung", string.Empty, 4, "0", AlignText.Right);
                        // "Freifeld alf1"	
                        sLine += createField("Freifeld alf1", string.Empty, 20, " ", AlignText.Left);
                        // "Freifeld alf2"	
                        sLine += createField("Freifeld alf2", string.Empty, 20, " ", AlignText.Left);
                        // "Freifeld alf3"	
                        sLine += createField("Freifeld alf3", string.Empty, 1, " ", AlignText.Left);
                        // "Freifeld num1"	
                        sLine += createField("Freifeld num1", string.Empty, 18, "0", AlignText.Right);
                        // "Freifeld num2"	
                        sLine += createField("Freifeld num2", string.Empty, 18, "0", AlignText.Right);
                        // "Freifeld num3"	
                        sLine += createField("Freifeld num3", string.Empty, 4, "0", AlignText.Right);
                        // "Varcode 2"	
                        sLine += createField("Varcode 2", string.Empty, 9, "0", AlignText.Right);
                        // "Fremdwährungs Code"	
                        sLine += createField("Fremdwährungs Code", string.Empty, 4, "0", AlignText.Right);
                        // "Landkennzeichen" 
                        sLine += createField("Landkennzeichen", string.Empty, 4, "0", AlignText.Right);
                        // "EB-Buchkonto"	
                        sLine += createField("EB-Buchkonto", string.Empty, 9, "0", AlignText.Right);
                        // "Buchsperre"	
                        sLine += createField("Buchsperre", string.Empty, 2, "0", AlignText.Right);

                        // "EB-Übernahme-Kennziffer"	
                        sLine += createField("EB-Übernahme-Kennziffer", string.Empty, 2, "0", AlignText.Right);

                        // "Löschkennziffer"	
                        sLine += createField("Löschkennziffer", string.Empty, 1, "0", AlignText.Right);

                        // After the closing asterisk, each CR and LF is replaced by one space, so
                        // a multi-line address or name still gives one record per line. The
                        // one-for-one replacement keeps the total line length unchanged.
                        sLine += "*";
                        // removen der carriage return
                        sLine = sLine.Replace('\r', ' ');
                        sLine = sLine.Replace('\n', ' ');

                        // As in Post, a writer is opened and disposed for each account line, so
                        // every record is flushed before the next account is examined.
                        using (StreamWriter sw = Functions.GetFileStream(PekoPath, true))
                        {
                            sw.WriteLine(sLine);
                        }
                        //end Generate Peko File

                    }
                }
            }
            return retVal;
        }




        #region private functions

        /// <summary>
        /// Builds one fixed-width field. A null value becomes empty, whitespace and then NUL
        /// characters are stripped from both ends, and the text is cut with Left or Right before
        /// AlignChar pads it to Places. For example, 123 with Places 9, padding 0 and right
        /// alignment gives 000000123.
        /// </summary>
        private string createField(string Fieldname, string Value, int Places, string AlignChar = " ", AlignText Alignment = AlignText.Left)
        {
            if (Value == null)
            {
                Value = string.Empty;
            }

            // trim string in text field
            Value = trimNullCharacters(Value.Trim());

            string returnValue;
            // Right alignment pads before the text and left alignment pads after it. Any Alignment
            // value other than Right behaves like Left.
            switch (Alignment)
            {
                case AlignText.Left:
                    Value = Value.Left(Places);
                    // Places - Value.Length must not be negative, or Enumerable.Repeat throws
                    // ArgumentOutOfRangeException, so the Left and Right helpers must return at
                    // most Places characters. AlignChar is repeated as a string and must be
                    // exactly one character for the field to be Places wide.
                    returnValue = Value + string.Concat(Enumerable.Repeat(AlignChar, Places - Value.Length));
                    break;
                case AlignText.Right:
                    Value = Value.Right(Places);
                    returnValue = string.Concat(Enumerable.Repeat(AlignChar, Places - Value.Length)) + Value;
                    break;
                default:
                    Value = Value.Left(Places);
                    returnValue = Value + string.Concat(Enumerable.Repeat(AlignChar, Places - Value.Length));
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Removes the character with code 0 from both ends only; NUL characters inside the text
        /// stay. Because createField trims whitespace first, "ab \0" becomes "ab " with its space
        /// kept.
        /// </summary>
        private string trimNullCharacters(string AText)
        {
            // remove null characters
            return AText.Trim(Convert.ToChar(0));
        }

        /// <summary>
        /// Keeps, in order, only the characters that char.IsNumber accepts, so 3120-A/5 becomes
        /// 31205. char.IsNumber also accepts Unicode number characters beyond 0-9, such as
        /// superscript digits, and those pass through. An empty input gives an empty string, and a
        /// null input throws when Length is read.
        /// </summary>
        private string deleteCharacters(string AString)
        {
            string retVal = string.Empty;
            //Delete other characters than numbers
            for (int cnt = 0; cnt < AString.Length; cnt++)
            {
                if (isNumeric(AString.Substring(cnt, 1)))
                {
                    retVal += AString.Substring(cnt, 1);
                }
            }

            return retVal;
        }

        /// <summary>
        /// True when every character satisfies char.IsNumber. An empty string also returns true,
        /// because All is true for an empty sequence, and a null value makes the LINQ call throw
        /// ArgumentNullException.
        /// </summary>
        private bool isNumeric(string value)
        {
            return value.All(char.IsNumber);
        }

        /// <summary>
        /// Renders a decimal as the digits of its two-decimal form without a separator, plus a
        /// trailing sign when Sign is set. Example: -1234.5 formats as -1234.50, loses the point
        /// and minus to give 123450, then becomes 123450-. A tax rate of 20 becomes 2000, which is
        /// 02000 in a 5-wide field. With Sign false, a negative value loses its sign entirely.
        /// </summary>
        private string createNumber(decimal Value, int DecimalPlaces = 0, bool Sign = false)
        {
            string retVal = string.Empty;
            //Prepare Decimal representation by removing seperator sign
            retVal = Value.ToString(fmtAmount);
            // Both separators are removed so the result is the same whether the current culture
            // writes a comma or a point. The format has no grouping, so no other commas can
            // appear.
            retVal = retVal.Replace(",", "");
            retVal = retVal.Replace(".", "");
            retVal = retVal.Replace("+", "");
            retVal = retVal.Replace("-", "");

            // The sign is taken from Value, not from the formatted text, so a negative value that
            // rounds to 0.00 still gets a minus: -0.001 gives 000-.
            if (Sign)
            {
                if (Value < 0)
                {
                    retVal += "-";
                }
                else
                {
                    retVal += "+";
                }
            }
            return retVal;
        }
        #endregion

    }
}

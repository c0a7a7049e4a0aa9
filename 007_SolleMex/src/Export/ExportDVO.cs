/*
 * Writes posting records to a comma-separated booking file at ExportPath and, when the first
 * posting line asks for it, to a personal-account file beside it. Post first hands the record to
 * WritePersonalAccountToFile, then appends one "110" line per posting line. Only while the export
 * file does not yet exist, it puts the header lines "1" and "100" before that line. The signed
 * running total in postingSum is shared across Post calls: Initialize clears it, and the record
 * flagged IsLastPosting closes the export with a "111" line holding that total and clears it
 * again. Every line is written by opening the file in append mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolleMex.Schema;

namespace SolleMex.Export
{
    public class ExportDVO : IAccountingExport
    {
        private const string fmtDate = "ddMMyyyy";
        private const string fmtAmount = "#########0.00";
        private const string fmtAccount = "0000000";
        private const string Char34 = "\"";
        /// <summary>
        /// Sum of the signed amounts written in "110" lines since the last reset; it is kept across
        /// Post calls so the closing "111" line covers every record of the export, not only the
        /// last one.
        /// </summary>
        private decimal postingSum;

        /// <summary>
        /// Target of the booking lines; the personal-account file name is derived from it, and
        /// whether it exists decides if header lines are written.
        /// </summary>
        public string ExportPath { get; set; }

        /// <summary>
        /// Call before the first Post of an export so that a total left over from an earlier run
        /// does not flow into the next "111" line.
        /// </summary>
        public void Initialize()
        {
            postingSum = 0M;
        }

        /// <summary>
        /// Returns true on every path; trouble with the file or the record surfaces only as an
        /// exception.
        /// </summary>
        public bool Post(cPostingRecord postingRecord)
        {
            bool flag = true;
            cPostingLine postingLine;
            string text = string.Empty;
            bool flag2 = false;
            bool flag3 = false;
            // Checked before the loop and again after every write, so the header pair is written
            // once, in front of the line that creates the file; a file already present from an
            // earlier call gets no new header.
            flag2 = File.Exists(ExportPath);
            DateTime postingDate = postingRecord.PostingHeader.DocumentDate;
            bool isDebitSplit = this.isDebitSplit(postingRecord);
            bool isCreditSplit = this.isCreditSplit(postingRecord);
            if (isDebitSplit && isCreditSplit)
            {
                isCreditSplit = false;
            }

            flag3 = false;
            // Personal accounts are written before any booking line of the record.
            WritePersonalAccountToFile(postingRecord);
            for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
            {
                postingLine = postingRecord.GetPostingLine(i);
                text = string.Empty;
                // Header pair: record "1" holds the client number, fiscal year, fiscal-year start
                // as dd.MM.yyyy, the two account lengths and the currency. Record "100" holds the
                // number range, a fixed 4, the document date as ddMMyyyy and its month number, and
                // the trailing NewLine puts the "110" line below them.
                if (!flag2)
                {
                    text += "1";
                    text = text + "," + postingRecord.PostingHeader.ClientNumber;
                    text = text + "," + postingRecord.PostingHeader.DVOFiscalYear;
                    string textLine = text;
                    text = textLine + "," + postingRecord.PostingHeader.FiscalYearBegin.ToString("dd.MM.yyyy");
                    text = text + "," + postingRecord.PostingHeader.SakoAccountLength.ToString();
                    text = text + "," + postingRecord.PostingHeader.PekoAccountLength.ToString();
                    text += ",EUR";
                    text += Environment.NewLine;
                    text += "100";
                    text = text + "," + postingRecord.PostingHeader.DocumentNumberRange;
                    text += ",4";
                    text = text + ",\"" + postingDate.ToString("ddMMyyyy") + "\"";
                    text = text + "," + postingDate.Month.ToString();
                    text += ",";
                    text += Environment.NewLine;
                }

                text += "110";
                // flag3 marks lines whose direction is turned: a revenue posting that is not a
                // credit note, or an expense posting that is one. For these the credit account is
                // written first and the amount negated, e.g. a revenue line of 100.00 with debit
                // 10000 and credit 8400 becomes "110,8400,10000,…,-100.00".
                flag3 = false;
                if (!postingLine.IsCreditNote && postingLine.PostingType == PostType.RevenuePosting)
                {
                    flag3 = true;
                }
                else if (postingLine.IsCreditNote && postingLine.PostingType == PostType.ExpensePosting)
                {
                    flag3 = true;
                }

                if (flag3)
                {
                    text = text + "," + postingLine.CreditAccount;
                    text = text + "," + postingLine.DebitAccount;
                }
                else
                {
                    text = text + "," + postingLine.DebitAccount;
                    text = text + "," + postingLine.CreditAccount;
                }

                text = text + ",\"" + postingDate.ToString("ddMMyyyy") + "\"";
                // Only the digits of the document number are kept, so "RE-45/17" goes out as
                // "4517".
                text = text + ",\"" + this.deleteCharacters(postingRecord.PostingHeader.DocumentNumber) + "\"";
                text = text + ",\"" + postingRecord.PostingHeader.ForeignDocumentNumber + "\"";
                if (flag3)
                {
                    // The format has no group separator, so the only comma it can produce is a
                    // culture's decimal separator; Replace turns "1234,50" into "1234.50" so the
                    // amount cannot split the field.
                    text = text + "," + (postingLine.PostingAmount * decimal.MinusOne).ToString("#########0.00").Replace(",", ".");
                    // postingSum takes the same signed value that was written, so the closing
                    // total matches the lines.
                    postingSum += postingLine.PostingAmount * decimal.MinusOne;
                }
                else
                {
                    text = text + "," + postingLine.PostingAmount.ToString("#########0.00").Replace(",", ".");
                    postingSum += postingLine.PostingAmount;
                }

                text = text + ",\"" + postingLine.TaxCode + "\"";
                // The country field is taken from the last two characters of the tax code, or left
                // empty.
                text = text + ",\"" + this.getCountryCodeFromTaxCode(postingLine.TaxCode) + "\"";
                text += ",";
                text = text + ",\"" + postingLine.VIT + "\"";
                text = text + "," + postingLine.CostCenter;
                // Empty fields, some quoted and some bare, hold the remaining column positions;
                // adding or removing one shifts every later column.
                text += ",\"\"";
                text += ",";
                text = text + "," + ExportDATEVCSV.createStringField(postingLine.PostingText);
                text += ",\"\"";
                text += ",";
                text += ",";
                text += ",";
                text += ",";
                text += ",";
                text += ",";
                text += ",\"\"";
                text += ",";
                text += ",";
                text += ",\"\"";
                text += ",\"\"";
                text += ",\"\"";
                text += ",\"\"";
                text += ",";
                text += ",";
                text += ",";
                text += ",\"\"";
                // The total line follows only the last line of the record flagged IsLastPosting.
                // It goes into the same write as that booking line, after a line break, and resets
                // postingSum for the next export.
                if (postingRecord.PostingHeader.IsLastPosting && i == postingRecord.NoOfPostingLines - 1)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        text += Environment.NewLine;
                    }

                    text += "111";
                    text = text + "," + postingSum.ToString("#########0.00").Replace(",", ".");
                    postingSum = 0M;
                }

                if (!string.IsNullOrEmpty(text))
                {
                    // A new writer is opened per line in append mode, so lines from earlier lines
                    // and earlier calls stay in the file.
                    using (StreamWriter streamWriter = Functions.GetFileStream(ExportPath, append: true))
                    {
                        streamWriter.WriteLine(text);
                    }
                }

                flag2 = File.Exists(ExportPath);
            }

            return flag;
        }

        /// <summary>
        /// Writes a "10" record to a "_Peko" file for each account number not yet in the
        /// semicolon-separated UsedPersonalAccounts list. For example, ExportPath out\dvo.csv gives
        /// out\dvo_Peko.csv.
        /// </summary>
        public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            bool flag = true;
            cPostingLine postingLine;
            string text = string.Empty;
            postingLine = postingRecord.GetPostingLine(0);
            text = string.Empty;
            if (postingLine.WritePekoFile)
            {
                string filePath = Path.GetDirectoryName(ExportPath) + "\\" + Path.GetFileNameWithoutExtension(ExportPath) + "_Peko" + Path.GetExtension(ExportPath);
                for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                {
                    string usedPersonalAccounts = postingLine.UsedPersonalAccounts;
                    postingLine = postingRecord.GetPostingLine(i);
                    postingLine.UsedPersonalAccounts = usedPersonalAccounts;
                    text = string.Empty;
                    List<string> list = postingLine.UsedPersonalAccounts.Split(';').ToList();
                    // An account already in the list is skipped, so a record whose lines share one
                    // account writes it once.
                    if (!list.Contains(postingLine.AccountNumber))
                    {
                        list.Add(postingLine.AccountNumber);
                        postingLine.UsedPersonalAccounts = string.Join(";", list);
                        text += "10";
                        // PadLeft fills with leading zeros, so "1234" becomes "0001234", the same
                        // account as in the booking lines.
                        text = text + "," + postingLine.AccountNumber.PadLeft(7, '0');
                        // Free-text values go through ExportDATEVCSV.createStringField, while
                        // short codes such as the VIT, salutation and country are only wrapped in
                        // quotes.
                        text = text + "," + ExportDATEVCSV.createStringField(postingLine.Matchcode.Left(39));
                        text += ",\"\"";
                        text = text + ",\"" + postingLine.PersonalAccount_VIT + "\"";
                        text += ",\"\"";
                        text += ",";
                        text = text + ",\"" + postingLine.Salutation + "\"";
                        text = text + "," + ExportDATEVCSV.createStringField(postingLine.CompanyName);
                        // The name column is last name, a space, then first name; with both empty
                        // a single space is passed on.
                        text = text + "," + ExportDATEVCSV.createStringField(postingLine.LastName + " " + postingLine.FirstName);
                        text += ",\"\"";
                        text += ",\"\"";
                        text = text + "," + ExportDATEVCSV.createStringField(postingLine.Adress);
                        text = text + ",\"" + postingLine.Country + "\"";
                        text = text + ",\"" + postingLine.PostalCode + "\"";
                        text = text + "," + ExportDATEVCSV.createStringField(postingLine.City);
                        text = text + ",\"" + postingLine.NationalBIC + "\"";
                        text = text + ",\"" + postingLine.BankAccountNumber + "\"";
                        text = text + "," + postingLine.DiscountPaymentPeriod1.ToString();
                        // Discount percentages get the same comma-to-dot treatment as amounts.
                        text = text + "," + postingLine.DiscountInPercent1.ToString("#########0.00").Replace(",", ".");
                        text = text + "," + postingLine.DiscountPaymentPeriod2.ToString();
                        text = text + "," + postingLine.DiscountInPercent2.ToString("#########0.00").Replace(",", ".");
                        text += ",";
                        text += ",";
                        text += ",";
                        text = text + ",\"" + postingLine.IBAN + "\"";
                        text = text + ",\"" + postingLine.InternationalBIC + "\"";
                        // Direct debit is written as a quoted "1" or "0".
                        if (postingLine.DirectDebit)
                        {
                            text += ",\"1\"";
                        }
                        else
                        {
                            text += ",\"0\"";
                        }

                        text += ",\"\"";
                        text += ",\"\"";
                        text += ",";
                        text += ",\"\"";
                        text += ",\"\"";
                        text += ",\"\"";
                        // Only the text before the first ';' goes out, so of two addresses joined
                        // by ';' the second is dropped.
                        List<string> list2 = postingLine.EMail.Split(';').ToList();
                        if (list2.Count > 0)
                        {
                            text = text + ",\"" + list2[0] + "\"";
                        }
                        else
                        {
                            text = text + ",\"" + postingLine.EMail + "\"";
                        }

                        text += ",\"\"";
                        text += ",\"\"";
                        // The Peko file is reopened in append mode per account, so accounts from
                        // earlier records stay in it.
                        using (StreamWriter streamWriter = Functions.GetFileStream(filePath, append: true))
                        {
                            streamWriter.WriteLine(text);
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// True when the record has two or more lines that all share one debit account: 1200, 1200,
        /// 1200 gives true, and 1200, 1200, 1300 gives false. A single line gives false, and with
        /// no lines the loop does not run and the result stays true.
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
                    if (i != 0 && pRecord.GetPostingLine(i).DebitAccount != pRecord.GetPostingLine(i - 1).DebitAccount)
                    {
                        result = false;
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
                    if (i != 0 && pRecord.GetPostingLine(i).CreditAccount != pRecord.GetPostingLine(i - 1).CreditAccount)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the result from the characters of AString that pass isNumeric, one at a time; a
        /// string with no digits yields an empty string.
        /// </summary>
        private string deleteCharacters(string AString)
        {
            string text = string.Empty;
            for (int i = 0; i < AString.Length; i++)
            {
                if (isNumeric(AString.Substring(i, 1)))
                {
                    text += AString.Substring(i, 1);
                }
            }

            return text;
        }

        /// <summary>
        /// char.IsNumber accepts any Unicode number character, not only 0–9, and All returns true
        /// for an empty string.
        /// </summary>
        private bool isNumeric(string value)
        {
            return value.All(char.IsNumber);
        }

        /// <summary>
        /// Returns the last two characters of a 4- or 5-character tax code when both are
        /// non-numeric, and an empty string otherwise: "123AB" gives "AB" and "12XY" gives "XY",
        /// while "12X3" and any 3-character code give "".
        /// </summary>
        private string getCountryCodeFromTaxCode(string taxCode)
        {
            string text = string.Empty;
            if (taxCode.Length == 5)
            {
                if (!isNumeric(taxCode.Substring(3, 1)) && !isNumeric(taxCode.Substring(4, 1)))
                {
                    text = taxCode.Substring(3, 1) + taxCode.Substring(4, 1);
                    return text;
                }

                text = string.Empty;
                return text;
            }

            if (taxCode.Length == 4)
            {
                if (!isNumeric(taxCode.Substring(2, 1)) && !isNumeric(taxCode.Substring(3, 1)))
                {
                    text = taxCode.Substring(2, 1) + taxCode.Substring(3, 1);
                    return text;
                }

                text = string.Empty;
                return text;
            }

            text = string.Empty;
            return text;
        }
    }
}

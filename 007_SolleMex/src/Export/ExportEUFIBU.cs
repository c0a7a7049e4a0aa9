/*
 * Writes posting records as tab-separated lines to ExportPath, one line per posting line with no
 * header or total line, and writes personal accounts to separate debtor and creditor files beside
 * it. Post decides once per record whether the debit or the credit side is split. It then builds
 * each line with "*" in place of a repeated split account, a tax amount brought to the sign of the
 * posting and a net amount. After every posting line it calls WritePersonalAccountToFile for the
 * whole record; the semicolon-separated UsedPersonalAccounts list is handed from line to line, and
 * an account already in it is not written again. All writes append, opening the file per line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolleMex.Schema;

namespace SolleMex.Export
{
    public class ExportEUFIBU : IAccountingExport
    {
        private const string fmtDate = "dd.MM.yyyy";
        private const string fmtAmount = "#########0.00";
        private const string TAB = "\t";

        public string ExportPath { get; set; }

        /// <summary>
        /// No running state is kept here, so there is nothing to reset between exports.
        /// </summary>
        public void Initialize()
        {
        }

        public bool Post(cPostingRecord postingRecord)
        {
            bool flag = true;
            cPostingLine postingLine;
            string value = string.Empty;
            bool debitSplit = isDebitSplit(postingRecord);
            bool creditSplit = isCreditSplit(postingRecord);
            // When both sides are splits, only the debit side is marked, so the credit account
            // appears on every line.
            if (debitSplit && creditSplit)
            {
                creditSplit = false;
            }

            for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
            {
                postingLine = postingRecord.GetPostingLine(i);
                value = string.Empty;
                value = postingLine.EUFIBUPostingType;
                string text = value;
                // A line starts with the line's EUFIBU posting type, the document date as
                // dd.MM.yyyy and the document number as it stands.
                value = text + "\t" + postingRecord.PostingHeader.DocumentDate.ToString("dd.MM.yyyy");
                value = value + "\t" + postingRecord.PostingHeader.DocumentNumber;
                // On split records the shared account is written only on the first line, and later
                // lines get "*": debit 1200 on three lines with different credits gives 1200, *, *
                // in the debit column.
                if (debitSplit && i != 0)
                {
                    value += "\t*";
                }
                else
                {
                    value = value + "\t" + postingLine.DebitAccount;
                }

                if (creditSplit && i != 0)
                {
                    value += "\t*";
                }
                else
                {
                    value = value + "\t" + postingLine.CreditAccount;
                }

                value = value + "\t" + postingLine.PostingText;
                // Amount and tax rate use the current culture's decimal separator; no replacement
                // is done here.
                value = value + "\t" + postingLine.PostingAmount.ToString("#########0.00");
                value = value + "\t" + postingLine.TaxRate.ToString("#########0.00");
                decimal num = 0M;
                decimal num2 = 0M;
                decimal num3 = 0M;
                // num is the input tax and num2 the output tax. Each is flipped to the sign of
                // PostingAmount when the signs differ, e.g. an amount of -119.00 with tax 19.00
                // gives -19.00; with a zero amount neither is changed.
                num = postingLine.InputTaxAmount;
                num2 = postingLine.TaxAmount;
                if (num < 0M && postingLine.PostingAmount > 0M)
                {
                    num *= decimal.MinusOne;
                }
                else if (num > 0M && postingLine.PostingAmount < 0M)
                {
                    num *= decimal.MinusOne;
                }

                if (num2 < 0M && postingLine.PostingAmount > 0M)
                {
                    num2 *= decimal.MinusOne;
                }
                else if (num2 > 0M && postingLine.PostingAmount < 0M)
                {
                    num2 *= decimal.MinusOne;
                }

                // Expense lines write the input tax and revenue lines the output tax. Other types
                // take the output tax if it is non-zero, else the input tax, else 0.00. num3 is
                // the net amount left after that tax, e.g. 119.00 - 19.00 = 100.00.
                switch (postingLine.PostingType)
                {
                    case PostType.ExpensePosting:
                        value = value + "\t" + num.ToString("#########0.00");
                        num3 = postingLine.PostingAmount - num;
                        break;
                    case PostType.RevenuePosting:
                        value = value + "\t" + num2.ToString("#########0.00");
                        num3 = postingLine.PostingAmount - num2;
                        break;
                    default:
                        {
                            if (num2 != 0M)
                            {
                                value = value + "\t" + num2.ToString("#########0.00");
                                num3 = postingLine.PostingAmount - num2;
                                break;
                            }

                            if (num != 0M)
                            {
                                value = value + "\t" + num.ToString("#########0.00");
                                num3 = postingLine.PostingAmount - num;
                                break;
                            }

                            value = value + "\t" + 0M.ToString("#########0.00");
                            num3 = postingLine.PostingAmount;
                            break;
                        }
                }

                // The cost-center block, ending in "F" and the net amount, is added only when a
                // cost center is set; without it the line has fewer columns before "EUR".
                if (!string.IsNullOrEmpty(postingLine.CostCenter))
                {
                    value = value + "\t" + postingLine.CostCenter.Left(7);
                    value += "\t";
                    value += "\t";
                    value += "\t";
                    value += "\t";
                    value += "\t";
                    value = value + "\t" + postingLine.PostingText.Left(40);
                    value += "\t";
                    value += "\tF";
                    value = value + "\t" + num3.ToString("#########0.00");
                }

                value += "\tEUR";
                value += "\t";
                string empty = string.Empty;
                // Payment terms become one string of two-character parts: net days, discount days
                // 1, discount percent 1 times ten, discount days 2, discount percent 2 times ten.
                // Net 30 days and 2 % within 10 days give "30" "10" "20" "00" "00", that is
                // "3010200000". With all five zero the column stays empty.
                if (postingRecord.PostingHeader.NetPaymentPeriod != 0 || postingRecord.PostingHeader.DiscountPaymentPeriod1 != 0 || postingRecord.PostingHeader.DiscountInPercent1 != 0M || postingRecord.PostingHeader.DiscountPaymentPeriod2 != 0 || postingRecord.PostingHeader.DiscountInPercent2 != 0M)
                {
                    empty += postingRecord.PostingHeader.NetPaymentPeriod.ToString("D2").Left(2);
                    empty += postingRecord.PostingHeader.DiscountPaymentPeriod1.ToString("D2").Left(2);
                    // Convert.ToInt32 rounds to the nearest integer with halves going to even, so
                    // 2.25 % becomes 22.
                    empty += Convert.ToInt32(postingRecord.PostingHeader.DiscountInPercent1 * 10M).ToString("D2").Left(2);
                    empty += postingRecord.PostingHeader.DiscountPaymentPeriod2.ToString("D2").Left(2);
                    empty += Convert.ToInt32(postingRecord.PostingHeader.DiscountInPercent2 * 10M).ToString("D2").Left(2);
                }

                value = value + "\t" + empty;
                value += "\t";
                value = value + "\t" + postingRecord.PostingHeader.UnpaidItemNumber;
                // Lines of type "U" are built but not written; the personal-account pass below
                // still runs for them.
                if (postingLine.EUFIBUPostingType != "U")
                {
                    using (StreamWriter streamWriter = Functions.GetFileStream(ExportPath, append: true))
                    {
                        streamWriter.WriteLine(value);
                    }
                }

                // Runs once per posting line, and each run goes over all lines of the record.
                WritePersonalAccountToFile(postingRecord);
            }

            return flag;
        }

        public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            bool flag = true;
            cPostingLine postingLine;
            string text = string.Empty;
            postingLine = postingRecord.GetPostingLine(0);
            text = string.Empty;
            if (postingLine.WritePekoFile)
            {
                string path = Path.GetDirectoryName(ExportPath) + "\\" + Path.GetFileNameWithoutExtension(ExportPath) + "_DEBI" + Path.GetExtension(ExportPath);
                string path2 = Path.GetDirectoryName(ExportPath) + "\\" + Path.GetFileNameWithoutExtension(ExportPath) + "_KRED" + Path.GetExtension(ExportPath);
                for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                {
                    // The list of accounts already written is handed on from the line before;
                    // line 0 takes it from the last line, so it survives from one call to the next.
                    string usedPersonalAccounts = postingRecord.GetPostingLine((i + postingRecord.NoOfPostingLines - 1) % postingRecord.NoOfPostingLines).UsedPersonalAccounts;
                    postingLine = postingRecord.GetPostingLine(i);
                    postingLine.UsedPersonalAccounts = usedPersonalAccounts;
                    bool flag2;
                    // A line touching a debtor account goes to the debtor file even if its other
                    // side is a creditor. Only a creditor without a debtor goes to the creditor
                    // file, and lines with neither also fall back to the debtor file.
                    if (postingLine.DebitAccountType == AccountType.DebtorAccount || postingLine.CreditAccountType == AccountType.DebtorAccount)
                    {
                        flag2 = true;
                    }
                    else if (postingLine.DebitAccountType == AccountType.CreditorAccount || postingLine.CreditAccountType == AccountType.CreditorAccount)
                    {
                        flag2 = false;
                    }
                    else
                    {
                        flag2 = true;
                    }

                    text = string.Empty;
                    List<string> list = postingLine.UsedPersonalAccounts.Split(';').ToList();
                    // Empty or null account numbers are skipped and never added to the list; an
                    // account already listed is skipped, so each account is written once.
                    if (!list.Contains(postingLine.AccountNumber) && !string.IsNullOrEmpty(postingLine.AccountNumber))
                    {
                        list.Add(postingLine.AccountNumber);
                        postingLine.UsedPersonalAccounts = string.Join(";", list);
                        text = postingLine.AccountNumber;
                        // Each value passes through Left with its own column limit, such as 8 for
                        // the match code and 40 for the company name.
                        text = text + "\t" + postingLine.Matchcode.Left(8);
                        text = text + "\t" + postingLine.CompanyName.Left(40);
                        text += "\t";
                        text = text + "\t" + postingLine.Adress.Left(30);
                        text = text + "\t" + postingLine.PostalCode.Left(6);
                        text = text + "\t" + postingLine.City.Left(30);
                        text = text + "\t" + postingLine.Country.Left(3);
                        // Empty tab columns hold positions that are not filled here; removing or
                        // adding one shifts every later value.
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text = text + "\t" + postingLine.NationalBIC.Left(8);
                        text = text + "\t" + postingLine.BankAccountNumber.Left(8);
                        text = text + "\t" + postingLine.DiscountPaymentPeriod1.ToString();
                        text = text + "\t" + postingLine.NetPaymentPeriod.ToString();
                        // The "0.##" format writes 2.50 as 2.5 and 3 as 3, using the culture's
                        // decimal separator.
                        text = text + "\t" + postingLine.DiscountInPercent1.ToString("0.##");
                        text += "\t0";
                        text = text + "\t" + postingLine.PersonalAccount_VIT;
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text = text + "\t" + postingLine.ContactPerson.Left(40);
                        text += "\t";
                        text = text + "\t" + postingLine.PhoneNumber.Left(20);
                        text = text + "\t" + postingLine.Fax.Left(20);
                        text = text + "\t" + postingLine.EMail.Left(40);
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text = text + "\t" + postingLine.IBAN.Left(34);
                        text += "\t";
                        text = text + "\t" + postingLine.CessionComment.Left(120);
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        text += "\t";
                        // flag2 chooses the target file, and each account opens that file again in
                        // append mode.
                        if (flag2)
                        {
                            using (StreamWriter streamWriter = Functions.GetFileStream(path, append: true))
                            {
                                streamWriter.WriteLine(text);
                            }
                        }
                        else
                        {
                            using (StreamWriter streamWriter2 = Functions.GetFileStream(path2, append: true))
                            {
                                streamWriter2.WriteLine(text);
                            }
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// True when there are two or more lines that all share one debit account. A single line
        /// gives false, and zero lines leave it true because the loop does not run.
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
        /// Same check as isDebitSplit, applied to the credit account.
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
    }
}

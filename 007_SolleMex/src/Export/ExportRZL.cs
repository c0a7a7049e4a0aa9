/*
 * Turns a posting record into semicolon-separated lines written to the file at ExportPath. When
 * the first posting line asks for it, the lines' personal accounts are first written to a
 * companion file. If a multi-line record shares one debit or one credit account, Post writes one
 * collective line with the summed total and then one line per posting line; otherwise it writes
 * two mirrored lines per posting line. Column values depend on posting type, the credit-note flag
 * and EG, third-country or reverse-charge state. Post also writes back to the objects it reads: it
 * may swap a line's accounts, fill an empty TaxCountry and shorten the header's
 * ForeignDocumentNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SolleMex.Schema;

namespace SolleMex.Export
{
  /// <summary>
  /// Export target behind IAccountingExport. Its only instance state is ExportPath, so nothing else
  /// carries over from one Post call to the next inside this class.
  /// </summary>
  public class ExportRZL : IAccountingExport
	{
		#region "Properties"

		/// <summary>
		/// Path of the main export file, handed to Functions.GetFileStream for every written line.
		/// WritePersonalAccountToFile builds the companion file name from its directory, base name
		/// and extension. With a bare file name, GetDirectoryName yields an empty string and the
		/// companion path begins with a backslash.
		/// </summary>
		public string ExportPath { get; set; }

		#endregion

		#region "Private Field"

		/// <summary>
		/// Document date format: two-digit day, two-digit month and four-digit year with no
		/// separators, giving an eight-character field.
		/// </summary>
		const string fmtDate = "ddMMyyyy";
		/// <summary>
		/// Used only to test a tax rate's leading characters. Under a culture with a comma decimal
		/// separator, 19.95 formats as 19,95, whose first four characters are 19,9. Monetary
		/// amounts use the separate literal pattern ###0.00 instead.
		/// </summary>
		const string fmtAmount = "#########0.00";
		/// <summary>
		/// Output format for tax rates: up to two decimals with trailing zeros dropped. 7.00 gives
		/// 7 and, under a comma culture, 19.50 gives 19,5.
		/// </summary>
		const string fmtDecimal = "0.##";
		/// <summary>
		/// Numeric account-type values. AccountTypeCreditor is compared with a posting line's
		/// AccountType to choose the amount columns of expense lines in the two-line layout.
		/// </summary>
		const int AccountTypeCreditor = 7;
    const int AccountTypeDebtor = 5;

    #endregion

    #region "Public Methods"

    /// <summary>
    /// Required by the export interface but holds no setup, so calling it or not changes nothing in
    /// Post.
    /// </summary>
    public void Initialize()
		{
			// do nothing
		}



		/// <summary>
		/// Writes one posting record and returns true. Failures surface as exceptions from the
		/// record, formatting or file calls, not as a false result. Each output line is written and
		/// its writer disposed before the next line is assembled, so lines are emitted one by one
		/// in posting-line order.
		/// </summary>
		public bool Post(cPostingRecord postingRecord)
		{
        

        // Never set to false below, so Post returns true whenever it returns at all.
        bool res = true;
        cPostingLine postingLine;
        // buffer collects one output line at a time and is emptied after each write. buffer2 holds
        // the second 40-character slice of a posting text.
        string buffer = string.Empty;
        string buffer2 = string.Empty;
        // AllSameAccount decides the layout: true gives a collective line plus one line per
        // posting line, false gives two lines per posting line. Both Same flags start true, so a
        // one-line record keeps both true. AllSameAccount still stays false for it, because only
        // records with more than one line are examined.
        bool AllSameAccount = false;
        bool SameDebitAccount = true;
        bool SameCreditAccount = true;
        // helpAccount is scratch space for swapping a line's debit and credit accounts.
        // helpPostingLine is used only in the comparison pass.
        string helpAccount;
        cPostingLine helpPostingLine;
        // Debit and credit account of the first line. They are compared against every later line,
        // and transfers reuse them as the collective line's account field.
        string referenceDebit = string.Empty;
        string referenceCredit = string.Empty;

        // Records with one line skip the comparison and always take the two-lines-per-posting
        // layout.
        if (postingRecord.NoOfPostingLines > 1)
        {
          for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
          {
            helpPostingLine = postingRecord.GetPostingLine(i);
            // The first line only sets the references. It cannot disagree with itself, so the
            // flags can only be cleared from the second line on.
            if (i == 0) // get reference debit credit
            {
              referenceDebit = helpPostingLine.DebitAccount;
              referenceCredit = helpPostingLine.CreditAccount;
            }
            else
            {
              // A single differing line clears the matching flag for the whole record. For
              // example, debit accounts 1200, 1200, 1300 clear SameDebitAccount while leaving the
              // credit check untouched.
              if (referenceDebit != helpPostingLine.DebitAccount)
              {
                SameDebitAccount = false;
              }
              if (referenceCredit != helpPostingLine.CreditAccount)
              {
                SameCreditAccount = false;
              }
            }
          }
          // Agreement on either side is enough. Lines with debits 1200, 1200 and credits 8400,
          // 8300 still count as sharing an account through the common debit. The single | works
          // like || here because both operands are plain booleans.
          if (SameDebitAccount | SameCreditAccount)
          {
            AllSameAccount = true;
          }
        }

        // Get TotalAmount
        decimal totalAmount = 0m;

        // The total is built only for the collective layout, where it fills the amount column of
        // the collective line. In the other layout it stays zero and is never written.
        if (AllSameAccount == true)
        {
          for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
          {
            postingLine = postingRecord.GetPostingLine(i);

            // Net lines add their tax on top unless they are EG postings. Net 100 with tax 19 adds
            // 119, while an EG line with net 100 adds only 100.
            if (postingLine.NetPosting)
            {
              // An EG-amount line with negative tax contributes only its net amount, like an EG
              // posting. An EG-amount line with tax of zero or more that is not an EG posting
              // still takes the net-plus-tax path.
              if (postingLine.IsEGPostingAmount && postingLine.TaxAmount < 0)
              {
                totalAmount = totalAmount + postingLine.PostingAmount;
              }
              else if (postingLine.IsEGPosting)
              {
                totalAmount = totalAmount + postingLine.PostingAmount;
              }
              else
              {
                totalAmount = totalAmount + postingLine.PostingAmount + postingLine.TaxAmount;
              }
            }
            else
            {
              // Gross lines already include their tax, so PostingAmount is added as is. Two gross
              // lines of 119 and 59.50 total 178.50.
              totalAmount = totalAmount + postingLine.PostingAmount;
            }
          }
        }

        //Write Personal Account To File
        WritePersonalAccountToFile(postingRecord);

        // Runs after the companion personal-account file has been written. The header's
        // ForeignDocumentNumber is cut to 19 characters on the header object itself, and every
        // output line applies Left(19) again when writing that field.
        if (postingRecord.PostingHeader.ForeignDocumentNumber.Length > 19)
        {
          postingRecord.PostingHeader.ForeignDocumentNumber = postingRecord.PostingHeader.ForeignDocumentNumber.Left(19);
        }


        // Export lines now
        for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
        {
          // Each line's amounts are derived from scratch. The per-line locals below are reset,
          // while the Same flags, the references and the total carry across iterations.
          postingLine = postingRecord.GetPostingLine(i);
          buffer = string.Empty;
          // PostingAmount ends as the net figure, PostingAmountInclTax as the gross figure and
          // TaxAmount as the tax. Each may be re-signed or exchanged later, depending on layout
          // and credit-note state.
          decimal PostingAmount = 0m;
          decimal PostingAmountInclTax = 0m;
          decimal TaxAmount = 0m;

          // For net lines PostingAmount is already net, so the gross figure is built by adding the
          // tax.
          if (postingLine.NetPosting == true) // NetPosting
          {
            // An EG credit note keeps the gross equal to the net. Net 100 with tax 19 gives
            // PostingAmount 100, PostingAmountInclTax 100 and TaxAmount 19.
            if (postingLine.IsCreditNote == true && postingLine.IsEGPosting)
            {
              PostingAmount = postingLine.PostingAmount;
              PostingAmountInclTax = postingLine.PostingAmount;
              TaxAmount = postingLine.TaxAmount;
            }
            else
            {
              // Regular net line: net 100 with tax 19 gives PostingAmount 100,
              // PostingAmountInclTax 119 and TaxAmount 19.
              PostingAmount = postingLine.PostingAmount;
              PostingAmountInclTax = postingLine.PostingAmount + postingLine.TaxAmount;
              TaxAmount = postingLine.TaxAmount;
            }


          }
          else
          {
            // Gross lines: PostingAmount already carries tax, so it becomes the inclusive figure
            // and the net is derived below by removing the tax.
            PostingAmountInclTax = postingLine.PostingAmount;

            // This path handles output tax without input tax. A line with neither, or with input
            // tax, goes to the input-tax path further down, where input tax is used instead.
            if (postingLine.TaxAmount != 0 && postingLine.InputTaxAmount == 0)
            {
              // Credit note with negative tax and positive amount: the absolute tax is subtracted,
              // so 119 with tax -19 gives 100.
              if (postingLine.IsCreditNote == true && postingLine.TaxAmount < 0 && postingLine.PostingAmount > 0)
              {
                PostingAmount = postingLine.PostingAmount - (postingLine.TaxAmount * -1);
              }
              else if (postingLine.IsCreditNote == true && postingLine.TaxAmount > 0 && postingLine.PostingAmount < 0)
              {
                // Credit note with positive tax on a negative amount: the tax is added back, so
                // -119 with tax 19 gives -100.
                PostingAmount = postingLine.PostingAmount - (postingLine.TaxAmount * -1);
              }
              else
              {
                // Expense and discounted clearing lines with negative tax and positive amount also
                // strip the absolute tax: 119 with tax -19 gives 100, where plain subtraction
                // would give 138.
                if (postingLine.TaxAmount < 0 && (postingLine.PostingType == PostType.ExpensePosting || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount) && postingLine.PostingAmount > 0)
                {
                  PostingAmount = postingLine.PostingAmount - (postingLine.TaxAmount * -1);
                }
                else
                {
                  // All remaining cases subtract the signed tax: 119 with 19 gives 100, and -119
                  // with -19 gives -100.
                  PostingAmount = postingLine.PostingAmount - postingLine.TaxAmount;
                }
              }

              
              // For non-credit notes the tax follows the amount's sign: amount -119 with tax 19
              // yields TaxAmount -19, while a credit note keeps 19. Every other sign combination
              // keeps the tax as it is.
              if (postingLine.PostingAmount < 0 && postingLine.TaxAmount > 0)
              {
                if (postingLine.IsCreditNote == true)
                {
                  TaxAmount = postingLine.TaxAmount;
                }
                else
                {
                  TaxAmount = postingLine.TaxAmount * -1;
                }
              }
              else
              {
                TaxAmount = postingLine.TaxAmount;
              }
              
              
            }
            else
            {
              // Input-tax path, also taken when both tax fields are zero. In that case
              // PostingAmount equals the gross amount and TaxAmount is zero in every sub-branch.
              if (postingLine.IsCreditNote == true && postingLine.InputTaxAmount < 0)
              {
                // Credit note with negative input tax: 119 with input tax -19 gives 100.
                PostingAmount = postingLine.PostingAmount - (postingLine.InputTaxAmount * -1);
              }
              else if (postingLine.IsCreditNote == true && postingLine.InputTaxAmount > 0 && postingLine.PostingAmount < 0)
              {
                // Credit note with positive input tax on a negative amount: -119 with input tax 19
                // gives -100.
                PostingAmount = postingLine.PostingAmount - (postingLine.InputTaxAmount * -1);
              }
              else
              {
                // Under reverse charge the amount is kept unchanged. Otherwise PostingAmount ends
                // as the amount minus input tax, so 119 with input tax 19 gives 100.
                if (postingRecord.PostingHeader.ReverseCharge == true)
                  {
                    PostingAmount = postingLine.PostingAmount;
                  }
                  else
                  {
                    PostingAmount = postingLine.PostingAmount + postingLine.InputTaxAmount;
                    PostingAmount = postingLine.PostingAmount - postingLine.InputTaxAmount;
                  }
              }
              // Whichever branch set PostingAmount, TaxAmount carries the input tax here.
              TaxAmount = postingLine.InputTaxAmount;
            }



          }

          // Collective layout: the first iteration writes the collective line and then the first
          // posting line's own line. Later iterations write only their own line.
          if (AllSameAccount == true)
          {
            // Expense credit notes swap debit and credit on the line object returned by
            // GetPostingLine, so the account fields written below use the swapped values. With a
            // positive gross the tax is also made non-positive, so 19 becomes -19.
            if (postingLine.IsCreditNote == true)
            {
              if (PostingAmountInclTax > 0 && postingLine.PostingType == PostType.ExpensePosting)
              {
                if (TaxAmount > 0)
                {
                  TaxAmount = TaxAmount * -1;
                }
                helpAccount = postingLine.DebitAccount;
                postingLine.DebitAccount = postingLine.CreditAccount;
                postingLine.CreditAccount = helpAccount;
              }
              else if (PostingAmountInclTax < 0 && postingLine.PostingType == PostType.ExpensePosting)
              {
                helpAccount = postingLine.DebitAccount;
                postingLine.DebitAccount = postingLine.CreditAccount;
                postingLine.CreditAccount = helpAccount;
              }
            }

            // Collective line, written once per record. Its first field is an account taken from
            // the first line or the shared reference, and its amount columns carry totalAmount
            // rather than a single line's amount.
            if (i == 0)
            {
              // Transfers write the shared reference account, with debit taking precedence when
              // both sides are shared. The collective layout guarantees that at least one flag is
              // set, so the account field is always present for transfers.
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                if (SameDebitAccount == true)
                {
                  buffer += referenceDebit + ";";
                }
                else if (SameCreditAccount == true)
                {
                  buffer += referenceCredit + ";";
                }

                // The account-type field after the account is written as 0 in each posting-type
                // block of the collective line.
                buffer += "0" + ";"; // AccountType
              }

              // Revenue lines write the first line's credit account for credit notes with a
              // positive amount or with a shared credit side, otherwise its debit account. This
              // equals the reference only on the side that is actually shared.
              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                if (postingLine.IsCreditNote == true && postingLine.PostingAmount > 0)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
                else if (postingLine.IsCreditNote == true && SameCreditAccount == true)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
                else
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
              }

              // Expense lines write the credit account in both branches. After the credit-note
              // swap above, that field holds what was the line's debit account.
              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                if (postingLine.IsCreditNote == true && postingLine.PostingAmount > 0)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
                else
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
              }

              // Plain clearing writes the credit account when both sides are shared and the debit
              // account when only the debit is shared. Discounted clearing always writes the
              // credit account.
              if (postingLine.PostingType == PostType.ClearUnpaidAmount || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
              {
                if (SameCreditAccount == true && SameDebitAccount == true && postingLine.PostingType == PostType.ClearUnpaidAmount)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
                else if (SameDebitAccount == true && postingLine.PostingType == PostType.ClearUnpaidAmount)
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
                else
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += "0" + ";"; // AccountType
                }
              }

              // Creditor discount clearing writes the debit account.
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
              {
                buffer += postingLine.DebitAccount + ";";
                buffer += "0" + ";"; // AccountType
              }
              // Leading fields shared by every output line after the two account fields: open-item
              // number, document date, an empty field and the fixed currency EUR.
              buffer += postingRecord.PostingHeader.UnpaidItemNumber + ";";
              buffer += (postingRecord.PostingHeader.DocumentDate.ToString(fmtDate)) + ";";
              buffer += ";";
              buffer += "EUR;";

              // Credit note with positive amount: the total goes to the second amount column for
              // revenue and discounted clearing, and to the first for expense and creditor
              // clearing. The third column stays 0,00. The literal zeros use a comma, which is
              // what ###0.00 produces under a comma culture.
              if (postingLine.IsCreditNote == true && postingLine.PostingAmount > 0)
              {
                if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
                {
                  if (SameDebitAccount == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";

                  }
                  else if (SameCreditAccount == true)
                  {
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                }

                if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
                {
                  buffer += "0,00" + ";";
                  buffer += (totalAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                }

                if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
                {
                  buffer += (totalAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += "0,00" + ";";
                }

                if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
                {
                  buffer += "0,00" + ";";
                  buffer += (totalAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                }

                if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
                {
                  buffer += (totalAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += "0,00" + ";";
                }
              }
              else
              {
                // Outside the positive credit-note case, a credit note whose amount and tax carry
                // the same sign has its tax negated, so -119 with tax -19 turns TaxAmount into 19.
                // This changed value is reused on the first posting line's own line written next.
                if (postingLine.IsCreditNote == true && Math.Sign(postingLine.PostingAmount) == Math.Sign(TaxAmount))
                {
                  TaxAmount = TaxAmount * -1;
                }

                // Transfers reverse the credit-note placement: a shared debit puts the total in
                // the first column, a shared credit in the second.
                if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
                {
                  if (SameDebitAccount == true)
                  {
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                  else if (SameCreditAccount == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                }

                // Revenue totals go to the first column, or to the second for credit notes with a
                // negative amount.
                if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
                {
                  if (postingLine.IsCreditNote == true && postingLine.PostingAmount < 0)
                  {
                    buffer += "0,00" + ";";
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                  else
                  {
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                }

                // Expense totals go to the second column, or to the first for credit notes with a
                // negative amount.
                if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
                {
                  if (postingLine.IsCreditNote == true && postingLine.PostingAmount < 0)
                  {
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                  else
                  {
                    buffer += "0,00" + ";";
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                }

                // Clearing lines put the total in the second column. The one exception is plain
                // clearing with only the debit shared, a personal asset debit and a debtor credit,
                // which uses the first column.
                if (postingLine.PostingType == PostType.ClearUnpaidAmount || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
                {
                  if (SameCreditAccount == true && SameDebitAccount == true && postingLine.PostingType == PostType.ClearUnpaidAmount)
                  {
                    buffer += "0,00" + ";";
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                  else if (SameDebitAccount == true && postingLine.PostingType == PostType.ClearUnpaidAmount)
                  {
                    if (postingLine.DebitAccountType == AccountType.PersonalAssetAccount && postingLine.CreditAccountType == AccountType.DebtorAccount)
                    {
                      buffer += (totalAmount.ToString("###0.00")) + ";";
                      buffer += "0,00" + ";";
                      buffer += "0,00" + ";";
                    }
                    else
                    {
                      buffer += "0,00" + ";";
                      buffer += (totalAmount.ToString("###0.00")) + ";";
                      buffer += "0,00" + ";";
                    }
                  }
                  else
                  {
                    buffer += "0,00" + ";";
                    buffer += (totalAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }

                }

                // Creditor discount clearing puts the total in the first column.
                if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
                {
                  buffer += (totalAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += "0,00" + ";";
                }

              }
              // Three fields left empty on every line of this export.
              buffer += ";"; // ReverseChargeTax1
              buffer += ";"; // ReverseChargeTax2
              buffer += ";"; // TaxCode
              // Cost center of the first posting line, written on the collective line for the
              // whole record.
              buffer += postingLine.CostCenter + ";";
              // Only the first two characters of the header's number range are written.
              buffer += (postingRecord.PostingHeader.DocumentNumberRange.Left(2)) + ";";
              buffer += postingRecord.PostingHeader.DocumentNumber + ";";
              // An empty or null TaxCountry is replaced by 1 on the line object, so later lines
              // built from the same object see 1 as well.
              if (string.IsNullOrEmpty(postingLine.TaxCountry))
              {
                postingLine.TaxCountry = "1";
              }
              buffer += (postingLine.TaxCountry) + ";";

              if (postingLine.IsEGPosting == true)
              {
                if (postingLine.PostingType == PostType.RevenuePosting || postingLine.PostingType == PostType.ExpensePosting)
                {
                  if (postingLine.TaxRate > 0)
                  {
                    // Rates whose two-decimal form starts with 19,9 are written as 20; for
                    // example, 19.95 formats as 19,95 under a comma culture. Any other positive
                    // rate goes through fmtDecimal, so 7 is written as 7.
                    if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
                    {
                      buffer += "20;";
                    }
                    else
                    {
                      buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                    }
                  }
                  else
                  {
                    // An EG revenue or expense line with a zero or negative rate falls back to the
                    // service flag: 03 when MiscellaneousService is set, 02 otherwise.
                    if (postingLine.MiscellaneousService == true)
                    {
                      buffer += "03;";
                    }
                    else
                    {
                      buffer += "02;";
                    }
                  }
                }
                else
                {
                  if (postingLine.MiscellaneousService == true)
                  {
                    buffer += "03;";
                  }
                  else
                  {
                    buffer += "02;";
                  }
                }
              }
              else if (postingLine.IsThirdCountryPosting)
              {
                // Third-country lines that are not EG write 00 for miscellaneous services and 01
                // otherwise.
                if (postingLine.MiscellaneousService == true)
                {
                  buffer += "00;";
                }
                else
                {
                  buffer += "01;";
                }
              }
              else if (postingRecord.PostingHeader.ReverseCharge == true)
              {
                // Reverse charge on a non-EG, non-third-country line writes the expense rate
                // through the same 19,9 test, and 01 for every other posting type.
                if (postingLine.PostingType == PostType.ExpensePosting)
                {
                  if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
                  {
                    buffer += "20;";
                  }
                  else
                  {
                    buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                  }
                }
                else
                {
                  buffer += "01;";
                }
              }
              else
              {
                // A domestic line without EG, third-country or reverse-charge state leaves the
                // rate empty on the collective line. The per-line output further down writes a
                // rate in that case.
                buffer += ";";
              }
              // Tax-flag column, chosen per posting type: transfers and expenses write 0, and
              // creditor discount clearing writes 1. Plain clearing leaves the field empty.
              // Discounted clearing and revenue write 2 or 0 as tested below, using the line's own
              // TaxAmount rather than the derived value.
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                buffer += "0" + ";";
              }
              // Discounted clearing writes 2 when the line has tax or is EG, and 0 when it has
              // neither.
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount) // ClearUnpaidAmountWithDiscount
              {
                if (postingLine.TaxAmount == 0)
                {
                  if (postingLine.IsEGPosting)
                  {
                    buffer += "2;";
                  }
                  else
                  {
                    buffer += "0;";
                  }
                }
                else
                {
                  buffer += "2;";
                }
              }
              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                buffer += "0" + ";";
              }
              // Revenue writes 2 when there is tax, or the line is EG, third-country or has a
              // non-zero rate; only a plain untaxed zero-rate line gets 0.
              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                if (postingLine.TaxAmount == 0)
                {
                  if (postingLine.IsEGPosting)
                  {
                    buffer += "2;";
                  }
                  else if (postingLine.IsThirdCountryPosting)
                  {
                    buffer += "2;";
                  }
                  else if (postingLine.TaxRate != 0)
                  {
                    buffer += "2;";
                  }
                  else
                  {
                    buffer += "0;";
                  }
                }
                else
                {
                  buffer += "2;";
                }
              }
              if (postingLine.PostingType == PostType.ClearUnpaidAmount) // ClearUnpaid
              {
                buffer += ";";
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor) // ClearUnpaidCreditor
              {
                buffer += "1;";
              }
              // Tax-code column: a code on the line wins. Otherwise reverse charge gives 15 for
              // expenses and 14 for others, plain clearing gives 99, and everything else gives 0.
              if (!string.IsNullOrEmpty(postingLine.TaxCode))
              {
                buffer += postingLine.TaxCode + ";"; // TaxCode
              }
              else if (postingRecord.PostingHeader.ReverseCharge == true)
              {
                if (postingLine.PostingType == PostType.ExpensePosting)
                {
                  buffer += "15;";
                }
                else
                {
                  buffer += "14;";
                }
              }
              else if (postingLine.PostingType == PostType.ClearUnpaidAmount)
              {
                buffer += "99;";
              }
              else
              {
                buffer += "0;";
              }

              // The base-currency field is 4 on the collective line, 3 on per-line lines of the
              // collective layout and 1 in the two-line layout.
              buffer += "4;"; // BaseCurrency
              buffer += ";"; // TaxAmountinBaseCurrency
              buffer += ";"; // LegalEntity
              buffer += ";"; // ExchangeRate
              // Posting text is spread over two 40-character fields. A 95-character text yields
              // characters 0 to 39 and 40 to 79, and its last 15 characters are dropped. A text of
              // 40 characters or fewer leaves the second field empty.
              buffer += (postingLine.PostingText.Left(40)) + ";";
              if (postingLine.PostingText.Length > 40)
              {
                buffer2 = postingLine.PostingText.Substring(40, Math.Min(40, postingLine.PostingText.Length - 40));
              }
              else
              {
                buffer2 = string.Empty;
              }
              buffer += buffer2 + ";";
              buffer += postingLine.VIT + ";";
              buffer += ";"; // PeriodStartDate
              buffer += ";"; // PeriodEndDate
              buffer += ";"; // MonthlyAdvisment
              buffer += ";"; // OneTimeAdvisment
              buffer += ";"; // Quarter
              // Header foreign document number, already shortened above; Left(19) keeps this field
              // at 19 characters in any case.
              buffer += (postingRecord.PostingHeader.ForeignDocumentNumber.Left(19)) + ";";
              buffer += ";"; // EU-3 corner trade Processing
              buffer += ";"; // EU-3 corner trade taxcode
              buffer += ";"; // WithholdingTaxtaxCode
              buffer += ";"; // invoiceRecipientRegNo
              // The last field is the line's additional field named Belegpfad, followed by a
              // trailing semicolon like every other field.
              buffer += postingLine.GetAdditionalFieldValue("Belegpfad") + ";";

              // Each output line opens its own writer and disposes it right after WriteLine, which
              // flushes the line before the next one is assembled.
              using (StreamWriter sw = Functions.GetFileStream(this.ExportPath, true))
              {
                sw.WriteLine(buffer);
              }
              // The first posting line's own line follows in the same iteration. Its account
              // fields come from the line object, including any swap made above.
              buffer = string.Empty;

              // Transfers put the side that is not the shared reference first: with a shared debit
              // the credit account leads, with only the credit shared the debit account leads.
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                if (SameDebitAccount == true)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += postingLine.DebitAccount + ";";
                }
                else if (SameCreditAccount == true)
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
              }
              // Revenue lines lead with the credit account, and credit notes with the debit
              // account.
              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                if (postingLine.IsCreditNote == true)
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
                else
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += postingLine.DebitAccount + ";";
                }
              }
              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                buffer += postingLine.DebitAccount + ";";
                buffer += postingLine.CreditAccount + ";";
              }
              // Creditor clearing leads with the credit account, and discounted clearing with the
              // debit account.
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
              {
                buffer += postingLine.CreditAccount + ";";
                buffer += postingLine.DebitAccount + ";";
              }
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
              {
                buffer += postingLine.DebitAccount + ";";
                buffer += postingLine.CreditAccount + ";";
              }
              // Plain clearing leads with the debit account unless only the debit side is shared,
              // in which case the credit account leads.
              if (postingLine.PostingType == PostType.ClearUnpaidAmount)
              {
                if (SameDebitAccount == true && SameCreditAccount == true)
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
                else if (SameDebitAccount == true)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += postingLine.DebitAccount + ";";
                }
                else
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
              }

              buffer += postingRecord.PostingHeader.UnpaidItemNumber + ";";
              buffer += (postingRecord.PostingHeader.DocumentDate.ToString(fmtDate)) + ";";
              buffer += ";";
              buffer += "EUR;";

              // Credit note with positive amount: a positive tax becomes negative. A non-positive
              // tax is changed only for expense lines whose tax came from output tax alone; there
              // a negative value with positive PostingAmount turns positive.
              if (postingLine.IsCreditNote == true && postingLine.PostingAmount > 0)
              {
                if (TaxAmount > 0)
                {
                  TaxAmount = TaxAmount * -1;
                }
                else
                {
                  if (postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0)
                  {
                    if (postingLine.IsCreditNote == false)
                    {
                      TaxAmount = TaxAmount * -1;
                    }
                    else if (postingLine.PostingType == PostType.ExpensePosting && TaxAmount < 0)
                    {
                      if (PostingAmount > 0)
                      {
                        TaxAmount = TaxAmount * -1;
                      }
                    }
                  }
                }

                // Transfers write the line's own PostingAmount in the column opposite to where the
                // collective line placed the total.
                if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
                {
                  if (SameDebitAccount == true)
                  {
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                  else if (SameCreditAccount == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                }

                // Revenue and discounted clearing put the net amount first and the tax third;
                // expense and creditor clearing put the net second.
                if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
                {
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }

                if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }

                if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
                {
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }

                if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
              }
              else
              {
                // Regular case: a transfer again places its own amount opposite to the collective
                // total, in the second column for a shared debit and the first for a shared
                // credit.
                if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
                {
                  if (SameDebitAccount == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                  else if (SameCreditAccount == true)
                  {
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                }

                // Revenue and creditor clearing put the net amount in the second column. Only a
                // revenue credit note with a negative amount uses the first.
                if (postingLine.PostingType == PostType.RevenuePosting || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
                {
                  if (postingLine.IsCreditNote == true && postingLine.PostingAmount < 0 && postingLine.PostingType != PostType.ClearUnpaidAmountWithDiscountCreditor)
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }

                // Expense lines use the first column, while credit notes with a negative amount
                // use the second. There a positive tax with a negative net is negated, so net -100
                // with tax 19 writes -19.
                if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
                {
                  if (postingLine.IsCreditNote == true && postingLine.PostingAmount < 0)
                  {
                    if (TaxAmount > 0 && PostingAmount < 0)
                    {
                      TaxAmount = TaxAmount * -1;
                    }
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }

                // Clearing lines use the first column, except plain clearing with only the debit
                // shared, a personal asset debit and a debtor credit, which uses the second. That
                // is the opposite of its collective line.
                if (postingLine.PostingType == PostType.ClearUnpaidAmount || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
                {
                  if (postingLine.PostingType == PostType.ClearUnpaidAmount && SameDebitAccount == true && SameCreditAccount == false && postingLine.DebitAccountType == AccountType.PersonalAssetAccount && postingLine.CreditAccountType == AccountType.DebtorAccount)
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }
              }

              buffer += ";"; // ReverseChargeTax1
              buffer += ";"; // ReverseChargeTax2
              buffer += ";"; // TaxCode
              buffer += postingLine.CostCenter + ";";
              buffer += (postingRecord.PostingHeader.DocumentNumberRange.Left(2)) + ";";
              buffer += postingRecord.PostingHeader.DocumentNumber + ";";
              if (string.IsNullOrEmpty(postingLine.TaxCountry))
              {
                postingLine.TaxCountry = "1";
              }
              buffer += (postingLine.TaxCountry) + ";";

              // Same rate rules as on the collective line, except that a line outside EG,
              // third-country and reverse charge writes its own rate here instead of leaving the
              // field empty.
              if (postingLine.IsEGPosting == true)
              {
                if (postingLine.PostingType == PostType.RevenuePosting || postingLine.PostingType == PostType.ExpensePosting)
                {
                  if (postingLine.TaxRate > 0)
                  {
                    if ((postingLine.TaxRate.ToString(fmtAmount)).Left(4) == "19,9")
                    {
                      buffer += "20" + ";";
                    }
                    else
                    {
                      buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                    }
                  }
                  else
                  {
                    if (postingLine.MiscellaneousService == true)
                    {
                      buffer += "03;";
                    }
                    else
                    {
                      buffer += "02;";
                    }
                  }
                }
                else
                {
                  if (postingLine.MiscellaneousService == true)
                  {
                    buffer += "03;";
                  }
                  else
                  {
                    buffer += "02;";
                  }
                }
              }
              else if (postingLine.IsThirdCountryPosting)
              {
                if (postingLine.MiscellaneousService == true)
                {
                  buffer += "00;";
                }
                else
                {
                  buffer += "01;";
                }
              }
              else if (postingRecord.PostingHeader.ReverseCharge == true)
              {
                if (postingLine.PostingType == PostType.ExpensePosting)
                {
                  if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
                  {
                    buffer += "20;";
                  }
                  else
                  {
                    buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                  }
                }
                else
                {
                  buffer += "01;";
                }
              }
              else if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
              {
                buffer += "20" + ";";
              }
              else
              {
                buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
              }

              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                buffer += "0" + ";";
              }
              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                if (postingLine.TaxAmount == 0)
                {
                  if (postingLine.IsEGPosting)
                  {
                    buffer += "2;";
                  }
                  else if (postingLine.IsThirdCountryPosting)
                  {
                    buffer += "2;";
                  }
                  else if (postingLine.TaxRate != 0)
                  {
                    buffer += "2;";
                  }
                  else
                  {
                    buffer += "0;";
                  }
                }
                else
                {
                  buffer += "2;";
                }
              }
              // Expense flag on the first posting line's own line: 3 for EG, 2 when tax came from
              // output tax alone, otherwise 1.
              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                if (postingLine.IsEGPosting)
                {
                  buffer += "3;";
                }
                else if (postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0)
                {
                  buffer += "2;";
                }
                else
                {
                  buffer += "1;";
                }
              }
              // Plain clearing leaves the flag empty. Discounted clearing writes 2 and creditor
              // clearing 1 when the derived TaxAmount is non-zero, and both write 0 otherwise.
              if (postingLine.PostingType == PostType.ClearUnpaidAmount) // ClearUnpaid
              {
                buffer += ";";
              }
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount) // ClearUnpaidAmountWithDiscount
              {
                if (TaxAmount != 0)
                {
                  buffer += "2;";
                }
                else
                {
                  buffer += "0;";
                }
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor) // ClearUnpaidCreditor
              {
                if (TaxAmount != 0)
                {
                  buffer += "1;";
                }
                else
                {
                  buffer += "0;";
                }
              }
              if (!string.IsNullOrEmpty(postingLine.TaxCode))
              {
                buffer += postingLine.TaxCode + ";"; // TaxCode
              }
              else if (postingRecord.PostingHeader.ReverseCharge == true)
              {
                if (postingLine.PostingType == PostType.ExpensePosting)
                {
                  buffer += "15;";
                }
                else
                {
                  buffer += "14;";
                }
              }
              else if (postingLine.PostingType == PostType.ClearUnpaidAmount)
              {
                buffer += "99;";
              }
              else
              {
                buffer += "0;";
              }

              buffer += "3;"; // BaseCurrency
              buffer += ";"; // TaxAmountinBaseCurrency
              buffer += ";"; // LegalEntity
              buffer += ";"; // ExchangeRate
              buffer += (postingLine.PostingText.Left(40)) + ";";
              if (postingLine.PostingText.Length > 40)
              {
                buffer2 = postingLine.PostingText.Substring(40, Math.Min(40, postingLine.PostingText.Length - 40));
              }
              else
              {
                buffer2 = string.Empty;
              }
              buffer += buffer2 + ";";
              buffer += postingLine.VIT + ";";
              buffer += ";"; // PeriodStartDate
              buffer += ";"; // PeriodEndDate
              buffer += ";"; // MonthlyAdvisment
              buffer += ";"; // OneTimeAdvisment
              buffer += ";"; // Quarter
              buffer += (postingRecord.PostingHeader.ForeignDocumentNumber.Left(19)) + ";";
              buffer += ";"; // EU-3 corner trade Processing
              buffer += ";"; // EU-3 corner trade taxcode
              buffer += ";"; // WithholdingTaxtaxCode
              buffer += ";"; // invoiceRecipientRegNo
              buffer += postingLine.GetAdditionalFieldValue("Belegpfad") + ";";
              using (StreamWriter sw = Functions.GetFileStream(this.ExportPath, true))
              {
                sw.WriteLine(buffer);
              }
              buffer = string.Empty;

            }
            else
            {
              // Later lines of the collective layout write only their own line. It has the same
              // field order as the first posting line's own line, but slightly different tax
              // handling.
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                if (SameDebitAccount == true)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += postingLine.DebitAccount + ";";
                }
                else if (SameCreditAccount == true)
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
              }
              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                if (postingLine.IsCreditNote == true)
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
                else
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += postingLine.DebitAccount + ";";
                }
              }
              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                buffer += postingLine.DebitAccount + ";";
                buffer += postingLine.CreditAccount + ";";
              }
              if (postingLine.PostingType == PostType.ClearUnpaidAmount)
              {
                if (SameDebitAccount == true && SameCreditAccount == true)
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
                else if (SameDebitAccount == true)
                {
                  buffer += postingLine.CreditAccount + ";";
                  buffer += postingLine.DebitAccount + ";";
                }
                else
                {
                  buffer += postingLine.DebitAccount + ";";
                  buffer += postingLine.CreditAccount + ";";
                }
              }
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
              {
                buffer += postingLine.DebitAccount + ";";
                buffer += postingLine.CreditAccount + ";";
              }
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
              {
                buffer += postingLine.CreditAccount + ";";
                buffer += postingLine.DebitAccount + ";";
              }

              buffer += postingRecord.PostingHeader.UnpaidItemNumber + ";";
              buffer += (postingRecord.PostingHeader.DocumentDate.ToString(fmtDate)) + ";";
              buffer += ";";
              buffer += "EUR;";

              // Positive-amount credit notes force a positive tax negative before the amount
              // columns are chosen.
              if (postingLine.IsCreditNote == true && postingLine.PostingAmount > 0)
              {
                if (TaxAmount > 0)
                {
                  TaxAmount = TaxAmount * -1;
                }

                if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
                {
                  if (SameDebitAccount == true)
                  {
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                  else if (SameCreditAccount == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                }

                if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
                {
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }

                if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
                {
                  // An expense tax that came from output tax alone and is negative is made
                  // positive. This reverses the negation just above for such lines, so 19 becomes
                  // -19 and then 19 again.
                  if (postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0 && TaxAmount < 0)
                  {
                    TaxAmount = TaxAmount * -1;
                  }

                  // Reverse-charge expense credit notes write the gross figure in the second
                  // column instead of the net.
                  if (postingRecord.PostingHeader.ReverseCharge && postingLine.IsCreditNote == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }

                if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
                {
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }

                if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
              }
              else
              {
                if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
                {
                  if (SameDebitAccount == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                  else if (SameCreditAccount == true)
                  {
                    buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                }

                // Revenue credit notes with a negative amount put the net first. Creditor clearing
                // and all other revenue lines use the second column.
                if (postingLine.PostingType == PostType.RevenuePosting || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
                {
                  if (postingLine.IsCreditNote == true && postingLine.PostingAmount < 0)
                  {
                    if (postingLine.PostingType != PostType.ClearUnpaidAmountWithDiscountCreditor)
                    {
                      buffer += (PostingAmount.ToString("###0.00")) + ";";
                      buffer += "0,00" + ";";
                      buffer += (TaxAmount.ToString("###0.00")) + ";";
                    }
                    else
                    {
                      buffer += "0,00" + ";";
                      buffer += (PostingAmount.ToString("###0.00")) + ";";
                      buffer += (TaxAmount.ToString("###0.00")) + ";";
                    }
                  }
                  else
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }

                // Unlike the first posting line's own line, expense lines here keep TaxAmount's
                // sign unchanged even when the net is negative.
                if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
                {
                  if (postingLine.IsCreditNote == true && postingLine.PostingAmount < 0)
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }

                if (postingLine.PostingType == PostType.ClearUnpaidAmount || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
                {
                  if (postingLine.PostingType == PostType.ClearUnpaidAmount && SameDebitAccount == true && SameCreditAccount == false && postingLine.DebitAccountType == AccountType.PersonalAssetAccount && postingLine.CreditAccountType == AccountType.DebtorAccount)
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }
              }

              buffer += ";"; // ReverseChargeTax1
              buffer += ";"; // ReverseChargeTax2
              buffer += ";"; // TaxCode
              buffer += postingLine.CostCenter + ";";
              buffer += (postingRecord.PostingHeader.DocumentNumberRange.Left(2)) + ";";
              buffer += postingRecord.PostingHeader.DocumentNumber + ";";
              if (string.IsNullOrEmpty(postingLine.TaxCountry))
              {
                postingLine.TaxCountry = "1";
              }
              buffer += (postingLine.TaxCountry) + ";";

              if (postingLine.IsEGPosting == true)
              {
                // EG rate rules differ from the first posting line: creditor clearing and expense
                // lines with a positive rate write the rate, and transfers and zero-rate expenses
                // write 0. All other EG lines, revenue included, write 03 or 02 whatever their
                // rate.
                if ((postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor || postingLine.PostingType == PostType.ExpensePosting) && postingLine.TaxRate > 0)
                {
                  if ((postingLine.TaxRate.ToString(fmtAmount)).Left(4) == "19,9")
                  {
                    buffer += "20" + ";";
                  }
                  else
                  {
                    buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                  }
                }
                else if (postingLine.PostingType == PostType.TransferPosting || (postingLine.PostingType == PostType.ExpensePosting && postingLine.TaxRate == 0))
                {
                  buffer += "0" + ";";
                }
                else if (postingLine.MiscellaneousService == true)
                {
                  buffer += "03;";
                }
                else
                {
                  buffer += "02;";
                }
              }
              else if (postingLine.IsThirdCountryPosting)
              {
                if (postingLine.MiscellaneousService == true)
                {
                  buffer += "00;";
                }
                else
                {
                  buffer += "01;";
                }
              }
              else if (postingRecord.PostingHeader.ReverseCharge == true)
              {
                if (postingLine.PostingType == PostType.ExpensePosting)
                {
                  if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
                  {
                    buffer += "20;";
                  }
                  else
                  {
                    buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                  }
                }
                else
                {
                  buffer += "01;";
                }
              }
              else if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
              {
                buffer += "20" + ";";
              }
              else
              {
                buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
              }

              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                buffer += "0" + ";";
              }
              // The revenue flag also treats reverse charge as a reason for 2, alongside EG, third
              // country and a non-zero rate.
              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                if (postingLine.TaxAmount == 0)
                {
                  if (postingLine.IsEGPosting)
                  {
                    buffer += "2;";
                  }
                  else if (postingLine.IsThirdCountryPosting)
                  {
                    buffer += "2;";
                  }
                  else if (postingRecord.PostingHeader.ReverseCharge)
                  {
                    buffer += "2;";
                  }
                  else if (postingLine.TaxRate != 0)
                  {
                    buffer += "2;";
                  }
                  else
                  {
                    buffer += "0;";
                  }
                }
                else
                {
                  buffer += "2;";
                }
              }
              // Expense flag: 3 for EG with a positive rate. Otherwise a non-zero derived tax
              // gives 2 when it came from output tax alone and 1 when not, and no tax gives 0.
              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                if (postingLine.IsEGPosting && postingLine.TaxRate > 0)
                {
                  buffer += "3;";
                }
                else if (TaxAmount != 0)
                {
                  if (postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0)
                  {
                    buffer += "2;";
                  }
                  else
                  {
                    buffer += "1;";
                  }
                }
                else
                {
                  buffer += "0;";
                }
              }
              // Plain clearing writes 2 or 0 here depending on the derived tax, whereas the first
              // posting line's own line left this field empty.
              if (postingLine.PostingType == PostType.ClearUnpaidAmount) // ClearUnpaid
              {
                if (TaxAmount != 0)
                {
                  buffer += "2;";
                }
                else
                {
                  buffer += "0;";
                }
              }
              // Creditor clearing writes 3 for EG with a positive rate, otherwise 1 when there is
              // tax and 0 when there is none.
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor) // ClearUnpaidCreditor
              {
                if (postingLine.IsEGPosting && postingLine.TaxRate > 0)
                {
                  buffer += "3;";
                }
                else if (TaxAmount != 0)
                {
                  buffer += "1;";
                }
                else
                {
                  buffer += "0;";
                }
              }
              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount) // ClearUnpaidAmountWithDiscount
              {
                if (TaxAmount != 0)
                {
                  buffer += "2;";
                }
                else
                {
                  buffer += "0;";
                }
              }
              // Without a line code or reverse charge, the tax code here is 0, plain clearing
              // included. The first posting line's own line writes 99 for plain clearing instead.
              if (!string.IsNullOrEmpty(postingLine.TaxCode))
              {
                buffer += postingLine.TaxCode + ";"; // TaxCode
              }
              else if (postingRecord.PostingHeader.ReverseCharge == true)
              {
                if (postingLine.PostingType == PostType.ExpensePosting)
                {
                  buffer += "15;";
                }
                else
                {
                  buffer += "14;";
                }
              }
              else
              {
                buffer += "0;";
              }

              buffer += "3;"; // BaseCurrency
              buffer += ";"; // TaxAmountinBaseCurrency
              buffer += ";"; // LegalEntity
              buffer += ";"; // ExchangeRate
              buffer += (postingLine.PostingText.Left(40)) + ";";
              if (postingLine.PostingText.Length > 40)
              {
                buffer2 = postingLine.PostingText.Substring(40, Math.Min(40, postingLine.PostingText.Length - 40));
              }
              else
              {
                buffer2 = string.Empty;
              }
              buffer += buffer2 + ";";
              buffer += postingLine.VIT + ";";
              buffer += ";"; // PeriodStartDate
              buffer += ";"; // PeriodEndDate
              buffer += ";"; // MonthlyAdvisment
              buffer += ";"; // OneTimeAdvisment
              buffer += ";"; // Quarter
              buffer += (postingRecord.PostingHeader.ForeignDocumentNumber.Left(19)) + ";";
              buffer += ";"; // EU-3 corner trade Processing
              buffer += ";"; // EU-3 corner trade taxcode
              buffer += ";"; // WithholdingTaxtaxCode
              buffer += ";"; // invoiceRecipientRegNo
              buffer += postingLine.GetAdditionalFieldValue("Belegpfad") + ";";
              using (StreamWriter sw = Functions.GetFileStream(this.ExportPath, true))
              {
                sw.WriteLine(buffer);
              }
              buffer = string.Empty;
            }

          }
          else
          {
            // Two-line layout: each posting line produces a pair of lines carrying the same two
            // accounts in opposite order.
            if (postingLine.IsCreditNote == true)
            {
              // Credit note with positive gross: the tax is forced non-positive. The line's
              // accounts are swapped when there is no input tax, except for expense lines that
              // also have no output tax.
              if (PostingAmountInclTax > 0)
              {
                if (TaxAmount > 0)
                {
                  TaxAmount = TaxAmount * -1;
                }

                if (postingLine.InputTaxAmount == 0 && postingLine.PostingType != PostType.ExpensePosting)
                {
                  helpAccount = postingLine.DebitAccount;
                  postingLine.DebitAccount = postingLine.CreditAccount;
                  postingLine.CreditAccount = helpAccount;
                }
                else if (postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0 && postingLine.PostingType == PostType.ExpensePosting)
                {
                  helpAccount = postingLine.DebitAccount;
                  postingLine.DebitAccount = postingLine.CreditAccount;
                  postingLine.CreditAccount = helpAccount;
                }

                // If the inclusive figure is below the net one, the two are exchanged so
                // PostingAmountInclTax holds the larger. A net-posting credit note of 100 with tax
                // -19 gives 81 and 100 after the exchange.
                if (PostingAmountInclTax < PostingAmount)
                {
                  var exchange = PostingAmount;
                  PostingAmount = PostingAmountInclTax;
                  PostingAmountInclTax = exchange;
                }
              }
              else if (PostingAmountInclTax < 0 && TaxAmount > 0 && postingLine.PostingType == PostType.RevenuePosting)
              {
                // A revenue credit note with negative gross and positive tax also has its accounts
                // swapped on the line object.
                helpAccount = postingLine.DebitAccount;
                postingLine.DebitAccount = postingLine.CreditAccount;
                postingLine.CreditAccount = helpAccount;
              }
            }

            // For that revenue case the reversed order undoes the swap above, so the first field
            // holds the line's original debit account. Creditor clearing lines lead with the
            // credit account.
            if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor || (postingLine.IsCreditNote == true && PostingAmountInclTax < 0 && TaxAmount > 0 && postingLine.PostingType == PostType.RevenuePosting))
            {
              buffer += postingLine.CreditAccount + ";";//Personal Account
              buffer += postingLine.DebitAccount + ";";//Reference Account
            }
            else
            {
              buffer += postingLine.DebitAccount + ";";//Personal Account
              buffer += postingLine.CreditAccount + ";";//Reference Account
            }


            buffer += postingRecord.PostingHeader.UnpaidItemNumber + ";";
            buffer += (postingRecord.PostingHeader.DocumentDate.ToString(fmtDate)) + ";";
            buffer += ";";
            buffer += "EUR;";

            // First line of the pair, credit note with positive amount: revenue writes the gross
            // in the second column and transfers write the raw amount there. Expenses write the
            // net with the raw output tax when the debit is a creditor account, otherwise the
            // gross alone in the first column.
            if (postingLine.IsCreditNote == true && postingLine.PostingAmount > 0)
            {
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                buffer += "0,00" + ";";
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                buffer += "0,00" + ";";
                buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                if (postingLine.IsCreditNote == true && postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0 && postingLine.DebitAccountType == AccountType.CreditorAccount)
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (postingLine.TaxAmount.ToString("###0.00")) + ";";
                }
                else
                {
                  buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += "0,00" + ";";
                }
              }
            }
            else
            {
              // Transfers and the clearing and undefined types write the line's raw PostingAmount
              // with zero tax. They use the first column, except creditor clearing, which uses the
              // second.
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                // Revenue credit notes choose between net-plus-tax and gross-plus-tax by the signs
                // of PostingAmount and TaxAmount. Non-credit revenue writes only the gross.
                if (postingLine.IsCreditNote == true)
                {
                  // When net and tax are both negative, the tax is written as is for a debtor
                  // credit account with a personal asset debit, and negated otherwise, so -19
                  // becomes 19.
                  if (PostingAmount < 0 && TaxAmount < 0)
                  {
                    if (postingLine.CreditAccountType == AccountType.DebtorAccount && postingLine.DebitAccountType == AccountType.PersonalAssetAccount)
                    {
                      buffer += (PostingAmount.ToString("###0.00")) + ";";
                      buffer += "0,00" + ";";
                      buffer += (TaxAmount.ToString("###0.00")) + ";";
                    }
                    else
                    {
                      buffer += (PostingAmount.ToString("###0.00")) + ";";
                      buffer += "0,00" + ";";
                      buffer += ((TaxAmount * -1).ToString("###0.00")) + ";";
                    }
                  }
                  else if (postingLine.CreditAccountType == AccountType.DebtorAccount && postingLine.DebitAccountType == AccountType.PersonalAssetAccount)
                  {
                    // A negative net with positive tax writes the net; any other sign pattern
                    // writes the gross with the tax.
                    if (PostingAmount < 0 && TaxAmount > 0)
                    {
                      buffer += (PostingAmount.ToString("###0.00")) + ";";
                      buffer += "0,00" + ";";
                      buffer += (TaxAmount.ToString("###0.00")) + ";";
                    }
                    else
                    {
                      buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                      buffer += "0,00" + ";";
                      buffer += (TaxAmount.ToString("###0.00")) + ";";
                    }
                  }
                  else if (PostingAmount < 0 && TaxAmount > 0)
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }
                else
                {
                  buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += "0,00" + ";";
                }
              }

              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                // Expense lines of creditor account type: a personal asset debit writes the net
                // and tax, a creditor debit on a credit note writes the gross alone, and anything
                // else writes the net alone.
                if (postingLine.AccountType == AccountTypeCreditor)
                {
                  if (postingLine.DebitAccountType == AccountType.PersonalAssetAccount)
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else if (postingLine.DebitAccountType == AccountType.CreditorAccount && postingLine.IsCreditNote == true)
                  {
                    buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                  else
                  {
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                    buffer += "0,00" + ";";
                  }
                }
                else if (postingLine.DebitAccountType == AccountType.PersonalAssetAccount && postingLine.IsCreditNote == true)
                {
                  // Other expense lines: a personal asset debit on a credit note writes the gross
                  // alone, and the rest write the net and tax.
                  buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += "0,00" + ";";
                }
                else
                {
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmount)
              {
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
              {
                buffer += "0,00" + ";";
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
              {
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.Undefined)
              {
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
                buffer += "0,00" + ";";
              }
            }
            buffer += ";"; // ReverseChargeTax1
            buffer += ";"; // ReverseChargeTax2
            buffer += ";"; // TaxCode
            buffer += postingLine.CostCenter + ";";
            buffer += (postingRecord.PostingHeader.DocumentNumberRange.Left(2)) + ";";
            buffer += postingRecord.PostingHeader.DocumentNumber + ";";
            if (string.IsNullOrEmpty(postingLine.TaxCountry))
            {
              postingLine.TaxCountry = "1";
            }
            buffer += (postingLine.TaxCountry) + ";";

            // Rate rules of the pair: EG revenue and expense with a positive rate write the rate,
            // transfers and zero-rate EG expenses write 0, and other EG lines write 03 or 02.
            if (postingLine.IsEGPosting == true)
            {
              if ((postingLine.PostingType == PostType.RevenuePosting || postingLine.PostingType == PostType.ExpensePosting) && postingLine.TaxRate > 0)
              {
                if ((postingLine.TaxRate.ToString(fmtAmount)).Left(4) == "19,9")
                {
                  buffer += "20" + ";";
                }
                else
                {
                  buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                }
              }
              else if (postingLine.PostingType == PostType.TransferPosting || (postingLine.PostingType == PostType.ExpensePosting && postingLine.TaxRate == 0))
              {
                buffer += "0" + ";";
              }
              else if (postingLine.MiscellaneousService == true)
              {
                buffer += "03;";
              }
              else
              {
                buffer += "02;";
              }
            }
            else if (postingLine.IsThirdCountryPosting)
            {
              if (postingLine.MiscellaneousService == true)
              {
                buffer += "00;";
              }
              else
              {
                buffer += "01;";
              }
            }
            else if (postingRecord.PostingHeader.ReverseCharge == true)
            {
              if (postingLine.PostingType == PostType.ExpensePosting)
              {
                if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
                {
                  buffer += "20;";
                }
                else
                {
                  buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                }
              }
              else
              {
                buffer += "01;";
              }
            }
            else if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
            {
              buffer += "20" + ";";
            }
            else
            {
              buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
            }
            if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
            {
              buffer += "0" + ";";
            }
            // The revenue flag is 2 when there is tax, or when the line is EG, has a non-zero
            // rate, is under reverse charge or is third-country; otherwise it is 0.
            if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
            {
              if (postingLine.TaxAmount == 0)
              {
                if (postingLine.IsEGPosting)
                {
                  buffer += "2;";
                }
                else if (postingLine.TaxRate != 0)
                {
                  buffer += "2;";
                }
                else if (postingRecord.PostingHeader.ReverseCharge)
                {
                  buffer += "2;";
                }
                else if (postingLine.IsThirdCountryPosting)
                {
                  buffer += "2;";
                }
                else
                {
                  buffer += "0;";
                }
              }
              else
              {
                buffer += "2;";
              }
            }
            // Expense flag: EG lines write 0 for a zero rate and 3 otherwise. Non-EG lines write 2
            // for output tax alone and 1 in all other cases.
            if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
            {
              if (postingLine.IsEGPosting)
              {
                if (postingLine.PostingType == PostType.ExpensePosting && postingLine.TaxRate == 0)
                {
                  buffer += "0" + ";";
                }
                else
                {
                  buffer += "3;";
                }
              }
              else if (postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0)
              {
                buffer += "2;";
              }
              else
              {
                buffer += "1;";
              }
            }
            // Plain and creditor clearing leave the flag field empty, while Undefined lines write
            // 0.
            if (postingLine.PostingType == PostType.ClearUnpaidAmount) // ClearUnpaid
            {
              buffer += ";";
            }
            if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor) // ClearUnpaidAmountWithDiscountCreditor
            {
              buffer += ";";
            }
            if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount) // ClearUnpaidAmountWithDiscount
            {
              if (TaxAmount != 0)
              {
                buffer += "2;";
              }
              else
              {
                buffer += "0;";
              }
            }
            if (postingLine.PostingType == PostType.Undefined) // Undefined
            {
              buffer += "0;";
            }

            // Without a line code or reverse charge, both plain and creditor clearing get 99 in
            // this layout.
            if (!string.IsNullOrEmpty(postingLine.TaxCode))
            {
              buffer += postingLine.TaxCode + ";"; // TaxCode
            }
            else if (postingRecord.PostingHeader.ReverseCharge == true)
            {
              if (postingLine.PostingType == PostType.ExpensePosting)
              {
                buffer += "15;";
              }
              else
              {
                buffer += "14;";
              }
            }
            else if (postingLine.PostingType == PostType.ClearUnpaidAmount || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
            {
              buffer += "99;";
            }
            else
            {
              buffer += "0;";
            }

            buffer += "1;"; // BaseCurrency
            buffer += ";"; // TaxAmountinBaseCurrency
            buffer += ";"; // LegalEntity
            buffer += ";"; // ExchangeRate
            buffer += (postingLine.PostingText.Left(40)) + ";";
            if (postingLine.PostingText.Length > 40)
            {
              buffer2 = postingLine.PostingText.Substring(40, Math.Min(40, postingLine.PostingText.Length - 40));
            }
            else
            {
              buffer2 = string.Empty;
            }
            buffer += buffer2 + ";";
            buffer += postingLine.VIT + ";";
            buffer += ";"; // PeriodStartDate
            buffer += ";"; // PeriodEndDate
            buffer += ";"; // MonthlyAdvisment
            buffer += ";"; // OneTimeAdvisment
            buffer += ";"; // Quarter
            buffer += (postingRecord.PostingHeader.ForeignDocumentNumber.Left(19)) + ";";
            buffer += ";"; // EU-3 corner trade Processing
            buffer += ";"; // EU-3 corner trade taxcode
            buffer += ";"; // WithholdingTaxtaxCode
            buffer += ";"; // invoiceRecipientRegNo
            buffer += postingLine.GetAdditionalFieldValue("Belegpfad") + ";";
            // The first line of the pair is written and flushed before the mirrored second line is
            // built.
            using (StreamWriter sw = Functions.GetFileStream(this.ExportPath, true))
            {
              sw.WriteLine(buffer);
            }
            buffer = string.Empty;

            // Second line of the pair: the same two accounts in reverse order. In the swapped
            // revenue credit-note case it therefore leads with the line's original credit account.
            if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor || (postingLine.IsCreditNote == true && PostingAmountInclTax < 0 && TaxAmount > 0 && postingLine.PostingType == PostType.RevenuePosting))
            {
              buffer += postingLine.DebitAccount + ";";//Reference Account
              buffer += postingLine.CreditAccount + ";";//Personal Account
            }
            else
            {
              buffer += postingLine.CreditAccount + ";";//Personal Account
              buffer += postingLine.DebitAccount + ";";//Reference Account
            }

            buffer += postingRecord.PostingHeader.UnpaidItemNumber + ";";
            buffer += (postingRecord.PostingHeader.DocumentDate.ToString(fmtDate)) + ";";
            buffer += ";";
            buffer += "EUR;";

            // Credit notes with positive amount: transfers put the raw amount in the first column,
            // opposite the pair's first line, and revenue writes the net and tax.
            if (postingLine.IsCreditNote == true && postingLine.PostingAmount > 0)
            {
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                buffer += (PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
                buffer += (TaxAmount.ToString("###0.00")) + ";";
              }

              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                // Expense credit notes mirror the first line: a creditor debit with output tax
                // alone writes the gross alone here, reverse charge writes the gross with tax, and
                // all others write the net with tax.
                if (postingLine.IsCreditNote == true && postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0 && postingLine.DebitAccountType == AccountType.CreditorAccount)
                {
                  buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                  buffer += "0,00" + ";";
                }
                else if (postingRecord.PostingHeader.ReverseCharge && postingLine.IsCreditNote == true)
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
                else
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
              }
            }
            else
            {
              // Transfers and the clearing types place the raw amount opposite to the pair's first
              // line. Undefined lines write the net and tax in the second and third columns.
              if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
              {
                buffer += "0,00" + ";";
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
              }

              // Revenue credit notes write only the gross when it is negative and otherwise the
              // net, both in the second column without tax. Other revenue lines write the net and
              // tax.
              if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
              {
                if (postingLine.IsCreditNote == true)
                {
                  if (PostingAmountInclTax < 0)
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                  else
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                }
                else
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
              }

              // Expense lines: EG credit notes with a negative amount write the net and tax, and
              // EG non-credit lines write the raw amount alone. Creditor-type lines and personal
              // asset credit notes follow the rules below, and the rest write the gross alone.
              if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
              {
                if (postingLine.IsCreditNote == true && postingLine.PostingAmount < 0 && postingLine.IsEGPosting)
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
                else if (postingLine.IsEGPosting == true && postingLine.IsCreditNote == false)
                {
                  buffer += "0,00" + ";";
                  buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                }
                else if (postingLine.AccountType == AccountTypeCreditor)
                {
                  // Creditor-type expenses: a personal asset debit with a creditor credit writes
                  // the gross alone, the reverse pairing on a credit note writes the net and tax,
                  // and everything else writes the gross with tax.
                  if (postingLine.DebitAccountType == AccountType.PersonalAssetAccount && postingLine.CreditAccountType == AccountType.CreditorAccount)
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                    buffer += "0,00" + ";";
                  }
                  else if (postingLine.CreditAccountType == AccountType.PersonalAssetAccount && postingLine.DebitAccountType == AccountType.CreditorAccount && postingLine.IsCreditNote == true)
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmount.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                  else
                  {
                    buffer += "0,00" + ";";
                    buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                    buffer += (TaxAmount.ToString("###0.00")) + ";";
                  }
                }
                else if (postingLine.DebitAccountType == AccountType.PersonalAssetAccount && postingLine.IsCreditNote == true)
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmount.ToString("###0.00")) + ";";
                  buffer += (TaxAmount.ToString("###0.00")) + ";";
                }
                else
                {
                  buffer += "0,00" + ";";
                  buffer += (PostingAmountInclTax.ToString("###0.00")) + ";";
                  buffer += "0,00" + ";";
                }
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmount)
              {
                buffer += "0,00" + ";";
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
              {
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount)
              {
                buffer += "0,00" + ";";
                buffer += (postingLine.PostingAmount.ToString("###0.00")) + ";";
                buffer += "0,00" + ";";
              }

              if (postingLine.PostingType == PostType.Undefined)
              {
                buffer += "0,00" + ";";
                buffer += (PostingAmount.ToString("###0.00")) + ";";
                buffer += (TaxAmount.ToString("###0.00")) + ";";
              }
            }
            buffer += ";"; // ReverseChargeTax1
            buffer += ";"; // ReverseChargeTax2
            buffer += ";"; // TaxCode
            buffer += postingLine.CostCenter + ";";
            buffer += (postingRecord.PostingHeader.DocumentNumberRange.Left(2)) + ";";
            buffer += postingRecord.PostingHeader.DocumentNumber + ";";
            if (string.IsNullOrEmpty(postingLine.TaxCountry))
            {
              postingLine.TaxCountry = "1";
            }
            buffer += (postingLine.TaxCountry) + ";";

            // The rate, flag, tax-code and base-currency columns follow the same rules as the
            // pair's first line.
            if (postingLine.IsEGPosting == true)
            {
              if ((postingLine.PostingType == PostType.RevenuePosting || postingLine.PostingType == PostType.ExpensePosting) && postingLine.TaxRate > 0)
              {
                if ((postingLine.TaxRate.ToString(fmtAmount)).Left(4) == "19,9")
                {
                  buffer += "20" + ";";
                }
                else
                {
                  buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                }
              }
              else if (postingLine.PostingType == PostType.TransferPosting || (postingLine.PostingType == PostType.ExpensePosting && postingLine.TaxRate == 0))
              {
                buffer += "0" + ";";
              }
              else if (postingLine.MiscellaneousService == true)
              {
                buffer += "03;";
              }
              else
              {
                buffer += "02;";
              }
            }
            else if (postingLine.IsThirdCountryPosting)
            {
              if (postingLine.MiscellaneousService == true)
              {
                buffer += "00;";
              }
              else
              {
                buffer += "01;";
              }
            }
            else if (postingRecord.PostingHeader.ReverseCharge == true)
            {
              if (postingLine.PostingType == PostType.ExpensePosting)
              {
                if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
                {
                  buffer += "20;";
                }
                else
                {
                  buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
                }
              }
              else
              {
                buffer += "01;";
              }
            }
            else if (postingLine.TaxRate.ToString(fmtAmount).Left(4) == "19,9")
            {
              buffer += "20" + ";";
            }
            else
            {
              buffer += (postingLine.TaxRate.ToString(fmtDecimal).Trim()) + ";";
            }
            if (postingLine.PostingType == PostType.TransferPosting) // TransferPosting
            {
              buffer += "0" + ";";
            }
            if (postingLine.PostingType == PostType.RevenuePosting) // RevenuePosting
            {
              if (postingLine.TaxAmount == 0)
              {
                if (postingLine.IsEGPosting)
                {
                  buffer += "2;";
                }
                else if (postingLine.TaxRate != 0)
                {
                  buffer += "2;";
                }
                else if (postingRecord.PostingHeader.ReverseCharge)
                {
                  buffer += "2;";
                }
                else if (postingLine.IsThirdCountryPosting)
                {
                  buffer += "2;";
                }
                else
                {
                  buffer += "0;";
                }
              }
              else
              {
                buffer += "2;";
              }
            }
            if (postingLine.PostingType == PostType.ExpensePosting) // ExpensePosting
            {
              if (postingLine.IsEGPosting)
              {
                if (postingLine.PostingType == PostType.ExpensePosting && postingLine.TaxRate == 0)
                {
                  buffer += "0" + ";";
                }
                else
                {
                  buffer += "3;";
                }
              }
              else if (postingLine.InputTaxAmount == 0 && postingLine.TaxAmount != 0)
              {
                buffer += "2;";
              }
              else
              {
                buffer += "1;";
              }
            }
            if (postingLine.PostingType == PostType.ClearUnpaidAmount || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor) // ClearUnpaid
            {
              buffer += ";";
            }
            if (postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscount) // ClearUnpaidAmountWithDiscount
            {
              if (TaxAmount != 0)
              {
                buffer += "2;";
              }
              else
              {
                buffer += "0;";
              }
            }
            if (postingLine.PostingType == PostType.Undefined) // Undefined
            {
              buffer += "0;";
            }

            if (!string.IsNullOrEmpty(postingLine.TaxCode))
            {
              buffer += postingLine.TaxCode + ";"; // TaxCode
            }
            else if (postingRecord.PostingHeader.ReverseCharge == true)
            {
              if (postingLine.PostingType == PostType.ExpensePosting)
              {
                buffer += "15;";
              }
              else
              {
                buffer += "14;";
              }
            }
            else if (postingLine.PostingType == PostType.ClearUnpaidAmount || postingLine.PostingType == PostType.ClearUnpaidAmountWithDiscountCreditor)
            {
              buffer += "99;";
            }
            else
            {
              buffer += "0;";
            }

            buffer += "1;"; // BaseCurrency
            buffer += ";"; // TaxAmountinBaseCurrency
            buffer += ";"; // LegalEntity
            buffer += ";"; // ExchangeRate
            buffer += (postingLine.PostingText.Left(40)) + ";";
            if (postingLine.PostingText.Length > 40)
            {
              buffer2 = postingLine.PostingText.Substring(40, Math.Min(40, postingLine.PostingText.Length - 40));
            }
            else
            {
              buffer2 = string.Empty;
            }
            buffer += buffer2 + ";";
            buffer += postingLine.VIT + ";";
            buffer += ";"; // PeriodStartDate
            buffer += ";"; // PeriodEndDate
            buffer += ";"; // MonthlyAdvisment
            buffer += ";"; // OneTimeAdvisment
            buffer += ";"; // Quarter
            buffer += (postingRecord.PostingHeader.ForeignDocumentNumber.Left(19)) + ";";
            buffer += ";"; // EU-3 corner trade Processing
            buffer += ";"; // EU-3 corner trade taxcode
            buffer += ";"; // WithholdingTaxtaxCode
            buffer += ";"; // invoiceRecipientRegNo
            buffer += postingLine.GetAdditionalFieldValue("Belegpfad") + ";";
            // Second line written; the buffer is cleared before the next posting line is
            // processed.
            using (StreamWriter sw = Functions.GetFileStream(this.ExportPath, true))
            {
              sw.WriteLine(buffer);
            }
            buffer = string.Empty;


          }

        }

        // Reached only after every posting line has been written; res still holds true.
        return res;
		}

		/// <summary>
		/// Writes one companion line for each personal account number not yet recorded on the
		/// lines. Always returns true, and Post does not use the result.
		/// </summary>
		public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
    {
        bool res = true;
        cPostingLine postingLine;
        string buffer = string.Empty;
        // The first posting line decides whether any companion output happens and supplies the
        // starting list of used accounts.
        postingLine = postingRecord.GetPostingLine(0);
        buffer = string.Empty;

        if (postingLine.WritePekoFile)
        {

          // Companion path built from ExportPath: directory, backslash, base name with _Peko
          // appended, then the original extension. For example, dir\export.csv gives
          // dir\export_Peko.csv.
          string pekoFile = Path.GetDirectoryName(ExportPath) + @"\" + Path.GetFileNameWithoutExtension(ExportPath) + "_Peko" + Path.GetExtension(ExportPath);

          for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
          {
            // The used-account list travels from line to line. Each iteration copies it from the
            // previous line object onto the current one, so the first pass reads the first line's
            // own list and later lines inherit any additions.
            string helpUsedPersonalAccounts = postingLine.UsedPersonalAccounts;
            postingLine = postingRecord.GetPostingLine(i);
            postingLine.UsedPersonalAccounts = helpUsedPersonalAccounts;
            buffer = string.Empty;


            // The list holds semicolon-joined account numbers, and Split is called on it directly,
            // so it must not be null. An empty list splits into one empty entry, so an empty
            // AccountNumber counts as already used.
            List<string> usedPersonalAccounts = postingLine.UsedPersonalAccounts.Split(';').ToList();

            // Only the first occurrence of an account number along the chain produces output:
            // lines with accounts 10001, 10002, 10001 write two companion lines.
            if (!usedPersonalAccounts.Contains(postingLine.AccountNumber))
            {
              usedPersonalAccounts.Add(postingLine.AccountNumber);
              postingLine.UsedPersonalAccounts = string.Join(";", usedPersonalAccounts);

              // Each field goes through createField, which cuts it to a fixed width and turns
              // semicolons into spaces. Widths: account number six, account type two, VIT
              // fourteen, name forty, street and city twenty-five.
              buffer += createField(postingLine.AccountNumber, 6) + ";";//Personenkontonummer
              // AccountType is written as its number, such as 7, the value of AccountTypeCreditor.
              buffer += createField(postingLine.AccountType.ToString(), 2) + ";";//Kontoart
              buffer += ";";//Konto (wird nur verwendet, wenn die Datei von einem fremden Programm (nicht DATEV) eingelesen wird) 
              buffer += createField(postingLine.PersonalAccount_VIT, 14) + ";"; //VIT
              buffer += ";";//Kennzeichen für verrechnete Aufschlagswerbung 
              buffer += createField(postingLine.CompanyName, 40) + ";";//Name
              buffer += createField(postingLine.Adress, 25) + ";";//Straße 
              buffer += createField(postingLine.City, 25) + ";";//Stadt
              buffer += ";";//Landessteuernummerkennzeichen 
              buffer += ";";//Postfach 
              buffer += ";";//Bankleitzahl 
              buffer += ";";//Kontonummer 
              // Translates the line's two-letter Country into the code written to the country
              // field. Values not listed pass through the default branch, and createField cuts
              // both mapped and default values to three characters.
              switch (postingLine.Country)
              {
                case "AF":
                  buffer += createField("AFG", 3) + ";";
                  break;
                case "EG":
                  buffer += createField("ET", 3) + ";";
                  break;
                case "AL":
                  buffer += createField("AL", 3) + ";";
                  break;
                case "DZ":
                  buffer += createField("DZ", 3) + ";";
                  break;
                case "AD":
                  // Some mapped codes carry a trailing space, which the three-character cut in
                  // createField removes, so AND followed by a space is written as AND.
                  buffer += createField("AND ", 3) + ";";
                  break;
                case "AO":
                  buffer += createField("ANG ", 3) + ";";
                  break;
                case "AG":
                  buffer += createField("AG", 3) + ";";
                  break;
                case "GQ":
                  buffer += createField("GQ", 3) + ";";
                  break;
                case "AR":
                  buffer += createField("RA", 3) + ";";
                  break;
                case "AM":
                  buffer += createField("AM", 3) + ";";
                  break;
                case "AZ":
                  buffer += createField("AZ", 3) + ";";
                  break;
                case "ET":
                  buffer += createField("ETH ", 3) + ";";
                  break;
                case "AU":
                  buffer += createField("AUS ", 3) + ";";
                  break;
                case "BS":
                  buffer += createField("BS", 3) + ";";
                  break;
                case "BH":
                  buffer += createField("BRN ", 3) + ";";
                  break;
                case "BD":
                  buffer += createField("BD", 3) + ";";
                  break;
                case "BB":
                  buffer += createField("BDS ", 3) + ";";
                  break;
                case "BY":
                  buffer += createField("BY", 3) + ";";
                  break;
                case "BE":
                  buffer += createField("B", 3) + ";";
                  break;
                case "BZ":
                  buffer += createField("BH", 3) + ";";
                  break;
                case "BJ":
                  buffer += createField("BJ", 3) + ";";
                  break;
                case "BT":
                  buffer += createField("BT", 3) + ";";
                  break;
                case "BO":
                  buffer += createField("BOL ", 3) + ";";
                  break;
                case "BA":
                  buffer += createField("BIH ", 3) + ";";
                  break;
                case "BW":
                  buffer += createField("RB", 3) + ";";
                  break;
                case "BR":
                  buffer += createField("BR", 3) + ";";
                  break;
                case "BN":
                  buffer += createField("BRU ", 3) + ";";
                  break;
                case "BG":
                  buffer += createField("BG", 3) + ";";
                  break;
                case "BF":
                  buffer += createField("BF", 3) + ";";
                  break;
                case "BI":
                  buffer += createField("BI", 3) + ";";
                  break;
                case "CL":
                  buffer += createField("RCH ", 3) + ";";
                  break;
                case "CN":
                  buffer += createField("CN", 3) + ";";
                  break;
                case "CK":
                  buffer += createField("CK", 3) + ";";
                  break;
                case "CR":
                  buffer += createField("CR", 3) + ";";
                  break;
                case "CI":
                  buffer += createField("CI", 3) + ";";
                  break;
                case "DK":
                  buffer += createField("DK", 3) + ";";
                  break;
                case "CD":
                  buffer += createField("RCB ", 3) + ";";
                  break;
                case "KP":
                  buffer += createField("KP", 3) + ";";
                  break;
                case "DE":
                  buffer += createField("D", 3) + ";";
                  break;
                case "DM":
                  buffer += createField("WD", 3) + ";";
                  break;
                case "DO":
                  buffer += createField("DOM ", 3) + ";";
                  break;
                case "DJ":
                  buffer += createField("DJ", 3) + ";";
                  break;
                case "EC":
                  buffer += createField("EC", 3) + ";";
                  break;
                case "SV":
                  buffer += createField("ES", 3) + ";";
                  break;
                case "ER":
                  buffer += createField("ER", 3) + ";";
                  break;
                case "EE":
                  buffer += createField("EST ", 3) + ";";
                  break;
                case "FJ":
                  buffer += createField("FJI ", 3) + ";";
                  break;
                case "FI":
                  buffer += createField("FIN ", 3) + ";";
                  break;
                case "FR":
                  buffer += createField("F", 3) + ";";
                  break;
                case "GA":
                  buffer += createField("GA", 3) + ";";
                  break;
                case "GM":
                  buffer += createField("WAG ", 3) + ";";
                  break;
                case "GE":
                  buffer += createField("GE", 3) + ";";
                  break;
                case "GH":
                  buffer += createField("GH", 3) + ";";
                  break;
                case "GD":
                  buffer += createField("WG", 3) + ";";
                  break;
                case "EL":
                  buffer += createField("GR", 3) + ";";
                  break;
                case "UK":
                  buffer += createField("GB", 3) + ";";
                  break;
                case "GT":
                  buffer += createField("GCA ", 3) + ";";
                  break;
                case "GN":
                  buffer += createField("GN", 3) + ";";
                  break;
                case "GW":
                  buffer += createField("GW", 3) + ";";
                  break;
                case "GY":
                  buffer += createField("GUY ", 3) + ";";
                  break;
                case "HT":
                  buffer += createField("RH", 3) + ";";
                  break;
                case "HN":
                  buffer += createField("HN", 3) + ";";
                  break;
                case "IN":
                  buffer += createField("IND ", 3) + ";";
                  break;
                case "ID":
                  buffer += createField("RI", 3) + ";";
                  break;
                case "IQ":
                  buffer += createField("IRQ ", 3) + ";";
                  break;
                case "IR":
                  buffer += createField("IR", 3) + ";";
                  break;
                case "IE":
                  buffer += createField("IRL ", 3) + ";";
                  break;
                case "IS":
                  buffer += createField("IS", 3) + ";";
                  break;
                case "IL":
                  buffer += createField("IL", 3) + ";";
                  break;
                case "IT":
                  buffer += createField("I", 3) + ";";
                  break;
                case "JM":
                  buffer += createField("JA", 3) + ";";
                  break;
                case "JP":
                  buffer += createField("J", 3) + ";";
                  break;
                case "YE":
                  buffer += createField("YE", 3) + ";";
                  break;
                case "JO":
                  buffer += createField("JOR ", 3) + ";";
                  break;
                case "KH":
                  buffer += createField("K", 3) + ";";
                  break;
                case "CM":
                  buffer += createField("CM", 3) + ";";
                  break;
                case "CA":
                  buffer += createField("CDN ", 3) + ";";
                  break;
                case "CV":
                  buffer += createField("CV", 3) + ";";
                  break;
                case "KZ":
                  buffer += createField("KZ", 3) + ";";
                  break;
                case "QA":
                  buffer += createField("Q", 3) + ";";
                  break;
                case "KE":
                  buffer += createField("EAK ", 3) + ";";
                  break;
                case "KG":
                  buffer += createField("KS", 3) + ";";
                  break;
                case "KI":
                  buffer += createField("KI", 3) + ";";
                  break;
                case "CO":
                  buffer += createField("CO", 3) + ";";
                  break;
                case "KM":
                  buffer += createField("KM", 3) + ";";
                  break;
                case "CG":
                  buffer += createField("CD", 3) + ";";
                  break;
                case "HR":
                  buffer += createField("HR", 3) + ";";
                  break;
                case "CU":
                  buffer += createField("C", 3) + ";";
                  break;
                case "KW":
                  buffer += createField("KWT ", 3) + ";";
                  break;
                case "LA":
                  buffer += createField("LAO ", 3) + ";";
                  break;
                case "LS":
                  buffer += createField("LS", 3) + ";";
                  break;
                case "LV":
                  buffer += createField("LV", 3) + ";";
                  break;
                case "LB":
                  buffer += createField("RL", 3) + ";";
                  break;
                case "LR":
                  buffer += createField("LR", 3) + ";";
                  break;
                case "LY":
                  buffer += createField("LY", 3) + ";";
                  break;
                case "LI":
                  buffer += createField("FL", 3) + ";";
                  break;
                case "LT":
                  buffer += createField("LT", 3) + ";";
                  break;
                case "LU":
                  buffer += createField("L", 3) + ";";
                  break;
                case "MG":
                  buffer += createField("RM", 3) + ";";
                  break;
                case "MW":
                  buffer += createField("MW", 3) + ";";
                  break;
                case "MY":
                  buffer += createField("MAL ", 3) + ";";
                  break;
                case "MV":
                  buffer += createField("MV", 3) + ";";
                  break;
                case "ML":
                  buffer += createField("RMM ", 3) + ";";
                  break;
                case "MT":
                  buffer += createField("M", 3) + ";";
                  break;
                case "MA":
                  buffer += createField("MA", 3) + ";";
                  break;
                case "MH":
                  buffer += createField("MH", 3) + ";";
                  break;
                case "MR":
                  buffer += createField("RIM ", 3) + ";";
                  break;
                case "MU":
                  buffer += createField("MS", 3) + ";";
                  break;
                case "MK":
                  buffer += createField("MK", 3) + ";";
                  break;
                case "MX":
                  buffer += createField("MEX ", 3) + ";";
                  break;
                case "FM":
                  buffer += createField("FM", 3) + ";";
                  break;
                case "MC":
                  buffer += createField("MC", 3) + ";";
                  break;
                case "MN":
                  buffer += createField("MGL ", 3) + ";";
                  break;
                case "MZ":
                  buffer += createField("MOC", 3) + ";";
                  break;
                case "MM":
                  buffer += createField("MYA", 3) + ";";
                  break;
                case "NA":
                  buffer += createField("NAM", 3) + ";";
                  break;
                case "NR":
                  buffer += createField("NR", 3) + ";";
                  break;
                case "NP":
                  buffer += createField("NP", 3) + ";";
                  break;
                case "NZ":
                  buffer += createField("NZ", 3) + ";";
                  break;
                case "NI":
                  buffer += createField("NIC", 3) + ";";
                  break;
                case "NL":
                  buffer += createField("NL", 3) + ";";
                  break;
                case "NE":
                  buffer += createField("RN", 3) + ";";
                  break;
                case "NG":
                  buffer += createField("WAN", 3) + ";";
                  break;
                case "NU":
                  buffer += createField("NU", 3) + ";";
                  break;
                case "NO":
                  buffer += createField("N", 3) + ";";
                  break;
                case "OM":
                  buffer += createField("OM", 3) + ";";
                  break;
                case "AT":
                  buffer += createField("A", 3) + ";";
                  break;
                case "TL":
                  buffer += createField("TP", 3) + ";";
                  break;
                case "PK":
                  buffer += createField("PK", 3) + ";";
                  break;
                case "PW":
                  buffer += createField("PW", 3) + ";";
                  break;
                case "PA":
                  buffer += createField("PA", 3) + ";";
                  break;
                case "PG":
                  buffer += createField("PG", 3) + ";";
                  break;
                case "PY":
                  buffer += createField("PY", 3) + ";";
                  break;
                case "PE":
                  buffer += createField("PE", 3) + ";";
                  break;
                case "PH":
                  buffer += createField("RP", 3) + ";";
                  break;
                case "PL":
                  buffer += createField("PL", 3) + ";";
                  break;
                case "PT":
                  buffer += createField("P", 3) + ";";
                  break;
                case "KR":
                  buffer += createField("ROK ", 3) + ";";
                  break;
                case "MD":
                  buffer += createField("MD", 3) + ";";
                  break;
                case "RW":
                  buffer += createField("RWA ", 3) + ";";
                  break;
                case "RO":
                  buffer += createField("RO", 3) + ";";
                  break;
                case "RU":
                  buffer += createField("RUS ", 3) + ";";
                  break;
                case "SB":
                  buffer += createField("SB", 3) + ";";
                  break;
                case "ZM":
                  buffer += createField("Z", 3) + ";";
                  break;
                case "WS":
                  buffer += createField("WS", 3) + ";";
                  break;
                case "SM":
                  buffer += createField("RSM ", 3) + ";";
                  break;
                case "ST":
                  buffer += createField("ST", 3) + ";";
                  break;
                case "SA":
                  buffer += createField("KSA ", 3) + ";";
                  break;
                case "SE":
                  buffer += createField("S", 3) + ";";
                  break;
                case "CH":
                  buffer += createField("CH", 3) + ";";
                  break;
                case "SN":
                  buffer += createField("SN", 3) + ";";
                  break;
                case "SC":
                  buffer += createField("SY", 3) + ";";
                  break;
                case "SL":
                  buffer += createField("WAL ", 3) + ";";
                  break;
                case "ZW":
                  buffer += createField("ZW", 3) + ";";
                  break;
                case "SG":
                  buffer += createField("SGP ", 3) + ";";
                  break;
                case "SK":
                  buffer += createField("SK", 3) + ";";
                  break;
                case "SI":
                  buffer += createField("SLO ", 3) + ";";
                  break;
                case "SO":
                  buffer += createField("SP", 3) + ";";
                  break;
                case "ES":
                  buffer += createField("E", 3) + ";";
                  break;
                case "LK":
                  buffer += createField("LK", 3) + ";";
                  break;
                case "KN":
                  buffer += createField("KN", 3) + ";";
                  break;
                case "LC":
                  buffer += createField("WL", 3) + ";";
                  break;
                case "VC":
                  buffer += createField("WV", 3) + ";";
                  break;
                case "ZA":
                  buffer += createField("ZA", 3) + ";";
                  break;
                case "SD":
                  buffer += createField("SD", 3) + ";";
                  break;
                case "SR":
                  buffer += createField("SME ", 3) + ";";
                  break;
                case "SZ":
                  buffer += createField("SD", 3) + ";";
                  break;
                case "SY":
                  buffer += createField("SYR ", 3) + ";";
                  break;
                case "TJ":
                  buffer += createField("TJ", 3) + ";";
                  break;
                case "TW":
                  buffer += createField("RC", 3) + ";";
                  break;
                case "TZ":
                  buffer += createField("EAT ", 3) + ";";
                  break;
                case "TH":
                  buffer += createField("THA ", 3) + ";";
                  break;
                case "TG":
                  buffer += createField("RT", 3) + ";";
                  break;
                case "TO":
                  buffer += createField("TO", 3) + ";";
                  break;
                case "TD":
                  buffer += createField("TD", 3) + ";";
                  break;
                case "TT":
                  buffer += createField("TT", 3) + ";";
                  break;
                case "CZ":
                  buffer += createField("CZ", 3) + ";";
                  break;
                case "TN":
                  buffer += createField("TN", 3) + ";";
                  break;
                case "TR":
                  buffer += createField("TR", 3) + ";";
                  break;
                case "TM":
                  buffer += createField("TM", 3) + ";";
                  break;
                case "TV":
                  buffer += createField("TV", 3) + ";";
                  break;
                case "UG":
                  buffer += createField("EAU ", 3) + ";";
                  break;
                case "UA":
                  buffer += createField("UA", 3) + ";";
                  break;
                case "HU":
                  buffer += createField("H", 3) + ";";
                  break;
                case "UY":
                  buffer += createField("ROU", 3) + ";";
                  break;
                case "UZ":
                  buffer += createField("UZ", 3) + ";";
                  break;
                case "VU":
                  buffer += createField("VU", 3) + ";";
                  break;
                case "VA":
                  buffer += createField("V", 3) + ";";
                  break;
                case "VE":
                  buffer += createField("YV", 3) + ";";
                  break;
                case "AE":
                  buffer += createField("UAE ", 3) + ";";
                  break;
                case "US":
                  buffer += createField("USA", 3) + ";";
                  break;
                case "VN":
                  buffer += createField("VN", 3) + ";";
                  break;
                case "CF":
                  buffer += createField("RCA", 3) + ";";
                  break;
                case "CY":
                  buffer += createField("CY", 3) + ";";
                  break;
                // Countries not listed, an empty Country included, are written as given, cut to
                // three characters.
                default:
                  buffer += createField(postingLine.Country, 3) + ";";
                  break;
              }
              // The postal code closes the line with no trailing semicolon, unlike the lines of
              // the main export.
              buffer += createField(postingLine.PostalCode, 7);//PLZ
              // Line breaks inside name, street or city would split the companion record, so
              // carriage returns and line feeds become spaces.
              buffer = buffer.Replace('\r', ' ');
              buffer = buffer.Replace('\n', ' ');
              buffer = buffer.Replace(Environment.NewLine, " ");
              // A line starting with a semicolon has an empty account-number field and is not
              // written, although that account number was already added to the used list above.
              if (buffer.Left(1) != ";")
              {
                using (StreamWriter sw = Functions.GetFileStream(pekoFile, true))
                {
                  sw.WriteLine(buffer);
                }
              }

            }
          }
        }

      return res;
    }

    /// <summary>
    /// Fits a value into a fixed-width companion field. It first cuts the value to Places
    /// characters, then replaces semicolons with spaces so the value cannot shift later fields.
    /// Main;Street with Places 8 becomes Main Str.
    /// </summary>
    private string createField(string Value, int Places)
    {
      Value = Value.Left(Places);
      // Replacing one character with one space keeps the length, so the result never exceeds
      // Places characters.
      Value = Value.Replace(";", " ");

      return Value;
    }

  }
  #endregion

}

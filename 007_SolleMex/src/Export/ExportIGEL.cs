/*
 * Turns posting records into comma-separated booking rows for an import file, plus a separate
 * personal-account (Peko) file. Post is the entry point: it classifies each record as a debit
 * split, a credit split or a plain posting, passes the record to WritePersonalAccountToFile, and
 * then writes one row per posting line. After the first line of a split it adds one extra row. A
 * running row counter numbers every row across successive Post calls, and Initialize resets it, so
 * Initialize belongs before the first record of an export and ExportPath must be set before Post.
 * Text values are wrapped in '^' characters, while amounts come from CreateNumber as digit strings
 * in hundredths followed by a sign character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolleMex.Schema;
using System.IO;

namespace SolleMex.Export
{
    public class ExportIGEL : IAccountingExport
    {
        #region private fields

        /// <summary>
        /// Dates are written as eight digits, year then month then day, with no separators.
        /// </summary>
        private const string fmtDate = "yyyyMMdd";
        /// <summary>
        /// At least one integer digit and exactly two decimals; CreateNumber later removes the
        /// separator, so the value ends up expressed in hundredths.
        /// </summary>
        private const string fmtAmount = "#########0.00";

        /// <summary>
        /// Running number of booking rows written since Initialize; it fills the
        /// Konsolidierungsbuchung field of each row and supplies the SplitKey that links the rows
        /// of a split.
        /// </summary>
        private int NoOfPostingLines;
        #endregion

        #region public properties
        /// <summary>
        /// Target file for the booking rows; WritePersonalAccountToFile also derives the Peko file
        /// name from it, so it must be set before Post is called.
        /// </summary>
        public string ExportPath { get; set; }
        #endregion

        #region IAccountingExport Members
        public void Initialize()
        {
            // Restarts row numbering so the next row written is numbered 1; without this call
            // numbering continues from wherever the previous run on this instance stopped.
            NoOfPostingLines = 0;
        }


        /// <summary>
        /// Post a posting record
        /// </summary>
        public bool Post(cPostingRecord postingRecord)
        {
            // Returned as true on every path; nothing in this method sets it to false.
            bool _result = true;

            cPostingLine _postingLine = null;
            string _recordText = "";

            // A split is a record of more than one line whose lines all share the same debit (or
            // credit) account, so one summary row can carry the sum on that shared account.
            // Example: debit accounts 1200, 1200, 1200 with credit accounts 8400, 8300, 8400 give
            // a debit split but no credit split.
            bool IsDebitSplit = this.isDebitSplit(postingRecord);
            bool IsCreditSplit = this.isCreditSplit(postingRecord);
            if (IsDebitSplit && IsCreditSplit)
            {
                // Both flags are true when every line shares both the debit and the credit
                // account, or when the record has no lines; the debit split then wins, so the
                // branches below see at most one split type.
                IsCreditSplit = false;
            }
           
            //Write personal account in separte file if required
            if (postingRecord.NoOfPostingLines > 0)
            {
                this.WritePersonalAccountToFile(postingRecord);
            }

            // Row number of the first booking row of this record; later rows of a split refer back
            // to it in the Zuordnungsbuchungssatznummer field.
            int SplitKey = 0;
            // A single writer serves every row of this record and is disposed once after the loop
            // by the using block.
            StreamWriter _sw = Functions.GetFileStream(this.ExportPath, true);
            using (_sw)
            {
                for (int i = 0; i < postingRecord.NoOfPostingLines; i++)
                {
                    _postingLine = postingRecord.GetPostingLine(i);

                    #region prepare export data

                    // Incremented before use, so after Initialize the first row is numbered 1.
                    NoOfPostingLines++;
                    if(i == 0)
                    {
                        SplitKey = NoOfPostingLines;
                    }

                    // Each row is built from scratch; the field order below is positional, so
                    // every bare comma is an empty field that must stay in place.
                    _recordText = "";

                    //Satzart
                    _recordText += "1,";
                    //Mandant
                    _recordText += postingRecord.PostingHeader.ClientNumber + ",";
                    //Wirtschftsjahr
                    _recordText += postingRecord.PostingHeader.DVOFiscalYear + ",";
                    //Konsolidierungsbuchung
                    _recordText += NoOfPostingLines.ToString() + ",";
                    //Posting Monat
                    _recordText += postingRecord.PostingHeader.DocumentDate.Month.ToString() + ",";

                    //Belegnummer
                    _recordText += "^" + postingRecord.PostingHeader.DocumentNumberRange + "^,";
                    // The document number range fills two consecutive fields.
                    _recordText += "^" + postingRecord.PostingHeader.DocumentNumberRange + "^,";
                    //Belegdatum
                    _recordText += postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ",";
                    // The document date fills three consecutive date fields, all with the same
                    // value.
                    _recordText += postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ",";
                    _recordText += postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ",";

                    //Beleginfo
                    _recordText += "^" + postingRecord.PostingHeader.DocumentNumber + "^,";

                    //KST
                    _recordText += _postingLine.CostCenter + ",";
                    //Umsatz
                    if ((IsDebitSplit || IsCreditSplit) && i == 0)
                    {
                        _recordText += this.CreateNumber(postingRecord.PostingHeader.PostingSum, 2, true) + ",";
                    }
                    else
                    {
                        _recordText += this.CreateNumber(_postingLine.PostingAmount, 2, true) + ",";
                    }

                    //S-H Kennung
                    string _DC = "";
                    // Side marker: the summary row of a debit split is S and of a credit split H,
                    // and later split rows take the opposite side; a plain posting writes S on
                    // every row, with the other side given through the contra account.
                    if (i == 0)
                    {
                        if (IsDebitSplit)
                        {
                            _DC = "S";
                        }
                        else if (IsCreditSplit)
                        {
                            _DC = "H";
                        }
                        else
                        {
                            _DC = "S";
                        }
                    }
                    else
                    {
                        if (IsDebitSplit)
                        {
                            _DC = "H";
                        }
                        else if (IsCreditSplit)
                        {
                            _DC = "S";
                        }
                        else
                        {
                            _DC = "S";
                        }
                    }
                    // Text values such as the side marker are enclosed in '^', while numbers and
                    // account numbers stay bare.
                    _recordText += "^" + _DC + "^,";

                    //Konto
                    string _account = "";
                    // The summary row names the shared account; later split rows leave the account
                    // empty and put the varying side into the contra account instead.
                    if (i == 0)
                    {
                        if (IsDebitSplit)           //wenn eine DebitSplit vorliegt immer das erste Konto verwenden
                        {
                            _account = _postingLine.DebitAccount;
                        }
                        else if (IsCreditSplit)     //wenn Creditsplit vorliegt, muss das Credit Konto eingetragen werden
                        {
                            _account = _postingLine.CreditAccount;
                        }
                        else
                        {
                            _account = _postingLine.DebitAccount;
                        }
                    }
                    else
                    {
                        if (!IsDebitSplit && !IsCreditSplit)
                        {
                            _account = _postingLine.DebitAccount;
                        }
                    }
                    _recordText += _account + ",";
                    // Two empty fields follow the account.
                    _recordText += ",";
                    _recordText += ",";
                    #endregion
                    #region Gegenkonto

                    // In a split the summary row has no contra account; split rows after it take
                    // the varying side (credit for a debit split, debit for a credit split), and
                    // plain postings always use the credit account.
                    string _contraAccount = "";
                    if (i == 0)
                    {
                        if (IsDebitSplit)                   //wenn Debitsplit vorliegt, ist im ersten Satz das Gegenkonto leer
                        {
                            _contraAccount = "";
                        }
                        else if (IsCreditSplit)             //wenn Creditsplit vorliegt, ist im ersten Satz das Gegenkonto leer
                        {
                            _contraAccount = "";
                        }
                        else
                        {
                            _contraAccount = _postingLine.CreditAccount;
                        }
                    }
                    else
                    {
                        if (IsDebitSplit)
                        {
                            _contraAccount = _postingLine.CreditAccount;
                        }
                        else if (IsCreditSplit)
                        {
                            _contraAccount = _postingLine.DebitAccount;
                        }
                        else
                        {
                            _contraAccount = _postingLine.CreditAccount;
                        }
                    }

                    _recordText += _contraAccount + ",";
                    _recordText += ",";
                    _recordText += ",";
                    #endregion

                    #region Steuerkennung
                    //Steuerkennung
                    string _taxIdent = "";
                    // Tax code derived from which amounts are non-zero: both gives E, only input
                    // tax gives V, only tax gives U, and neither leaves the code and the following
                    // tax fields empty.
                    if (_postingLine.InputTaxAmount != decimal.Zero && _postingLine.TaxAmount != decimal.Zero)          //EU-Erwerbsteuer
                    {
                        _taxIdent = "E";
                    }
                    else if (_postingLine.InputTaxAmount != decimal.Zero && _postingLine.TaxAmount == decimal.Zero)     //VSt
                    {
                        _taxIdent = "V";
                    }
                    else if (_postingLine.InputTaxAmount == decimal.Zero && _postingLine.TaxAmount != decimal.Zero)     //USt
                    {
                        _taxIdent = "U";
                    }
                    // When a code exists, the rate follows it rounded to a whole number;
                    // Math.Round rounds ties to even, so 7.5 becomes 8 and 6.5 becomes 6.
                    _recordText += "^" + _taxIdent + "^,";

                    //Steuersatz
                    if (!string.IsNullOrEmpty(_taxIdent))
                        _recordText += "^" + Math.Round(_postingLine.TaxRate).ToString() + "^,";
                    else
                        _recordText += ",";

                    //Steuerbetrag
                    if (!string.IsNullOrEmpty(_taxIdent))
                    {
                        if ((IsDebitSplit || IsCreditSplit) && i == 0)
                        {
                            _recordText += ",";
                        }
                        else
                        {
                            // For E the input tax amount is exported, not TaxAmount.
                            switch (_taxIdent)
                            {
                                case "U":
                                    _recordText += this.CreateNumber(_postingLine.TaxAmount, 2, true) + ",";
                                    break;
                                case "V":
                                    _recordText += this.CreateNumber(_postingLine.InputTaxAmount, 2, true) + ",";
                                    break;
                                case "E":
                                    _recordText += this.CreateNumber(_postingLine.InputTaxAmount, 2, true) + ",";
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        _recordText += ",";
                    }

                    // An empty field follows, then the tax key B on every row except those coded
                    // E, which leave it empty.
                    _recordText += ",";

                    //Steuerschlüssel
                    if (_taxIdent != "E")
                        _recordText += "^B^,";
                    else
                        _recordText += ",";
                    #endregion

                    //Sammelbuchungskennung
                    string _sap = "";
                    // The summary row and every plain-posting row carry an empty marker; rows
                    // after the first of a split get '+', and only those rows receive SplitKey in
                    // the next field.
                    if (i == 0)
                    {
                        _sap = "";
                    }
                    else if (IsCreditSplit || IsDebitSplit)
                    {
                        _sap = "+";
                    }
                    else
                    {
                        _sap = "";
                    }
                    _recordText += "^" + _sap + "^,";
                    //Zuordnungsbuchungssatznummer
                    if (!string.IsNullOrEmpty(_sap))
                        _recordText += SplitKey.ToString() + ",";
                    else
                        _recordText += ",";

                    _recordText += ",";
                    //Buchungstext
                    _recordText += "^" + _postingLine.PostingText + "^,";
                    // Discount percentages go through CreateNumber without a sign, so 2.5 percent
                    // is written as 250.
                    _recordText += ",";
                    //Skontotage1
                    _recordText += _postingLine.DiscountPaymentPeriod1.ToString() + ",";
                    //Skonto in %1
                    _recordText += this.CreateNumber(_postingLine.DiscountInPercent1, 2, false) + ",";
                    //Skontotage2
                    _recordText += _postingLine.DiscountPaymentPeriod2.ToString() + ",";
                    //Skonto in %2
                    _recordText += this.CreateNumber(_postingLine.DiscountInPercent2, 2, false) + ",";
                    //Nettotage
                    _recordText += _postingLine.NetPaymentPeriod.ToString() + ",";
                    // Seven empty fields lie between the net payment days and the EU flag.
                    _recordText += ",";
                    _recordText += ",";
                    _recordText += ",";
                    _recordText += ",";
                    _recordText += ",";
                    _recordText += ",";
                    _recordText += ",";

                    //EU-Kennzeichen
                    string EUTaxID = "";
                    // Third-country postings take precedence over EG postings; every other line is
                    // flagged I.
                    if (_postingLine.IsThirdCountryPosting)
                    {
                        EUTaxID = "D";
                    }
                    else if (_postingLine.IsEGPosting)
                    {
                        EUTaxID = "B";
                    }
                    else
                    {
                        EUTaxID = "I";
                    }
                    _recordText += "^" + EUTaxID + "^,";

                    //EU-Lieferung
                    string EUType = "";
                    // The delivery type applies only to B rows: triangular trade gives 3,
                    // miscellaneous service 4, and anything else 2 whether or not ZM is set.
                    if (EUTaxID == "B")
                    {
                        if (_postingLine.TriangularTrade)
                        {
                            EUType = "3";
                        }
                        else if (_postingLine.MiscellaneousService)
                        {
                            EUType = "4";
                        }
                        else if (_postingLine.ZM)
                        {
                            EUType = "2";
                        }
                        else
                        {
                            EUType = "2";
                        }
                    }
                    else
                    {
                        EUType = "";
                    }
                    _recordText += EUType + ",";

                    // The foreign document number comes from the header, so it is identical on
                    // every row of the record.
                    _recordText += "^" + postingRecord.PostingHeader.ForeignDocumentNumber + "^,";
                    _recordText += ",";
                    //KOST
                    _recordText += "^" + _postingLine.CostObject + "^,";
                    _recordText += ",";
                    _recordText += ",";
                    _recordText += ",";
                    _recordText += ",";

                    // One physical line per booking row.
                    _sw.WriteLine(_recordText);

                    if ((IsDebitSplit || IsCreditSplit) && i == 0)
                    {
                        #region for split additional line
                        // This row takes its own number, which is why a split of n lines produces
                        // n + 1 rows.
                        NoOfPostingLines++;
                        _recordText = "";

                        //Satzart
                        _recordText += "1,";
                        //Mandant
                        _recordText += postingRecord.PostingHeader.ClientNumber + ",";
                        //Wirtschftsjahr
                        _recordText += postingRecord.PostingHeader.DVOFiscalYear + ",";
                        //Konsolidierungsbuchung
                        _recordText += NoOfPostingLines.ToString() + ",";
                        //Posting Monat
                        _recordText += postingRecord.PostingHeader.DocumentDate.Month.ToString() + ",";

                        //Belegnummer
                        _recordText += "^" + postingRecord.PostingHeader.DocumentNumberRange + "^,";
                        _recordText += "^" + postingRecord.PostingHeader.DocumentNumberRange + "^,";
                        //Belegdatum
                        _recordText += postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ",";
                        _recordText += postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ",";
                        _recordText += postingRecord.PostingHeader.DocumentDate.ToString(fmtDate) + ",";

                        //Beleginfo
                        _recordText += "^" + postingRecord.PostingHeader.DocumentNumber + "^,";

                        //KST
                        _recordText += _postingLine.CostCenter + ",";
                        //Umsatz
                        {
                            _recordText += this.CreateNumber(_postingLine.PostingAmount, 2, true) + ",";
                        }

                        //S-H Kennung
                        if (IsDebitSplit)
                        {
                            // Opposite side to the summary row, matching the later rows of the
                            // same split.
                            _DC = "H";
                        }
                        else if (IsCreditSplit)
                        {
                            _DC = "S";
                        }
                        else
                        {
                            _DC = "H";
                        }
                        _recordText += "^" + _DC + "^,";

                        //Konto
                        _account = "";
                        // The account stays empty, as on every non-first split row.
                        _recordText += _account + ",";
                        _recordText += ",";
                        _recordText += ",";

                        #endregion
                        #region Gegenkonto
                        _contraAccount = "";
                        if (IsDebitSplit)
                        {
                            _contraAccount = _postingLine.CreditAccount;
                        }
                        else if (IsCreditSplit)
                        {
                            _contraAccount = _postingLine.DebitAccount;
                        }
                        else
                        {
                            _contraAccount = _postingLine.CreditAccount;
                        }
                        _recordText += _contraAccount + ",";
                        _recordText += ",";
                        _recordText += ",";
                        #endregion

                        #region Steuerkennung
                        //Steuerkennung
                        _taxIdent = "";
                        // Same tax code rules as the main row, but here the tax amount is written
                        // whenever a code exists, because this row is never a summary row.
                        if (_postingLine.InputTaxAmount != decimal.Zero && _postingLine.TaxAmount != decimal.Zero)          //EU-Erwerbsteuer
                        {
                            _taxIdent = "E";
                        }
                        else if (_postingLine.InputTaxAmount != decimal.Zero && _postingLine.TaxAmount == decimal.Zero)     //VSt
                        {
                            _taxIdent = "V";
                        }
                        else if (_postingLine.InputTaxAmount == decimal.Zero && _postingLine.TaxAmount != decimal.Zero)     //USt
                        {
                            _taxIdent = "U";
                        }
                        _recordText += "^" + _taxIdent + "^,";

                        //Steuersatz
                        if (!string.IsNullOrEmpty(_taxIdent))
                            _recordText += "^" + Math.Round(_postingLine.TaxRate).ToString() + "^,";
                        else
                            _recordText += ",";

                        //Steuerbetrag
                        if (!string.IsNullOrEmpty(_taxIdent))
                        {
                            switch (_taxIdent)
                            {
                                case "U":
                                    _recordText += this.CreateNumber(_postingLine.TaxAmount, 2, true) + ",";
                                    break;
                                case "V":
                                    _recordText += this.CreateNumber(_postingLine.InputTaxAmount, 2, true) + ",";
                                    break;
                                case "E":
                                    _recordText += this.CreateNumber(_postingLine.InputTaxAmount, 2, true) + ",";
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            _recordText += ",";
                        }

                        _recordText += ",";

                        //Steuerschlüssel
                        if (_taxIdent != "E")
                            _recordText += "^B^,";
                        else
                            _recordText += ",";
                        #endregion

                        //Sammelbuchungskennung
                        if (IsCreditSplit || IsDebitSplit)
                        {
                            // This block runs only for splits, so the row is marked '+' and linked
                            // to SplitKey.
                            _sap = "+";
                        }
                        else
                        {
                            _sap = "";
                        }
                        _recordText += "^" + _sap + "^,";
                        //Zuordnungsbuchungssatznummer
                        if (!string.IsNullOrEmpty(_sap))
                            _recordText += SplitKey.ToString() + ",";
                        else
                            _recordText += ",";

                        _recordText += ",";
                        //Buchungstext
                        _recordText += "^" + _postingLine.PostingText + "^,";
                        _recordText += ",";
                        //Skontotage1
                        _recordText += _postingLine.DiscountPaymentPeriod1.ToString() + ",";
                        //Skonto in %1
                        _recordText += this.CreateNumber(_postingLine.DiscountInPercent1, 2, false) + ",";
                        //Skontotage2
                        _recordText += _postingLine.DiscountPaymentPeriod2.ToString() + ",";
                        //Skonto in %2
                        _recordText += this.CreateNumber(_postingLine.DiscountInPercent2, 2, false) + ",";
                        //Nettotage
                        _recordText += _postingLine.NetPaymentPeriod.ToString() + ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";

                        //EU-Kennzeichen
                        EUTaxID = "";
                        if (_postingLine.IsThirdCountryPosting)
                        {
                            EUTaxID = "D";
                        }
                        else if (_postingLine.IsEGPosting)
                        {
                            EUTaxID = "B";
                        }
                        else
                        {
                            EUTaxID = "I";
                        }
                        _recordText += "^" + EUTaxID + "^,";

                        //EU-Lieferung
                        EUType = "";
                        if (EUTaxID == "B")
                        {
                            if (_postingLine.TriangularTrade)
                            {
                                EUType = "3";
                            }
                            else if (_postingLine.MiscellaneousService)
                            {
                                EUType = "4";
                            }
                            else if (_postingLine.ZM)
                            {
                                EUType = "2";
                            }
                            else
                            {
                                // Unlike the main row, a B row with none of the three flags set
                                // gets an empty delivery type here.
                                EUType = "";
                            }
                        }
                        else
                        {
                            EUType = "";
                        }
                        _recordText += EUType + ",";

                        _recordText += "^" + postingRecord.PostingHeader.ForeignDocumentNumber + "^,";
                        _recordText += ",";
                        //KOST
                        _recordText += "^" + _postingLine.CostObject + "^,";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";

                        _sw.WriteLine(_recordText);
                    }
                }
            }



            // True on every path; see the start of the method.
            return _result;
        }




        public bool WritePersonalAccountToFile(cPostingRecord postingRecord)
        {
            bool _result = true;

            cPostingLine _postingLine = null;
            string _recordText = string.Empty;

            _postingLine = postingRecord.GetPostingLine(0);

            _recordText = string.Empty;

            if (_postingLine.WritePekoFile)
            {
                // The Peko file sits in the same directory with _Peko inserted before the
                // extension; for example out\igel.txt becomes out\igel_Peko.txt.
                string _pekoPerAccFileName = Path.GetDirectoryName(this.ExportPath) + "\\" + Path.GetFileNameWithoutExtension(this.ExportPath) + "_Peko" + Path.GetExtension(this.ExportPath);

                List<string> _pekoAccounts;
                string _usePersAccounts;
                for (int posRecCount = 0; posRecCount < postingRecord.NoOfPostingLines; posRecCount++)
                {
                    //enable saving of used personal accounts between individual postingline calls
                    _usePersAccounts = _postingLine.UsedPersonalAccounts;
                    _postingLine = postingRecord.GetPostingLine(posRecCount);
                    _postingLine.UsedPersonalAccounts = _usePersAccounts;

                    _recordText = "";

                    // Example: with UsedPersonalAccounts 10001;10002 and AccountNumber 10002
                    // nothing is written; with 10003 the string becomes 10001;10002;10003 and a
                    // row is written.
                    _pekoAccounts = _postingLine.UsedPersonalAccounts.Split(new char[] { ';' }).ToList<string>();

                    if (!_pekoAccounts.Contains(_postingLine.AccountNumber))
                    {
                        _pekoAccounts.Add(_postingLine.AccountNumber);

                        // Stored back on the current line so the next iteration can pick it up.
                        _postingLine.UsedPersonalAccounts = string.Join(";", _pekoAccounts);

                        // Record type 1, then the client and fiscal year as in the booking rows.
                        _recordText += "1" + ",";
                        //Client
                        _recordText += postingRecord.PostingHeader.ClientNumber + ",";

                        //Fiscal Year 
                        _recordText += postingRecord.PostingHeader.DVOFiscalYear + ",";
                        //Account
                        _recordText += _postingLine.AccountNumber + ",";

                        // Debtor takes precedence. If neither side is a debtor or a creditor
                        // account, the type field is left empty.
                        if (_postingLine.DebitAccountType == AccountType.DebtorAccount || _postingLine.CreditAccountType == AccountType.DebtorAccount)
                        {
                            // Type code 2 marks a debtor account and 3 a creditor account.
                            _recordText += "2" + ",";
                        }
                        else if (_postingLine.DebitAccountType == AccountType.CreditorAccount || _postingLine.CreditAccountType == AccountType.CreditorAccount)
                        {
                            _recordText += "3" + ",";
                        }
                        else
                        {
                            _recordText += ",";
                        }

                        // The layout is positional: each bare comma is an empty field, so the
                        // counts in this block must not change or every later field shifts.
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += "^" + _postingLine.Title + "^,";
                        _recordText += "^" + _postingLine.CompanyName + "^,";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += "^" + _postingLine.Adress + "^,";
                        _recordText += "^" + _postingLine.PostalCode + "^,";
                        _recordText += "^" + _postingLine.City + "^,";
                        _recordText += "^" + _postingLine.Country + "^,";

                        _recordText += ",";
                        // The summary account is written unquoted, like the account number.
                        _recordText += _postingLine.PekoSummaryAccount + ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";

                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";

                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";

                        _recordText += ",";
                        _recordText += ",";

                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";

                        // VIT is the only value in the trailing block, and it is written without
                        // '^' quoting.
                        _recordText += _postingLine.VIT + ",";

                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";
                        _recordText += ",";

                        // The Peko file is opened and disposed separately for each row written, so
                        // no writer stays open across iterations or across Post calls.
                        using (StreamWriter _sw = Functions.GetFileStream(_pekoPerAccFileName, true))
                        {
                            _sw.WriteLine(_recordText);
                        }
                    }
                }
            }
            // True on every path.
            return _result;
        }

        #endregion

        #region private methods

        /// <summary>
        /// check if there is one debit accout or a debit split
        /// </summary>
        private bool isDebitSplit(cPostingRecord pRecord)
        {
            // True when the record has more than one line and every line has the same DebitAccount
            // as the line before it, which means all lines share one debit account. A single line
            // is never a split, and a record with no lines counts as one because the loop never
            // runs.
            bool _result = true;
            if (pRecord.NoOfPostingLines == 1)
            {
                _result = false;
            }
            else
            {
                for (int _i = 0; _i <= pRecord.NoOfPostingLines - 1; _i++)
                {
                    if (_i == 0)
                    {
                    }
                    else
                    {
                        // Compares neighbours only; one mismatch anywhere is enough, and later
                        // matches do not reset the result. Example: 1200, 1200, 1300 fails at
                        // index 2.
                        if (pRecord.GetPostingLine(_i).DebitAccount != pRecord.GetPostingLine(_i - 1).DebitAccount)
                        {
                            _result = false;
                        }
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// check if there is one credit accout or a credit split
        /// </summary>
        private bool isCreditSplit(cPostingRecord pRecord)
        {
            // Same rule as isDebitSplit, applied to CreditAccount.
            bool _result = true;
            if (pRecord.NoOfPostingLines == 1)
            {
                _result = false;
            }
            else
            {
                for (int _i = 0; _i <= pRecord.NoOfPostingLines - 1; _i++)
                {
                    if (_i == 0)
                    {
                    }
                    else
                    {
                        // Each credit account is compared with its predecessor; a change anywhere
                        // clears the flag for good.
                        if (pRecord.GetPostingLine(_i).CreditAccount != pRecord.GetPostingLine(_i - 1).CreditAccount)
                        {
                            _result = false;
                        }
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// Formats an amount as digits only, in hundredths, with an optional trailing sign.
        /// Example: -1234.5 becomes -1234.50, then 123450, then 123450- when Sign is true; 0
        /// becomes 000 and, with a sign, 000+.
        /// </summary>
        private string CreateNumber(decimal Value, int DecimalPlaces = 0, bool Sign = false)
        {
            string _result = string.Empty;
            _result = Value.ToString(fmtAmount);
            // The decimal separator depends on the current culture, so both comma and point are
            // removed; the format has no grouping, so only that separator is affected.
            _result = _result.Replace(",", "");
            _result = _result.Replace(".", "");
            _result = _result.Replace("+", "");
            // The minus sign is stripped here and only reappears through the Sign branch, so
            // without Sign the result carries the magnitude alone.
            _result = _result.Replace("-", "");
            if (Sign)
            {
                if (Value < decimal.Zero)
                {
                    _result += "-";
                }
                else
                {
                    _result += "+";
                }
            }
            return _result;
        }

        #endregion
    }
}

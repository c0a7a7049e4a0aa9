/*
 * Models one line of a posting record: debit and credit accounts with their types, amount, tax
 * data, payment terms and personal account master data such as address, bank and direct debit
 * details. It also owns two lists, extra export fields and cost splits. The lists are private and
 * grow only through AddAdditionalExportField and AddCostPostingLine, which return the new item for
 * the caller to fill; items are read back by index with the NoOf counts as bound.
 * GetAdditionalFieldValue looks a field up by name, and PrepareAdditionalFields collapses fields
 * sharing a name into one.
 */
using System;
using System.Collections.Generic;

namespace SolleMex.Schema {
    public class cPostingLine {
        /// <summary>
        /// Created in the constructor and replaced as a whole by PrepareAdditionalFields, so the
        /// count can shrink after that call.
        /// </summary>
        private List<cAdditionalExportField> additionalExportFields;
        public int NoOfAdditionalExportFields {
            get {
                return additionalExportFields.Count;
            }
        }

        private List<cCostPostingLine> costPostingLines;
        public int NoOfCostPostingLines {
            get {
                return costPostingLines.Count;
            }
        }

        public string AccountNumber { get; set; }
        public int AccountType { get; set; }
        public string Adress { get; set; }
        public string BankAccountNumber { get; set; }
        public string CessionComment { get; set; }
        public string City { get; set; }
        public string CompanyName { get; set; }
        public string ContactPerson { get; set; }
        public string CostCenter { get; set; }
        public string CostCenterField { get; set; }
        public string CostObject { get; set; }
        public string Country { get; set; }
        public string CreditAccount { get; set; }
        public AccountType CreditAccountType { get; set; }
        public string DebitAccount { get; set; }
        public AccountType DebitAccountType { get; set; }
        public decimal DiscountInPercent1 { get; set; }
        public decimal DiscountInPercent2 { get; set; }
        public int DiscountPaymentPeriod1 { get; set; }
        public int DiscountPaymentPeriod2 { get; set; }
        public string EMail { get; set; }
        public string EUFIBUPostingType { get; set; }
        public string Fax { get; set; }
        public string IBAN { get; set; }
        public decimal InputTaxAmount { get; set; }
        public string InternationalBIC { get; set; }
        public bool IsCreditNote { get; set; }
        public bool IsEGPosting { get; set; }
        public bool IsEGPostingAmount { get; set; }
        public bool IsThirdCountryPosting { get; set; }
        public string Matchcode { get; set; }
        public bool MiscellaneousService { get; set; }
        public string NationalBIC { get; set; }
        public int NetPaymentPeriod { get; set; }
        public bool NetPosting { get; set; }
        public string PekoSummaryAccount { get; set; }
        public string PersonalAccount_VIT { get; set; }
        public string PhoneNumber { get; set; }
        public string PostalCode { get; set; }
        public decimal PostingAmount { get; set; }
        public string PostingText { get; set; }
        public PostType PostingType { get; set; }
        public decimal TaxAmount { get; set; }
        public string TaxCode { get; set; }
        public string TaxCountry { get; set; }
        public decimal TaxRate { get; set; }
        public string Title { get; set; }
        public bool TriangularTrade { get; set; }
        public UnpaidItemType UnpaidItemType { get; set; }
        public string UsedPersonalAccounts { get; set; }
        public string VIT { get; set; }
        public bool WritePekoFile { get; set; }
        public bool ZM { get; set; }
        public bool DirectDebit { get; set; }
        public string DirectDebitReference { get; set; }
        /// <summary>
        /// Null until a date is set; this is the only nullable date in the line.
        /// </summary>
        public DateTime? DirectDebitSignatureDate { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Salutation { get; set; }

        /// <summary>
        /// Starts every string empty, numbers zero and flags false, both accounts as impersonal,
        /// the posting as a transfer and the unpaid item type as None; DirectDebit is not set here
        /// and so starts false.
        /// </summary>
        public cPostingLine() {
            additionalExportFields = new List<cAdditionalExportField>();
            costPostingLines = new List<cCostPostingLine>();
            AccountNumber = string.Empty;
            AccountType = 0;
            Adress = string.Empty;
            BankAccountNumber = string.Empty;
            CessionComment = string.Empty;
            City = string.Empty;
            CompanyName = string.Empty;
            ContactPerson = string.Empty;
            CostCenter = string.Empty;
            CostCenterField = string.Empty;
            CostObject = string.Empty;
            Country = string.Empty;
            CreditAccount = string.Empty;
            // The property named AccountType hides the enum of the same name inside this class, so
            // the enum is written with its namespace here.
            CreditAccountType = SolleMex.Schema.AccountType.ImpersonalAccount;
            DebitAccount = string.Empty;
            DebitAccountType = SolleMex.Schema.AccountType.ImpersonalAccount;
            DiscountInPercent1 = 0;
            DiscountInPercent2 = 0;
            DiscountPaymentPeriod1 = 0;
            DiscountPaymentPeriod2 = 0;
            EMail = string.Empty;
            EUFIBUPostingType = string.Empty;
            Fax = string.Empty;
            IBAN = string.Empty;
            InputTaxAmount = 0;
            InternationalBIC = string.Empty;
            IsCreditNote = false;
            IsEGPosting = false;
            IsEGPostingAmount = false;
            IsThirdCountryPosting = false;
            Matchcode = string.Empty;
            MiscellaneousService = false;
            NationalBIC = string.Empty;
            NetPaymentPeriod = 0;
            NetPosting = false;
            PekoSummaryAccount = string.Empty;
            PersonalAccount_VIT = string.Empty;
            PhoneNumber = string.Empty;
            PostalCode = string.Empty;
            PostingAmount = 0;
            PostingText = string.Empty;
            PostingType = PostType.TransferPosting;
            TaxAmount = 0;
            TaxCode = string.Empty;
            TaxCountry = string.Empty;
            TaxRate = 0;
            Title = string.Empty;
            TriangularTrade = false;
            UnpaidItemType = UnpaidItemType.None;
            UsedPersonalAccounts = string.Empty;
            VIT = string.Empty;
            WritePekoFile = false;
            ZM = false;
            FirstName = string.Empty;
            LastName = string.Empty;
            Salutation = string.Empty;
            DirectDebitReference = string.Empty;
            DirectDebitSignatureDate = null;
        }

        /// <summary>
        /// Appends a blank field and returns that same instance, read back from the last index, so
        /// the caller sets FieldName and FieldValue on it afterwards.
        /// </summary>
        public cAdditionalExportField AddAdditionalExportField() {
            cAdditionalExportField newAdditionalExportField = new cAdditionalExportField();
            additionalExportFields.Add(newAdditionalExportField);
            return additionalExportFields[NoOfAdditionalExportFields - 1];
        }

        /// <summary>
        /// Compares names case-insensitively via ToLower and keeps scanning to the end, so with
        /// duplicates the last match wins: fields (Ref, 1) and (REF, 2) give 2 for ref. Returns
        /// empty when nothing matches; a null fieldName or item name throws.
        /// </summary>
        public string GetAdditionalFieldValue(string fieldName) {
            string value = string.Empty;

            foreach (cAdditionalExportField item in additionalExportFields) {
                if (item.FieldName.ToLower() == fieldName.ToLower()) {
                    value = item.FieldValue;
                }
            }

            return value;
        }

        /// <summary>
        /// The index must lie from 0 to NoOfAdditionalExportFields minus 1, otherwise the list
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public cAdditionalExportField GetAdditionalExportField(int index) {
            return additionalExportFields[index];
        }

        public cCostPostingLine AddCostPostingLine() {
            cCostPostingLine newCostPostingLine = new cCostPostingLine();
            costPostingLines.Add(newCostPostingLine);
            return costPostingLines[NoOfCostPostingLines - 1];
        }

        /// <summary>
        /// Same index range rule, bounded by NoOfCostPostingLines.
        /// </summary>
        public cCostPostingLine GetCostPostingLine(int index) {
            return costPostingLines[index];
        }

        /// <summary>
        /// Keeps one field per exact, case-sensitive name, unlike GetAdditionalFieldValue. The
        /// first field of a name stays unless its value is null or empty, in which case a later one
        /// takes its place. Example: (A, empty), (A, x), (A, y) leaves (A, x), since y no longer
        /// replaces a filled value. A null FieldName makes the dictionary throw.
        /// </summary>
        public void PrepareAdditionalFields() {
            List<cAdditionalExportField> tempAdditionaFields = new List<cAdditionalExportField>();
            Dictionary<string, cAdditionalExportField> dic = new Dictionary<string, cAdditionalExportField>();

            foreach (cAdditionalExportField field in additionalExportFields) {
                if (!dic.ContainsKey(field.FieldName)) {
                    dic.Add(field.FieldName, field);
                }
                else {
                    if (string.IsNullOrEmpty(dic[field.FieldName].FieldValue)) {
                        dic[field.FieldName] = field;
                    }
                }
            }

            foreach (cAdditionalExportField exportField in dic.Values) {
                tempAdditionaFields.Add(exportField);
            }

            // The list is swapped rather than edited in place, so counts and indexes read before
            // this call no longer match.
            additionalExportFields = tempAdditionaFields;
        }
    }
}

/*
 * Holds the header data shared by the lines of one posting record: client and consultant numbers,
 * document numbers and dates, fiscal year data, payment terms with two discount levels, account
 * lengths, stack settings and unpaid item data. It has no logic of its own; cPostingRecord creates
 * one in its constructor and exposes it as a settable property.
 */
using System;

namespace SolleMex.Schema {
    public class cPostingHeader {
        public string ClientNumber { get; set; }
        public string ConsultantNumber { get; set; }
        /// <summary>
        /// Two discount levels, each a percent paired with the DiscountPaymentPeriod property of
        /// the same number.
        /// </summary>
        public decimal DiscountInPercent1 { get; set; }
        public decimal DiscountInPercent2 { get; set; }
        public int DiscountPaymentPeriod1 { get; set; }
        public int DiscountPaymentPeriod2 { get; set; }
        public DateTime DocumentDate { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentNumberRange { get; set; }
        public string DVOFiscalYear { get; set; }
        public DateTime FiscalYearBegin { get; set; }
        public string ForeignDocumentNumber { get; set; }
        public bool IsLastPosting { get; set; }
        public DateTime MaxDate { get; set; }
        public DateTime MinDate { get; set; }
        public int NetPaymentPeriod { get; set; }
        public string Note { get; set; }
        public int PekoAccountLength { get; set; }
        public string PostingRange { get; set; }
        public decimal PostingSum { get; set; }
        public bool ReverseCharge { get; set; }
        public int SakoAccountLength { get; set; }
        public string Stack { get; set; }
        public bool StackPosting { get; set; }
        public decimal UnpaidItemAmount { get; set; }
        public string UnpaidItemNumber { get; set; }

        /// <summary>
        /// Gives every property a non-null start value: strings empty, numbers zero, flags false
        /// and all four dates DateTime.MinValue. A date still at DateTime.MinValue has therefore
        /// not been assigned since construction.
        /// </summary>
        public cPostingHeader() {
            ClientNumber = string.Empty;
            ConsultantNumber = string.Empty;
            DiscountInPercent1 = 0;
            DiscountInPercent2 = 0;
            DiscountPaymentPeriod1 = 0;
            DiscountPaymentPeriod2 = 0;
            DocumentDate = DateTime.MinValue;
            DocumentNumber = string.Empty;
            DocumentNumberRange = string.Empty;
            DVOFiscalYear = string.Empty;
            FiscalYearBegin = DateTime.MinValue;
            ForeignDocumentNumber = string.Empty;
            IsLastPosting = false;
            MaxDate = DateTime.MinValue;
            MinDate = DateTime.MinValue;
            NetPaymentPeriod = 0;
            Note = string.Empty;
            PekoAccountLength = 0;
            PostingRange = string.Empty;
            PostingSum = 0;
            ReverseCharge = false;
            SakoAccountLength = 0;
            Stack = string.Empty;
            StackPosting = false;
            UnpaidItemAmount = 0;
            UnpaidItemNumber = string.Empty;
        }
    }
}

using System;

namespace pelsaria.CAMT
{
    /// <summary>
    /// Which date of a booking is handed on as its date.
    /// </summary>
    public enum UseDate
    {
        Buchungsdatum,
        Valutadatum
    }

    public delegate void NotifyUeberweisung(Ueberweisung ub);

    /// <summary>
    /// One booking of a camt statement, report or notification; a batch entry gives one per
    /// transaction.
    /// </summary>
    public class Ueberweisung
    {
        /// <summary>File the booking was read from (empty for text).</summary>
        public string FileName { get; set; }

        public string MsgId { get; set; }

        /// <summary>The account of the statement, i.e. the own account.</summary>
        public Acct Konto { get; set; }

        /// <summary>True for CRDT (money in), false for DBIT.</summary>
        public bool Gutschrift { get; set; }

        public decimal Betrag { get; set; }

        public string Waehrung { get; set; }

        public DateTime Buchungsdatum { get; set; }

        public DateTime Valutadatum { get; set; }

        public string Debitor { get; set; }

        public string UltimateDebitor { get; set; }

        public Acct DebitorAcct { get; set; }

        public string Creditor { get; set; }

        public string UltimateCreditor { get; set; }

        public Acct CreditorAcct { get; set; }

        public string Verwendungszweck { get; set; }

        public string EndToEndId { get; set; }

        /// <summary>Proprietary bank transaction code, e.g. "NTRF+166+00931+997".</summary>
        public string Buchungscode { get; set; }

        public DateTime GetDate(UseDate useDate)
        {
            return useDate == UseDate.Valutadatum ? this.Valutadatum : this.Buchungsdatum;
        }
    }
}

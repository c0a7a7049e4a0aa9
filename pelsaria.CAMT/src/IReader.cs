namespace pelsaria.CAMT
{
    public interface IReader
    {
        /// <summary>True when the document is a camt.052, camt.053 or camt.054 message.</summary>
        bool IsCAMT { get; }

        string MsgId { get; }

        /// <summary>
        /// Hands each booked entry to insert. camt.054 notifications are skipped unless
        /// noSkipCamt54, since their bookings also stand in the camt.053 statement.
        /// </summary>
        void GetUeberweisungen(NotifyUeberweisung insert, string filename, bool noSkipCamt54);
    }
}

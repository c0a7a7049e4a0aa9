using System;

namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Werbung z.B. zu aktuellen Aktionen.<br/>
    /// Die Anzeige ist von dem momentanen Datum abhängig.
    /// Die Informationen kommen aus dem Internet.
    /// </summary>
    public class Info
    {
        /// <summary>
        /// Konstruktor.
        /// Macht Das Ding unwirksam.
        /// </summary>
        public Info()
        {
            // Von above Bis and Datum at the maximum make the version range and date checks in
            // OnlineInfo fail unless the XML sets these attributes.
            Von = Int32.MaxValue;
            Bis = Int32.MinValue;
            Datum = DateTime.MaxValue;
        }
        public string Titel { get; set; }
        public Int32 Von { get; set; }
        public Int32 Bis { get; set; }
        public string Text { get; set; }
        public string Linktext { get; set; }
        public string Link { get; set; }
        public Int32 Id { get; set; }
        public DateTime Datum { get; set; }
        /// <summary>
        /// Log etc.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Datum prints as DateTime.MaxValue when the XML has no datum attribute.
            return string.Format("{0} von {1} bis {2} (vom {3})", Titel, Von, Bis, Datum);
        }
    }
}

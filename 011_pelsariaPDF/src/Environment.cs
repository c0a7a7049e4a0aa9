using System;

namespace pelsaria.PDF
{
    /// <summary>
    /// Globale Daten des Kalkulationsmoduls, die von Programmteilen gesetzt
    /// werden und von anderen Programmteilen benutzt werden können.
    /// </summary>
    public static class Environment
    {
        /// <summary>
        /// Runs before any member is read, so Localized starts as true, while Menu and ActionName
        /// start as false, IconColorIndex as 0 and FibuTitle as null.
        /// </summary>
        static Environment()
        {
            Localized = true;
        }
        /// <summary>
        /// Farb-Index des aktuellen Icons (siehe auch CockpitShared.BasicProperties.IconColor).
        /// </summary>
        public static int IconColorIndex { get; set; }

        /// <summary>
        /// Aufrechter Fibu-Titel im PDF-Viewer
        /// </summary>
        public static string FibuTitle { get; set; }

        /// <summary>
        /// Lokalisierung des Formulars
        /// </summary>
        public static bool Localized { get; set; }

        /// <summary>
        /// Menü im PDF-Viewer aktivieren oder deaktivieren
        /// </summary>
        public static bool Menu { get; set; }

        /// <summary>
        /// Titel der jeweiligen Aktion in der Toolbar, im Menü und im Tooltip anzeigen oder ausblenden
        /// </summary>
        public static bool ActionName { get; set; }
    }
}

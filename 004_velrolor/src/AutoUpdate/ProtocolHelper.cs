/*
 * Maps a download URI to a Protocol value by its scheme, and creates one instance of each download
 * helper type found in the running assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Hilfklasse zur Ermittlung des Downloadprotokolls einer URI
    /// </summary>
    static class ProtocolHelper
    {
        static string protocolSuffix = "://";

        /// <summary>
        /// Ermittelt das Protokoll der Download-URI
        /// </summary>
        /// <param name="uri">URI des Dateispeicherortes</param>
        /// <returns>Downloadprotokoll</returns>
        internal static Protocol GetProtocol(string uri)
        {
            Protocol protocol = Protocol.Unknown;
            var enumvalues = typeof(Protocol).GetEnumValues();
            foreach (Protocol v in enumvalues)
            {
                string prefix = v + protocolSuffix;
                if (uri.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    protocol = v;
                    break;
                }

            }

            return protocol;
        }

        internal static List<IDownloadHelper> GetDownloadHelpers()
        {
            List<IDownloadHelper> list = new List<IDownloadHelper>();

            try
            {
                // Picks up every non-interface type assignable to IDownloadHelper, such as
                // FtpHelper and HttpHelper; each is built through its parameterless constructor.
                var types = Assembly.GetExecutingAssembly().GetTypes().
                    Where(type => typeof(IDownloadHelper).IsAssignableFrom(type) && !type.IsInterface);
                foreach (var item in types)
                {
                    var nDH = Activator.CreateInstance(item) as IDownloadHelper;
                    list.Add(nDH);
                }
            }
            catch(Exception ex)
            {
                // Any failure ends the scan, but the helpers created up to that point are still
                // returned.
                if (EnvSettings.TraceAutoUpdate.Level >= System.Diagnostics.TraceLevel.Error)
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return list;
        }
    }

}

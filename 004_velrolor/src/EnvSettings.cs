using System.Configuration;
using System.Diagnostics;

namespace velrolor
{
    /// <summary>
    /// Trace switches and application settings from the host's .config file.
    /// </summary>
    public static class EnvSettings
    {
        public static TraceSwitch TraceAutoUpdate = new TraceSwitch("TraceAutoUpdate", "velrolor.AutoUpdate");
        public static TraceSwitch TraceUStID = new TraceSwitch("TraceUStID", "velrolor.UstidOnline");
        public static TraceSwitch TraceLse = new TraceSwitch("TraceLse", "velrolor.LSE");

        /// <summary>
        /// Returns null when the key is missing.
        /// </summary>
        public static string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}

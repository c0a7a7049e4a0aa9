/*
 * Reads the running executable's appSettings once, in the static constructor, and hands out single
 * values by key. A missing key, or a ConfigurationErrorsException while opening the configuration,
 * gives callers an empty string rather than an exception, so every caller compares against text
 * and never checks for null.
 */
using System.Configuration;

namespace pelsaria.Belege.skaproc
{
    internal class ConfigSettings
    {
        /// <summary>
        /// statische Lesen der gesamten Application Settings
        /// </summary>
        static ConfigSettings()
        {
            GetSections("appSettings");
        }

        /// <summary>
        /// statische holen einer einzelnen Einstellung
        /// </summary>
        public static string GetSetting(string key)
        {
            // Settings is still null when opening the configuration threw, and that case ends in
            // the same empty string as an unknown key.
            if (Settings != null)
            {
                KeyValueConfigurationElement gsDef = Settings[key];
                if (gsDef != null)
                {
                    return gsDef.Value;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Das eigentliche Lesen einer Settings Sektion
        /// </summary>
        private static KeyValueConfigurationCollection Settings { get; set; }
        /// <summary>
        /// Opens the configuration of the executable itself (ConfigurationUserLevel.None), not a
        /// per-user file, and keeps its appSettings collection for GetSetting.
        /// </summary>
        private static void GetSections(string section)
        {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                AppSettingsSection appSettings = config.AppSettings;
                Settings = appSettings.Settings;
            }
            catch (ConfigurationErrorsException)
            {
            }
        }
    }
}

/*
 * Loads the executable's appSettings once, in the static constructor, and returns values by key; a
 * missing key or a failed load both yield an empty string.
 */
using System.Configuration;

namespace pelsaria.Shared
{
  class ConfigSettings
  {

    static ConfigSettings()
    {
      GetSections("appSettings");
    }

    internal static string GetSetting(string key)
    {
      // Settings stays null if loading threw, so every lookup returns empty.
      if (Settings != null)
      {
        KeyValueConfigurationElement item = Settings[key];
        if (item != null)
          return item.Value;
      }

      return string.Empty;
    }

    static KeyValueConfigurationCollection Settings { get; set; }

    private static void GetSections(string section)
    {
      try
      {
        Configuration config = null;

        config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        AppSettingsSection settings = config.AppSettings;

        Settings = config.AppSettings.Settings;
      }
      catch (ConfigurationErrorsException) { }
    }
  }
}

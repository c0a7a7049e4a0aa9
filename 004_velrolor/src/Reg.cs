using Microsoft.Win32;

namespace velrolor
{
    /// <summary>
    /// Program settings below HKEY_CURRENT_USER\SOFTWARE\pelsaria\settings: a Key alone names a
    /// value there, a Key with a name is a subkey holding that value, a Section is one more subkey
    /// level above the Key.
    /// </summary>
    public static class Reg
    {
        public enum Key
        {
            DownloadedUpdate,
            AutoUpdateState,
            TempDir,
            DontShow
        }

        public enum Section
        {
            OnlineInfo
        }

        private const string sEFibuKey = "SOFTWARE\\pelsaria\\settings";

        private static object GetValue(string subKey, string name)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(subKey))
            {
                return rk == null ? null : rk.GetValue(name);
            }
        }

        private static void SetValue(string subKey, string name, object value)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(subKey))
            {
                if (value == null)
                    rk.DeleteValue(name, false);
                else
                    rk.SetValue(name, value);
            }
        }

        /// <summary>
        /// A value that does not fit into maxLen characters (terminator included) reads as missing.
        /// </summary>
        private static string FitString(object value, int maxLen)
        {
            string s = value as string;
            return (s == null || s.Length >= maxLen) ? null : s;
        }

        private static int ToInt(object value, int defaultValue)
        {
            return value is int ? (int)value : defaultValue;
        }

        public static string GetEFibuString(Key key, int maxLen)
        {
            return FitString(GetValue(sEFibuKey, key.ToString()), maxLen);
        }

        public static string GetEFibuString(Key key, string name, int maxLen)
        {
            return FitString(GetValue(sEFibuKey + "\\" + key, name), maxLen);
        }

        /// <summary>
        /// Null deletes the value.
        /// </summary>
        public static void WriteEFibuString(Key key, string name, string value)
        {
            SetValue(sEFibuKey + "\\" + key, name, value);
        }

        public static int GetEFibuInt(Key key, int defaultValue)
        {
            return ToInt(GetValue(sEFibuKey, key.ToString()), defaultValue);
        }

        public static void WriteEFibuInt(Key key, int value)
        {
            SetValue(sEFibuKey, key.ToString(), value);
        }

        public static int GetInt(Section section, Key key, string name, int defaultValue)
        {
            return ToInt(GetValue(sEFibuKey + "\\" + section + "\\" + key, name), defaultValue);
        }

        public static void WriteInt(Section section, Key key, string name, int value)
        {
            SetValue(sEFibuKey + "\\" + section + "\\" + key, name, value);
        }
    }
}

/*
 * Reads and writes SMTP mail settings as named values of a registry key that the caller opens.
 * Load gives missing values a default: port 25, SecureSocketOptions 1, success display on, and
 * every other flag off. Save writes every setting back, plus Typ, which Load does not read.
 */
using Microsoft.Win32;

namespace pelsaria.MailHelper.Einstellungen
{
    /// <summary>
    /// SMTP settings as kept under the mail registry key (HKCU): Typ "SMTP", Host, Port,
    /// SecureSocketOptions, UseOAuth, InteractiveOAuth, Login, User, Pwd, Absender, ShowErfolg.
    /// </summary>
    public class CEinstellungenSMTP
    {
        public CConnect connect = new CConnect();

        public CLogin login = new CLogin();

        public string absender = string.Empty;

        public bool showErfolg;

        public static CEinstellungenSMTP Load(RegistryKey key)
        {
            CEinstellungenSMTP smtp = new CEinstellungenSMTP();
            smtp.connect.host = (string)key.GetValue("Host", string.Empty);
            // Numbers and flags are read with a direct int cast, so a value stored under a kind
            // other than DWORD throws InvalidCastException.
            smtp.connect.port = (int)key.GetValue("Port", 25);
            smtp.connect.secureSocketOptions = (int)key.GetValue("SecureSocketOptions", 1);
            // Flags are stored as DWORD 0 or 1; any non-zero value reads as true.
            smtp.connect.useOAuth = (int)key.GetValue("UseOAuth", 0) != 0;
            smtp.connect.interactiveOAuth = (int)key.GetValue("InteractiveOAuth", 0) != 0;
            smtp.login.login = (int)key.GetValue("Login", 0) != 0;
            smtp.login.user = (string)key.GetValue("User", string.Empty);
            smtp.login.pwd = (string)key.GetValue("Pwd", string.Empty);
            smtp.absender = (string)key.GetValue("Absender", string.Empty);
            // This default of 1 means a key without ShowErfolg shows success messages.
            smtp.showErfolg = (int)key.GetValue("ShowErfolg", 1) != 0;
            return smtp;
        }

        public void Save(RegistryKey key)
        {
            // Typ marks the key's account type; Load does not check it.
            key.SetValue("Typ", "SMTP");
            key.SetValue("Host", this.connect.host);
            // The DWORD kind is given explicitly so that Load's int casts read these values back.
            key.SetValue("Port", this.connect.port, RegistryValueKind.DWord);
            key.SetValue("SecureSocketOptions", this.connect.secureSocketOptions, RegistryValueKind.DWord);
            key.SetValue("UseOAuth", this.connect.useOAuth ? 1 : 0, RegistryValueKind.DWord);
            key.SetValue("InteractiveOAuth", this.connect.interactiveOAuth ? 1 : 0, RegistryValueKind.DWord);
            key.SetValue("Login", this.login.login ? 1 : 0, RegistryValueKind.DWord);
            key.SetValue("User", this.login.user);
            key.SetValue("Pwd", this.login.pwd);
            key.SetValue("Absender", this.absender);
            key.SetValue("ShowErfolg", this.showErfolg ? 1 : 0, RegistryValueKind.DWord);
        }
    }
}

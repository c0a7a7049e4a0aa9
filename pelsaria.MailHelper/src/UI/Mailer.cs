using System;
using System.Windows.Forms;
using Microsoft.Win32;
using pelsaria.MailHelper.Einstellungen;

namespace pelsaria.MailHelper.UI.skamail
{
    public static class Mailer
    {
        /// <summary>
        /// The mailer that the settings under HKCU\registrykey name: Typ "MAPI" gives the MAPI
        /// mailer, else SMTP. Without settings the user is asked for them if
        /// bShowSettingsIfRequired; a mailer still without them fails with NoSettings.
        /// </summary>
        public static MailHelper.Mailer CreateMailerBySettings(string registrykey, bool bShowSettingsIfRequired)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registrykey))
            {
                string typ = (string)key.GetValue("Typ", string.Empty);
                if (typ.Length == 0 && bShowSettingsIfRequired)
                {
                    using (EinstellungenDlg dlg = new EinstellungenDlg(CEinstellungenSMTP.Load(key)))
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                            dlg.Einstellungen.Save(key);
                    }
                }
                if (string.Equals((string)key.GetValue("Typ", string.Empty), "MAPI", StringComparison.OrdinalIgnoreCase))
                    return new MapiMailer((int)key.GetValue("ShowErfolg", 1) != 0);
                return new SmtpMailer(CEinstellungenSMTP.Load(key));
            }
        }
    }
}

/*
 * Settings of an Outlook mail account: its login and a folder name.
 */
namespace pelsaria.MailHelper.Einstellungen
{
    public class CEinstellungenOutlook
    {
        public CLogin login = new CLogin();

        public string folder = string.Empty;
    }
}

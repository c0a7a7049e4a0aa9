/*
 * Settings of a POP3 mail account: its server connection and its login.
 */
namespace pelsaria.MailHelper.Einstellungen
{
    public class CEinstellungenPOP3
    {
        public CConnect connect = new CConnect();

        public CLogin login = new CLogin();
    }
}

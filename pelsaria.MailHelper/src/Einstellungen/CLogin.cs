namespace pelsaria.MailHelper.Einstellungen
{
    public class CLogin
    {
        /// <summary>The server wants a login.</summary>
        public bool login;

        public string user = string.Empty;

        public string pwd = string.Empty;
    }
}

namespace pelsaria.MailHelper.Einstellungen
{
    /// <summary>Server of a mail account; secureSocketOptions is a MailKit SecureSocketOptions.</summary>
    public class CConnect
    {
        public string host = string.Empty;

        public int port;

        public int secureSocketOptions;

        /// <summary>pwd holds an OAuth 2.0 access token instead of a password.</summary>
        public bool useOAuth;

        public bool interactiveOAuth;
    }
}

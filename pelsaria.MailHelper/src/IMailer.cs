namespace pelsaria.MailHelper
{
    public interface IMailer
    {
        /// <summary>"SMTP" or "MAPI".</summary>
        string Identifier { get; }

        /// <summary>Whether a successful send is to be reported to the user.</summary>
        bool ShowErfolg { get; }
    }
}

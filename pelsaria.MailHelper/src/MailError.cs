/*
 * Outcome codes of a mail step, recorded by Mailer and turned into German user text.
 */
namespace pelsaria.MailHelper
{
    public enum MailError
    {
        OK,
        Aborted,
        Aborting,
        NoSettings,
        NoRecipient,
        InvalidAddress,
        AttachmentNotFound,
        ConnectFailed,
        AuthenticationFailed,
        CouldNotSendMail,
        MAPIError
    }
}

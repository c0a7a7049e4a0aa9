using System;

namespace pelsaria.MailHelper
{
    public interface IErrorHandling
    {
        MailError GetMailError();

        /// <summary>Return code of the last Simple MAPI call (0 = success).</summary>
        int GetMAPIError();

        Exception GetException();

        string GetErrorMessage(MailError error, bool bSending);
    }
}

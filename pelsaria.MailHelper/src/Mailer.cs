/*
 * Holds the content of one outgoing mail in protected fields that the SMTP and MAPI subclasses
 * read when they send, together with the outcome of the last step. The setters turn null text into
 * empty strings, the recipient lists keep whatever they are given, and AddAttachment checks that
 * the file exists before adding it. Subclasses report failures through Fail, which stores the
 * exception and turns cancellation into Aborted, and report success through SetMailError(OK),
 * which also drops the stored exception. GetErrorMessage turns a code into German text for the
 * user and appends the recorded detail when that code is the one last recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace pelsaria.MailHelper
{
    /// <summary>
    /// One mail being put together and the state of the last step. Send = Connect, SendOnly,
    /// Disconnect; callers sending several mails connect once and call SendOnly per mail, with
    /// ClearMailContent in between. Failures are recorded (GetMailError, GetException) and
    /// returned as false.
    /// </summary>
    public abstract class Mailer : IMailer, IErrorHandling
    {
        /// <summary>
        /// Window handle passed to MAPISendMail as the owner of its dialogs; SmtpMailer does not
        /// read it.
        /// </summary>
        protected IntPtr parent;

        protected bool dialog;

        protected string sender = string.Empty;

        /// <summary>
        /// An entry may hold several addresses: SmtpMailer parses each entry as an address list,
        /// and MapiMailer splits it on ';' and ','.
        /// </summary>
        protected readonly List<string> to = new List<string>();

        protected readonly List<string> cc = new List<string>();

        protected readonly List<string> bcc = new List<string>();

        protected string betreff = string.Empty;

        protected string text = string.Empty;

        /// <summary>
        /// Holds only paths for which File.Exists succeeded when they were added.
        /// </summary>
        protected readonly List<string> attachments = new List<string>();

        /// <summary>
        /// Read receipt: MapiMailer sets MAPI_RECEIPT_REQUESTED, and SmtpMailer adds a
        /// Disposition-Notification-To header addressed to the sender.
        /// </summary>
        protected bool lesebestaetigung;

        private MailError mailError = MailError.OK;

        /// <summary>
        /// Detail of the last recorded error, such as an exception message or the missing
        /// attachment path, which GetErrorMessage appends to the user text.
        /// </summary>
        private string errorText = string.Empty;

        private Exception exception;

        /// <summary>
        /// Return code of the last MAPISendMail call; SmtpMailer never sets it, so it stays 0
        /// there.
        /// </summary>
        protected int mapiError;

        public abstract string Identifier { get; }

        public abstract bool ShowErfolg { get; }

        public void SetParent(IntPtr parent)
        {
            this.parent = parent;
        }

        /// <summary>Let the user see and edit the mail before it goes (MAPI only).</summary>
        public void SetDialog(bool dialog)
        {
            this.dialog = dialog;
        }

        public void SetSender(string sender)
        {
            this.sender = sender ?? string.Empty;
        }

        public void AddTo(string to)
        {
            this.to.Add(to);
        }

        public void AddCc(string cc)
        {
            this.cc.Add(cc);
        }

        public void AddBcc(string bcc)
        {
            this.bcc.Add(bcc);
        }

        public void SetBetreff(string betreff)
        {
            this.betreff = betreff ?? string.Empty;
        }

        public void SetText(string text)
        {
            this.text = text ?? string.Empty;
        }

        public bool AddAttachment(string file)
        {
            // A missing file is recorded as AttachmentNotFound and false is returned; nothing is
            // thrown and the file is not added.
            if (!File.Exists(file))
            {
                this.SetMailError(MailError.AttachmentNotFound, file);
                return false;
            }
            this.attachments.Add(file);
            return true;
        }

        public void SetLesebestaetigung(bool lesebestaetigung)
        {
            this.lesebestaetigung = lesebestaetigung;
        }

        /// <summary>
        /// Resets only the content; the sender, parent, dialog flag, an open SMTP connection and
        /// the last error all stay, so the next mail can reuse them.
        /// </summary>
        public void ClearMailContent()
        {
            this.to.Clear();
            this.cc.Clear();
            this.bcc.Clear();
            this.betreff = string.Empty;
            this.text = string.Empty;
            this.attachments.Clear();
            this.lesebestaetigung = false;
        }

        public bool Send(CancellationToken cancellationToken)
        {
            // Connects non-interactively; if that fails, its error stays recorded and SendOnly is
            // not tried.
            if (!this.Connect(false, cancellationToken))
                return false;
            bool result = this.SendOnly();
            // The result of Disconnect is ignored, so the send outcome decides; a failed
            // disconnect only replaces the stored exception, not the error code.
            this.Disconnect();
            return result;
        }

        public abstract bool Connect(bool bInteractive, CancellationToken cancellationToken);

        public abstract bool SendOnly();

        public abstract bool Disconnect();

        public void SetException(Exception ex)
        {
            this.exception = ex;
        }

        public void SetMailError(MailError error, string text)
        {
            this.mailError = error;
            this.errorText = text ?? string.Empty;
            // OK also clears the exception, so a successful step does not report an earlier
            // failure; other codes keep whatever SetException stored.
            if (error == MailError.OK)
                this.exception = null;
        }

        protected bool Fail(MailError error, Exception ex)
        {
            this.SetException(ex);
            // Cancellation becomes Aborted whatever error was passed; for example, a cancelled
            // Connect records Aborted rather than ConnectFailed.
            this.SetMailError(ex is OperationCanceledException ? MailError.Aborted : error, ex.Message);
            return false;
        }

        public MailError GetMailError()
        {
            return this.mailError;
        }

        public int GetMAPIError()
        {
            return this.mapiError;
        }

        public Exception GetException()
        {
            return this.exception;
        }

        /// <summary>
        /// The user's text for error; bSending tells a send from a connection test. The recorded
        /// detail of the last step follows on a new line.
        /// </summary>
        public string GetErrorMessage(MailError error, bool bSending)
        {
            string message;
            switch (error)
            {
                case MailError.OK:
                    message = bSending ? "Die E-Mail wurde erfolgreich versendet." : "Die Verbindung zum E-Mail-Server wurde hergestellt.";
                    break;
                case MailError.Aborted:
                    message = "Der Vorgang wurde abgebrochen.";
                    break;
                case MailError.Aborting:
                    message = "Der Vorgang wird abgebrochen.";
                    break;
                case MailError.NoSettings:
                    message = "Es sind keine E-Mail-Einstellungen vorhanden.";
                    break;
                case MailError.NoRecipient:
                    message = "Es wurde kein Empfänger angegeben.";
                    break;
                case MailError.InvalidAddress:
                    message = "Die E-Mail-Adresse ist ungültig.";
                    break;
                case MailError.AttachmentNotFound:
                    message = "Der Anhang wurde nicht gefunden.";
                    break;
                case MailError.ConnectFailed:
                    message = "Die Verbindung zum E-Mail-Server ist fehlgeschlagen.";
                    break;
                case MailError.AuthenticationFailed:
                    message = "Die Anmeldung am E-Mail-Server ist fehlgeschlagen.";
                    break;
                case MailError.MAPIError:
                    // Shows the numeric code of the last MAPI call.
                    message = "Das E-Mail-Programm meldet den MAPI-Fehler " + this.mapiError + ".";
                    break;
                default:
                    // CouldNotSendMail and any code without its own case end up here.
                    message = bSending ? "Die E-Mail konnte nicht versendet werden." : "Die Verbindung zum E-Mail-Server konnte nicht hergestellt werden.";
                    break;
            }
            // Detail is added only for the recorded error; for example, asking for ConnectFailed
            // after AuthenticationFailed was recorded gives the plain text without the exception
            // message.
            if (error != MailError.OK && error == this.mailError && this.errorText.Length > 0)
                message += Environment.NewLine + this.errorText;
            return message;
        }
    }
}

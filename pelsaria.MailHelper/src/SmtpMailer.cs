/*
 * Opens a MailKit SMTP connection with the host, port, socket option and login from
 * CEinstellungenSMTP, builds a MIME message from the inherited fields and sends it over that
 * connection. Connect stores the cancellation token that SendOnly uses later, closes any earlier
 * client first, and disposes the new one again when connecting or logging in fails. SendOnly needs
 * a connected client and otherwise fails with CouldNotSendMail. Disconnect disposes and clears the
 * client even when closing the session throws.
 */
using System;
using System.Linq;
using System.Threading;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using pelsaria.MailHelper.Einstellungen;

namespace pelsaria.MailHelper
{
    /// <summary>
    /// Sends over SMTP with MailKit, with the server and login of the registry settings.
    /// </summary>
    public class SmtpMailer : Mailer
    {
        private readonly CEinstellungenSMTP settings;

        /// <summary>
        /// Null while not connected; Disconnect disposes it and sets it back to null.
        /// </summary>
        private SmtpClient client;

        /// <summary>
        /// Token of the last Connect, which SendOnly reuses because it takes no token of its own.
        /// </summary>
        private CancellationToken cancellationToken;

        public SmtpMailer(CEinstellungenSMTP settings)
        {
            this.settings = settings;
        }

        public override string Identifier
        {
            get { return "SMTP"; }
        }

        public override bool ShowErfolg
        {
            get { return this.settings.showErfolg; }
        }

        public override bool Connect(bool bInteractive, CancellationToken cancellationToken)
        {
            this.cancellationToken = cancellationToken;
            // Without a host nothing is tried and NoSettings is recorded; an existing client is
            // left as it is.
            if (string.IsNullOrEmpty(this.settings.connect.host))
            {
                this.SetMailError(MailError.NoSettings, string.Empty);
                return false;
            }
            // A second Connect closes the previous client first, so only one connection stays
            // open.
            this.Disconnect();
            this.client = new SmtpClient();
            try
            {
                // The stored int is cast straight to SecureSocketOptions, so it must use that
                // enum's numbering, as EinstellungenDlg writes it.
                this.client.Connect(this.settings.connect.host, this.settings.connect.port, (SecureSocketOptions)this.settings.connect.secureSocketOptions, cancellationToken);
            }
            catch (Exception ex)
            {
                // The half-built client is disposed first, so any exception from Disconnect is
                // then replaced by the connect exception.
                this.Disconnect();
                return this.Fail(MailError.ConnectFailed, ex);
            }
            // Without a login the server is used anonymously, and user and pwd are not read.
            if (this.settings.login.login)
            {
                try
                {
                    // With useOAuth, pwd is handed to SaslMechanismOAuth2 as the OAuth2 access
                    // token instead of being used as a password.
                    if (this.settings.connect.useOAuth)
                        this.client.Authenticate(new SaslMechanismOAuth2(this.settings.login.user, this.settings.login.pwd), cancellationToken);
                    else
                        this.client.Authenticate(this.settings.login.user, this.settings.login.pwd, cancellationToken);
                }
                catch (Exception ex)
                {
                    this.Disconnect();
                    return this.Fail(MailError.AuthenticationFailed, ex);
                }
            }
            // Clears any earlier error and exception.
            this.SetMailError(MailError.OK, string.Empty);
            return true;
        }

        public override bool SendOnly()
        {
            MimeMessage message = new MimeMessage();
            try
            {
                // The sender set for this mail wins; otherwise the sender from the settings is
                // used.
                message.From.Add(MailboxAddress.Parse(this.sender.Length > 0 ? this.sender : this.settings.absender));
                foreach (string s in this.to)
                    message.To.AddRange(InternetAddressList.Parse(s));
                foreach (string s in this.cc)
                    message.Cc.AddRange(InternetAddressList.Parse(s));
                foreach (string s in this.bcc)
                    message.Bcc.AddRange(InternetAddressList.Parse(s));
            }
            catch (ParseException ex)
            {
                return this.Fail(MailError.InvalidAddress, ex);
            }
            // Recipients are counted across To, Cc and Bcc after parsing; with none, the mail is
            // not sent and NoRecipient is recorded without detail.
            if (!message.To.Concat(message.Cc).Concat(message.Bcc).Any())
            {
                this.SetMailError(MailError.NoRecipient, string.Empty);
                return false;
            }
            if (this.lesebestaetigung)
                message.Headers[HeaderId.DispositionNotificationTo] = message.From.ToString();
            message.Subject = this.betreff;
            BodyBuilder body = new BodyBuilder();
            body.TextBody = this.text;
            try
            {
                foreach (string file in this.attachments)
                    body.Attachments.Add(file);
                message.Body = body.ToMessageBody();
                // The connection is checked only after the message is built, so an address error
                // is reported before a missing connection.
                if (this.client == null || !this.client.IsConnected)
                    throw new InvalidOperationException("Keine Verbindung zum E-Mail-Server.");
                this.client.Send(message, this.cancellationToken);
            }
            catch (Exception ex)
            {
                // Fail reports cancellation through the stored token as Aborted.
                return this.Fail(MailError.CouldNotSendMail, ex);
            }
            this.SetMailError(MailError.OK, string.Empty);
            return true;
        }

        public override bool Disconnect()
        {
            if (this.client == null)
                return true;
            try
            {
                // Disconnect(true) ends the session with QUIT; a connection that has already
                // dropped is only disposed.
                if (this.client.IsConnected)
                    this.client.Disconnect(true);
                return true;
            }
            catch (Exception ex)
            {
                // A failed disconnect keeps the error code and only stores the exception; the
                // finally block still disposes the client.
                this.SetException(ex);
                return false;
            }
            finally
            {
                this.client.Dispose();
                this.client = null;
            }
        }
    }
}

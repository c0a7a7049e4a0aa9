/*
 * Each test keeps its mail settings under its own HKCU key. Dispose deletes that key with all
 * subkeys and tolerates a key that was never made. CreateSmtpMailer writes SMTP settings there and
 * lets Mailer.CreateMailerBySettings pick the mailer. A Python smtpd debugging server, run through
 * ChildServer, prints every mail it receives, and WaitForMails polls that output for end markers.
 * Failures are checked through GetMailError and GetException rather than through exceptions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using pelsaria.MailHelper;
using Xunit;

public class MailHelperTests : IDisposable
{
    private readonly string regkey = @"Software\pelsaria-tests\Mail-" + Guid.NewGuid().ToString("N");

    public void Dispose()
    {
        Registry.CurrentUser.DeleteSubKeyTree(this.regkey, false);
    }

    private Mailer CreateSmtpMailer(int port)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(this.regkey))
        {
            key.SetValue("Typ", "SMTP");
            key.SetValue("Host", "127.0.0.1");
            // Port is stored as a DWORD value, not a string.
            key.SetValue("Port", port, RegistryValueKind.DWord);
            key.SetValue("SecureSocketOptions", 0, RegistryValueKind.DWord);
            key.SetValue("Absender", "Buchhaltung <buha@example.com>");
        }
        return pelsaria.MailHelper.UI.skamail.Mailer.CreateMailerBySettings(this.regkey, false);
    }

    // Python 3.11's smtpd module (gone in 3.12) prints each mail it receives.
    private static ChildServer StartSmtpServer()
    {
        // -u keeps python's output unbuffered, so printed mails reach the redirected stream at
        // once. -W ignore keeps warnings out of that output.
        return new ChildServer("-u -W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:{port}");
    }

    private static string WaitForMails(ChildServer server, int count)
    {
        var watch = Stopwatch.StartNew();
        // Polls every 50 ms for up to 10 seconds. After that the output is returned anyway, and
        // the content checks fail instead.
        while (CountOf(server.Output, "END MESSAGE") < count && watch.ElapsedMilliseconds < 10000)
            Thread.Sleep(50);
        return server.Output;
    }

    private static int CountOf(string text, string part)
    {
        // Counts non-overlapping occurrences by the length lost on removal: two "END MESSAGE"
        // markers of 11 characters shorten the text by 22, which gives 2.
        return (text.Length - text.Replace(part, "").Length) / part.Length;
    }

    [Fact]
    public void MailWithAttachmentReachesTheSmtpServer()
    {
        string file = Path.Combine(Path.GetTempPath(), "beleg-" + Guid.NewGuid().ToString("N") + ".pdf");
        File.WriteAllText(file, "%PDF-1.4 Beleg");
        using (ChildServer server = StartSmtpServer())
        {
            Mailer mailer = this.CreateSmtpMailer(server.Port);
            mailer.AddTo("kunde@example.com");
            mailer.AddCc("chef@example.com");
            mailer.SetBetreff("Rechnung 4711");
            mailer.SetText("Anbei die Rechnung.");
            Assert.True(mailer.AddAttachment(file));
            // Asks for a read receipt, whose header should carry the sender.
            mailer.SetLesebestaetigung(true);

            Assert.True(mailer.Send(CancellationToken.None));

            Assert.Equal(MailError.OK, mailer.GetMailError());
            string mail = WaitForMails(server, 1);
            Assert.Contains("Subject: Rechnung 4711", mail);
            Assert.Contains("From: Buchhaltung <buha@example.com>", mail);
            Assert.Contains("To: kunde@example.com", mail);
            Assert.Contains("Disposition-Notification-To: Buchhaltung <buha@example.com>", mail);
            Assert.Contains("Anbei die Rechnung.", mail);
            Assert.Contains(Path.GetFileName(file), mail);
            // The attachment travels Base64-encoded, so its content is matched in that form.
            Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 Beleg")), mail);
        }
        File.Delete(file);
    }

    [Fact]
    public void ConnectionSendsSeveralMailsAndClearedContentHasNoRecipient()
    {
        using (ChildServer server = StartSmtpServer())
        {
            Mailer mailer = this.CreateSmtpMailer(server.Port);
            // One connection serves several SendOnly calls until Disconnect.
            Assert.True(mailer.Connect(false, CancellationToken.None));
            mailer.AddTo("a@example.com");
            mailer.SetBetreff("Erste");
            Assert.True(mailer.SendOnly());
            mailer.ClearMailContent();
            // After ClearMailContent there is no recipient, so the send fails and records
            // NoRecipient, yet the connection stays usable for the next mail.
            Assert.False(mailer.SendOnly());
            Assert.Equal(MailError.NoRecipient, mailer.GetMailError());
            mailer.AddTo("b@example.com");
            mailer.SetBetreff("Zweite");
            Assert.True(mailer.SendOnly());
            Assert.True(mailer.Disconnect());

            string mails = WaitForMails(server, 2);
            Assert.Contains("Subject: Erste", mails);
            Assert.Contains("Subject: Zweite", mails);
            // The second mail must not carry the first recipient, so only the output after its
            // subject is searched.
            Assert.DoesNotContain("a@example.com", mails.Substring(mails.IndexOf("Subject: Zweite")));
        }
    }

    [Fact]
    public void UnreachableServerAndMissingSettingsAreRecordedNotThrown()
    {
        int port;
        // Starting and stopping a server yields a port on which nothing listens any more.
        using (ChildServer server = StartSmtpServer())
            port = server.Port;
        Mailer mailer = this.CreateSmtpMailer(port);
        mailer.AddTo("kunde@example.com");

        Assert.False(mailer.Send(CancellationToken.None));
        Assert.Equal(MailError.ConnectFailed, mailer.GetMailError());
        Assert.NotNull(mailer.GetException());
        // Passing true gives a message with a detail part after its first line.
        Assert.StartsWith("Die Verbindung zum E-Mail-Server ist fehlgeschlagen." + Environment.NewLine, mailer.GetErrorMessage(MailError.ConnectFailed, true));

        // The leer subkey was never written, so no settings are found.
        Mailer none = pelsaria.MailHelper.UI.skamail.Mailer.CreateMailerBySettings(this.regkey + @"\leer", false);
        Assert.False(none.Send(CancellationToken.None));
        Assert.Equal(MailError.NoSettings, none.GetMailError());
    }

    [Fact]
    public void MapiSettingsGiveTheMapiMailerWhichNeedsWindowsMapi()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(this.regkey))
            key.SetValue("Typ", "MAPI");
        Mailer mailer = pelsaria.MailHelper.UI.skamail.Mailer.CreateMailerBySettings(this.regkey, false);
        mailer.AddTo("kunde@example.com");

        Assert.Equal("MAPI", mailer.Identifier);
        // Whether this sends depends on MAPI being present, and the check accepts either outcome.
        bool sent = mailer.Send(CancellationToken.None);

        // Without MAPI32.DLL (Mono on Linux) the failure is recorded as a MAPI error.
        Assert.Equal(sent ? MailError.OK : MailError.MAPIError, mailer.GetMailError());
    }
}

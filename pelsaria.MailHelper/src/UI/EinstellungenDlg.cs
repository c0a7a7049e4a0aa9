/*
 * Builds a fixed-size form in code, with a two-column table of labels and input fields, fills the
 * fields from the given settings object and writes them back into that same object when OK is
 * clicked. Cancel leaves the object unchanged, and saving it is up to the caller, which reads
 * Einstellungen after ShowDialog. The encryption choice is shown as the name of a MailKit
 * SecureSocketOptions value and stored as that value's int.
 */
using System;
using System.Windows.Forms;
using MailKit.Security;
using pelsaria.MailHelper.Einstellungen;

namespace pelsaria.MailHelper.UI.skamail
{
    /// <summary>
    /// Asks for the SMTP settings when the registry holds none.
    /// </summary>
    internal class EinstellungenDlg : Form
    {
        private readonly TextBox host = new TextBox();

        /// <summary>
        /// Range 0 to 65535; a stored port outside that range throws when the constructor assigns
        /// it.
        /// </summary>
        private readonly NumericUpDown port = new NumericUpDown { Maximum = 65535 };

        /// <summary>
        /// Its items are the enum's names, so a selected item parses back in OnOk.
        /// </summary>
        private readonly ComboBox secure = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        private readonly CheckBox login = new CheckBox { Text = "Server erfordert Anmeldung", AutoSize = true };

        private readonly TextBox user = new TextBox();

        private readonly TextBox pwd = new TextBox { UseSystemPasswordChar = true };

        private readonly TextBox absender = new TextBox();

        /// <summary>
        /// The same object that was passed in, not a copy; OnOk changes it in place.
        /// </summary>
        public CEinstellungenSMTP Einstellungen { get; private set; }

        public EinstellungenDlg(CEinstellungenSMTP einstellungen)
        {
            this.Einstellungen = einstellungen;
            this.Text = "E-Mail-Einstellungen (SMTP)";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Filled before SelectedItem is set further down, because setting SelectedItem needs
            // the item to be in the list.
            this.secure.Items.AddRange(Enum.GetNames(typeof(SecureSocketOptions)));

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            Control[] fields = { this.host, this.port, this.secure, this.login, this.user, this.pwd, this.absender };
            // Parallel to fields; the empty label sits next to the check box, which carries its
            // own text.
            string[] labels = { "Server", "Port", "Verschlüsselung", "", "Benutzer", "Passwort", "Absender" };
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].Width = 240;
                table.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(fields[i]);
            }
            // Because DialogResult is set on the button, the form closes after the Click handlers
            // have run, so OnOk's copy is complete before ShowDialog returns OK.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, 2);
            this.Controls.Add(table);
            this.AcceptButton = ok;
            this.CancelButton = cancel;

            this.host.Text = einstellungen.connect.host;
            this.port.Value = einstellungen.connect.port;
            // The stored int is shown by its SecureSocketOptions name.
            this.secure.SelectedItem = ((SecureSocketOptions)einstellungen.connect.secureSocketOptions).ToString();
            this.login.Checked = einstellungen.login.login;
            this.user.Text = einstellungen.login.user;
            this.pwd.Text = einstellungen.login.pwd;
            this.absender.Text = einstellungen.absender;
            // Only OK copies the values back; Cancel and closing the window skip OnOk.
            ok.Click += this.OnOk;
        }

        private void OnOk(object sender, EventArgs e)
        {
            // Host and sender are trimmed, while user and password are kept exactly as typed.
            this.Einstellungen.connect.host = this.host.Text.Trim();
            this.Einstellungen.connect.port = (int)this.port.Value;
            // Stored as the enum's int, which SmtpMailer.Connect casts back.
            this.Einstellungen.connect.secureSocketOptions = (int)Enum.Parse(typeof(SecureSocketOptions), (string)this.secure.SelectedItem);
            this.Einstellungen.login.login = this.login.Checked;
            this.Einstellungen.login.user = this.user.Text;
            this.Einstellungen.login.pwd = this.pwd.Text;
            this.Einstellungen.absender = this.absender.Text.Trim();
        }
    }
}

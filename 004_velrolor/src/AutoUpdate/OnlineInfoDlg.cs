/*
 * Shows one info entry with its title as the caption, its text in a label and an optional link
 * opened through the shell. When the box is ticked, closing the dialog records the entry's id in
 * the registry.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Zeigt einen Infotext mit Titel und Link an.
    /// </summary>
    public class OnlineInfoDlg : Form
    {
        private readonly Info info;
        private Label lblText;
        private LinkLabel llLink;
        private CheckBox cbNichtMehrAnzeigen;
        private Button btnOK;

        public OnlineInfoDlg(Info info)
        {
            this.info = info;
            InitializeComponent();

            this.Text = info.Titel;
            this.lblText.Text = info.Text;
            // Without a link text the URL itself is shown; without a URL the label is hidden, so a
            // click never starts an empty link.
            this.llLink.Text = string.IsNullOrEmpty(info.Linktext) ? info.Link : info.Linktext;
            this.llLink.Visible = !string.IsNullOrEmpty(info.Link);
        }

        private void InitializeComponent()
        {
            this.lblText = new Label();
            this.llLink = new LinkLabel();
            this.cbNichtMehrAnzeigen = new CheckBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.lblText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.lblText.Location = new Point(12, 12);
            this.lblText.Size = new Size(420, 130);
            this.lblText.Name = "lblText";

            this.llLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.llLink.Location = new Point(12, 150);
            this.llLink.Size = new Size(420, 17);
            this.llLink.Name = "llLink";
            this.llLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llLink_LinkClicked);

            this.cbNichtMehrAnzeigen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cbNichtMehrAnzeigen.Location = new Point(12, 180);
            this.cbNichtMehrAnzeigen.Size = new Size(300, 17);
            this.cbNichtMehrAnzeigen.Name = "cbNichtMehrAnzeigen";
            this.cbNichtMehrAnzeigen.Text = "Diese &Meldung nicht mehr anzeigen.";

            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(357, 176);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(444, 211);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.llLink);
            this.Controls.Add(this.cbNichtMehrAnzeigen);
            this.Controls.Add(this.btnOK);
            this.Font = new Font("Microsoft Sans Serif", 8F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "OnlineInfoDlg";
            this.Load += new EventHandler(this.OnlineInfoDlg_Load);
            this.FormClosing += new FormClosingEventHandler(this.OnlineInfoDlg_FormClosing);
            this.ResumeLayout(false);
        }

        private void OnlineInfoDlg_Load(object sender, EventArgs e)
        {
            pelsaria.DarkMode.DarkMode.SetDarkMode(this as Control);
        }

        private void llLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shell execution opens the link with its default handler.
            Process.Start(new ProcessStartInfo(info.Link) { UseShellExecute = true });
        }

        /// <summary>
        /// "Nicht mehr anzeigen" merkt sich die Id des Infotextes; OnlineInfo überspringt ihn dann.
        /// </summary>
        private void OnlineInfoDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires however the dialog closes, so OK, Escape and the close box all
            // save the choice.
            if (cbNichtMehrAnzeigen.Checked)
            {
                Reg.WriteInt(Reg.Section.OnlineInfo, Reg.Key.DontShow, info.Id.ToString(), 1);
            }
        }
    }
}

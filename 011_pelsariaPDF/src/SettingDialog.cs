/*
 * A fixed-size About dialog whose label is filled on load from Settings and the product version.
 * Its single button serves as both accept and cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelsaria.PDF
{
    /// <summary>
    /// The About dialog of the PDF viewer: version, current file and program path.
    /// </summary>
    public class SettingDialog : Form
    {
        private Label labelInfo;
        private Button buttonOK;

        public SettingDialog()
        {
            InitializeComponent();
            pelsaria.DarkMode.DarkMode.SetDarkMode(this);
        }

        /// <summary>
        /// Must be set before the dialog is shown. If it is null, the file and path lines stay
        /// empty because string.Format prints null as nothing.
        /// </summary>
        public PdfSettings Settings { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            labelInfo.Text = string.Format("PDF-Viewer {0}\r\n\r\n{1}\r\n{2}", svnver.Constants.ProductVersionString,
                Settings?.FileName, Settings?.ProgramPath);
        }

        private void InitializeComponent()
        {
            labelInfo = new Label();
            buttonOK = new Button();
            SuspendLayout();
            // 
            // labelInfo
            // 
            labelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelInfo.Location = new Point(12, 9);
            labelInfo.Size = new Size(400, 90);
            labelInfo.Name = "labelInfo";
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(337, 105);
            buttonOK.Size = new Size(75, 23);
            buttonOK.Text = "OK";
            // 
            // SettingDialog
            // 
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
            ClientSize = new Size(424, 140);
            Controls.Add(labelInfo);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Properties.Resources.About;
            ResumeLayout(false);
        }
    }
}

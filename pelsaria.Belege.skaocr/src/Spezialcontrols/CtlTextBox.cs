using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace pelsaria.Belege.skaocr.Spezialcontrols
{
    /// <summary>
    /// A text field with a check mark in front that shows whether its value was recognised on the
    /// receipt (the text itself may be the user's).
    /// </summary>
    public class CtlTextBox : UserControl
    {
        private readonly CheckBox check = new CheckBox();
        private readonly TextBox text = new TextBox();

        public CtlTextBox()
        {
            check.AutoCheck = false;
            check.TabStop = false;
            check.Dock = DockStyle.Left;
            check.Width = 20;
            text.Dock = DockStyle.Fill;
            Controls.Add(text);
            Controls.Add(check);
            Height = text.PreferredHeight;
        }

        [Browsable(true)]
        public override string Text
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        public bool ReadOnly
        {
            get { return text.ReadOnly; }
            set { text.ReadOnly = value; }
        }

        public bool Checked
        {
            get { return check.Checked; }
        }

        public void SetChecked(bool value)
        {
            check.Checked = value;
        }
    }
}

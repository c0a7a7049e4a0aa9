/*
 * A resizable dialog with a hint label, a text box and OK/Abbrechen buttons. Callers set label1
 * and read textBox1 once ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelsaria.PDF
{
    /// <summary>
    /// Asks for one text (or several lines) for a viewer action; label1 carries the hint.
    /// </summary>
    public class InputForm : Form
    {
        public Label label1;
        public TextBox textBox1;
        private Button buttonOK;
        private Button buttonCancel;

        public InputForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the recursive colouring reaches every child
            // control.
            pelsaria.DarkMode.DarkMode.SetDarkMode(this);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new Point(12, 9);
            label1.Size = new Size(360, 20);
            label1.Name = "label1";
            // 
            // textBox1
            // 
            textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBox1.Location = new Point(12, 32);
            textBox1.Size = new Size(360, 60);
            textBox1.Name = "textBox1";
            textBox1.ScrollBars = ScrollBars.Vertical;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(216, 100);
            buttonOK.Size = new Size(75, 23);
            buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(297, 100);
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Text = "Abbrechen";
            // 
            // InputForm
            // 
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(384, 135);
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "InputForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Environment.FibuTitle;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

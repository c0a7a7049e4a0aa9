/*
 * Provides the property page for an ExternAmpeln window. It edits a source file, a text encoding
 * held as an integer id, and up to six slots, each with a green threshold, a red threshold and a
 * sign-reversal flag. OnInit copies the window's values into the controls, and OnOK writes them
 * back and then calls SetAmpelLayout. The browse button and OnInit share the current field, and
 * only that field, not the path text box, reaches the window. The threshold boxes are reformatted
 * by OnAnyValueChanged when focus leaves them, so OnOK normally parses text in the same format
 * that OnInit wrote.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace zendador
{
    public class ExternAmpeln_Prop : WndPropCtrl
    {
        /// <summary>
        /// File shown in txtPfad2. It is set from the window in OnInit, replaced by the browse
        /// button and copied back in OnOK, where it may still be null if no file was ever chosen.
        /// </summary>
        FileInfo current;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private Label label1;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private RadioButton rbBigEndian2;
        private RadioButton rbUnicode2;
        private RadioButton rbASCII2;
        private RadioButton rbUTF32_2;
        private RadioButton rbUTF8_2;
        private RadioButton rbUTF7_2;
        private RadioButton rbDefault2;
        private Button btnGetPath2;
        private Controls.EFTextBox txtPfad2;
        private Label label2;
        private GroupBox groupBox1;
        private CheckBox cbVorz6;
        private CheckBox cbVorz5;
        private CheckBox cbVorz4;
        private CheckBox cbVorz3;
        private CheckBox cbVorz2;
        private CheckBox cbVorz1;
        /// <summary>
        /// Threshold boxes: G is the green value and R the red value, and the digit is the slot
        /// index plus one.
        /// </summary>
        private Controls.EFTextBox txtR6;
        private Controls.EFTextBox txtG6;
        private Controls.EFTextBox txtR5;
        private Controls.EFTextBox txtG5;
        private Controls.EFTextBox txtR4;
        private Controls.EFTextBox txtG4;
        private Controls.EFTextBox txtR3;
        private Controls.EFTextBox txtG3;
        private Controls.EFTextBox txtR2;
        private Controls.EFTextBox txtG2;
        private Label label5;
        private Label label6;
        private Controls.EFTextBox txtR1;
        private Controls.EFTextBox txtG1;

        /// <summary>
        /// The Leave handlers can only be attached after InitializeComponent, because that is where
        /// the text boxes are created.
        /// </summary>
        public ExternAmpeln_Prop()
        {
            InitializeComponent();

            //Für alle Werte deren Vorzeichen durch das Programm geändert werden muss, muss hier ein Event hizugefügt werden.
            //Dadurch wird der Wert bei LostFocus nach der Änderung formatiert.

            txtG1.Leave += OnAnyValueChanged;
            txtR1.Leave += OnAnyValueChanged;
            txtG2.Leave += OnAnyValueChanged;
            txtR2.Leave += OnAnyValueChanged;
            txtG3.Leave += OnAnyValueChanged;
            txtR3.Leave += OnAnyValueChanged;
            txtG4.Leave += OnAnyValueChanged;
            txtR4.Leave += OnAnyValueChanged;
            txtG5.Leave += OnAnyValueChanged;
            txtR5.Leave += OnAnyValueChanged;
            txtG6.Leave += OnAnyValueChanged;
            txtR6.Leave += OnAnyValueChanged;
        }

        /// <summary>
        /// Reads file, encoding_id and the ampeln array from the window, which must be an
        /// ExternAmpeln. The array needs at least six elements once slot 0 is set, because slots 1
        /// to 5 are indexed directly.
        /// </summary>
        public override bool OnInit(WndPropDlg propDlg, zendador_wnd wnd)
        {
            base.OnInit(propDlg, wnd);

            current = (wnd as ExternAmpeln).file;

            if (current != null)
            {
                txtPfad2.Text = current.FullName;                
            }

            // Ids 1 to 6 map to the six named encodings. Any other id selects Default, which OnOK
            // then saves back as 0.
            switch ((wnd as ExternAmpeln).encoding_id)
            {
                case 1:
                    rbUTF7_2.Checked = true;
                    break;
                case 2:
                    rbUTF8_2.Checked = true;
                    break;
                case 3:
                    rbUTF32_2.Checked = true;
                    break;
                case 4:
                    rbASCII2.Checked = true;
                    break;
                case 5:
                    rbUnicode2.Checked = true;
                    break;
                case 6:
                    rbBigEndian2.Checked = true;
                    break;
                default:
                    rbDefault2.Checked = true;
                    break;
            }

            //Ampel-Konfiguration

            ExternAmpeln exAmpel = wnd as ExternAmpeln;

            // Only slots that are set are filled. Rows of null slots keep their designer text "0".
            // The enable loop below is reached whenever the first slot is set.
            if (exAmpel.ampeln[0] == null) return true;
            Ampel amp;
            decimal v;

            //Ampel1
            txtG1.Text = (v = (amp = exAmpel.ampeln[0].ampel).gg).ToString("###,###,##0.00");
            // With the current culture's separators, 1234.5 becomes "1,234.50" and 0 becomes
            // "0.00". decimal.Parse in OnOK reads this form back, because its default style allows
            // group separators.
            txtR1.Text = (v = amp.gr).ToString("###,###,##0.00");
            // cbVorz1 receives the slot's sign-reversal flag so that OnOK can write it back
            // unchanged unless the user toggles it.
            cbVorz1.Checked = exAmpel.ampeln[0].ampel.GetVorzeichenUmkehren();

            //ampel2
            if (exAmpel.ampeln[1] != null)
            {
                txtG2.Text = (v = (amp = exAmpel.ampeln[1].ampel).gg).ToString("###,###,##0.00");
                txtR2.Text = (v = amp.gr).ToString("###,###,##0.00");
                cbVorz2.Checked = exAmpel.ampeln[1].ampel.GetVorzeichenUmkehren();
            }

            //ampel3
            if (exAmpel.ampeln[2] != null)
            {
                txtG3.Text = (v = (amp = exAmpel.ampeln[2].ampel).gg).ToString("###,###,##0.00");
                txtR3.Text = (v = amp.gr).ToString("###,###,##0.00");
                cbVorz3.Checked = exAmpel.ampeln[2].ampel.GetVorzeichenUmkehren();
            }

            //ampel4
            if (exAmpel.ampeln[3] != null)
            {
                txtG4.Text = (v = (amp = exAmpel.ampeln[3].ampel).gg).ToString("###,###,##0.00");
                txtR4.Text = (v = amp.gr).ToString("###,###,##0.00");
                cbVorz4.Checked = exAmpel.ampeln[3].ampel.GetVorzeichenUmkehren();
            }

            //ampel5
            if (exAmpel.ampeln[4] != null)
            {
                txtG5.Text = (v = (amp = exAmpel.ampeln[4].ampel).gg).ToString("###,###,##0.00");
                txtR5.Text = (v = amp.gr).ToString("###,###,##0.00");
                cbVorz5.Checked = exAmpel.ampeln[4].ampel.GetVorzeichenUmkehren();
            }

            //ampel6
            if (exAmpel.ampeln[5] != null)
            {
                txtG6.Text = (v = (amp = exAmpel.ampeln[5].ampel).gg).ToString("###,###,##0.00");
                txtR6.Text = (v = amp.gr).ToString("###,###,##0.00");
                cbVorz6.Checked = exAmpel.ampeln[5].ampel.GetVorzeichenUmkehren();
            }

            //GUI
            for (int i = 0; i < (wnd as ExternAmpeln).ampeln.Length; i++)
            {
                // The loop maps index i to that slot's green box, red box and checkbox, so a whole
                // row can be switched on or off together.
                TextBox gr = null;
                TextBox rt = null;
                CheckBox cb = null;

                switch (i)
                {
                    case 0:
                        gr = txtG1;
                        rt = txtR1;
                        cb = cbVorz1;
                        break;
                    case 1:
                        gr = txtG2;
                        rt = txtR2;
                        cb = cbVorz2;
                        break;
                    case 2:
                        gr = txtG3;
                        rt = txtR3;
                        cb = cbVorz3;
                        break;
                    case 3:
                        gr = txtG4;
                        rt = txtR4;
                        cb = cbVorz4;
                        break;
                    case 4:
                        gr = txtG5;
                        rt = txtR5;
                        cb = cbVorz5;
                        break;
                    case 5:
                        gr = txtG6;
                        rt = txtR6;
                        cb = cbVorz6;
                        break;
                    default:
                        // An ampeln array longer than six makes OnInit return false after the
                        // first six rows have been handled, because there are no controls for
                        // further slots.
                        return false;
                }

                // A row is editable only when its slot exists. For example, slots {A, B, null, …}
                // enable rows 1 and 2 and disable rows 3 to 6.
                gr.Enabled = rt.Enabled = cb.Enabled = (wnd as ExternAmpeln).ampeln[i] != null;
            }

            return true;
        }

        /// <summary>
        /// Writes file and encoding_id first, then each existing slot's flag and thresholds, and
        /// finally refreshes the window with SetAmpelLayout. Rows whose slot is null are skipped,
        /// so their text is never parsed.
        /// </summary>
        public override bool OnOK(zendador_wnd wnd)
        {
            (wnd as ExternAmpeln).file = current;

            // The checked radio button is mapped back to the same ids that OnInit reads. When none
            // of the six named buttons is checked, the id becomes 0.
            if (rbUTF7_2.Checked)
            {
                (wnd as ExternAmpeln).encoding_id = 1;
            }
            else if (rbUTF8_2.Checked)
            {
                (wnd as ExternAmpeln).encoding_id = 2;
            }
            else if (rbUTF32_2.Checked)
            {
                (wnd as ExternAmpeln).encoding_id = 3;
            }
            else if (rbASCII2.Checked)
            {
                (wnd as ExternAmpeln).encoding_id = 4;
            }
            else if (rbUnicode2.Checked)
            {
                (wnd as ExternAmpeln).encoding_id = 5;
            }
            else if (rbBigEndian2.Checked)
            {
                (wnd as ExternAmpeln).encoding_id = 6;
            }
            else
            {
                (wnd as ExternAmpeln).encoding_id = 0;
            }

            //ab hier Ampel-Konfiguration
            if ((wnd as ExternAmpeln).ampeln[0] != null)
            {
                (wnd as ExternAmpeln).ampeln[0].ampel.SetVorzeichenUmkehren(cbVorz1.Checked);
                (wnd as ExternAmpeln).ampeln[0].ampel.gg = decimal.Parse(txtG1.Text);
                (wnd as ExternAmpeln).ampeln[0].ampel.gr = decimal.Parse(txtR1.Text);
            }
            // decimal.Parse uses the current culture and throws FormatException when the text is
            // not a number.
            if ((wnd as ExternAmpeln).ampeln[1] != null)
            {
                (wnd as ExternAmpeln).ampeln[1].ampel.SetVorzeichenUmkehren(cbVorz2.Checked);
                (wnd as ExternAmpeln).ampeln[1].ampel.gg = decimal.Parse(txtG2.Text);
                (wnd as ExternAmpeln).ampeln[1].ampel.gr = decimal.Parse(txtR2.Text);
            }
            if ((wnd as ExternAmpeln).ampeln[2] != null)
            {
                (wnd as ExternAmpeln).ampeln[2].ampel.SetVorzeichenUmkehren(cbVorz3.Checked);
                (wnd as ExternAmpeln).ampeln[2].ampel.gg = decimal.Parse(txtG3.Text);
                (wnd as ExternAmpeln).ampeln[2].ampel.gr = decimal.Parse(txtR3.Text);
            }
            if ((wnd as ExternAmpeln).ampeln[3] != null)
            {
                (wnd as ExternAmpeln).ampeln[3].ampel.SetVorzeichenUmkehren(cbVorz4.Checked);
                (wnd as ExternAmpeln).ampeln[3].ampel.gg = decimal.Parse(txtG4.Text);
                (wnd as ExternAmpeln).ampeln[3].ampel.gr = decimal.Parse(txtR4.Text);
            }
            if ((wnd as ExternAmpeln).ampeln[4] != null)
            {
                (wnd as ExternAmpeln).ampeln[4].ampel.SetVorzeichenUmkehren(cbVorz5.Checked);
                (wnd as ExternAmpeln).ampeln[4].ampel.gg = decimal.Parse(txtG5.Text);
                (wnd as ExternAmpeln).ampeln[4].ampel.gr = decimal.Parse(txtR5.Text);
            }
            // Slot 5 is the last slot; there are no controls for any slot after it.
            if ((wnd as ExternAmpeln).ampeln[5] != null)
            {
                (wnd as ExternAmpeln).ampeln[5].ampel.SetVorzeichenUmkehren(cbVorz6.Checked);
                (wnd as ExternAmpeln).ampeln[5].ampel.gg = decimal.Parse(txtG6.Text);
                (wnd as ExternAmpeln).ampeln[5].ampel.gr = decimal.Parse(txtR6.Text);
            }

            (wnd as ExternAmpeln).SetAmpelLayout();

            // Returns true only when every existing slot was parsed; a failed parse throws before
            // this point.
            return true;
        }

        /// <summary>
        /// Wird von den Wertefeldern genutzt um den Text bei "LostFocus" zu formatieren.
        /// TextChanged können wir hier im Besonderen nicht nutzen, da wir hier auch das Vorzeichen verändern wollen/können.
        /// </summary>
        /// <param name="sender">System-Parameter</param>
        /// <param name="args">System-Parameter</param>
        public void OnAnyValueChanged(object sender, EventArgs args)
        {
            // Text that does not parse, such as "abc" or an empty box, becomes 0 and is shown as
            // "0.00". Text "-5" becomes "-5.00".
            if (!decimal.TryParse((sender as TextBox).Text, out decimal text))
                text = 0;

            (sender as TextBox).Text = text.ToString("###,###,##0.00");   //Format muss mit dem aus "OnInit" übereinstimmen
        }

        /// <summary>
        /// Opens a file dialog that starts in the current file's folder when a file is known.
        /// </summary>
        private void btnGetPath2_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            if (current != null)
                of.InitialDirectory = current.Directory.FullName;

            if (of.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed dialog replaces current. Cancelling keeps the previous file and
                // the previous path text.
                current = new FileInfo(of.FileName);

                txtPfad2.Text = current.FullName;
            }
        }

        /// <summary>
        /// Disposes the components container when called with disposing set to true, then hands on
        /// to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a file group with the path box, the browse button and seven encoding
        /// buttons, and a slot group of six rows. Row 1 starts enabled. Rows 2 to 6 start disabled
        /// with the text "0" until OnInit enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbBigEndian2 = new System.Windows.Forms.RadioButton();
            this.rbUnicode2 = new System.Windows.Forms.RadioButton();
            this.rbASCII2 = new System.Windows.Forms.RadioButton();
            this.rbUTF32_2 = new System.Windows.Forms.RadioButton();
            this.rbUTF8_2 = new System.Windows.Forms.RadioButton();
            this.rbUTF7_2 = new System.Windows.Forms.RadioButton();
            this.rbDefault2 = new System.Windows.Forms.RadioButton();
            this.btnGetPath2 = new System.Windows.Forms.Button();
            this.txtPfad2 = new zendador.Controls.EFTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbVorz6 = new System.Windows.Forms.CheckBox();
            this.cbVorz5 = new System.Windows.Forms.CheckBox();
            this.cbVorz4 = new System.Windows.Forms.CheckBox();
            this.cbVorz3 = new System.Windows.Forms.CheckBox();
            this.cbVorz2 = new System.Windows.Forms.CheckBox();
            this.cbVorz1 = new System.Windows.Forms.CheckBox();
            this.txtR6 = new zendador.Controls.EFTextBox();
            this.txtG6 = new zendador.Controls.EFTextBox();
            this.txtR5 = new zendador.Controls.EFTextBox();
            this.txtG5 = new zendador.Controls.EFTextBox();
            this.txtR4 = new zendador.Controls.EFTextBox();
            this.txtG4 = new zendador.Controls.EFTextBox();
            this.txtR3 = new zendador.Controls.EFTextBox();
            this.txtG3 = new zendador.Controls.EFTextBox();
            this.txtR2 = new zendador.Controls.EFTextBox();
            this.txtG2 = new zendador.Controls.EFTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtR1 = new zendador.Controls.EFTextBox();
            this.txtG1 = new zendador.Controls.EFTextBox();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pfad:";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.btnGetPath2);
            this.groupBox3.Controls.Add(this.txtPfad2);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(328, 118);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Datei-Einstellungen";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.rbBigEndian2);
            this.groupBox4.Controls.Add(this.rbUnicode2);
            this.groupBox4.Controls.Add(this.rbASCII2);
            this.groupBox4.Controls.Add(this.rbUTF32_2);
            this.groupBox4.Controls.Add(this.rbUTF8_2);
            this.groupBox4.Controls.Add(this.rbUTF7_2);
            this.groupBox4.Controls.Add(this.rbDefault2);
            this.groupBox4.Location = new System.Drawing.Point(7, 44);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(316, 66);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Kodierung";
            // 
            // rbBigEndian2
            // 
            this.rbBigEndian2.AutoSize = true;
            this.rbBigEndian2.Location = new System.Drawing.Point(155, 42);
            this.rbBigEndian2.Name = "rbBigEndian2";
            this.rbBigEndian2.Size = new System.Drawing.Size(113, 17);
            this.rbBigEndian2.TabIndex = 6;
            this.rbBigEndian2.TabStop = true;
            this.rbBigEndian2.Text = "BigEndianUnicode";
            this.rbBigEndian2.UseVisualStyleBackColor = true;
            // 
            // rbUnicode2
            // 
            this.rbUnicode2.AutoSize = true;
            this.rbUnicode2.Location = new System.Drawing.Point(80, 42);
            this.rbUnicode2.Name = "rbUnicode2";
            this.rbUnicode2.Size = new System.Drawing.Size(65, 17);
            this.rbUnicode2.TabIndex = 5;
            this.rbUnicode2.TabStop = true;
            this.rbUnicode2.Text = "Unicode";
            this.rbUnicode2.UseVisualStyleBackColor = true;
            // 
            // rbASCII2
            // 
            this.rbASCII2.AutoSize = true;
            this.rbASCII2.Location = new System.Drawing.Point(5, 42);
            this.rbASCII2.Name = "rbASCII2";
            this.rbASCII2.Size = new System.Drawing.Size(52, 17);
            this.rbASCII2.TabIndex = 4;
            this.rbASCII2.TabStop = true;
            this.rbASCII2.Text = "ASCII";
            this.rbASCII2.UseVisualStyleBackColor = true;
            // 
            // rbUTF32_2
            // 
            this.rbUTF32_2.AutoSize = true;
            this.rbUTF32_2.Location = new System.Drawing.Point(230, 19);
            this.rbUTF32_2.Name = "rbUTF32_2";
            this.rbUTF32_2.Size = new System.Drawing.Size(58, 17);
            this.rbUTF32_2.TabIndex = 3;
            this.rbUTF32_2.TabStop = true;
            this.rbUTF32_2.Text = "UTF32";
            this.rbUTF32_2.UseVisualStyleBackColor = true;
            // 
            // rbUTF8_2
            // 
            this.rbUTF8_2.AutoSize = true;
            this.rbUTF8_2.Location = new System.Drawing.Point(155, 19);
            this.rbUTF8_2.Name = "rbUTF8_2";
            this.rbUTF8_2.Size = new System.Drawing.Size(52, 17);
            this.rbUTF8_2.TabIndex = 2;
            this.rbUTF8_2.TabStop = true;
            this.rbUTF8_2.Text = "UTF8";
            this.rbUTF8_2.UseVisualStyleBackColor = true;
            // 
            // rbUTF7_2
            // 
            this.rbUTF7_2.AutoSize = true;
            this.rbUTF7_2.Location = new System.Drawing.Point(80, 19);
            this.rbUTF7_2.Name = "rbUTF7_2";
            this.rbUTF7_2.Size = new System.Drawing.Size(52, 17);
            this.rbUTF7_2.TabIndex = 1;
            this.rbUTF7_2.TabStop = true;
            this.rbUTF7_2.Text = "UTF7";
            this.rbUTF7_2.UseVisualStyleBackColor = true;
            // 
            // rbDefault2
            // 
            this.rbDefault2.AutoSize = true;
            this.rbDefault2.Location = new System.Drawing.Point(5, 19);
            this.rbDefault2.Name = "rbDefault2";
            this.rbDefault2.Size = new System.Drawing.Size(59, 17);
            this.rbDefault2.TabIndex = 0;
            this.rbDefault2.TabStop = true;
            this.rbDefault2.Text = "Default";
            this.rbDefault2.UseVisualStyleBackColor = true;
            // 
            // btnGetPath2
            // 
            this.btnGetPath2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetPath2.Location = new System.Drawing.Point(261, 18);
            this.btnGetPath2.Name = "btnGetPath2";
            this.btnGetPath2.Size = new System.Drawing.Size(62, 20);
            this.btnGetPath2.TabIndex = 2;
            this.btnGetPath2.Text = "Suchen...";
            this.btnGetPath2.UseVisualStyleBackColor = true;
            this.btnGetPath2.Click += new System.EventHandler(this.btnGetPath2_Click);
            // 
            // txtPfad2
            // 
            this.txtPfad2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPfad2.Location = new System.Drawing.Point(42, 18);
            this.txtPfad2.Name = "txtPfad2";
            this.txtPfad2.Size = new System.Drawing.Size(213, 20);
            this.txtPfad2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Pfad:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cbVorz6);
            this.groupBox1.Controls.Add(this.cbVorz5);
            this.groupBox1.Controls.Add(this.cbVorz4);
            this.groupBox1.Controls.Add(this.cbVorz3);
            this.groupBox1.Controls.Add(this.cbVorz2);
            this.groupBox1.Controls.Add(this.cbVorz1);
            this.groupBox1.Controls.Add(this.txtR6);
            this.groupBox1.Controls.Add(this.txtG6);
            this.groupBox1.Controls.Add(this.txtR5);
            this.groupBox1.Controls.Add(this.txtG5);
            this.groupBox1.Controls.Add(this.txtR4);
            this.groupBox1.Controls.Add(this.txtG4);
            this.groupBox1.Controls.Add(this.txtR3);
            this.groupBox1.Controls.Add(this.txtG3);
            this.groupBox1.Controls.Add(this.txtR2);
            this.groupBox1.Controls.Add(this.txtG2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtR1);
            this.groupBox1.Controls.Add(this.txtG1);
            this.groupBox1.Location = new System.Drawing.Point(0, 124);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 188);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ampel-Einstellungen";
            // 
            // cbVorz6
            // 
            this.cbVorz6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz6.Enabled = false;
            this.cbVorz6.Location = new System.Drawing.Point(174, 162);
            this.cbVorz6.Name = "cbVorz6";
            this.cbVorz6.Size = new System.Drawing.Size(152, 20);
            this.cbVorz6.TabIndex = 19;
            this.cbVorz6.Text = "Vorzeichen umkehren";
            this.cbVorz6.UseVisualStyleBackColor = true;
            // 
            // cbVorz5
            // 
            this.cbVorz5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz5.Enabled = false;
            this.cbVorz5.Location = new System.Drawing.Point(174, 136);
            this.cbVorz5.Name = "cbVorz5";
            this.cbVorz5.Size = new System.Drawing.Size(152, 20);
            this.cbVorz5.TabIndex = 16;
            this.cbVorz5.Text = "Vorzeichen umkehren";
            this.cbVorz5.UseVisualStyleBackColor = true;
            // 
            // cbVorz4
            // 
            this.cbVorz4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz4.Enabled = false;
            this.cbVorz4.Location = new System.Drawing.Point(174, 110);
            this.cbVorz4.Name = "cbVorz4";
            this.cbVorz4.Size = new System.Drawing.Size(152, 20);
            this.cbVorz4.TabIndex = 13;
            this.cbVorz4.Text = "Vorzeichen umkehren";
            this.cbVorz4.UseVisualStyleBackColor = true;
            // 
            // cbVorz3
            // 
            this.cbVorz3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz3.Enabled = false;
            this.cbVorz3.Location = new System.Drawing.Point(174, 84);
            this.cbVorz3.Name = "cbVorz3";
            this.cbVorz3.Size = new System.Drawing.Size(152, 20);
            this.cbVorz3.TabIndex = 10;
            this.cbVorz3.Text = "Vorzeichen umkehren";
            this.cbVorz3.UseVisualStyleBackColor = true;
            // 
            // cbVorz2
            // 
            this.cbVorz2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz2.Enabled = false;
            this.cbVorz2.Location = new System.Drawing.Point(174, 58);
            this.cbVorz2.Name = "cbVorz2";
            this.cbVorz2.Size = new System.Drawing.Size(152, 20);
            this.cbVorz2.TabIndex = 7;
            this.cbVorz2.Text = "Vorzeichen umkehren";
            this.cbVorz2.UseVisualStyleBackColor = true;
            // 
            // cbVorz1
            // 
            this.cbVorz1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz1.Location = new System.Drawing.Point(174, 32);
            this.cbVorz1.Name = "cbVorz1";
            this.cbVorz1.Size = new System.Drawing.Size(152, 20);
            this.cbVorz1.TabIndex = 4;
            this.cbVorz1.Text = "Vorzeichen umkehren";
            this.cbVorz1.UseVisualStyleBackColor = true;
            // 
            // txtR6
            // 
            this.txtR6.BackColor = System.Drawing.Color.LightCoral;
            this.txtR6.Enabled = false;
            this.txtR6.Location = new System.Drawing.Point(92, 162);
            this.txtR6.Name = "txtR6";
            this.txtR6.Size = new System.Drawing.Size(79, 20);
            this.txtR6.TabIndex = 18;
            this.txtR6.Text = "0";
            // 
            // txtG6
            // 
            this.txtG6.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG6.Enabled = false;
            this.txtG6.Location = new System.Drawing.Point(9, 162);
            this.txtG6.Name = "txtG6";
            this.txtG6.Size = new System.Drawing.Size(79, 20);
            this.txtG6.TabIndex = 17;
            this.txtG6.Text = "0";
            // 
            // txtR5
            // 
            this.txtR5.BackColor = System.Drawing.Color.LightCoral;
            this.txtR5.Enabled = false;
            this.txtR5.Location = new System.Drawing.Point(92, 136);
            this.txtR5.Name = "txtR5";
            this.txtR5.Size = new System.Drawing.Size(79, 20);
            this.txtR5.TabIndex = 15;
            this.txtR5.Text = "0";
            // 
            // txtG5
            // 
            this.txtG5.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG5.Enabled = false;
            this.txtG5.Location = new System.Drawing.Point(9, 136);
            this.txtG5.Name = "txtG5";
            this.txtG5.Size = new System.Drawing.Size(79, 20);
            this.txtG5.TabIndex = 14;
            this.txtG5.Text = "0";
            // 
            // txtR4
            // 
            this.txtR4.BackColor = System.Drawing.Color.LightCoral;
            this.txtR4.Enabled = false;
            this.txtR4.Location = new System.Drawing.Point(92, 110);
            this.txtR4.Name = "txtR4";
            this.txtR4.Size = new System.Drawing.Size(79, 20);
            this.txtR4.TabIndex = 12;
            this.txtR4.Text = "0";
            // 
            // txtG4
            // 
            this.txtG4.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG4.Enabled = false;
            this.txtG4.Location = new System.Drawing.Point(9, 110);
            this.txtG4.Name = "txtG4";
            this.txtG4.Size = new System.Drawing.Size(79, 20);
            this.txtG4.TabIndex = 11;
            this.txtG4.Text = "0";
            // 
            // txtR3
            // 
            this.txtR3.BackColor = System.Drawing.Color.LightCoral;
            this.txtR3.Enabled = false;
            this.txtR3.Location = new System.Drawing.Point(92, 84);
            this.txtR3.Name = "txtR3";
            this.txtR3.Size = new System.Drawing.Size(79, 20);
            this.txtR3.TabIndex = 9;
            this.txtR3.Text = "0";
            // 
            // txtG3
            // 
            this.txtG3.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG3.Enabled = false;
            this.txtG3.Location = new System.Drawing.Point(9, 84);
            this.txtG3.Name = "txtG3";
            this.txtG3.Size = new System.Drawing.Size(79, 20);
            this.txtG3.TabIndex = 8;
            this.txtG3.Text = "0";
            // 
            // txtR2
            // 
            this.txtR2.BackColor = System.Drawing.Color.LightCoral;
            this.txtR2.Enabled = false;
            this.txtR2.Location = new System.Drawing.Point(92, 58);
            this.txtR2.Name = "txtR2";
            this.txtR2.Size = new System.Drawing.Size(79, 20);
            this.txtR2.TabIndex = 6;
            this.txtR2.Text = "0";
            // 
            // txtG2
            // 
            this.txtG2.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG2.Enabled = false;
            this.txtG2.Location = new System.Drawing.Point(9, 58);
            this.txtG2.Name = "txtG2";
            this.txtG2.Size = new System.Drawing.Size(79, 20);
            this.txtG2.TabIndex = 5;
            this.txtG2.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(89, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Rot bis";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Grün ab";
            // 
            // txtR1
            // 
            this.txtR1.BackColor = System.Drawing.Color.LightCoral;
            this.txtR1.Location = new System.Drawing.Point(92, 32);
            this.txtR1.Name = "txtR1";
            this.txtR1.Size = new System.Drawing.Size(79, 20);
            this.txtR1.TabIndex = 3;
            this.txtR1.Text = "0";
            // 
            // txtG1
            // 
            this.txtG1.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG1.Location = new System.Drawing.Point(9, 32);
            this.txtG1.Name = "txtG1";
            this.txtG1.Size = new System.Drawing.Size(79, 20);
            this.txtG1.TabIndex = 2;
            this.txtG1.Text = "0";
            // 
            // ExternAmpeln_Prop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Name = "ExternAmpeln_Prop";
            this.Size = new System.Drawing.Size(328, 315);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

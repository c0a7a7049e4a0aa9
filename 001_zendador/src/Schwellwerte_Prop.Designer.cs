namespace zendador
{
    partial class Schwellwerte_Prop
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtR9 = new zendador.Controls.EFTextBox();
			this.txtG9 = new zendador.Controls.EFTextBox();
			this.txtR8 = new zendador.Controls.EFTextBox();
			this.txtG8 = new zendador.Controls.EFTextBox();
			this.txtR7 = new zendador.Controls.EFTextBox();
			this.txtG7 = new zendador.Controls.EFTextBox();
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
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtR1 = new zendador.Controls.EFTextBox();
			this.txtG1 = new zendador.Controls.EFTextBox();
			this.cmbSchwellwert7 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert9 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert8 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert6 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert5 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert4 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert3 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert2 = new zendador.Controls.EFComboBox();
			this.cmbSchwellwert1 = new zendador.Controls.EFComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numAnzSchwellwerte = new zendador.Controls.EFNumericUpDown();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAnzSchwellwerte)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtR9);
			this.groupBox1.Controls.Add(this.txtG9);
			this.groupBox1.Controls.Add(this.txtR8);
			this.groupBox1.Controls.Add(this.txtG8);
			this.groupBox1.Controls.Add(this.txtR7);
			this.groupBox1.Controls.Add(this.txtG7);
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
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtR1);
			this.groupBox1.Controls.Add(this.txtG1);
			this.groupBox1.Controls.Add(this.cmbSchwellwert7);
			this.groupBox1.Controls.Add(this.cmbSchwellwert9);
			this.groupBox1.Controls.Add(this.cmbSchwellwert8);
			this.groupBox1.Controls.Add(this.cmbSchwellwert6);
			this.groupBox1.Controls.Add(this.cmbSchwellwert5);
			this.groupBox1.Controls.Add(this.cmbSchwellwert4);
			this.groupBox1.Controls.Add(this.cmbSchwellwert3);
			this.groupBox1.Controls.Add(this.cmbSchwellwert2);
			this.groupBox1.Controls.Add(this.cmbSchwellwert1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.numAnzSchwellwerte);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(279, 264);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Schwellwerteinstellungen";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Anzahl Ampeln:";
			// 
			// txtR9
			// 
			this.txtR9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR9.BackColor = System.Drawing.Color.LightCoral;
			this.txtR9.Enabled = false;
			this.txtR9.Location = new System.Drawing.Point(200, 238);
			this.txtR9.Name = "txtR9";
			this.txtR9.Size = new System.Drawing.Size(69, 20);
			this.txtR9.TabIndex = 31;
			// 
			// txtG9
			// 
			this.txtG9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG9.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG9.Enabled = false;
			this.txtG9.Location = new System.Drawing.Point(125, 238);
			this.txtG9.Name = "txtG9";
			this.txtG9.Size = new System.Drawing.Size(69, 20);
			this.txtG9.TabIndex = 30;
			// 
			// txtR8
			// 
			this.txtR8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR8.BackColor = System.Drawing.Color.LightCoral;
			this.txtR8.Enabled = false;
			this.txtR8.Location = new System.Drawing.Point(200, 217);
			this.txtR8.Name = "txtR8";
			this.txtR8.Size = new System.Drawing.Size(69, 20);
			this.txtR8.TabIndex = 28;
			// 
			// txtG8
			// 
			this.txtG8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG8.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG8.Enabled = false;
			this.txtG8.Location = new System.Drawing.Point(125, 217);
			this.txtG8.Name = "txtG8";
			this.txtG8.Size = new System.Drawing.Size(69, 20);
			this.txtG8.TabIndex = 27;
			// 
			// txtR7
			// 
			this.txtR7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR7.BackColor = System.Drawing.Color.LightCoral;
			this.txtR7.Enabled = false;
			this.txtR7.Location = new System.Drawing.Point(200, 196);
			this.txtR7.Name = "txtR7";
			this.txtR7.Size = new System.Drawing.Size(69, 20);
			this.txtR7.TabIndex = 25;
			// 
			// txtG7
			// 
			this.txtG7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG7.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG7.Enabled = false;
			this.txtG7.Location = new System.Drawing.Point(125, 196);
			this.txtG7.Name = "txtG7";
			this.txtG7.Size = new System.Drawing.Size(69, 20);
			this.txtG7.TabIndex = 24;
			// 
			// txtR6
			// 
			this.txtR6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR6.BackColor = System.Drawing.Color.LightCoral;
			this.txtR6.Enabled = false;
			this.txtR6.Location = new System.Drawing.Point(200, 175);
			this.txtR6.Name = "txtR6";
			this.txtR6.Size = new System.Drawing.Size(69, 20);
			this.txtR6.TabIndex = 22;
			// 
			// txtG6
			// 
			this.txtG6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG6.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG6.Enabled = false;
			this.txtG6.Location = new System.Drawing.Point(125, 175);
			this.txtG6.Name = "txtG6";
			this.txtG6.Size = new System.Drawing.Size(69, 20);
			this.txtG6.TabIndex = 21;
			// 
			// txtR5
			// 
			this.txtR5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR5.BackColor = System.Drawing.Color.LightCoral;
			this.txtR5.Enabled = false;
			this.txtR5.Location = new System.Drawing.Point(200, 154);
			this.txtR5.Name = "txtR5";
			this.txtR5.Size = new System.Drawing.Size(69, 20);
			this.txtR5.TabIndex = 19;
			// 
			// txtG5
			// 
			this.txtG5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG5.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG5.Enabled = false;
			this.txtG5.Location = new System.Drawing.Point(125, 154);
			this.txtG5.Name = "txtG5";
			this.txtG5.Size = new System.Drawing.Size(69, 20);
			this.txtG5.TabIndex = 18;
			// 
			// txtR4
			// 
			this.txtR4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR4.BackColor = System.Drawing.Color.LightCoral;
			this.txtR4.Enabled = false;
			this.txtR4.Location = new System.Drawing.Point(200, 133);
			this.txtR4.Name = "txtR4";
			this.txtR4.Size = new System.Drawing.Size(69, 20);
			this.txtR4.TabIndex = 16;
			// 
			// txtG4
			// 
			this.txtG4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG4.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG4.Enabled = false;
			this.txtG4.Location = new System.Drawing.Point(125, 133);
			this.txtG4.Name = "txtG4";
			this.txtG4.Size = new System.Drawing.Size(69, 20);
			this.txtG4.TabIndex = 15;
			// 
			// txtR3
			// 
			this.txtR3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR3.BackColor = System.Drawing.Color.LightCoral;
			this.txtR3.Enabled = false;
			this.txtR3.Location = new System.Drawing.Point(200, 112);
			this.txtR3.Name = "txtR3";
			this.txtR3.Size = new System.Drawing.Size(69, 20);
			this.txtR3.TabIndex = 13;
			// 
			// txtG3
			// 
			this.txtG3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG3.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG3.Enabled = false;
			this.txtG3.Location = new System.Drawing.Point(125, 112);
			this.txtG3.Name = "txtG3";
			this.txtG3.Size = new System.Drawing.Size(69, 20);
			this.txtG3.TabIndex = 12;
			// 
			// txtR2
			// 
			this.txtR2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR2.BackColor = System.Drawing.Color.LightCoral;
			this.txtR2.Enabled = false;
			this.txtR2.Location = new System.Drawing.Point(200, 91);
			this.txtR2.Name = "txtR2";
			this.txtR2.Size = new System.Drawing.Size(69, 20);
			this.txtR2.TabIndex = 10;
			// 
			// txtG2
			// 
			this.txtG2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG2.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG2.Enabled = false;
			this.txtG2.Location = new System.Drawing.Point(125, 91);
			this.txtG2.Name = "txtG2";
			this.txtG2.Size = new System.Drawing.Size(69, 20);
			this.txtG2.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(217, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Rot ab";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(136, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Grün bis";
			// 
			// txtR1
			// 
			this.txtR1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtR1.BackColor = System.Drawing.Color.LightCoral;
			this.txtR1.Location = new System.Drawing.Point(200, 70);
			this.txtR1.Name = "txtR1";
			this.txtR1.Size = new System.Drawing.Size(69, 20);
			this.txtR1.TabIndex = 7;
			// 
			// txtG1
			// 
			this.txtG1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtG1.BackColor = System.Drawing.Color.LimeGreen;
			this.txtG1.Location = new System.Drawing.Point(125, 70);
			this.txtG1.Name = "txtG1";
			this.txtG1.Size = new System.Drawing.Size(69, 20);
			this.txtG1.TabIndex = 6;
			// 
			// cmbSchwellwert7
			// 
			this.cmbSchwellwert7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert7.Enabled = false;
			this.cmbSchwellwert7.FormattingEnabled = true;
			this.cmbSchwellwert7.Location = new System.Drawing.Point(6, 195);
			this.cmbSchwellwert7.Name = "cmbSchwellwert7";
			this.cmbSchwellwert7.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert7.TabIndex = 23;
			// 
			// cmbSchwellwert9
			// 
			this.cmbSchwellwert9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert9.Enabled = false;
			this.cmbSchwellwert9.FormattingEnabled = true;
			this.cmbSchwellwert9.Location = new System.Drawing.Point(6, 237);
			this.cmbSchwellwert9.Name = "cmbSchwellwert9";
			this.cmbSchwellwert9.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert9.TabIndex = 29;
			// 
			// cmbSchwellwert8
			// 
			this.cmbSchwellwert8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert8.Enabled = false;
			this.cmbSchwellwert8.FormattingEnabled = true;
			this.cmbSchwellwert8.Location = new System.Drawing.Point(6, 216);
			this.cmbSchwellwert8.Name = "cmbSchwellwert8";
			this.cmbSchwellwert8.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert8.TabIndex = 26;
			// 
			// cmbSchwellwert6
			// 
			this.cmbSchwellwert6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert6.Enabled = false;
			this.cmbSchwellwert6.FormattingEnabled = true;
			this.cmbSchwellwert6.Location = new System.Drawing.Point(6, 174);
			this.cmbSchwellwert6.Name = "cmbSchwellwert6";
			this.cmbSchwellwert6.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert6.TabIndex = 20;
			// 
			// cmbSchwellwert5
			// 
			this.cmbSchwellwert5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert5.Enabled = false;
			this.cmbSchwellwert5.FormattingEnabled = true;
			this.cmbSchwellwert5.Location = new System.Drawing.Point(6, 153);
			this.cmbSchwellwert5.Name = "cmbSchwellwert5";
			this.cmbSchwellwert5.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert5.TabIndex = 17;
			// 
			// cmbSchwellwert4
			// 
			this.cmbSchwellwert4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert4.Enabled = false;
			this.cmbSchwellwert4.FormattingEnabled = true;
			this.cmbSchwellwert4.Location = new System.Drawing.Point(6, 132);
			this.cmbSchwellwert4.Name = "cmbSchwellwert4";
			this.cmbSchwellwert4.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert4.TabIndex = 14;
			// 
			// cmbSchwellwert3
			// 
			this.cmbSchwellwert3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert3.Enabled = false;
			this.cmbSchwellwert3.FormattingEnabled = true;
			this.cmbSchwellwert3.Location = new System.Drawing.Point(6, 111);
			this.cmbSchwellwert3.Name = "cmbSchwellwert3";
			this.cmbSchwellwert3.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert3.TabIndex = 11;
			// 
			// cmbSchwellwert2
			// 
			this.cmbSchwellwert2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert2.Enabled = false;
			this.cmbSchwellwert2.FormattingEnabled = true;
			this.cmbSchwellwert2.Location = new System.Drawing.Point(6, 90);
			this.cmbSchwellwert2.Name = "cmbSchwellwert2";
			this.cmbSchwellwert2.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert2.TabIndex = 8;
			// 
			// cmbSchwellwert1
			// 
			this.cmbSchwellwert1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbSchwellwert1.FormattingEnabled = true;
			this.cmbSchwellwert1.Location = new System.Drawing.Point(6, 69);
			this.cmbSchwellwert1.Name = "cmbSchwellwert1";
			this.cmbSchwellwert1.Size = new System.Drawing.Size(113, 21);
			this.cmbSchwellwert1.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Schwellwert";
			// 
			// numAnzSchwellwerte
			// 
			this.numAnzSchwellwerte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numAnzSchwellwerte.Location = new System.Drawing.Point(86, 24);
			this.numAnzSchwellwerte.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
			this.numAnzSchwellwerte.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numAnzSchwellwerte.Name = "numAnzSchwellwerte";
			this.numAnzSchwellwerte.Size = new System.Drawing.Size(33, 20);
			this.numAnzSchwellwerte.TabIndex = 1;
			this.numAnzSchwellwerte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numAnzSchwellwerte.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numAnzSchwellwerte.ValueChanged += new System.EventHandler(this.numAnzSchwellwerte_ValueChanged);
			// 
			// Schwellwerte_Prop
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "Schwellwerte_Prop";
			this.Size = new System.Drawing.Size(279, 264);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAnzSchwellwerte)).EndInit();
			this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private Controls.EFNumericUpDown numAnzSchwellwerte;
        private Controls.EFComboBox cmbSchwellwert1;
        private Controls.EFComboBox cmbSchwellwert6;
        private Controls.EFComboBox cmbSchwellwert5;
        private Controls.EFComboBox cmbSchwellwert4;
        private Controls.EFComboBox cmbSchwellwert3;
        private Controls.EFComboBox cmbSchwellwert2;
        private Controls.EFComboBox cmbSchwellwert9;
        private Controls.EFComboBox cmbSchwellwert8;
        private Controls.EFComboBox cmbSchwellwert7;
        private Controls.EFTextBox txtG1;
        private Controls.EFTextBox txtR1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Controls.EFTextBox txtR9;
        private Controls.EFTextBox txtG9;
        private Controls.EFTextBox txtR8;
        private Controls.EFTextBox txtG8;
        private Controls.EFTextBox txtR7;
        private Controls.EFTextBox txtG7;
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
        private System.Windows.Forms.Label label4;
    }
}

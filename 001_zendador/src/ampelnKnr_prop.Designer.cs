namespace zendador
{
	public partial class AmpelnKnr_Prop 
    {
    	private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbStapel6 = new System.Windows.Forms.CheckBox();
            this.cbStapel5 = new System.Windows.Forms.CheckBox();
            this.cbStapel4 = new System.Windows.Forms.CheckBox();
            this.cbStapel3 = new System.Windows.Forms.CheckBox();
            this.cbStapel2 = new System.Windows.Forms.CheckBox();
            this.cbStapel1 = new System.Windows.Forms.CheckBox();
            this.TextInklStapel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbVorz6 = new System.Windows.Forms.CheckBox();
            this.cbVorz5 = new System.Windows.Forms.CheckBox();
            this.cbVorz4 = new System.Windows.Forms.CheckBox();
            this.cbVorz3 = new System.Windows.Forms.CheckBox();
            this.cbVorz2 = new System.Windows.Forms.CheckBox();
            this.cbVorz1 = new System.Windows.Forms.CheckBox();
            this.txtKontonr6 = new zendador.Controls.EFTextBox();
            this.txtR6 = new zendador.Controls.EFTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtG6 = new zendador.Controls.EFTextBox();
            this.numAnzSchwellwerte = new zendador.Controls.EFNumericUpDown();
            this.txtKontonr5 = new zendador.Controls.EFTextBox();
            this.txtR5 = new zendador.Controls.EFTextBox();
            this.txtG5 = new zendador.Controls.EFTextBox();
            this.txtKontonr4 = new zendador.Controls.EFTextBox();
            this.txtR4 = new zendador.Controls.EFTextBox();
            this.txtG4 = new zendador.Controls.EFTextBox();
            this.txtKontonr3 = new zendador.Controls.EFTextBox();
            this.txtR3 = new zendador.Controls.EFTextBox();
            this.txtG3 = new zendador.Controls.EFTextBox();
            this.txtKontonr2 = new zendador.Controls.EFTextBox();
            this.txtR2 = new zendador.Controls.EFTextBox();
            this.txtG2 = new zendador.Controls.EFTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKontonr1 = new zendador.Controls.EFTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.txtR1 = new zendador.Controls.EFTextBox();
            this.txtG1 = new zendador.Controls.EFTextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAnzSchwellwerte)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cbStapel6);
            this.groupBox1.Controls.Add(this.cbStapel5);
            this.groupBox1.Controls.Add(this.cbStapel4);
            this.groupBox1.Controls.Add(this.cbStapel3);
            this.groupBox1.Controls.Add(this.cbStapel2);
            this.groupBox1.Controls.Add(this.cbStapel1);
            this.groupBox1.Controls.Add(this.TextInklStapel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbVorz6);
            this.groupBox1.Controls.Add(this.cbVorz5);
            this.groupBox1.Controls.Add(this.cbVorz4);
            this.groupBox1.Controls.Add(this.cbVorz3);
            this.groupBox1.Controls.Add(this.cbVorz2);
            this.groupBox1.Controls.Add(this.cbVorz1);
            this.groupBox1.Controls.Add(this.txtKontonr6);
            this.groupBox1.Controls.Add(this.txtR6);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtG6);
            this.groupBox1.Controls.Add(this.numAnzSchwellwerte);
            this.groupBox1.Controls.Add(this.txtKontonr5);
            this.groupBox1.Controls.Add(this.txtR5);
            this.groupBox1.Controls.Add(this.txtG5);
            this.groupBox1.Controls.Add(this.txtKontonr4);
            this.groupBox1.Controls.Add(this.txtR4);
            this.groupBox1.Controls.Add(this.txtG4);
            this.groupBox1.Controls.Add(this.txtKontonr3);
            this.groupBox1.Controls.Add(this.txtR3);
            this.groupBox1.Controls.Add(this.txtG3);
            this.groupBox1.Controls.Add(this.txtKontonr2);
            this.groupBox1.Controls.Add(this.txtR2);
            this.groupBox1.Controls.Add(this.txtG2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtKontonr1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbl1);
            this.groupBox1.Controls.Add(this.txtR1);
            this.groupBox1.Controls.Add(this.txtG1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(378, 226);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Einstellungen";
            // 
            // cbStapel6
            // 
            this.cbStapel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStapel6.AutoSize = true;
            this.cbStapel6.Enabled = false;
            this.cbStapel6.Location = new System.Drawing.Point(327, 202);
            this.cbStapel6.Name = "cbStapel6";
            this.cbStapel6.Size = new System.Drawing.Size(15, 14);
            this.cbStapel6.TabIndex = 36;
            this.cbStapel6.UseVisualStyleBackColor = true;
            // 
            // cbStapel5
            // 
            this.cbStapel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStapel5.AutoSize = true;
            this.cbStapel5.Enabled = false;
            this.cbStapel5.Location = new System.Drawing.Point(327, 176);
            this.cbStapel5.Name = "cbStapel5";
            this.cbStapel5.Size = new System.Drawing.Size(15, 14);
            this.cbStapel5.TabIndex = 35;
            this.cbStapel5.UseVisualStyleBackColor = true;
            // 
            // cbStapel4
            // 
            this.cbStapel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStapel4.AutoSize = true;
            this.cbStapel4.Enabled = false;
            this.cbStapel4.Location = new System.Drawing.Point(327, 150);
            this.cbStapel4.Name = "cbStapel4";
            this.cbStapel4.Size = new System.Drawing.Size(15, 14);
            this.cbStapel4.TabIndex = 34;
            this.cbStapel4.UseVisualStyleBackColor = true;
            // 
            // cbStapel3
            // 
            this.cbStapel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStapel3.AutoSize = true;
            this.cbStapel3.Enabled = false;
            this.cbStapel3.Location = new System.Drawing.Point(327, 124);
            this.cbStapel3.Name = "cbStapel3";
            this.cbStapel3.Size = new System.Drawing.Size(15, 14);
            this.cbStapel3.TabIndex = 33;
            this.cbStapel3.UseVisualStyleBackColor = true;
            // 
            // cbStapel2
            // 
            this.cbStapel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStapel2.AutoSize = true;
            this.cbStapel2.Enabled = false;
            this.cbStapel2.Location = new System.Drawing.Point(327, 98);
            this.cbStapel2.Name = "cbStapel2";
            this.cbStapel2.Size = new System.Drawing.Size(15, 14);
            this.cbStapel2.TabIndex = 32;
            this.cbStapel2.UseVisualStyleBackColor = true;
            // 
            // cbStapel1
            // 
            this.cbStapel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStapel1.AutoSize = true;
            this.cbStapel1.Location = new System.Drawing.Point(327, 72);
            this.cbStapel1.Name = "cbStapel1";
            this.cbStapel1.Size = new System.Drawing.Size(15, 14);
            this.cbStapel1.TabIndex = 31;
            this.cbStapel1.UseVisualStyleBackColor = true;
            // 
            // TextInklStapel
            // 
            this.TextInklStapel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TextInklStapel.Location = new System.Drawing.Point(295, 39);
            this.TextInklStapel.Name = "TextInklStapel";
            this.TextInklStapel.Size = new System.Drawing.Size(80, 26);
            this.TextInklStapel.TabIndex = 30;
            this.TextInklStapel.Text = "inklusive Stapelbuchungen";
            this.TextInklStapel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(227, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 26);
            this.label1.TabIndex = 5;
            this.label1.Text = "Vorzeichen umkehren";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbVorz6
            // 
            this.cbVorz6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz6.AutoSize = true;
            this.cbVorz6.Enabled = false;
            this.cbVorz6.Location = new System.Drawing.Point(254, 202);
            this.cbVorz6.Name = "cbVorz6";
            this.cbVorz6.Size = new System.Drawing.Size(15, 14);
            this.cbVorz6.TabIndex = 29;
            this.cbVorz6.UseVisualStyleBackColor = true;
            // 
            // cbVorz5
            // 
            this.cbVorz5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz5.AutoSize = true;
            this.cbVorz5.Enabled = false;
            this.cbVorz5.Location = new System.Drawing.Point(254, 176);
            this.cbVorz5.Name = "cbVorz5";
            this.cbVorz5.Size = new System.Drawing.Size(15, 14);
            this.cbVorz5.TabIndex = 25;
            this.cbVorz5.UseVisualStyleBackColor = true;
            // 
            // cbVorz4
            // 
            this.cbVorz4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz4.AutoSize = true;
            this.cbVorz4.Enabled = false;
            this.cbVorz4.Location = new System.Drawing.Point(254, 150);
            this.cbVorz4.Name = "cbVorz4";
            this.cbVorz4.Size = new System.Drawing.Size(15, 14);
            this.cbVorz4.TabIndex = 21;
            this.cbVorz4.UseVisualStyleBackColor = true;
            // 
            // cbVorz3
            // 
            this.cbVorz3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz3.AutoSize = true;
            this.cbVorz3.Enabled = false;
            this.cbVorz3.Location = new System.Drawing.Point(254, 124);
            this.cbVorz3.Name = "cbVorz3";
            this.cbVorz3.Size = new System.Drawing.Size(15, 14);
            this.cbVorz3.TabIndex = 17;
            this.cbVorz3.UseVisualStyleBackColor = true;
            // 
            // cbVorz2
            // 
            this.cbVorz2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz2.AutoSize = true;
            this.cbVorz2.Enabled = false;
            this.cbVorz2.Location = new System.Drawing.Point(254, 98);
            this.cbVorz2.Name = "cbVorz2";
            this.cbVorz2.Size = new System.Drawing.Size(15, 14);
            this.cbVorz2.TabIndex = 13;
            this.cbVorz2.UseVisualStyleBackColor = true;
            // 
            // cbVorz1
            // 
            this.cbVorz1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbVorz1.AutoSize = true;
            this.cbVorz1.Location = new System.Drawing.Point(254, 72);
            this.cbVorz1.Name = "cbVorz1";
            this.cbVorz1.Size = new System.Drawing.Size(15, 14);
            this.cbVorz1.TabIndex = 9;
            this.cbVorz1.UseVisualStyleBackColor = true;
            // 
            // txtKontonr6
            // 
            this.txtKontonr6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontonr6.Enabled = false;
            this.txtKontonr6.Location = new System.Drawing.Point(6, 199);
            this.txtKontonr6.MaxLength = 50;
            this.txtKontonr6.Name = "txtKontonr6";
            this.txtKontonr6.Size = new System.Drawing.Size(60, 20);
            this.txtKontonr6.TabIndex = 26;
            // 
            // txtR6
            // 
            this.txtR6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtR6.BackColor = System.Drawing.Color.LightCoral;
            this.txtR6.Enabled = false;
            this.txtR6.Location = new System.Drawing.Point(157, 199);
            this.txtR6.Name = "txtR6";
            this.txtR6.Size = new System.Drawing.Size(79, 20);
            this.txtR6.TabIndex = 28;
            this.txtR6.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Anzahl:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtG6
            // 
            this.txtG6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtG6.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG6.Enabled = false;
            this.txtG6.Location = new System.Drawing.Point(72, 199);
            this.txtG6.Name = "txtG6";
            this.txtG6.Size = new System.Drawing.Size(79, 20);
            this.txtG6.TabIndex = 27;
            this.txtG6.Text = "0";
            // 
            // numAnzSchwellwerte
            // 
            this.numAnzSchwellwerte.Location = new System.Drawing.Point(50, 16);
            this.numAnzSchwellwerte.Maximum = new decimal(new int[] {
            6,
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
            // txtKontonr5
            // 
            this.txtKontonr5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontonr5.Enabled = false;
            this.txtKontonr5.Location = new System.Drawing.Point(6, 173);
            this.txtKontonr5.MaxLength = 50;
            this.txtKontonr5.Name = "txtKontonr5";
            this.txtKontonr5.Size = new System.Drawing.Size(60, 20);
            this.txtKontonr5.TabIndex = 22;
            // 
            // txtR5
            // 
            this.txtR5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtR5.BackColor = System.Drawing.Color.LightCoral;
            this.txtR5.Enabled = false;
            this.txtR5.Location = new System.Drawing.Point(157, 173);
            this.txtR5.Name = "txtR5";
            this.txtR5.Size = new System.Drawing.Size(79, 20);
            this.txtR5.TabIndex = 24;
            this.txtR5.Text = "0";
            // 
            // txtG5
            // 
            this.txtG5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtG5.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG5.Enabled = false;
            this.txtG5.Location = new System.Drawing.Point(72, 173);
            this.txtG5.Name = "txtG5";
            this.txtG5.Size = new System.Drawing.Size(79, 20);
            this.txtG5.TabIndex = 23;
            this.txtG5.Text = "0";
            // 
            // txtKontonr4
            // 
            this.txtKontonr4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontonr4.Enabled = false;
            this.txtKontonr4.Location = new System.Drawing.Point(6, 147);
            this.txtKontonr4.MaxLength = 50;
            this.txtKontonr4.Name = "txtKontonr4";
            this.txtKontonr4.Size = new System.Drawing.Size(60, 20);
            this.txtKontonr4.TabIndex = 18;
            // 
            // txtR4
            // 
            this.txtR4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtR4.BackColor = System.Drawing.Color.LightCoral;
            this.txtR4.Enabled = false;
            this.txtR4.Location = new System.Drawing.Point(157, 147);
            this.txtR4.Name = "txtR4";
            this.txtR4.Size = new System.Drawing.Size(79, 20);
            this.txtR4.TabIndex = 20;
            this.txtR4.Text = "0";
            // 
            // txtG4
            // 
            this.txtG4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtG4.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG4.Enabled = false;
            this.txtG4.Location = new System.Drawing.Point(72, 147);
            this.txtG4.Name = "txtG4";
            this.txtG4.Size = new System.Drawing.Size(79, 20);
            this.txtG4.TabIndex = 19;
            this.txtG4.Text = "0";
            // 
            // txtKontonr3
            // 
            this.txtKontonr3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontonr3.Enabled = false;
            this.txtKontonr3.Location = new System.Drawing.Point(6, 121);
            this.txtKontonr3.MaxLength = 50;
            this.txtKontonr3.Name = "txtKontonr3";
            this.txtKontonr3.Size = new System.Drawing.Size(60, 20);
            this.txtKontonr3.TabIndex = 14;
            // 
            // txtR3
            // 
            this.txtR3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtR3.BackColor = System.Drawing.Color.LightCoral;
            this.txtR3.Enabled = false;
            this.txtR3.Location = new System.Drawing.Point(157, 121);
            this.txtR3.Name = "txtR3";
            this.txtR3.Size = new System.Drawing.Size(79, 20);
            this.txtR3.TabIndex = 16;
            this.txtR3.Text = "0";
            // 
            // txtG3
            // 
            this.txtG3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtG3.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG3.Enabled = false;
            this.txtG3.Location = new System.Drawing.Point(72, 121);
            this.txtG3.Name = "txtG3";
            this.txtG3.Size = new System.Drawing.Size(79, 20);
            this.txtG3.TabIndex = 15;
            this.txtG3.Text = "0";
            // 
            // txtKontonr2
            // 
            this.txtKontonr2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontonr2.Enabled = false;
            this.txtKontonr2.Location = new System.Drawing.Point(6, 95);
            this.txtKontonr2.MaxLength = 50;
            this.txtKontonr2.Name = "txtKontonr2";
            this.txtKontonr2.Size = new System.Drawing.Size(60, 20);
            this.txtKontonr2.TabIndex = 10;
            // 
            // txtR2
            // 
            this.txtR2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtR2.BackColor = System.Drawing.Color.LightCoral;
            this.txtR2.Enabled = false;
            this.txtR2.Location = new System.Drawing.Point(157, 95);
            this.txtR2.Name = "txtR2";
            this.txtR2.Size = new System.Drawing.Size(79, 20);
            this.txtR2.TabIndex = 12;
            this.txtR2.Text = "0";
            // 
            // txtG2
            // 
            this.txtG2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtG2.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG2.Enabled = false;
            this.txtG2.Location = new System.Drawing.Point(72, 95);
            this.txtG2.Name = "txtG2";
            this.txtG2.Size = new System.Drawing.Size(79, 20);
            this.txtG2.TabIndex = 11;
            this.txtG2.Text = "0";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(154, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Rot bis";
            // 
            // txtKontonr1
            // 
            this.txtKontonr1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKontonr1.Location = new System.Drawing.Point(6, 69);
            this.txtKontonr1.MaxLength = 50;
            this.txtKontonr1.Name = "txtKontonr1";
            this.txtKontonr1.Size = new System.Drawing.Size(60, 20);
            this.txtKontonr1.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(69, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Grün ab";
            // 
            // lbl1
            // 
            this.lbl1.Location = new System.Drawing.Point(6, 39);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(63, 26);
            this.lbl1.TabIndex = 2;
            this.lbl1.Text = "Kontonr./ Aufbau-ID:";
            // 
            // txtR1
            // 
            this.txtR1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtR1.BackColor = System.Drawing.Color.LightCoral;
            this.txtR1.Location = new System.Drawing.Point(157, 69);
            this.txtR1.Name = "txtR1";
            this.txtR1.Size = new System.Drawing.Size(79, 20);
            this.txtR1.TabIndex = 8;
            this.txtR1.Text = "0";
            // 
            // txtG1
            // 
            this.txtG1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtG1.BackColor = System.Drawing.Color.LimeGreen;
            this.txtG1.Location = new System.Drawing.Point(72, 69);
            this.txtG1.Name = "txtG1";
            this.txtG1.Size = new System.Drawing.Size(79, 20);
            this.txtG1.TabIndex = 7;
            this.txtG1.Text = "0";
            // 
            // AmpelnKnr_Prop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "AmpelnKnr_Prop";
            this.Size = new System.Drawing.Size(378, 231);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAnzSchwellwerte)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbl1;
        private zendador.Controls.EFTextBox txtKontonr1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private zendador.Controls.EFTextBox txtR1;
        private zendador.Controls.EFTextBox txtG1;
        private zendador.Controls.EFTextBox txtKontonr2;
        private zendador.Controls.EFTextBox txtR2;
        private zendador.Controls.EFTextBox txtG2;
        private zendador.Controls.EFTextBox txtKontonr5;
        private zendador.Controls.EFTextBox txtR5;
        private zendador.Controls.EFTextBox txtG5;
        private zendador.Controls.EFTextBox txtKontonr4;
        private zendador.Controls.EFTextBox txtR4;
        private zendador.Controls.EFTextBox txtG4;
        private zendador.Controls.EFTextBox txtKontonr3;
        private zendador.Controls.EFTextBox txtR3;
        private zendador.Controls.EFTextBox txtG3;
        private System.Windows.Forms.Label label4;
        private zendador.Controls.EFNumericUpDown numAnzSchwellwerte;
        private zendador.Controls.EFTextBox txtKontonr6;
        private zendador.Controls.EFTextBox txtR6;
        private zendador.Controls.EFTextBox txtG6;
        private System.Windows.Forms.CheckBox cbVorz5;
        private System.Windows.Forms.CheckBox cbVorz4;
        private System.Windows.Forms.CheckBox cbVorz3;
        private System.Windows.Forms.CheckBox cbVorz2;
        private System.Windows.Forms.CheckBox cbVorz1;
        private System.Windows.Forms.CheckBox cbVorz6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbStapel6;
        private System.Windows.Forms.CheckBox cbStapel5;
        private System.Windows.Forms.CheckBox cbStapel4;
        private System.Windows.Forms.CheckBox cbStapel3;
        private System.Windows.Forms.CheckBox cbStapel2;
        private System.Windows.Forms.CheckBox cbStapel1;
        private System.Windows.Forms.Label TextInklStapel;
    }
}

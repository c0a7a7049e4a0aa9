namespace zendador
{
    partial class Grundeinstellungen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbExportFormat = new zendador.Controls.EFComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numTabWidth = new zendador.Controls.EFNumericUpDown();
            this.cbMandRefresh = new System.Windows.Forms.CheckBox();
            this.cbPerformanceMode = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStartseite = new zendador.Controls.EFTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTabWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmbExportFormat);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numTabWidth);
            this.groupBox1.Controls.Add(this.cbMandRefresh);
            this.groupBox1.Controls.Add(this.cbPerformanceMode);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtStartseite);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(421, 149);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Allgemeine Einstellungen";
            // 
            // cmbExportFormat
            // 
            this.cmbExportFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExportFormat.FormattingEnabled = true;
            this.cmbExportFormat.Location = new System.Drawing.Point(159, 71);
            this.cmbExportFormat.Name = "cmbExportFormat";
            this.cmbExportFormat.Size = new System.Drawing.Size(256, 21);
            this.cmbExportFormat.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Standard-Exportformat:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Registerbreite:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numTabWidth
            // 
            this.numTabWidth.Location = new System.Drawing.Point(159, 45);
            this.numTabWidth.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numTabWidth.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numTabWidth.Name = "numTabWidth";
            this.numTabWidth.Size = new System.Drawing.Size(46, 20);
            this.numTabWidth.TabIndex = 3;
            this.numTabWidth.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numTabWidth.ValueChanged += new System.EventHandler(this.numTabWidth_ValueChanged);
            // 
            // cbMandRefresh
            // 
            this.cbMandRefresh.AutoSize = true;
            this.cbMandRefresh.Location = new System.Drawing.Point(159, 98);
            this.cbMandRefresh.Name = "cbMandRefresh";
            this.cbMandRefresh.Size = new System.Drawing.Size(198, 17);
            this.cbMandRefresh.TabIndex = 6;
            this.cbMandRefresh.Text = "bei Mandantenwechsel aktualisieren";
            this.cbMandRefresh.UseVisualStyleBackColor = true;
            // 
            // cbPerformanceMode
            // 
            this.cbPerformanceMode.AutoSize = true;
            this.cbPerformanceMode.Location = new System.Drawing.Point(159, 121);
            this.cbPerformanceMode.Name = "cbPerformanceMode";
            this.cbPerformanceMode.Size = new System.Drawing.Size(121, 17);
            this.cbPerformanceMode.TabIndex = 7;
            this.cbPerformanceMode.Text = "Performance-Modus";
            this.cbPerformanceMode.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Startseite:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStartseite
            // 
            this.txtStartseite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartseite.Location = new System.Drawing.Point(159, 19);
            this.txtStartseite.Name = "txtStartseite";
            this.txtStartseite.Size = new System.Drawing.Size(256, 20);
            this.txtStartseite.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(100, 167);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(116, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(222, 167);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Grundeinstellungen
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(445, 203);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Grundeinstellungen";
            this.ShowInTaskbar = false;
            this.Text = "Grundeinstellungen";
            this.Load += new System.EventHandler(this.Grundeinstellungen_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTabWidth)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private zendador.Controls.EFTextBox txtStartseite;
        private System.Windows.Forms.CheckBox cbPerformanceMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbMandRefresh;
        private zendador.Controls.EFNumericUpDown numTabWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private zendador.Controls.EFComboBox cmbExportFormat;
    }
}

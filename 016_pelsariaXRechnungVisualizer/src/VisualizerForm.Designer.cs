namespace pelsaria.XRechnungVisualizer
{
    partial class VisualizerForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblXmlFile;
        private System.Windows.Forms.Button btnSelFile;
        private System.Windows.Forms.GroupBox groupBoxAttachments;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.ListBox listAttachments;
        private System.Windows.Forms.Button btnExtractAttachments;
        private System.Windows.Forms.CheckBox chkDisplayNodes;
        private System.Windows.Forms.Button btnTransformFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblOutputFile;
        private System.Windows.Forms.TextBox txtDstFile;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisualizerForm));
            this.lblXmlFile = new System.Windows.Forms.Label();
            this.btnSelFile = new System.Windows.Forms.Button();
            this.groupBoxAttachments = new System.Windows.Forms.GroupBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.listAttachments = new System.Windows.Forms.ListBox();
            this.btnExtractAttachments = new System.Windows.Forms.Button();
            this.chkDisplayNodes = new System.Windows.Forms.CheckBox();
            this.btnTransformFile = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblOutputFile = new System.Windows.Forms.Label();
            this.txtDstFile = new System.Windows.Forms.TextBox();
            this.groupBoxAttachments.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblXmlFile
            // 
            this.lblXmlFile.AutoSize = true;
            this.lblXmlFile.Location = new System.Drawing.Point(12, 9);
            this.lblXmlFile.Name = "lblXmlFile";
            this.lblXmlFile.Size = new System.Drawing.Size(60, 13);
            this.lblXmlFile.TabIndex = 8;
            this.lblXmlFile.Text = "XML-Datei:";
            // 
            // btnSelFile
            // 
            this.btnSelFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelFile.Location = new System.Drawing.Point(327, 4);
            this.btnSelFile.Name = "btnSelFile";
            this.btnSelFile.Size = new System.Drawing.Size(36, 23);
            this.btnSelFile.TabIndex = 10;
            this.btnSelFile.Text = "...";
            this.btnSelFile.UseVisualStyleBackColor = true;
            this.btnSelFile.Click += new System.EventHandler(this.btnSelFile_Click);
            // 
            // groupBoxAttachments
            // 
            this.groupBoxAttachments.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBoxAttachments.Controls.Add(this.btnOpen);
            this.groupBoxAttachments.Controls.Add(this.listAttachments);
            this.groupBoxAttachments.Controls.Add(this.btnExtractAttachments);
            this.groupBoxAttachments.Location = new System.Drawing.Point(78, 110);
            this.groupBoxAttachments.Name = "groupBoxAttachments";
            this.groupBoxAttachments.Size = new System.Drawing.Size(285, 151);
            this.groupBoxAttachments.TabIndex = 11;
            this.groupBoxAttachments.TabStop = false;
            this.groupBoxAttachments.Text = "Anhänge";
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.btnOpen.Location = new System.Drawing.Point(200, 19);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 20;
            this.btnOpen.Text = "Öffnen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // listAttachments
            // 
            this.listAttachments.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.listAttachments.FormattingEnabled = true;
            this.listAttachments.Location = new System.Drawing.Point(7, 49);
            this.listAttachments.Name = "listAttachments";
            this.listAttachments.Size = new System.Drawing.Size(268, 95);
            this.listAttachments.TabIndex = 19;
            // 
            // btnExtractAttachments
            // 
            this.btnExtractAttachments.Location = new System.Drawing.Point(6, 19);
            this.btnExtractAttachments.Name = "btnExtractAttachments";
            this.btnExtractAttachments.Size = new System.Drawing.Size(188, 23);
            this.btnExtractAttachments.TabIndex = 18;
            this.btnExtractAttachments.Text = "Anhänge ermitteln";
            this.btnExtractAttachments.UseVisualStyleBackColor = true;
            this.btnExtractAttachments.Click += new System.EventHandler(this.btnExtractAttachments_Click);
            // 
            // chkDisplayNodes
            // 
            this.chkDisplayNodes.AutoSize = true;
            this.chkDisplayNodes.Location = new System.Drawing.Point(78, 32);
            this.chkDisplayNodes.Name = "chkDisplayNodes";
            this.chkDisplayNodes.Size = new System.Drawing.Size(121, 17);
            this.chkDisplayNodes.TabIndex = 12;
            this.chkDisplayNodes.Text = "Konzepte ausgeben";
            this.chkDisplayNodes.UseVisualStyleBackColor = true;
            // 
            // btnTransformFile
            // 
            this.btnTransformFile.Location = new System.Drawing.Point(78, 55);
            this.btnTransformFile.Name = "btnTransformFile";
            this.btnTransformFile.Size = new System.Drawing.Size(108, 23);
            this.btnTransformFile.TabIndex = 9;
            this.btnTransformFile.Text = "Anzeigen";
            this.btnTransformFile.UseVisualStyleBackColor = true;
            this.btnTransformFile.Click += new System.EventHandler(this.btnTransformFile_Click);
            // 
            // txtFile
            // 
            this.txtFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFile.Location = new System.Drawing.Point(78, 6);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(243, 20);
            this.txtFile.TabIndex = 13;
            // 
            // lblOutputFile
            // 
            this.lblOutputFile.AutoSize = true;
            this.lblOutputFile.Location = new System.Drawing.Point(37, 87);
            this.lblOutputFile.Name = "lblOutputFile";
            this.lblOutputFile.Size = new System.Drawing.Size(35, 13);
            this.lblOutputFile.TabIndex = 14;
            this.lblOutputFile.Text = "Datei:";
            // 
            // txtDstFile
            // 
            this.txtDstFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDstFile.Location = new System.Drawing.Point(78, 84);
            this.txtDstFile.Name = "txtDstFile";
            this.txtDstFile.ReadOnly = true;
            this.txtDstFile.Size = new System.Drawing.Size(285, 20);
            this.txtDstFile.TabIndex = 15;
            // 
            // VisualizerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 270);
            this.Controls.Add(this.lblOutputFile);
            this.Controls.Add(this.txtDstFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lblXmlFile);
            this.Controls.Add(this.btnSelFile);
            this.Controls.Add(this.groupBoxAttachments);
            this.Controls.Add(this.chkDisplayNodes);
            this.Controls.Add(this.btnTransformFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(415, 309);
            this.Name = "VisualizerForm";
            this.Text = "XRechnung-Visualizer";
            this.Load += new System.EventHandler(this.VisualizerForm_Load);
            this.groupBoxAttachments.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

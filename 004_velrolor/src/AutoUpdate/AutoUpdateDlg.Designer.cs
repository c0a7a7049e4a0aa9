namespace velrolor.AutoUpdate
{
	partial class AutoUpdateDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnReadMe = new System.Windows.Forms.Button();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Datum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Methode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Beschreibung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbWirklichAbrufen = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTransferred = new System.Windows.Forms.Label();
            this.lblPerCent = new System.Windows.Forms.Label();
            this.lblFortschritt = new System.Windows.Forms.Label();
            this.progBar = new velrolor.ColorProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.cbAnzeigen = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReadMe
            // 
            this.btnReadMe.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnReadMe.Location = new System.Drawing.Point(103, 247);
            this.btnReadMe.Name = "btnReadMe";
            this.btnReadMe.Size = new System.Drawing.Size(110, 23);
            this.btnReadMe.TabIndex = 6;
            this.btnReadMe.Text = "&Readme öffnen";
            this.btnReadMe.UseVisualStyleBackColor = true;
            this.btnReadMe.Click += new System.EventHandler(this.btnReadMe_Click);
            // 
            // pbIcon
            // 
            this.pbIcon.BackgroundImage = global::velrolor.Properties.Resources.box_software;
            this.pbIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbIcon.InitialImage = ((System.Drawing.Image)(resources.GetObject("pbIcon.InitialImage")));
            this.pbIcon.Location = new System.Drawing.Point(6, 17);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(64, 83);
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblInfo.Location = new System.Drawing.Point(76, 17);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(521, 83);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = resources.GetString("lblInfo.Text");
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Version,
            this.Datum,
            this.MB,
            this.Methode,
            this.Beschreibung});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView.Location = new System.Drawing.Point(3, 94);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(597, 22);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView_RowsAdded);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // Version
            // 
            this.Version.FillWeight = 71.12527F;
            this.Version.HeaderText = "Version";
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            this.Version.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Version.Width = 67;
            // 
            // Datum
            // 
            this.Datum.FillWeight = 66.27805F;
            this.Datum.HeaderText = "Datum";
            this.Datum.Name = "Datum";
            this.Datum.ReadOnly = true;
            this.Datum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Datum.Width = 63;
            // 
            // MB
            // 
            this.MB.FillWeight = 50.53369F;
            this.MB.HeaderText = "MB";
            this.MB.Name = "MB";
            this.MB.ReadOnly = true;
            this.MB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MB.Width = 48;
            // 
            // Methode
            // 
            this.Methode.FillWeight = 80.43545F;
            this.Methode.HeaderText = "Methode";
            this.Methode.Name = "Methode";
            this.Methode.ReadOnly = true;
            this.Methode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Methode.Width = 74;
            // 
            // Beschreibung
            // 
            this.Beschreibung.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Beschreibung.FillWeight = 231.6275F;
            this.Beschreibung.HeaderText = "Beschreibung";
            this.Beschreibung.Name = "Beschreibung";
            this.Beschreibung.ReadOnly = true;
            this.Beschreibung.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // cbWirklichAbrufen
            // 
            this.cbWirklichAbrufen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbWirklichAbrufen.Location = new System.Drawing.Point(19, 201);
            this.cbWirklichAbrufen.Name = "cbWirklichAbrufen";
            this.cbWirklichAbrufen.Size = new System.Drawing.Size(570, 17);
            this.cbWirklichAbrufen.TabIndex = 9;
            this.cbWirklichAbrufen.Text = "Ja, ich möchte das Jahres-Update abrufen, der neue Lizenzschein liegt mir vor.";
            this.cbWirklichAbrufen.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dataGridView);
            this.groupBox1.Controls.Add(this.pbIcon);
            this.groupBox1.Controls.Add(this.lblInfo);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(603, 119);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Es stehen Updates zur Verfügung";
            // 
            // lblTransferred
            // 
            this.lblTransferred.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTransferred.Location = new System.Drawing.Point(96, 150);
            this.lblTransferred.Name = "lblTransferred";
            this.lblTransferred.Size = new System.Drawing.Size(451, 19);
            this.lblTransferred.TabIndex = 2;
            this.lblTransferred.Text = "0 / 0 Byte";
            this.lblTransferred.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblTransferred.Visible = false;
            // 
            // lblPerCent
            // 
            this.lblPerCent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPerCent.Location = new System.Drawing.Point(553, 150);
            this.lblPerCent.Name = "lblPerCent";
            this.lblPerCent.Size = new System.Drawing.Size(62, 19);
            this.lblPerCent.TabIndex = 3;
            this.lblPerCent.Text = "0 %";
            this.lblPerCent.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblPerCent.Visible = false;
            // 
            // lblFortschritt
            // 
            this.lblFortschritt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFortschritt.Location = new System.Drawing.Point(12, 150);
            this.lblFortschritt.Name = "lblFortschritt";
            this.lblFortschritt.Size = new System.Drawing.Size(70, 19);
            this.lblFortschritt.TabIndex = 1;
            this.lblFortschritt.Text = "Fortschritt:";
            this.lblFortschritt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblFortschritt.Visible = false;
            // 
            // progBar
            // 
            this.progBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progBar.Location = new System.Drawing.Point(12, 172);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(603, 23);
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progBar.TabIndex = 4;
            this.progBar.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(414, 247);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDownload.Location = new System.Drawing.Point(219, 247);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(189, 23);
            this.btnDownload.TabIndex = 7;
            this.btnDownload.Text = "&Herunterladen && Installieren...";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // cbAnzeigen
            // 
            this.cbAnzeigen.Location = new System.Drawing.Point(19, 224);
            this.cbAnzeigen.Name = "cbAnzeigen";
            this.cbAnzeigen.Size = new System.Drawing.Size(471, 17);
            this.cbAnzeigen.TabIndex = 5;
            this.cbAnzeigen.Text = "Diese &Meldung für das aktuelle Update nicht mehr anzeigen.";
            this.cbAnzeigen.UseVisualStyleBackColor = true;
            // 
            // AutoUpdateDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(627, 282);
            this.Controls.Add(this.btnReadMe);
            this.Controls.Add(this.cbWirklichAbrufen);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblTransferred);
            this.Controls.Add(this.lblPerCent);
            this.Controls.Add(this.lblFortschritt);
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.cbAnzeigen);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(643, 321);
            this.Name = "AutoUpdateDlg";
            this.Text = "Es stehen Updates für die solnomex EURO FIBU zur Verfügung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoUpdateDlg_FormClosing);
            this.Load += new System.EventHandler(this.AutoUpdateDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion Windows Form Designer generated code
    }
}

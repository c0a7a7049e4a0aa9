/*
 * A property page that edits an ExternTable window's source file, text encoding, field separator
 * and cell formats. OnInit must run first, because it sets table, cur and prev from the window and
 * loads the current values into the radio buttons and text boxes. The browse and format buttons
 * then change cur or the table's cellfmts while the page is open. OnOK writes the chosen file,
 * encoding id and separator back to the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
	public class ExternTable_Prop : WndPropCtrl
	{
		/// <summary>
		/// Set once in OnInit. OnOK compares it with cur to tell whether a different file was
		/// picked.
		/// </summary>
		private System.IO.FileInfo prev = null;	// old path
		private System.IO.FileInfo cur = null;	// new path
		private ExternTable table = null;
		/// <summary>
		/// Holds copies of the table's cell formats, made before the format editor opens, so a
		/// cancelled edit can be put back.
		/// </summary>
		private TableCell[] cell_backup = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private zendador.Controls.EFTextBox txtPfad;
		private System.Windows.Forms.Button btnGetPath;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbDefault;
		private System.Windows.Forms.RadioButton rbUTF32;
		private System.Windows.Forms.RadioButton rbUTF8;
		private System.Windows.Forms.RadioButton rbUTF7;
		private System.Windows.Forms.RadioButton rbUnicode;
		private System.Windows.Forms.RadioButton rbASCII;
		private System.Windows.Forms.RadioButton rbBigEndianUnicode;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnTableFmt;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton rbTabulator;
		private zendador.Controls.EFTextBox txtAnderes;
		private System.Windows.Forms.RadioButton rbAnderes;
		private System.Windows.Forms.RadioButton rbSemikolon;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ExternTable_Prop()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}


		public override bool OnInit(WndPropDlg propDlg, zendador_wnd wnd)
		{
			base.OnInit(propDlg, wnd);		// Basisimplementierung aufrufen
			table = wnd as ExternTable;
			cur = (wnd as ExternTable).file;
			prev = (wnd as ExternTable).file;
			if(cur != null)
				txtPfad.Text = cur.FullName;
			// Ids 1 to 6 select their own button and any other id selects Default. OnOK writes 0
			// for Default, so an unknown id such as 9 becomes 0 after OK.
			switch((wnd as ExternTable).encoding_id)
			{
				case 1:
					rbUTF7.Checked = true;
					break;
				case 2:
					rbUTF8.Checked = true;
					break;
				case 3:
					rbUTF32.Checked = true;
					break;
				case 4:
					rbASCII.Checked = true;
					break;
				case 5:
					rbUnicode.Checked = true;
					break;
				case 6:
					rbBigEndianUnicode.Checked = true;
					break;
				default:
					rbDefault.Checked = true;
					break;
			}
			// Tab and ';' have their own buttons. Any other character, e.g. ',', checks Anderes
			// and shows ",".
			if((wnd as ExternTable).cTrennzeichen == '\t')
				rbTabulator.Checked = true;
			else if((wnd as ExternTable).cTrennzeichen == ';')
				rbSemikolon.Checked = true;
			else
			{
				rbAnderes.Checked = true;
				txtAnderes.Text = (wnd as ExternTable).cTrennzeichen.ToString();
			}
				
			return true;
		}


		public override bool OnOK(zendador_wnd wnd)
		{
			// A new file is stored, and its formats cleared, when there was no file before or the
			// path differs. Re-picking the same path keeps the existing formats.
			if(prev == null || prev.FullName.CompareTo(cur.FullName) != 0)	// neue Datei ausgewählt?
			{
				(wnd as ExternTable).file = cur;
				(wnd as ExternTable).cellfmts = null;
			}
			if(rbUTF7.Checked == true)
				(wnd as ExternTable).encoding_id = 1;
			else if(rbUTF8.Checked == true)
				(wnd as ExternTable).encoding_id = 2;
			else if(rbUTF32.Checked == true)
				(wnd as ExternTable).encoding_id = 3;
			else if(rbASCII.Checked == true)
				(wnd as ExternTable).encoding_id = 4;
			else if(rbUnicode.Checked == true)
				(wnd as ExternTable).encoding_id = 5;
			else if(rbBigEndianUnicode.Checked == true)
				(wnd as ExternTable).encoding_id = 6;
			else
				(wnd as ExternTable).encoding_id = 0;
			if(rbTabulator.Checked == true)
				(wnd as ExternTable).cTrennzeichen = '\t';
			else if(rbSemikolon.Checked == true)
				(wnd as ExternTable).cTrennzeichen = ';';
			else
				(wnd as ExternTable).cTrennzeichen = txtAnderes.Text[0];
				
			return true;
		}


		private void btnGetPath_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// The dialog starts in the current file's folder.
			if(cur != null)
				dlg.InitialDirectory = cur.Directory.FullName;
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				cur = new System.IO.FileInfo(dlg.FileName);
				txtPfad.Text = cur.FullName;
			}
		}


		private void btnTableFmt_Click(object sender, EventArgs e)
		{
			if(table.cellfmts == null)
				return;
			cell_backup = new TableCell[table.cellfmts.Length];
			// A new TableCell is built from each entry, so the editor works on the live array
			// while the backup stays separate.
			for(int i = 0; i < cell_backup.Length; i++)
				cell_backup[i] = new TableCell(table.cellfmts[i]);
			// The property dialog is hidden, not closed, while the modal editor runs, and it is
			// shown again afterwards.
			propDlg.Visible = false;	// Eigenschaftsdlg ausblenden ohne Fenster zu schließen
			EditTableFmtDialog dlg = new EditTableFmtDialog(table, table.cellfmts);
			dlg.ShowDialog(this.Parent);
			// On cancel the backup array replaces the edited one and the table is told its
			// properties changed.
			if(dlg.bOk == false)
			{
				//: alte cellfmts wiederherstellen
				table.cellfmts = cell_backup;
				table.OnPropertiesChanged();
			}
			propDlg.Visible = true;		// Eigenschaftsdlg wieder einblenden
		}


		private void txtAnderes_TextChanged(object sender, EventArgs e)
		{
			// Typing 'a' into ";" gives ";a", which becomes "a", and clearing the box gives "?".
			// Setting Text here fires this handler again, but by then the length is 1, so the
			// second pass changes nothing.
			if(txtAnderes.Text.Length == 0)
				txtAnderes.Text = "?";	// ungültiges Zeichen
			else if(txtAnderes.Text.Length > 1)
				txtAnderes.Text = txtAnderes.Text.Substring(txtAnderes.Text.Length-1);
			//: ausgewähltes Zeichen setzen
			txtAnderes.SelectionStart = 0;
			txtAnderes.SelectionLength = txtAnderes.Text.Length;
		}

		private void txtAnderes_Enter(object sender, EventArgs e)
		{
			//: ausgewähltes Zeichen setzen
			txtAnderes.SelectionStart = 0;
			txtAnderes.SelectionLength = txtAnderes.Text.Length;
		}

		private void txtAnderes_MouseDown(object sender, MouseEventArgs e)
		{
			//: ausgewähltes Zeichen setzen
			txtAnderes.SelectionStart = 0;
			txtAnderes.SelectionLength = txtAnderes.Text.Length;
		}

		private void rbAnderes_CheckedChanged(object sender, EventArgs e)
		{
			// The box can only be edited while Anderes is checked, and focus moves into it when it
			// is.
			if(rbAnderes.Checked == true)
			{
				txtAnderes.Enabled = true;
				txtAnderes.Focus();
			}
			else
				txtAnderes.Enabled = false;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtAnderes = new zendador.Controls.EFTextBox();
			this.rbAnderes = new System.Windows.Forms.RadioButton();
			this.rbSemikolon = new System.Windows.Forms.RadioButton();
			this.rbTabulator = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnTableFmt = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbBigEndianUnicode = new System.Windows.Forms.RadioButton();
			this.rbUnicode = new System.Windows.Forms.RadioButton();
			this.rbASCII = new System.Windows.Forms.RadioButton();
			this.rbUTF32 = new System.Windows.Forms.RadioButton();
			this.rbUTF8 = new System.Windows.Forms.RadioButton();
			this.rbUTF7 = new System.Windows.Forms.RadioButton();
			this.rbDefault = new System.Windows.Forms.RadioButton();
			this.btnGetPath = new System.Windows.Forms.Button();
			this.txtPfad = new zendador.Controls.EFTextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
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
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.btnGetPath);
			this.groupBox1.Controls.Add(this.txtPfad);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 218);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Datei-Einstellungen";
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.txtAnderes);
			this.groupBox4.Controls.Add(this.rbAnderes);
			this.groupBox4.Controls.Add(this.rbSemikolon);
			this.groupBox4.Controls.Add(this.rbTabulator);
			this.groupBox4.Location = new System.Drawing.Point(9, 45);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(313, 42);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Trennzeichen";
			// 
			// txtAnderes
			// 
			this.txtAnderes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAnderes.Enabled = false;
			this.txtAnderes.Location = new System.Drawing.Point(230, 18);
			this.txtAnderes.Name = "txtAnderes";
			this.txtAnderes.Size = new System.Drawing.Size(26, 20);
			this.txtAnderes.TabIndex = 3;
			this.txtAnderes.Text = "?";
			this.txtAnderes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAnderes.TextChanged += new System.EventHandler(this.txtAnderes_TextChanged);
			this.txtAnderes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtAnderes_MouseDown);
			this.txtAnderes.Enter += new System.EventHandler(this.txtAnderes_Enter);
			// 
			// rbAnderes
			// 
			this.rbAnderes.AutoSize = true;
			this.rbAnderes.Location = new System.Drawing.Point(155, 19);
			this.rbAnderes.Name = "rbAnderes";
			this.rbAnderes.Size = new System.Drawing.Size(67, 17);
			this.rbAnderes.TabIndex = 2;
			this.rbAnderes.TabStop = true;
			this.rbAnderes.Text = "Anderes:";
			this.rbAnderes.UseVisualStyleBackColor = true;
			this.rbAnderes.CheckedChanged += new System.EventHandler(this.rbAnderes_CheckedChanged);
			// 
			// rbSemikolon
			// 
			this.rbSemikolon.AutoSize = true;
			this.rbSemikolon.Location = new System.Drawing.Point(80, 19);
			this.rbSemikolon.Name = "rbSemikolon";
			this.rbSemikolon.Size = new System.Drawing.Size(74, 17);
			this.rbSemikolon.TabIndex = 1;
			this.rbSemikolon.TabStop = true;
			this.rbSemikolon.Text = "Semikolon";
			this.rbSemikolon.UseVisualStyleBackColor = true;
			// 
			// rbTabulator
			// 
			this.rbTabulator.AutoSize = true;
			this.rbTabulator.Location = new System.Drawing.Point(5, 19);
			this.rbTabulator.Name = "rbTabulator";
			this.rbTabulator.Size = new System.Drawing.Size(70, 17);
			this.rbTabulator.TabIndex = 0;
			this.rbTabulator.TabStop = true;
			this.rbTabulator.Text = "Tabulator";
			this.rbTabulator.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.btnTableFmt);
			this.groupBox3.Location = new System.Drawing.Point(9, 164);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(313, 50);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Tabellenformat";
			// 
			// btnTableFmt
			// 
			this.btnTableFmt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnTableFmt.Location = new System.Drawing.Point(8, 16);
			this.btnTableFmt.Name = "btnTableFmt";
			this.btnTableFmt.Size = new System.Drawing.Size(298, 25);
			this.btnTableFmt.TabIndex = 0;
			this.btnTableFmt.Text = "Tabellenformat editieren...";
			this.btnTableFmt.UseVisualStyleBackColor = true;
			this.btnTableFmt.Click += new System.EventHandler(this.btnTableFmt_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.rbBigEndianUnicode);
			this.groupBox2.Controls.Add(this.rbUnicode);
			this.groupBox2.Controls.Add(this.rbASCII);
			this.groupBox2.Controls.Add(this.rbUTF32);
			this.groupBox2.Controls.Add(this.rbUTF8);
			this.groupBox2.Controls.Add(this.rbUTF7);
			this.groupBox2.Controls.Add(this.rbDefault);
			this.groupBox2.Location = new System.Drawing.Point(9, 93);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(313, 65);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Kodierung";
			// 
			// rbBigEndianUnicode
			// 
			this.rbBigEndianUnicode.AutoSize = true;
			this.rbBigEndianUnicode.Location = new System.Drawing.Point(155, 42);
			this.rbBigEndianUnicode.Name = "rbBigEndianUnicode";
			this.rbBigEndianUnicode.Size = new System.Drawing.Size(113, 17);
			this.rbBigEndianUnicode.TabIndex = 6;
			this.rbBigEndianUnicode.TabStop = true;
			this.rbBigEndianUnicode.Text = "BigEndianUnicode";
			this.rbBigEndianUnicode.UseVisualStyleBackColor = true;
			// 
			// rbUnicode
			// 
			this.rbUnicode.AutoSize = true;
			this.rbUnicode.Location = new System.Drawing.Point(80, 42);
			this.rbUnicode.Name = "rbUnicode";
			this.rbUnicode.Size = new System.Drawing.Size(65, 17);
			this.rbUnicode.TabIndex = 5;
			this.rbUnicode.TabStop = true;
			this.rbUnicode.Text = "Unicode";
			this.rbUnicode.UseVisualStyleBackColor = true;
			// 
			// rbASCII
			// 
			this.rbASCII.AutoSize = true;
			this.rbASCII.Location = new System.Drawing.Point(5, 42);
			this.rbASCII.Name = "rbASCII";
			this.rbASCII.Size = new System.Drawing.Size(52, 17);
			this.rbASCII.TabIndex = 4;
			this.rbASCII.TabStop = true;
			this.rbASCII.Text = "ASCII";
			this.rbASCII.UseVisualStyleBackColor = true;
			// 
			// rbUTF32
			// 
			this.rbUTF32.AutoSize = true;
			this.rbUTF32.Location = new System.Drawing.Point(230, 19);
			this.rbUTF32.Name = "rbUTF32";
			this.rbUTF32.Size = new System.Drawing.Size(58, 17);
			this.rbUTF32.TabIndex = 3;
			this.rbUTF32.TabStop = true;
			this.rbUTF32.Text = "UTF32";
			this.rbUTF32.UseVisualStyleBackColor = true;
			// 
			// rbUTF8
			// 
			this.rbUTF8.AutoSize = true;
			this.rbUTF8.Location = new System.Drawing.Point(155, 19);
			this.rbUTF8.Name = "rbUTF8";
			this.rbUTF8.Size = new System.Drawing.Size(52, 17);
			this.rbUTF8.TabIndex = 2;
			this.rbUTF8.TabStop = true;
			this.rbUTF8.Text = "UTF8";
			this.rbUTF8.UseVisualStyleBackColor = true;
			// 
			// rbUTF7
			// 
			this.rbUTF7.AutoSize = true;
			this.rbUTF7.Location = new System.Drawing.Point(80, 19);
			this.rbUTF7.Name = "rbUTF7";
			this.rbUTF7.Size = new System.Drawing.Size(52, 17);
			this.rbUTF7.TabIndex = 1;
			this.rbUTF7.TabStop = true;
			this.rbUTF7.Text = "UTF7";
			this.rbUTF7.UseVisualStyleBackColor = true;
			// 
			// rbDefault
			// 
			this.rbDefault.AutoSize = true;
			this.rbDefault.Location = new System.Drawing.Point(5, 19);
			this.rbDefault.Name = "rbDefault";
			this.rbDefault.Size = new System.Drawing.Size(59, 17);
			this.rbDefault.TabIndex = 0;
			this.rbDefault.TabStop = true;
			this.rbDefault.Text = "Default";
			this.rbDefault.UseVisualStyleBackColor = true;
			// 
			// btnGetPath
			// 
			this.btnGetPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGetPath.Location = new System.Drawing.Point(260, 19);
			this.btnGetPath.Name = "btnGetPath";
			this.btnGetPath.Size = new System.Drawing.Size(62, 20);
			this.btnGetPath.TabIndex = 2;
			this.btnGetPath.Text = "Suchen...";
			this.btnGetPath.UseVisualStyleBackColor = true;
			this.btnGetPath.Click += new System.EventHandler(this.btnGetPath_Click);
			// 
			// txtPfad
			// 
			this.txtPfad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPfad.Location = new System.Drawing.Point(44, 19);
			this.txtPfad.Name = "txtPfad";
			this.txtPfad.ReadOnly = true;
			this.txtPfad.Size = new System.Drawing.Size(210, 20);
			this.txtPfad.TabIndex = 1;
			// 
			// ExternTable_Prop
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "ExternTable_Prop";
			this.Size = new System.Drawing.Size(328, 218);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * Shows a borderless, dark-mode styled list view with checkboxes and writes its contents to a text
 * or CSV file. Both export buttons go through Export, which asks for a file name and writes a
 * description line, a header line and one line per item (all items or only checked ones), ending
 * each field with Separator. The file can then be opened with the shell. Column clicks sort
 * through one shared ListViewColumnSorter, whose column and order carry over between clicks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using pelsaria.Table.Properties;
using pelsaria.DarkMode;

namespace pelsaria.Table
{
	public class TableForm : Form
	{

		#region Windows Form Designer generated code
		private IContainer components;

		private Label labelReport;
		private Button btnExport;
		private CheckBox checkViewFile;
		private CheckBox checkSelectedOnly;
		private Button btnExcelExport;
		private Button btnRowHeaderOptimal;
		private ToolTip toolTip1;
		private ToolTip toolTip3;
		private ToolTip toolTip2;
		private ListView listView;
        private ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter();
		#endregion

		public TableForm()
		{
			InitializeComponent();
			// This is only the default; each export reads Separator when it writes, so a caller
			// can change it after construction.
			Separator = Resources.SEP_SEMI;
			listView.ColumnClick += listView_ColumnClick;
		}
        private void TableForm_Load(object sender, System.EventArgs e)
        {
            DarkMode.DarkMode.SetDarkMode(this);
            // Set on Load rather than in the designer, so the open-after-export option starts
            // checked.
            checkViewFile.Checked = true;
       }

		public ListView ListView
		{
			get {
				return listView;
			}
		}

		public string Title
		{
			get;set;
		}

		public string Path
		{
			get;set;
		}

		public string Separator
		{
			get;set;
		}

		public string ReportInfo
		{
			// Write-only; the label text becomes the second field of the export description line.
			set {labelReport.Text = value;}
		}

		/// <summary>
		/// The shell "open" verb starts whatever application is registered for the file's
		/// extension, with the file's folder as working directory.
		/// </summary>
		private static void OpenFile(string filename)
		{
			Process.Start(new ProcessStartInfo(filename)
										{
											UseShellExecute = true,
											WorkingDirectory = System.IO.Path.GetDirectoryName(filename),
											FileName = filename,
											Arguments = System.IO.Path.GetFileName(filename),
											Verb = "open"
										}
					);
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			Export(Resources.TxtFileFilters, Resources.TxtFileExt);
		}

        void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A click on a new column always starts ascending; the sort runs only after the column
            // and order are settled.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                listView.ListViewItemSorter = lvwColumnSorter;
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
                // The sorter is assigned on every click; clicking the same
                // column again flips the order.
                listView.ListViewItemSorter = lvwColumnSorter;
            }
            
            listView.Sort();
        }
		private void ExportDescription(StreamWriter sw)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Title);
			sb.Append(Separator);
			sb.Append(labelReport.Text);
			sw.WriteLine(sb.ToString());
		}

		private void ExportHeader(StreamWriter sw)
		{
			ListView.ColumnHeaderCollection lvhc = listView.Columns;
			StringBuilder sb = new StringBuilder();
			foreach (ColumnHeader lvc in lvhc)
			{
				// The separator follows every header, including the last, so headers A and B with
				// ";" give "A;B;".
				sb.AppendFormat("{0}{1}",lvc.Text,Separator);
			}
			sw.WriteLine(sb.ToString());
		}

		private void ExportLine(StreamWriter sw, ListViewItem lvi)
		{
			ListViewItem.ListViewSubItemCollection lvsic = lvi.SubItems;
			int nColumns = lvsic.Count;
			StringBuilder sb = new StringBuilder();
			// Sub-item 0 is the item's own text, and the field count follows the item's sub-items,
			// not the column count.
			for (int i=0; i!=nColumns; i++)
			{
				sb.AppendFormat("{0}{1}",lvsic[i].Text,Separator);
			}
			sw.WriteLine(sb.ToString());
		}

		private void ExportLines(StreamWriter sw, bool bSelected)
		{
			// CheckedItems means ticked checkboxes, not highlighted rows.
			if (bSelected)
			{
				foreach(ListViewItem lvi in listView.CheckedItems)
				{
					ExportLine(sw,lvi);
				}
			}else{
				foreach(ListViewItem lvi in listView.Items)
				{
					ExportLine(sw,lvi);
				}
			}
		}

		private void btnExcelExport_Click(object sender, System.EventArgs e)
		{
			Export(Resources.CsvFileFilters, Resources.CsvFileExt);
		}

		private void btnRowHeaderOptimal_Click(object sender, System.EventArgs e)
		{
			// Each column width is set from its header text.
			listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		private void Export(string filter, string defaultext)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.CheckPathExists = true;
			sfd.DefaultExt = defaultext;
			sfd.FileName = Title;
			sfd.Filter = filter;
			sfd.InitialDirectory = Path;
			// With "selected only" on and nothing checked, only a warning appears and no file is
			// written; the OK or Cancel answer is ignored.
			if ((checkSelectedOnly.Checked) && (listView.CheckedItems.Count==0))
			{
				MessageBox.Show(Resources.SelectItems,Resources.MsgBoxExclamation,MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation);
			}else{
				if (sfd.ShowDialog()==DialogResult.OK)
				{
					// Any existing file is overwritten. Closing the writer before OpenFile flushes
					// all lines, so the opened file is complete.
					StreamWriter sw = new StreamWriter(sfd.FileName,false,Encoding.UTF8);
					ExportDescription(sw);
					ExportHeader(sw);
					ExportLines(sw,checkSelectedOnly.Checked);
					sw.Close();
					sw.Dispose();
					if (checkViewFile.Checked)
					{
						OpenFile(sfd.FileName);
					}
				}
			}
			sfd.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components owns the three tooltips created with it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelReport = new System.Windows.Forms.Label();
			this.btnExport = new System.Windows.Forms.Button();
			this.checkViewFile = new System.Windows.Forms.CheckBox();
			this.checkSelectedOnly = new System.Windows.Forms.CheckBox();
			this.btnExcelExport = new System.Windows.Forms.Button();
			this.btnRowHeaderOptimal = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.listView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// labelReport
			// 
			this.labelReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelReport.Location = new System.Drawing.Point(0, 9);
			this.labelReport.Name = "labelReport";
			this.labelReport.Size = new System.Drawing.Size(741, 13);
			this.labelReport.TabIndex = 0;
			this.labelReport.Text = "NET-Tabellenansicht (wird durch einzelne Reportdaten ersetzt)";
			this.labelReport.UseMnemonic = false;
			// 
			// btnExport
			// 
			this.btnExport.AccessibleDescription = "Text-Export";
			this.btnExport.Location = new System.Drawing.Point(45, 26);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(75, 23);
			this.btnExport.TabIndex = 2;
			this.btnExport.Text = "Export...";
			this.toolTip2.SetToolTip(this.btnExport, "Text-Export");
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// checkViewFile
			// 
			this.checkViewFile.AutoSize = true;
			this.checkViewFile.Location = new System.Drawing.Point(301, 30);
			this.checkViewFile.Name = "checkViewFile";
			this.checkViewFile.Size = new System.Drawing.Size(115, 17);
			this.checkViewFile.TabIndex = 5;
			this.checkViewFile.Text = "Datei gleich öffnen";
			this.checkViewFile.UseVisualStyleBackColor = true;
			// 
			// checkSelectedOnly
			// 
			this.checkSelectedOnly.AutoSize = true;
			this.checkSelectedOnly.Location = new System.Drawing.Point(207, 30);
			this.checkSelectedOnly.Name = "checkSelectedOnly";
			this.checkSelectedOnly.Size = new System.Drawing.Size(88, 17);
			this.checkSelectedOnly.TabIndex = 4;
			this.checkSelectedOnly.Text = "nur Selektion";
			this.checkSelectedOnly.UseVisualStyleBackColor = true;
			// 
			// btnExcelExport
			// 
			this.btnExcelExport.AccessibleDescription = "Excel-Export";
			this.btnExcelExport.Location = new System.Drawing.Point(126, 26);
			this.btnExcelExport.Name = "btnExcelExport";
			this.btnExcelExport.Size = new System.Drawing.Size(75, 23);
			this.btnExcelExport.TabIndex = 3;
			this.btnExcelExport.Text = "Excel...";
			this.toolTip3.SetToolTip(this.btnExcelExport, "Excel-Export");
			this.btnExcelExport.UseVisualStyleBackColor = true;
			this.btnExcelExport.Click += new System.EventHandler(this.btnExcelExport_Click);
			// 
			// btnRowHeaderOptimal
			// 
			this.btnRowHeaderOptimal.AccessibleDescription = "Optimale Spaltenbreite";
			this.btnRowHeaderOptimal.Image = global::pelsaria.Table.Properties.Resources.fit_to_width;
			this.btnRowHeaderOptimal.Location = new System.Drawing.Point(3, 26);
			this.btnRowHeaderOptimal.Name = "btnRowHeaderOptimal";
			this.btnRowHeaderOptimal.Size = new System.Drawing.Size(36, 23);
			this.btnRowHeaderOptimal.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnRowHeaderOptimal, "Optimale Spaltenbreite");
			this.btnRowHeaderOptimal.UseVisualStyleBackColor = true;
			this.btnRowHeaderOptimal.Click += new System.EventHandler(this.btnRowHeaderOptimal_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.ToolTipTitle = "Optimale Spaltenbreite";
			// 
			// toolTip3
			// 
			this.toolTip3.ToolTipTitle = "Excel-Export";
			// 
			// toolTip2
			// 
			this.toolTip2.ToolTipTitle = "Text-Export";
			// 
			// listView
			// 
			this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView.AllowColumnReorder = true;
			this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView.CheckBoxes = true;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HideSelection = false;
			this.listView.LabelEdit = true;
			this.listView.Location = new System.Drawing.Point(3, 55);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(738, 424);
			this.listView.TabIndex = 7;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// TableForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(753, 491);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.btnRowHeaderOptimal);
			this.Controls.Add(this.btnExcelExport);
			this.Controls.Add(this.checkSelectedOnly);
			this.Controls.Add(this.checkViewFile);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.labelReport);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TableForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "TableForm";
			this.Load += new System.EventHandler(this.TableForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}

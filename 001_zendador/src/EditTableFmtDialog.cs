/*
 * Builds a dialog that stacks one EditCellCtrl per table cell in a scrolling panel and debounces
 * preview refreshes to the owning Table or ExternTable. Each editor is given the dialog itself,
 * its cell and its index. A call to RefreshPreview restarts a 500 ms timer, so only the last
 * change in a burst reaches OnPropertiesChanged. OK sets bOk and closes; Cancel calls OnCancelled
 * on every cell editor before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using pelsaria.DarkMode;

namespace zendador
{
	public class EditTableFmtDialog : System.Windows.Forms.Form
	{
		public bool bOk;

		private TableCell[] cells;
		Table table;
		ExternTable ext_table;

		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pnl;
		private System.Windows.Forms.Timer timerPreviewRefresh;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only the two table constructors clear this, and only after all editors exist, so
		/// RefreshPreview does nothing while editors are being created or for a dialog built
		/// without a table.
		/// </summary>
		public bool bPreviewDisabled = true;

		public EditTableFmtDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			DarkMode.SetDarkMode(this);
			pnl.HorizontalScroll.Visible = true;
		}

		public EditTableFmtDialog(Table table, TableCell[] cells)
		{
			this.table = table;
			this.cells = cells;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			EditCellCtrl c = null;
			for (int i = 0; i < cells.Length; ++i)
			{
				bool assigned = false;
				
				// A cell counts as assigned when any Y format of the table's diagram has nr equal
				// to the cell index; fmtsY nrs {0, 2} mark cells 0 and 2.
				if (table.diagrammfmt != null)
				{
					for (int j = 0; j != table.diagrammfmt.fmtsY.Length; ++j)
					{
						if (table.diagrammfmt.fmtsY[j].nr == i)
						{
							assigned = true;
						}
					}
				}
				pnl.Controls.Add(c = new EditCellCtrl(table.list, i, this, cells[i], i == 0, assigned));
				// Editors are stacked by index using the new editor's height, and tab order
				// follows cell order.
				c.Location = new Point(0, i * c.Height);
				c.TabStop = true;
				c.TabIndex = i;
			}

			bPreviewDisabled = false;
		}

		public EditTableFmtDialog(ExternTable table, TableCell[] cells)
		{
			this.ext_table = table;
			this.cells = cells;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			EditCellCtrl c = null;
			for (int i = 0; i < cells.Length; ++i)
			{
				// The extern-table variant always passes false for assigned.
				pnl.Controls.Add(c = new EditCellCtrl(table.list, i, this, cells[i], i == 0, false));
				c.Location = new Point(0, i * c.Height);
				c.TabStop = true;
				c.TabIndex = i;
			}

			bPreviewDisabled = false;
		}

		public void RefreshPreview()
		{
			if (bPreviewDisabled)
			{
				return;
			}
			// Stop then Start restarts the interval, so calls less than half a second apart
			// collapse into one tick after the last of them.
			timerPreviewRefresh.Stop();
			timerPreviewRefresh.Start();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// bOk is public and stays false when the dialog closes through Cancel or any other
			// way.
			bOk = true;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			foreach (Control c in pnl.Controls)
			{
				// The cast relies on the panel holding only the EditCellCtrl instances added by
				// the constructors.
				EditCellCtrl ec = (EditCellCtrl)c;
				ec.OnCancelled();
			}
			Close();
		}

		private void timerPreviewRefresh_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so each burst gives one tick; table takes precedence, otherwise the
			// extern table set by the other constructor is notified.
			timerPreviewRefresh.Stop();
			if (table != null)
			{
				table.OnPropertiesChanged();				
			}
			else
			{
				ext_table.OnPropertiesChanged();
			}
		}

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnl = new System.Windows.Forms.Panel();
			this.timerPreviewRefresh = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.btnOk.Location = new System.Drawing.Point(12, 415);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(131, 25);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(245, 415);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(131, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnl
			// 
			this.pnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnl.AutoScroll = true;
			this.pnl.Location = new System.Drawing.Point(4, 4);
			this.pnl.Name = "pnl";
			this.pnl.Size = new System.Drawing.Size(380, 405);
			this.pnl.TabIndex = 0;
			// 
			// timerPreviewRefresh
			// 
			this.timerPreviewRefresh.Interval = 500;
			this.timerPreviewRefresh.Tick += new System.EventHandler(this.timerPreviewRefresh_Tick);
			// 
			// EditTableFmtDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(388, 449);
			this.Controls.Add(this.pnl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "EditTableFmtDialog";
			this.ShowInTaskbar = false;
			this.Text = "Tabellenformat editieren";
			this.ResumeLayout(false);

		}
		#endregion

	}
}

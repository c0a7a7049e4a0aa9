/*
 * Edits the format of one table column in a group box: name, number format, rounding, alignment,
 * width, auto width and whether its text shows in the chart. The constructor copies the shared
 * TableCell into the controls while bInit is set, so their change events are ignored. After that,
 * each change writes every control back into the same cell and asks the owning dialog for a new
 * preview. OnCancelled restores the cell from a copy taken at construction and sets the ListView
 * column's header text, alignment and width back to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using zendador.Controls;

namespace zendador
{
	/// <summary>
	/// One row of EditTableFmtDialog: edits the format of one table column in place and asks the
	/// dialog for a preview after each change. OnCancelled puts the values from the start back.
	/// </summary>
	public class EditCellCtrl : UserControl
	{
		/// <summary>
		/// The first entry marks a text column rather than a number format; any other text in the
		/// format box is stored as the format itself.
		/// </summary>
		private static readonly string[] formate = new string[] { "TEXT", "###,###,##0.00", "###,###,##0", "0.00", "0" };
		/// <summary>
		/// The order matches the SelectedIndex mapping used below: 0 is left, 2 is right, and any
		/// other index is centre.
		/// </summary>
		private static readonly string[] ausrichtungen = new string[] { "Links", "Zentriert", "Rechts" };

		private ListView list;
		private int col;
		private EditTableFmtDialog dlg;
		private TableCell cell;
		private TableCell backup;
		/// <summary>
		/// True while the constructor fills the controls, so OnChanged does not write half-set
		/// values into the cell.
		/// </summary>
		private bool bInit = true;

		private GroupBox gb = new GroupBox();
		private EFTextBox txtName = new EFTextBox();
		private EFComboBox cmbFormat = new EFComboBox();
		private CheckBox cbRound = new CheckBox();
		private EFNumericUpDown numRound = new EFNumericUpDown();
		private EFComboBox cmbAlign = new EFComboBox();
		private EFNumericUpDown numWidth = new EFNumericUpDown();
		private CheckBox cbAutoWidth = new CheckBox();
		private CheckBox cbShowInDiagramm = new CheckBox();

		/// <summary>
		/// The text shown in the chart can only be chosen for a column the chart uses (assigned).
		/// The first row takes the focus.
		/// </summary>
		public EditCellCtrl(ListView list, int col, EditTableFmtDialog dlg, TableCell cell, bool first, bool assigned)
		{
			this.list = list;
			this.col = col;
			this.dlg = dlg;
			this.cell = cell;
			// Taken before any edit, because OnChanged changes the shared cell directly.
			backup = new TableCell(cell);

			Size = new Size(360, 100);
			gb.Text = "Spalte " + (col + 1).ToString();
			gb.Location = new Point(3, 0);
			gb.Size = new Size(354, 96);
			Controls.Add(gb);

			AddRow(0, "Name:", txtName, 250);
			AddRow(1, "Format:", cmbFormat, 130);
			cmbFormat.Items.AddRange(formate);
			cbRound.Text = "Runden:";
			cbRound.Location = new Point(230, 43);
			cbRound.Size = new Size(65, 20);
			numRound.Location = new Point(296, 43);
			numRound.Size = new Size(50, 20);
			numRound.Minimum = -9;
			numRound.Maximum = 28;
			gb.Controls.Add(cbRound);
			gb.Controls.Add(numRound);
			AddRow(2, "Ausrichtung:", cmbAlign, 80);
			cmbAlign.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbAlign.Items.AddRange(ausrichtungen);
			numWidth.Location = new Point(180, 68);
			numWidth.Size = new Size(50, 20);
			numWidth.Maximum = 2000;
			cbAutoWidth.Text = "Auto";
			cbAutoWidth.Location = new Point(236, 68);
			cbAutoWidth.Size = new Size(50, 20);
			cbShowInDiagramm.Text = "Diagramm";
			cbShowInDiagramm.Location = new Point(286, 68);
			cbShowInDiagramm.Size = new Size(66, 20);
			cbShowInDiagramm.Enabled = assigned;
			gb.Controls.Add(numWidth);
			gb.Controls.Add(cbAutoWidth);
			gb.Controls.Add(cbShowInDiagramm);

			txtName.Text = cell.sName;
			cmbFormat.Text = cell.bIsText ? formate[0] : cell.sFormat;
			cbRound.Checked = numRound.Enabled = cell.bRound;
			// The stored value is clamped into the box's range, e.g. an iRound of 40 shows 28.
			numRound.Value = Math.Max(numRound.Minimum, Math.Min(numRound.Maximum, cell.iRound));
			// Any alignment other than left or right is shown as centred.
			cmbAlign.SelectedIndex = cell.align == HorizontalAlignment.Left ? 0 : (cell.align == HorizontalAlignment.Right ? 2 : 1);
			cbAutoWidth.Checked = cell.bAutoWidth;
			// With auto width the stored iWidth is shown, otherwise the current width, clamped to
			// 0..2000, e.g. 2500 shows 2000.
			numWidth.Value = Math.Max(0, Math.Min(numWidth.Maximum, cell.bAutoWidth ? cell.iWidth : cell.iCurWidth));
			cbShowInDiagramm.Checked = cell.bShowTextInDiagramm;

			txtName.TextChanged += OnChanged;
			cmbFormat.TextChanged += OnChanged;
			cbRound.CheckedChanged += OnChanged;
			numRound.ValueChanged += OnChanged;
			cmbAlign.SelectedIndexChanged += OnChanged;
			numWidth.ValueChanged += OnChanged;
			cbAutoWidth.CheckedChanged += OnChanged;
			cbShowInDiagramm.CheckedChanged += OnChanged;
			if (first)
				ActiveControl = txtName;
			bInit = false;
		}

		private void AddRow(int row, string label, Control c, int width)
		{
			Label lbl = new Label();
			lbl.Text = label;
			// Rows are 25 pixels apart, with the label 3 pixels below its input, e.g. row 2 puts
			// the label at y 71 and the input at y 68.
			lbl.Location = new Point(6, 21 + row * 25);
			lbl.Size = new Size(70, 13);
			c.Location = new Point(78, 18 + row * 25);
			c.Width = width;
			gb.Controls.Add(lbl);
			gb.Controls.Add(c);
		}

		private void OnChanged(object sender, EventArgs e)
		{
			if (bInit)
				return;
			cell.sName = txtName.Text;
			cell.bIsText = cmbFormat.Text.CompareTo(formate[0]) == 0;
			// Choosing the text entry keeps the previous sFormat, so switching back to a number
			// format can find it.
			if (!cell.bIsText)
				cell.sFormat = cmbFormat.Text;
			cell.bRound = numRound.Enabled = cbRound.Checked;
			cell.iRound = (int)numRound.Value;
			cell.align = cmbAlign.SelectedIndex == 0 ? HorizontalAlignment.Left : (cmbAlign.SelectedIndex == 2 ? HorizontalAlignment.Right : HorizontalAlignment.Center);
			cell.bAutoWidth = cbAutoWidth.Checked;
			// One box feeds both widths, so an edit sets the stored and the current width alike.
			cell.iWidth = cell.iCurWidth = (int)numWidth.Value;
			cell.bShowTextInDiagramm = cbShowInDiagramm.Checked;
			dlg.RefreshPreview();
		}

		public void OnCancelled()
		{
			cell.sName = backup.sName;
			cell.bIsText = backup.bIsText;
			cell.sFormat = backup.sFormat;
			cell.bRound = backup.bRound;
			cell.iRound = backup.iRound;
			cell.align = backup.align;
			cell.iWidth = backup.iWidth;
			cell.iCurWidth = backup.iCurWidth;
			cell.bAutoWidth = backup.bAutoWidth;
			cell.bShowTextInDiagramm = backup.bShowTextInDiagramm;
			// The header is restored only when the list has a column at this index.
			if (col < list.Columns.Count)
			{
				list.Columns[col].Text = cell.sName;
				list.Columns[col].TextAlign = cell.align;
				list.Columns[col].Width = cell.iCurWidth;
			}
		}
	}
}
